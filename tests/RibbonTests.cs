using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Xml;
using Autodesk.AutoCAD.Customization;
using Autodesk.AutoCAD.Ribbon;
using Autodesk.Windows;
using Xunit;

namespace Customization.Tests
{
    /// <summary>
    /// A menu group's ribbon content: load and save, workspace ribbons, partial files' tabs and
    /// macro references.
    /// </summary>
    public class RibbonTests : SectionTest
    {
        const string InsertTabWorkspace = "<RibbonWorkspace><RibbonWorkspaceTab TabSourceId='ID_TabInsert' /></RibbonWorkspace>";

        static CustomizationSection Open(string name)
        {
            return new CustomizationSection(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data", "ribbon", name));
        }

        static RibbonContent ContentOf(CustomizationSection cs)
        {
            return cs.MenuGroup.RibbonCollection.RibbonContents;
        }

        /// <summary>The content in one line: menu group, tab sources with their buttons, workspaces with their tabs.</summary>
        static string Describe(RibbonContent content)
        {
            StringBuilder text = new StringBuilder(content.MenuGroupName);
            foreach (RibbonTabSource tab in content.TabSources)
            {
                text.AppendFormat("|tab {0} {1} {2} {3} {4}", tab.Id, tab.Name, tab.Title, tab.Description, tab.Alias);
                foreach (RibbonItem item in tab.Items)
                    text.AppendFormat(" {0}:{1}", item.Text, ((RibbonCommandButton)item).MenuMacroId);
            }
            foreach (RibbonWorkspace ws in content.Workspaces)
                text.AppendFormat("|ws {0} {1} {2}:{3}", ws.Id, ws.Title, ws.ShowPanelTitleInHorizontalOrientation,
                    string.Join(",", ws.Tabs.Select(t => t.TabSourceId)));
            return text.ToString();
        }

        [Fact]
        public void RibbonContentSurvivesSaveAndReopen()
        {
            const string expected = "RIBMAIN|tab ID_TabHome Home Home Drawing tools HM Line:ID_Line"
                + "|tab ID_TabInsert Insert Insert   Circle:ID_Circle|ws WS_Draft Drafting True:ID_TabHome";

            // Saved as read, while the content is still the file's XML: that XML is written back as it is.
            CustomizationSection asRead = SaveAndReopen(Open("main.cui"), "asread.cui");
            Assert.Contains("<RibbonCommandButton Text=\"Line\" MenuMacroId=\"ID_Line\" />", File.ReadAllText(PathOf("asread.cui")));
            Assert.True(asRead.MenuGroup.RibbonCollection.HasRibbonContent);
            Assert.Equal(expected, Describe(ContentOf(asRead)));

            // Read and changed before saving: the changed content is what is saved.
            CustomizationSection changed = Open("main.cui");
            ContentOf(changed).TabSources[1].Title = "Blocks";
            Assert.Equal(expected.Replace(" Insert   ", " Blocks   "), Describe(ContentOf(SaveAndReopen(changed, "changed.cui"))));

            // No ribbon content: none is written.
            CustomizationSection none = SaveAndReopen(NewSection("NONE"), "none.cui");
            Assert.False(none.MenuGroup.RibbonCollection.HasRibbonContent);
            Assert.DoesNotContain("<Ribbon", File.ReadAllText(PathOf("none.cui")));
        }

        [Fact]
        public void UpdateWSRibbonAddsOrReplacesTheWorkspaceOfThatTitle()
        {
            Assert.Equal("", NewSection("NONE").UpdateWSRibbon("Drafting", "WS_X", InsertTabWorkspace));

            CustomizationSection cs = Open("main.cui");
            Assert.Equal("", cs.UpdateWSRibbon("Modeling", "WS_Model", "<RibbonWorkspace>"));
            Assert.Equal("WS_Model", cs.UpdateWSRibbon("Modeling", "WS_Model", InsertTabWorkspace));
            Assert.Equal("WS_Draft2", cs.UpdateWSRibbon("Drafting", "WS_Draft2", InsertTabWorkspace));
            // Titles are compared with case.
            Assert.Equal("WS_Lower", cs.UpdateWSRibbon("drafting", "WS_Lower", InsertTabWorkspace));
            // Without an id the workspace being updated gives it.
            cs.UpdateWorkspace("Drafting", null, null, null, null, null, null, null, null);
            Assert.Equal("WS_Draft", cs.UpdateWSRibbon("Drafting", "", "<RibbonWorkspace />"));

            RibbonContent saved = ContentOf(SaveAndReopen(cs, "ws.cui"));
            Assert.Equal(new[] { "WS_Model Modeling ID_TabInsert", "WS_Lower drafting ID_TabInsert", "WS_Draft Drafting " },
                saved.Workspaces.Select(w => w.Id + " " + w.Title + " " + string.Join(",", w.Tabs.Select(t => t.Tab.Id))));
        }

        [Fact]
        public void CopiedWorkspaceTakesItsRibbonWorkspaceUnderTheNewName()
        {
            CustomizationSection source = Open("main.cui");
            CustomizationSection dest = NewSection("DEST");
            new Workspace(dest, "Drafting");
            XmlDocument doc = new XmlDocument();
            doc.LoadXml("<RibbonContent MenuGroupName='DEST' />");
            dest.MenuGroup.RibbonCollection.RibbonContents = RibbonContent.Load(doc);

            ContainerCloneAction action = ContainerCloneAction.Rename;
            Workspace copy = dest.Workspaces.Clone(source.Workspaces[0], null, ref action);

            RibbonContent content = ContentOf(dest);
            RibbonWorkspace ribbonCopy = Assert.Single(content.Workspaces);
            Assert.NotEqual("Drafting", copy.Name);
            Assert.Equal(copy.Name, ribbonCopy.Title);
            Assert.Equal(copy.ElementID, ribbonCopy.Id);
            Assert.Same(Assert.Single(content.TabSources), Assert.Single(ribbonCopy.Tabs).Tab);
            Assert.Equal("Home", content.TabSources[0].Title);
            // The macro of the copied tab comes along, the other one does not.
            Assert.Equal("^C^C_line", dest.FindMenuMacro("ID_Line").macro.Command);
            Assert.Null(dest.FindMenuMacro("ID_Circle"));
        }

        [Fact]
        public void AddedPartialFileBringsTheTabsTheRibbonWorkspacesLack()
        {
            // Without ribbon content in the main file nothing is loaded or added.
            CustomizationSection plain = NewSection("PLAIN");
            plain.AddPartialMenu(Open("partial.cui"));
            Assert.False(plain.MenuGroup.RibbonCollection.HasRibbonContent);

            CustomizationSection main = Open("main.cui");
            CustomizationSection partial = Open("partial.cui");
            Assert.True(main.AddPartialMenu(partial));

            // "HOME" matches the Home tab already there (titles compare without case); Express is added.
            RibbonWorkspace drafting = ContentOf(main).Workspaces[0];
            Assert.Equal(new[] { "ID_TabHome", "ID_TabExpress" }, drafting.Tabs.Select(t => t.Tab.Id));
            Assert.Same(ContentOf(partial).TabSources[1], drafting.Tabs[1].Tab);

            RibbonWorkspace saved = ContentOf(SaveAndReopen(main, "main.cui")).Workspaces[0];
            Assert.Equal(new[] { "ID_TabHome", "ID_TabExpress" }, saved.Tabs.Select(t => t.TabSourceId));
        }

        /// <summary>The host calls this (internal) once the partial files' ribbon contents are loaded.</summary>
        static RibbonCommandButton LineButtonAfterResolving(params RibbonContent[] partials)
        {
            RibbonCollection ribbon = Open("main.cui").MenuGroup.RibbonCollection;
            RibbonContentCollection collection = new RibbonContentCollection();
            foreach (RibbonContent partial in partials)
                collection.Add(partial);
            typeof(RibbonCollection).GetMethod("ResolveRibbonReferences", BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(ribbon, new object[] { collection });
            return (RibbonCommandButton)ribbon.RibbonContents.TabSources[0].Items[0];
        }

        [Fact]
        public void RibbonMacroReferencesResolveAgainstTheFilesMacros()
        {
            // The host knows no menu group: the file's own macros are used.
            Autodesk.AutoCAD.Windows.MenuMacro line = LineButtonAfterResolving().MenuMacro;
            Assert.Equal(new[] { "ID_Line", "Line", "^C^C_line" }, new[] { line.Id, line.Title, line.Macro });

            RibbonContent partial = ContentOf(Open("partial.cui"));
            RibbonData.RegisterMenuGroup(new MenuGroupData(MenuGroupTypeEnum.Macro, "HOSTGROUP", "host.cui", null));
            try
            {
                // A partial file of a menu group the host does not know: the file's macros are added.
                Assert.Equal("^C^C_line", LineButtonAfterResolving(partial).MenuMacro.Macro);
                // The host knows every menu group: nothing is left to resolve.
                RibbonData.RegisterMenuGroup(new MenuGroupData(MenuGroupTypeEnum.Macro, "RIBPART", "partial.cui", null));
                Assert.Null(LineButtonAfterResolving(partial).MenuMacro);
            }
            finally
            {
                RibbonData.UnregisterMenuGroup("HOSTGROUP");
                RibbonData.UnregisterMenuGroup("RIBPART");
            }
        }
    }
}
