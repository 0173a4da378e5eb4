#if !ONLY_NAMESPACE_DECLARATION
namespace Autodesk.AutoCAD.Customization
{
    using System;
    using System.Xml.Serialization;

    [XmlType("workspacepanelscollection")]
    public class WorkspacePanelCollection : CustomizationCollection
    {
        // Properties (AutoCAD public)
        [XmlIgnore]
        public Workspace Owner { get { return (Workspace)base.Owner; } set { base.Owner = value; } }

        // Constructors
        internal WorkspacePanelCollection() : base(null)
        {
        }

        internal WorkspacePanelCollection(Workspace owner) : base(owner)
        {
        }

        internal WorkspacePanel FindWorkspacePanel(String panelElementId, String MenuGroup)
        {
            foreach (WorkspacePanel tmpPanel in List)
            {
                if (Util.IsEqualNoCase(tmpPanel.MenuGroup, MenuGroup)
                    && Util.IsEqualNoCase(tmpPanel.PanelID, panelElementId))
                {
                    return tmpPanel;
                }
            }
            return null;
        }

        // Methods (AutoCAD internal)
        internal override void PostProcessCollection(CustomizationElement owner)
        {
            base.PostProcessCollection((Workspace)owner);
            foreach (WorkspacePanel panel in List)
            {
                panel.PostProcess(this.Owner);
            }
        }

        // Methods (to support CustomizationCollection)
        protected override void OnValidate(object value)
        {
            base.OnValidate(value);
            if (!(value is WorkspacePanel))
            {
                throw new InvalidCastException(LocalAPIResources.GetString("API_Invalid_Type"));
            }
        }

        internal void Add(WorkspacePanel workspacePanel)
        {
            if (!CustomizationSection.IsParsing && List.Contains(workspacePanel))
                return;
            OnInsert(List.Count, workspacePanel);
            List.Add(workspacePanel);
        }

        public void Remove(int index)
        {
            List.RemoveAt(index);
        }

        public void Remove(WorkspacePanel workspacePanel)
        {
            if (List.Contains(workspacePanel))
                List.Remove(workspacePanel);
        }

        // The Indexer
        public WorkspacePanel this[int index]
        {
            get { return (WorkspacePanel)List[index]; }
            set { List[index] = value; }
        }

        public void Insert(int index, WorkspacePanel value)
        {
            List.Insert(index, value);
        }

        public Int32 IndexOf(WorkspacePanel value)
        {
            return List.IndexOf(value);
        }

        public Boolean Contains(WorkspacePanel value)
        {
            return List.Contains(value);
        }

        public void CopyTo(WorkspacePanel[] array, Int32 index)
        {
            List.CopyTo(array, index);
        }
    }

} // namespace Autodesk.AutoCAD.Customization

#endif // !ONLY_NAMESPACE_DECLARATION
