/*
 * Checks toolbars of a menu group: buttons, separators, row breaks, flyouts and controls, cloning
 * with the Rename, Check and Replace actions, and lookups by ID, name and alias. It also covers
 * the removal of flyouts whose target toolbar is missing, workspace toolbar entries, and the
 * properties each element lists for an editor. Most tests build a section with NewSection, add
 * elements, call SaveAndReopen and compare the objects read back with what was built. The helpers
 * at the end turn collections into string arrays and record, through RecordingBag, which members
 * an element passes to FillPropertyBag.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using Autodesk.AutoCAD.Customization;
using Xunit;

namespace Customization.Tests
{
    /// <summary>Toolbars: their buttons, flyouts and controls, copies, lookups and repairs.</summary>
    public class ToolbarTests : SectionTest
    {
        /// <summary>
        /// Builds the StringCollection that the full Toolbar constructor takes as its aliases.
        /// </summary>
        static StringCollection Aliases(params string[] aliases)
        {
            StringCollection list = new StringCollection();
            list.AddRange(aliases);
            return list;
        }

        [Fact]
        public void ToolbarWithItemsAndItsCopySurviveSaveAndReopen()
        {
            CustomizationSection cs = NewSection("SAMPLE");
            MacroGroup group = new MacroGroup("SampleMacros", cs.MenuGroup);
            // The two image names given here are the first two names FindImages reports, ahead of
            // the flyout images.
            MenuMacro line = group.CreateMenuMacro("Line", "^C^C_line", "ID_Line", "Draws a line", MacroType.Draw, "line16.bmp", "line32.bmp", null);
            // An index of -1 appends. This toolbar has no items, but it still counts toward the
            // reopened total of three, together with Draw and its copy.
            Toolbar more = new Toolbar("More", cs.MenuGroup, -1);
            more.Aliases.Add("TB_MORE");
            Toolbar draw = new Toolbar("Draw", "Drawing tools", "ID_TbDraw", Aliases("TB_DRAW"), false, ToolbarOrient.left, 10, 20, 2, cs.MenuGroup);
            // Items at -1 go to the end in this order: the Line button, a separator, a separator
            // with DrawSeparator false, a row break, two flyouts and two controls. The last button
            // goes in at index 0, so the nine items start with First and each later index is
            // shifted by one.
            ToolbarButton button = new ToolbarButton(line.ElementID, "Line button", draw, -1);
            // A button made with only a parent is a separator: the reopened item 2 has IsSeparator
            // and DrawSeparator set and no macro.
            new ToolbarButton(draw, -1);
            new ToolbarButton(draw).DrawSeparator = false;
            new ToolbarButton(draw).IsRowBreak = true;
            // The first flyout names its toolbar with a group prefix and uses its own icons. The
            // second gives only the alias and leaves UseOwnIcon false.
            new ToolbarFlyout("More tools", "ID_FlyMore", "SAMPLE.TB_MORE", "fly16.bmp", "fly32.bmp", true, draw, -1);
            new ToolbarFlyout("Plain", null, "TB_MORE", "fly16.bmp", null, false, draw, -1);
            new ToolbarControl(ControlType.LayerControl, draw);
            new ToolbarControl(ControlType.CustomControl, draw).CustomControlName = "MyControl";
            new ToolbarButton(line.ElementID, "First", draw, 0);

            ContainerCloneAction action = ContainerCloneAction.Rename;
            // Rename clones under a free name: Draw becomes Copy of Draw, and alias TB_DRAW is
            // replaced by Copy_of_Draw, the new name with its spaces turned into underscores.
            Toolbar copy = cs.MenuGroup.Toolbars.Clone(draw, null, ref action);
            Assert.Equal("Copy of Draw", copy.Name);
            Assert.Equal(new[] { "Copy_of_Draw" }, Strings(copy.Aliases));

            // The copy holds the same button and flyouts, yet FindImages lists four names, so each
            // image is reported once, the button's images before the flyouts'.
            Assert.Equal(new[] { "line16.bmp", "line32.bmp", "fly16.bmp", "fly32.bmp" }, Strings(cs.FindImages()));

            CustomizationSection reopened = SaveAndReopen(cs, "toolbars.cui");
            Assert.Equal(3, reopened.MenuGroup.Toolbars.Count);
            // The copy must match the original in every checked field except name and aliases, so
            // the same assertions run on both.
            foreach (Toolbar tb in new[] { reopened.getToolbar("ID_TbDraw"), reopened.MenuGroup.Toolbars.FindToolbarWithName("Copy of Draw") })
            {
                Assert.Equal(ToolbarOrient.left, tb.ToolbarOrient);
                Assert.Equal(ToolbarVisible.hide, tb.ToolbarVisible);
                Assert.Equal(10, tb.XCoordinate);
                Assert.Equal(20, tb.YCoordinate);
                Assert.Equal(2, tb.Rows);
                Assert.Equal("Drawing tools", tb.Description);
                Assert.Equal(9, tb.ToolbarItems.Count);

                ToolbarButton first = (ToolbarButton)tb.ToolbarItems[0];
                Assert.Equal("First", first.Name);
                // getMacroForToolbarButton resolves a button to the macro its MacroID names, here
                // Line. A separator has no macro and yields null.
                Assert.Equal("Line", reopened.getMacroForToolbarButton(first).Name);
                Assert.Equal("Line button", ((ToolbarButton)tb.ToolbarItems[1]).Name);
                ToolbarButton separator = (ToolbarButton)tb.ToolbarItems[2];
                Assert.True(separator.IsSeparator && separator.DrawSeparator && !separator.IsRowBreak);
                Assert.Null(reopened.getMacroForToolbarButton(separator));
                Assert.False(((ToolbarButton)tb.ToolbarItems[3]).DrawSeparator);
                Assert.True(((ToolbarButton)tb.ToolbarItems[4]).IsRowBreak);

                ToolbarFlyout own = (ToolbarFlyout)tb.ToolbarItems[5];
                Assert.Equal("More tools", own.Name);
                Assert.True(own.UseOwnIcon);
                Assert.Equal("SAMPLE.TB_MORE", own.ToolbarReference);
                // MenuGroup is the group prefix of ToolbarReference. For the plain reference
                // TB_MORE it is still SAMPLE, the group the flyout belongs to.
                Assert.Equal("SAMPLE", own.MenuGroup);
                Assert.Equal("fly32.bmp", own.LargeImage);
                ToolbarFlyout plain = (ToolbarFlyout)tb.ToolbarItems[6];
                Assert.False(plain.UseOwnIcon);
                Assert.Equal("TB_MORE", plain.ToolbarReference);
                Assert.Equal("SAMPLE", plain.MenuGroup);

                Assert.Equal(ControlType.LayerControl, ((ToolbarControl)tb.ToolbarItems[7]).ControlType);
                ToolbarControl custom = (ToolbarControl)tb.ToolbarItems[8];
                Assert.Equal(ControlType.CustomControl, custom.ControlType);
                Assert.Equal("MyControl", custom.CustomControlName);
            }
            Toolbar reDraw = reopened.getToolbar("ID_TbDraw");
            Assert.Equal("Draw", reDraw.Name);
            Assert.Equal(new[] { "TB_DRAW" }, Strings(reDraw.Aliases));
            // The reopened lookups return the very item instances held in the toolbar: by the
            // button's generated ElementID and by the ID given to the flyout at creation.
            Assert.Same(reDraw.ToolbarItems[1], reopened.getToolbarButton(button.ElementID));
            Assert.Same(reDraw.ToolbarItems[5], reopened.getToolbarFlyout("ID_FlyMore"));
            // The toolbar made with only a name got an ElementID that survives the round trip, and
            // it finds the same object as the lookup by its alias.
            Assert.Same(reopened.MenuGroup.Toolbars.FindToolbarWithAlias("TB_MORE"), reopened.getToolbar(more.ElementID));
            Assert.Equal(new[] { "line16.bmp", "line32.bmp", "fly16.bmp", "fly32.bmp" }, Strings(reopened.FindImages()));
        }

        [Fact]
        public void ControlsKeepTheirTypeAndPanelOnlyOnesBecomeCustomControlsOnAToolbar()
        {
            CustomizationSection cs = NewSection("SAMPLE");
            Toolbar tb = new Toolbar("Controls", cs.MenuGroup, -1);
            List<ControlType> types = new List<ControlType>();
            // Every ControlType except CustomControl is added once, in enum order, so index i of
            // the reopened items corresponds to types[i].
            foreach (ControlType type in Enum.GetValues(typeof(ControlType)))
            {
                if (type != ControlType.CustomControl)
                {
                    new ToolbarControl(type, tb);
                    types.Add(type);
                }
            }

            ToolbarItemCollection items = SaveAndReopen(cs, "controls.cui").MenuGroup.Toolbars[0].ToolbarItems;
            Assert.Equal(types.Count, items.Count);
            for (int i = 0; i < types.Count; i++)
            {
                ToolbarControl control = (ToolbarControl)items[i];
                // The toolbar list of control names stops at ContentSearchControl (19).
                if ((int)types[i] < (int)ControlType.CustomControl)
                {
                    Assert.Equal(types[i], control.ControlType);
                }
                else
                {
                    // A type beyond the toolbar list comes back as a custom control whose
                    // CustomControlName is the enum name with any leading underscore removed.
                    Assert.Equal(ControlType.CustomControl, control.ControlType);
                    Assert.Equal(types[i].ToString().TrimStart('_'), control.CustomControlName);
                }
            }
        }

        [Fact]
        public void SavingRemovesFlyoutsWhoseToolbarIsMissing()
        {
            CustomizationSection cs = NewSection("SAMPLE");
            Toolbar target = new Toolbar("Target", cs.MenuGroup, -1);
            target.Aliases.Add("TB_TARGET");
            Toolbar tb = new Toolbar("Flyouts", cs.MenuGroup, -1);
            // The first four flyouts pair a prefixed or plain reference with an existing or
            // missing alias. The plain kept one spells the alias in lower case, so the alias match
            // ignores case.
            new ToolbarFlyout("Kept", null, "SAMPLE.TB_TARGET", null, null, false, tb, -1);
            new ToolbarFlyout("Gone", null, "SAMPLE.TB_GONE", null, null, false, tb, -1);
            new ToolbarFlyout("Plain kept", null, "tb_target", null, null, false, tb, -1);
            new ToolbarFlyout("Plain gone", null, "TB_GONE", null, null, false, tb, -1);
            // A flyout into a menu group that is not loaded cannot be checked, so it stays.
            new ToolbarFlyout("Other group", null, "OTHER.TB_X", null, null, false, tb, -1);

            CustomizationSection reopened = SaveAndReopen(cs, "flyouts.cui");

            string[] kept = { "Kept", "Plain kept", "Other group" };
            // FlyoutNames(tb) reads the toolbar built above, not a loaded copy, so saving removes
            // the flyouts from the in-memory toolbar as well as from the file.
            Assert.Equal(kept, FlyoutNames(tb));
            Assert.Equal(kept, FlyoutNames(reopened.MenuGroup.Toolbars.FindToolbarWithName("Flyouts")));
            // After the two removals, the OTHER flyout sits at index 2, and its group comes from
            // the part of the reference before the dot.
            Assert.Equal("OTHER", ((ToolbarFlyout)tb.ToolbarItems[2]).MenuGroup);
        }

        [Fact]
        public void ToolbarNamesStayUniqueAndNotBlank()
        {
            CustomizationSection cs = NewSection("SAMPLE");
            Toolbar draw = new Toolbar("Draw", cs.MenuGroup, -1);
            draw.Aliases.Add("TB_DRAW");
            Toolbar other = new Toolbar("Other", cs.MenuGroup, -1);
            other.Aliases.Add("TB_OTHER");

            ContainerCloneAction check = ContainerCloneAction.Check;
            // Check does not rename and throws when the clone's name is taken. Empty and null
            // names are rejected with ArgumentOutOfRangeException, and the failed assignment
            // leaves Draw unchanged.
            Assert.Throws<DuplicateContainerException>(() => cs.MenuGroup.Toolbars.Clone(draw, null, ref check));
            Assert.Throws<ArgumentOutOfRangeException>(() => draw.Name = "");
            Assert.Throws<ArgumentOutOfRangeException>(() => new Toolbar((string)null, cs.MenuGroup, -1));
            Assert.Equal("Draw", draw.Name);

            // Replace makes the same-named toolbar a copy of the source, items and all.
            Toolbar source = new Toolbar("Draw", NewSection("SOURCE").MenuGroup, -1);
            source.Aliases.Add("TB_NEWDRAW");
            source.ToolbarOrient = ToolbarOrient.top;
            new ToolbarButton(source);
            ContainerCloneAction replace = ContainerCloneAction.Replace;
            // Replace returns the existing same-named toolbar instead of adding one. It overwrites
            // that toolbar's aliases, orientation and items with the source's, so the count stays
            // at two.
            Assert.Same(draw, cs.MenuGroup.Toolbars.Clone(source, null, ref replace));
            Assert.Equal(new[] { "TB_NEWDRAW" }, Strings(draw.Aliases));
            Assert.Equal(ToolbarOrient.top, draw.ToolbarOrient);
            Assert.Single(draw.ToolbarItems);
            Assert.Equal(2, cs.MenuGroup.Toolbars.Count);

            // A new toolbar without a name gets the first default name that is free.
            Toolbar named = new Toolbar(cs.MenuGroup);
            // The alias Toolbar3 on the second unnamed toolbar makes that default name
            // unavailable, so the third unnamed toolbar is given Toolbar4.
            new Toolbar(cs.MenuGroup).Aliases.Add("Toolbar3");
            Assert.Equal("Toolbar1", named.Name);
            Assert.Equal("Toolbar4", new Toolbar(cs.MenuGroup).Name);
        }

        [Fact]
        public void ItemsSetOrClearedThroughTheCollectionKeepReferencesAndMarkTheFile()
        {
            CustomizationSection cs = NewSection("SAMPLE");
            MacroGroup group = new MacroGroup("SampleMacros", cs.MenuGroup);
            MenuMacro line = group.CreateMenuMacro("Line", "^C^C_line", "ID_Line");
            MenuMacro circle = group.CreateMenuMacro("Circle", "^C^C_circle", "ID_Circle");
            Toolbar draw = new Toolbar("Draw", cs.MenuGroup, -1);
            Toolbar other = new Toolbar("Other", cs.MenuGroup, -1);
            ToolbarButton lineButton = new ToolbarButton(line.ElementID, "Line", draw, -1);
            ToolbarButton circleButton = new ToolbarButton(circle.ElementID, "Circle", other, -1);
            // The circle button is taken out of Other first, so the assignment below places it
            // into Draw without it being in another toolbar.
            other.ToolbarItems.Remove(circleButton);

            // Setting by index replaces the line button. The new item's Parent becomes Draw, the
            // old button leaves both the macro index and the element lookup, and the new one is
            // listed under ID_Circle.
            draw.ToolbarItems[0] = circleButton;
            Assert.Same(draw, circleButton.Parent);
            Assert.Empty(cs.getListRefMacro("ID_Line"));
            Assert.Null(cs.LookupElement(lineButton.ElementID));
            Assert.Equal(new object[] { circleButton }, cs.getListRefMacro("ID_Circle").Cast<object>());

            // The save clears IsModified, so the check after Clear shows that Clear on the item
            // collection itself marks the section changed.
            Assert.True(cs.SaveAs(PathOf("items.cui")));
            Assert.False(cs.IsModified);
            draw.ToolbarItems.Clear();
            Assert.True(cs.IsModified);
        }

        [Fact]
        public void AToolbarReplacedFromAMenuOfAnotherFileGetsItsMacros()
        {
            CustomizationSection cs = NewSection("SAMPLE");
            Toolbar draw = new Toolbar("Draw", cs.MenuGroup, -1);
            CustomizationSection other = NewSection("OTHER");
            MenuMacro line = new MacroGroup("OtherMacros", other.MenuGroup).CreateMenuMacro("Line", "^C^C_line", "ID_Line");
            // A pop menu in another section, named like the toolbar Draw, serves as the clone
            // source.
            PopMenu menu = other.CreatePopMenu(true);
            menu.Name = "Draw";
            new PopMenuItem(line, "Line", menu, -1);

            ContainerCloneAction replace = ContainerCloneAction.Replace;
            // Replace accepts a pop menu as the source and matches Draw by name. Its item becomes
            // a toolbar button, and the macro defined only in OTHER must then be found through cs.
            Assert.Same(draw, cs.MenuGroup.Toolbars.Clone(menu, null, ref replace));
            Assert.Equal("^C^C_line", cs.getMacroForToolbarButton((ToolbarButton)draw.ToolbarItems[0]).Command);
        }

        [Fact]
        public void WorkspacesKeepTheirToolbarEntries()
        {
            CustomizationSection cs = NewSection("SAMPLE");
            Workspace first = new Workspace(cs, "First");
            Workspace second = new Workspace(cs, "Second");
            Toolbar draw = new Toolbar("Draw", cs.MenuGroup, -1);
            draw.ToolbarOrient = ToolbarOrient.right;
            draw.Rows = 3;
            Toolbar modify = new Toolbar("Modify", cs.MenuGroup, -1);
            // Adds a Draw entry to both workspaces, taking the toolbar's orientation and rows,
            // which the reopened entry in First shows as right and 3.
            cs.AddWSToolbarToAllWorkspaces(draw, cs);
            Assert.NotNull(cs.CreateWSToolbar(first, modify, cs));
            // A second entry for the same toolbar in the same workspace is refused, and null is
            // returned.
            Assert.Null(cs.CreateWSToolbar(first, modify, cs));

            CustomizationSection reopened = SaveAndReopen(cs, "wstoolbars.cui");
            Workspace reFirst = reopened.Workspaces[reopened.Workspaces.IndexOfWorkspaceName("First")];
            Workspace reSecond = reopened.Workspaces[reopened.Workspaces.IndexOfWorkspaceName("Second")];
            Toolbar reDraw = reopened.getToolbar(draw.ElementID);
            WorkspaceToolbar entry = reopened.FindWSToolbar(reFirst, reDraw, "SAMPLE");
            Assert.Equal(1, entry.Display);
            Assert.Equal(ToolbarOrient.right, entry.ToolbarOrient);
            Assert.Equal(3, entry.Rows);
            // The menu group is matched without case.
            Assert.NotNull(reopened.FindWSToolbar(reSecond, reDraw, "Sample"));
            Assert.NotNull(reopened.FindWSToolbar(reFirst, reopened.getToolbar(modify.ElementID), "SAMPLE"));

            // Removal clears the Draw entry from every workspace, leaving First with only its
            // Modify entry.
            reopened.RemoveWSToolbarFromAllWorkspaces(reDraw, reopened);
            Assert.Null(reopened.FindWSToolbar(reFirst, reDraw, "SAMPLE"));
            Assert.Null(reopened.FindWSToolbar(reSecond, reDraw, "SAMPLE"));
            Assert.Single(reFirst.WorkspaceToolbars);
        }

        [Fact]
        public void ElementsListTheirEditableProperties()
        {
            CustomizationSection cs = NewSection("SAMPLE");
            MenuMacro line = new MacroGroup("SampleMacros", cs.MenuGroup).CreateMenuMacro("Line", "^C^C_line", "ID_Line");
            Toolbar tb = new Toolbar("Draw", cs.MenuGroup, -1);

            // Bag returns the members in the order FillPropertyBag adds them. A button with a
            // macro lists Name twice and then macro fields such as Command and MacroID. A
            // separator lists only IsSeparator, and a control lists only ControlType.
            Assert.Equal(new[] { "Name", "Description", "ToolbarVisible", "ToolbarOrient", "XCoordinate", "YCoordinate", "Rows", "Aliases", "ElementID" }, Bag(tb));
            Assert.Equal(new[] { "Name", "Name", "HelpString", "CLICommand", "Command", "Tags", "SmallImage", "LargeImage", "MacroID" },
                         Bag(new ToolbarButton(line.ElementID, "Line", tb, -1)));
            Assert.Equal(new[] { "IsSeparator" }, Bag(new ToolbarButton(tb)));
            Assert.Equal(new[] { "Name", "Description", "SmallImage", "LargeImage", "ElementID" },
                         Bag(new ToolbarFlyout("More", null, "TB_MORE", null, null, false, tb, -1)));
            Assert.Equal(new[] { "ControlType" }, Bag(new ToolbarControl(ControlType.LayerControl, tb)));
        }

        /// <summary>The member names an element lists; every one must come with a display name.</summary>
        internal static string[] Bag(CustomizationElement element)
        {
            // FillPropertyBag calls the AddProperty overloads on the recording bag, which collects
            // member names in call order and fails the test at the first member without a display
            // name or description.
            RecordingBag bag = new RecordingBag();
            element.FillPropertyBag(bag);
            return bag.Members.ToArray();
        }

        internal static string[] Strings(System.Collections.IEnumerable values)
        {
            List<string> list = new List<string>();
            // Each value is cast to string by the foreach, so a collection holding anything else
            // throws InvalidCastException.
            foreach (string s in values)
                list.Add(s);
            return list.ToArray();
        }

        static string[] FlyoutNames(Toolbar tb)
        {
            List<string> names = new List<string>();
            foreach (ToolbarItemBase item in tb.ToolbarItems)
                names.Add(((ToolbarFlyout)item).Name);
            return names.ToArray();
        }

        class RecordingBag : IPropertyBag
        {
            /// <summary>
            /// Every AddProperty overload sends its arguments to Record, so the overload an element
            /// chooses does not change what is recorded.
            /// </summary>
            public readonly List<string> Members = new List<string>();

            void Record(string memberName, string name, string description)
            {
                // The member name is passed as the assertion message, so a failure names the
                // member whose text is missing.
                Assert.False(string.IsNullOrEmpty(name), memberName);
                Assert.False(string.IsNullOrEmpty(description), memberName);
                Members.Add(memberName);
            }

            public void AddProperty(object obj, string memberName, string name, Type type, string category, string description, object defaultValue)
            { Record(memberName, name, description); }
            public void AddProperty(object obj, string memberName, string name, Type type, string category, string description, object defaultValue, bool readOnly)
            { Record(memberName, name, description); }
            public void AddProperty(object obj, string memberName, string name, Type type, string category, string description, object defaultValue, string typeEditor, PropertyConverters converter)
            { Record(memberName, name, description); }
            public void AddProperty(object obj, string memberName, string name, Type type, string category, string description, object defaultValue, string typeEditor, PropertyConverters converter, bool readOnly)
            { Record(memberName, name, description); }
            public void AddProperty(object obj, string memberName, string name, Type type, string category, string description, object defaultValue, string typeEditor, PropertyConverters converter, IValidator validator)
            { Record(memberName, name, description); }
        }
    }
}
