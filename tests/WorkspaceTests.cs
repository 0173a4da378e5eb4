/*
 * Checks workspaces of a customization section. It covers creation, lookup without case, renaming,
 * deletion and the default flag, and cloning within a section and across sections. It also covers
 * session recording, which starts with UpdateWorkspace, adds entries with the UpdateWS and
 * UpdateESW calls, and ends with UpdateWorkspaceComplete. Further tests cover workspace
 * configurations written as WorkspaceConfig elements, dockable windows filled from the registry,
 * and the properties listed to an editor. Saved files are read back through SaveAndReopen, a new
 * CustomizationSection or XDocument, and the Bag class records FillPropertyBag calls as member
 * names mapped to values, plus a read-only list.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Autodesk.AutoCAD.Customization;
using Microsoft.Win32;
using Xunit;

namespace Customization.Tests
{
    /// <summary>Workspaces, their entries, configurations, dockable windows and property bags.</summary>
    public class WorkspaceTests : SectionTest
    {
        /// <summary>The names of the saved file's workspace configurations, in file order.</summary>
        string[] ConfigNamesIn(string file)
        {
            // Reads the Name child text of every WorkspaceConfig element, wherever it sits, in
            // document order.
            return XDocument.Load(PathOf(file)).Descendants("WorkspaceConfig")
                .Select(c => c.Element("Name").Value).ToArray();
        }

        static PopMenu NewPop(CustomizationSection cs, string name, string alias, string id)
        {
            StringCollection aliases = new StringCollection();
            aliases.Add(alias);
            // The single alias given here is the key that FindPopWithAlias later uses to find the
            // copied menu.
            return new PopMenu(name, aliases, id, cs.MenuGroup);
        }

        [Fact]
        public void WorkspacesAreCreatedFoundRenamedDeletedAndSaved()
        {
            CustomizationSection cs = NewSection("MAIN");
            Workspace drafting = new Workspace(cs, "Drafting");
            Workspace modeling = new Workspace(cs, "Modeling");
            modeling.Description = "Solids";
            modeling.StartOn = ModelLayoutIgnoreToggle.Layout;
            modeling.MenuBar = MenuBarToggle.on;
            modeling.Script = "start.scr";
            // Each workspace gets a configuration here, so the final file shows whether the
            // configurations follow the rename and the delete.
            cs.UpdateWorkspaceConfig("Drafting", true, false);
            cs.UpdateWorkspaceConfig("Modeling", true, true);
            Assert.True(cs.Workspaces.SetDefaultWorkspace(modeling.ElementID));

            Assert.Same(cs, modeling.Parent);
            // getWorkspace and IndexOfWorkspaceName ignore case, and Modeling sits at index 1,
            // after Drafting.
            Assert.Same(modeling, cs.getWorkspace("MODELING"));
            Assert.Equal(1, cs.Workspaces.IndexOfWorkspaceName("modeling"));
            // Rename and delete also accept the names in another case.
            cs.renameWorkspace("modeling", "3D Modeling");
            cs.deleteWorkspace("drafting");
            Assert.Null(cs.getWorkspace("Drafting"));

            CustomizationSection reopened = SaveAndReopen(cs, "ws.cui");
            Assert.Single(reopened.Workspaces);
            Workspace ws = reopened.getWorkspace("3d modeling");
            // The ElementID and the default flag set by SetDefaultWorkspace both survive the
            // rename and the round trip.
            Assert.Equal(modeling.ElementID, ws.ElementID);
            Assert.True(ws.DefaultWorkspace);
            Assert.Equal("Solids", ws.Description);
            Assert.Equal(ModelLayoutIgnoreToggle.Layout, ws.StartOn);
            Assert.Equal(MenuBarToggle.on, ws.MenuBar);
            Assert.Equal("start.scr", ws.Script);
            // The configurations follow the rename and the delete, and are read back.
            Assert.True(reopened.SaveAs(PathOf("again.cui")));
            Assert.Equal(new[] { "3D Modeling" }, ConfigNamesIn("again.cui"));
        }

        [Fact]
        public void OneWorkspaceAtATimeIsTheDefault()
        {
            CustomizationSection cs = NewSection("MAIN");
            Workspace a = new Workspace(cs, "A");
            Workspace b = new Workspace(cs, "B");
            // Setting a new default clears the old one, and setting the current default again
            // keeps it and still returns true.
            Assert.True(cs.Workspaces.SetDefaultWorkspace(a.ElementID));
            Assert.True(cs.Workspaces.SetDefaultWorkspace(b.ElementID));
            Assert.False(a.DefaultWorkspace);
            Assert.True(b.DefaultWorkspace);
            Assert.True(cs.Workspaces.SetDefaultWorkspace(b.ElementID));
            Assert.True(b.DefaultWorkspace);
            // An unknown id finds no workspace to mark, and the old default is still cleared.
            Assert.False(cs.Workspaces.SetDefaultWorkspace("WS_None"));
            Assert.False(a.DefaultWorkspace || b.DefaultWorkspace);
        }

        [Fact]
        public void ADuplicateWorkspaceNameIsMadeUniqueOrRefused()
        {
            CustomizationSection cs = NewSection("MAIN");
            Workspace drafting = new Workspace(cs, "Drafting");
            // A clash with an existing name, even in another case, appends the first free number
            // to the name as given, so drafting becomes drafting1 and then drafting2. An empty
            // name throws ArgumentNullException.
            Assert.Equal("drafting1", new Workspace(cs, "drafting").Name);
            Assert.Equal("drafting2", new Workspace(cs, "drafting").Name);
            Assert.Throws<ArgumentNullException>(() => new Workspace(cs, ""));

            ContainerCloneAction check = ContainerCloneAction.Check;
            Assert.Throws<DuplicateContainerException>(() => cs.Workspaces.Clone(drafting, null, ref check));
            ContainerCloneAction rename = ContainerCloneAction.Rename;
            // Check throws on the name clash, while Rename produces a new name, here Copy of
            // Drafting1.
            Assert.Equal("Copy of Drafting1", cs.Workspaces.Clone(drafting, null, ref rename).Name);
        }

        [Fact]
        public void ACopyReplacesAWorkspaceNamedInAnotherCaseAndGoesBeforeTheGivenOne()
        {
            CustomizationSection cs = NewSection("MAIN");
            foreach (string name in new[] { "A", "B", "C" })
                new Workspace(cs, name);
            // The source lives in another section and is named a in lower case, yet Replace treats
            // it as the same name as A.
            Workspace source = new Workspace(NewSection("SRC"), "a");
            source.Description = "Copied";
            cs.UpdateWorkspaceConfig("A", false, false);
            ContainerCloneAction replace = ContainerCloneAction.Replace;
            // The copy goes before C, the workspace passed as the second argument, and takes A's
            // place, so the order A, B, C becomes B, A, C.
            Assert.Equal("Copied", cs.Workspaces.Clone(source, cs.getWorkspace("C"), ref replace).Description);
            Assert.Equal(new[] { "B", "A", "C" }, cs.Workspaces.Cast<Workspace>().Select(w => w.Name));
            // The replaced workspace's own configuration is the one shown.
            Assert.True(cs.SaveAs(PathOf("replace.cui")));
            Assert.Equal(new[] { "A" }, ConfigNamesIn("replace.cui"));
            // The single configuration is named A and has Display true, although
            // UpdateWorkspaceConfig was given false for A.
            Assert.Equal("true", XDocument.Load(PathOf("replace.cui")).Descendants("WorkspaceConfig").Single().Attribute("Display").Value);
        }

        [Fact]
        public void ACopiedWorkspaceShowsItsOwnQuickAccessToolbar()
        {
            CustomizationSection cs = NewSection("MAIN");
            Workspace ws = new Workspace(cs, "Drafting");
            Toolbar qat = new Toolbar("QAT", cs.MenuGroup, -1);
            // The toolbar ID is ID_QAT followed by the workspace's ElementID. With the toolbar
            // hidden, the original entry's Display is 0, while the copy's first entry is expected
            // to show 1.
            qat.ElementID = "ID_QAT" + ws.ElementID;
            qat.ToolbarVisible = ToolbarVisible.hide;
            WorkspaceToolbar entry = cs.CreateWSToolbar(ws, qat, cs);

            ContainerCloneAction rename = ContainerCloneAction.Rename;
            Workspace copy = cs.Workspaces.Clone(ws, null, ref rename);
            Assert.Equal(new[] { 0, 1 }, new[] { entry.Display, copy.WorkspaceToolbars[0].Display });
        }

        [Fact]
        public void ACopiedWorkspaceTakesItsMenusToolbarsAndPanelsAlong()
        {
            // Source file: a workspace showing its own menu, a toolbar and a panel of another group.
            CustomizationSection src = NewSection("SRC");
            PopMenu draw = NewPop(src, "&Draw", "POP1", "ID_Draw");
            // UpdateWorkspace takes its settings as strings, and null leaves a setting unchanged.
            // The third argument, on, becomes ScrollBars, as the reopened check shows.
            Workspace ws = src.UpdateWorkspace("Drafting", null, "on", null, null, null, null, null, null);
            src.CreateWSPop(ws, draw, "SRC");
            // A null first argument adds the entry to the workspace started by UpdateWorkspace.
            // The toolbar and panel belong to the group OTHER, and the last two numbers land in
            // DockRow and DockColumn.
            src.UpdateWSToolbar(null, "OTHER", "ID_TbDraw", 0, (int)ToolbarOrient.left, 0, 0, 1, 2, 3);
            src.UpdateWSPanel(null, "OTHER", "ID_Pnl");

            CustomizationSection dest = NewSection("DEST");
            ContainerCloneAction action = ContainerCloneAction.Rename;
            // Cloning into DEST copies the SRC menu the entry points at and redirects the entry to
            // DEST and the copy's ElementID, while references into OTHER stay as they are.
            Workspace copy = dest.Workspaces.Clone(ws, null, ref action);

            // The menu is copied into the destination and the entry points at the copy.
            PopMenu copiedDraw = dest.MenuGroup.PopMenus.FindPopWithAlias("POP1");
            Assert.NotNull(copiedDraw);
            Assert.Equal("DEST", copy.WorkspacePopMenus[0].MenuGroup);
            Assert.Equal(copiedDraw.ElementID, copy.WorkspacePopMenus[0].PopMenuID);

            Workspace reopened = SaveAndReopen(dest, "dest.cui").getWorkspace("Drafting");
            Assert.Equal(OnOffIgnoreToggle.on, reopened.ScrollBars);
            Assert.Equal(copiedDraw.ElementID, reopened.WorkspacePopMenus[0].PopMenuID);
            WorkspaceToolbar tb = reopened.WorkspaceToolbars[0];
            Assert.Equal(new object[] { "OTHER", "ID_TbDraw", ToolbarOrient.left, 2, 3 },
                new object[] { tb.MenuGroup, tb.ToolbarId, tb.ToolbarOrient, tb.DockRow, tb.DockColumn });
            Assert.Equal("ID_Pnl", reopened.WorkspacePanels[0].PanelID);
            // The copy brings a configuration under its own name into the destination file.
            Assert.Equal(new[] { "Drafting" }, ConfigNamesIn("dest.cui"));
        }

        [Fact]
        public void ACopiedWorkspaceTakesItsShownToolbarsAlong()
        {
            CustomizationSection src = NewSection("SRC");
            Toolbar draw = new Toolbar("Draw", src.MenuGroup, -1);
            draw.Aliases.Add("TB_DRAW");
            Workspace ws = new Workspace(src, "Drafting");
            // Display 1 marks the entry as shown. The clone copies that toolbar of the source's
            // own group into DEST and points the entry at the copy.
            src.CreateWSToolbar(ws, draw, src).Display = 1;

            CustomizationSection dest = NewSection("DEST");
            ContainerCloneAction action = ContainerCloneAction.Rename;
            WorkspaceToolbar entry = dest.Workspaces.Clone(ws, null, ref action).WorkspaceToolbars[0];
            Toolbar copied = dest.MenuGroup.Toolbars.FindToolbarWithAlias("TB_DRAW");
            Assert.Equal(new[] { "DEST", copied.ElementID }, new[] { entry.MenuGroup, entry.ToolbarId });
            Assert.Equal(copied.ElementID, SaveAndReopen(dest, "dest.cui").getWorkspace("Drafting").WorkspaceToolbars[0].ToolbarId);
        }

        [Fact]
        public void ADefaultDrawingGetsTheLegacyButtonsAndTablets()
        {
            CustomizationSection cs = NewSection("MAIN");
            // EnsureDefaultDrawing adds the default content without setting IsModified, and the
            // reopened group shows a MAIN macro group with filled button groups and tablet menus.
            cs.EnsureDefaultDrawing();
            Assert.False(cs.IsModified);

            MenuGroup read = SaveAndReopen(cs, "default.cui").MenuGroup;
            Assert.Equal("MAIN", read.MacroGroups[0].Name);
            Assert.Equal(new[] { 7, 7, 7, 7 }, read.MouseButtons.Cast<ButtonGroup>().Select(g => g.ButtonItems.Count));
            Assert.Equal(new[] { 1, 1, 1, 1 }, read.DigitizerButtons.Cast<ButtonGroup>().Select(g => g.ButtonItems.Count));
            Assert.Equal("ALTERNATE AUX2", read.MouseButtons.Cast<ButtonGroup>().ElementAt(1).Aliases[0]);
            Assert.Equal(new[] { 9, 9, 9, 9 }, read.TabletMenus.Cast<TabletMenu>().Select(t => t.TabletMenuItems.Count));
        }

        [Fact]
        public void ASessionIsRecordedIntoAWorkspace()
        {
            CustomizationSection cs = NewSection("MAIN");
            // Before UpdateWorkspace starts a session, an entry call has no workspace to add to
            // and returns null, and UpdateWorkspaceComplete returns false.
            Assert.Null(cs.UpdateWSPop(null, "MAIN", "ID_Draw", 1));
            Assert.False(cs.UpdateWorkspaceComplete());
            // The section is given its file here, because the session's result is later read from
            // this same file through a new CustomizationSection.
            cs.SaveAs(PathOf("session.cui"));

            // The string settings map in order to ScrollBars, ScreenMenus, LayoutModelTabs,
            // StartOn, StatusBar, MenuBar and Script, as the check after reading shows.
            Workspace ws = cs.UpdateWorkspace("Drafting", "WS_Draft", "on", "off", "on", "Layout", "AllOn", "on", "start.scr");
            cs.UpdateWSPop("WSP_Draw", "MAIN", "ID_Draw", 1);
            // After the display flag and orientation come X, Y and Rows, then dock row and dock
            // column: here floating at 10, 20 with two rows.
            cs.UpdateWSToolbar("WST_Draw", "MAIN", "ID_TbDraw", 1, (int)ToolbarOrient.floating, 10, 20, 2, 0, 0);
            cs.UpdateWSPanel("WSPNL_1", "MAIN", "ID_Pnl");
            // The floating size is left at 0: a changed size is checked against the screen.
            cs.UpdateESW("Properties", "WSE_Props", (int)YesNoIgnoreToggle.yes, "docked", "yes", "off", "yes", 50, "left",
                5, 6, 0, 0, 1, 2, 300, 400, "", "{PROPS}", "_PROPERTIES", 2);
            // Completing the session returns true and writes the recorded workspace to the file,
            // which the next lines read back.
            Assert.True(cs.UpdateWorkspaceComplete());

            Workspace read = new CustomizationSection(PathOf("session.cui")).getWorkspace("Drafting");
            Assert.Equal("WS_Draft", read.ElementID);
            Assert.Equal(new object[] { OnOffIgnoreToggle.on, OnOffIgnoreToggle.off, OnOffIgnoreToggle.on, ModelLayoutIgnoreToggle.Layout,
                    ApplicationAndDrawingStatusBarsToggle.AllOn, MenuBarToggle.on, "start.scr" },
                new object[] { read.ScrollBars, read.ScreenMenus, read.LayoutModelTabs, read.StartOn, read.StatusBar, read.MenuBar, read.Script });
            Assert.Equal("ID_Draw", read.WorkspacePopMenus[0].PopMenuID);
            WorkspaceToolbar tb = read.WorkspaceToolbars[0];
            Assert.Equal(new object[] { "ID_TbDraw", 1, ToolbarOrient.floating, 10, 20, 2 },
                new object[] { tb.ToolbarId, tb.Display, tb.ToolbarOrient, tb.XCoordinate, tb.YCoordinate, tb.Rows });
            Assert.Equal("ID_Pnl", read.WorkspacePanels[0].PanelID);
            // FindDockableWindow matches the window name without case.
            WorkspaceDockableWindow props = read.DockableWindows.FindDockableWindow("properties");
            Assert.Equal(new object[] { "WSE_Props", YesNoIgnoreToggle.yes, DockedFloatingIgnoreToggle.docked, DockableWindowOrient.left,
                    OnOffIgnoreToggle.off, 50, 5, 1, 2, 300, 400 },
                new object[] { props.ElementID, props.Display, props.DockFloat, props.Orientation, props.AutoHide, props.TransparencyAmount,
                    props.XCoordinate, props.DockColumn, props.DockRow, props.DockWidth, props.DockHeight });

            // A second session on the same workspace starts from empty lists and keeps the settings given as null.
            Assert.Same(ws, cs.UpdateWorkspace("drafting", null, null, null, null, null, null, null, null));
            cs.UpdateWSPop(null, "MAIN", "ID_View", 0);
            Assert.True(cs.UpdateWorkspaceComplete());
            read = new CustomizationSection(PathOf("session.cui")).getWorkspace("Drafting");
            // After the second session only the new pop entry exists, the toolbar, window and
            // panel lists are empty, and Script still reads start.scr.
            Assert.Equal(new object[] { 1, "ID_View", 0, 0, 0, "start.scr" }, new object[] { read.WorkspacePopMenus.Count,
                read.WorkspacePopMenus[0].PopMenuID, read.WorkspaceToolbars.Count, read.DockableWindows.Count, read.WorkspacePanels.Count, read.Script });
        }

        [Fact]
        public void WorkspaceConfigurationsAreKeptByName()
        {
            CustomizationSection cs = NewSection("MAIN");
            // startWorkspaceConfigRoot discards the Old configuration recorded before it, since
            // Old is missing from the saved names.
            cs.UpdateWorkspaceConfig("Old", true, false);
            cs.startWorkspaceConfigRoot();
            // Reported out of name order, as a host lists its workspaces.
            cs.UpdateWorkspaceConfig("Zeta", true, false);
            cs.UpdateWorkspaceConfig("Alpha", true, false);
            cs.UpdateWorkspaceConfig("Mid", false, false);
            // Reporting Zeta again updates it in place: it keeps its first position and takes the
            // third argument as its myWorkspace flag.
            cs.UpdateWorkspaceConfig("Zeta", true, true);
            cs.deleteWorkspaceConfig("Alpha");
            // Alpha is deleted and Mid becomes Zulu, so the file holds Zeta then Zulu, in report
            // order rather than name order.
            cs.renameWorkspaceConfig("Mid", "Zulu");
            // A name in use is not taken over.
            cs.renameWorkspaceConfig("Zulu", "Zeta");

            CustomizationSection reopened = SaveAndReopen(cs, "config.cui");
            Assert.Equal(new[] { "Zeta", "Zulu" }, ConfigNamesIn("config.cui"));
            XElement zeta = XDocument.Load(PathOf("config.cui")).Descendants("WorkspaceConfig").First();
            Assert.Equal("true", zeta.Attribute("myWorkspace").Value);
            // Deleting on the reopened section works, which shows that the configurations were
            // read back from the file.
            reopened.deleteWorkspaceConfig("Zeta");
            Assert.True(reopened.SaveAs(PathOf("again.cui")));
            Assert.Equal(new[] { "Zulu" }, ConfigNamesIn("again.cui"));
        }

        [Fact]
        public void DockableWindowsComeFromTheRegistryAndAreFound()
        {
            // The test plants a tool under the DockingTools key of the product root, and
            // PopulateFromRegistry reads that key.
            string toolsKey = CustomizationHostServices.ProductRootKey + @"\DockingTools";
            // Mono's registry reports key names in lower case, so the class name is given so.
            using (RegistryKey tool = Registry.LocalMachine.CreateSubKey(toolsKey + @"\{props}"))
            {
                tool.SetValue("Name", "Properties");
                tool.SetValue("Command", "_PROPERTIES");
            }
            try
            {
                CustomizationSection cs = NewSection("MAIN");
                Workspace ws = new Workspace(cs, "Drafting");
                // A new workspace already holds one window, and PopulateFromRegistry adds no
                // duplicate of it.
                Assert.Single(ws.DockableWindows);
                ws.DockableWindows.PopulateFromRegistry();
                Assert.Single(ws.DockableWindows);
                new WorkspaceDockableWindow(ws, "{TOOLS}", "Tool Palettes", "_TOOLPALETTES");

                Workspace read = SaveAndReopen(cs, "dock.cui").getWorkspace("Drafting");
                WorkspaceDockableWindow props = read.DockableWindows.FindDockableWindow("PROPERTIES");
                Assert.Equal("{props}", props.ClassName);
                // A window taken from the registry has Display ignore. IndexOfClassName compares
                // class names with case, so {TOOLS} is at index 1 while {tools} gives -1.
                Assert.Equal(YesNoIgnoreToggle.ignore, props.Display);
                Assert.Equal(1, read.DockableWindows.IndexOfClassName("{TOOLS}"));
                Assert.Equal(-1, read.DockableWindows.IndexOfClassName("{tools}"));
                Assert.Null(read.DockableWindows.FindDockableWindow("Design Center"));
            }
            finally
            {
                // The whole DockingTools key is removed even when an assertion fails, so the
                // planted tool does not outlast this test.
                Registry.LocalMachine.DeleteSubKeyTree(toolsKey);
            }
        }

        [Fact]
        public void AWindowMadeFromItsClassNameIsSavedAndReadBack()
        {
            CustomizationSection cs = NewSection("MAIN");
            // The constructor with only a class name leaves Orientation and AutoHide at ignore,
            // and they come back that way.
            new WorkspaceDockableWindow(new Workspace(cs, "Drafting"), "{TOOLS}");
            WorkspaceDockableWindow read = SaveAndReopen(cs, "dock.cui").getWorkspace("Drafting").DockableWindows[0];
            Assert.Equal(new object[] { "{TOOLS}", DockableWindowOrient.ignore, OnOffIgnoreToggle.ignore },
                new object[] { read.ClassName, read.Orientation, read.AutoHide });
        }

        /// <summary>Records what FillPropertyBag lists: member name to current value and read-only flag.</summary>
        internal class Bag : IPropertyBag
        {
            public readonly Dictionary<string, object> Values = new Dictionary<string, object>();
            public readonly List<string> ReadOnly = new List<string>();

            void Add(string member, object value, bool readOnly)
            {
                // Assignment through the indexer, not Add, means a member listed twice keeps its
                // last value instead of throwing.
                Values[member] = value;
                if (readOnly) ReadOnly.Add(member);
            }
            /// <summary>
            /// The defaultValue argument carries the element's current value. Overloads without a
            /// readOnly parameter record the member as writable.
            /// </summary>
            public void AddProperty(object obj, string memberName, string name, Type type, string category, string description, object defaultValue) { Add(memberName, defaultValue, false); }
            public void AddProperty(object obj, string memberName, string name, Type type, string category, string description, object defaultValue, bool readOnly) { Add(memberName, defaultValue, readOnly); }
            public void AddProperty(object obj, string memberName, string name, Type type, string category, string description, object defaultValue, string typeEditor, PropertyConverters converter) { Add(memberName, defaultValue, false); }
            public void AddProperty(object obj, string memberName, string name, Type type, string category, string description, object defaultValue, string typeEditor, PropertyConverters converter, bool readOnly) { Add(memberName, defaultValue, readOnly); }
            public void AddProperty(object obj, string memberName, string name, Type type, string category, string description, object defaultValue, string typeEditor, PropertyConverters converter, IValidator validator) { Add(memberName, defaultValue, false); }
        }

        [Fact]
        public void AnEditorGetsTheSectionAndWorkspaceProperties()
        {
            CustomizationSection cs = NewSection("MAIN");
            cs.MenuGroupDisplayName = "Main menus";
            cs.SaveAs(PathOf("bag.cui"));
            Bag bag = new Bag();
            cs.FillPropertyBag(bag);
            // CUIFileName holds the path of the last SaveAs and is the only read-only property the
            // section lists.
            Assert.Equal(new object[] { "MAIN", "Main menus", PathOf("bag.cui") },
                new[] { bag.Values["MenuGroupName"], bag.Values["MenuGroupDisplayName"], bag.Values["CUIFileName"] });
            Assert.Equal(new[] { "CUIFileName" }, bag.ReadOnly);

            Workspace ws = new Workspace(cs, "Drafting");
            ws.ScreenMenus = OnOffIgnoreToggle.on;
            bag = new Bag();
            ws.FillPropertyBag(bag);
            // A workspace lists these eight properties in this order, and ScreenMenus reports the
            // value just set.
            Assert.Equal(new[] { "Name", "Description", "StartOn", "MenuBar", "StatusBar", "LayoutModelTabs", "ScreenMenus", "ScrollBars" },
                bag.Values.Keys);
            Assert.Equal(OnOffIgnoreToggle.on, bag.Values["ScreenMenus"]);

            WorkspaceDockableWindow window = new WorkspaceDockableWindow(ws, "{PROPS}", "Properties", "_PROPERTIES");
            window.DockFloat = DockedFloatingIgnoreToggle.docked;
            window.Orientation = DockableWindowOrient.right;
            window.UseTransparency = YesNoIgnoreToggle.no;
            bag = new Bag();
            window.FillPropertyBag(bag);
            // The orientation is listed under the member name OrientationProperty. With
            // UseTransparency set to no, TransparencyAmount is listed read-only, and DefaultGroup
            // and OEMSupport are not listed for this window.
            Assert.Equal(DockableWindowOrient.right, bag.Values["OrientationProperty"]);
            Assert.Contains("TransparencyAmount", bag.ReadOnly);
            Assert.False(bag.Values.ContainsKey("DefaultGroup") || bag.Values.ContainsKey("OEMSupport"));

            cs.UpdateWorkspace("Drafting", null, null, null, null, null, null, null, null);
            // X is given as int.MinValue and listed as 0. Here X, Y and Rows are all listed
            // read-only.
            WorkspaceToolbar tb = cs.UpdateWSToolbar(null, "MAIN", "ID_Tb", 1, (int)ToolbarOrient.top, int.MinValue, 7, 1, 0, 0);
            bag = new Bag();
            tb.FillPropertyBag(bag);
            Assert.Equal(new object[] { ToolbarOrient.top, 0, 7, 1 },
                new[] { bag.Values["ToolbarOrient"], bag.Values["XCoordinate"], bag.Values["YCoordinate"], bag.Values["Rows"] });
            Assert.Equal(new[] { "XCoordinate", "YCoordinate", "Rows" }, bag.ReadOnly);
        }
    }
}
