/*
 * Exercises CustomizationSection against files in a per-test folder. BuildSample builds an
 * in-memory section holding one macro group of two macros. Tests save it with SaveAs, Save or
 * SaveAndReopen, sometimes edit the saved XML with LINQ to XML, and open it again through the path
 * constructor. Other tests work in memory: cloning macros between sections, moving and removing
 * macros against the id lookup, resetting a macro, and listing a macro's properties into a
 * RecordingBag. Error reporting is checked against the messages collected by Host, compared with
 * en-US text that LocalText reads from the library's resources.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Autodesk.AutoCAD.Customization;
using Xunit;

namespace Customization.Tests
{
    /// <summary>Opening, creating, changing and saving a customization file.</summary>
    public class SectionFileTests : SectionTest
    {
        /// <summary>
        /// Menu group "SAMPLE" with macro group "SampleMacros": ID_Line carries help, type, both
        /// images, tooltip and a tag, while ID_Circle has only name, command and id.
        /// </summary>
        CustomizationSection BuildSample()
        {
            CustomizationSection cs = NewSection("SAMPLE");
            MacroGroup group = new MacroGroup("SampleMacros", cs.MenuGroup);
            MenuMacro line = group.CreateMenuMacro("Line", "^C^C_line", "ID_Line", "Draws a line", MacroType.Draw, "line16.bmp", "line32.bmp", null);
            line.macro.ToolTip.CommandName = "LINE";
            line.macro.ToolTip.ExtendedHelpFile = "line.xaml";
            line.macro.Tags.Add("draw");
            group.CreateMenuMacro("Circle", "^C^C_circle", "ID_Circle");
            return cs;
        }

        [Fact]
        public void CreatedInMemorySavesAndReopensWithItsMacros()
        {
            CustomizationSection reopened = SaveAndReopen(BuildSample(), "sample.cui");

            Assert.Equal("SAMPLE", reopened.MenuGroupName);
            MenuMacro line = reopened.FindMenuMacro("ID_Line");
            Assert.Equal("Line", line.macro.Name);
            Assert.Equal("^C^C_line", line.macro.Command);
            Assert.Equal("Draws a line", line.macro.HelpString);
            Assert.Equal(MacroType.Draw, line.macro.type);
            Assert.Equal("line16.bmp", line.macro.SmallImage);
            Assert.Equal("line32.bmp", line.macro.LargeImage);
            Assert.Equal("LINE", line.macro.ToolTip.CommandName);
            Assert.Equal("line.xaml", line.macro.ToolTip.ExtendedHelpFile);
            Assert.Equal("draw", line.macro.Tags[0]);
            // LookupElement and FindMenuMacro return the same object for the id.
            Assert.Same(line, reopened.LookupElement("ID_Line"));
            Assert.Equal("SampleMacros", reopened.MenuGroup.MacroGroups[0].Name);
            // A section just opened from a file is not modified.
            Assert.False(reopened.IsModified);
        }

        [Fact]
        public void HeaderKeepsPartialFilesAndWorkspaces()
        {
            CustomizationSection cs = BuildSample();
            cs.PartialCuiFiles.Add("Extra.cui");
            new Workspace(cs, "Drafting");

            CustomizationSection reopened = SaveAndReopen(cs, "header.cui");

            // The partial file added as "Extra.cui" reads back lower-cased as "extra.cui".
            Assert.Equal("extra.cui", reopened.PartialCuiFiles[0]);
            // A workspace made with the section in its constructor is saved with the header and
            // found at index 0.
            Assert.Equal(0, reopened.Workspaces.IndexOfWorkspaceName("Drafting"));
        }

        [Fact]
        public void AnOlderIncrementalFileVersionIsKept()
        {
            BuildSample().SaveAs(PathOf("old.cui"));
            XDocument doc = XDocument.Load(PathOf("old.cui"));
            // The saved file holds exactly one FileVersion element; only its IncrementalVersion
            // attribute is rewritten before the file is opened.
            doc.Descendants("FileVersion").Single().SetAttributeValue("IncrementalVersion", "0");
            doc.Save(PathOf("old.cui"));

            FileVersion current = new CustomizationSection().CuiFileVersion;
            FileVersion read = new CustomizationSection(PathOf("old.cui")).CuiFileVersion;
            Assert.Equal(new[] { 0, 5, 0 }, new[] { read.MajorVersion, read.MinorVersion, read.IncrementalVersion });
            // Equality and the hash code both tell apart the version read from the file and the
            // version of a new section.
            Assert.NotEqual(current, read);
            Assert.NotEqual(current.GetHashCode(), read.GetHashCode());
        }

        [Fact]
        public void PathWithoutExtensionOpensTheCuiFile()
        {
            BuildSample().SaveAs(PathOf("noext.cui"));

            // The path has no extension; the section opens the ".cui" file and CUIFileName holds
            // the full path with the extension.
            CustomizationSection cs = new CustomizationSection(PathOf("noext"));

            Assert.Equal(PathOf("noext.cui"), cs.CUIFileName);
            Assert.NotNull(cs.FindMenuMacro("ID_Circle"));
        }

        [Fact]
        public void MissingFileThrowsFileNotFound()
        {
            Assert.Throws<FileNotFoundException>(() => new CustomizationSection(PathOf("missing.cui")));
        }

        [Fact]
        public void FileThatIsNotXmlIsReportedAndStillOpens()
        {
            File.WriteAllText(PathOf("broken.cui"), "this is not xml");

            // The constructor does not throw on text that is not XML; it reports the unknown-error
            // message through the host services.
            CustomizationSection cs = new CustomizationSection(PathOf("broken.cui"));

            Assert.Contains(Host.Messages, m => m.Contains(LocalText("MSG_UnknownError")));
            // The menu group name comes from the file name, upper-cased: "broken.cui" gives
            // "BROKEN".
            Assert.Equal("BROKEN", cs.MenuGroupName);
        }

        [Fact]
        public void SaveWithBackupKeepsTheOldContent()
        {
            CustomizationSection cs = BuildSample();
            cs.SaveAs(PathOf("backup.cui"));
            string before = File.ReadAllText(PathOf("backup.cui"));
            cs.FindMenuMacro("ID_Line").macro.Command = "^C^C_pline";

            // Save(true) keeps the previous content under the name with ".bak" before the
            // extension: "backup.cui" gives "backup.bak.cui".
            Assert.True(cs.Save(true));

            Assert.Equal(before, File.ReadAllText(PathOf("backup.bak.cui")));
            Assert.Contains("_pline", File.ReadAllText(PathOf("backup.cui")));
        }

        [Fact]
        public void ChangedMacroSurvivesSaveAndReopen()
        {
            CustomizationSection cs = BuildSample();
            cs.SaveAs(PathOf("change.cui"));
            Macro macro = cs.FindMenuMacro("ID_Circle").macro;
            string renamedFrom = null;
            // The handler records the old name passed with the rename event.
            cs.MenuGroup.MacroNameChanged += (sender, e) => renamedFrom = e.OldMacroName;

            macro.Name = "Circle 3P";
            macro.Command = "^C^C_circle _3p";
            macro.HelpString = "Circle through three points";
            macro.SmallImage = "c16.bmp";

            Assert.Equal("Circle", renamedFrom);
            // Editing the macro's members marks its section as modified.
            Assert.True(cs.IsModified);
            // Save without a path writes to the file named by the earlier SaveAs.
            cs.Save();
            Macro reread = new CustomizationSection(PathOf("change.cui")).FindMenuMacro("ID_Circle").macro;
            Assert.Equal("Circle 3P", reread.Name);
            Assert.Equal("^C^C_circle _3p", reread.Command);
            Assert.Equal("Circle through three points", reread.HelpString);
            Assert.Equal("c16.bmp", reread.SmallImage);
        }

        [Fact]
        public void CloneMenuMacroCopiesOrReusesASimilarMacro()
        {
            CustomizationSection source = BuildSample();
            CustomizationSection target = NewSection("TARGET");
            MacroGroup targetGroup = new MacroGroup("TargetMacros", target.MenuGroup);
            MenuMacro existing = targetGroup.CreateMenuMacro("Line", "^C^C_line", "ID_OwnLine");
            MenuMacro circle = source.FindMenuMacro("ID_Circle");

            // With false the circle macro is copied into the target section.
            MenuMacro copy = target.CloneMenuMacro(circle, false);
            // With true the target's own "Line" macro, which has the same name and command but the
            // id "ID_OwnLine", is handed back instead of a copy.
            MenuMacro reused = target.CloneMenuMacro(source.FindMenuMacro("ID_Line"), true);

            Assert.NotSame(circle, copy);
            Assert.Same(target, copy.CustomizationSection);
            Assert.Equal("^C^C_circle", copy.macro.Command);
            Assert.Same(existing, reused);
            CustomizationSection reopened = SaveAndReopen(target, "target.cui");
            // The copy keeps its element id through a save and reopen of the target.
            Assert.NotNull(reopened.FindMenuMacro(copy.ElementID));
        }

        [Fact]
        public void MovedAndRemovedMacrosKeepTheUidTableRight()
        {
            CustomizationSection cs = BuildSample();
            MacroGroup group = cs.MenuGroup.MacroGroups[0];
            MenuMacro line = cs.FindMenuMacro("ID_Line");

            // Moving the macro inside its own collection must not lose it from the id lookup used
            // by getMenuMacro.
            cs.MoveItems(group.MenuMacros, group.MenuMacros, null, new ArrayList { line });
            Assert.Same(line, cs.getMenuMacro("ID_Line"));

            // Removing the last macro of the group frees its id too.
            group.MenuMacros.Remove(cs.FindMenuMacro("ID_Circle"));
            group.MenuMacros.Remove(line);
            // Once both macros are gone, "ID_Line" can be given to a new macro and is returned
            // unchanged as its ElementID.
            Assert.Equal("ID_Line", group.CreateMenuMacro("Line", "^C^C_line", "ID_Line").ElementID);
        }

        [Fact]
        public void ResetDropsTheUserRevisionOfAnEarlierVersion()
        {
            // Installed macros (class A) with an installed and a user revision of version 17.2.
            Assert.True(BuildSample().SaveAs(PathOf("reset.cui")));
            XDocument doc = XDocument.Load(PathOf("reset.cui"));
            // The single macro group is marked as citizen class A.
            doc.Descendants("MacroGroup").Single().SetAttributeValue("Citizen", "A");
            // The last Macro element is ID_Circle, the second macro BuildSample creates; its copy,
            // placed right after it, gets a different command.
            XElement installed = doc.Descendants("Macro").Last();
            XElement user = new XElement(installed);
            installed.AddAfterSelf(user);
            user.Element("Command").Value = "^C^C_circle _2p";
            foreach (XElement macro in new[] { installed, user })
            {
                XElement rev = macro.Element("ModifiedRev");
                rev.SetAttributeValue("MajorVersion", 17);
                rev.SetAttributeValue("MinorVersion", 2);
                // Both copies get revision 17.2; the copy with a user version of 1 is the user
                // revision.
                rev.SetAttributeValue("UserVersion", macro == user ? 1 : 0);
            }
            doc.Save(PathOf("reset.cui"));
            MenuMacro circle = new CustomizationSection(PathOf("reset.cui")).FindMenuMacro("ID_Circle");
            // Opening the file yields the user revision's command.
            Assert.Equal("^C^C_circle _2p", circle.macro.Command);

            circle.ResetToDefault();

            // Reset brings back the command of the installed revision.
            Assert.Equal("^C^C_circle", circle.macro.Command);
        }

        [Fact]
        public void FileWithoutMacroGroupGetsOneNamedAfterItsMenuGroup()
        {
            Assert.True(NewSection("BARE").SaveAs(PathOf("bare.cui")));

            CustomizationSection cs = new CustomizationSection(PathOf("bare.cui"));

            // The saved file has no macro group, so opening it adds one named after the menu
            // group.
            Assert.Equal("BARE", cs.MenuGroup.MacroGroups[0].Name);
        }

        [Fact]
        public void MacroListsItsPropertiesIntoTheCallersBag()
        {
            RecordingBag bag = new RecordingBag();

            BuildSample().FindMenuMacro("ID_Line").FillPropertyBag(bag);

            // Members arrive in this order for a macro; the tooltip and tag values of BuildSample
            // do not add entries beyond these eight.
            Assert.Equal(new[] { "Name", "HelpString", "CLICommand", "Command", "Tags", "SmallImage", "LargeImage", "ElementID" }, bag.Members.ToArray());
            Assert.Equal("Line", bag.Values[0]);
        }

        static string LocalText(string key)
        {
            // The culture is fixed to en-US, so the expected text does not depend on the current
            // UI culture of the machine.
            return new System.Resources.ResourceManager("Autodesk.AutoCAD.Customization.LocalResources",
                typeof(CustomizationHostServices).Assembly).GetString(key, new System.Globalization.CultureInfo("en-US"));
        }

        /// <summary>A property bag as an editor hands one in: it records what it is given.</summary>
        class RecordingBag : IPropertyBag
        {
            /// <summary>
            /// Members and Values run in parallel: the value at an index belongs to the member at
            /// the same index.
            /// </summary>
            public readonly List<string> Members = new List<string>();
            public readonly List<object> Values = new List<object>();

            /// <summary>
            /// Unlike Bag, this records without checking the display name or the description.
            /// </summary>
            void Add(string member, object value) { Members.Add(member); Values.Add(value); }
            public void AddProperty(object obj, string memberName, string name, Type type, string category, string description, object defaultValue) { Add(memberName, defaultValue); }
            public void AddProperty(object obj, string memberName, string name, Type type, string category, string description, object defaultValue, bool readOnly) { Add(memberName, defaultValue); }
            public void AddProperty(object obj, string memberName, string name, Type type, string category, string description, object defaultValue, string typeEditor, PropertyConverters converter) { Add(memberName, defaultValue); }
            public void AddProperty(object obj, string memberName, string name, Type type, string category, string description, object defaultValue, string typeEditor, PropertyConverters converter, bool readOnly) { Add(memberName, defaultValue); }
            public void AddProperty(object obj, string memberName, string name, Type type, string category, string description, object defaultValue, string typeEditor, PropertyConverters converter, IValidator validator) { Add(memberName, defaultValue); }
        }
    }
}
