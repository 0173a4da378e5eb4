using System;
using System.Xml.Serialization;
using System.Collections.Specialized;
using Autodesk.AutoCAD.Ribbon;

namespace Autodesk.AutoCAD.Customization
{
    /// <summary>
    /// A collection of ToolPanel objects.
    /// </summary>
    /// <see cref="Autodesk.AutoCAD.Customization.ToolPanel"/>
    [XmlType("ToolPanels")]
    public class ToolPanelCollection : MenuGroupItemsCollection
    {
        /// <summary>
        /// Constructor
        /// </summary>
        internal ToolPanelCollection()
            : base(null)
        {
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="owner"></param>
        internal ToolPanelCollection(MenuGroup owner)
            : base(owner)
        {
        }

        /// <summary>
        /// Adds a ToolPanel object to the collection, inserting before|after the specified object if necessary.
        /// </summary>
        /// <param name="toolpanel">The ToolPanel object to insert into the collection</param>
        /// <param name="obj">The object where the new ToolPanel is to be added</param>
        /// <exception cref="System.ArgumentException">Thrown when an invalid ToolPanel is specified</exception>
        /// <returns>True if the ToolPanel has been successfully inserted</returns>
        public bool AddToolPanel(ToolPanel toolpanel, object obj)
        {
            // The panel goes before obj when obj is found, and is appended otherwise. The result
            // is always true.
            int nResult = -1;
            if (obj != null)
                nResult = this.List.IndexOf(obj);

            if ((obj != null) && (nResult != -1))
                this.List.Insert(nResult, toolpanel);
            else
                this.List.Add(toolpanel);

            return (true);
        }

        /// <summary>
        /// Is the ToolPanel's name free?
        /// </summary>
        /// <param name="toolpanelName">Name of tool bar to test</param>
        /// <returns>True if name is not used by the collection; otherwise false.</returns>
        public bool IsNameFree(String toolpanelName)
        {
            // A null name counts as taken. Other names are compared without case, and panels with
            // a null name are skipped.
            if (toolpanelName == null)
                return (false);

            foreach (ToolPanel toolpanelCurrent in this.List)
            {
                if (toolpanelCurrent.Name != null && Util.IsEqualNoCase(toolpanelCurrent.Name, toolpanelName))
                {
                    return (false);
                }
            }
            return (true);
        }

        /// <summary>
        /// Return the next available name in the TOOL_PANEL_XXXX format.
        /// </summary>
        /// <returns></returns>
        public String NextName()
        {
            String toolpanelName;

            // Names are tried from TOOL_PANEL_1 up to TOOL_PANEL_9999, and the first free one is
            // returned. If all are taken, null is returned.
            for (int i = 1; i < 10000; i++)
            {
                toolpanelName = "TOOL_PANEL_" + i;
                if (this.IsNameFree(toolpanelName))
                    return (toolpanelName);
            }

            return (null);
        }

        /// <summary>
        /// Retreives a ToolPanel with the specified name.
        /// </summary>
        /// <param name="toolpanelName">The name of the toolpanel whose reference is to be retreived</param>
        /// <returns>A reference to the ToolPanel with the specified name. Null is returned if no such object exists</returns>
        public ToolPanel FindToolPanelWithName(String toolpanelName)
        {
            if (toolpanelName == null)
                return null;

            foreach (ToolPanel toolpanelCurrent in this.List)
            {
                if (toolpanelCurrent.Name != null && Util.IsEqualNoCase(toolpanelCurrent.Name, toolpanelName))
                {
                    return (toolpanelCurrent);
                }
            }
            return (null);
        }

        /// <summary>
        /// Retreives a ToolPanel with the specified alias.
        /// </summary>
        /// <param name="toolpanelAlias">The alias of the toolpanel whose reference is to be retreived</param>
        /// <returns>A reference to the toolpanel with the specified alias. Null is returned if no such object exists.</returns>
        public ToolPanel FindToolPanelWithAlias(String toolpanelAlias)
        {
            // Unlike the toolbar lookup, a dotted alias is not split into a group name and an
            // alias; it is matched as a whole, without case.
            if (toolpanelAlias == null)
                return (null);

            foreach (ToolPanel toolpanelCurrent in this.List)
            {
                foreach (String alias in toolpanelCurrent.Aliases)
                {
                    if (Util.IsEqualNoCase(alias, toolpanelAlias))
                    {
                        return (toolpanelCurrent);
                    }
                }
            }
            return (null);
        }

        /// <summary>
        /// Gets the aliases of all tool panels, in upper case and without duplicates.
        /// </summary>
        public StringCollection AllAliases
        {
            get
            {
                StringCollection aliases = new StringCollection();

                foreach (ToolPanel toolpanel in this)
                {
                    foreach(string alias in toolpanel.Aliases)
                    {
                        if (!aliases.Contains(alias.ToUpper()))
                        {
                            aliases.Add(alias.ToUpper());
                        }
                    }
                }

                return aliases;
            }
        }

        /// <summary>
        /// Called to give each item in the collection an opportunity to resolve any references.
        /// </summary>
        /// <param name="owner">The owner of the collection, in this case MenuGroup</param>
        internal override void PostProcessCollection(MenuGroup owner)
        {
            // The base class post-processes first, then each panel resolves its own references
            // against the owning menu group.
            base.PostProcessCollection(owner);
            foreach (ToolPanel toolpanel in this.List)
            {
                toolpanel.PostProcess(owner);
            }
        }

        /// <summary>
        /// Adds a ToolPanel object to this collection.
        /// </summary>
        /// <param name="toolpanel">The ToolPanel object to add</param>
        /// <see cref="Autodesk.AutoCAD.Customization.ToolPanel"/>
        public void Add(ToolPanel toolpanel)
        {
            // Outside parsing, adding a panel that is already in the list does nothing.
            if (CustomizationSection.IsParsing || !Contains(toolpanel))
            {
                this.List.Add(toolpanel);
            }
        }

        /// <summary>
        /// Removes the ToolPanel object from this collection with the specified zero based index.
        /// </summary>
        /// <param name="index">The zero based index of the ToolPanel object to remove</param>
        /// <see cref="Autodesk.AutoCAD.Customization.ToolPanel"/>
        public void Remove(Int32 index)
        {
            this.List.RemoveAt(index);
        }

        /// <summary>
        /// Removes the specified ToolPanel object from the collection.
        /// </summary>
        /// <param name="toolpanel">The ToolPanel object to remove</param>
        /// <see cref="Autodesk.AutoCAD.Customization.ToolPanel"/>
        public void Remove(ToolPanel toolpanel)
        {
            if (List.Contains(toolpanel))
            {
                List.Remove(toolpanel);
            }
        }

        /// <summary>
        /// Retrieves a reference to the ToolPanel item at the specified location in this collection.
        /// </summary>
        /// <param name="index">The zero based index of the item to retreive</param>
        /// <returns>A reference to the item at the specified location in this collection</returns>
        public ToolPanel this[int index]
        {
            get
            {
                return ((ToolPanel)(List[index]));
            }
            set
            {
                List[index] = value;
            }
        }

        /// <summary>
        /// Inserts a ToolPanel object at the specified location in this collection.
        /// </summary>
        /// <param name="index">The zero based index where the item is to be inserted</param>
        /// <param name="value">The ToolPanel object to insert</param>
        /// <see cref="Autodesk.AutoCAD.Customization.ToolPanel"/>
        public void Insert(Int32 index, ToolPanel value)
        {
            List.Insert(index, value);
        }

        /// <summary>
        /// Retrieves the zero-based index of a specified ToolPanel object in this collection.
        /// </summary>
        /// <param name="value">The ToolPanel object to locate in the collection</param>
        /// <returns>The zero based index of the location of the item in the collection.</returns>
        /// <see cref="Autodesk.AutoCAD.Customization.ToolPanel"/>
        public Int32 IndexOf(ToolPanel value)
        {
            return List.IndexOf(value);
        }

        /// <summary>
        /// Determines whether this collection contains the specified ToolPanel object.
        /// </summary>
        /// <param name="value">The ToolPanel object to locate in the collection</param>
        /// <returns>True if the object exists in this collection; otherwise, false.</returns>
        /// <see cref="Autodesk.AutoCAD.Customization.ToolPanel"/>
        /// 
        public Boolean Contains(ToolPanel value)
        {
            return List.Contains(value);
        }

        /// <summary>
        /// Copies an array of ToolPanel objects to this collection.
        /// </summary>
        /// <param name="array"> Takes a zero based array of ToolPanel objects to copy </param>
        /// <param name="index"> Specifies the index of this collection to copy the items to </param>
        /// <see cref="Autodesk.AutoCAD.Customization.ToolPanel"/>
        public void CopyTo(ToolPanel[] array, Int32 index)
        {
            List.CopyTo(array, index);
        }


        /// <summary>
        /// A ToolPanel source is tested first so that it reaches the ToolPanel overload; a plain
        /// Toolbar is turned into a panel, and any other type throws.
        /// </summary>
        public override CustomizationElement Clone(CustomizationElement source, CustomizationElement insertBefore, ref ContainerCloneAction action)
        {
            ToolPanel srcToolPanel = source as ToolPanel;
            Toolbar srcToolbar = source as Toolbar;
            ToolPanel before = insertBefore as ToolPanel;

            if (srcToolPanel != null)
                return Clone(srcToolPanel, before, ref action);
            else if (srcToolbar != null)
                return Clone(srcToolbar, before, ref action);
            else
                throw new System.InvalidCastException(LocalAPIResources.GetString("API_Invalid_Type"));
        }

        /// <summary>
        /// Clone a ToolPanel
        /// </summary>
        /// <param name="sourceToolPanel"></param>
        /// <param name="insertBefore"></param>
        /// <param name="action"></param>
        /// <returns></returns>
        public ToolPanel Clone(ToolPanel sourceToolPanel, ToolPanel insertBefore, ref ContainerCloneAction action)
        {
            // The panel is cast to Toolbar so that the shared Toolbar-to-panel clone logic runs.
            return Clone((Toolbar)sourceToolPanel, insertBefore, ref action);
        }

        /// <summary>
        /// Clone a Toolbar
        /// </summary>
        /// <param name="sourceToolbar"></param>
        /// <param name="insertBefore"></param>
        /// <param name="action"></param>
        /// <returns></returns>
        internal ToolPanel Clone(Toolbar sourceToolbar, ToolPanel insertBefore, ref ContainerCloneAction action)
        {
            int insertBeforeIndex = -1;
            if (insertBefore != null)
            {
                insertBeforeIndex = IndexOf(insertBefore);
            }

            ToolPanel clone = null;

            // Determine if there are either duplicate names or aliases
            string conflictAlias = null;
            // A name clash is checked first, then the first clashing alias. clone holds the panel
            // that owns that alias, for use by Replace.
            bool hasConflict = !IsNameFree(sourceToolbar.Name);
            if (!hasConflict && sourceToolbar.Aliases.Count > 0)
            {
                foreach (string alias in sourceToolbar.Aliases)
                {
                    clone = FindToolPanelWithAlias(alias);
                    if (clone != null)
                    {
                        hasConflict = true;
                        conflictAlias = alias;
                        break;
                    }
                }
            }

            // Resolve duplicate cases
            if (hasConflict)
            {
                if (action == ContainerCloneAction.Check)
                {
                    throw new DuplicateContainerException(conflictAlias);
                }
                else if (action == ContainerCloneAction.Rename)
                {
                    // Generate a unique name and alias
                    int i = 0;
                    // The first candidate is the CopyOf prefix + name with no number; a number
                    // starting at 1 is added only while the name or the alias is taken.
                    String newDisplayName = LocalAPIResources.GetString("CSTW_CopyOf") + sourceToolbar.Name.ToString();
                    String newAlias = newDisplayName.Trim();
                    newAlias = newAlias.Replace(" ", "_");

                    // Rename the copy and attach the source macros
                    for (; !IsNameFree(newDisplayName) || FindToolPanelWithAlias(newAlias) != null; )
                    {
                        i++;

                        newDisplayName = LocalAPIResources.GetString("CSTW_CopyOf") + sourceToolbar.Name.ToString() + i.ToString();
                        newAlias = newDisplayName.Trim();
                        newAlias = newAlias.Replace(" ", "_");
                    }

                    // Create new Toolbar
                    clone = new ToolPanel(sourceToolbar, Owner, insertBeforeIndex);
                    clone.Name = newDisplayName;

                    // Remove any previously existing alias conflicts
                    this.stripDuplicateAliases(clone.Aliases);
                    clone.Aliases.Add(newAlias);
                }
                else if (action == ContainerCloneAction.Replace)
                {
                    // This will remove any alias conflicts
                    if (clone == null)
                    {
                        clone = FindToolPanelWithName(sourceToolbar.Name.ToString());
                    }
                    if (clone != null)
                    {
                        clone.Replace(sourceToolbar);
                    }
                }
            }
            else
            {
                // No conflict
                clone = new ToolPanel(sourceToolbar, Owner, insertBeforeIndex);
            }

            // Clone all items to the new toolbar (Replace has copied them already)
            if (!hasConflict || action != ContainerCloneAction.Replace)
                foreach (object toolpanelItem in sourceToolbar.ToolbarItems)
                {
                    ToolbarItemBase item = toolpanelItem as ToolbarItemBase;
                    if (item is ToolbarButton)
                        new ToolbarButton((ToolbarButton)item, clone, -1);
                    if (item is ToolbarFlyout)
                        new ToolbarFlyout((ToolbarFlyout)toolpanelItem, clone, -1);
                    if (item is ToolbarControl)
                        new ToolbarControl((ToolbarControl)toolpanelItem, clone, -1);
                }

            // Mark the document as edited
            Owner.CustomizationSection.MakeDirty();

            return clone;
        }

        /// <summary>
        /// Removes any references to a particular alias in the passed in collection
        /// </summary>
        /// <param name="aliases"></param>
        private void stripDuplicateAliases(AliasCollection aliases)
        {
            if (aliases != null)
            {
                // Work backwards so we don't have to fixup indexing
                for (int i = aliases.Count - 1; i >= 0; i--)
                {
                    // Walking from the end keeps indexes valid while Remove(i) shifts later
                    // entries.
                    if (this.FindToolPanelWithAlias(aliases[i]) != null)
                        aliases.Remove(i);
                }
            }
        }
    }
}
