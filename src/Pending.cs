// Placeholders for classes owned by later issues: only the members their callers use, with
// bodies that throw until each issue moves its classes into real files (the reader placeholders
// skip their element instead, so that a saved file can be opened again meanwhile). Delete with
// the last.
using System;
using System.Collections;
using System.Collections.Specialized;

namespace Autodesk.AutoCAD.Customization
{
    // ---- issue 3: menus and buttons ----

    public class ButtonGroup : CustomizationElement
    {
        public ButtonGroup(MenuGroup parent, StringCollection aliases, BUTTONPREFIX prefix) : base(parent) { throw new NotImplementedException(); }
        public ButtonGroup(ButtonGroup source, MenuGroup parent, int index, BUTTONPREFIX prefix) : base(parent) { throw new NotImplementedException(); }
        public AliasCollection Aliases { get { throw new NotImplementedException(); } }
        public ButtonItemCollection ButtonItems { get { throw new NotImplementedException(); } }
    }

    public class ScreenMenu : CustomizationElement
    {
        internal ScreenMenu() : base(null) { throw new NotImplementedException(); }
        public ScreenMenu(MenuGroup parent, string name, StringCollection aliases, int startLine, bool addToParent) : base(parent) { throw new NotImplementedException(); }
        public AliasCollection Aliases { get { throw new NotImplementedException(); } }
        public ScreenMenuItemCollection ScreenMenuItems { get { throw new NotImplementedException(); } }
        public int StartLine { get { throw new NotImplementedException(); } set { throw new NotImplementedException(); } }
        internal XlateString SerializedName { get { throw new NotImplementedException(); } set { throw new NotImplementedException(); } }
        internal XlateString SerializedDescription { get { throw new NotImplementedException(); } set { throw new NotImplementedException(); } }
        public void AddBlankLine() { throw new NotImplementedException(); }
    }

    public class ScreenMenuItemCollection
    {
        public int Count { get { throw new NotImplementedException(); } }
        public object this[int index] { get { throw new NotImplementedException(); } }
        public void Add(ScreenMenuItem item) { throw new NotImplementedException(); }
    }

    public class ScreenMenuItem : CustomizationElement
    {
        internal ScreenMenuItem() : base(null) { throw new NotImplementedException(); }
        public ScreenMenuItem(ScreenMenu parent, MenuMacro macro) : base(parent) { throw new NotImplementedException(); }
        public string MacroID { get { throw new NotImplementedException(); } set { throw new NotImplementedException(); } }
        public bool BlankLine { get { throw new NotImplementedException(); } }
        internal XlateString SerializedName { get { throw new NotImplementedException(); } set { throw new NotImplementedException(); } }
    }

    public class ImageMenu : CustomizationElement
    {
        internal ImageMenu() : base(null) { throw new NotImplementedException(); }
        public ImageMenu(MenuGroup parent, string name, StringCollection aliases) : base(parent) { throw new NotImplementedException(); }
        public AliasCollection Aliases { get { throw new NotImplementedException(); } }
        public ImageMenuItemCollection ImageMenuItems { get { throw new NotImplementedException(); } }
        internal XlateString SerializedDialogTitle { get { throw new NotImplementedException(); } set { throw new NotImplementedException(); } }
        internal XlateString SerializedDescription { get { throw new NotImplementedException(); } set { throw new NotImplementedException(); } }
    }

    public class ImageMenuItemCollection
    {
        public int Count { get { throw new NotImplementedException(); } }
        public object this[int index] { get { throw new NotImplementedException(); } }
        public void Add(ImageMenuItem item) { throw new NotImplementedException(); }
    }

    public class ImageMenuItem : CustomizationElement
    {
        internal ImageMenuItem() : base(null) { throw new NotImplementedException(); }
        public ImageMenuItem(ImageMenu parent, MenuMacro macro, string slideLibrary, string slideName) : base(parent) { throw new NotImplementedException(); }
        public string MacroID { get { throw new NotImplementedException(); } set { throw new NotImplementedException(); } }
        public bool BlankLine { get { throw new NotImplementedException(); } }
        public string SlideLibrary { get { throw new NotImplementedException(); } set { throw new NotImplementedException(); } }
        public string SlideName { get { throw new NotImplementedException(); } set { throw new NotImplementedException(); } }
        internal XlateString SerializedName { get { throw new NotImplementedException(); } set { throw new NotImplementedException(); } }
    }

    public class TabletMenuItemCollection : CustomizationCollection
    {
        public TabletMenuItemCollection(TabletMenu owner) : base(owner) { throw new NotImplementedException(); }
        public void Add(TabletMenuItem item) { throw new NotImplementedException(); }
        public void Insert(int index, TabletMenuItem item) { throw new NotImplementedException(); }
    }

    internal partial class XmlSerializationReader1
    {
        private void Read41_ButtonRoot(bool isNullable, bool checkType, ButtonType type, ButtonGroupCollection o) { Reader.Skip(); }
        private void Read44_PopMenuRoot(bool isNullable, bool checkType, PopMenuCollection o) { Reader.Skip(); }
    }

    // ---- issue 5: shortcuts, overrides, double-click actions, quick properties ----

    public class MenuAccelerator : CustomizationElement
    {
        internal MenuAccelerator() : base(null) { throw new NotImplementedException(); }
        public MenuAccelerator(MenuMacro macro, string keys, string key, bool useVirtual, MenuGroup parent) : base(parent) { throw new NotImplementedException(); }
        public AcceleratorKeyCombo KeyCombo { get { throw new NotImplementedException(); } set { throw new NotImplementedException(); } }
        public string MacroID { get { throw new NotImplementedException(); } set { throw new NotImplementedException(); } }
    }

    public class AcceleratorKeyCombo
    {
        internal AcceleratorKey ModifierKey { get { throw new NotImplementedException(); } }
        public string AcceleratorCharacter { get { throw new NotImplementedException(); } }
        public string VirtualCharacter { get { throw new NotImplementedException(); } }
        public bool bUseVirtual { get { throw new NotImplementedException(); } }
    }

    public class TemporaryOverride : CustomizationElement
    {
        internal TemporaryOverride() : base(null) { throw new NotImplementedException(); }
        public OverrideKey Key { get { throw new NotImplementedException(); } }
        public OverrideItem DownOverride { get { throw new NotImplementedException(); } }
        public OverrideItem UpOverride { get { throw new NotImplementedException(); } }
        internal XlateString SerializedName { get { throw new NotImplementedException(); } }
        internal XlateString SerializedDescription { get { throw new NotImplementedException(); } }
    }

    public class OverrideKey
    {
        public string Code { get { throw new NotImplementedException(); } }
    }

    public class OverrideItem
    {
        public string SerializedKeyState { get { throw new NotImplementedException(); } }
        public string MacroID { get { throw new NotImplementedException(); } }
    }

    public class DoubleClickCmd
    {
        internal DoubleClickCmd() { throw new NotImplementedException(); }
        public DoubleClickCmd(DoubleClickAction parent, MenuMacro macro) { throw new NotImplementedException(); }
        public DoubleClickCmd(DoubleClickAction parent, DoubleClickCmd source) { throw new NotImplementedException(); }
        public string MacroID { get { throw new NotImplementedException(); } set { throw new NotImplementedException(); } }
        internal void PostProcess(ElementBase parent) { throw new NotImplementedException(); }
    }

    public class ObjectType
    {
        internal PropertyCollection _propCollection;
        public string ClassName { get { throw new NotImplementedException(); } }
        public string DisplayName { get { throw new NotImplementedException(); } }
        public bool IsEntityType { get { throw new NotImplementedException(); } }
        internal Revision Revision { get { throw new NotImplementedException(); } }
        public ArrayList SubtypeList { get { throw new NotImplementedException(); } }
    }

    public class ObjectSubtype : ObjectType
    {
        public string GUID { get { throw new NotImplementedException(); } }
    }

    public class PropertyCollection
    {
        public int Count { get { throw new NotImplementedException(); } }
        public object this[int index] { get { throw new NotImplementedException(); } }
        public IEnumerator GetEnumerator() { throw new NotImplementedException(); }
    }

    public enum ePropertyState { Use }

    public class ObjectPropertyBase
    {
        public ePropertyState state;
    }

    public class ObjectProperty : ObjectPropertyBase
    {
        public int dispid;
        public string guid;
        public bool compareByGuid;
        internal Revision Revision { get { throw new NotImplementedException(); } }
        internal XlateString SerializedName { get { throw new NotImplementedException(); } }
    }

    public class ObjectPropertyCategory : ObjectPropertyBase
    {
        public int categoryId;
        public PropertyCollection PropertyList { get { throw new NotImplementedException(); } }
        internal Revision Revision { get { throw new NotImplementedException(); } }
        internal XlateString SerializedName { get { throw new NotImplementedException(); } }
    }

    internal partial class XmlSerializationReader1
    {
        private AcceleratorKeyCombo Read33_AccelKeyCombo(bool isNullable, bool checkType) { Reader.Skip(); return null; }
        private void Read37_OverrideRoot(bool isNullable, bool checkType, TemporaryOverrideCollection o) { Reader.Skip(); }
        private void Read_QuickPropertiesRoot(bool isNullable, bool checkType, ObjectTypeCollection o) { Reader.Skip(); }
    }

    // ---- issue 6: ribbon content ----

    internal partial class XmlSerializationReader1
    {
        private void Read_RibbonRoot(bool isNullable, bool checkType, MenuGroup o) { Reader.Skip(); }
    }

    // ---- issue 8: OEM/LT modification files ----

    internal class CustomizationModification
    {
        public CustomizationModification(string fileName, CustomizationSection section, RelativeFileType type) { throw new NotImplementedException(); }
        public StringCollection Removes { get { throw new NotImplementedException(); } }
        public bool IsParsing { get { throw new NotImplementedException(); } }
        public bool isModified { get { throw new NotImplementedException(); } }
        public void AddItem(ModificationItem item) { throw new NotImplementedException(); }
        public void DeleteItem(string id) { throw new NotImplementedException(); }
        public void Save() { throw new NotImplementedException(); }
    }

    internal class ModificationItem
    {
        public ModificationItem(MODIFICATIONACTION action, string id) { throw new NotImplementedException(); }
    }
}
