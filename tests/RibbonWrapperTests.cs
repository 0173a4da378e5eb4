/*
 * Checks the editor wrappers around single ribbon objects. Each test builds a ribbon object and
 * wraps it together with the menu group of a fresh section. It then drives the wrapper and reads
 * the ribbon object, macro or workspace back. Name setters go through AssertNameSetter, which
 * counts the section's Modified events while setting an unchanged, a new and a blank name.
 * Property listings go through Fill, which hands a Bag to FillPropertyBag and compares the joined
 * "member=value" string, so both the order and the values of the listed properties are checked.
 * Each test gets its section from SectionTest, which installs the host services first.
 */
using System;
using System.Collections.Generic;
using Autodesk.AutoCAD.Customization;
using Autodesk.AutoCAD.Ribbon;
using Autodesk.Windows;
using Xunit;

namespace Customization.Tests
{
    /// <summary>
    /// The wrappers an editor puts around single ribbon objects. Members that touch WPF-only types
    /// (orientation, visibility, bitmaps) cannot run under Mono and are left out.
    /// </summary>
    public class RibbonWrapperTests : SectionTest
    {
        /// <summary>Records "member=value" for each property; every property needs a name and a description.</summary>
        sealed class Bag : IPropertyBag
        {
            /// <summary>
            /// Entries in the order FillPropertyBag reports them; ToString joins them with single
            /// spaces, so expected strings fix the property order as well as the values.
            /// </summary>
            readonly List<string> _entries = new List<string>();

            /// <summary>
            /// Shared by every AddProperty overload; the five overloads ignore type, category,
            /// editor, converter, read-only flag and validator, so only member name, display name,
            /// description and value reach this method.
            /// </summary>
            void Add(string memberName, string name, string description, object value)
            {
                // The member name is the assertion message, so a failure names the property that
                // lacks a display name or a description.
                Assert.False(string.IsNullOrEmpty(name), memberName);
                Assert.False(string.IsNullOrEmpty(description), memberName);
                // Concatenation turns a null value into nothing, which is why expected strings
                // hold entries like "Description=" with nothing after the sign; booleans print as
                // "True" or "False".
                _entries.Add(memberName + "=" + value);
            }

            public void AddProperty(object obj, string memberName, string name, Type type, string category, string description, object defaultValue) { Add(memberName, name, description, defaultValue); }
            public void AddProperty(object obj, string memberName, string name, Type type, string category, string description, object defaultValue, bool readOnly) { Add(memberName, name, description, defaultValue); }
            public void AddProperty(object obj, string memberName, string name, Type type, string category, string description, object defaultValue, string typeEditor, PropertyConverters converter) { Add(memberName, name, description, defaultValue); }
            public void AddProperty(object obj, string memberName, string name, Type type, string category, string description, object defaultValue, string typeEditor, PropertyConverters converter, bool readOnly) { Add(memberName, name, description, defaultValue); }
            public void AddProperty(object obj, string memberName, string name, Type type, string category, string description, object defaultValue, string typeEditor, PropertyConverters converter, IValidator validator) { Add(memberName, name, description, defaultValue); }

            public override string ToString() { return string.Join(" ", _entries); }
        }

        /// <summary>
        /// Returns the empty string when the wrapper lists no property at all, as the plain
        /// RibbonItem wrapper does.
        /// </summary>
        static string Fill(CustomizationElement wrapper)
        {
            Bag bag = new Bag();
            wrapper.FillPropertyBag(bag);
            return bag.ToString();
        }

        /// <summary>
        /// An unchanged value revises nothing, a new one reaches the ribbon object and revises the
        /// element once (the section turns modified), a blank one is refused.
        /// </summary>
        static void AssertNameSetter(CustomizationSection cs, Action<string> set, Func<string> stored)
        {
            // Counts Modified events raised by the section while the three kinds of name are set.
            int revisions = 0;
            EventHandler count = delegate { revisions++; };
            // Removed again in the finally block, so a failing assertion does not leave the
            // counter attached to the section.
            cs.Modified += count;
            try
            {
                set(stored());
                // Writing back the value already stored must not count as a change.
                Assert.Equal(0, revisions);
                set("Renamed");
                Assert.Equal("Renamed", stored());
                // Exactly one Modified event per real change.
                Assert.Equal(1, revisions);
                // Empty and null are both refused with ArgumentOutOfRangeException, and the next
                // check shows the refused value did not overwrite "Renamed".
                Assert.Throws<ArgumentOutOfRangeException>(() => set(""));
                Assert.Throws<ArgumentOutOfRangeException>(() => set(null));
                Assert.Equal("Renamed", stored());
            }
            finally
            {
                cs.Modified -= count;
            }
        }

        [Fact]
        public void NameSettersChangeTheRibbonObjectRefuseBlanksAndRevise()
        {
            CustomizationSection cs = NewSection("WRAP");
            MenuGroup group = cs.MenuGroup;
            // Every object starts with a non-blank name, so the first step of AssertNameSetter,
            // which sets the stored value again, is not refused.
            RibbonPanelSource panel = new RibbonPanelSource { Name = "Panel", Title = "Draw" };
            RibbonRow row = new RibbonRow { Title = "Row" };
            RibbonCommandButton button = new RibbonCommandButton { Text = "Line" };
            RibbonDropDownButton dropDown = new RibbonDropDownButton { Text = "Arcs" };
            RibbonHwndControl control = new RibbonHwndControl { Name = "Layers" };
            RibbonRowPanel rowPanel = new RibbonRowPanel { Text = "Sub" };

            // Each wrapper writes a different member: the panel source's DisplayText goes to Title
            // and its Name to Name, the row to Title, the buttons and the row panel to Text, the
            // hwnd control to Name.
            CUIRibbonPanelSource panelWrapper = new CUIRibbonPanelSource(panel, group);
            AssertNameSetter(cs, v => panelWrapper.DisplayText = v, () => panel.Title);
            AssertNameSetter(cs, v => panelWrapper.Name = v, () => panel.Name);
            CUIRibbonRow rowWrapper = new CUIRibbonRow(row, group);
            AssertNameSetter(cs, v => rowWrapper.Name = v, () => row.Title);
            CUIRibbonCommandButton buttonWrapper = new CUIRibbonCommandButton(button, group);
            AssertNameSetter(cs, v => buttonWrapper.Name = v, () => button.Text);
            CUIRibbonDropDownButton dropDownWrapper = new CUIRibbonDropDownButton(dropDown, group);
            AssertNameSetter(cs, v => dropDownWrapper.Name = v, () => dropDown.Text);
            CUIRibbonHwndControl controlWrapper = new CUIRibbonHwndControl(control, group);
            AssertNameSetter(cs, v => controlWrapper.Name = v, () => control.Name);
            CUIRibbonRowPanel rowPanelWrapper = new CUIRibbonRowPanel(rowPanel, group);
            AssertNameSetter(cs, v => rowPanelWrapper.Name = v, () => rowPanel.Text);

            // A panel source without a name keeps none, whatever is set.
            CUIRibbonPanelSource unnamed = new CUIRibbonPanelSource(new RibbonPanelSource(), group);
            // Unlike the named wrappers above, this empty string is not refused with an exception.
            unnamed.Name = "";
            Assert.Null(unnamed.Name);
        }

        [Fact]
        public void WrappersFillTheirPropertyBags()
        {
            MenuGroup group = NewSection("WRAP").MenuGroup;
            RibbonPanelSource panelSource = new RibbonPanelSource { Id = "ID_Panel", Name = "Panel", Title = "Draw", Alias = "DR" };
            panelSource.Rows.Add(new RibbonRow());
            panelSource.Rows.Add(new RibbonRow());
            // Two rows are listed as Rows=2; the panel source has no description, so that entry is
            // empty.
            Assert.Equal("Name=Panel DisplayText=Draw Description= Rows=2 Aliases=DR ElementID=ID_Panel", Fill(new CUIRibbonPanelSource(panelSource, group)));
            Assert.Equal("Name=Row Description=Top ElementID=ID_Row", Fill(new CUIRibbonRow(new RibbonRow { Id = "ID_Row", Title = "Row", Description = "Top" }, group)));
            // A plain RibbonItem wrapper lists nothing, so the joined string is empty.
            Assert.Equal("", Fill(new CUIRibbonItem(new RibbonItem(), group)));
            Assert.Equal("Name=Layers ControlName=LayerCombo", Fill(new CUIRibbonHwndControl(new RibbonHwndControl { Name = "Layers", ControlName = "LayerCombo" }, group)));
            // The stretch control reports ControlName=RibbonItem and lists the item's ShowAsButton
            // flag as AlwaysCollapse.
            Assert.Equal("Name=Stretch ControlName=RibbonItem AlwaysCollapse=True", Fill(new CUIStretchControl(new RibbonItem { Name = "Stretch", ShowAsButton = true }, group)));

            RibbonRowPanel rowPanel = new RibbonRowPanel { Text = "Sub" };
            rowPanel.Rows.Add(new RibbonRow());
            CUIRibbonRowPanel rowPanelWrapper = new CUIRibbonRowPanel(rowPanel, group);
            // The row panel gets no id here, so the expected string takes ElementID from the
            // wrapper instead of a fixed value.
            Assert.Equal("Name=Sub Description= Rows=1 CollapseLargeImages=False ElementID=" + rowPanelWrapper.ElementID, Fill(rowPanelWrapper));

            // The coordinates are listed only while the panel floats.
            RibbonPanel panel = new RibbonPanel();
            CUIRibbonPanel panelWrapper = new CUIRibbonPanel(panel, group);
            // The same wrapper is filled twice; each Fill reads the panel again, so changes made
            // after wrapping show in the second listing.
            Assert.Equal("ResizeStyle=Default Show=True Orientation=docked", Fill(panelWrapper));
            panel.IsFloating = true;
            panel.InitialFloatingLocation = new System.Windows.Point(12.7, 30);
            // The fraction of the location is dropped in the listing: X 12.7 is listed as 12.
            Assert.Equal("ResizeStyle=Default Show=True Orientation=floating XCoordinate=12 YCoordinate=30", Fill(panelWrapper));

            Assert.Equal("SeparatorStyle=Spacer", Fill(new CUIRibbonSeparator(new RibbonSeparator { SeparatorStyle = RibbonSeparatorStyle.Spacer }, group)));
            RibbonWorkspace workspace = new RibbonWorkspace { ShowPanelTitleInHorizontalOrientation = true };
            // A true ShowPanelTitleInHorizontalOrientation on the workspace is listed as "yes".
            Assert.Equal("ShowPanelTitle=yes", Fill(new CUIWSRibbon(new RibbonContent(), group, workspace)));
        }

        [Fact]
        public void SettersChangeTheWrappedObject()
        {
            CustomizationSection cs = NewSection("WRAP");
            MenuGroup group = cs.MenuGroup;

            // A command button works on the macro its MenuMacroId names; without one, macro values read null.
            new MacroGroup("Macros", group).CreateMenuMacro("Line", "^C^C_line", "ID_Line");
            RibbonCommandButton button = new RibbonCommandButton { MenuMacroId = "ID_Line" };
            CUIRibbonCommandButton line = new CUIRibbonCommandButton(button, group);
            // The button does not serialize an image before its wrapper's setters are used.
            Assert.False(button.SerializeImage);
            // MacroCommand writes through to the macro in the section, which is why the check
            // reads it back with FindMenuMacro rather than from the button.
            line.MacroCommand = "^C^C_pline";
            line.Size = RibbonItemSize.Large;
            // ShowLabel maps to the button's ShowText.
            line.ShowLabel = false;
            Assert.Equal("^C^C_pline", cs.FindMenuMacro("ID_Line").macro.Command);
            Assert.Equal(RibbonItemSize.Large, button.Size);
            Assert.False(button.ShowText);
            // No macro has the id "ID_None", so setting CommandName neither throws nor takes
            // effect, and reading it gives null.
            CUIRibbonCommandButton orphan = new CUIRibbonCommandButton(new RibbonCommandButton { MenuMacroId = "ID_None" }, group);
            orphan.CommandName = "Lost";
            Assert.Null(orphan.CommandName);

            // A drop-down button keeps its images itself; "use recent command" is the opposite of synchronizing.
            RibbonDropDownButton dropDown = new RibbonDropDownButton { IsSynchronizedWithCurrentItem = true, ListStyle = RibbonDropDownListStyle.Gallery };
            CUIRibbonDropDownButton dropDownWrapper = new CUIRibbonDropDownButton(dropDown, group);
            // The image id is stored on the drop-down itself and read back through
            // ResourceImage.GetImageResourceId.
            dropDownWrapper.SmallImage = "arc16.bmp";
            dropDownWrapper.UseRecentCommand = true;
            // Unknown style names do not throw; afterwards ListStyle reads Icon although it was
            // Gallery, and ButtonStyle reads Expand.
            dropDownWrapper.FlyoutStyle = "no such style";
            dropDownWrapper.ButtonStyle = "no such style";
            Assert.Equal("arc16.bmp", ResourceImage.GetImageResourceId(dropDown));
            Assert.False(dropDown.IsSynchronizedWithCurrentItem);
            Assert.Equal(RibbonDropDownListStyle.Icon, dropDown.ListStyle);
            Assert.Equal(RibbonDropDownButtonStyle.Expand, dropDown.ButtonStyle);

            // Row panel, panel, gallery, stretch control, separator, panel source reference.
            RibbonRowPanel rowPanel = new RibbonRowPanel();
            // A new wrapper each time over the same row panel: true sets ResizeStyle to
            // CollapseLargeImages, false sets it to None.
            new CUIRibbonRowPanel(rowPanel, group).CollapseLargeImages = true;
            Assert.Equal(RibbonItemResizeStyle.CollapseLargeImages, rowPanel.ResizeStyle);
            new CUIRibbonRowPanel(rowPanel, group).CollapseLargeImages = false;
            Assert.Equal(RibbonItemResizeStyle.None, rowPanel.ResizeStyle);
            RibbonPanel panel = new RibbonPanel { InitialFloatingLocation = new System.Windows.Point(1, 2) };
            CUIRibbonPanel panelWrapper = new CUIRibbonPanel(panel, group);
            panelWrapper.Orientation = RibbonPanelOrient.floating;
            // Only X is replaced: the location (1, 2) becomes (40, 2).
            panelWrapper.XCoordinate = 40;
            // Show maps to IsVisibleInTab, and choosing the floating orientation sets IsFloating.
            panelWrapper.Show = false;
            Assert.Equal(new System.Windows.Point(40, 2), panel.InitialFloatingLocation);
            Assert.True(panel.IsFloating);
            Assert.False(panel.IsVisibleInTab);
            RibbonItem gallery = new RibbonItem();
            // The gallery mode is kept on the item and read back with
            // StyleComboItem.GetGalleryMode.
            new CUIRibbonGalleryControl(gallery, group).GalleryStyle = GalleryControlMode.Thumbnail;
            Assert.Equal(GalleryControlMode.Thumbnail, StyleComboItem.GetGalleryMode(gallery));
            RibbonItem stretch = new RibbonItem();
            new CUIStretchControl(stretch, group).AlwaysCollapse = true;
            Assert.True(stretch.ShowAsButton);
            RibbonSeparator separator = new RibbonSeparator();
            new CUIRibbonSeparator(separator, group).SeparatorStyle = RibbonSeparatorStyle.Spacer;
            Assert.Equal(RibbonSeparatorStyle.Spacer, separator.SeparatorStyle);
            RibbonPanelSource source = new RibbonPanelSource();
            // The reference wrapper hands out the very panel source the reference holds.
            Assert.Same(source, new CUIRibbonPanelSourceReference(new RibbonPanelSourceReference { PanelSource = source }, group).RibbonPanelSource);

            // Workspace ribbon: yes and no set the workspace flag, ignore leaves it as it is.
            RibbonWorkspace workspace = new RibbonWorkspace();
            CUIWSRibbon wsRibbon = new CUIWSRibbon(new RibbonContent(), group, workspace);
            wsRibbon.ShowPanelTitle = YesNoIgnoreToggle.yes;
            Assert.True(workspace.ShowPanelTitleInHorizontalOrientation);
            wsRibbon.ShowPanelTitle = YesNoIgnoreToggle.ignore;
            Assert.True(workspace.ShowPanelTitleInHorizontalOrientation);
            // After ignore, the getter reads ignore although the flag is still true, so the
            // wrapper does not derive the toggle from the flag alone.
            Assert.Equal(YesNoIgnoreToggle.ignore, wsRibbon.ShowPanelTitle);
        }
    }
}
