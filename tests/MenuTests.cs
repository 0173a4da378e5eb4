/*
 * Exercises the menu parts of a customization section: each test builds a section in memory, adds
 * pull-down, shortcut, screen, image tile, tablet or button menus, and checks names, aliases,
 * macro users or repair messages, often after saving to a .cui file and reading it back. Macros
 * must run before any FindMenuMacro or getListRefMacro call, since it registers the ID_Line and
 * ID_Circle macros those lookups need. NameBag and PropertiesOf capture which member names an
 * element reports through FillPropertyBag. Two tests write or edit files by hand to load a menu
 * source or an older layout.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Autodesk.AutoCAD.Customization;
using Xunit;

namespace Customization.Tests
{
    /// <summary>Pull-down, shortcut, screen, image tile and tablet menus.</summary>
    public class MenuTests : SectionTest
    {
        /// <summary>
        /// Packs the given strings, in order, into the StringCollection that menu and button group
        /// constructors take as their alias list; with no arguments the collection is empty.
        /// </summary>
        static StringCollection Aliases(params string[] aliases)
        {
            StringCollection list = new StringCollection();
            list.AddRange(aliases);
            return list;
        }

        /// <summary>
        /// Adds a macro group named MenuMacros with the macros ID_Line and ID_Circle to the
        /// section's menu group. The group is returned so a test can take a macro by index, as
        /// MenuMacros[0] for ID_Line, when the macro belongs to a different section.
        /// </summary>
        static MacroGroup Macros(CustomizationSection cs)
        {
            MacroGroup group = new MacroGroup("MenuMacros", cs.MenuGroup);
            group.CreateMenuMacro("Line", "^C^C_line", "ID_Line");
            group.CreateMenuMacro("Circle", "^C^C_circle", "ID_Circle");
            return group;
        }

        [Fact]
        public void PullDownAndShortcutMenusSurviveSaveAndReopen()
        {
            CustomizationSection cs = NewSection("MENUS");
            Macros(cs);
            PopMenuCollection menus = cs.MenuGroup.PopMenus;

            // True makes a top-level pull-down; as the first one here it gets the alias POP1,
            // checked below.
            PopMenu draw = cs.CreatePopMenu(true);
            draw.Name = "&Draw";
            new PopMenuItem(cs.FindMenuMacro("ID_Line"), "&Line", draw, -1);
            // An item built without a macro is a separator; it is kept in a variable so MoveItems
            // can be given it.
            PopMenuItem separator = new PopMenuItem(draw, -1);
            // False makes a submenu, reached only through the PopMenuRef appended to draw below.
            PopMenu circles = cs.CreatePopMenu(false);
            circles.Name = "Circles";
            new PopMenuItem(cs.FindMenuMacro("ID_Circle"), "Circle", circles, -1);
            // Index -1 appends, so draw holds Line, separator, then the Circles reference until
            // the move below.
            new PopMenuRef(circles, draw, -1);
            // The separator moves to the front.
            cs.MoveItems(draw.PopMenuItems, draw.PopMenuItems, draw.PopMenuItems[0], new ArrayList { separator });

            PopMenu shortcut = cs.CreateShortcutMenu();
            new PopMenuItem(cs.FindMenuMacro("ID_Line"), "Line", shortcut, -1);
            // Creating a top-level menu and removing it again leaves POP2 as the next free
            // top-level alias, which NextAlias reports.
            PopMenu dropped = cs.CreatePopMenu(true);
            menus.Remove(dropped);

            Assert.Equal("POP2", menus.NextAlias(false));
            // Rename makes Clone add a copy under a new name instead of refusing the clash with
            // draw; the action is passed by ref. The copy is named Copy of &Draw, takes POP2 and
            // gets its own copy of the Circles submenu.
            ContainerCloneAction action = ContainerCloneAction.Rename;
            PopMenu copy = menus.Clone(draw, null, ref action);

            Assert.Equal("POP1", draw.PopAlias);
            Assert.Equal("POP504", shortcut.ShortcutAlias);
            Assert.Equal("POP2", copy.PopAlias);
            Assert.Same(draw, menus.FindPopWithName("&Draw"));
            // Alias lookup ignores case: pop504 finds the menu whose alias is POP504.
            Assert.Same(shortcut, menus.FindPopWithAlias("pop504"));

            // All checks after this run on the section read back from menus.cui, so they show what
            // the file keeps.
            PopMenuCollection reopened = SaveAndReopen(cs, "menus.cui").MenuGroup.PopMenus;

            // Five menus come back: draw, its submenu, the shortcut, the copy and the copy's
            // submenu; the removed menu is gone.
            Assert.Equal(new[] { "&Draw", "Circles", "Shortcut Menu1", "Copy of &Draw", "Circles" },
                reopened.Cast<PopMenu>().Select(m => m.Name));
            PopMenu draw2 = reopened.FindPopWithAlias("POP1");
            Assert.True(draw2.TopLevelMenu);
            // Index 1 is the Circles submenu, which stays non-top-level after the round trip.
            Assert.False(reopened[1].TopLevelMenu);
            Assert.True(reopened.FindPopWithName("Shortcut Menu1").IsShortcut);
            Assert.Equal(draw.ElementID, draw2.ElementID);
            Assert.True(((PopMenuItem)draw2.PopMenuItems[0]).IsSeparator);
            PopMenuItem line = (PopMenuItem)draw2.PopMenuItems[1];
            Assert.Equal("&Line", line.Name);
            Assert.Equal("ID_Line", line.MacroID);
            // Name keeps the mnemonic ampersand of &Line, while DisplayName drops it.
            Assert.Equal("Line", line.DisplayName);
            // A PopMenuRef stores the submenu's element ID in MenuReference; getPopMenu turns that
            // ID back into the menu object.
            PopMenu sub = draw2.CustomizationSection.getPopMenu(((PopMenuRef)draw2.PopMenuItems[2]).MenuReference);
            Assert.Equal("Circle", ((PopMenuItem)sub.PopMenuItems[0]).Name);

            // The copy has its own submenu, a copy of the original one.
            PopMenu copy2 = reopened.FindPopWithAlias("POP2");
            // Separator, Line and submenu reference, in the order the move left them in draw.
            Assert.Equal(3, copy2.PopMenuItems.Count);
            string copiedSub = ((PopMenuRef)copy2.PopMenuItems[2]).MenuReference;
            Assert.NotEqual(sub.ElementID, copiedSub);
            // The copy's reference resolves to the fifth menu, the second Circles, not to the
            // original submenu.
            Assert.Same(reopened[4], copy2.CustomizationSection.getPopMenu(copiedSub));
        }

        [Fact]
        public void MenuNameMistakesAreCaught()
        {
            CustomizationSection cs = NewSection("MENUS");
            // Menus with no name set are named Menu1, Menu2 in order of creation, and the second
            // top-level one takes POP2.
            PopMenu first = cs.CreatePopMenu(true);
            PopMenu second = cs.CreatePopMenu(true);
            Assert.Equal("Menu1", first.Name);
            Assert.Equal("Menu2", second.Name);
            Assert.Equal("POP2", second.PopAlias);

            Assert.Throws<ArgumentOutOfRangeException>(() => first.Name = "");
            // The refused assignment leaves the previous name in place.
            Assert.Equal("Menu1", first.Name);

            // A second top-level menu of the same name (ignoring case) is refused on Check.
            ContainerCloneAction check = ContainerCloneAction.Check;
            Assert.Throws<DuplicateContainerException>(() => cs.MenuGroup.PopMenus.Clone(first, null, ref check));
            // IsNameFree compares without case, so MENU1 counts as taken by Menu1.
            Assert.False(cs.MenuGroup.PopMenus.IsNameFree("MENU1"));
        }

        [Fact]
        public void ReplaceFindsTheMenuWhoseNameDiffersInCase()
        {
            CustomizationSection cs = NewSection("MENUS");
            PopMenu target = cs.CreatePopMenu(true);
            target.Name = "&DRAW";
            CustomizationSection other = NewSection("OTHER");
            PopMenu source = other.CreatePopMenu(true);
            source.Name = "&Draw";
            // Macros(other) registers the macros in the source's own section; MenuMacros[0] is
            // ID_Line, the first one added.
            new PopMenuItem(Macros(other).MenuMacros[0], "Line", source, -1);

            ContainerCloneAction replace = ContainerCloneAction.Replace;
            // Replace matches &Draw to the existing &DRAW without case and returns that same
            // object instead of adding a second menu; the target takes the source's spelling of
            // the name and the source's items.
            Assert.Same(target, cs.MenuGroup.PopMenus.Clone(source, null, ref replace));
            Assert.Equal("&Draw", target.Name);
            Assert.Single(cs.MenuGroup.PopMenus);
            Assert.Equal("Line", ((PopMenuItem)Assert.Single(target.PopMenuItems)).Name);
        }

        [Fact]
        public void ReplacedMenusAndEntriesTakeTheSourcesItemsAndSeparators()
        {
            CustomizationSection cs = NewSection("MENUS");
            Macros(cs);
            PopMenu target = cs.CreatePopMenu(true);
            new PopMenuItem(cs.FindMenuMacro("ID_Circle"), "Circle", target, -1);
            PopMenu source = cs.CreatePopMenu(true);
            PopMenuItem line = new PopMenuItem(cs.FindMenuMacro("ID_Line"), "&Line", source, -1);
            PopMenuItem separator = new PopMenuItem(source, -1);

            // The target's Circle item is replaced by copies of the source's items, Line and a
            // separator whose DisplayName is --; the copied Line item becomes a second user of
            // ID_Line beside the source's own.
            target.Replace(source);
            Assert.Equal(new[] { "Line", "--" }, target.PopMenuItems.Cast<PopMenuItem>().Select(i => i.DisplayName));
            Assert.Equal(2, cs.getListRefMacro("ID_Line").Count);

            // Turning the source's Line item into a separator takes it off ID_Line's users,
            // leaving only the copy held by target.
            line.Replace(separator);
            Assert.True(line.IsSeparator);
            Assert.Single(cs.getListRefMacro("ID_Line"));
        }

        [Fact]
        public void ItemsMovedBeforeOneOfThemKeepTheirOrder()
        {
            CustomizationSection cs = NewSection("MENUS");
            Macros(cs);
            PopMenu draw = cs.CreatePopMenu(true);
            foreach (string name in new[] { "A", "B", "C", "D" })
                new PopMenuItem(cs.FindMenuMacro("ID_Line"), name, draw, -1);
            PopMenuItemCollection items = draw.PopMenuItems;

            // B is moved itself, so the items go before C, the first one after it that stays.
            cs.MoveItems(items, items, items[1], new ArrayList { items[3], items[1] });
            Assert.Equal(new[] { "A", "D", "B", "C" }, items.Cast<PopMenuItem>().Select(i => i.Name));
            // Before C, the last one, and C is moved as well: nothing after it stays, so they go to the end.
            cs.MoveItems(items, items, items[3], new ArrayList { items[3], items[0] });
            Assert.Equal(new[] { "D", "B", "C", "A" }, items.Cast<PopMenuItem>().Select(i => i.Name));
        }

        [Fact]
        public void AMenuWithAliasPOP999IsAShortcutMenu()
        {
            CustomizationSection cs = NewSection("MENUS");
            // Built directly with the alias POP999, the menu is a shortcut and so reports no
            // pull-down alias.
            PopMenu shortcut = new PopMenu("Last", Aliases("POP999"), null, cs.MenuGroup);

            Assert.True(shortcut.IsShortcut);
            Assert.Null(shortcut.PopAlias);
        }

        [Fact]
        public void WorkspaceMenuEntriesAreFoundByGroupNameInAnyCase()
        {
            CustomizationSection cs = NewSection("MAIN");
            PopMenu draw = cs.CreatePopMenu(true);
            Workspace ws = new Workspace(cs, "Drafting");
            // The entry is recorded under the group name Main; the lookup below passes MAIN, so
            // the group name is matched without case.
            WorkspacePopMenu entry = cs.CreateWSPop(ws, draw, "Main");

            Assert.Same(entry, cs.FindWSPop(ws, draw, "MAIN"));
            // Removing the menu from every workspace of the section empties ws's menu entries.
            cs.RemoveWSPopFromAllWorkspaces(draw, cs);
            Assert.Empty(ws.WorkspacePopMenus);
        }

        [Fact]
        public void SavingRepairsBrokenAndEmptyMenus()
        {
            CustomizationSection cs = NewSection("REPAIR");
            Macros(cs);
            PopMenu main = cs.CreatePopMenu(true);
            main.Name = "Main";
            new PopMenuItem(cs.FindMenuMacro("ID_Line"), "Line", main, -1);
            // gone is referenced from main and then taken out of the collection, leaving main a
            // reference to a menu that no longer exists.
            PopMenu gone = cs.CreatePopMenu(false);
            new PopMenuRef(gone, main, -1);
            cs.MenuGroup.PopMenus.Remove(gone);
            PopMenu emptySub = cs.CreatePopMenu(false);
            emptySub.Name = "EmptySub";
            new PopMenuRef(emptySub, main, -1);
            PopMenu emptyTop = cs.CreatePopMenu(true);
            emptyTop.Name = "EmptyTop";
            // Orphan has no items and no menu refers to it, so saving removes it and reports that.
            PopMenu orphan = cs.CreatePopMenu(false);
            orphan.Name = "Orphan";

            // The repairs happen on save; the checks look at the menus read back from repair.cui.
            PopMenuCollection reopened = SaveAndReopen(cs, "repair.cui").MenuGroup.PopMenus;

            // The reference to the removed menu is dropped; the one to the empty submenu stays.
            PopMenu main2 = reopened.FindPopWithName("Main");
            Assert.Equal(2, main2.PopMenuItems.Count);
            Assert.Equal(emptySub.ElementID, ((PopMenuRef)main2.PopMenuItems[1]).MenuReference);
            // Empty menus are reported (a section made in memory shows message boxes); the
            // unreferenced empty submenu is also removed.
            Assert.Equal(new[] { "Main", "EmptySub", "EmptyTop" }, reopened.Cast<PopMenu>().Select(m => m.Name));
            Assert.Equal(new[]
            {
                "Empty Menu: The pull-down menu \"EmptySub\" has no items.",
                "Empty Menu: The top-level pull-down menu \"EmptyTop\" has no items.",
                "Empty Menu: The menu \"Orphan\" is not used by any other menu and was removed.",
            }, Host.Messages);
        }

        [Fact]
        public void ConvertedMenuSourceIsRepairedWhenOpened()
        {
            // A menu source file is saved as a .cui while it is opened, so the checks run then.
            File.WriteAllText(PathOf("empty.mns"), "***MENUGROUP=EMPTY\r\n***POP1\r\n**FILE\r\nID_File [&File]\r\n");
            // Opening the menu source writes empty.cui beside it; the message from this check ends
            // in a newline and lacks the Empty Menu prefix that the save-time messages carry.
            CustomizationSection cs = new CustomizationSection(PathOf("empty.mns"));

            Assert.Equal("&File", cs.MenuGroup.PopMenus[0].Name);
            Assert.Equal(new[] { "The top-level pull-down menu \"&File\" has no items.\n" }, Host.Messages);
            Assert.True(File.Exists(PathOf("empty.cui")));
        }

        [Fact]
        public void OlderPopMenuItemTakesItsNameFromTheMacroAndMnemonic()
        {
            CustomizationSection cs = NewSection("OLD");
            Macros(cs);
            PopMenu menu = cs.CreatePopMenu(true);
            new PopMenuItem(cs.FindMenuMacro("ID_Circle"), "Circle", menu, -1);
            // Saved first in the current format, then stripped back below to the older layout.
            Assert.True(cs.SaveAs(PathOf("old.cui")));

            // Files of the first format have no NameRef: the mnemonic and diesel prefix are
            // attributes of the item.
            XDocument doc = XDocument.Load(PathOf("old.cui"));
            XElement item = doc.Descendants("PopMenuItem").Single();
            // Without NameRef the name is rebuilt from the macro's name Circle, with & put before
            // the mnemonic r and the strDiesel text in front, giving $(if,1,~)Ci&rcle.
            item.Element("NameRef").Remove();
            item.SetAttributeValue("mnemonic", "r");
            item.SetAttributeValue("strDiesel", "$(if,1,~)");
            doc.Save(PathOf("old.cui"));

            PopMenu menu2 = new CustomizationSection(PathOf("old.cui")).MenuGroup.PopMenus[0];
            Assert.Equal("$(if,1,~)Ci&rcle", ((PopMenuItem)menu2.PopMenuItems[0]).Name);
        }

        [Fact]
        public void ScreenImageAndTabletMenusSurviveSaveAndReopen()
        {
            CustomizationSection cs = NewSection("LEGACY");
            Macros(cs);
            MenuMacro line = cs.FindMenuMacro("ID_Line");
            MenuMacro circle = cs.FindMenuMacro("ID_Circle");
            MenuGroup group = cs.MenuGroup;

            ScreenMenu screen = new ScreenMenu(group, "S", Aliases("S", "DRAW1"), 3, false);
            screen.Description = "Draw commands";
            new ScreenMenuItem(screen, line);
            // AddBlankLine appends a blank entry and BlankScreenMenuItem blanks the circle entry,
            // so of three entries only the first keeps its macro.
            screen.AddBlankLine();
            cs.BlankScreenMenuItem(new ScreenMenuItem(screen, circle));

            ImageMenu image = new ImageMenu(group, "Pick a shape", Aliases("IMAGE_SHAPES"));
            // After the macro come the slide name and then the slide library, as the reopened tile
            // shows.
            new ImageMenuItem(image, circle, "circle", "shapes");
            cs.BlankImageMenuItem(new ImageMenuItem(image, line, "line", null));

            // Two rows by three columns; TabletArea reads back as 6, their product.
            TabletMenu tablet = new TabletMenu(group, Aliases("TABLET1"), 2, 3);
            new TabletMenuItem(tablet, line);
            tablet.AddBlankLine();
            // The blank line and the blanked cell both read back with a null MacroID; only the
            // first cell keeps ID_Line.
            cs.BlankTabletMenuItem(new TabletMenuItem(tablet, circle));

            MenuGroup group2 = SaveAndReopen(cs, "legacy.cui").MenuGroup;

            ScreenMenu screen2 = (ScreenMenu)group2.ScreenMenus[0];
            Assert.Equal("S", screen2.Name);
            // A name taken from an alias is not text to translate.
            Assert.Equal("false", XDocument.Load(PathOf("legacy.cui")).Descendants("ScreenMenu").Single().Element("Name").Attribute("xlate").Value);
            Assert.Equal("Draw commands", screen2.Description);
            Assert.Equal(3, screen2.StartLine);
            Assert.Equal(new[] { "S", "DRAW1" }, screen2.Aliases.Cast<string>());
            ScreenMenuItem first = (ScreenMenuItem)screen2.ScreenMenuItems[0];
            // The item takes its name from its macro, Line.
            Assert.Equal("Line", first.Name);
            Assert.Equal("ID_Line", first.MacroID);
            Assert.Equal(new[] { false, true, true }, screen2.ScreenMenuItems.Cast<ScreenMenuItem>().Select(i => i.BlankLine));

            ImageMenu image2 = (ImageMenu)group2.ImageMenus[0];
            Assert.Equal("Pick a shape", image2.DialogTitle);
            Assert.Equal("IMAGE_SHAPES", image2.Aliases[0]);
            ImageMenuItem tile = (ImageMenuItem)image2.ImageMenuItems[0];
            // The tile's name is the macro's name, Circle, not its slide name circle.
            Assert.Equal(new object[] { "Circle", "shapes", "circle", "ID_Circle" }, new object[] { tile.Name, tile.SlideLibrary, tile.SlideName, tile.MacroID });
            Assert.True(((ImageMenuItem)image2.ImageMenuItems[1]).BlankLine);

            TabletMenu tablet2 = (TabletMenu)group2.TabletMenus[0];
            Assert.Equal(new[] { 2, 3, 6 }, new[] { tablet2.Rows, tablet2.Columns, tablet2.TabletArea });
            Assert.Equal("TABLET1", tablet2.Aliases[0]);
            Assert.Equal(new[] { "ID_Line", null, null }, tablet2.TabletMenuItems.Cast<TabletMenuItem>().Select(i => i.MacroID));
        }

        [Fact]
        public void CopiedItemsAreUsersOfTheirMacroOnce()
        {
            CustomizationSection cs = NewSection("COPIES");
            Macros(cs);
            MenuMacro line = cs.FindMenuMacro("ID_Line");
            PopMenu menu = cs.CreatePopMenu(true);
            PopMenuItem item = new PopMenuItem(line, "Line", menu, -1);
            // Alias ALTERNATE AUX1 with the AUX prefix; the group only serves to hold a button
            // that uses ID_Line.
            ButtonGroup buttons = new ButtonGroup(cs.MenuGroup, Aliases("ALTERNATE AUX1"), BUTTONPREFIX.AUX);
            ButtonItem button = new ButtonItem(buttons, line);
            TabletMenu tablet = new TabletMenu(cs.MenuGroup, Aliases("TABLET1"), 1, 2);
            TabletMenuItem cell = new TabletMenuItem(tablet, line);

            // Each copy constructor adds a new element that uses the same macro; three originals
            // plus three copies make six users of ID_Line.
            PopMenuItem itemCopy = new PopMenuItem(item, menu, -1);
            ButtonItem buttonCopy = new ButtonItem(buttons, button, -1);
            new TabletMenuItem(tablet, cell, -1);
            Assert.Equal(6, cs.getListRefMacro("ID_Line").Count);

            // The tablet copy is removed by index 1, since it was appended after cell.
            menu.PopMenuItems.Remove(itemCopy);
            buttons.ButtonItems.Remove(buttonCopy);
            tablet.TabletMenuItems.RemoveAt(1);
            // With the copies gone exactly the three originals remain, each listed once, in the
            // order they were created.
            Assert.Equal(new object[] { item, button, cell }, cs.getListRefMacro("ID_Line").Cast<object>());
        }

        /// <summary>Records the member names a FillPropertyBag call lists.</summary>
        class NameBag : IPropertyBag
        {
            /// <summary>
            /// Every overload records only memberName, so the list shows which properties an
            /// element reports and in what order, whatever their other details.
            /// </summary>
            public readonly List<string> Names = new List<string>();
            public void AddProperty(object obj, string memberName, string name, Type type, string category, string description, object defaultValue) { Names.Add(memberName); }
            public void AddProperty(object obj, string memberName, string name, Type type, string category, string description, object defaultValue, bool readOnly) { Names.Add(memberName); }
            public void AddProperty(object obj, string memberName, string name, Type type, string category, string description, object defaultValue, string typeEditor, PropertyConverters converter) { Names.Add(memberName); }
            public void AddProperty(object obj, string memberName, string name, Type type, string category, string description, object defaultValue, string typeEditor, PropertyConverters converter, bool readOnly) { Names.Add(memberName); }
            public void AddProperty(object obj, string memberName, string name, Type type, string category, string description, object defaultValue, string typeEditor, PropertyConverters converter, IValidator validator) { Names.Add(memberName); }
        }

        /// <summary>
        /// Runs FillPropertyBag into a fresh NameBag and returns the member names in the order they
        /// were added.
        /// </summary>
        static List<string> PropertiesOf(CustomizationElement element)
        {
            NameBag bag = new NameBag();
            element.FillPropertyBag(bag);
            return bag.Names;
        }

        [Fact]
        public void NewElementsListTheirProperties()
        {
            CustomizationSection cs = NewSection("PROPS");
            Macros(cs);
            MenuMacro line = cs.FindMenuMacro("ID_Line");
            ScreenMenu screen = new ScreenMenu(cs.MenuGroup, "S", Aliases("S"), 1, false);
            ImageMenu image = new ImageMenu(cs.MenuGroup, "Shapes", Aliases("IMAGE_SHAPES"));
            ButtonGroup buttons = new ButtonGroup(cs.MenuGroup, Aliases("ALTERNATE AUX1"), BUTTONPREFIX.AUX);

            Assert.Equal(new[] { "Name", "Description", "StartLine", "Aliases", "ElementID" }, PropertiesOf(screen));
            Assert.Equal(new[] { "DialogTitle", "Description", "Aliases", "ElementID" }, PropertiesOf(image));
            // A button group reports only its aliases.
            Assert.Equal(new[] { "Aliases" }, PropertiesOf(buttons));
            Assert.Equal(new[] { "Name", "HelpString", "CLICommand", "Command", "Tags", "MacroID" }, PropertiesOf(new ScreenMenuItem(screen, line)));
            Assert.Equal(new[] { "Name", "SlideLibrary", "SlideName", "HelpString", "CLICommand", "Command", "Tags", "MacroID" },
                PropertiesOf(new ImageMenuItem(image, line, "line", "shapes")));
            // An image tile with no macro, slide name or library reports no properties at all.
            Assert.Empty(PropertiesOf(new ImageMenuItem(image, null, null, null)));
        }
    }
}
