/*
 * Tests the dashboard: tool panels holding toolbar items, a panel set whose panels show an upper
 * and sometimes a lower tool panel by element ID, and workspace entries for those panels. Most
 * tests build these with NewPanel, save and reopen, and check that the references resolve to the
 * expected objects. Others check the repairs made on save, the fallback name for a tool panel read
 * without an alias, replacing a tool panel from a toolbar or another panel, cloning a panel set
 * through internal members, and which properties a panel lists.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
using Autodesk.AutoCAD.Customization;
using Xunit;

namespace Customization.Tests
{
    /// <summary>The dashboard: tool panels, the panels showing them, and their repairs.</summary>
    public class PanelTests : SectionTest
    {
        /// <summary>A panel of set showing upper (and lower, when given) by UID.</summary>
        static Panel NewPanel(PanelSet set, string name, string upper, string lower)
        {
            // Index -1 appends the panel to the set; each ToolPanelRef holds only an element ID,
            // which UpperToolPanel and LowerToolPanel turn into the tool panel.
            Panel panel = new Panel(set, null, -1);
            panel.Name = name;
            panel.UpperPanel = new ToolPanelRef(panel, upper);
            // With no lower ID, LowerPanel stays unset.
            if (lower != null)
                panel.LowerPanel = new ToolPanelRef(panel, lower);
            return panel;
        }

        [Fact]
        public void DashboardSurvivesSaveAndReopen()
        {
            CustomizationSection cs = NewSection("SAMPLE");
            MenuMacro line = new MacroGroup("SampleMacros", cs.MenuGroup).CreateMenuMacro("Line", "^C^C_line", "ID_Line");
            ToolPanel upper = new ToolPanel("Upper", "Upper tools", "ID_TpUpper", cs.MenuGroup);
            // The flyout tool panel is created with the generated name Flyout1, which the flyout
            // below refers to through flyoutPanel.Name.
            ToolPanel flyoutPanel = new ToolPanel(cs.MenuGroup, true);
            new ToolbarButton(line.ElementID, "Line", upper, -1);
            // The two row breaks split upper into three rows, which Rows reports after reopening.
            new ToolbarButton(upper).IsRowBreak = true;
            new ToolbarFlyout("Fly", "ID_Fly", flyoutPanel.Name, null, null, false, upper, -1);
            new ToolbarButton(upper).IsRowBreak = true;
            new ToolbarControl(ControlType.LightSliderControl1, upper);
            new ToolbarButton(line.ElementID, "Line", flyoutPanel, -1);
            ToolPanel lower = new ToolPanel("Lower", cs.MenuGroup);

            PanelSet set = new PanelSet(cs.MenuGroup);
            Panel both = NewPanel(set, "Both", upper.ElementID, lower.ElementID);
            both.Description = "Two halves";
            both.Aliases.Add("PNL_BOTH");
            both.SmallImage = "pnl16.bmp";
            both.LargeImage = "pnl32.bmp";
            // Index 0 puts First ahead of Both, so it reads back as the first panel.
            Panel first = new Panel(set, null, 0);
            first.Name = "First";
            first.UpperPanel = new ToolPanelRef(first, lower.ElementID);

            CustomizationSection reopened = SaveAndReopen(cs, "dashboard.cui");

            PanelSet reSet = reopened.MenuGroup.DashboardPanelSet;
            Assert.Equal(2, reSet.Panels.Count);
            Assert.Equal("First", reSet.Panels[0].Name);
            Panel reBoth = reopened.getPanel(both.ElementID);
            Assert.Same(reSet.Panels[1], reBoth);
            Assert.Equal("Both", reBoth.Name);
            Assert.Equal("Two halves", reBoth.Description);
            Assert.Equal(new[] { "PNL_BOTH" }, ToolbarTests.Strings(reBoth.Aliases));
            Assert.Equal("pnl16.bmp", reBoth.SmallImage);
            Assert.Equal("pnl32.bmp", reBoth.LargeImage);
            Assert.Equal("Lower", reBoth.LowerToolPanel.Name);
            // Both panels show the same Lower tool panel, and after reopening both references
            // resolve to one object.
            Assert.Same(reBoth.LowerToolPanel, reSet.Panels[0].UpperToolPanel);
            Assert.Null(reSet.Panels[0].LowerPanel);

            ToolPanel reUpper = reBoth.UpperToolPanel;
            Assert.Equal("ID_TpUpper", reUpper.ElementID);
            Assert.Equal("Upper tools", reUpper.Description);
            Assert.Equal(3, reUpper.Rows);
            // Five items: Line, a row break, the flyout, a row break and the slider control.
            Assert.Equal(5, reUpper.ToolbarItems.Count);
            Assert.Equal("Line", reopened.getMacroForToolbarButton((ToolbarButton)reUpper.ToolbarItems[0]).Name);
            // One macro reference per button, however the tool panels are loaded.
            Assert.Equal(2, reopened.getListRefMacro("ID_Line").Count);
            ToolbarFlyout fly = reopened.getToolbarFlyout("ID_Fly");
            Assert.Equal("Flyout1", fly.ToolbarReference);
            Assert.Single(reopened.MenuGroup.ToolPanels.FindToolPanelWithAlias(fly.ToolbarReference).ToolbarItems);
            // A tool panel knows the panel-only controls that a toolbar would turn into custom ones.
            Assert.Equal(ControlType.LightSliderControl1, ((ToolbarControl)reUpper.ToolbarItems[4]).ControlType);
            // Three tool panels: Upper, the flyout's panel and Lower.
            Assert.Equal(3, reopened.MenuGroup.ToolPanels.Count);
        }

        [Fact]
        public void SavingRepairsPanelsThatPointAtMissingToolPanels()
        {
            CustomizationSection cs = NewSection("SAMPLE");
            ToolPanel kept = new ToolPanel("Kept", cs.MenuGroup);
            ToolPanel withFlyouts = new ToolPanel("Flyouts", cs.MenuGroup);
            ToolPanel target = new ToolPanel("Target", cs.MenuGroup);
            new ToolbarFlyout("Good", null, "Target", null, null, false, withFlyouts, -1);
            // Broken names a tool panel that does not exist, so the repair drops it and keeps
            // Good.
            new ToolbarFlyout("Broken", null, "Nowhere", null, null, false, withFlyouts, -1);
            // Unused is shown by no panel and no flyout, and the repair removes it.
            new ToolPanel("Unused", cs.MenuGroup);

            PanelSet set = new PanelSet(cs.MenuGroup);
            // Upper missing and lower present: the lower tool panel moves up and LowerPanel is
            // cleared.
            Panel lowerOnly = NewPanel(set, "LowerOnly", "TPL_MISSING", kept.ElementID);
            // Lower missing: LowerPanel is cleared and the upper stays.
            Panel upperOnly = NewPanel(set, "UpperOnly", withFlyouts.ElementID, "TPL_MISSING");
            // Both missing: the panel is removed, which leaves two panels.
            NewPanel(set, "Empty", "TPL_MISSING", "TPL_GONE");

            CustomizationSection reopened = SaveAndReopen(cs, "repair.cui");

            // The same checks hold on the saved section itself, so the repair changes the section
            // in memory as well as the file.
            foreach (CustomizationSection section in new[] { cs, reopened })
            {
                PanelCollection panels = section.MenuGroup.DashboardPanelSet.Panels;
                Assert.Equal(2, panels.Count);
                Panel moved = section.getPanel(lowerOnly.ElementID);
                Assert.Equal("Kept", moved.UpperToolPanel.Name);
                Assert.Null(moved.LowerPanel);
                Panel cleared = section.getPanel(upperOnly.ElementID);
                Assert.Equal("Flyouts", cleared.UpperToolPanel.Name);
                Assert.Null(cleared.LowerPanel);

                ToolbarItemCollection flyouts = cleared.UpperToolPanel.ToolbarItems;
                Assert.Single(flyouts);
                Assert.Equal("Good", ((ToolbarFlyout)flyouts[0]).Name);

                List<string> toolPanels = new List<string>();
                foreach (ToolPanel tp in section.MenuGroup.ToolPanels)
                    toolPanels.Add(tp.Name);
                Assert.Equal(new[] { "Kept", "Flyouts", "Target" }, toolPanels);
            }
        }

        [Fact]
        public void AToolPanelReadWithoutAnAliasKeepsItsNameUnlessAnEarlierPanelHasIt()
        {
            CustomizationSection cs = NewSection("SAMPLE");
            ToolPanel upper = new ToolPanel("Draw", cs.MenuGroup);
            ToolPanel lower = new ToolPanel("DRAW", cs.MenuGroup);
            NewPanel(new PanelSet(cs.MenuGroup), "Both", upper.ElementID, lower.ElementID);
            Assert.True(cs.SaveAs(PathOf("noalias.cui")));
            XDocument doc = XDocument.Load(PathOf("noalias.cui"));
            // With every alias stripped, the reader has to fall back on names.
            doc.Descendants("ToolPanel").Elements("Alias").Remove();
            doc.Save(PathOf("noalias.cui"));

            ToolPanelCollection panels = new CustomizationSection(PathOf("noalias.cui")).MenuGroup.ToolPanels;
            // The first tool panel takes its name Draw as its alias; the second, DRAW, clashes
            // with it without case and is renamed TOOL_PANEL_1.
            Assert.Equal(new[] { "Draw", "TOOL_PANEL_1" }, new[] { panels[0].Name, panels[1].Name });
            Assert.Equal(new[] { "Draw" }, ToolbarTests.Strings(panels[0].Aliases));
        }

        [Fact]
        public void AToolPanelIsReplacedFromAToolbar()
        {
            CustomizationSection cs = NewSection("SAMPLE");
            ToolPanel draw = new ToolPanel("Draw", cs.MenuGroup);
            Toolbar source = new Toolbar("Draw", NewSection("SOURCE").MenuGroup, -1);
            source.Description = "Drawing tools";

            new ToolbarButton(source).IsRowBreak = true;
            new ToolbarButton(draw);

            ContainerCloneAction replace = ContainerCloneAction.Replace;
            // Replace matches the toolbar to the tool panel of the same name and returns the
            // existing panel, which takes the toolbar's description, element ID and items, so its
            // own plain button gives way to the toolbar's row break.
            Assert.Same(draw, cs.MenuGroup.ToolPanels.Clone(source, null, ref replace));
            Assert.Equal("Drawing tools", draw.Description);
            Assert.Equal(source.ElementID, draw.ElementID);
            Assert.True(((ToolbarButton)Assert.Single(draw.ToolbarItems)).IsRowBreak);

            // Replaced from another tool panel, the panel holds copies of its buttons and row breaks.
            ToolPanel other = new ToolPanel("Other", cs.MenuGroup);
            new ToolbarButton(other, -1);
            new ToolbarButton(other).IsRowBreak = true;
            // The other tool panel keeps its two items, so draw holds copies rather than the items
            // themselves.
            draw.Replace(other);
            Assert.Equal(new[] { false, true }, draw.ToolbarItems.Cast<ToolbarButton>().Select(b => b.IsRowBreak));
            Assert.Equal(2, other.ToolbarItems.Count);
        }

        [Fact]
        public void AClonedPanelSetHoldsCopiesOfThePanels()
        {
            CustomizationSection cs = NewSection("SAMPLE");
            ToolPanel upper = new ToolPanel("Upper", cs.MenuGroup);
            PanelSet set = new PanelSet(cs.MenuGroup);
            Panel draw = NewPanel(set, "Draw", upper.ElementID, null);

            // The panel sets are internal, as is their collection: reached by reflection.
            ICollection sets = (ICollection)typeof(MenuGroup).GetProperty("PanelSets", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(cs.MenuGroup);
            // Clone(set, null) adds a copy to the internal collection, which grows to two sets.
            PanelSet copy = (PanelSet)sets.GetType().GetMethod("Clone", new[] { typeof(PanelSet), typeof(PanelSet) }).Invoke(sets, new object[] { set, null });
            Assert.Equal(2, sets.Count);
            Panel copied = (Panel)Assert.Single(copy.Panels);
            Assert.NotSame(draw, copied);
            Assert.Same(copy, copied.Parent);
            Assert.Equal(new[] { "Draw", "Upper" }, new[] { copied.Name, copied.UpperToolPanel.Name });
            // The original set still holds only its original panel.
            Assert.Same(draw, Assert.Single(set.Panels));
        }

        [Fact]
        public void WorkspacesKeepTheirPanelEntries()
        {
            CustomizationSection cs = NewSection("SAMPLE");
            ToolPanel tp = new ToolPanel("Tools", cs.MenuGroup);
            PanelSet set = new PanelSet(cs.MenuGroup);
            Panel first = NewPanel(set, "First", tp.ElementID, null);
            Panel second = NewPanel(set, "Second", tp.ElementID, null);
            Workspace showing = new Workspace(cs, "Showing");
            Workspace empty = new Workspace(cs, "Empty");
            // Both workspaces show the dashboard window, but only showing gets a panel entry next.
            new WorkspaceDockableWindow(showing, "DashboardClass", "dashboard", "DASHBOARD");
            new WorkspaceDockableWindow(empty, "DashboardClass", "dashboard", "DASHBOARD");

            Assert.NotNull(cs.CreateWSPanel(showing, first, "SAMPLE"));
            // A second entry for the same panel, workspace and group is refused with null.
            Assert.Null(cs.CreateWSPanel(showing, first, "SAMPLE"));
            // Only workspaces that already show panels get the new one.
            cs.AddWSPanelToAllWorkspaces(second, cs);
            Assert.Empty(empty.WorkspacePanels);

            CustomizationSection reopened = SaveAndReopen(cs, "wspanels.cui");
            Workspace reShowing = reopened.Workspaces[reopened.Workspaces.IndexOfWorkspaceName("Showing")];
            Panel reFirst = reopened.getPanel(first.ElementID);
            Panel reSecond = reopened.getPanel(second.ElementID);
            WorkspacePanel entry = reopened.FindWSPanel(reShowing, reFirst, "SAMPLE");
            Assert.NotNull(entry);
            // The menu group is matched without case.
            Assert.NotNull(reopened.FindWSPanel(reShowing, reSecond, "Sample"));

            // Removing one entry, then the other panel from every workspace, leaves showing with
            // no panel entries.
            reopened.RemoveWSPanel(reShowing, entry);
            Assert.Null(reopened.FindWSPanel(reShowing, reFirst, "SAMPLE"));
            reopened.RemoveWSPanelFromAllWorkspaces(reSecond, reopened);
            Assert.Empty(reShowing.WorkspacePanels);
        }

        [Fact]
        public void PanelsListTheirEditableProperties()
        {
            CustomizationSection cs = NewSection("SAMPLE");
            ToolPanel tp = new ToolPanel("Tools", cs.MenuGroup);
            Panel panel = NewPanel(new PanelSet(cs.MenuGroup), "Panel", tp.ElementID, null);

            // The names are compared in the order FillPropertyBag adds them, so order matters
            // here.
            Assert.Equal(new[] { "Name", "Description", "SmallImage", "LargeImage", "Aliases", "ElementID" }, ToolbarTests.Bag(panel));
        }
    }
}
