/*
 * Checks that button groups keep their contents through a save and reopen. AUX groups are expected
 * to land in MouseButtons and BUTTONS groups in DigitizerButtons, each with its macros, items
 * without a macro and blank lines. Cloning a group is expected to take the next alias number of
 * its kind.
 */
using System.Collections.Specialized;
using System.Linq;
using System.Xml.Linq;
using Autodesk.AutoCAD.Customization;
using Xunit;

namespace Customization.Tests
{
    /// <summary>Mouse and digitizer button groups.</summary>
    public class ButtonTests : SectionTest
    {
        [Fact]
        public void MouseAndDigitizerButtonsSurviveSaveAndReopen()
        {
            CustomizationSection cs = NewSection("BUTTONS");
            MacroGroup macros = new MacroGroup("ButtonMacros", cs.MenuGroup);
            MenuMacro pick = macros.CreateMenuMacro("Pick", ";", "ID_Pick");
            MenuMacro osnap = macros.CreateMenuMacro("Osnap", "$P0=SNAP $p0=*", "ID_Osnap");

            ButtonGroup aux1 = new ButtonGroup(cs.MenuGroup, new StringCollection { "ALTERNATE AUX1" }, BUTTONPREFIX.AUX);
            new ButtonItem(aux1, pick);
            new ButtonItem(aux1);
            // Blanking the third item is expected to drop its Osnap macro: both AUX groups later
            // read ID_Pick, null, null, and their third item is a blank line.
            cs.BlankButtonItem(new ButtonItem(aux1, osnap));
            ButtonGroup buttons1 = new ButtonGroup(cs.MenuGroup, new StringCollection { "ALTERNATE BUTTONS1" }, BUTTONPREFIX.BUTTONS);
            new ButtonItem(buttons1, osnap);

            // A copy takes the next free number of its kind and copies the items.
            ContainerCloneAction action = ContainerCloneAction.Rename;
            ButtonGroup aux2 = (ButtonGroup)cs.MenuGroup.MouseButtons.Clone(aux1, null, ref action);
            Assert.Equal("ALTERNATE AUX2", aux2.Aliases[0]);

            CustomizationSection reopened = SaveAndReopen(cs, "buttons.cui");
            MouseButtonGroupCollection mouse = reopened.MenuGroup.MouseButtons;
            DigitizerButtonGroupCollection digitizer = reopened.MenuGroup.DigitizerButtons;

            Assert.Equal(2, mouse.Count);
            Assert.Equal(aux1.ElementID, mouse.GetGroupByNumber(1).ElementID);
            // The clone is looked up by a lower-case alias, so alias lookup is expected to ignore
            // case; the clone must carry the same three items as AUX1.
            foreach (ButtonGroup group in new[] { mouse.GetGroupByNumber(1), mouse.GetGroupByAlias("alternate aux2") })
            {
                Assert.Equal(new[] { "ID_Pick", null, null }, group.ButtonItems.Cast<ButtonItem>().Select(b => b.MacroID));
                Assert.True(group.ButtonItems[2].BlankLine);
            }
            Assert.Single(digitizer);
            Assert.Equal("ID_Osnap", digitizer.GetGroupByNumber(1).ButtonItems[0].MacroID);
            // With one BUTTONS group present, the next free digitizer alias is expected to be
            // number 2.
            Assert.Equal("ALTERNATE BUTTONS2", digitizer.NextAlias());

            // Reads the written XML directly: the digitizer root must hold the BUTTONS1 group
            // under its alias.
            XElement root = XDocument.Load(PathOf("buttons.cui")).Descendants("DigitizerButtonRoot").Single();
            Assert.Equal("ALTERNATE BUTTONS1", root.Element("ButtonGroup").Element("Alias").Value);
        }
    }
}
