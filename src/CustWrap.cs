/*
 * Binds one CustomizationSection to a file, which is either deserialized from .cui XML or
 * converted from a legacy menu source by the MNU parser. During conversion the parser calls
 * BuildMenu once per token, and fields such as section, aliasList, bNewSection, currPopMenu and
 * popStack carry context from one call to the next while menus, toolbars, button groups,
 * accelerators and macros are built. Save first removes dangling submenu, flyout and dashboard
 * references and then writes the whole section as XML. A main instance keeps its partial files
 * keyed by upper-case menu group name, and each partial points back to it through ParentCUI. The
 * same instance also maintains workspace entries, workspace configurations, ribbon workspaces and
 * a table from macro UID to the elements that refer to it.
 */
using System;
using System.Collections;
using System.Collections.Specialized;
using System.ComponentModel;
using System.IO;
using System.Xml.Serialization;
using MNU = Autodesk.AutoCAD.MNUParser;
using Rb = Autodesk.AutoCAD.Ribbon;

namespace Autodesk.AutoCAD.Customization
{
    /// <summary>
    /// Nearly every member reads or writes the CustomizationSection passed to the constructor. The
    /// conversion fields below are only meaningful while a legacy source is being parsed and are
    /// left as they stand afterwards. Workspace Update* calls depend on currWorkspace, which
    /// UpdateWorkspace sets and UpdateWorkspaceComplete clears.
    /// </summary>
    internal class CustWrap
    {
        /// <summary>
        /// Initial capacity for the macro-reference, name-and-command and migration hashtables. A
        /// Hashtable grows past this size as needed, so the value limits nothing.
        /// </summary>
        private const int initArraySize = 2000;

        /// <summary>
        /// Help strings read from the HELPSTRINGS section, keyed by upper-cased tag. It is created
        /// on the first help-string line, so null means the conversion met no help strings.
        /// </summary>
        private Hashtable m_migrateHelpStringsTable;
        /// <summary>
        /// Maps the element ID of each new macro, toolbar, flyout or pop menu to its upper-cased
        /// tag. LookupMigratedHelpString uses it to get from an element to its help string.
        /// </summary>
        private Hashtable m_migrateUIDToTag;
        /// <summary>
        /// Macro group named after the MENUGROUP label plus "Macros". It stays null until that
        /// token arrives, and CreateMenuMacro then falls back to the User group.
        /// </summary>
        private MacroGroup currMacroGrp;
        /// <summary>
        /// Set by a section or subsection header. The next item line in that section creates the
        /// container (menu, toolbar, group) and clears the flag. Most sections do not also turn
        /// that line into an item.
        /// </summary>
        private bool bNewSection;
        /// <summary>
        /// Pop menu that is receiving items. A popup line pushes it on popStack and replaces it
        /// with the new submenu, and an end-of-hierarchy line pops back to the parent.
        /// </summary>
        private PopMenu currPopMenu;
        private Toolbar currToolbar;
        private ScreenMenu currScreenMenu;
        private ImageMenu currIconMenu;
        private TabletMenu currTabletMenu;
        private ButtonGroup currBtnGroup;
        /// <summary>
        /// Localized format string whose placeholder receives btnCnt, giving each BUTTONS and AUX
        /// macro a numbered name.
        /// </summary>
        private string currBtnNamePrefix;
        private Workspace currWorkspace;
        /// <summary>
        /// Macro type parsed from the label of the current top-level pop menu, or Any when the
        /// label names no type. It is passed to every item macro created in that menu.
        /// </summary>
        private MacroType currType;
        private CustomizationSection _CustomizationSection;
        /// <summary>
        /// Set when this instance is registered as a partial of another and cleared when it is
        /// removed. Null marks a main file, which changes how updateDependentMenuGroup works.
        /// </summary>
        private CustWrap mParentCUI;

        /// <summary>
        /// Shared by the BUTTONS and AUX sections and never reset, so numbers keep climbing across
        /// groups. For example, three buttons in one group and two in the next are numbered 1 to 3
        /// and 4 to 5.
        /// </summary>
        private int btnCnt = 1;
        /// <summary>
        /// Chooses a dialog or a text line for every warning and error message. Only the
        /// three-argument constructor can switch dialogs off.
        /// </summary>
        private bool bShowMsgBox = true;
        private CustWrapMessages messages = new CustWrapMessages();
        /// <summary>
        /// Macro UID to the list of elements that reference it. AddMacroRef, RemoveMacroRef and
        /// UpdateMacroRef maintain it, and updateMenuMacroUid reads it.
        /// </summary>
        private Hashtable m_macroRefTable = new Hashtable(initArraySize);
        /// <summary>
        /// Lower-cased name plus command of each newly created macro. When two macros produce the
        /// same key, the first one is kept.
        /// </summary>
        private Hashtable nameAndCommandTable = new Hashtable(initArraySize);
        private Hashtable acceleratorsTable = new Hashtable();
        /// <summary>
        /// Kind of section whose lines are being read. It starts at BLANK_LINE, which has no case
        /// in the item switch, so item lines before any section header are ignored.
        /// </summary>
        private MenuSection section = MenuSection.BLANK_LINE;
        /// <summary>
        /// First line of the next screen menu. A plain subsection resets it to 1, and a subsection
        /// with a line number takes that number from the parser.
        /// </summary>
        private int startLine = 1;
        /// <summary>
        /// Aliases from a section header and its subsection headers. They are handed to the
        /// container created by the next item and then cleared, except in tablet sections.
        /// </summary>
        private StringCollection aliasList = new StringCollection();
        /// <summary>
        /// Parents of the open submenu chain, innermost on top. The capacity of 10 is only initial;
        /// the stack grows as needed.
        /// </summary>
        private Stack popStack = new Stack(10);
        /// <summary>
        /// Partial files keyed by upper-cased menu group name. Registering another partial with the
        /// same group name replaces the entry.
        /// </summary>
        private Hashtable mPartialCUIs = new Hashtable();

        /// <summary>
        /// Name of the fallback macro group, used when no group is given or found.
        /// </summary>
        public static string UserMacroGrp = "User";
        public static string EXTENSION_TEMPLATE = ".mnu";
        public static string EXTENSION_SOURCE = ".mns";
        public static string EXTENSION_COMPILED = ".mnc";
        public static string EXTENSION_XML = ".cui";
        public static string EXTENSION_RESOURCE = ".mnr";

        /// <summary>
        /// Lenient lets CreateMenuMacro try a second lookup with a null name when the first lookup
        /// finds nothing. Strict allows only the first lookup.
        /// </summary>
        public enum MatchHeuristics
        {
            Lenient = 0,
            Strict = 1,
        }

        /// <summary>
        /// BuildMenu casts the parser's token number straight to this enum, so each value must
        /// equal what the parser emits. USER_SECTION, TAG and EXEC_STRING have no case in
        /// BuildMenu, and tokens of those kinds change nothing.
        /// </summary>
        private enum MenuSection
        {
            BUTTON_SECTION = 258,
            AUX_SECTION = 259,
            POP_SECTION = 260,
            IMAGE_SECTION = 261,
            SCREEN_SECTION = 262,
            TABLET_SECTION = 263,
            MENUGROUP_SECTION = 264,
            USER_SECTION = 265,
            SUB_SECTION_LINE = 266,
            SUB_SECTION = 267,
            TAG = 268,
            BLANK_LINE = 269,
            EXEC_STRING = 270,
            ACCELERATORS_SECTION = 271,
            HELPSTRINGS_SECTION = 272,
            TOOLBARS_SECTION = 273,
            ITEM_STRING = 283,
        }

        /// <summary>
        /// The map is created before the empty-tag check, so it exists after the first call whether
        /// or not anything was stored. Hashtable.Add throws if the same element ID is added twice.
        /// </summary>
        private void AddToMigrateMap(string uid, string tag)
        {
            if (m_migrateUIDToTag == null)
            {
                m_migrateUIDToTag = new Hashtable(initArraySize);
            }
            if (Util.IsEmpty(tag))
            {
                return;
            }
            // Tags are stored upper-cased to match the keys of the help-string table, so the match
            // is case-insensitive.
            m_migrateUIDToTag.Add(uid, tag.ToUpper());
        }

        /// <summary>
        /// True only after at least one help string was read during conversion.
        /// </summary>
        public bool IsMigratingHelpStrings()
        {
            return m_migrateHelpStringsTable != null && m_migrateHelpStringsTable.Count > 0;
        }

        /// <summary>
        /// Looks up in two steps: element ID to tag through the migrate map, then tag to help
        /// string. Returns null when the element had no tag or when no help string has that tag.
        /// </summary>
        internal XlateString LookupMigratedHelpString(string uid)
        {
            string tag = (string)m_migrateUIDToTag[uid];
            if (tag == null)
            {
                return null;
            }
            return (XlateString)m_migrateHelpStringsTable[tag];
        }

        /// <summary>
        /// Binds the section without reading any file, so the section keeps whatever content and
        /// file name it already has.
        /// </summary>
        internal CustWrap(CustomizationSection custSection)
        {
            _CustomizationSection = custSection;
        }

        /// <summary>
        /// Throws FileNotFoundException before the section's file name is changed. Otherwise Open
        /// chooses the reader by extension.
        /// </summary>
        private void ConstructorGuts(string fileName)
        {
            if (!File.Exists(fileName))
            {
                throw new FileNotFoundException();
            }
            Open(fileName);
        }

        internal CustomizationSection customizationSection
        {
            get { return _CustomizationSection; }
        }

        /// <summary>
        /// Opens the file at once, so construction throws on a missing file. After a legacy source
        /// is converted, the section points at a .cui name.
        /// </summary>
        internal CustWrap(string fileName, CustomizationSection custSection)
        {
            _CustomizationSection = custSection;
            ConstructorGuts(fileName);
        }

        /// <summary>
        /// Same as the two-argument form, but with showMsgBox false every message goes through
        /// WriteMessage instead of a dialog.
        /// </summary>
        internal CustWrap(string fileName, bool showMsgBox, CustomizationSection custSection)
        {
            _CustomizationSection = custSection;
            bShowMsgBox = showMsgBox;
            ConstructorGuts(fileName);
        }

        /// <summary>
        /// Reads from the section's file name, which Open has just set. IO and access errors become
        /// FileOpenException with a localized message naming the file. Any other exception is
        /// reported and gives null. On success the section's read-only flag follows the file's
        /// attribute, and the file name is returned.
        /// </summary>
        private string OpenCui(string fileName)
        {
            FileStream stream = null;
            try
            {
                // FileShare.Read lets other readers open the file while it is being deserialized.
                stream = new FileStream(_CustomizationSection.CUIFileName, FileMode.Open, FileAccess.Read, FileShare.Read);
                CUIParser parser = new CUIParser(_CustomizationSection);
                parser.Deserialize(stream);
                stream.Close();
                // The mask keeps only the ReadOnly bit, so a file that is both hidden and
                // read-only still counts as read-only.
                _CustomizationSection.CUIReadOnly = (File.GetAttributes(_CustomizationSection.CUIFileName) & FileAttributes.ReadOnly) == FileAttributes.ReadOnly;
            }
            catch (IOException e)
            {
                string message = LocalAPIResources.GetString("MSG_FileReadError");
                message = string.Format(message, Path.GetFileName(_CustomizationSection.CUIFileName));
                throw new FileOpenException(message, e);
            }
            catch (UnauthorizedAccessException e)
            {
                string message = LocalAPIResources.GetString("MSG_FileAccessError");
                message = string.Format(message, Path.GetFileName(_CustomizationSection.CUIFileName));
                throw new FileOpenException(message, e);
            }
            catch (Exception)
            {
                // Any exception other than the two above is reported here rather than rethrown.
                // The caller sees null instead of an exception.
                if (stream != null)
                {
                    stream.Close();
                }
                if (bShowMsgBox)
                {
                    messages.Show(LocalAPIResources.GetString("MSG_UnknownError"), LocalAPIResources.GetString("MSG_UnknownErrorTitle"));
                }
                else
                {
                    messages.WriteMessage(LocalAPIResources.GetString("MSG_UnknownError"));
                }
                return null;
            }
            finally
            {
                // The file is closed on every way out, also when a read or access error is thrown on.
                if (stream != null)
                {
                    stream.Close();
                }
            }
            return _CustomizationSection.CUIFileName;
        }

        /// <summary>
        /// Converts a legacy menu source. InitParser registers BuildMenu as the parser callback,
        /// and OnOpenMenuSource then drives it once per token. A false return becomes an
        /// IOException so that it is reported like a read error. Submenus still open at the end of
        /// the file are linked into their parents.
        /// </summary>
        private string OpenMnu(string fileName)
        {
            try
            {
                try
                {
                    // IsParsing is static, so every section sees it while conversion runs. The
                    // finally block clears it even when parsing throws.
                    CustomizationSection.IsParsing = true;
                    InitParser(_CustomizationSection.CUIFileName);
                    MNU.Parser parser = new MNU.Parser();
                    if (!parser.OnOpenMenuSource(_CustomizationSection.CUIFileName))
                    {
                        throw new IOException();
                    }
                    // A pop section at the end of the file can still have nested submenus on
                    // popStack. Closing them links each one into its parent.
                    if (currPopMenu != null)
                    {
                        TerminateAllOpenSubMenus();
                    }
                    CustomizationSection.IsParsing = false;
                }
                catch (FileSaveException)
                {
                    // A FileSaveException passes through unchanged instead of being wrapped as an
                    // open failure.
                    throw;
                }
                catch (IOException e)
                {
                    string message = LocalAPIResources.GetString("MSG_FileReadError");
                    message = string.Format(message, Path.GetFileName(_CustomizationSection.CUIFileName));
                    throw new FileOpenException(message, e);
                }
                catch (UnauthorizedAccessException e)
                {
                    string message = LocalAPIResources.GetString("MSG_FileAccessError");
                    message = string.Format(message, Path.GetFileName(_CustomizationSection.CUIFileName));
                    throw new FileOpenException(message, e);
                }
                catch (Exception e)
                {
                    // Conversion failures of any other kind are reported with the full exception
                    // text, and the method returns null.
                    string message = string.Format(LocalAPIResources.GetString("CSTW_Conv_Exception"), e.ToString());
                    if (bShowMsgBox)
                    {
                        messages.Show(message, LocalAPIResources.GetString("CSTW_Conv_FailureTitle"));
                    }
                    else
                    {
                        messages.WriteMessage(message + "\n");
                    }
                    return null;
                }
            }
            finally
            {
                CustomizationSection.IsParsing = false;
                // Whatever the conversion's outcome, the file name then points at a ".cui" next
                // to the source file, so a later Save writes XML and never overwrites the source.
                _CustomizationSection.CUIFileName = Path.ChangeExtension(_CustomizationSection.CUIFileName, EXTENSION_XML);
            }
            return _CustomizationSection.CUIFileName;
        }

        /// <summary>
        /// Any extension other than .cui, compared ignoring case, goes through conversion. For
        /// example, "menu.MNS" and "custom.mnu" both reach OpenMnu, while "main.CUI" is
        /// deserialized directly. Returns the file name now bound to the section, or null after a
        /// reported failure.
        /// </summary>
        internal string Open(string fileName)
        {
            // Set before either reader runs, because both readers take the path from the section
            // rather than from the argument.
            _CustomizationSection.CUIFileName = fileName;
            string extension = Path.GetExtension(_CustomizationSection.CUIFileName);
            if (string.Compare(extension, EXTENSION_XML, true) != 0)
            {
                return OpenMnu(fileName);
            }
            return OpenCui(fileName);
        }

        /// <summary>
        /// The callback is set through MenuBuilder's static setter, so it applies to the next parse
        /// run. Always returns true.
        /// </summary>
        private bool InitParser(string fileName)
        {
            MNU.MenuBuilder.SetCallback(new MNU.MenuCallback(BuildMenu));
            _CustomizationSection.CUIFileName = fileName;
            return true;
        }

        /// <summary>
        /// Runs before every save. The three repair passes delete dangling references first, so the
        /// empty-menu check sees menus as they will be written. Top-level and reachable empty menus
        /// are only reported. An empty submenu that no top-level menu reaches is also removed from
        /// the group. Always returns true, so Save never stops here.
        /// </summary>
        private bool FileValidation()
        {
            findAndFixBrokenSubMenus();
            findAndFixBrokenToolbarFlyouts();
            verifyAndFixDashboardPanels();
            ArrayList emptyMenus = FindEmptyPopMenus();
            // The limit counts menus, not messages: a sixth empty menu is neither reported nor
            // removed.
            for (int i = 0; i < emptyMenus.Count && i < 5; i++)
            {
                PopMenu menu = emptyMenus[i] as PopMenu;
                string message = null;
                if (menu != null && menu.TopLevelMenu)
                {
                    message = string.Format(LocalAPIResources.GetString("MSG_EmptyTopLevelPulldownMenu"), menu.Name);
                }
                else if (menu != null && !menu.TopLevelMenu)
                {
                    // A submenu that no top-level menu reaches through a chain of PopMenuRef items
                    // counts as unreferenced.
                    PopMenu topLevel = findTopLevelMenu(menu);
                    if (topLevel != null)
                    {
                        message = string.Format(LocalAPIResources.GetString("MSG_EmptyPulldownMenu"), menu.Name);
                    }
                    else
                    {
                        message = string.Format(LocalAPIResources.GetString("MSG_UnreferencedMenu"), menu.Name);
                        customizationSection.MenuGroup.PopMenus.Remove(menu);
                    }
                }
                if (bShowMsgBox)
                {
                    messages.Show(message, LocalAPIResources.GetString("MSG_EmptyPulldownMenuTitle"));
                }
                else
                {
                    messages.WriteMessage(message + "\n");
                }
            }
            return true;
        }

        /// <summary>
        /// Each menu is classified once. The two lists serve as memo tables shared by all recursive
        /// calls, so a submenu referenced from several menus is examined only once.
        /// </summary>
        private ArrayList FindEmptyPopMenus()
        {
            ArrayList empties = new ArrayList();
            ArrayList nonEmpties = new ArrayList();
            foreach (PopMenu menu in customizationSection.MenuGroup.PopMenus)
            {
                IsPopMenuEmpty(menu, empties, nonEmpties);
            }
            return empties;
        }

        /// <summary>
        /// A menu is empty when every item is a PopMenuRef whose target is itself empty. A menu
        /// with no items is empty. A reference to a missing menu passes null, which returns false,
        /// so it counts as non-empty. Example: A holds only a ref to B, B holds only a ref to C,
        /// and C has no items; C, B and A all end up in empties.
        /// </summary>
        private bool IsPopMenuEmpty(PopMenu pop, ArrayList empties, ArrayList nonEmpties)
        {
            if (pop == null)
            {
                return false;
            }
            if (nonEmpties.Contains(pop))
            {
                return false;
            }
            if (empties.Contains(pop))
            {
                return true;
            }
            bool isEmpty = true;
            if (pop.PopMenuItems != null)
            {
                // The loop visits every item even after one has made the menu non-empty, so every
                // referenced submenu is classified as well.
                for (int i = pop.PopMenuItems.Count - 1; i >= 0; i--)
                {
                    PopMenuRef menuRef = pop.PopMenuItems[i] as PopMenuRef;
                    if (menuRef == null || !IsPopMenuEmpty(getPopMenu(menuRef.MenuReference), empties, nonEmpties))
                    {
                        isEmpty = false;
                    }
                }
            }
            if (isEmpty)
            {
                empties.Add(pop);
            }
            else
            {
                nonEmpties.Add(pop);
            }
            return isEmpty;
        }

        /// <summary>
        /// Finds the first menu that holds a PopMenuRef to the submenu and climbs through that
        /// menu's referrers until it reaches a top-level menu. Only the first referrer found at
        /// each level is followed. Returns null when nothing refers to the submenu.
        /// </summary>
        private PopMenu findTopLevelMenu(PopMenu submenu)
        {
            foreach (PopMenu menu in customizationSection.MenuGroup.PopMenus)
            {
                foreach (PopMenuItemBase item in menu.PopMenuItems)
                {
                    PopMenuRef menuRef = item as PopMenuRef;
                    if (menuRef != null && menuRef.MenuReference == submenu.ElementID)
                    {
                        if (menuRef.Parent.TopLevelMenu)
                        {
                            return menuRef.Parent;
                        }
                        return findTopLevelMenu(menuRef.Parent);
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Looks only at the first panel set. Marks as used every upper and lower tool panel, and
        /// every tool panel that a flyout resolves to by alias. Flyouts that don't resolve, tool
        /// panels nobody uses, and panels missing both halves are collected during the scan and
        /// removed afterwards. A panel that has only a lower half gets it moved into the upper
        /// slot.
        /// </summary>
        private void verifyAndFixDashboardPanels()
        {
            ArrayList usedToolPanels = new ArrayList();
            ArrayList unusedToolPanels = new ArrayList();
            ArrayList brokenFlyouts = new ArrayList();
            ArrayList emptyPanels = new ArrayList();
            if (customizationSection.MenuGroup.PanelSets.Count > 0)
            {
                foreach (Panel panel in customizationSection.MenuGroup.PanelSets[0].Panels)
                {
                    ToolPanel toolPanel = panel.UpperToolPanel;
                    bool upperMissing = false;
                    if (toolPanel != null)
                    {
                        usedToolPanels.Add(toolPanel);
                        foreach (ToolbarItemBase item in toolPanel.ToolbarItems)
                        {
                            ToolbarFlyout flyout = item as ToolbarFlyout;
                            if (flyout != null)
                            {
                                ToolPanel flyoutPanel = customizationSection.MenuGroup.ToolPanels.FindToolPanelWithAlias(flyout.ToolbarReference);
                                if (flyoutPanel == null)
                                {
                                    brokenFlyouts.Add(flyout);
                                }
                                else
                                {
                                    usedToolPanels.Add(flyoutPanel);
                                }
                            }
                        }
                    }
                    else
                    {
                        upperMissing = true;
                    }

                    toolPanel = panel.LowerToolPanel;
                    if (toolPanel != null)
                    {
                        usedToolPanels.Add(toolPanel);
                        foreach (ToolbarItemBase item in toolPanel.ToolbarItems)
                        {
                            ToolbarFlyout flyout = item as ToolbarFlyout;
                            if (flyout != null)
                            {
                                ToolPanel flyoutPanel = customizationSection.MenuGroup.ToolPanels.FindToolPanelWithAlias(flyout.ToolbarReference);
                                if (flyoutPanel == null)
                                {
                                    brokenFlyouts.Add(flyout);
                                }
                                else
                                {
                                    usedToolPanels.Add(flyoutPanel);
                                }
                            }
                        }
                        // Only the lower half exists, so it becomes the upper half and the lower
                        // slot is cleared. No kept panel is left without an upper half.
                        if (upperMissing)
                        {
                            panel.UpperPanel = panel.LowerPanel;
                            panel.LowerPanel = null;
                        }
                    }
                    else if (upperMissing)
                    {
                        // Neither half resolves, so the panel is queued for removal after the
                        // scan.
                        emptyPanels.Add(panel);
                    }
                    else
                    {
                        // LowerToolPanel is null here while the upper half exists, so the lower
                        // reference is set to null as well.
                        panel.LowerPanel = null;
                    }
                }
            }

            // A tool panel reached only from a panel set other than the first is never marked
            // used, so it lands in the unused list.
            foreach (ToolPanel toolPanel in customizationSection.MenuGroup.ToolPanels)
            {
                if (!usedToolPanels.Contains(toolPanel))
                {
                    unusedToolPanels.Add(toolPanel);
                }
            }

            // Removals happen after all scans, so no collection is modified while it is being
            // enumerated. Each item is removed through its own parent's collection.
            for (int i = unusedToolPanels.Count - 1; i >= 0; i--)
            {
                ToolPanel toolPanel = unusedToolPanels[i] as ToolPanel;
                if (toolPanel != null)
                {
                    toolPanel.Parent.ToolPanels.Remove(toolPanel);
                }
            }

            for (int i = brokenFlyouts.Count - 1; i >= 0; i--)
            {
                ToolbarFlyout flyout = brokenFlyouts[i] as ToolbarFlyout;
                if (flyout != null)
                {
                    flyout.Parent.ToolbarItems.Remove(flyout);
                }
            }

            for (int i = emptyPanels.Count - 1; i >= 0; i--)
            {
                Panel panel = emptyPanels[i] as Panel;
                if (panel != null)
                {
                    panel.Parent.Panels.Remove(panel);
                }
            }
        }

        /// <summary>
        /// Deletes each PopMenuRef whose target UID no longer resolves to a pop menu in the UID
        /// table. The inner loop counts down, so removing an item does not shift items that have
        /// not been visited yet.
        /// </summary>
        private void findAndFixBrokenSubMenus()
        {
            foreach (PopMenu menu in customizationSection.MenuGroup.PopMenus)
            {
                for (int i = menu.PopMenuItems.Count - 1; i >= 0; i--)
                {
                    PopMenuItemBase item = menu.PopMenuItems[i];
                    PopMenuRef menuRef = item as PopMenuRef;
                    if (menuRef != null)
                    {
                        PopMenu subMenu = getPopMenu(menuRef.MenuReference);
                        if (subMenu == null)
                        {
                            menu.PopMenuItems.Remove(item);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// A flyout names a menu group and a toolbar alias. For the same group (ignoring case), the
        /// alias is looked up in this file. For another group, it is looked up in the registered
        /// partial of that name. When no such partial is registered, the flyout is left untouched.
        /// Flyouts whose target toolbar is not found are deleted.
        /// </summary>
        private void findAndFixBrokenToolbarFlyouts()
        {
            foreach (Toolbar toolbar in customizationSection.MenuGroup.Toolbars)
            {
                for (int i = toolbar.ToolbarItems.Count - 1; i >= 0; i--)
                {
                    ToolbarItemBase item = toolbar.ToolbarItems[i];
                    ToolbarFlyout flyout = item as ToolbarFlyout;
                    if (flyout != null)
                    {
                        Toolbar target = null;
                        if (flyout.MenuGroup.Equals(customizationSection.MenuGroup.Name, StringComparison.InvariantCultureIgnoreCase))
                        {
                            target = customizationSection.MenuGroup.Toolbars.FindToolbarWithAlias(flyout.ToolbarReference);
                        }
                        else
                        {
                            CustWrap partial = getPartialCUI(flyout.MenuGroup);
                            if (partial == null)
                            {
                                continue;
                            }
                            target = partial._CustomizationSection.MenuGroup.Toolbars.FindToolbarWithAlias(flyout.ToolbarReference);
                        }
                        if (target == null)
                        {
                            toolbar.ToolbarItems.Remove(item);
                        }
                    }
                }
            }
        }

        internal bool Save()
        {
            // The incompatible-version refusal applies only while the target equals
            // CUIOriginalFileName, ignoring case. After SaveAs to another path, Save goes ahead.
            if (!_CustomizationSection.IsFileVersionCompatible && Util.IsEqualNoCase(_CustomizationSection.CUIFileName, _CustomizationSection.CUIOriginalFileName))
            {
                string message = LocalAPIResources.GetString("MSG_UnableToSaveFileVersionIncompatible");
                message = string.Format(message, Path.GetFileName(_CustomizationSection.CUIFileName));
                throw new FileSaveException(message, null);
            }
            if (!FileValidation())
            {
                return false;
            }
            // Runs before serialization, so the written XML carries the updated version.
            customizationSection.UpdateFileVersion();
            try
            {
                // FileMode.Create truncates an existing file, so a failure partway through the
                // write leaves that file incomplete.
                using (FileStream stream = new FileStream(_CustomizationSection.CUIFileName, FileMode.Create, FileAccess.Write, FileShare.Read))
                {
                    XmlSerializer serializer = new CUIParser(customizationSection);
                    serializer.Serialize(stream, customizationSection);
                    stream.Close();
                }
                // The section is marked clean only after the stream has been written and closed
                // without an exception.
                customizationSection.makeClean();
            }
            catch (IOException e)
            {
                string message = LocalAPIResources.GetString("MSG_UnableToSaveFileIOError");
                message = string.Format(message, Path.GetFileName(_CustomizationSection.CUIFileName));
                throw new FileSaveException(message, e);
            }
            catch (UnauthorizedAccessException e)
            {
                string message;
                // If the file exists it is write-protected; otherwise the folder does not allow
                // creating it. The second message shows the full path, the first only the file
                // name.
                if (File.Exists(_CustomizationSection.CUIFileName))
                {
                    message = LocalAPIResources.GetString("MSG_UnableToSaveFileWriteProtected");
                    message = string.Format(message, Path.GetFileName(_CustomizationSection.CUIFileName));
                }
                else
                {
                    message = LocalAPIResources.GetString("MSG_UnableToCreateFileDirAccess");
                    message = string.Format(message, _CustomizationSection.CUIFileName);
                }
                throw new FileSaveException(message, e);
            }
            return true;
        }

        /// <summary>
        /// Forces the .cui extension, compared ignoring case. For example, "out.mnu" becomes
        /// "out.cui", while "out.CUI" is kept as it is. The section is bound to the new name before
        /// Save runs, so later saves go there even if this one throws.
        /// </summary>
        internal bool SaveAs(string filename)
        {
            string extension = Path.GetExtension(filename);
            if (string.Compare(extension, EXTENSION_XML, true) != 0)
            {
                filename = Path.ChangeExtension(filename, EXTENSION_XML);
            }
            _CustomizationSection.CUIFileName = filename;
            return Save();
        }

        /// <summary>
        /// Keyed by the partial's upper-cased menu group name, so a later partial whose group name
        /// differs only in case replaces this entry.
        /// </summary>
        public void addPartialCUI(CustWrap cui)
        {
            if (cui == null)
            {
                return;
            }
            cui.ParentCUI = this;
            mPartialCUIs[cui.getMenuGroupName()] = cui;
        }

        /// <summary>
        /// Removes by the partial's current group name. ParentCUI is cleared only when that key is
        /// present.
        /// </summary>
        internal void removePartialCUI(CustWrap cui)
        {
            if (cui == null)
            {
                return;
            }
            if (mPartialCUIs.Contains(cui.getMenuGroupName()))
            {
                mPartialCUIs.Remove(cui.getMenuGroupName());
                cui.ParentCUI = null;
            }
        }

        /// <summary>
        /// The argument is upper-cased to match the keys that addPartialCUI writes, so the lookup
        /// ignores case. A null argument returns null.
        /// </summary>
        public CustWrap getPartialCUI(string menuGroup)
        {
            if (menuGroup == null)
            {
                return null;
            }
            menuGroup = menuGroup.ToUpper();
            if (mPartialCUIs.ContainsKey(menuGroup))
            {
                return mPartialCUIs[menuGroup] as CustWrap;
            }
            return null;
        }

        /// <summary>
        /// Hashtable.Values refers back to the table rather than copying it, so later additions and
        /// removals show through.
        /// </summary>
        public ICollection getPartialCUIs()
        {
            return mPartialCUIs.Values;
        }

        public Hashtable PartialCUIs
        {
            get { return mPartialCUIs; }
        }

        public CustWrap ParentCUI
        {
            get { return mParentCUI; }
            set { mParentCUI = value; }
        }

        /// <summary>
        /// Returns the live list of referrers, or null when the UID has none registered. A caller
        /// that changes references while walking the list has to copy it first, as
        /// updateMenuMacroUid does.
        /// </summary>
        public ArrayList getListRefMacro(string macUID)
        {
            return (ArrayList)m_macroRefTable[macUID];
        }

        /// <summary>
        /// A null element throws. A null, empty or whitespace-only UID is ignored. An unknown UID,
        /// or an element that is not in the list, changes nothing. The list stays in the table even
        /// when it becomes empty.
        /// </summary>
        public void RemoveMacroRef(string macUI, ElementBase o)
        {
            if (o == null)
            {
                throw new ArgumentNullException();
            }
            if (macUI == null)
            {
                return;
            }
            if (macUI.Trim().Length != 0)
            {
                ArrayList refs = m_macroRefTable[macUI] as ArrayList;
                if (refs != null)
                {
                    refs.Remove(o);
                }
            }
        }

        /// <summary>
        /// Creates the list on first use. uid must not be null because Hashtable rejects null keys.
        /// The same element can be added twice, and ArrayList.Remove then takes out only one
        /// occurrence per call.
        /// </summary>
        public void AddMacroRef(string uid, ElementBase o)
        {
            ArrayList refs = (ArrayList)m_macroRefTable[uid];
            if (refs == null)
            {
                refs = new ArrayList();
                m_macroRefTable.Add(uid, refs);
            }
            refs.Add(o);
        }

        /// <summary>
        /// Moves an element from one macro's referrer list to another's. Either UID may be null to
        /// skip that half: (null, newUid) only adds, and (oldUid, null) only removes.
        /// </summary>
        public void UpdateMacroRef(string oldMacUID, string newMacUI, ElementBase o)
        {
            if (o == null)
            {
                throw new ArgumentNullException();
            }
            if (oldMacUID != null)
            {
                RemoveMacroRef(oldMacUID, o);
            }
            if (newMacUI != null)
            {
                AddMacroRef(newMacUI, o);
            }
        }

        /// <summary>
        /// Upper-cased so that it matches the keys of mPartialCUIs.
        /// </summary>
        private string getMenuGroupName()
        {
            return customizationSection.MenuGroup.Name.ToUpper();
        }

        /// <summary>
        /// All get* lookups share the section's UID table. The typed lookups use "as", so a UID
        /// that belongs to another kind of element gives null rather than an exception.
        /// </summary>
        public object getMenuObj(string uid)
        {
            if (uid != null)
            {
                return _CustomizationSection.UIDTable[uid];
            }
            return null;
        }

        public MenuMacro getMenuMacro(string uid)
        {
            if (uid != null)
            {
                return _CustomizationSection.UIDTable[uid] as MenuMacro;
            }
            return null;
        }

        public PopMenu getPopMenu(string uid)
        {
            if (uid != null)
            {
                return _CustomizationSection.UIDTable[uid] as PopMenu;
            }
            return null;
        }

        public PopMenuItemBase getPopMenuItemBase(string uid)
        {
            if (uid != null)
            {
                return _CustomizationSection.UIDTable[uid] as PopMenuItemBase;
            }
            return null;
        }

        public Toolbar getToolbar(string uid)
        {
            if (uid != null)
            {
                return _CustomizationSection.UIDTable[uid] as Toolbar;
            }
            return null;
        }

        public ToolbarButton getToolbarButton(string uid)
        {
            if (uid != null)
            {
                return _CustomizationSection.UIDTable[uid] as ToolbarButton;
            }
            return null;
        }

        public ToolbarFlyout getToolbarFlyout(string uid)
        {
            if (uid != null)
            {
                return _CustomizationSection.UIDTable[uid] as ToolbarFlyout;
            }
            return null;
        }

        /// <summary>
        /// Separators carry no macro and give null. For any other button, MacroID is expected to
        /// resolve to a MenuMacro in the UID table.
        /// </summary>
        public Macro getMacroForToolbarButton(ToolbarButton toolbarButton)
        {
            if (!toolbarButton.IsSeparator)
            {
                return getMenuMacro(toolbarButton.MacroID).macro;
            }
            return null;
        }

        public Panel getPanel(string uid)
        {
            if (uid != null)
            {
                return _CustomizationSection.UIDTable[uid] as Panel;
            }
            return null;
        }

        /// <summary>
        /// Fills the group with default legacy containers, none of them with macros: four AUX
        /// groups of seven items each, four BUTTONS groups of one item each, and four
        /// three-by-three tablet menus of nine blank lines each. It ends with makeClean, so these
        /// defaults alone do not leave the section marked as modified.
        /// </summary>
        public void EnsureDefaultDrawing()
        {
            CreateMacroGroup(getMenuGroupName());
            MenuGroup menuGroup = customizationSection.MenuGroup;
            // i + 1 turns the zero-based index into the suffixes 1 to 4, giving "ALTERNATE AUX1"
            // through "ALTERNATE AUX4".
            string aliasFormat = "ALTERNATE AUX{0}";
            for (int i = 0; i < 4; i++)
            {
                StringCollection aliases = new StringCollection();
                aliases.Add(string.Format(aliasFormat, i + 1));
                ButtonGroup group = new ButtonGroup(menuGroup, aliases, BUTTONPREFIX.AUX);
                for (int j = 0; j < 7; j++)
                {
                    new ButtonItem(group);
                }
            }
            aliasFormat = "ALTERNATE BUTTONS{0}";
            for (int i = 0; i < 4; i++)
            {
                StringCollection aliases = new StringCollection();
                aliases.Add(string.Format(aliasFormat, i + 1));
                ButtonGroup group = new ButtonGroup(menuGroup, aliases, BUTTONPREFIX.BUTTONS);
                new ButtonItem(group);
            }
            // This loop already counts from 1, so i itself is the format argument and the resource
            // text receives 1 to 4.
            for (int i = 1; i < 5; i++)
            {
                StringCollection aliases = new StringCollection();
                aliases.Add(string.Format("Alternate " + LocalAPIResources.GetString("TV_TabletMenu"), i));
                TabletMenu tablet = new TabletMenu(menuGroup, aliases);
                tablet.Rows = 3;
                tablet.Columns = 3;
                for (int j = 0; j < 9; j++)
                {
                    tablet.AddBlankLine();
                }
            }
            customizationSection.makeClean();
        }

        /// <summary>
        /// Clears all workspace configurations without marking the section dirty. Always returns
        /// true.
        /// </summary>
        public bool startWorkspaceConfigRoot()
        {
            customizationSection.HeaderSection.Workspaces.WorkspaceConfigurations.WorkspaceConfigs.Clear();
            return true;
        }

        /// <summary>
        /// An existing name has its display and my-workspace flags updated in place. Example: with
        /// configs "A" and "C", adding "B" makes BinarySearch return ~1 (that is, -2), and
        /// Insert(~index) places "B" at index 1.
        /// </summary>
        public bool UpdateWorkspaceConfig(string name, bool display, bool myWSFlag)
        {
            WorkspaceConfig config = new WorkspaceConfig(customizationSection.HeaderSection, name, display, myWSFlag);
            // The configuration acts as its own comparer. A negative index means no match, and the
            // new entry is then inserted where it keeps the list in name order for BinarySearch.
            int index = customizationSection.HeaderSection.Workspaces.WorkspaceConfigurations.WorkspaceConfigs.BinarySearch(config, config);
            if (index >= 0)
            {
                config = customizationSection.HeaderSection.Workspaces.WorkspaceConfigurations.WorkspaceConfigs[index] as WorkspaceConfig;
                config.Display = display;
                config.myWorkspace = myWSFlag;
            }
            else
            {
                customizationSection.HeaderSection.Workspaces.WorkspaceConfigurations.WorkspaceConfigs.Insert(~index, config);
            }
            customizationSection.MakeDirty();
            return true;
        }

        public void deleteWorkspaceConfig(string name)
        {
            WorkspaceConfig config = new WorkspaceConfig(customizationSection.HeaderSection, name, false, false);
            int index = customizationSection.HeaderSection.Workspaces.WorkspaceConfigurations.WorkspaceConfigs.BinarySearch(config, config);
            // A match is found only when the probe compares equal under the config's own comparer.
            // Removing an entry keeps the order, so no re-sort is needed.
            if (index >= 0)
            {
                customizationSection.HeaderSection.Workspaces.WorkspaceConfigurations.WorkspaceConfigs.RemoveAt(index);
                customizationSection.MakeDirty();
            }
        }

        /// <summary>
        /// Does nothing when a config with the new name already exists, so no two entries share a
        /// name. Otherwise the old entry is renamed.
        /// </summary>
        public void renameWorkspaceConfig(string oldName, string newName)
        {
            WorkspaceConfig config = new WorkspaceConfig(customizationSection.HeaderSection, newName, false, false);
            int index = customizationSection.HeaderSection.Workspaces.WorkspaceConfigurations.WorkspaceConfigs.BinarySearch(config, config);
            if (index >= 0)
            {
                return;
            }
            config.Name = oldName;
            index = customizationSection.HeaderSection.Workspaces.WorkspaceConfigurations.WorkspaceConfigs.BinarySearch(config, config);
            if (index >= 0)
            {
                config = customizationSection.HeaderSection.Workspaces.WorkspaceConfigurations.WorkspaceConfigs[index] as WorkspaceConfig;
                config.Name = newName;
                // The new name can belong elsewhere in the name order that BinarySearch needs.
                customizationSection.HeaderSection.Workspaces.WorkspaceConfigurations.WorkspaceConfigs.Sort(config);
                customizationSection.MakeDirty();
            }
        }

        /// <summary>
        /// Looks up the workspace by name ignoring case, then through IndexOfWorkspaceName, and
        /// creates a new one with the given UID only when both fail. Each option string is applied
        /// only when non-null. A reused workspace has its dockable windows, pop menus, toolbars and
        /// panels cleared. The result becomes currWorkspace, which the UpdateESW, UpdateWSPop,
        /// UpdateWSToolbar and UpdateWSPanel calls require.
        /// </summary>
        public Workspace UpdateWorkspace(string Name, string UID, string scrollBars, string screenMenus, string layoutModelTabs, string startOn, string statusBar, string menuBar, string script)
        {
            bool existing = false;
            Workspace workspace = getWorkspace(Name);
            if (workspace == null)
            {
                int index = customizationSection.HeaderSection.Workspaces.IndexOfWorkspaceName(Name);
                if (index >= 0)
                {
                    workspace = customizationSection.HeaderSection.Workspaces[index];
                    workspace.Name = Name;
                    existing = true;
                }
                else
                {
                    workspace = new Workspace(customizationSection);
                    workspace.Name = Name;
                    workspace.ElementID = UID;
                }
            }
            else
            {
                existing = true;
            }
            // Reassigning the name makes a workspace found without regard to case take the
            // caller's capitalization.
            workspace.Name = Name;
            // Each option string is parsed with the invariant culture by the TypeConverter that
            // TypeDescriptor gives for its enum type.
            TypeConverter onOffConverter = TypeDescriptor.GetConverter(typeof(OnOffIgnoreToggle));
            TypeConverter modelLayoutConverter = TypeDescriptor.GetConverter(typeof(ModelLayoutIgnoreToggle));
            TypeConverter statusBarConverter = TypeDescriptor.GetConverter(typeof(ApplicationAndDrawingStatusBarsToggle));
            TypeConverter menuBarConverter = TypeDescriptor.GetConverter(typeof(MenuBarToggle));
            if (screenMenus != null)
            {
                workspace.ScreenMenus = (OnOffIgnoreToggle)onOffConverter.ConvertFromInvariantString(screenMenus);
            }
            if (scrollBars != null)
            {
                workspace.ScrollBars = (OnOffIgnoreToggle)onOffConverter.ConvertFromInvariantString(scrollBars);
            }
            if (layoutModelTabs != null)
            {
                workspace.LayoutModelTabs = (OnOffIgnoreToggle)onOffConverter.ConvertFromInvariantString(layoutModelTabs);
            }
            if (startOn != null)
            {
                workspace.StartOn = (ModelLayoutIgnoreToggle)modelLayoutConverter.ConvertFromInvariantString(startOn);
            }
            if (statusBar != null)
            {
                workspace.StatusBar = (ApplicationAndDrawingStatusBarsToggle)statusBarConverter.ConvertFromInvariantString(statusBar);
            }
            if (menuBar != null)
            {
                workspace.MenuBar = (MenuBarToggle)menuBarConverter.ConvertFromInvariantString(menuBar);
            }
            if (script != null)
            {
                workspace.Script = script;
            }
            if (existing)
            {
                workspace.DockableWindows.Clear();
                workspace.WorkspacePopMenus.Clear();
                workspace.WorkspaceToolbars.Clear();
                workspace.WorkspacePanels.Clear();
            }
            currWorkspace = workspace;
            customizationSection.MakeDirty();
            return workspace;
        }

        /// <summary>
        /// Saves the whole file and then clears currWorkspace, so later workspace Update* calls
        /// return null until UpdateWorkspace runs again. Save's return value is ignored. If Save
        /// throws, the exception propagates and currWorkspace stays set.
        /// </summary>
        public bool UpdateWorkspaceComplete()
        {
            if (currWorkspace == null)
            {
                return false;
            }
            Save();
            currWorkspace = null;
            return true;
        }

        /// <summary>
        /// Linear search ignoring case; the first match wins. Returns null when the header or its
        /// workspace list is missing.
        /// </summary>
        public Workspace getWorkspace(string wsName)
        {
            if (customizationSection.HeaderSection == null || customizationSection.HeaderSection.Workspaces == null)
            {
                return null;
            }
            foreach (Workspace workspace in customizationSection.HeaderSection.Workspaces)
            {
                if (string.Compare(workspace.Name, wsName, true) == 0)
                {
                    return workspace;
                }
            }
            return null;
        }

        public void deleteWorkspace(string wsName)
        {
            Workspace workspace = getWorkspace(wsName);
            if (workspace == null)
            {
                return;
            }
            customizationSection.HeaderSection.Workspaces.Remove(workspace);
            // The config is removed under the workspace's stored name, which can differ in case
            // from wsName.
            deleteWorkspaceConfig(workspace.Name);
            customizationSection.MakeDirty();
        }

        public void renameWorkspace(string wsName, string newName)
        {
            Workspace workspace = getWorkspace(wsName);
            if (workspace == null)
            {
                return;
            }
            // The config is renamed under the workspace's stored name before the workspace itself
            // gets the new name.
            renameWorkspaceConfig(workspace.Name, newName);
            workspace.Name = newName;
            customizationSection.MakeDirty();
        }

        /// <summary>
        /// Requires a current workspace and either a class name or a UID. The window is found by
        /// UID in the section's table, then by class name in the workspace; failing both, it is
        /// created under the class name. Numeric geometry is always written. The string options are
        /// converted only when non-null, except orientation, which is always converted.
        /// </summary>
        public WorkspaceDockableWindow UpdateESW(string Name, string UID, int display, string dockFloat, string allowDock, string autoHide, string useTransparency, int transparencyAmount, string orientation, int float_x, int float_y, int float_dx, int float_dy, int dock_x, int dock_y, int dock_dx, int dock_dy, string defaultGroup, string className, string commandName, int commandPosition)
        {
            if (currWorkspace == null || className == null && UID == null)
            {
                return null;
            }
            WorkspaceDockableWindow window = null;
            if (UID != null)
            {
                window = _CustomizationSection.UIDTable[UID] as WorkspaceDockableWindow;
            }
            if (window == null)
            {
                // Matching by class name lets a window without a known UID update the entry
                // already present in the workspace.
                int index = currWorkspace.DockableWindows.IndexOfClassName(className);
                if (index >= 0)
                {
                    window = currWorkspace.DockableWindows[index];
                }
                else
                {
                    window = new WorkspaceDockableWindow(currWorkspace, className);
                    window.ElementID = UID;
                }
            }
            window.Name = Name;
            // display is cast directly, so the caller's integer must already be one of the
            // YesNoIgnoreToggle values.
            window.Display = (YesNoIgnoreToggle)display;
            // The converters come from the current property values, so each one parses the same
            // enum type as the property it sets.
            TypeConverter dockFloatConverter = TypeDescriptor.GetConverter(window.DockFloat);
            if (dockFloat != null)
            {
                window.DockFloat = (DockedFloatingIgnoreToggle)dockFloatConverter.ConvertFromInvariantString(dockFloat);
            }
            TypeConverter yesNoConverter = TypeDescriptor.GetConverter(window.AllowDock);
            TypeConverter onOffConverter = TypeDescriptor.GetConverter(window.AutoHide);
            if (allowDock != null)
            {
                window.AllowDock = (YesNoIgnoreToggle)yesNoConverter.ConvertFromInvariantString(allowDock);
            }
            if (autoHide != null)
            {
                window.AutoHide = (OnOffIgnoreToggle)onOffConverter.ConvertFromInvariantString(autoHide);
            }
            if (useTransparency != null)
            {
                window.UseTransparency = (YesNoIgnoreToggle)yesNoConverter.ConvertFromInvariantString(useTransparency);
            }
            window.TransparencyAmount = transparencyAmount;
            window.Orientation = (DockableWindowOrient)TypeDescriptor.GetConverter(window.Orientation).ConvertFromInvariantString(orientation);
            window.XCoordinate = float_x;
            window.YCoordinate = float_y;
            window.Width = float_dx;
            window.Height = float_dy;
            window.DockColumn = dock_x;
            window.DockRow = dock_y;
            window.DockWidth = dock_dx;
            window.DockHeight = dock_dy;
            window.DefaultGroup = defaultGroup;
            window.ClassName = className;
            window.CommandName = commandName;
            window.CommandPosition = commandPosition;
            return window;
        }

        public WorkspacePanel UpdateWSPanel(string UID, string menuGroup, string pUID)
        {
            // Like the other workspace Update* methods, returns null when there is no current
            // workspace, when the menu group is null, or when both IDs are null.
            if (currWorkspace == null || menuGroup == null || pUID == null && UID == null)
            {
                return null;
            }
            // An existing entry is matched by panel ID and menu group. A new entry takes UID as
            // its element ID.
            WorkspacePanel wsPanel = currWorkspace.WorkspacePanels.FindWorkspacePanel(pUID, menuGroup);
            if (wsPanel == null)
            {
                wsPanel = new WorkspacePanel(currWorkspace, pUID);
                wsPanel.ElementID = UID;
            }
            wsPanel.MenuGroup = menuGroup;
            customizationSection.MakeDirty();
            return wsPanel;
        }

        /// <summary>
        /// Parses a ribbon workspace from XML, gives it the title sName, and sets its ID to sId or,
        /// when sId is empty, to the current workspace's element ID. The first existing ribbon
        /// workspace with the same title, compared ordinally and therefore case-sensitively, is
        /// replaced. Returns the new ID, or an empty string when there is no ribbon content or the
        /// XML yields nothing.
        /// </summary>
        public string UpdateWSRibbon(MenuGroup menuGroup, string sName, string sId, string sXml)
        {
            string result = "";
            if (menuGroup == null || menuGroup.RibbonCollection == null)
            {
                return result;
            }
            Rb.RibbonContent content = menuGroup.RibbonCollection.RibbonContents;
            if (content == null)
            {
                return result;
            }
            Rb.RibbonWorkspace ribbonWorkspace = Rb.RibbonWorkspace.Load(sXml);
            if (ribbonWorkspace == null)
            {
                return result;
            }
            ribbonWorkspace.Title = sName;
            if (!string.IsNullOrEmpty(sId))
            {
                ribbonWorkspace.Id = sId;
            }
            else
            {
                // Without sId this path needs currWorkspace, so UpdateWorkspace must have run
                // first.
                ribbonWorkspace.Id = currWorkspace.ElementID;
            }
            foreach (Rb.RibbonWorkspace existing in content.Workspaces)
            {
                if (string.CompareOrdinal(existing.Title, sName) == 0)
                {
                    content.Workspaces.Remove(existing);
                    // Breaking right after Remove stops the foreach from continuing over the
                    // collection it has just changed.
                    break;
                }
            }
            content.Workspaces.Add(ribbonWorkspace);
            result = ribbonWorkspace.Id;
            return result;
        }

        /// <summary>
        /// Returns null when the workspace already holds this panel from the same menu group. The
        /// new entry goes before insertBefore. With no insertBefore, or one not in the list,
        /// IndexOf gives -1, and that value is passed to the WorkspacePanel constructor.
        /// </summary>
        public WorkspacePanel CreateWSPanel(Workspace ws, Panel panel, string frmMenugrp, WorkspacePanel insertBefore)
        {
            WorkspacePanel wsPanel = ws.WorkspacePanels.FindWorkspacePanel(panel.ElementID, frmMenugrp);
            if (wsPanel != null)
            {
                return null;
            }
            int index = -1;
            if (insertBefore != null)
            {
                index = ws.WorkspacePanels.IndexOf(insertBefore);
            }
            wsPanel = new WorkspacePanel(ws, panel, index);
            customizationSection.MakeDirty();
            return wsPanel;
        }

        /// <summary>
        /// Matches on panel element ID and on menu group ignoring case. A null workspace or panel
        /// throws.
        /// </summary>
        public WorkspacePanel FindWSPanel(Workspace ws, Panel panel, string menuGroup)
        {
            if (ws == null || panel == null)
            {
                throw new ArgumentNullException();
            }
            foreach (WorkspacePanel wsPanel in ws.WorkspacePanels)
            {
                if (wsPanel.PanelID == panel.ElementID && Util.IsEqualNoCase(wsPanel.MenuGroup, menuGroup))
                {
                    return wsPanel;
                }
            }
            return null;
        }

        public void RemoveWSPanel(Workspace ws, WorkspacePanel wsPanel)
        {
            ws.WorkspacePanels.Remove(wsPanel);
            customizationSection.MakeDirty();
        }

        public void RemoveWSPanelFromAllWorkspaces(Panel panel, CustWrap cui)
        {
            if (customizationSection.HeaderSection == null || customizationSection.HeaderSection.Workspaces == null)
            {
                return;
            }
            foreach (Workspace workspace in customizationSection.HeaderSection.Workspaces)
            {
                // The group is passed upper-cased, and IsEqualNoCase still matches entries stored
                // with other capitalization.
                WorkspacePanel wsPanel = FindWSPanel(workspace, panel, cui.getMenuGroupName());
                if (wsPanel != null)
                {
                    workspace.WorkspacePanels.Remove(wsPanel);
                    customizationSection.MakeDirty();
                }
            }
        }

        /// <summary>
        /// Adds the panel only to workspaces that have a "dashboard" dockable window not set to no
        /// and that already list at least one panel. CreateWSPanel skips workspaces that already
        /// hold the panel.
        /// </summary>
        public void AddWSPanelToAllWorkspaces(Panel panel, CustWrap cui)
        {
            if (customizationSection.HeaderSection == null || customizationSection.HeaderSection.Workspaces == null)
            {
                return;
            }
            foreach (Workspace workspace in customizationSection.HeaderSection.Workspaces)
            {
                WorkspaceDockableWindow dashboard = workspace.DockableWindows.FindDockableWindow("dashboard");
                if (dashboard != null && workspace.WorkspacePanels.Count != 0 && dashboard.Display != YesNoIgnoreToggle.no)
                {
                    CreateWSPanel(workspace, panel, cui.getMenuGroupName(), null);
                }
            }
        }

        /// <summary>
        /// Returns null when the workspace already holds this menu from the same group. Otherwise
        /// the new entry is tagged with that group and gets Display 1.
        /// </summary>
        public WorkspacePopMenu CreateWSPop(Workspace ws, PopMenu pop, string frmMenugrp)
        {
            WorkspacePopMenu wsPop = ws.WorkspacePopMenus.FindWorkspacePopMenu(pop.ElementID, frmMenugrp);
            if (wsPop != null)
            {
                return null;
            }
            wsPop = new WorkspacePopMenu(ws, pop);
            wsPop.MenuGroup = frmMenugrp;
            wsPop.Display = 1;
            customizationSection.MakeDirty();
            return wsPop;
        }

        public void AddWSPopToAllWorkspaces(PopMenu pop, CustWrap cui)
        {
            if (customizationSection.HeaderSection == null || customizationSection.HeaderSection.Workspaces == null)
            {
                return;
            }
            foreach (Workspace workspace in customizationSection.HeaderSection.Workspaces)
            {
                CreateWSPop(workspace, pop, cui.getMenuGroupName());
            }
        }

        public void RemoveWSPopFromAllWorkspaces(PopMenu pop, CustWrap cui)
        {
            if (customizationSection.HeaderSection == null || customizationSection.HeaderSection.Workspaces == null)
            {
                return;
            }
            foreach (Workspace workspace in customizationSection.HeaderSection.Workspaces)
            {
                WorkspacePopMenu wsPop = FindWSPop(workspace, pop, cui.getMenuGroupName());
                if (wsPop != null)
                {
                    workspace.WorkspacePopMenus.Remove(wsPop);
                    customizationSection.MakeDirty();
                }
            }
        }

        /// <summary>
        /// Matches on pop menu element ID and on menu group ignoring case. A null workspace or menu
        /// throws.
        /// </summary>
        public WorkspacePopMenu FindWSPop(Workspace ws, PopMenu popmenu, string menuGroup)
        {
            if (ws == null || popmenu == null)
            {
                throw new ArgumentNullException();
            }
            foreach (WorkspacePopMenu wsPop in ws.WorkspacePopMenus)
            {
                if (wsPop.PopMenuID == popmenu.ElementID && Util.IsEqualNoCase(wsPop.MenuGroup, menuGroup))
                {
                    return wsPop;
                }
            }
            return null;
        }

        /// <summary>
        /// Adds a newly attached partial to every workspace of this file: its shown toolbars, its
        /// pop menus that have an alias, its ribbon tabs, and its dashboard panels. Entries already
        /// present are skipped by the Create* helpers.
        /// </summary>
        public void addToolbarsMenusAndPanelsToWorkspace(CustWrap cui)
        {
            if (cui.customizationSection.MenuGroup.Toolbars != null)
            {
                foreach (Toolbar toolbar in cui.customizationSection.MenuGroup.Toolbars)
                {
                    if (toolbar.ToolbarVisible == ToolbarVisible.show)
                    {
                        AddWSToolbarToAllWorkspaces(toolbar, cui);
                    }
                }
            }
            if (cui.customizationSection.MenuGroup.PopMenus != null)
            {
                foreach (PopMenu pop in cui.customizationSection.MenuGroup.PopMenus)
                {
                    if (pop.PopAlias != null)
                    {
                        AddWSPopToAllWorkspaces(pop, cui);
                    }
                }
            }

            RibbonCollection partialRibbons = cui.customizationSection.MenuGroup.RibbonCollection;
            RibbonCollection mainRibbons = customizationSection.MenuGroup.RibbonCollection;
            // Tabs are merged only when both files have ribbon content. Each side is materialized
            // first so that TabSources and Workspaces can be enumerated.
            if (partialRibbons != null && partialRibbons.HasRibbonContent && mainRibbons != null && mainRibbons.HasRibbonContent)
            {
                if (!partialRibbons.HasRibbonContentMaterialized)
                {
                    partialRibbons.MaterializeRibbonContent();
                }
                if (!mainRibbons.HasRibbonContentMaterialized)
                {
                    mainRibbons.MaterializeRibbonContent();
                }
                if (partialRibbons.RibbonContents != null && mainRibbons.RibbonContents != null)
                {
                    foreach (Rb.RibbonTabSource tabSource in partialRibbons.RibbonContents.TabSources)
                    {
                        // Every ribbon workspace in this file gets each partial tab unless it
                        // already holds a tab with the same title, ignoring case. Example: partial
                        // tabs "Tools" and "Extra" against a workspace holding "TOOLS" add only
                        // "Extra".
                        foreach (Rb.RibbonWorkspace ribbonWorkspace in mainRibbons.RibbonContents.Workspaces)
                        {
                            bool found = false;
                            foreach (Rb.RibbonWorkspaceTab workspaceTab in ribbonWorkspace.Tabs)
                            {
                                // A workspace tab whose Tab is null never counts as a match.
                                if (workspaceTab.Tab != null && string.Compare(workspaceTab.Tab.Title, tabSource.Title, true) == 0)
                                {
                                    found = true;
                                    break;
                                }
                            }
                            if (!found)
                            {
                                Rb.RibbonWorkspaceTab newTab = new Rb.RibbonWorkspaceTab(tabSource);
                                newTab.TabSourceId = tabSource.Id;
                                ribbonWorkspace.Tabs.Add(newTab);
                            }
                        }
                    }
                }
            }

            // Dashboard panels are added only when ENABLEDASHBOARD is "1" or "yes" in any case. A
            // missing variable gives null, which matches neither value.
            string enableDashboard = Environment.GetEnvironmentVariable("ENABLEDASHBOARD");
            if (string.Compare(enableDashboard, "1", true) == 0 || string.Compare(enableDashboard, "Yes", true) == 0)
            {
                if (cui.customizationSection.MenuGroup.PanelSets != null)
                {
                    foreach (PanelSet panelSet in cui.customizationSection.MenuGroup.PanelSets)
                    {
                        foreach (Panel panel in panelSet.Panels)
                        {
                            AddWSPanelToAllWorkspaces(panel, cui);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Records the partial's file name in the common configuration. When a host is present,
        /// each top-level menu with an alias is put on the menu bar. The partial's items are then
        /// added to all workspaces before the partial is registered in mPartialCUIs. Always returns
        /// true.
        /// </summary>
        public bool AddPartialMenu(CustWrap partialFile)
        {
            customizationSection.HeaderSection.CommonConfiguration.CommonItems.AddPartialMenu(partialFile.customizationSection.CUIFileName, null);
            foreach (PopMenu pop in partialFile.customizationSection.MenuGroup.PopMenus)
            {
                if (pop.TopLevelMenu)
                {
                    string alias = pop.PopAlias;
                    if (alias != null && alias.Length > 0 && CustomizationSection.HostServices != null)
                    {
                        CustomizationSection.HostServices.InsertMenuOnMenuBar(partialFile.getMenuGroupName(), alias);
                    }
                }
            }
            addToolbarsMenusAndPanelsToWorkspace(partialFile);
            addPartialCUI(partialFile);
            customizationSection.MakeDirty();
            return true;
        }

        public bool RemovePartialMenu(CustWrap cuiFile)
        {
            // The partial is unregistered first, and its entry is then removed by the partial's
            // current file name.
            removePartialCUI(cuiFile);
            return RemovePartialMenu(cuiFile.customizationSection.CUIFileName);
        }

        public bool RemovePartialMenu(string fileName)
        {
            // Unlike AddPartialMenu and ReplacePartialMenuName, this method does not call
            // MakeDirty.
            customizationSection.HeaderSection.CommonConfiguration.CommonItems.RemovePartialMenu(fileName);
            return true;
        }

        public bool ReplacePartialMenuName(string newFile, string oldFile)
        {
            customizationSection.HeaderSection.CommonConfiguration.CommonItems.ReplacePartialMenu(newFile, oldFile);
            customizationSection.MakeDirty();
            return true;
        }

        public WorkspacePopMenu UpdateWSPop(string UID, string menuGroup, string pUID, int display)
        {
            // Returns null when there is no current workspace, when the menu group is null, or
            // when both IDs are null. An entry that is found has its display and group
            // overwritten.
            if (currWorkspace == null || menuGroup == null || pUID == null && UID == null)
            {
                return null;
            }
            WorkspacePopMenu wsPop = currWorkspace.WorkspacePopMenus.FindWorkspacePopMenu(pUID, menuGroup);
            if (wsPop == null)
            {
                wsPop = new WorkspacePopMenu(currWorkspace, pUID);
                wsPop.ElementID = UID;
            }
            wsPop.Display = display;
            wsPop.MenuGroup = menuGroup;
            customizationSection.MakeDirty();
            return wsPop;
        }

        /// <summary>
        /// Matches on the toolbar file's upper-cased group name rather than a group string passed
        /// in. Returns null when the workspace already holds this toolbar.
        /// </summary>
        public WorkspaceToolbar CreateWSToolbar(Workspace ws, Toolbar tb, CustWrap tbFile)
        {
            WorkspaceToolbar wsToolbar = ws.WorkspaceToolbars.FindWorkspaceToolbar(tb.ElementID, tbFile.getMenuGroupName());
            if (wsToolbar != null)
            {
                return null;
            }
            wsToolbar = new WorkspaceToolbar(ws, tb);
            customizationSection.MakeDirty();
            return wsToolbar;
        }

        public void AddWSToolbarToAllWorkspaces(Toolbar tb, CustWrap cui)
        {
            if (customizationSection.HeaderSection == null || customizationSection.HeaderSection.Workspaces == null)
            {
                return;
            }
            foreach (Workspace workspace in customizationSection.HeaderSection.Workspaces)
            {
                // New entries get Display 1, while toolbars already present keep their display
                // value.
                WorkspaceToolbar wsToolbar = CreateWSToolbar(workspace, tb, cui);
                if (wsToolbar != null)
                {
                    wsToolbar.Display = 1;
                }
            }
        }

        public void RemoveWSToolbarFromAllWorkspaces(Toolbar tb, CustWrap cui)
        {
            if (customizationSection.HeaderSection == null || customizationSection.HeaderSection.Workspaces == null)
            {
                return;
            }
            foreach (Workspace workspace in customizationSection.HeaderSection.Workspaces)
            {
                WorkspaceToolbar wsToolbar = FindWSToolbar(workspace, tb, cui.getMenuGroupName());
                if (wsToolbar != null)
                {
                    workspace.WorkspaceToolbars.Remove(wsToolbar);
                    customizationSection.MakeDirty();
                }
            }
        }

        /// <summary>
        /// Matches on toolbar element ID and on menu group ignoring case. A null workspace or
        /// toolbar throws.
        /// </summary>
        public WorkspaceToolbar FindWSToolbar(Workspace ws, Toolbar toolbar, string menuGroup)
        {
            if (ws == null || toolbar == null)
            {
                throw new ArgumentNullException();
            }
            foreach (WorkspaceToolbar wsToolbar in ws.WorkspaceToolbars)
            {
                if (wsToolbar.ToolbarId == toolbar.ElementID && Util.IsEqualNoCase(wsToolbar.MenuGroup, menuGroup))
                {
                    return wsToolbar;
                }
            }
            return null;
        }

        /// <summary>
        /// toolbarOrient is cast directly, so the integer must be one of the ToolbarOrient values.
        /// Position, rows and dock values are overwritten on every call.
        /// </summary>
        public WorkspaceToolbar UpdateWSToolbar(string UID, string menuGroup, string pUID, int display, int toolbarOrient, int float_x, int float_y, int rows, int dock_row, int dock_column)
        {
            if (currWorkspace == null || menuGroup == null || pUID == null && UID == null)
            {
                return null;
            }
            WorkspaceToolbar wsToolbar = currWorkspace.WorkspaceToolbars.FindWorkspaceToolbar(pUID, menuGroup);
            if (wsToolbar == null)
            {
                wsToolbar = new WorkspaceToolbar(currWorkspace, pUID);
                wsToolbar.ElementID = UID;
            }
            wsToolbar.Display = display;
            wsToolbar.MenuGroup = menuGroup;
            wsToolbar.ToolbarOrient = (ToolbarOrient)toolbarOrient;
            wsToolbar.XCoordinate = float_x;
            wsToolbar.YCoordinate = float_y;
            wsToolbar.Rows = rows;
            wsToolbar.DockRow = dock_row;
            wsToolbar.DockColumn = dock_column;
            customizationSection.MakeDirty();
            return wsToolbar;
        }

        /// <summary>
        /// This overload removes the given entry and marks the section dirty without checking
        /// whether the entry was present.
        /// </summary>
        public void RemoveWSPop(Workspace ws, WorkspacePopMenu wspop)
        {
            ws.WorkspacePopMenus.Remove(wspop);
            customizationSection.MakeDirty();
        }

        /// <summary>
        /// This overload marks the section dirty only when a matching entry was found and removed.
        /// </summary>
        public void RemoveWSPop(Workspace ws, PopMenu popmenu, string frmMenugrp)
        {
            WorkspacePopMenu wsPop = FindWSPop(ws, popmenu, frmMenugrp);
            if (wsPop != null)
            {
                ws.WorkspacePopMenus.Remove(wsPop);
                customizationSection.MakeDirty();
            }
        }

        public void RemoveWSToolbar(Workspace ws, WorkspaceToolbar wstb)
        {
            ws.WorkspaceToolbars.Remove(wstb);
            customizationSection.MakeDirty();
        }

        public void RemoveWSToolbar(Workspace ws, Toolbar toolbar, string frmMenugrp)
        {
            WorkspaceToolbar wsToolbar = FindWSToolbar(ws, toolbar, frmMenugrp);
            if (wsToolbar != null)
            {
                ws.WorkspaceToolbars.Remove(wsToolbar);
                customizationSection.MakeDirty();
            }
        }

        /// <summary>
        /// For "User" with a non-null group list, GetMacroGrpByName already creates the group. The
        /// constructor here is reached only for other names, or when MacroGroups is null.
        /// </summary>
        private MacroGroup CreateMacroGroup(string grpName)
        {
            MacroGroup group = GetMacroGrpByName(grpName);
            if (group != null)
            {
                return group;
            }
            group = new MacroGroup(grpName, CustomizationSection.IsBldEnv(), customizationSection.MenuGroup);
            return group;
        }

        /// <summary>
        /// Exact, case-sensitive name match, so "User" and "USER" are different groups. When the
        /// name is UserMacroGrp and nothing matches, a new User group is created on the spot. Any
        /// other miss, or a null group list, gives null.
        /// </summary>
        public MacroGroup GetMacroGrpByName(string grpName)
        {
            if (customizationSection.MenuGroup.MacroGroups != null)
            {
                foreach (MacroGroup group in customizationSection.MenuGroup.MacroGroups)
                {
                    if (group.Name == grpName)
                    {
                        return group;
                    }
                }
                if (grpName == UserMacroGrp)
                {
                    return new MacroGroup(UserMacroGrp, CustomizationSection.IsBldEnv(), customizationSection.MenuGroup);
                }
            }
            return null;
        }

        /// <summary>
        /// In the build environment the first class-A group is preferred. Otherwise, or when there
        /// is none, the first non-class-A group is used, and failing both the User group. Example:
        /// for groups [A1 (class A), U1], the result is A1 in the build environment and U1 outside
        /// it.
        /// </summary>
        public MacroGroup GetMacroGrp()
        {
            if (customizationSection.MenuGroup.MacroGroups != null)
            {
                if (CustomizationSection.IsBldEnv())
                {
                    foreach (MacroGroup group in customizationSection.MenuGroup.MacroGroups)
                    {
                        if (group.IsClassA())
                        {
                            return group;
                        }
                    }
                }
                foreach (MacroGroup group in customizationSection.MenuGroup.MacroGroups)
                {
                    if (!group.IsClassA())
                    {
                        return group;
                    }
                }
            }
            // Still gives null when the group list itself is null.
            return GetMacroGrpByName(UserMacroGrp);
        }

        /// <summary>
        /// Takes the first free name "base + N" with N counting from 1, checked ordinally against
        /// the macros of the chosen group only. For example, with "X1" and "X2" present the new
        /// macro is "X3". The new macro starts with the command "^C^C".
        /// </summary>
        public MenuMacro CreateNewMenuMacro()
        {
            MacroGroup group = GetMacroGrp();
            string baseName = LocalAPIResources.GetString("CSTW_DefaultMacroName");
            string name = baseName;
            bool nameTaken = true;
            MenuMacroCollection macros = group.MenuMacros;
            // Reading the count once is enough because no macro is added until the loop ends.
            int count = macros.Count;
            int suffix = 0;
            while (nameTaken)
            {
                suffix++;
                name = baseName + suffix.ToString();
                nameTaken = false;
                for (int i = 0; i < count; i++)
                {
                    if (string.CompareOrdinal(macros[i].macro.Name, name) == 0)
                    {
                        nameTaken = true;
                        break;
                    }
                }
            }
            return new MenuMacro(group, name, "^C^C", null);
        }

        private MenuMacro CreateMenuMacro(MacroGroup grp, string name, string command, string tag)
        {
            return CreateMenuMacro(grp, name, command, tag, null, MacroType.Any, null, null, null, MatchHeuristics.Lenient);
        }

        private MenuMacro CreateMenuMacro(MacroGroup grp, string name, string command, string tag, string labelID)
        {
            return CreateMenuMacro(grp, name, command, tag, null, MacroType.Any, null, null, labelID, MatchHeuristics.Lenient);
        }

        private MenuMacro CreateMenuMacro(MacroGroup grp, string name, string command, string tag, MacroType mType, string labelID)
        {
            return CreateMenuMacro(grp, name, command, tag, null, mType, null, null, labelID, MatchHeuristics.Lenient);
        }

        private MenuMacro CreateMenuMacro(MacroGroup grp, string name, string command, string tag, string helpStr, string smlImage, string lgImage, string labelID)
        {
            return CreateMenuMacro(grp, name, command, tag, helpStr, MacroType.Any, smlImage, lgImage, labelID, MatchHeuristics.Lenient);
        }

        /// <summary>
        /// Key for nameAndCommandTable: the lower-cased name (empty for null) followed directly by
        /// the lower-cased command, with no separator. For example, "Line" and "^C^C_line" give
        /// "line^c^c_line". command must not be null.
        /// </summary>
        private string getNameCommand(string name, string command)
        {
            return (name != null ? name.ToLower() : string.Empty) + command.ToLower();
        }

        private string getNameCommand(MenuMacro menuMac)
        {
            return (menuMac.macro.Name != null ? menuMac.macro.Name.ToLower() : string.Empty) + menuMac.macro.Command.ToLower();
        }

        /// <summary>
        /// A null command gives null. Without a group, the User group is used and is created if
        /// needed. A similar macro is looked up first with the name; in Lenient mode with a
        /// non-empty command, a second lookup uses a null name. A match absorbs the new name, help,
        /// type and images through Merge and is returned, and its tag is not mapped. Otherwise a
        /// new macro is created, its tag is recorded for help-string migration, and its key is
        /// stored if new.
        /// </summary>
        private MenuMacro CreateMenuMacro(MacroGroup grp, string name, string command, string tag, string helpStr, MacroType mType, string smlImage, string lgImage, string labelID, MatchHeuristics action)
        {
            if (command == null)
            {
                return null;
            }
            if (grp == null)
            {
                grp = GetMacroGrpByName(UserMacroGrp);
                if (grp == null)
                {
                    grp = CreateMacroGroup(UserMacroGrp);
                }
            }
            MenuMacro similar = _CustomizationSection.findSimilarMacro(name, command, mType);
            if (similar == null && action == MatchHeuristics.Lenient && !Util.IsEmpty(command))
            {
                similar = _CustomizationSection.findSimilarMacro(null, command, mType);
            }
            if (similar != null)
            {
                similar.Merge(name, helpStr, mType, smlImage, lgImage);
                return similar;
            }
            MenuMacro macro = new MenuMacro(grp, name, command, tag, helpStr, mType, smlImage, lgImage, labelID);
            AddToMigrateMap(macro.ElementID, tag);
            // Only macros with a non-empty command get a name-and-command key.
            if (macro.macro.Command != null && macro.macro.Command.Length > 0 && !nameAndCommandTable.Contains(getNameCommand(macro)))
            {
                nameAndCommandTable.Add(getNameCommand(macro), macro);
            }
            return macro;
        }

        /// <summary>
        /// Used for BUTTONS, image, tablet and screen lines. Strict mode skips the null-name
        /// lookup, so only the lookup with the name can supply a macro to reuse.
        /// </summary>
        private MenuMacro LegacyCreateMenuMacro(MacroGroup grp, string name, string command, string tag, MacroType mType, string labelID)
        {
            return CreateMenuMacro(grp, name, command, tag, null, mType, null, null, labelID, MatchHeuristics.Strict);
        }

        /// <summary>
        /// Formats the localized warning with the source line number and the localized reason text,
        /// shown as a dialog or as a text line depending on bShowMsgBox.
        /// </summary>
        private void ShowConversionWarning(object fileLine, string reasonKey)
        {
            string message = string.Format(LocalAPIResources.GetString("CSTW_Conv_Warning"), fileLine, LocalAPIResources.GetString(reasonKey));
            if (bShowMsgBox)
            {
                messages.Show(message, LocalAPIResources.GetString("CSTW_Conv_Warning_Title"));
            }
            else
            {
                messages.WriteMessage(message + "\n");
            }
        }

        /// <summary>
        /// The parser calls this once per token. Header tokens switch the section and start the
        /// alias list; subsection tokens add aliases and request a new container; item tokens are
        /// handled according to the current section. Returns the error count for this token; a
        /// second MENUGROUP returns nMaxErrs at once.
        /// </summary>
        public int BuildMenu(MNU.ManItemData mcurrent)
        {
            int errors = 0;
            // Label and tag are trimmed first, so every handler and every empty-label check sees
            // trimmed text.
            mcurrent.pLabel_string = mcurrent.pLabel_string.Trim();
            mcurrent.pTag_string = mcurrent.pTag_string.Trim();
            MenuSection token = (MenuSection)mcurrent.nNewToken;
            switch (token)
            {
                case MenuSection.MENUGROUP_SECTION:
                    if (Util.IsEmpty(mcurrent.pLabel_string))
                    {
                        ShowConversionWarning(mcurrent.nFileLine, "CSTW_Conv_Warning_NoMenuGroupName");
                        errors++;
                    }
                    else if (!Util.IsEmpty(customizationSection.MenuGroup.Name))
                    {
                        // Only one MENUGROUP is allowed per file. When the group already has a
                        // name, the error count jumps straight to nMaxErrs.
                        ShowConversionWarning(mcurrent.nFileLine, "CSTW_Conv_Warning_TooManyMenuGroups");
                        errors = MNU.Parser.nMaxErrs;
                    }
                    else
                    {
                        customizationSection.MenuGroup.Name = mcurrent.pLabel_string;
                        // Example: group "CUSTOM" gets the macro group "CUSTOMMacros", which holds
                        // every macro created afterwards.
                        string macroGroupName = mcurrent.pLabel_string + "Macros";
                        currMacroGrp = CreateMacroGroup(macroGroupName);
                    }
                    break;

                case MenuSection.BUTTON_SECTION:
                case MenuSection.AUX_SECTION:
                case MenuSection.POP_SECTION:
                case MenuSection.IMAGE_SECTION:
                case MenuSection.SCREEN_SECTION:
                case MenuSection.TABLET_SECTION:
                case MenuSection.ACCELERATORS_SECTION:
                case MenuSection.HELPSTRINGS_SECTION:
                case MenuSection.TOOLBARS_SECTION:
                    // A section header without an earlier MENUGROUP names the group after the
                    // file. For example, "tools.mns" gives the group "tools", and an empty base
                    // name gives "GROUP".
                    if (customizationSection.MenuGroup == null || customizationSection.MenuGroup.Name == null)
                    {
                        string groupName = Path.GetFileNameWithoutExtension(_CustomizationSection.CUIFileName);
                        if (groupName == null || groupName.Length == 0)
                        {
                            groupName = "GROUP";
                        }
                        customizationSection.MenuGroup.Name = groupName;
                    }
                    // Switching sections closes any submenu chain still open from a pop section,
                    // so it is linked before the new section's items arrive.
                    if (currPopMenu != null)
                    {
                        TerminateAllOpenSubMenus();
                    }
                    section = token;
                    aliasList.Clear();
                    // Toolbar headers add no alias; each toolbar takes its alias from its own
                    // first line instead.
                    if (token != MenuSection.TOOLBARS_SECTION)
                    {
                        aliasList.Add(mcurrent.pLabel_string);
                    }
                    bNewSection = true;
                    break;

                case MenuSection.SUB_SECTION:
                    if (customizationSection.MenuGroup == null)
                    {
                        ShowConversionWarning(mcurrent.nFileLine, "CSTW_Conv_Warning_MenuGroupFirst");
                        errors++;
                    }
                    else
                    {
                        // Subsection names are added after the section's alias, so the container
                        // created next carries both. For example, a POP header followed by a
                        // subsection gives the new pop menu two aliases.
                        aliasList.Add(mcurrent.pLabel_string);
                        startLine = 1;
                        bNewSection = true;
                    }
                    break;

                case MenuSection.SUB_SECTION_LINE:
                    if (customizationSection.MenuGroup == null)
                    {
                        ShowConversionWarning(mcurrent.nFileLine, "CSTW_Conv_Warning_MenuGroupFirst");
                        errors++;
                    }
                    else
                    {
                        aliasList.Add(mcurrent.pLabel_string);
                        startLine = mcurrent.nStartLine;
                        bNewSection = true;
                    }
                    break;

                case MenuSection.BLANK_LINE:
                    // Blank lines only count in screen sections and are ignored elsewhere. A blank
                    // line right after a screen subsection header creates the menu first, so
                    // leading blank lines keep their positions.
                    if (section == MenuSection.SCREEN_SECTION)
                    {
                        if (bNewSection && aliasList.Count > 0)
                        {
                            currScreenMenu = new ScreenMenu(customizationSection.MenuGroup, aliasList[0], aliasList, startLine, false);
                            aliasList.Clear();
                            bNewSection = false;
                        }
                        if (currScreenMenu != null)
                        {
                            currScreenMenu.AddBlankLine();
                        }
                    }
                    break;

                case MenuSection.ITEM_STRING:
                    {
                        string labelId = null;
                        string foundId;
                        // Strips every embedded label ID from the label, and the last one found
                        // wins. For example, "Open XMX_ID1_XMX" leaves "Open " with labelId "ID1".
                        do
                        {
                            foundId = GetLabelID(ref mcurrent.pLabel_string);
                            if (foundId != null)
                            {
                                labelId = foundId;
                            }
                        } while (foundId != null);

                        switch (section)
                        {
                            // The first line after a TOOLBARS header defines the toolbar and must
                            // have tool type 0 and a label. Later lines must have a non-zero tool
                            // type.
                            case MenuSection.TOOLBARS_SECTION:
                                if (bNewSection)
                                {
                                    if (mcurrent.kToolType != 0)
                                    {
                                        ShowConversionWarning(mcurrent.nFileLine, "CSTW_Conv_Warning_ToolbarDef");
                                        errors++;
                                        break;
                                    }
                                    if (mcurrent.pLabel_string == null || mcurrent.pLabel_string.Length == 0)
                                    {
                                        errors++;
                                        break;
                                    }
                                    // The label, trimmed and with spaces turned into underscores,
                                    // becomes an alias unless the list already holds one equal to
                                    // it ignoring case. For example, "Draw Tools" gives
                                    // "Draw_Tools".
                                    string toolbarAlias = mcurrent.pLabel_string;
                                    toolbarAlias = toolbarAlias.Trim();
                                    toolbarAlias = toolbarAlias.Replace(" ", "_");
                                    if (Util.CaseInsensitiveIndexOf(aliasList, toolbarAlias) == -1)
                                    {
                                        aliasList.Add(toolbarAlias);
                                    }
                                    currToolbar = new Toolbar(mcurrent.pLabel_string, null, mcurrent.pTag_string, aliasList, mcurrent.bToolbarOn, (ToolbarOrient)mcurrent.kOrientation, mcurrent.nXCoordinate, mcurrent.nYCoordinate, mcurrent.nRow, customizationSection.MenuGroup);
                                    AddToMigrateMap(currToolbar.ElementID, mcurrent.pTag_string);
                                    aliasList.Clear();
                                    bNewSection = false;
                                    break;
                                }
                                if (mcurrent.kToolType == 0)
                                {
                                    ShowConversionWarning(mcurrent.nFileLine, "CSTW_Conv_Warning_NoToolbarAlias");
                                    errors++;
                                    break;
                                }
                                if (mcurrent.kToolType == 4)
                                {
                                    // Tool type 4 appends a ToolbarButton built from the toolbar
                                    // alone, with no macro or label.
                                    new ToolbarButton(currToolbar, -1);
                                    break;
                                }
                                // Types 1, 3 and 2 are tested one after another without else. The
                                // values are distinct, so at most one branch runs. Type 1 creates
                                // a macro from the label, command and images, plus a button that
                                // points at it.
                                if (mcurrent.kToolType == 1)
                                {
                                    MenuMacro buttonMacro = CreateMenuMacro(currMacroGrp, mcurrent.pLabel_string, mcurrent.pExec_string, mcurrent.pTag_string, null, mcurrent.pSmlImage, mcurrent.pLgImage, labelId);
                                    new ToolbarButton(buttonMacro.ElementID, mcurrent.pLabel_string, currToolbar, -1);
                                }
                                if (mcurrent.kToolType == 3)
                                {
                                    new ToolbarControl((ControlType)mcurrent.kControlType, currToolbar);
                                }
                                if (mcurrent.kToolType == 2)
                                {
                                    // pToolAlias gives the toolbar that the flyout references, and
                                    // the flyout's tag goes into the migrate map just as macro
                                    // tags do.
                                    ToolbarFlyout flyout = new ToolbarFlyout(mcurrent.pLabel_string, mcurrent.pTag_string, mcurrent.pToolAlias, mcurrent.pSmlImage, mcurrent.pLgImage, mcurrent.bToolbarOwnIcon, currToolbar, -1);
                                    AddToMigrateMap(flyout.ElementID, mcurrent.pTag_string);
                                }
                                break;

                            case MenuSection.HELPSTRINGS_SECTION:
                                {
                                    // Each help-string line is keyed by its upper-cased tag, and
                                    // when a tag repeats the first text is kept. Without an
                                    // embedded label ID, a new string ID is issued from the UID
                                    // table.
                                    if (m_migrateHelpStringsTable == null)
                                    {
                                        m_migrateHelpStringsTable = new Hashtable(initArraySize);
                                    }
                                    XlateString helpString = new XlateString();
                                    if (labelId == null || labelId.Length == 0)
                                    {
                                        labelId = _CustomizationSection.UIDTable.IssueStringID(helpString);
                                    }
                                    helpString.Text = mcurrent.pLabel_string;
                                    helpString.UID = labelId;
                                    XlateString existing = m_migrateHelpStringsTable[mcurrent.pTag_string.ToUpper()] as XlateString;
                                    if (existing == null)
                                    {
                                        m_migrateHelpStringsTable.Add(mcurrent.pTag_string.ToUpper(), helpString);
                                    }
                                    break;
                                }

                            case MenuSection.ACCELERATORS_SECTION:
                                {
                                    // An accelerator needs a key, plus either modifier keys or the
                                    // virtual-key flag.
                                    if (mcurrent.pKey == null || mcurrent.pKey.Length == 0)
                                    {
                                        ShowConversionWarning(mcurrent.nFileLine, "CSTW_Conv_Warning_NoAccel");
                                        errors++;
                                        break;
                                    }
                                    if ((mcurrent.pAccelKeys == null || mcurrent.pAccelKeys.Length == 0) && !mcurrent.bUseVirtual)
                                    {
                                        ShowConversionWarning(mcurrent.nFileLine, "CSTW_Conv_Warning_NoModifier");
                                        errors++;
                                        break;
                                    }
                                    MenuMacro accelMacro;
                                    // Without bUseTag, a macro is created and named after the
                                    // keys: modifiers "CONTROL" and key "S" give "CONTROL+S", and
                                    // with no modifiers the name is the key alone. With bUseTag,
                                    // the tag is looked up as an element ID, and nothing is added
                                    // when it doesn't resolve.
                                    if (!mcurrent.bUseTag)
                                    {
                                        string accelName;
                                        if (mcurrent.pAccelKeys == null || mcurrent.pAccelKeys.Length == 0)
                                        {
                                            accelName = mcurrent.pKey;
                                        }
                                        else
                                        {
                                            accelName = mcurrent.pAccelKeys + "+" + mcurrent.pKey;
                                        }
                                        accelMacro = CreateMenuMacro(currMacroGrp, accelName, mcurrent.pExec_string, mcurrent.pTag_string);
                                        new MenuAccelerator(accelMacro, mcurrent.pAccelKeys, mcurrent.pKey, mcurrent.bUseVirtual, customizationSection.MenuGroup);
                                    }
                                    else
                                    {
                                        accelMacro = (MenuMacro)_CustomizationSection.UIDTable[mcurrent.pTag_string];
                                        if (accelMacro != null)
                                        {
                                            new MenuAccelerator(accelMacro, mcurrent.pAccelKeys, mcurrent.pKey, mcurrent.bUseVirtual, customizationSection.MenuGroup);
                                        }
                                    }
                                    break;
                                }

                            case MenuSection.BUTTON_SECTION:
                                // The first line creates the group from the collected aliases, and
                                // every line, the first included, becomes a ButtonItem. Its Legacy
                                // macro uses Strict matching and a numbered name.
                                if (bNewSection)
                                {
                                    currBtnGroup = new ButtonGroup(customizationSection.MenuGroup, aliasList, BUTTONPREFIX.BUTTONS);
                                    currBtnNamePrefix = LocalAPIResources.GetString("CSTW_Conv_ButtonMacro");
                                    bNewSection = false;
                                    aliasList.Clear();
                                }
                                if (currBtnGroup != null)
                                {
                                    string buttonName = string.Format(currBtnNamePrefix, btnCnt);
                                    MenuMacro buttonMacro = LegacyCreateMenuMacro(currMacroGrp, buttonName, mcurrent.pExec_string, mcurrent.pTag_string, MacroType.Legacy, null);
                                    new ButtonItem(currBtnGroup, buttonMacro);
                                    btnCnt++;
                                }
                                break;

                            case MenuSection.AUX_SECTION:
                                // Same as BUTTONS except for the AUX prefix and Lenient matching
                                // with type Any.
                                if (bNewSection)
                                {
                                    currBtnGroup = new ButtonGroup(customizationSection.MenuGroup, aliasList, BUTTONPREFIX.AUX);
                                    currBtnNamePrefix = LocalAPIResources.GetString("CSTW_Conv_ButtonMacro");
                                    bNewSection = false;
                                    aliasList.Clear();
                                }
                                if (currBtnGroup != null)
                                {
                                    string buttonName = string.Format(currBtnNamePrefix, btnCnt);
                                    MenuMacro buttonMacro = CreateMenuMacro(currMacroGrp, buttonName, mcurrent.pExec_string, mcurrent.pTag_string);
                                    new ButtonItem(currBtnGroup, buttonMacro);
                                    btnCnt++;
                                }
                                break;

                            case MenuSection.IMAGE_SECTION:
                                // A blank label falls back to the slide name. The first line after
                                // the header only creates and names the image menu and is not
                                // itself an item; later lines become items with Legacy macros.
                                if (mcurrent.pLabel_string == null || mcurrent.pLabel_string.Length == 0)
                                {
                                    mcurrent.pLabel_string = mcurrent.pSldname;
                                }
                                if (bNewSection)
                                {
                                    currIconMenu = new ImageMenu(customizationSection.MenuGroup, mcurrent.pLabel_string, aliasList);
                                    aliasList.Clear();
                                    bNewSection = false;
                                }
                                else
                                {
                                    MenuMacro imageMacro = LegacyCreateMenuMacro(currMacroGrp, mcurrent.pLabel_string, mcurrent.pExec_string, mcurrent.pTag_string, MacroType.Legacy, labelId);
                                    new ImageMenuItem(currIconMenu, imageMacro, mcurrent.pSldname, mcurrent.pSldlib);
                                }
                                break;

                            case MenuSection.TABLET_SECTION:
                                // Unlike the other sections, aliasList is not cleared here, so
                                // aliasList[0] stays available as a name prefix. A command of a
                                // single backslash after trimming is a blank cell. Example: alias
                                // "TABLET1" with command "LINE" and no label names the macro
                                // "TABLET1LINE".
                                if (bNewSection)
                                {
                                    currTabletMenu = new TabletMenu(customizationSection.MenuGroup, aliasList);
                                    bNewSection = false;
                                }
                                if (mcurrent.pExec_string.Trim() == "\\")
                                {
                                    currTabletMenu.AddBlankLine();
                                }
                                else
                                {
                                    string tabletName;
                                    if (mcurrent.pLabel_string != null && mcurrent.pLabel_string.Length > 0)
                                    {
                                        tabletName = mcurrent.pLabel_string;
                                    }
                                    else
                                    {
                                        tabletName = aliasList[0] + mcurrent.pExec_string;
                                    }
                                    MenuMacro tabletMacro = LegacyCreateMenuMacro(currMacroGrp, tabletName, mcurrent.pExec_string, mcurrent.pTag_string, MacroType.Legacy, null);
                                    new TabletMenuItem(currTabletMenu, tabletMacro);
                                }
                                break;

                            case MenuSection.SCREEN_SECTION:
                                // The first line creates the screen menu, named by the first alias
                                // and starting at startLine, and is then added as an item as well.
                                // A line with neither label nor command is a blank line.
                                if (bNewSection)
                                {
                                    currScreenMenu = new ScreenMenu(customizationSection.MenuGroup, aliasList[0], aliasList, startLine, false);
                                    aliasList.Clear();
                                    bNewSection = false;
                                }
                                if (Util.IsEmpty(mcurrent.pLabel_string) && Util.IsEmpty(mcurrent.pExec_string))
                                {
                                    currScreenMenu.AddBlankLine();
                                }
                                else
                                {
                                    MenuMacro screenMacro = LegacyCreateMenuMacro(currMacroGrp, mcurrent.pLabel_string, mcurrent.pExec_string, mcurrent.pTag_string, MacroType.Legacy, labelId);
                                    new ScreenMenuItem(currScreenMenu, screenMacro);
                                }
                                break;

                            case MenuSection.POP_SECTION:
                                // A label is required except on separator and end-of-hierarchy
                                // lines.
                                if (!mcurrent.bSeparator && !mcurrent.bEndHeir && (mcurrent.pLabel_string == null || mcurrent.pLabel_string.Length == 0))
                                {
                                    ShowConversionWarning(mcurrent.nFileLine, "CSTW_Conv_Warning_NoMenuLabel");
                                    errors++;
                                    break;
                                }
                                // Example: "/FFile" gives the mnemonic "F" and becomes "&File",
                                // while "/aSave As" becomes "S&ave As".
                                if (mcurrent.pLabel_string.StartsWith("/"))
                                {
                                    string mnemonic = mcurrent.pLabel_string[1].ToString();
                                    mcurrent.pLabel_string = mcurrent.pLabel_string.Remove(0, 2);
                                    // After the leading "/" and the mnemonic character are
                                    // removed, the "&" goes before the first case-insensitive
                                    // match in the remaining label.
                                    int mnemonicIndex = mcurrent.pLabel_string.ToUpper().IndexOf(mnemonic.ToUpper());
                                    if (mnemonicIndex >= 0)
                                    {
                                        mcurrent.pLabel_string = mcurrent.pLabel_string.Insert(mnemonicIndex, "&");
                                    }
                                }
                                else if (mcurrent.bMnemonic)
                                {
                                    // Otherwise the parser's mnemonic character, when flagged,
                                    // gets an "&" before its first match in the label, ignoring
                                    // case.
                                    int mnemonicIndex = mcurrent.pLabel_string.ToUpper().IndexOf(char.ToUpper(mcurrent.Mnemonic));
                                    if (mnemonicIndex >= 0)
                                    {
                                        mcurrent.pLabel_string = mcurrent.pLabel_string.Insert(mnemonicIndex, "&");
                                    }
                                }
                                // The first line after a POP header creates the top-level menu.
                                // Its label is also parsed as a MacroType name for every item
                                // macro in that menu.
                                if (bNewSection)
                                {
                                    currPopMenu = new PopMenu(mcurrent.pLabel_string, aliasList, mcurrent.pTag_string, customizationSection.MenuGroup);
                                    AddToMigrateMap(currPopMenu.ElementID, mcurrent.pTag_string);
                                    currType = (MacroType)EnumDescConverter.GetEnumValue(typeof(MacroType), mcurrent.pLabel_string, MacroType.Any);
                                    aliasList.Clear();
                                    bNewSection = false;
                                }
                                else if (mcurrent.bPopup)
                                {
                                    // A popup line pushes the current menu and opens a new submenu
                                    // with no aliases. Grayed adds "~" and then checked adds "! ",
                                    // so both together give "! ~Label".
                                    popStack.Push(currPopMenu);
                                    if (mcurrent.bGrayed)
                                    {
                                        mcurrent.pLabel_string = mcurrent.pLabel_string.Insert(0, "~");
                                    }
                                    if (mcurrent.bChecked)
                                    {
                                        mcurrent.pLabel_string = mcurrent.pLabel_string.Insert(0, "! ");
                                    }
                                    currPopMenu = new PopMenu(mcurrent.pLabel_string, null, mcurrent.pTag_string, customizationSection.MenuGroup);
                                    AddToMigrateMap(currPopMenu.ElementID, mcurrent.pTag_string);
                                }
                                else
                                {
                                    if (mcurrent.bSeparator)
                                    {
                                        new PopMenuItem(currPopMenu);
                                    }
                                    else if (!Util.IsEmpty(mcurrent.pLabel_string))
                                    {
                                        string displayName = mcurrent.pLabel_string;
                                        // The macro is named from the display name taken before
                                        // the "~" and "! " prefixes are added, while the menu item
                                        // keeps the prefixed label.
                                        displayName = XlateStringRef.GetDisplayName(displayName);
                                        if (mcurrent.bGrayed)
                                        {
                                            mcurrent.pLabel_string = mcurrent.pLabel_string.Insert(0, "~");
                                        }
                                        if (mcurrent.bChecked)
                                        {
                                            mcurrent.pLabel_string = mcurrent.pLabel_string.Insert(0, "! ");
                                        }
                                        MenuMacro itemMacro = CreateMenuMacro(currMacroGrp, displayName, mcurrent.pExec_string, mcurrent.pTag_string, currType, labelId);
                                        new PopMenuItem(itemMacro, mcurrent.pLabel_string, currPopMenu, -1);
                                    }
                                    // Any item on the same line is added first. Then nEnd_count
                                    // submenus are closed, each one linked into its parent by a
                                    // PopMenuRef, and the parent becomes current. Example: two
                                    // levels deep with nEnd_count 2 returns to the top-level menu.
                                    // Counts beyond the stack depth are ignored.
                                    if (mcurrent.bEndHeir)
                                    {
                                        for (int i = 0; i < mcurrent.nEnd_count; i++)
                                        {
                                            if (popStack.Count > 0)
                                            {
                                                PopMenu parent = (PopMenu)popStack.Pop();
                                                if (parent != null)
                                                {
                                                    new PopMenuRef(currPopMenu, parent, -1);
                                                    currPopMenu = parent;
                                                }
                                            }
                                        }
                                    }
                                }
                                break;
                        }
                        break;
                    }
            }

            // This token's errors are added to the parser's running count. The failure message
            // appears once the sum reaches nMaxErrs and again on any later call while it stays at
            // or above that value.
            if (MNU.Parser.ErrorCount() + errors >= MNU.Parser.nMaxErrs)
            {
                string message = LocalAPIResources.GetString("CSTW_Conv_Failure_TooManyErrors");
                if (bShowMsgBox)
                {
                    messages.Show(message, LocalAPIResources.GetString("CSTW_Conv_FailureTitle"));
                }
                else
                {
                    messages.WriteMessage(message + "\n");
                }
            }
            return errors;
        }

        /// <summary>
        /// Empties popStack completely, linking each open submenu into its parent, and then clears
        /// currPopMenu. With no current menu or an empty stack it returns early and leaves
        /// currPopMenu as it was.
        /// </summary>
        private void TerminateAllOpenSubMenus()
        {
            if (currPopMenu == null || popStack == null || popStack.Count == 0)
            {
                return;
            }
            PopMenu parent = (PopMenu)popStack.Pop();
            while (parent != null)
            {
                new PopMenuRef(currPopMenu, parent, -1);
                currPopMenu = parent;
                if (popStack.Count <= 0)
                {
                    break;
                }
                parent = (PopMenu)popStack.Pop();
            }
            currPopMenu = null;
        }

        /// <summary>
        /// Takes the text between the first "XMX_" and the first "_XMX" as the ID and removes the
        /// whole marker from the label. Returns null with the label unchanged when either marker is
        /// missing.
        /// </summary>
        private string GetLabelID(ref string label)
        {
            string id = null;
            int start = label.IndexOf("XMX_", 0);
            if (start != -1)
            {
                int end = label.IndexOf("_XMX", 0);
                if (end == -1)
                {
                    return null;
                }
                id = label.Substring(start + 4, end - (start + 4));
                // The length end + 4 - start covers "XMX_", the ID and the closing "_XMX".
                label = label.Remove(start, end + 4 - start);
            }
            return id;
        }

        /// <summary>
        /// The name is the localized base name plus the first free suffix counting from 1; with
        /// suffixes 1 and 2 taken, the new menu uses 3. A top-level menu also gets the next
        /// menu-bar alias and, when a host is present, is put on the menu bar.
        /// </summary>
        public PopMenu CreatePopMenu(bool topLevelPop)
        {
            bool nameFree = false;
            string name = null;
            string baseName = LocalAPIResources.GetString("CSTW_DefaultPMName");
            int suffix = 1;
            while (!nameFree)
            {
                name = baseName + suffix.ToString();
                nameFree = customizationSection.MenuGroup.PopMenus.IsNameFree(name);
                suffix++;
            }
            StringCollection aliases = new StringCollection();
            if (topLevelPop)
            {
                aliases.Add(customizationSection.MenuGroup.PopMenus.NextAlias(false));
            }
            customizationSection.MakeDirty();
            PopMenu menu = new PopMenu(name, aliases, null, customizationSection.MenuGroup);
            if (topLevelPop && CustomizationSection.HostServices != null)
            {
                CustomizationSection.HostServices.InsertMenuOnMenuBar(getMenuGroupName(), aliases[0]);
            }
            return menu;
        }

        /// <summary>
        /// Named the same way as CreatePopMenu. A shortcut menu always gets an alias from
        /// NextAlias(true) and is not put on the menu bar.
        /// </summary>
        public PopMenu CreateShortcutMenu()
        {
            bool nameFree = false;
            string name = null;
            string baseName = LocalAPIResources.GetString("CSTW_DefaultSMName");
            int suffix = 1;
            while (!nameFree)
            {
                name = baseName + suffix.ToString();
                nameFree = customizationSection.MenuGroup.PopMenus.IsNameFree(name);
                suffix++;
            }
            customizationSection.MakeDirty();
            StringCollection aliases = new StringCollection();
            aliases.Add(customizationSection.MenuGroup.PopMenus.NextAlias(true));
            return new PopMenu(name, aliases, null, customizationSection.MenuGroup);
        }

        /// <summary>
        /// The Blank* methods clear the item's MacroID and mark the section dirty. The item itself
        /// is not removed from its container here.
        /// </summary>
        public void BlankButtonItem(ButtonItem btn)
        {
            btn.MacroID = null;
            customizationSection.MakeDirty();
        }

        public void BlankScreenMenuItem(ScreenMenuItem smi)
        {
            smi.MacroID = null;
            customizationSection.MakeDirty();
        }

        public void BlankTabletMenuItem(TabletMenuItem tbi)
        {
            tbi.MacroID = null;
            customizationSection.MakeDirty();
        }

        public void BlankImageMenuItem(ImageMenuItem imi)
        {
            imi.MacroID = null;
            customizationSection.MakeDirty();
        }

        /// <summary>
        /// The copy goes into whatever group GetMacroGrp picks, which need not be the source
        /// macro's group.
        /// </summary>
        public MenuMacro CloneMenuMacro(MenuMacro sourceMenuMacro)
        {
            MacroGroup group = GetMacroGrp();
            MenuMacro clone = new MenuMacro(sourceMenuMacro, group, false);
            customizationSection.MakeDirty();
            return clone;
        }

        internal void updateMenuMacroUid(string oldUid, string newUid)
        {
            // The list is copied to an array first, so the loop is unaffected if setting MacroID
            // changes that list. Every element must implement IReference, or the typed CopyTo
            // throws.
            ArrayList refList = getListRefMacro(oldUid);
            if (refList != null)
            {
                IReference[] refs = new IReference[refList.Count];
                refList.CopyTo(refs);
                foreach (IReference reference in refs)
                {
                    if (reference != null)
                    {
                        reference.MacroID = newUid;
                    }
                }
            }
            // The UID-table entry moves to the new key even when no element referenced the macro.
            MenuMacro macro = (MenuMacro)_CustomizationSection.UIDTable[oldUid];
            _CustomizationSection.UIDTable.Remove(oldUid);
            _CustomizationSection.UIDTable[newUid] = macro;
        }

        /// <summary>
        /// Renames the group in this file's flyouts and macros first. A main file then renames
        /// matching group names in all workspace entries and in the flyouts and macros of every
        /// partial. A partial instead forwards the rename to its parent and then re-keys itself in
        /// the parent's table under its new upper-cased name.
        /// </summary>
        internal void updateDependentMenuGroup(string oldName, string newName)
        {
            if (customizationSection.MenuGroup == null)
            {
                return;
            }
            renameMenuGroupInFlyouts(oldName, newName);
            renameMenuGroupInMacros(oldName, newName);
            if (ParentCUI == null)
            {
                foreach (Workspace workspace in customizationSection.HeaderSection.Workspaces)
                {
                    foreach (WorkspacePopMenu wsPop in workspace.WorkspacePopMenus)
                    {
                        if (Util.IsEqualNoCase(wsPop.MenuGroup, oldName))
                        {
                            wsPop.MenuGroup = newName;
                            customizationSection.MakeDirty();
                        }
                    }
                    foreach (WorkspaceToolbar wsToolbar in workspace.WorkspaceToolbars)
                    {
                        if (Util.IsEqualNoCase(wsToolbar.MenuGroup, oldName))
                        {
                            wsToolbar.MenuGroup = newName;
                            customizationSection.MakeDirty();
                        }
                    }
                    foreach (WorkspacePanel wsPanel in workspace.WorkspacePanels)
                    {
                        if (Util.IsEqualNoCase(wsPanel.MenuGroup, oldName))
                        {
                            wsPanel.MenuGroup = newName;
                            customizationSection.MakeDirty();
                        }
                    }
                }
                ICollection partials = getPartialCUIs();
                foreach (CustWrap partial in partials)
                {
                    partial.renameMenuGroupInFlyouts(oldName, newName);
                    partial.renameMenuGroupInMacros(oldName, newName);
                }
            }
            else
            {
                ParentCUI.updateDependentMenuGroup(oldName, newName);
                // The parent's table is keyed by the upper-case group name, as addPartialCUI keys it.
                ParentCUI.mPartialCUIs.Remove(oldName);
                ParentCUI.mPartialCUIs[getMenuGroupName()] = this;
                customizationSection.MakeDirty();
            }
        }

        private void renameMenuGroupInMacros(string oldName, string newName)
        {
            // Walks every macro of every macro group and lets each one rewrite its own use of the
            // old group name.
            foreach (MacroGroup group in customizationSection.MenuGroup.MacroGroups)
            {
                foreach (MenuMacro macro in group.MenuMacros)
                {
                    macro.RenameMenuGroup(oldName, newName);
                }
            }
        }

        /// <summary>
        /// Only flyouts whose group matches the old name, ignoring case, are changed, and only
        /// those changes mark the section dirty.
        /// </summary>
        private void renameMenuGroupInFlyouts(string oldName, string newName)
        {
            ToolbarCollection toolbars = customizationSection.MenuGroup.Toolbars;
            foreach (Toolbar toolbar in toolbars)
            {
                foreach (object item in toolbar.ToolbarItems)
                {
                    ToolbarFlyout flyout = item as ToolbarFlyout;
                    if (flyout != null && Util.IsEqualNoCase(flyout.MenuGroup, oldName))
                    {
                        flyout.MenuGroup = newName;
                        customizationSection.MakeDirty();
                    }
                }
            }
        }
    }
}
