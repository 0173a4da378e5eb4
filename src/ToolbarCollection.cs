using System;
using System.Xml.Serialization;
using System.Collections.Specialized;
using System.Xml.Schema;
using System.ComponentModel;
using System.Runtime.InteropServices;
using Autodesk.AutoCAD.Runtime;

namespace Autodesk.AutoCAD.Customization
{
    /// <summary>
    /// A collection of Toolbar objects.
    /// </summary>
    /// <see cref="Autodesk.AutoCAD.Customization.Toolbar"/>
    [XmlType("toolbars")]
    public class ToolbarCollection : MenuGroupItemsCollection
    {
        /// <summary>
        /// Constructor
        /// </summary>
        internal ToolbarCollection()
            : base(null)
        {
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="owner"></param>
        internal ToolbarCollection(MenuGroup owner)
            : base(owner)
        {
        }

        /// <summary>
        /// Adds a Toolbar object to the collection, inserting before|after the specified object if necessary.
        /// </summary>
        /// <param name="toolbar">The Toolbar object to insert into the collection</param>
        /// <param name="obj">The object where the new toolbar is to be added</param>
        /// <exception cref="System.ArgumentException">Thrown when an invalid toolbar is specified</exception>
        /// <returns>True if the Toolbar has been successfully inserted</returns>
        public bool AddToolbar(Toolbar toolbar, object obj)
        {
            // The toolbar goes before obj when obj is in the list, and is appended at the end when
            // obj is null or not found. The result is always true.
            int nResult = -1;
            if (obj != null)
                nResult = this.List.IndexOf(obj);

            if ((obj != null) && (nResult != -1))
                this.List.Insert(nResult, toolbar);
            else
                this.List.Add(toolbar);

            return (true);
        }

        /// <summary>
        /// Is the toolbar name free?
        /// </summary>
        /// <param name="toolbarName">Name of tool bar to test</param>
        /// <returns>True if name is not used by the collection; otherwise false.</returns>
        public bool IsNameFree(String toolbarName)
        {
            // A null name counts as taken, so callers never pick null as a name.
            if (toolbarName == null)
                return (false);

            foreach (Toolbar toolbarCurrent in this.List)
            {
                // Names are compared without case, so "Draw" and "DRAW" clash; toolbars with a
                // null name are skipped.
                if (toolbarCurrent.Name != null && Util.IsEqualNoCase(toolbarCurrent.Name, toolbarName))
                {
                    return (false);
                }
            }
            return (true);
        }

        /// <summary>
        /// Retreives a Toolbar with the specified name.
        /// </summary>
        /// <param name="toolbarName">The name of the toolbar whose reference is to be retreived</param>
        /// <returns>A reference to the Toolbar with the specified name. Null is returned if no such object exists</returns>
        public Toolbar FindToolbarWithName(String toolbarName)
        {
            if (toolbarName == null)
                return null;

            foreach (Toolbar toolbarCurrent in this.List)
            {
                if (toolbarCurrent.Name != null && Util.IsEqualNoCase(toolbarCurrent.Name, toolbarName))
                {
                    return (toolbarCurrent);
                }
            }
            return (null);
        }

        /// <summary>
        /// Retreives a Toolbar with the specified alias.
        /// </summary>
        /// <param name="toolbarAlias">The alias of the toolbar whose reference is to be retreived</param>
        /// <returns>A reference to the toolbar with the specified alias. Null is returned if no such object exists.</returns>
        public Toolbar FindToolbarWithAlias(String toolbarAlias)
        {
            // The alias match also ignores case; a null alias matches no toolbar.
            if (toolbarAlias == null)
                return (null);

            // If the alias passed in contains a period assume it's a qualified name and strip the first part
            if (toolbarAlias.Contains("."))
            {
                // Verify the group names match
                if (!toolbarAlias.StartsWith(Owner.CustomizationSection.MenuGroupName, StringComparison.InvariantCultureIgnoreCase))
                    return (null);
                // Strip off the first part, along with the delimiter
                toolbarAlias = toolbarAlias.Substring(Owner.CustomizationSection.MenuGroupName.Length + 1);
            }

            // The first toolbar in list order with a matching alias wins.
            foreach (Toolbar toolbarCurrent in this.List)
            {
                foreach (String alias in toolbarCurrent.Aliases)
                {
                    if (Util.IsEqualNoCase(alias, toolbarAlias))
                    {
                        return (toolbarCurrent);
                    }
                }
            }
            return (null);
        }

        /// <summary>
        /// Called to give each item in the collection an opportunity to resolve any references.
        /// </summary>
        /// <param name="owner">The owner of the collection, in this case MenuGroup</param>
        internal override void PostProcessCollection(MenuGroup owner)
        {
            // The base class post-processes first, then each toolbar resolves its own references
            // against the owning menu group.
            base.PostProcessCollection(owner);
            foreach (Toolbar toolbar in this.List)
            {
                toolbar.PostProcess(owner);
            }
        }

        /// <summary>
        /// Adds a Toolbar object to this collection.
        /// </summary>
        /// <param name="toolbar">The Toolbar object to add</param>
        /// <see cref="Autodesk.AutoCAD.Customization.Toolbar"/>
        public void Add(Toolbar toolbar)
        {
            // Outside parsing, adding a toolbar that is already in the list does nothing.
            if (CustomizationSection.IsParsing || !Contains(toolbar))
            {
                this.List.Add(toolbar);
            }
        }

        /// <summary>
        /// Removes the Toolbar object from this collection with the specified zero based index.
        /// </summary>
        /// <param name="index">The zero based index of the Toolbar object to remove</param>
        /// <see cref="Autodesk.AutoCAD.Customization.Toolbar"/>
        public void Remove(Int32 index)
        {
            this.List.RemoveAt(index);
        }

        /// <summary>
        /// Removes the specified Toolbar object from the collection.
        /// </summary>
        /// <param name="toolbar">The Toolbar object to remove</param>
        /// <see cref="Autodesk.AutoCAD.Customization.Toolbar"/>
        public void Remove(Toolbar toolbar)
        {
            // Removing a toolbar that is not in the list is a silent no-op.
            if (List.Contains(toolbar))
            {
                List.Remove(toolbar);
            }
        }

        /// <summary>
        /// Retrieves a reference to the Toolbar item at the specified location in this collection.
        /// </summary>
        /// <param name="index">The zero based index of the item to retreive</param>
        /// <returns>A reference to the item at the specified location in this collection</returns>
        public Toolbar this[int index]
        {
            get
            {
                return ((Toolbar)(List[index]));
            }
            set
            {
                List[index] = value;
            }
        }

        /// <summary>
        /// Inserts a Toolbar object at the specified location in this collection.
        /// </summary>
        /// <param name="index">The zero based index where the item is to be inserted</param>
        /// <param name="value">The Toolbar object to insert</param>
        /// <see cref="Autodesk.AutoCAD.Customization.Toolbar"/>
        public void Insert(Int32 index, Toolbar value)
        {
            List.Insert(index, value);
        }

        /// <summary>
        /// Retrieves the zero-based index of a specified Toolbar object in this collection.
        /// </summary>
        /// <param name="value">The Toolbar object to locate in the collection</param>
        /// <returns>The zero based index of the location of the item in the collection.</returns>
        /// <see cref="Autodesk.AutoCAD.Customization.Toolbar"/>
        public Int32 IndexOf(Toolbar value)
        {
            return List.IndexOf(value);
        }

        /// <summary>
        /// Determines whether this collection contains the specified Toolbar object.
        /// </summary>
        /// <param name="value">The Toolbar object to locate in the collection</param>
        /// <returns>True if the object exists in this collection; otherwise, false.</returns>
        /// <see cref="Autodesk.AutoCAD.Customization.Toolbar"/>
        /// 
        public Boolean Contains(Toolbar value)
        {
            return List.Contains(value);
        }

        /// <summary>
        /// Copies an array of Toolbar objects to this collection.
        /// </summary>
        /// <param name="array"> Takes a zero based array of Toolbar objects to copy </param>
        /// <param name="index"> Specifies the index of this collection to copy the items to </param>
        /// <see cref="Autodesk.AutoCAD.Customization.Toolbar"/>
        public void CopyTo(Toolbar[] array, Int32 index)
        {
            List.CopyTo(array, index);
        }

        /// <summary>
        /// Clone the source Toolbar or PopMenu into this collection
        /// </summary>
        /// <param name="source"></param>
        /// <param name="insertBefore"></param>
        /// <param name="action"></param>
        /// <returns></returns>
        public override CustomizationElement Clone(CustomizationElement source, CustomizationElement insertBefore, ref ContainerCloneAction action)
        {
            // A ToolPanel source also passes the Toolbar test here, so it is cloned as a toolbar;
            // a PopMenu is converted into a toolbar, and any other type throws.
            Toolbar srcToolbar = source as Toolbar;
            PopMenu srcMenu = source as PopMenu;
            Toolbar before = insertBefore as Toolbar;

            if (srcToolbar != null)
                return Clone(srcToolbar, before, ref action);
            else if (srcMenu != null)
                return CloneFromPopmenu(srcMenu, before, ref action);
            else
                throw new System.InvalidCastException(LocalAPIResources.GetString("API_Invalid_Type"));
        }

        /// <summary>
        /// Converts a popmenu to a Toolbar.  Each item in the menu will be converted to a button.
        /// </summary>
        /// <param name="sourceMenu"></param>
        /// <param name="insertBefore"></param>
        /// <param name="action"></param>
        /// <returns></returns>
        private Toolbar CloneFromPopmenu(PopMenu sourceMenu, Toolbar insertBefore, ref ContainerCloneAction action)
        {
            // An index of -1 tells the Toolbar constructor there is no insert position.
            int insertBeforeIndex = -1;
            if (insertBefore != null)
            {
                insertBeforeIndex = IndexOf(insertBefore);
            }

            Toolbar clone = null;

            // Handle duplicate cases
            if (!IsNameFree(sourceMenu.DisplayName))
            {
                // With Check, a name clash throws before anything is created.
                if (action == ContainerCloneAction.Check)
                {
                    throw new DuplicateContainerException(null);
                }
                else if (action == ContainerCloneAction.Replace)
                {
                    // With Replace, the existing toolbar keeps its identity, but all of its items
                    // are cleared and rebuilt from the menu items.
                    Toolbar existingToolbar = FindToolbarWithName(sourceMenu.DisplayName);
                    existingToolbar.ToolbarItems.Clear();

                    // Convert popmenu to Toolbar, MenuItems to Buttons
                    foreach (PopMenuItemBase item in sourceMenu.PopMenuItems)
                    {
                        // Only PopMenuItem entries become buttons; submenu references are dropped.
                        // Separators still produce a button, but it gets no macro and no name.
                        PopMenuItem mi = item as PopMenuItem;
                        if (mi != null)
                        {
                            ToolbarButton button = new ToolbarButton(existingToolbar);
                            if (button != null && !mi.IsSeparator)
                            {
                                // As on the clone path further down, each button gets its own copy
                                // of the menu item's macro.
                                MenuMacro macro = button.CustomizationSection.CloneMenuMacro(mi.MenuMacroReference, false);
                                button.MacroID = macro.ElementID;
                                button.Name = mi.DisplayName;
                            }
                        }
                    }
                    return existingToolbar;
                }
            }

            // Strip spaces from the name and use it for an alias
            string alias = sourceMenu.DisplayName;

            // The alias is the display name, trimmed, with spaces turned into underscores; for
            // example, "My Menu" gives the alias "My_Menu".
            String newdisplayname = alias;
            String newalias = newdisplayname.Trim().Replace(" ", "_");

            // Rename the copy and attach the source macros
            for (int i = 0; !IsNameFree(newdisplayname) || FindToolbarWithAlias(newalias) != null; )
            {
                i++;

                newdisplayname = LocalAPIResources.GetString("CSTW_CopyOf") + sourceMenu.DisplayName.ToString() + i.ToString();
                newalias = newdisplayname.Trim();
                newalias = newalias.Replace(" ", "_");
            }

            // Create new Toolbar
            clone = new Toolbar(newdisplayname, this.Owner, insertBeforeIndex);
            clone.Aliases.Add(newalias);

            // Convert popmenu to Toolbar, MenuItems to Buttons
            foreach (PopMenuItemBase item in sourceMenu.PopMenuItems)
            {
                PopMenuItem mi = item as PopMenuItem;
                if (mi != null)
                {
                    // Each ToolbarButton joins the clone through its constructor, so the button is
                    // not added anywhere else.
                    ToolbarButton button = new ToolbarButton(clone);
                    if (button != null && !mi.IsSeparator)
                    {
                        // Each button gets its own copy of the menu item's macro, so changing the
                        // toolbar does not change the menu's macro.
                        MenuMacro macro = button.CustomizationSection.CloneMenuMacro(mi.MenuMacroReference, false);
                        button.MacroID = macro.ElementID;
                        button.Name = mi.DisplayName;
                    }
                }
            }

            // Mark the document as edited
            Owner.CustomizationSection.MakeDirty();

            return clone;
        }

        /// <summary>
        /// Clone a Toolbar
        /// </summary>
        /// <param name="sourceToolbar"></param>
        /// <param name="insertBefore"></param>
        /// <param name="action"></param>
        /// <returns></returns>
        public Toolbar Clone(Toolbar sourceToolbar, Toolbar insertBefore, ref ContainerCloneAction action)
        {
            int insertBeforeIndex = -1;
            if (insertBefore != null)
            {
                insertBeforeIndex = IndexOf(insertBefore);
            }

            Toolbar clone = null;

            // Determine if there are either duplicate names or aliases
            string conflictAlias = null;
            // A name clash is checked first. Aliases are checked only if the name is free, and
            // then only the first clashing alias is recorded.
            bool hasConflict = !IsNameFree(sourceToolbar.Name);
            if (!hasConflict && sourceToolbar.Aliases.Count > 0)
            {
                foreach (string alias in sourceToolbar.Aliases)
                {
                    // clone holds the toolbar that owns the clashing alias; the Replace branch
                    // below reuses it as the toolbar to replace.
                    clone = FindToolbarWithAlias(alias);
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
                    // The first candidate has no number. Only if it is taken does the loop append
                    // 1, 2, and so on, so a Check/Rename sequence can produce an unnumbered name
                    // first.
                    String newDisplayName = LocalAPIResources.GetString("CSTW_CopyOf") + sourceToolbar.Name.ToString();
                    String newAlias = newDisplayName.Trim();
                    newAlias = newAlias.Replace(" ", "_");

                    // Rename the copy and attach the source macros
                    for (; !IsNameFree(newDisplayName) || FindToolbarWithAlias(newAlias) != null; )
                    {
                        i++;

                        newDisplayName = LocalAPIResources.GetString("CSTW_CopyOf") + sourceToolbar.Name.ToString() + i.ToString();
                        newAlias = newDisplayName.Trim();
                        newAlias = newAlias.Replace(" ", "_");
                    }

                    // Create new Toolbar
                    clone = new Toolbar(sourceToolbar, Owner, insertBeforeIndex);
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
                        // If no alias clash set clone, the toolbar with the same name is looked up
                        // and replaced.
                        clone = FindToolbarWithName(sourceToolbar.Name.ToString());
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
                clone = new Toolbar(sourceToolbar, Owner, insertBeforeIndex);
            }

            // Clone all items to the new toolbar (Replace has copied them already)
            if (!hasConflict || action != ContainerCloneAction.Replace)
                foreach (object toolbarItem in sourceToolbar.ToolbarItems)
                {
                    ToolbarItemBase item = toolbarItem as ToolbarItemBase;
                    if (item is ToolbarButton)
                        new ToolbarButton((ToolbarButton)item, clone, -1);
                    if (item is ToolbarFlyout)
                        new ToolbarFlyout((ToolbarFlyout)toolbarItem, clone, -1);
                    if (item is ToolbarControl)
                        new ToolbarControl((ToolbarControl)toolbarItem, clone, -1);
                }

            // Mark the document as edited
            Owner.CustomizationSection.MakeDirty();

            return clone;
        }

        public StringCollection AllAliases
        {
            get
            {
                // Aliases are returned in upper case, and each one appears only once across all
                // toolbars, whatever its case.
                StringCollection aliases = new StringCollection();

                foreach (Toolbar toolbar in this)
                {
                    foreach (string alias in toolbar.Aliases)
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
                    if (this.FindToolbarWithAlias(aliases[i]) != null)
                        aliases.Remove(i);
                }
            }
        }
    }
}
