#if !ONLY_NAMESPACE_DECLARATION
namespace Autodesk.AutoCAD.Customization
{
    using System;
    using System.Xml.Serialization;

    [XmlType("workspacetoolbarscollection")]
    public class WorkspaceToolbarCollection : CustomizationCollection
    {
        // Properties (AutoCAD public)
        public Workspace Owner { get { return (Workspace)base.Owner; } set { base.Owner = value; } }

        // Constructors
        internal WorkspaceToolbarCollection() : base(null)
        {
        }

        internal WorkspaceToolbarCollection(Workspace owner) : base(owner)
        {
        }

        public WorkspaceToolbar FindWorkspaceToolbar(String toolbarElementId, String menuGroup)
        {
            foreach (WorkspaceToolbar tmpToolbar in List)
            {
                if (Util.IsEqualNoCase(tmpToolbar.MenuGroup, menuGroup)
                    && Util.IsEqualNoCase(tmpToolbar.ToolbarId, toolbarElementId))
                {
                    return tmpToolbar;
                }
            }
            return null;
        }

        // Methods (AutoCAD internal)
        internal override void PostProcessCollection(CustomizationElement ws)
        {
            base.PostProcessCollection((Workspace)ws);
            foreach (WorkspaceToolbar tmptoolbar in List)
            {
                tmptoolbar.PostProcess(ws);
            }
        }

        // Methods (to support CustomizationCollection)
        protected override void OnValidate(object value)
        {
            base.OnValidate(value);
            if (!(value is WorkspaceToolbar))
            {
                throw new InvalidCastException(LocalAPIResources.GetString("API_Invalid_Type"));
            }
        }

        // Methods (public)
        public void Add(WorkspaceToolbar workspaceToolbar)
        {
            if (!CustomizationSection.IsParsing && List.Contains(workspaceToolbar))
                return;
            OnInsert(List.Count, workspaceToolbar);
            List.Add(workspaceToolbar);
        }

        public void Remove(int index)
        {
            List.RemoveAt(index);
        }

        public void Remove(WorkspaceToolbar workspaceToolbar)
        {
            if (List.Contains(workspaceToolbar))
                List.Remove(workspaceToolbar);
        }

        // The Indexer
        public WorkspaceToolbar this[int index]
        {
            get { return (WorkspaceToolbar)List[index]; }
            set { List[index] = value; }
        }

        public void Insert(int index, WorkspaceToolbar value)
        {
            List.Insert(index, value);
        }

        public Int32 IndexOf(WorkspaceToolbar value)
        {
            return List.IndexOf(value);
        }

        public Boolean Contains(WorkspaceToolbar value)
        {
            return List.Contains(value);
        }

        public void CopyTo(WorkspaceToolbar[] array, Int32 index)
        {
            List.CopyTo(array, index);
        }
    }

} // namespace Autodesk.AutoCAD.Customization

#endif // !ONLY_NAMESPACE_DECLARATION
