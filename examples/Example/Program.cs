using System;
using Autodesk.AutoCAD.Customization;

// Opens the customization file named first on the command line (.cui, or a .mnu/.mns menu source,
// which is converted to a .cui beside it), prints what its menu group holds, and saves a copy
// under the second name.
class Program
{
    static int Main(string[] args)
    {
        if (args.Length < 2)
        {
            Console.WriteLine("usage: Example <file.cui|file.mnu> <copy.cui>");
            return 1;
        }
        CustomizationSection.HostServices = new CustomizationHostServices();
        CustomizationSection cs = new CustomizationSection(args[0]);
        MenuGroup group = cs.MenuGroup;
        Console.WriteLine("Menu group: " + group.Name);
        foreach (MacroGroup macroGroup in group.MacroGroups)
        {
            Console.WriteLine("Macro group: " + macroGroup.Name);
            foreach (MenuMacro menuMacro in macroGroup.MenuMacros)
            {
                Console.WriteLine("  " + menuMacro.ElementID + " " + menuMacro.macro.Name + " = " + menuMacro.macro.Command);
            }
        }
        foreach (PopMenu pop in group.PopMenus)
        {
            Console.WriteLine("Menu: " + pop.Name);
        }
        foreach (Toolbar toolbar in group.Toolbars)
        {
            Console.WriteLine("Toolbar: " + toolbar.Name);
        }
        foreach (Workspace workspace in cs.Workspaces)
        {
            Console.WriteLine("Workspace: " + workspace.Name);
        }
        cs.SaveAs(args[1]);
        Console.WriteLine("Saved " + cs.CUIFileName);
        return 0;
    }
}
