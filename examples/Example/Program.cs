/*
 * Reads a customization file into a CustomizationSection, walks the collections of its menu group
 * in a fixed order and prints one or more lines for each kind of menu, then workspaces and partial
 * files, which come from the section itself rather than the menu group. Finally it saves the
 * loaded section under the second argument. Two small helpers turn alias collections into arrays
 * and print the mouse and digitizer button groups the same way.
 */
using System;
using Autodesk.AutoCAD.Customization;

// Opens the customization file named first on the command line (.cui, or a .mnu/.mns menu source,
// which is converted to a .cui beside it), prints what its menu group holds, and saves a copy
// under the second name.
class Program
{
    static int Main(string[] args)
    {
        // Both paths are needed, so with fewer than two arguments the program prints usage and
        // returns exit code 1 before the library is touched.
        if (args.Length < 2)
        {
            Console.WriteLine("usage: Example <file.cui|file.mnu> <copy.cui>");
            return 1;
        }
        // The host stand-in goes in before anything else touches the library.
        CustomizationSection.HostServices = new CustomizationHostServices();
        // Everything printed below is read from this one loaded section, and the same object is
        // saved at the end.
        CustomizationSection cs = new CustomizationSection(args[0]);
        MenuGroup group = cs.MenuGroup;
        Console.WriteLine("Menu group: " + group.Name);
        foreach (MacroGroup macroGroup in group.MacroGroups)
        {
            Console.WriteLine("Macro group: " + macroGroup.Name);
            foreach (MenuMacro menuMacro in macroGroup.MenuMacros)
            {
                // Each macro is listed by its ElementID, the UID that other items such as
                // double-click commands store to refer to it.
                Console.WriteLine("  " + menuMacro.ElementID + " " + menuMacro.macro.Name + " = " + menuMacro.macro.Command);
            }
        }
        foreach (PopMenu pop in group.PopMenus)
        {
            // The Aliases helper copies the collection into an array, because string.Join needs
            // one.
            Console.WriteLine("Menu: " + pop.Name + " (" + string.Join(",", Aliases(pop.Aliases)) + ")");
            foreach (PopMenuItemBase item in pop.PopMenuItems)
            {
                PopMenuItem menuItem = item as PopMenuItem;
                PopMenuRef subMenu = item as PopMenuRef;
                // A submenu reference holds only a UID, so its name is found by looking that UID
                // up in the section; a plain item with no MacroID prints as "----".
                Console.WriteLine("  " + (subMenu != null ? "-> " + ((PopMenu)cs.LookupElement(subMenu.MenuReference)).Name
                    : menuItem.MacroID == null ? "----" : menuItem.Name));
            }
        }
        // Mouse and digitizer groups share the same type and printer; only the title differs.
        PrintButtons("Mouse buttons", group.MouseButtons);
        PrintButtons("Digitizer buttons", group.DigitizerButtons);
        foreach (ScreenMenu screen in group.ScreenMenus)
        {
            // A screen menu is summarised by its item count and StartLine instead of listing each
            // line.
            Console.WriteLine("Screen menu: " + screen.Name + ", " + screen.ScreenMenuItems.Count + " lines from line " + screen.StartLine);
        }
        foreach (ImageMenu image in group.ImageMenus)
        {
            Console.WriteLine("Image menu: " + image.DialogTitle + ", " + image.ImageMenuItems.Count + " tiles");
        }
        foreach (TabletMenu tablet in group.TabletMenus)
        {
            Console.WriteLine("Tablet menu: " + tablet.Rows + "x" + tablet.Columns + ", " + tablet.TabletMenuItems.Count + " items");
        }
        foreach (Toolbar toolbar in group.Toolbars)
        {
            Console.WriteLine("Toolbar: " + toolbar.Name);
            foreach (ToolbarItemBase item in toolbar.ToolbarItems)
            {
                ToolbarButton button = item as ToolbarButton;
                ToolbarFlyout flyout = item as ToolbarFlyout;
                ToolbarControl control = item as ToolbarControl;
                // Buttons flagged IsSeparator print as "----"; a flyout shows its ToolbarReference
                // as stored, unresolved; every other item is printed as a control.
                Console.WriteLine("  " + (button != null ? (button.IsSeparator ? "----" : "button " + button.Name)
                    : flyout != null ? "flyout " + flyout.Name + " -> " + flyout.ToolbarReference
                    : "control " + control.ControlType));
            }
        }
        // A menu group may have no dashboard panel set, and either tool panel of a panel may be
        // missing; a missing one prints as "-".
        if (group.DashboardPanelSet != null)
        {
            foreach (Panel panel in group.DashboardPanelSet.Panels)
            {
                Console.WriteLine("Dashboard panel: " + panel.Name + " (" + (panel.UpperToolPanel == null ? "-" : panel.UpperToolPanel.Name)
                    + " / " + (panel.LowerToolPanel == null ? "-" : panel.LowerToolPanel.Name) + ")");
            }
        }
        foreach (MenuAccelerator accelerator in group.Accelerators)
        {
            Console.WriteLine("Shortcut: " + accelerator.ShortcutKey() + " = " + accelerator.ShortcutName());
        }
        foreach (DoubleClickAction action in group.DoubleClickActions)
        {
            Console.WriteLine("Double-click action: " + action.DxfName + " = " + action.Name);
        }
        foreach (Workspace workspace in cs.Workspaces)
        {
            Console.WriteLine("Workspace: " + workspace.Name + (workspace.DefaultWorkspace ? " (default)" : ""));
        }
        foreach (string partial in cs.PartialCuiFiles)
        {
            Console.WriteLine("Partial file: " + partial);
        }
        // The loaded section is written to the second path, and the name it holds after saving is
        // printed.
        cs.SaveAs(args[1]);
        Console.WriteLine("Saved " + cs.CUIFileName);
        return 0;
    }

    /// <summary>
    /// Sizes the array to Count, so an empty collection gives an empty array and string.Join prints
    /// nothing between the brackets.
    /// </summary>
    static string[] Aliases(AliasCollection aliases)
    {
        string[] names = new string[aliases.Count];
        aliases.CopyTo(names, 0);
        return names;
    }

    /// <summary>
    /// Prints one line per group: its aliases joined by commas and its button count.
    /// </summary>
    static void PrintButtons(string title, ButtonGroupCollection groups)
    {
        foreach (ButtonGroup buttons in groups)
        {
            Console.WriteLine(title + ": " + string.Join(",", Aliases(buttons.Aliases)) + ", " + buttons.ButtonItems.Count + " buttons");
        }
    }
}
