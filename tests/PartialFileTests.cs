/*
 * Tests how a customization section lists and attaches partial files and LISP files, how renaming
 * a menu group reaches workspace entries, macros and attached partial files, and how macros keep
 * track of the menu items that use them. Most tests build a section with the base class's
 * NewSection, change it, and then assert on both the live objects and the section that
 * SaveAndReopen returns. That way each behavior is checked in memory and again after the file is
 * written. Shared helpers build a saved partial file with one aliased top-level menu and one
 * unaliased submenu, and a menu whose two items run the same macro.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Linq;
using Autodesk.AutoCAD.Customization;
using Xunit;

namespace Customization.Tests
{
    /// <summary>Partial and LISP files, menu group renames and macro references.</summary>
    public class PartialFileTests : SectionTest
    {
        /// <summary>
        /// Builds a pop menu in the section's menu group. A null alias leaves the alias collection
        /// empty, which SavedPartial uses to make the submenu that gets no workspace entry.
        /// </summary>
        static PopMenu NewPop(CustomizationSection cs, string name, string alias, string id)
        {
            StringCollection aliases = new StringCollection();
            if (alias != null) aliases.Add(alias);
            return new PopMenu(name, aliases, id, cs.MenuGroup);
        }

        /// <summary>A partial file saved under name: one top-level menu and one submenu.</summary>
        CustomizationSection SavedPartial(string group, string name)
        {
            CustomizationSection part = NewSection(group);
            // Ids are built from the group name, so group PART gives ID_PARTPop and ID_PARTSub,
            // the ids the workspace assertions look for.
            NewPop(part, "&" + group, "POP1", "ID_" + group + "Pop");
            NewPop(part, "Sub", null, "ID_" + group + "Sub");
            // The partial is saved before it is attached because the main file lists partials by
            // their saved path.
            Assert.True(part.SaveAs(PathOf(name)));
            return part;
        }

        [Fact]
        public void PartialFileNamesAreListedOnceIgnoringCase()
        {
            CustomizationSection cs = NewSection("MAIN");
            PartialCuiFileCollection files = cs.PartialCuiFiles;
            // Add returns the new index, 0 here, and returns -1 for a name already listed in any
            // case, so DRAW.CUI is refused.
            Assert.Equal(0, files.Add("draw.cui"));
            Assert.Equal(-1, files.Add("DRAW.CUI"));
            files.Add("view.cui", "Draw.cui");
            files.Insert(0, "View.cui");
            files.Insert(2, "ann.cui");
            files.Replace("dims.cui", "ANN.cui");
            files.Remove("VIEW.CUI");
            // IndexOf matches ignoring case. Replace swapped ann.cui for dims.cui, and Remove
            // dropped view.cui by its upper-case name, which leaves dims.cui at 1 behind draw.cui.
            Assert.Equal(1, files.IndexOf("Dims.cui"));
            // Editing the list alone marks the section as modified.
            Assert.True(cs.IsModified);

            CustomizationSection reopened = SaveAndReopen(cs, "main.cui");
            // Names are read back in the case they were stored with, not the case of later calls
            // that matched them.
            Assert.Equal(new[] { "draw.cui", "dims.cui" }, reopened.PartialCuiFiles.Cast<string>());
        }

        [Fact]
        public void AnAddedPartialFileShowsItsMenusInEveryWorkspace()
        {
            CustomizationSection main = NewSection("MAIN");
            new Workspace(main, "Drafting");
            new Workspace(main, "Modeling");
            CustomizationSection part = SavedPartial("PART", "part.cui");

            // Attaching links both ways through ParentCUI and puts the partial's aliased menu on
            // the host's menu bar as the pair group and alias, here PART and POP1.
            Assert.True(main.AddPartialMenu(part));
            Assert.Same(part, main.getPartialCUI("PART"));
            Assert.Same(main, part.ParentCUI);
            Assert.Equal(new[] { new KeyValuePair<string, string>("PART", "POP1") }, Host.MenuBarMenus);

            CustomizationSection reopened = SaveAndReopen(main, "main.cui");
            // The saved list holds the partial's full path in lower case.
            Assert.Equal(new[] { PathOf("part.cui").ToLower() }, reopened.PartialCuiFiles.Cast<string>());
            foreach (Workspace ws in reopened.Workspaces)
            {
                // Only the top-level menu is shown; the submenu has no alias.
                WorkspacePopMenu entry = Assert.Single(ws.WorkspacePopMenus.Cast<WorkspacePopMenu>());
                // Each entry names the partial's group and the top-level menu's id, with Display
                // 1.
                Assert.Equal(new object[] { "PART", "ID_PARTPop", 1 }, new object[] { entry.MenuGroup, entry.PopMenuID, entry.Display });
            }
        }

        [Fact]
        public void AnAddedPartialFileShowsItsShownToolbarsInEveryWorkspace()
        {
            CustomizationSection main = NewSection("MAIN");
            new Workspace(main, "Drafting");
            CustomizationSection part = NewSection("PART");
            Toolbar shown = new Toolbar("Shown", part.MenuGroup, -1);
            shown.ToolbarVisible = ToolbarVisible.show;
            // Only the toolbar set to show is expected to get a workspace entry once the partial
            // is added.
            new Toolbar("Hidden", part.MenuGroup, -1).ToolbarVisible = ToolbarVisible.hide;
            part.SaveAs(PathOf("part.cui"));

            main.AddPartialMenu(part);
            WorkspaceToolbar entry = Assert.Single(SaveAndReopen(main, "main.cui").getWorkspace("Drafting").WorkspaceToolbars.Cast<WorkspaceToolbar>());
            Assert.Equal(new object[] { "PART", shown.ElementID, 1 }, new object[] { entry.MenuGroup, entry.ToolbarId, entry.Display });
        }

        [Fact]
        public void ListedPartialFilesAreOpenedBesideTheMainFile()
        {
            // Only part.cui is written to disk; gone.cui is listed but never saved, so opening it
            // fails.
            SavedPartial("PART", "part.cui");
            CustomizationSection main = NewSection("MAIN");
            main.PartialCuiFiles.Add(PathOf("part.cui"));
            main.PartialCuiFiles.Add(PathOf("gone.cui"));
            CustomizationSection reopened = SaveAndReopen(main, "main.cui");

            // A listed file that is missing cannot be opened; the others are attached.
            List<string> missing = new List<string>();
            // The test itself opens each listed file. The stored paths are lower case, as the
            // assertion on missing shows.
            foreach (string file in reopened.PartialCuiFiles)
            {
                try
                {
                    reopened.addPartialCUI(new CustomizationSection(file));
                }
                catch (FileNotFoundException)
                {
                    missing.Add(file);
                }
            }
            Assert.Equal(new[] { PathOf("gone.cui").ToLower() }, missing);
            CustomizationSection part = (CustomizationSection)Assert.Single(reopened.getPartialCUIs().Cast<object>());
            // getPartialCUI matches the menu group name ignoring case, so Part finds group PART.
            Assert.Same(part, reopened.getPartialCUI("Part"));
            Assert.Same(reopened, part.ParentCUI);
            // A file that failed to open leaves no partial behind.
            Assert.Null(reopened.getPartialCUI("GONE"));

            // A second file of the same menu group takes the place of the first.
            CustomizationSection copy = new CustomizationSection(PathOf("part.cui"));
            reopened.addPartialCUI(copy);
            Assert.Same(copy, Assert.Single(reopened.getPartialCUIs().Cast<object>()));
        }

        [Fact]
        public void PartialFilesAreRemovedAndRenamed()
        {
            CustomizationSection main = NewSection("MAIN");
            CustomizationSection part = SavedPartial("PART", "part.cui");
            CustomizationSection view = SavedPartial("VIEW", "view.cui");
            main.AddPartialMenu(part);
            main.AddPartialMenu(view);

            // Removing detaches both ways: main no longer finds the group, and the partial's
            // ParentCUI is cleared.
            Assert.True(main.RemovePartialMenu(part));
            Assert.Null(main.getPartialCUI("PART"));
            Assert.Null(part.ParentCUI);
            // The new path comes first and the old path second; the old one matches ignoring case.
            Assert.True(main.ReplacePartialMenuName(PathOf("view2.cui"), PathOf("VIEW.CUI")));
            Assert.Equal(new[] { PathOf("view2.cui") }, main.PartialCuiFiles.Cast<string>());

            CustomizationSection reopened = SaveAndReopen(main, "main.cui");
            // RemovePartialMenu also accepts a path matched ignoring case, and dropping the last
            // listed path marks the section as modified.
            Assert.True(reopened.RemovePartialMenu(PathOf("VIEW2.cui")));
            Assert.Empty(reopened.PartialCuiFiles);
            Assert.True(reopened.IsModified);
        }

        [Fact]
        public void LispFilesAreListedAndSaved()
        {
            CustomizationSection cs = NewSection("MAIN");
            LspFileCollection lsp = cs.MenuGroup.LspFiles;
            lsp.Add("main.lsp");
            Assert.Equal(-1, lsp.Add("MAIN.LSP"));
            // InsertRange skips the non-string 7 and the already listed MAIN.LSP, so only a.lsp
            // and b.lsp go in before main.lsp. Removing A.LSP then leaves b.lsp followed by
            // main.lsp.
            lsp.InsertRange(0, new ArrayList { "a.lsp", 7, "MAIN.LSP", "b.lsp" });
            lsp.Remove("A.LSP");

            MenuGroup read = SaveAndReopen(cs, "main.cui").MenuGroup;
            Assert.Equal(new[] { "b.lsp", "main.lsp" }, read.LspFiles.Cast<string>());
        }

        [Fact]
        public void ARenamedMenuGroupIsRenamedWhereverItIsUsed()
        {
            CustomizationSection main = NewSection("MAIN");
            MacroGroup macros = new MacroGroup("MainMacros", main.MenuGroup);
            // The command names the group in MAIN.POP1, which the rename has to rewrite.
            macros.CreateMenuMacro("Draw menu", "$P1=MAIN.POP1 $P1=*", "ID_ShowDraw");
            // The calls that follow pass null for the workspace, and the later assertions find
            // their entries in Drafting.
            main.UpdateWorkspace("Drafting", null, null, null, null, null, null, null, null);
            main.UpdateWSPop(null, "MAIN", "ID_Draw", 1);
            main.UpdateWSToolbar(null, "MAIN", "ID_TbDraw", 1, 1, 0, 0, 1, 0, 0);
            main.UpdateWSPanel(null, "MAIN", "ID_Pnl");
            // A PART entry is added before the partial is attached, so the partial's own rename
            // later can be seen to reach it.
            main.UpdateWSPop(null, "PART", "ID_PARTPop", 1);
            CustomizationSection part = SavedPartial("PART", "part.cui");
            // This macro in the partial names the main group in lower case as main.POP1, yet the
            // rename still rewrites it.
            MenuMacro partMacro = new MacroGroup("PartMacros", part.MenuGroup).CreateMenuMacro("Main draw", "$P1=main.POP1 $P1=*", "ID_PartShow");
            main.addPartialCUI(part);
            List<string> oldNames = new List<string>();
            // The event fires once per rename and carries the group's old name.
            main.MenuGroup.MenuGroupNameChanged += (sender, e) => oldNames.Add(e.OldName);

            main.MenuGroup.Name = "NEWMAIN";
            Assert.Equal(new[] { "MAIN" }, oldNames);
            // Renaming the main group also rewrites macros inside attached partials, using the new
            // name in its own case.
            Assert.Equal("$P1=NEWMAIN.POP1 $P1=*", partMacro.macro.Command);

            CustomizationSection reopened = SaveAndReopen(main, "main.cui");
            Assert.Equal("NEWMAIN", reopened.MenuGroupName);
            Assert.Equal("$P1=NEWMAIN.POP1 $P1=*", reopened.FindMenuMacro("ID_ShowDraw").macro.Command);
            Workspace ws = reopened.getWorkspace("Drafting");
            // Only the MAIN entries change; the PART entry keeps its group.
            Assert.Equal(new[] { "NEWMAIN", "PART" }, ws.WorkspacePopMenus.Cast<WorkspacePopMenu>().Select(p => p.MenuGroup));
            Assert.Equal("NEWMAIN", ws.WorkspaceToolbars[0].MenuGroup);
            Assert.Equal("NEWMAIN", ws.WorkspacePanels[0].MenuGroup);

            // A renamed partial file renames its entries in the main file and stays attached to it.
            part.MenuGroup.Name = "NEWPART";
            Assert.Equal("NEWPART", main.getWorkspace("Drafting").WorkspacePopMenus[1].MenuGroup);
            Assert.Same(part, main.getPartialCUI("NEWPART"));
            Assert.Null(main.getPartialCUI("PART"));
            // The partial is now found only under NEWPART, and the rename adds nothing to the
            // partial's own list of partials.
            Assert.Empty(part.getPartialCUIs());
            // A name containing a space is refused with ArgumentOutOfRangeException.
            Assert.Throws<ArgumentOutOfRangeException>(() => main.MenuGroup.Name = "NEW MAIN");
        }

        [Fact]
        public void AMenuGroupNameIsMatchedIgnoringCase()
        {
            // A file written by hand names its group in lower case, also in a workspace entry:
            // opening it changes nothing.
            CustomizationSection hand = NewSection("HAND");
            // The macro refers to the group in lower case; because matching ignores case, opening
            // the file must leave it as written.
            new MacroGroup("HandMacros", hand.MenuGroup).CreateMenuMacro("Copy", "^C^C$M=$(hand.copy)", "ID_Copy");
            hand.UpdateWorkspace("Drafting", null, null, null, null, null, null, null, null);
            hand.UpdateWSPop(null, "HAND", "ID_Pop", 1);
            Assert.True(hand.SaveAs(PathOf("hand.cui")));
            // Replacing the quoted name in the saved text turns every quoted HAND into hand, the
            // workspace entry's group included.
            File.WriteAllText(PathOf("hand.cui"), File.ReadAllText(PathOf("hand.cui")).Replace("\"HAND\"", "\"hand\""));
            CustomizationSection cs = new CustomizationSection(PathOf("hand.cui"));
            // A lower-case group name counts as a match, so loading leaves the section unmodified.
            Assert.False(cs.IsModified);
            Assert.Equal("^C^C$M=$(hand.copy)", cs.FindMenuMacro("ID_Copy").macro.Command);

            // Renamed twice in mixed case, the workspace entry keeps up with the group's name.
            cs.MenuGroup.Name = "Grp2";
            cs.MenuGroup.Name = "Grp3";
            // The workspace entry takes the new name in upper case, so Grp3 becomes GRP3.
            Assert.Equal("GRP3", cs.getWorkspace("Drafting").WorkspacePopMenus[0].MenuGroup);

            // A converted menu source keeps the group's case in its flyout; a rename reaches it.
            string source = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data", "mnu", "sample.mnu");
            // SAMPLE is turned into Sample before conversion, so the flyout's reference is in
            // mixed case that the rename must still match.
            File.WriteAllText(PathOf("sample.mnu"), File.ReadAllText(source).Replace("SAMPLE", "Sample"));
            CustomizationSection converted = new CustomizationSection(PathOf("sample.mnu"));
            converted.MenuGroup.Name = "NEWGRP";
            ToolbarFlyout flyout = (ToolbarFlyout)converted.MenuGroup.Toolbars.FindToolbarWithName("Draw").ToolbarItems[2];
            // Only the group part of the reference changes; TB_ZOOM keeps its name.
            Assert.Equal("NEWGRP.TB_ZOOM", flyout.ToolbarReference);
        }

        /// <summary>A menu whose two items run the Line macro.</summary>
        static CustomizationSection WithTwoLineItems(out MenuMacro line, out PopMenuItem[] items)
        {
            CustomizationSection cs = NewSection("MAIN");
            line = new MacroGroup("MainMacros", cs.MenuGroup).CreateMenuMacro("Line", "^C^C_line", "ID_Line");
            PopMenu draw = NewPop(cs, "&Draw", "POP1", "ID_Draw");
            // Both items point at the same macro, so the section lists two users of ID_Line.
            items = new[] { new PopMenuItem(line, "Line", draw, -1), new PopMenuItem(line, "Line again", draw, -1) };
            return cs;
        }

        [Fact]
        public void AMacroKnowsItsUsersAndTakesThemAlongToANewId()
        {
            MenuMacro line;
            PopMenuItem[] items;
            CustomizationSection cs = WithTwoLineItems(out line, out items);
            Assert.Equal(items, cs.getListRefMacro("ID_Line").Cast<PopMenuItem>());

            // Changing the macro's id updates each item's MacroID and moves the user list to the
            // new id, leaving none under the old one.
            line.ElementID = "ID_Line2";
            Assert.Equal(new[] { "ID_Line2", "ID_Line2" }, items.Select(i => i.MacroID));
            Assert.Equal(items, cs.getListRefMacro("ID_Line2").Cast<PopMenuItem>());
            Assert.Empty(cs.getListRefMacro("ID_Line"));
            // getMenuObj finds the macro only under its new id and returns null for a null id.
            // LookupElement finds items by their own ids.
            Assert.Same(line, cs.getMenuObj("ID_Line2"));
            Assert.Same(items[1], cs.LookupElement(items[1].ElementID));
            Assert.Null(cs.getMenuObj("ID_Line"));
            Assert.Null(cs.getMenuObj(null));

            CustomizationSection reopened = SaveAndReopen(cs, "main.cui");
            // After reopening, a lookup by id returns the same macro object that FindMenuMacro
            // does.
            Assert.Same(reopened.FindMenuMacro("ID_Line2"), reopened.LookupElement("ID_Line2"));
        }

        [Fact]
        public void AReopenedFileKnowsTheUsersOfItsMacros()
        {
            MenuMacro line;
            PopMenuItem[] items;
            CustomizationSection reopened = SaveAndReopen(WithTwoLineItems(out line, out items), "main.cui");
            // The reopened items are new objects, so they are compared by ElementID.
            Assert.Equal(items.Select(i => i.ElementID),
                reopened.getListRefMacro("ID_Line").Cast<PopMenuItem>().Select(i => i.ElementID));
            // The user list built on load is what lets this id change reach both items.
            reopened.FindMenuMacro("ID_Line").ElementID = "ID_Line2";
            Assert.Equal(new[] { "ID_Line2", "ID_Line2" },
                reopened.getListRefMacro("ID_Line2").Cast<PopMenuItem>().Select(i => i.MacroID));
        }
    }
}
