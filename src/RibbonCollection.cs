using System;
using System.Xml;
using System.Collections.Generic;
using Autodesk.AutoCAD.Ribbon;
using Autodesk.AutoCAD.Windows;

namespace Autodesk.AutoCAD.Customization
{
    /// <summary>
    /// Holds the ribbon content of a menu group.
    /// </summary>
    public class RibbonCollection : MenuGroupItemsCollection
    {
        private object _ribboncontent;
        private XmlNode _ribbonContentsNode;

        /// <summary>
        /// Constructor
        /// </summary>
        internal RibbonCollection()
            : base(null)
        {
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="owner"></param>
        internal RibbonCollection(MenuGroup owner)
            : base(owner)
        {
        }

        /// <summary>
        /// Public access to the ribbon contents.
        /// </summary>
        public RibbonContent RibbonContents
        {
            // Content still held as an XML node is materialized on first read.
            get
            {
                if (_ribboncontent == null && _ribbonContentsNode != null)
                    MaterializeRibbonContent();
                return (RibbonContent)this._ribboncontent;
            }
            set { _ribboncontent = value; }
        }  

        /// <summary>
        /// Public access to the ribboncontent, if it exists
        /// </summary>
        public bool HasRibbonContent
        {
            get
            {
                // Content counts as present when it is loaded or when an XML node is waiting to be
                // loaded.
                return _ribboncontent != null || _ribbonContentsNode!= null;
            }
        }

        // Implements materializer interface
        internal void MaterializeRibbonContent()
        {
            // The node is cleared only after loading succeeds, so a failed load keeps the node and
            // throws.
            _ribboncontent = RibbonContent.Load(_ribbonContentsNode);
            if (_ribboncontent == null)
                throw new Exception("RibbonContent object could not be created");
            _ribbonContentsNode = null;
            // Listeners are told only after the loaded content is in place and the node has been
            // released.
            if (RibbonContentMaterialized != null)
                RibbonContentMaterialized(this, new EventArgs());
        }

        /// <summary>
        /// Resolves the ribbon references against the known menu groups and macros.
        /// </summary>
        /// <param name="partialCUIs"></param>
        internal void ResolveRibbonReferences(RibbonContentCollection partialCUIs)
        {
            RibbonContent ribboncontent = RibbonContents;
            if (ribboncontent == null)
                return;

            MenuGroup menugroup = Owner; // Awkward, but prevents Framework warning
            CustomizationSection cs = menugroup.CustomizationSection;

            // Get the menu groups that are already known
            List<MenuGroupData> menugroups = RibbonData.GetMenuGroups();

            // Now create list of menu groups we don't have (and that the user didn't provide)
            RibbonContentCollection rcc = new RibbonContentCollection();
            // Only partial ribbon contents whose menu group name is missing from the known menu
            // groups are collected; the names are compared exactly, with case.
            foreach (RibbonContent ribboncontent1 in partialCUIs)
            {
                bool found = false;
                if (menugroups != null)
                {
                    foreach(MenuGroupData mgd in menugroups)
                    {
                        if (mgd.Name == ribboncontent1.MenuGroupName)
                        {
                            found = true;
                            break;
                        }
                    }
                }
                if (!found)
                {
                    rcc.Add(ribboncontent1);
                }
            }

            // Only need to undertake the work if we have unresolved references (or if they told us
            // about no menu groups
            if (menugroups == null || rcc.Count > 0) 
            {
                // For each menu group, map that menu group to all ribbon macros
                // If the menu group exists, we'll need to remove any of its keys
                if (menugroups == null)
                    menugroups = new List<MenuGroupData>();
                // Macro groups that share a name with an unresolved partial are skipped, because
                // that partial's ribbon content maps them.
                foreach (MacroGroup group in cs.CustomizationSection.MenuGroup.MacroGroups)
                {
                    // If this menu group is disabled, exclude it from the lookup list
                    bool found = true;
                    foreach (RibbonContent rc1 in rcc)
                    {
                        if (rc1.MenuGroupName == group.Name)
                        {
                            found = false;
                        }
                    }
                    if (!found)
                        continue; // The ribbon content will do the mapping for us
                    // Confusing, but easier to destructure names and recreate an anonymous type
                    // Name also serves as the serlist key in this case
                    MenuGroupData mgd = new MenuGroupData(MenuGroupTypeEnum.Macro, group.Name, cs.CUIFileName, new Dictionary<string, Windows.MenuMacro>());
                    menugroups.Add(mgd);
                    foreach (Customization.MenuMacro macro in group.MenuMacros)
                    {
                        // A menu macro with no macro has nothing to map.
                        if (macro.macro == null)
                            continue;
                        // flatten this menu macro
                        Windows.MenuMacro mm = new Windows.MenuMacro();
                        mm.Id = macro.ElementID;
                        mm.Title = macro.macro.Name;
                        mm.Macro = macro.macro.Command;
                        mm.ImageSource = macro.macro.SmallImage;
                        mm.ImageLargeSource = macro.macro.LargeImage;
                        // Macros are keyed by command string, and the first macro with a given
                        // command wins; macros with no command are left out.
                        if (macro.macro != null && macro.macro.Command != null && !mgd.MenuMacros.ContainsKey(macro.macro.Command))
                            mgd.MenuMacros.Add(macro.macro.Command, mm);
                    }
                }
                if (menugroups != null)
                    ribboncontent.ResolveReferences(menugroups, partialCUIs);
            }
        }

        // Used to prevent accidental internal triggering of the materializer
        internal bool HasRibbonContentMaterialized
        {
            get { return !(this._ribboncontent == null); }
        }

        // Allows node to be passed without triggering materializer prematurely
        internal XmlNode RibbonContentsNode
        {
            get { return _ribbonContentsNode; }
            set
            {
                // Setting a non-null node drops any loaded content, so the next materialize
                // reloads from the node. Setting null keeps the loaded content.
                _ribbonContentsNode = value;
                if (value != null)
                    _ribboncontent = null;
            }
        }

        internal event EventHandler RibbonContentMaterialized;
    }
}
