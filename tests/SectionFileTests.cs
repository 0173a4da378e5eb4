using System.IO;
using Autodesk.AutoCAD.Customization;
using Xunit;

namespace Customization.Tests
{
    /// <summary>Opening, creating, changing and saving a customization file.</summary>
    public class SectionFileTests : SectionTest
    {
        CustomizationSection BuildSample()
        {
            CustomizationSection cs = NewSection("SAMPLE");
            MacroGroup group = new MacroGroup("SampleMacros", cs.MenuGroup);
            MenuMacro line = group.CreateMenuMacro("Line", "^C^C_line", "ID_Line", "Draws a line", MacroType.Draw, "line16.bmp", "line32.bmp", null);
            line.macro.ToolTip.CommandName = "LINE";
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
            Assert.NotNull(line);
            Assert.Equal("Line", line.macro.Name);
            Assert.Equal("^C^C_line", line.macro.Command);
            Assert.Equal("Draws a line", line.macro.HelpString);
            Assert.Equal(MacroType.Draw, line.macro.type);
            Assert.Equal("line16.bmp", line.macro.SmallImage);
            Assert.Equal("line32.bmp", line.macro.LargeImage);
            Assert.Equal("LINE", line.macro.ToolTip.CommandName);
            Assert.Equal("draw", line.macro.Tags[0]);
            Assert.Same(line, reopened.LookupElement("ID_Line"));
            Assert.Equal("SampleMacros", reopened.MenuGroup.MacroGroups[0].Name);
        }
    }
}
