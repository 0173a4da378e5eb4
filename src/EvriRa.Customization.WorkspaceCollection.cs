#if !ONLY_NAMESPACE_DECLARATION
namespace Autodesk.AutoCAD.Customization
{
    using System;
    using System.Collections.ObjectModel;
    using System.Xml.Serialization;
    using Autodesk.AutoCAD.Ribbon;

    [XmlType("workspacescollection")]
    public class WorkspaceCollection : CustomizationCollection
    {
        // Properties (AutoCAD internal)
        private WorkspaceConfigurationCollection m_workspaceConfigurations;
        internal WorkspaceConfigurationCollection WorkspaceConfigurations { get { return m_workspaceConfigurations; } }

        // Properties (AutoCAD public)
        [XmlIgnore]
        public HeaderSection Owner { get { return (HeaderSection)base.Owner; } set { base.Owner = value; } }

        // Constructors
        internal WorkspaceCollection() : base(null)
        {
            m_workspaceConfigurations = new WorkspaceConfigurationCollection(this.Owner);
        }

        internal WorkspaceCollection(HeaderSection Owner) : base(Owner)
        {
            m_workspaceConfigurations = new WorkspaceConfigurationCollection(this.Owner);
        }

        public Boolean SetDefaultWorkspace(String elementId)
        {
            Boolean success = false;

            foreach (Workspace type in List)
            {
                if (type.DefaultWorkspace && type.ElementID != elementId)
                {
                    type.SerializedDefaultWorkspace = false;
                }
                else if (!type.DefaultWorkspace && type.ElementID == elementId)
                {
                    type.SerializedDefaultWorkspace = true;
                    success = true;
                }
                else if (type.DefaultWorkspace && type.ElementID == elementId)
                {
                    success = true;
                    break;
                }
            }
            return success;
        }

        // Methods (AutoCAD internal)
        internal override void PostProcessCollection(CustomizationElement owner)
        {
            base.PostProcessCollection((HeaderSection)owner);
            if (WorkspaceConfigurations == null)
            {
                this.m_workspaceConfigurations = new WorkspaceConfigurationCollection(this.Owner);
            }
            WorkspaceConfigurations.PostProcess(this.Owner);
            foreach (Workspace tmpWorkspace in List)
            {
                tmpWorkspace.PostProcess(Owner.CustomizationSection);
            }
        }

        // Methods (to support CustomizationCollection)
        protected override void OnValidate(object value)
        {
            base.OnValidate(value);
            if (!(value is Workspace))
            {
                throw new InvalidCastException(LocalAPIResources.GetString("API_Invalid_Type"));
            }
        }

        // Methods (public)
        public void Add(Workspace workspace)
        {
            if (!CustomizationSection.IsParsing && List.Contains(workspace))
                return;
            OnInsert(List.Count, workspace);
            List.Add(workspace);
        }

        public void Remove(int index)
        {
            List.RemoveAt(index);
        }

        public void Remove(Workspace Workspace)
        {
            if (List.Contains(Workspace))
                List.Remove(Workspace);
        }

        // The Indexer
        public Workspace this[int index]
        {
            get { return (Workspace)List[index]; }
            set { List[index] = value; }
        }

        public void Insert(int index, Workspace value)
        {
            List.Insert(index, value);
        }

        public Int32 IndexOf(Workspace value)
        {
            return List.IndexOf(value);
        }

        public Int32 IndexOfWorkspaceName(String workspaceName)
        {
            for (int j = this.Count, i = 0; i < j; ++i)
            {
                if (Util.IsEqualNoCase(workspaceName, ((Workspace)List[i]).Name))
                {
                    return i;
                }
            }
            return -1;
        }

        public Boolean Contains(Workspace value)
        {
            return List.Contains(value);
        }

        public void CopyTo(Workspace[] array, Int32 index)
        {
            List.CopyTo(array, index);
        }

        public CustomizationElement Clone(CustomizationElement source, CustomizationElement insertBefore, ref ContainerCloneAction action)
        {
            Workspace sourceWorkspace = source as Workspace;
            Workspace insertBeforeWorkspace = insertBefore as Workspace;
            if (sourceWorkspace == null)
            {
                throw new InvalidCastException(LocalAPIResources.GetString("API_Invalid_Type"));
            }
            return this.Clone(sourceWorkspace, insertBeforeWorkspace, ref action);
        }

        public Workspace Clone(Workspace sourceWorkspace, Workspace insertBefore, ref ContainerCloneAction cAction)
        {
            int index = -1;
            if (insertBefore != null)
            {
                index = this.IndexOf(insertBefore);
                if (index < 0)
                    return null;
            }

            bool newName = true;
            foreach (Workspace tmpWorkspace in List)
            {
                if (Util.IsEqualNoCase(sourceWorkspace.Name, tmpWorkspace.Name))
                {
                    newName = false;
                    break;
                }
            }

            string tmpWorkspaceName = sourceWorkspace.Name;
            Workspace workspace = null;
            if (newName)
            {
                // We got a fresh new name
                workspace = new Workspace(Owner.Parent, tmpWorkspaceName);
            }
            else
            {
                switch (cAction)
                {
                    case ContainerCloneAction.Rename:
                    {
                        // make sure the new workspace name is not used
                        int nCount = 1;
                        while (!newName)
                        {
                            tmpWorkspaceName = LocalAPIResources.GetString("CSTW_CopyOf") + sourceWorkspace.Name + nCount.ToString();
                            newName = true;
                            foreach (Workspace tmpWorkspace in List)
                            {
                                if (Util.IsEqualNoCase(tmpWorkspaceName, tmpWorkspace.Name))
                                {
                                    newName = false;
                                    break;
                                }
                            }
                            ++nCount;
                        }

                        workspace = new Workspace(Owner.Parent, sourceWorkspace);
                        workspace.Name = tmpWorkspaceName;
                        break;
                    }
                    case ContainerCloneAction.Replace:
                        foreach (Workspace tmpWorkspace in List)
                        {
                            // overwrite the destination workspace
                            if (Util.IsEqualNoCase(tmpWorkspaceName, tmpWorkspace.Name))
                            {
                                workspace = tmpWorkspace;
                                break;
                            }
                        }
                        if (workspace == null)
                            throw new ArgumentNullException();

                        workspace.WorkspacePopMenus.Clear();
                        workspace.WorkspaceToolbars.Clear();
                        break;
                    case ContainerCloneAction.Check:
                        throw new DuplicateContainerException();
                }
            }

            if (index > -1)
            {
                if (IndexOf(workspace) < index)
                    index--;
                Remove(workspace);
                Insert(index, workspace);
            }

            // Clone the DockableWindow collection.
            workspace.DockableWindows.Clear();
            foreach (WorkspaceDockableWindow tmpWindow in sourceWorkspace.DockableWindows)
            {
                new WorkspaceDockableWindow(workspace, tmpWindow);
            }

            // Deep clone the RibbonWorkspace object.
            if (sourceWorkspace.CustomizationSection.MenuGroup != null)
            {
                RibbonContent ribbonContents = sourceWorkspace.CustomizationSection.MenuGroup.RibbonCollection.RibbonContents;
                if (ribbonContents != null && ribbonContents.Workspaces != null)
                {
                    // Get the RibbonContents object from the destination customization section.
                    RibbonContent destRibbonContents = Owner.CustomizationSection.MenuGroup.RibbonCollection.RibbonContents;
                    foreach (RibbonWorkspace sourceRibbonWorkspace in ribbonContents.Workspaces)
                    {
                        if (string.CompareOrdinal(sourceRibbonWorkspace.Id, sourceWorkspace.ElementID) == 0)
                        {
                            // The list of macro IDs referenced by this RibbonWorkspace.
                            Collection<string> macroIdList = new Collection<string>();
                            RibbonWorkspace cloneRibbonWorkspace = ribbonContents.DeepClone(sourceRibbonWorkspace, destRibbonContents, macroIdList);
                            cloneRibbonWorkspace.Title = workspace.Name;
                            cloneRibbonWorkspace.Id = workspace.ElementID;
                            destRibbonContents.Workspaces.Add(cloneRibbonWorkspace);

                            foreach (string macroId in macroIdList)
                            {
                                MenuMacro macro = sourceWorkspace.CustomizationSection.FindMenuMacro(macroId);
                                if (macro == null)
                                {
                                    // Try to find the macro in our reference/partial CUI
                                    foreach (CustomizationSection tmpCUI in sourceWorkspace.CustomizationSection.getPartialCUIs())
                                    {
                                        macro = tmpCUI.FindMenuMacro(macroId);
                                        if (macro != null)
                                            break;
                                    }
                                }
                                if (macro != null)
                                {
                                    Owner.CustomizationSection.CloneMenuMacro(macro, true);
                                }
                            }

                            break;
                        }
                    }
                }
            }

            // Clone the multipane collection.
            bool isEntCUI = false;
            if (CustomizationSection.HostServices != null)
                isEntCUI = sourceWorkspace.CustomizationSection == CustomizationSection.HostServices.EnterpriseCUIFile();
            workspace.WorkspacePanels.Clear();
            foreach (WorkspacePanel tmpPanel in sourceWorkspace.WorkspacePanels)
            {
                WorkspacePanel newWSPanel = new WorkspacePanel(workspace, tmpPanel);
                if (sourceWorkspace.CustomizationSection != null &&
                        tmpPanel.MenuGroup == sourceWorkspace.CustomizationSection.MenuGroupName &&
                        !isEntCUI)
                {
                    int index2 = sourceWorkspace.CustomizationSection.MenuGroup.DashboardPanelSet.Panels.IndexOf(tmpPanel.PanelID);
                    Panel oldPanel = null;
                    if (index2 > -1)
                    {
                        oldPanel = sourceWorkspace.CustomizationSection.MenuGroup.DashboardPanelSet.Panels[index2];
                    }
                    if (oldPanel != null)
                    {
                        Panel newPanel = null;
                        foreach (string alias in oldPanel.Aliases)
                        {
                            newPanel = this.Owner.CustomizationSection.MenuGroup.DashboardPanelSet.Panels.FindPanelWithAlias(alias);
                            if (newPanel != null)
                                break;
                        }
                        ContainerCloneAction tmpAction = ContainerCloneAction.Rename;
                        if (newPanel == null)
                            newPanel = this.Owner.CustomizationSection.MenuGroup.DashboardPanelSet.Panels.Clone(oldPanel, null, ref tmpAction);
                        newWSPanel.MenuGroup = this.Owner.CustomizationSection.MenuGroupName;
                        newWSPanel.PanelID = newPanel.ElementID;
                    }
                }
            }

            // Clone the pull down menus collection.
            foreach (WorkspacePopMenu tmpPopMenu in sourceWorkspace.WorkspacePopMenus)
            {
                WorkspacePopMenu newWSPopMenu = new WorkspacePopMenu(workspace, tmpPopMenu);
                if (tmpPopMenu.Display == 1 && tmpPopMenu.MenuGroup == sourceWorkspace.CustomizationSection.MenuGroupName && !isEntCUI)
                {
                    PopMenu oldPopMenu = sourceWorkspace.CustomizationSection.getPopMenu(tmpPopMenu.PopMenuID);
                    if (oldPopMenu != null)
                    {
                        // determine if pop menu element exists by checking aliases
                        PopMenu newPop = null;
                        foreach (string alias in oldPopMenu.Aliases)
                        {
                            newPop = this.Owner.CustomizationSection.MenuGroup.PopMenus.FindPopWithAlias(alias);
                            if (newPop != null)
                                break;
                        }
                        ContainerCloneAction tmpAction = ContainerCloneAction.Rename;
                        if (newPop == null)
                            newPop = this.Owner.CustomizationSection.MenuGroup.PopMenus.Clone(oldPopMenu, null, ref tmpAction);

                        newWSPopMenu.MenuGroup = this.Owner.CustomizationSection.MenuGroupName;
                        newWSPopMenu.PopMenuID = newPop.ElementID;
                    }
                }
            }

            // Clone the toolbar collection.
            foreach (WorkspaceToolbar tmpToolbar in sourceWorkspace.WorkspaceToolbars)
            {
                WorkspaceToolbar newWSToolbar = null;
                if (!tmpToolbar.ToolbarId.Contains("ID_QAT")) // Special string used to find the QAT toolbar.
                {
                    newWSToolbar = new WorkspaceToolbar(workspace, tmpToolbar);
                    if (tmpToolbar.Display == 1 &&
                            sourceWorkspace.CustomizationSection != null &&
                            tmpToolbar.MenuGroup == sourceWorkspace.CustomizationSection.MenuGroupName &&
                            !isEntCUI)
                    {
                        int index2 = sourceWorkspace.CustomizationSection.MenuGroup.Toolbars.IndexOf(tmpToolbar.ToolbarId);
                        Toolbar oldToolbar = null;
                        if (index2 > -1)
                        {
                            oldToolbar = sourceWorkspace.CustomizationSection.MenuGroup.Toolbars[index2];
                        }
                        if (oldToolbar != null)
                        {
                            Toolbar newToolbar = null;
                            foreach (string alias in oldToolbar.Aliases)
                            {
                                newToolbar = this.Owner.CustomizationSection.MenuGroup.Toolbars.FindToolbarWithAlias(alias);
                                if (newToolbar != null)
                                    break;
                            }
                            ContainerCloneAction tmpAction = ContainerCloneAction.Rename;
                            if (newToolbar == null)
                                newToolbar = this.Owner.CustomizationSection.MenuGroup.Toolbars.Clone(oldToolbar, null, ref tmpAction);
                            newWSToolbar.MenuGroup = this.Owner.CustomizationSection.MenuGroupName;
                            newWSToolbar.ToolbarId = newToolbar.ElementID;
                        }
                    }
                }
                else
                {
                    // Create a corresponding QAT for the cloned workspace, if we're inside a CUI
                    string qatElementID = "ID_QAT" + workspace.ElementID;
                    Toolbar newToolbar = null;
                    CustomizationSection cui = this.Owner.CustomizationSection;
                    newToolbar = cui.getToolbar(qatElementID);
                    if (newToolbar == null)
                    {
                        newToolbar = new Toolbar(cui.MenuGroup);
                        newToolbar.Name = LocalAPIResources.GetString("TV_QAT");
                        newToolbar.ElementID = qatElementID;
                        newToolbar.Aliases.Clear();
                        newToolbar.Aliases.Add("AC_QUICK_ACCESS_TOOLBAR_" + workspace.ElementID);
                        newToolbar.ToolbarVisible = ToolbarVisible.hide;
                        cui.CustomizationSection.MenuGroup.Toolbars.Add(newToolbar);
                    }
                    if (newToolbar != null)
                    {
                        cui.CreateWSToolbar(workspace, newToolbar, cui).Display = 1;
                        Toolbar sourceToolbar = tmpToolbar.CustomizationSection.getToolbar(tmpToolbar.ToolbarId);
                        if (sourceToolbar != null)
                        {
                            for (int i = 0; i < sourceToolbar.ToolbarItems.Count; i++)
                            {
                                ToolbarItemBase itemBase = sourceToolbar.ToolbarItems[i];
                                if (itemBase != null && itemBase is ToolbarButton)
                                {
                                    new ToolbarButton(itemBase as ToolbarButton, newToolbar, i);
                                }
                            }
                        }
                    }
                }
            }

            // Set all other properties of the workspace.
            workspace.ScreenMenus = sourceWorkspace.ScreenMenus;
            workspace.ScrollBars = sourceWorkspace.ScrollBars;
            workspace.LayoutModelTabs = sourceWorkspace.LayoutModelTabs;
            workspace.StartOn = sourceWorkspace.StartOn;
            workspace.StatusBar = sourceWorkspace.StatusBar;
            workspace.MenuBar = sourceWorkspace.MenuBar;
            workspace.Description = sourceWorkspace.Description;
            workspace.Script = sourceWorkspace.Script;

            this.Owner.GetCUI().UpdateWorkspaceConfig(workspace.Name, true, false);
            this.Owner.CustomizationSection.MakeDirty();
            return workspace;
        }
    }

} // namespace Autodesk.AutoCAD.Customization

#endif // !ONLY_NAMESPACE_DECLARATION
