/*
 * Feeds menu-source files to the CustomizationSection constructor and checks the customization it
 * builds. One test uses a sample file copied from the data folder; the others write small sources
 * line by line into the test folder. The checks cover how each MNU section maps onto menus,
 * toolbars, buttons and shortcuts, and how help strings reach items through their tags. They also
 * cover the .cui written beside the source and how a group is named without ***MENUGROUP. Warnings
 * are expected in the host's messages with their line numbers, and missing or unreadable sources
 * are expected to throw.
 */
using System;
using System.IO;
using Autodesk.AutoCAD.Customization;
using Xunit;

namespace Customization.Tests
{
    /// <summary>Converting a menu source (.mnu / .mns) into a customization file.</summary>
    public class MenuSourceTests : SectionTest
    {
        /// <summary>
        /// Copies sample.mnu from data/mnu under the test's base directory into the test folder and
        /// returns the copy's path; the converted sample.cui is then expected in that same folder.
        /// </summary>
        string CopySample()
        {
            string target = PathOf("sample.mnu");
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data", "mnu", "sample.mnu"), target);
            return target;
        }

        /// <summary>
        /// Writes each argument as one line of the named file in the test folder and returns its
        /// full path.
        /// </summary>
        string WriteSource(string name, params string[] lines)
        {
            File.WriteAllLines(PathOf(name), lines);
            return PathOf(name);
        }

        [Fact]
        public void MenuSourceConvertsIntoEverySectionAndIsSavedAsCui()
        {
            CustomizationSection cs = new CustomizationSection(CopySample());

            // Construction is expected to convert at once: the section's file name is the source's
            // with a .cui extension, and that file already exists.
            Assert.Equal(PathOf("sample.cui"), cs.CUIFileName);
            Assert.True(File.Exists(PathOf("sample.cui")));
            MenuGroup group = cs.MenuGroup;
            Assert.Equal("SAMPLE", group.Name);
            Assert.Equal("SAMPLEMacros", group.MacroGroups[0].Name);

            // Pull-down menu with a grayed item, a separator and a submenu; help strings reach the
            // macros through their tags.
            PopMenu file = group.PopMenus.FindPopWithAlias("POP1");
            // Names are expected to keep the "~" grayed marker and the "&" mnemonic as they appear
            // in the label.
            Assert.Equal("&File", file.Name);
            PopMenuItem open = (PopMenuItem)file.PopMenuItems[0];
            Assert.Equal("~&Open", open.Name);
            Assert.Equal("^C^C_open", open.MenuMacroReference.macro.Command);
            Assert.Equal("Opens a drawing: OPEN", open.MenuMacroReference.macro.HelpString);
            // The third item of File is a reference rather than an item; its MenuReference must
            // resolve through LookupElement to the submenu.
            PopMenuRef recent = Assert.IsType<PopMenuRef>(file.PopMenuItems[2]);
            Assert.Equal("Recent &Files", ((PopMenu)cs.LookupElement(recent.MenuReference)).Name);

            // Mouse and digitizer buttons, image, screen and tablet menus.
            Assert.Equal(2, group.DigitizerButtons[0].ButtonItems.Count);
            Assert.Equal(";", group.DigitizerButtons[0].ButtonItems[0].MenuMacroReference.macro.Command);
            Assert.Equal("^C^C", group.MouseButtons[0].ButtonItems[0].MenuMacroReference.macro.Command);
            ImageMenu image = (ImageMenu)group.ImageMenus[0];
            Assert.Equal("Select Spline Type", image.DialogTitle);
            ImageMenuItem quadratic = (ImageMenuItem)image.ImageMenuItems[0];
            Assert.Equal("acad", quadratic.SlideLibrary);
            Assert.Equal("pspline", quadratic.SlideName);
            // ScreenMenus[1] is expected to carry the start line given on its header (3); the
            // first screen menu's second item is a blank line.
            ScreenMenu assist = (ScreenMenu)group.ScreenMenus[1];
            Assert.Equal(3, assist.StartLine);
            Assert.True(((ScreenMenuItem)((ScreenMenu)group.ScreenMenus[0]).ScreenMenuItems[1]).BlankLine);
            TabletMenu tablet = (TabletMenu)group.TabletMenus[0];
            Assert.Equal("^C^C_arc", ((TabletMenuItem)tablet.TabletMenuItems[0]).MenuMacroReference.macro.Command);

            // Toolbars with a button, a separator, a flyout to another toolbar and a control.
            Toolbar draw = group.Toolbars.FindToolbarWithName("Draw");
            // Draw is expected to be docked left and to hold, in order, a button, a separator, a
            // flyout and a layer control.
            Assert.Equal(ToolbarOrient.left, draw.ToolbarOrient);
            Assert.Equal(4, draw.ToolbarItems.Count);
            ToolbarButton line = (ToolbarButton)draw.ToolbarItems[0];
            Assert.Equal("Draws a line: LINE", cs.getMacroForToolbarButton(line).HelpString);
            Assert.True(((ToolbarButton)draw.ToolbarItems[1]).IsSeparator);
            ToolbarFlyout flyout = (ToolbarFlyout)draw.ToolbarItems[2];
            // The flyout names its target as "group.alias", and that alias must find the same
            // toolbar object as the name "Zoom".
            Assert.Equal("SAMPLE.TB_ZOOM", flyout.ToolbarReference);
            Assert.Same(group.Toolbars.FindToolbarWithName("Zoom"), group.Toolbars.FindToolbarWithAlias(flyout.ToolbarReference));
            Assert.Equal(ControlType.LayerControl, ((ToolbarControl)draw.ToolbarItems[3]).ControlType);

            // Shortcuts with modifiers, with a virtual key, and by tag.
            Assert.Equal(3, group.Accelerators.Count);

            // A label id in the source becomes the string id of the macro's name.
            Assert.Equal("Close", cs.FindMenuMacro("ID_Close").macro.Name);
            // The label id is expected to appear in the written XML as the UID of the macro's Name
            // element.
            Assert.Contains("UID=\"LBL_Close\">Close</Name>", File.ReadAllText(PathOf("sample.cui")));

            // Opens the written .cui as a fresh section to check that group name, menu count,
            // shortcuts and toolbar items survive.
            CustomizationSection reopened = new CustomizationSection(PathOf("sample.cui"));
            Assert.Equal("SAMPLE", reopened.MenuGroup.Name);
            Assert.Equal(group.PopMenus.Count, reopened.MenuGroup.PopMenus.Count);
            Assert.Equal(3, reopened.MenuGroup.Accelerators.Count);
            Assert.Equal(4, reopened.MenuGroup.Toolbars.FindToolbarWithName("Draw").ToolbarItems.Count);
        }

        [Fact]
        public void SourceWithoutMenuGroupIsNamedAfterTheFile()
        {
            // Without ***MENUGROUP the group takes the file name without extension in upper case
            // ("extras.mns" gives EXTRAS), and the first item under **X names the pull-down.
            CustomizationSection cs = new CustomizationSection(WriteSource("extras.mns", "***POP1", "**X", "[Extras]", "[Go]^C^C_go"));

            Assert.Equal("EXTRAS", cs.MenuGroup.Name);
            Assert.Equal("Extras", cs.MenuGroup.PopMenus[0].Name);
        }

        [Fact]
        public void ConvertedMenusTakeTheirMnemonicsMacroTypeStartLinesAndHelpStrings()
        {
            // In POP1 the first item under **P names the menu; "->" opens the Arc submenu and "<-"
            // closes it, so Arc becomes PopMenus[1] holding Save As. The Zoom toolbar holds the
            // flyout as its first item. **SHOPS 3 gives a start line, and the help strings match
            // ID_MnDraw, ID_MnArc and ID_Fly by tag.
            MenuGroup group = new CustomizationSection(WriteSource("conv.mnu",
                "***MENUGROUP=CONV",
                "***POP1",
                "**P",
                "ID_MnDraw [Draw]",
                "ID_Line   [/LLine]^C^C_line",
                "ID_MnArc  [->/AArc]",
                "          [<-/SSave As]^C^C_saveas",
                "***TOOLBARS",
                "**TB",
                "[_Toolbar(\"Zoom\", _Floating, _Show, 0, 0, 1)]",
                "ID_Fly [_Flyout(\"Zoom\", Z16, Z32, _OtherIcon, CONV.TB)]",
                "***SCREEN",
                "**SHOPS 3",
                "[A]^C^C_a",
                "**SHOPS2",
                "[B]^C^C_b",
                "***HELPSTRINGS",
                "ID_MnDraw [The draw menu]",
                "ID_MnArc  [The arc menu]",
                "ID_Fly    [Zooms]")).MenuGroup;

            // "/x" marks the first x of the label; a menu named after a macro type gives its items that type.
            PopMenu draw = group.PopMenus[0];
            PopMenu arc = group.PopMenus[1];
            PopMenuItem line = (PopMenuItem)draw.PopMenuItems[0];
            Assert.Equal("&Line", line.Name);
            Assert.Equal("&Arc", arc.Name);
            Assert.Equal("&Save As", ((PopMenuItem)arc.PopMenuItems[0]).Name);
            Assert.Equal(MacroType.Draw, line.MenuMacroReference.macro.type);

            // Help strings reach menus and flyouts through their tags; a screen submenu without a start line starts at 1.
            Assert.Equal("The draw menu", draw.Description);
            Assert.Equal("The arc menu", arc.Description);
            Assert.Equal("Zooms", ((ToolbarFlyout)group.Toolbars.FindToolbarWithName("Zoom").ToolbarItems[0]).Description);
            // ScreenMenus[1] comes from "**SHOPS2", written without a space, so it has no start
            // line.
            Assert.Equal(1, ((ScreenMenu)group.ScreenMenus[1]).StartLine);
        }

        [Fact]
        public void ConversionWarningsNameTheirLine()
        {
            new CustomizationSection(WriteSource("warn.mnu",
                "***MENUGROUP=",
                "***TOOLBARS",
                "**TB",
                "[_Button(\"Line\", \"a\", \"b\")]^C^C_line",
                "***ACCELERATORS",
                "[\"S\"]^C^C_save",
                "***POP1",
                "**P",
                "[Menu]",
                "[]^C^C_nolabel",
                "***MENUGROUP=AGAIN"));

            // A conversion that fails writes what failed, and leaves its source as it was.
            new CustomizationSection(WriteSource("fail.mnu", "***POP1", "**P", "[--]"));
            Assert.Equal(new[] { "***POP1", "**P", "[--]" }, File.ReadAllLines(PathOf("fail.mnu")));

            // Every host message must end with a newline. The messages are joined with "|" so
            // WarningFor can split them again, which keeps each piece one message as long as no
            // message contains "|".
            Assert.All(Host.Messages, message => Assert.EndsWith("\n", message));
            string messages = string.Join("|", Host.Messages);
            Assert.Contains("ArgumentOutOfRangeException", messages);
            // WarningFor returns the message with its reason text removed, so what remains holds
            // the file name and the line number checked here.
            Assert.Contains("1", WarningFor(messages, "CSTW_Conv_Warning_NoMenuGroupName"));
            Assert.Contains("4", WarningFor(messages, "CSTW_Conv_Warning_ToolbarDef"));
            Assert.Contains("6", WarningFor(messages, "CSTW_Conv_Warning_NoModifier"));
            Assert.Contains("10", WarningFor(messages, "CSTW_Conv_Warning_NoMenuLabel"));
            Assert.Contains("11", WarningFor(messages, "CSTW_Conv_Warning_TooManyMenuGroups"));
        }

        [Fact]
        public void MissingOrUnreadableSourceIsReported()
        {
            Assert.Throws<FileNotFoundException>(() => new CustomizationSection(PathOf("missing.mnu")));

            // A file that exists but fails to read (process memory at offset 0 gives an I/O error).
            System.Diagnostics.Process.Start("ln", "-s /proc/self/mem " + PathOf("unreadable.mnu")).WaitForExit();
            Assert.Throws<FileOpenException>(() => new CustomizationSection(PathOf("unreadable.mnu")));
        }

        /// <summary>
        /// Loads the en-US text for reasonKey from the Customization assembly's LocalResources.
        /// Returns the first message that contains it, with that text removed. When no message
        /// matches, it fails the test and names the key and all messages.
        /// </summary>
        static string WarningFor(string messages, string reasonKey)
        {
            string reason = new System.Resources.ResourceManager("Autodesk.AutoCAD.Customization.LocalResources",
                typeof(CustomizationHostServices).Assembly).GetString(reasonKey, new System.Globalization.CultureInfo("en-US"));
            foreach (string message in messages.Split('|'))
            {
                if (message.Contains(reason))
                {
                    return message.Replace(reason, "");
                }
            }
            throw new Xunit.Sdk.XunitException("no warning " + reasonKey + " in " + messages);
        }
    }
}
