#if !ONLY_NAMESPACE_DECLARATION
namespace Autodesk.AutoCAD.Customization
{
    using System;
    using System.Xml;
    using System.Xml.Serialization;
    using Microsoft.Win32;

    [XmlType("workspacedockablewindowscollection")]
    public class WorkspaceDockableWindowCollection :
            CustomizationCollection
    {
        // Properties (AutoCAD public)
        [XmlIgnore]
        public Workspace Owner { get { return (Workspace)base.Owner; } set { base.Owner = value; } }

        // Properties (AutoCAD internal)
        [XmlAttribute("Name")]
        internal String Name;

        // Constructors
        internal WorkspaceDockableWindowCollection() : base(null)
        {
        }

        internal WorkspaceDockableWindowCollection(Workspace owner) : base(owner)
        {
        }

        public void PopulateFromRegistry()
        {
            if (CustomizationSection.HostServices == null)
                return;

            using (RegistryKey localMachineRegKey = Registry.LocalMachine.OpenSubKey(CustomizationSection.HostServices.RegistryProductRootKey() + "\\DockingTools"))
            {
                if (localMachineRegKey != null)
                {
                    String[] subKeys = localMachineRegKey.GetSubKeyNames();
                    foreach (String subKey in subKeys)
                    {
                        using (RegistryKey toolKey = localMachineRegKey.OpenSubKey(subKey))
                        {
                            if (-1 == this.IndexOfClassName(subKey))
                            {
                                new WorkspaceDockableWindow(this.Owner, subKey, (String)toolKey.GetValue("Name"), (String)toolKey.GetValue("Command"));
                                if (this.Owner.GetCUI() != null)
                                {
                                    this.Owner.CustomizationSection.MakeDirty();
                                }
                            }
                        }
                    }
                }
            }
        }

        public int IndexOfClassName(String className)
        {
            for (int j = this.Count, i = 0; i < j; ++i)
            {
                if (String.Compare(className, ((WorkspaceDockableWindow)List[i]).ClassName) == 0)
                {
                    return i;
                }
            }
            return -1;
        }

        // Methods (AutoCAD internal)
        internal override void PostProcessCollection(CustomizationElement owner)
        {
            base.PostProcessCollection((Workspace)owner);
            foreach (WorkspaceDockableWindow dockableWindow in List)
            {
                dockableWindow.PostProcess(this.Owner);
            }
        }

        // Methods (to support CustomizationCollection)
        protected override void OnValidate(object value)
        {
            base.OnValidate(value);
            if (!(value is WorkspaceDockableWindow))
            {
                throw new InvalidCastException(LocalAPIResources.GetString("API_Invalid_Type"));
            }
        }

        // The Methods
        public void Add(WorkspaceDockableWindow workspaceDockableWindow)
        {
            if (!CustomizationSection.IsParsing && List.Contains(workspaceDockableWindow))
                return;
            OnInsert(List.Count, workspaceDockableWindow);
            List.Add(workspaceDockableWindow);
        }

        public void Remove(int index)
        {
            List.RemoveAt(index);
        }

        public void Remove(WorkspaceDockableWindow workspaceDockableWindow)
        {
            if (List.Contains(workspaceDockableWindow))
                List.Remove(workspaceDockableWindow);
        }

        // The Indexer
        public WorkspaceDockableWindow this[int index]
        {
            get { return (WorkspaceDockableWindow)List[index]; }
            set { List[index] = value; }
        }

        public void Insert(int index, WorkspaceDockableWindow value)
        {
            List.Insert(index, value);
        }

        public Int32 IndexOf(WorkspaceDockableWindow value)
        {
            return List.IndexOf(value);
        }

        public Boolean Contains(WorkspaceDockableWindow value)
        {
            return List.Contains(value);
        }

        public void CopyTo(WorkspaceDockableWindow[] array, Int32 index)
        {
            List.CopyTo(array, index);
        }

        public WorkspaceDockableWindow FindDockableWindow(String windowName)
        {
            if (windowName == null)
            {
                return null;
            }
            foreach (WorkspaceDockableWindow tmpWorkSpaceDockableWindow in List)
            {
                if (tmpWorkSpaceDockableWindow.Name != null && Util.IsEqualNoCase(tmpWorkSpaceDockableWindow.Name, windowName))
                {
                    return tmpWorkSpaceDockableWindow;
                }
            }
            return null;
        }
    }

} // namespace Autodesk.AutoCAD.Customization

#endif // !ONLY_NAMESPACE_DECLARATION
