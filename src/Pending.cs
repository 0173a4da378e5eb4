// Placeholders for classes owned by later issues: only the members their callers use, with
// bodies that throw until each issue moves its classes into real files (the reader placeholders
// skip their element instead, so that a saved file can be opened again meanwhile). Delete with
// the last.
using System;
using System.Collections;
using System.Collections.Specialized;

namespace Autodesk.AutoCAD.Customization
{
    // ---- issue 4: toolbars and dashboard panels ----

    public class Toolbar : CustomizationElement, ICustomizationContainer
    {
        internal Toolbar() : base(null) { throw new NotImplementedException(); }
        internal Toolbar(bool isToolPanel) : base(null) { throw new NotImplementedException(); }
        internal Toolbar(bool isToolPanel, MenuGroup parent) : base(parent) { throw new NotImplementedException(); }
        public Toolbar(MenuGroup parent) : base(parent) { throw new NotImplementedException(); }
        public Toolbar(string name, MenuGroup parent, int index) : base(parent) { throw new NotImplementedException(); }
        public Toolbar(Toolbar source, MenuGroup parent, int index) : base(parent) { throw new NotImplementedException(); }
        public Toolbar(string name, string description, string tag, StringCollection aliases, bool visible, ToolbarOrient orient, int x, int y, int rows, MenuGroup parent) : base(parent) { throw new NotImplementedException(); }
        public new MenuGroup Parent { get { throw new NotImplementedException(); } set { throw new NotImplementedException(); } }
        public string Name { get { throw new NotImplementedException(); } set { throw new NotImplementedException(); } }
        public string Description { get { throw new NotImplementedException(); } set { throw new NotImplementedException(); } }
        public AliasCollection Aliases { get { throw new NotImplementedException(); } }
        public ToolbarItemCollection ToolbarItems { get { throw new NotImplementedException(); } }
        public ToolbarOrient ToolbarOrient { get { throw new NotImplementedException(); } set { throw new NotImplementedException(); } }
        public ToolbarVisible ToolbarVisible { get { throw new NotImplementedException(); } set { throw new NotImplementedException(); } }
        public int XCoordinate { get { throw new NotImplementedException(); } set { throw new NotImplementedException(); } }
        public int YCoordinate { get { throw new NotImplementedException(); } set { throw new NotImplementedException(); } }
        public int Rows { get { throw new NotImplementedException(); } set { throw new NotImplementedException(); } }
        internal XlateString SerializedName { get { throw new NotImplementedException(); } set { throw new NotImplementedException(); } }
        internal XlateString SerializedDescription { get { throw new NotImplementedException(); } set { throw new NotImplementedException(); } }
        internal void FindImages(StringCollection images) { throw new NotImplementedException(); }
        public CustomizationCollection ContainerCollection { get { throw new NotImplementedException(); } }
    }

    public abstract class ToolbarItemBase : CustomizationElement
    {
        protected ToolbarItemBase(ElementBase parent) : base(parent) { throw new NotImplementedException(); }
    }

    public class ToolbarButton : ToolbarItemBase
    {
        internal ToolbarButton() : base(null) { throw new NotImplementedException(); }
        public ToolbarButton(Toolbar parent) : base(parent) { throw new NotImplementedException(); }
        public ToolbarButton(Toolbar parent, int index) : base(parent) { throw new NotImplementedException(); }
        public ToolbarButton(string macroId, string name, Toolbar parent, int index) : base(parent) { throw new NotImplementedException(); }
        public ToolbarButton(ToolbarButton source, Toolbar parent, int index) : base(parent) { throw new NotImplementedException(); }
        public string MacroID { get { throw new NotImplementedException(); } set { throw new NotImplementedException(); } }
        public string Name { set { throw new NotImplementedException(); } }
        public bool IsSeparator { get { throw new NotImplementedException(); } }
        public bool DrawSeparator { get { throw new NotImplementedException(); } set { throw new NotImplementedException(); } }
        public bool IsRowBreak { get { throw new NotImplementedException(); } set { throw new NotImplementedException(); } }
        public string Loader { get { throw new NotImplementedException(); } set { throw new NotImplementedException(); } }
        internal XlateString SerializedName { get { throw new NotImplementedException(); } set { throw new NotImplementedException(); } }
    }

    public class ToolbarFlyout : ToolbarItemBase
    {
        internal ToolbarFlyout() : base(null) { throw new NotImplementedException(); }
        public ToolbarFlyout(string name, string smallImage, string largeImage, string menuGroup, string toolbarReference, bool useOwnIcon, Toolbar parent, int index) : base(parent) { throw new NotImplementedException(); }
        public ToolbarFlyout(ToolbarFlyout source, Toolbar parent, int index) : base(parent) { throw new NotImplementedException(); }
        public new Toolbar Parent { get { throw new NotImplementedException(); } }
        public string ToolbarReference { get { throw new NotImplementedException(); } set { throw new NotImplementedException(); } }
        public string MenuGroup { get { throw new NotImplementedException(); } set { throw new NotImplementedException(); } }
        public bool UseOwnIcon { get { throw new NotImplementedException(); } set { throw new NotImplementedException(); } }
        public string SmallImage { get { throw new NotImplementedException(); } set { throw new NotImplementedException(); } }
        public string LargeImage { get { throw new NotImplementedException(); } set { throw new NotImplementedException(); } }
        public string Loader { get { throw new NotImplementedException(); } set { throw new NotImplementedException(); } }
        internal XlateString SerializedFlyoutName { get { throw new NotImplementedException(); } set { throw new NotImplementedException(); } }
        internal XlateString SerializedDescription { get { throw new NotImplementedException(); } set { throw new NotImplementedException(); } }
    }

    public class ToolbarControl : ToolbarItemBase
    {
        internal ToolbarControl() : base(null) { throw new NotImplementedException(); }
        public ToolbarControl(ControlType type, Toolbar parent) : base(parent) { throw new NotImplementedException(); }
        public ToolbarControl(ToolbarControl source, Toolbar parent, int index) : base(parent) { throw new NotImplementedException(); }
        public ControlType ControlType { get { throw new NotImplementedException(); } set { throw new NotImplementedException(); } }
        public string CustomControlName { get { throw new NotImplementedException(); } set { throw new NotImplementedException(); } }
        public string Loader { get { throw new NotImplementedException(); } set { throw new NotImplementedException(); } }
    }

    public class Panel : CustomizationElement
    {
        public Panel(PanelSet parent, Panel source, int index) : base(parent) { throw new NotImplementedException(); }
        public new PanelSet Parent { get { throw new NotImplementedException(); } }
        public string Name { get { throw new NotImplementedException(); } set { throw new NotImplementedException(); } }
        public AliasCollection Aliases { get { throw new NotImplementedException(); } }
        public string SmallImage { get { throw new NotImplementedException(); } }
        public string LargeImage { get { throw new NotImplementedException(); } }
        public ToolPanelRef UpperPanel { get { throw new NotImplementedException(); } set { throw new NotImplementedException(); } }
        public ToolPanelRef LowerPanel { get { throw new NotImplementedException(); } set { throw new NotImplementedException(); } }
        public ToolPanel UpperToolPanel { get { throw new NotImplementedException(); } }
        public ToolPanel LowerToolPanel { get { throw new NotImplementedException(); } }
        internal XlateString SerializedName { get { throw new NotImplementedException(); } }
        internal XlateString SerializedDescription { get { throw new NotImplementedException(); } }
    }

    public class ToolPanelRef : VersionableElement
    {
        internal ToolPanelRef() : base(null) { throw new NotImplementedException(); }
        public string PanelReference { get { throw new NotImplementedException(); } }
    }

    internal partial class XmlSerializationReader1
    {
        private void Read48_ToolbarRoot(bool isNullable, bool checkType, ToolbarCollection o) { Reader.Skip(); }
        private void Read_ToolPanelRoot(bool isNullable, bool checkType, ToolPanelCollection o) { Reader.Skip(); }
        private void Read_PanelSetRoot(bool isNullable, bool checkType, PanelSetCollection o) { Reader.Skip(); }
    }
}
