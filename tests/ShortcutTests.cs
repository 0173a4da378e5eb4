/*
 * Checks that keyboard shortcuts, temporary overrides and double-click actions, each built on a
 * macro of a menu group, come back from SaveAndReopen with their keys, names, descriptions and
 * macro IDs. Each test builds its elements in a fresh section from NewSection. It then either
 * reads them from the section SaveAndReopen returns or changes a macro's ElementID and expects
 * every dependent MacroID to follow. getListRefMacro exposes the macro-reference index, and the
 * tests expect adding and removing elements to keep that index in step.
 */
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using Autodesk.AutoCAD.Customization;
using Xunit;

namespace Customization.Tests
{
    /// <summary>Keyboard shortcuts, temporary overrides and double-click actions of a menu group.</summary>
    public class ShortcutTests : SectionTest
    {
        [Fact]
        public void ShortcutsKeepTheirKeysAndMacros()
        {
            CustomizationSection cs = NewSection("KEYS");
            MacroGroup group = new MacroGroup("KeyMacros", cs.MenuGroup);
            MenuMacro save = group.CreateMenuMacro("Save", "^C^C_qsave", "ID_Save");
            MenuMacro help = group.CreateMenuMacro("Help", "'_help", "ID_Help");
            // CTRL with the plain character S is stored as an accelerator character, not a virtual
            // key, because the fourth argument is false.
            new MenuAccelerator(save, "CTRL", "S", false, cs.MenuGroup);
            new MenuAccelerator(help, "SHIFT+CTRL", "F1", true, cs.MenuGroup);
            // An empty modifier string gives a shortcut made of the key alone, so ShortcutKey
            // reads F2 with no plus sign in front.
            new MenuAccelerator(help, "", "F2", true, cs.MenuGroup);

            CustomizationSection reopened = SaveAndReopen(cs, "keys.cui");

            AcceleratorCollection accelerators = reopened.MenuGroup.Accelerators;
            // The accelerators come back in creation order, so index 0 is CTRL+S, 1 is
            // SHIFT+CTRL+F1 and 2 is F2.
            Assert.Equal(3, accelerators.Count);
            MenuAccelerator ctrlS = (MenuAccelerator)accelerators[0];
            Assert.Equal("ID_Save", ctrlS.MacroID);
            Assert.Equal("Save", ctrlS.ShortcutName());
            // ShortcutKey joins the modifiers and the key with a plus, so CTRL and S give CTRL+S,
            // and ShortcutName returns the name of the macro the shortcut points at.
            Assert.Equal("CTRL+S", ctrlS.ShortcutKey());
            Assert.Equal("S", ctrlS.KeyCombo.AcceleratorCharacter);
            Assert.False(ctrlS.KeyCombo.bUseVirtual);

            // A virtual key is kept as such, with and without modifiers.
            MenuAccelerator shiftCtrlF1 = (MenuAccelerator)accelerators[1];
            Assert.Equal("ID_Help", shiftCtrlF1.MacroID);
            Assert.Equal("SHIFT+CTRL+F1", shiftCtrlF1.ShortcutKey());
            Assert.True(shiftCtrlF1.KeyCombo.bUseVirtual);
            Assert.Equal("F1", shiftCtrlF1.KeyCombo.VirtualCharacter);
            // With bUseVirtual set, the key goes to VirtualCharacter and AcceleratorCharacter
            // stays null, the reverse of the CTRL+S case above.
            Assert.Null(shiftCtrlF1.KeyCombo.AcceleratorCharacter);
            Assert.Equal("F2", ((MenuAccelerator)accelerators[2]).ShortcutKey());
            // LookupElement must return the very instance held in the collection, so the reopened
            // section indexes loaded shortcuts by their ElementID.
            Assert.Same(ctrlS, reopened.LookupElement(ctrlS.ElementID));
        }

        [Fact]
        public void TemporaryOverridesKeepTheirKeyAndBothMacros()
        {
            CustomizationSection cs = NewSection("OVERRIDES");
            MacroGroup group = new MacroGroup("OverrideMacros", cs.MenuGroup);
            MenuMacro down = group.CreateMenuMacro("Ortho On", "^P'_.orthomode 1", "ID_OrthoDown");
            MenuMacro up = group.CreateMenuMacro("Ortho Off", "^P'_.orthomode 0", "ID_OrthoUp");
            // The second override has a null description and a null up macro, to check that an
            // empty slot survives the round trip.
            new TemporaryOverride(cs.MenuGroup, "Ortho", "Ortho while held", "SHIFT", down, up);
            new TemporaryOverride(cs.MenuGroup, "Snap", null, "SHIFT+A", down, null);

            CustomizationSection reopened = SaveAndReopen(cs, "overrides.cui");

            TemporaryOverrideCollection overrides = reopened.MenuGroup.TemporaryOverrides;
            Assert.Equal(2, overrides.Count);
            TemporaryOverride ortho = (TemporaryOverride)overrides[0];
            Assert.Equal("Ortho", ortho.Name);
            Assert.Equal("Ortho while held", ortho.Description);
            Assert.Equal("SHIFT", ortho.Key.Code);
            // The key state follows the argument slot: the fifth constructor argument becomes
            // DownOverride with KeyState Down, and the sixth becomes UpOverride with KeyState Up.
            Assert.Equal(OverrideKeyState.Down, ortho.DownOverride.KeyState);
            Assert.Equal("ID_OrthoDown", ortho.DownOverride.MacroID);
            Assert.Equal(OverrideKeyState.Up, ortho.UpOverride.KeyState);
            Assert.Equal("ID_OrthoUp", ortho.UpOverride.MacroID);
            TemporaryOverride snap = (TemporaryOverride)overrides[1];
            Assert.Equal("SHIFT+A", snap.ShortcutKey());
            // UpOverride is still an object after reopening, with only its MacroID null, because
            // the test reads MacroID from it directly.
            Assert.Null(snap.UpOverride.MacroID);
        }

        [Fact]
        public void DoubleClickActionsKeepTheirObjectAndMacro()
        {
            CustomizationSection cs = NewSection("DBLCLICK");
            MacroGroup group = new MacroGroup("ClickMacros", cs.MenuGroup);
            MenuMacro edit = group.CreateMenuMacro("Edit Polyline", "^C^C_pedit", "ID_Pedit");
            DoubleClickAction action = new DoubleClickAction(cs.MenuGroup, "Polyline", "Edits the polyline", "polyline", edit);
            List<string> oldNames = new List<string>();
            // The handler collects the DXF name that each change replaces, so the list shows the
            // stored value before the assignment below.
            cs.MenuGroup.DoubleClickDxfNameChanged += (sender, e) => oldNames.Add(e.OldDoubleClickDxfName);
            action.DxfName = "lwpolyline";
            // DxfName is held in upper case: the constructor's polyline is reported as POLYLINE
            // when replaced, and lwpolyline reads back as LWPOLYLINE after reopening.
            Assert.Equal(new[] { "POLYLINE" }, oldNames);

            CustomizationSection reopened = SaveAndReopen(cs, "dblclick.cui");

            DoubleClickAction read = (DoubleClickAction)reopened.MenuGroup.DoubleClickActions[0];
            Assert.Equal("Polyline", read.Name);
            Assert.Equal("Edits the polyline", read.Description);
            Assert.Equal("LWPOLYLINE", read.DxfName);
            Assert.Equal("ID_Pedit", read.DoubleClickCmd.MacroID);
            // The loaded command is in the macro-reference index, so it follows a new macro UID.
            reopened.FindMenuMacro("ID_Pedit").ElementID = "ID_Pedit2";
            Assert.Equal("ID_Pedit2", read.DoubleClickCmd.MacroID);
        }

        [Fact]
        public void ShortcutsAndDoubleClickActionsBuiltInCodeFollowANewMacroId()
        {
            CustomizationSection cs = NewSection("REFS");
            MenuMacro erase = new MacroGroup("RefMacros", cs.MenuGroup).CreateMenuMacro("Erase", "^C^C_erase", "ID_Erase");
            MenuAccelerator ctrlK = new MenuAccelerator(erase, "CTRL", "K", false, cs.MenuGroup);
            DoubleClickAction action = new DoubleClickAction(cs.MenuGroup, "Erase", null, "line", erase);
            // This constructor copies an existing action, and the copy's command must be
            // registered in its own right, since its MacroID is expected to follow the rename too.
            DoubleClickAction copied = new DoubleClickAction(cs.MenuGroup, action);

            // Renaming the macro is the only step, yet all three MacroID values, one shortcut and
            // two double-click commands, must then read ID_Erase2.
            erase.ElementID = "ID_Erase2";

            Assert.Equal(new[] { "ID_Erase2", "ID_Erase2", "ID_Erase2" },
                new[] { ctrlK.MacroID, action.DoubleClickCmd.MacroID, copied.DoubleClickCmd.MacroID });
        }

        [Fact]
        public void RemovedShortcutsAndDoubleClickActionsLeaveTheMacroReferences()
        {
            CustomizationSection cs = NewSection("REFS");
            MenuMacro erase = new MacroGroup("RefMacros", cs.MenuGroup).CreateMenuMacro("Erase", "^C^C_erase", "ID_Erase");
            new MenuAccelerator(erase, "CTRL", "K", false, cs.MenuGroup);
            DoubleClickAction action = new DoubleClickAction(cs.MenuGroup, "Erase", null, "line", erase);
            // One shortcut and one double-click command both point at ID_Erase, so the index holds
            // two entries.
            Assert.Equal(2, cs.getListRefMacro("ID_Erase").Count);

            cs.MenuGroup.Accelerators.RemoveAt(0);
            // Removing through the collection must also drop that element's index entry, and the
            // remaining entry is the action's DoubleClickCmd object itself.
            Assert.Equal(new object[] { action.DoubleClickCmd }, cs.getListRefMacro("ID_Erase").Cast<object>());
            cs.MenuGroup.DoubleClickActions.RemoveAt(0);
            Assert.Empty(cs.getListRefMacro("ID_Erase"));
        }

        [Fact]
        public void AReopenedDoubleClickActionKeepsItsStringIds()
        {
            CustomizationSection cs = NewSection("DBLCLICK");
            MenuMacro edit = new MacroGroup("ClickMacros", cs.MenuGroup).CreateMenuMacro("Edit", "^C^C_pedit", "ID_Pedit");
            new DoubleClickAction(cs.MenuGroup, "Polyline", "Edits the polyline", "polyline", edit);

            CustomizationSection reopened = SaveAndReopen(cs, "dblclick.cui");
            // An override added after reopening brings its own name and description, so the next
            // save must write new string IDs alongside the ones that were loaded.
            new TemporaryOverride(reopened.MenuGroup, "Ortho", "Ortho while held", "SHIFT", reopened.FindMenuMacro("ID_Pedit"), null);
            Assert.True(reopened.Save());

            // The macro's name, the action's name and description, the override's name and description.
            string[] ids = XDocument.Load(PathOf("dblclick.cui")).Descendants()
                .Select(e => (string)e.Attribute("UID")).Where(id => id != null && id.StartsWith("XLS_")).ToArray();
            // Five IDs with five distinct values means the reopened macro and action kept their
            // loaded IDs, and the new override got fresh ones that clash with none of them.
            Assert.Equal(5, ids.Distinct().Count());
            Assert.Equal(5, ids.Length);
        }
    }
}
