using System.ComponentModel;
using System.Xml.Serialization;

namespace Autodesk.AutoCAD.Customization
{
    /// <summary>
    /// Enums for the ribbon stuff.
    /// Some of these have an unusual ordering that allows us to simplify the property window display
    /// </summary>
    /// 
    /// 
    [XmlType()]
    enum AcceleratorKey
    {
        /// <summary>
        /// Means no key; unlike the other values it has no Description resource.
        /// </summary>
        NONE,
        [Description("JT_Key_Shift")]
        SHIFT,
        [Description("JT_Key_Ctrl")]
        CTRL,
        [Description("JT_Key_Alt")]
        ALT,
        /// <summary>
        /// The XmlEnum name is what is written to XML, e.g. "SHIFT+CTRL"; renaming it breaks
        /// existing files.
        /// </summary>
        [Description("JT_Key_Ctrl_Shift")]
        [XmlEnum("SHIFT+CTRL")]
        SHIFTCTRL,
        [Description("JT_Key_Shift_Alt")]
        [XmlEnum("SHIFT+ALT")]
        SHIFTALT,
        [Description("JT_Key_Ctrl_Alt")]
        [XmlEnum("CTRL+ALT")]
        CTRLALT,
        [Description("JT_Key_Ctrl_Shift_Alt")]
        [XmlEnum("SHIFT+CTRL+ALT")]
        SHIFTCTRLALT
    };
    /// <summary>
    /// The order is not alphabetical or logical; it is listed this way for the property window, so
    /// reordering changes the displayed values.
    /// </summary>
    [XmlType()]
    public enum ApplicationAndDrawingStatusBarsToggle
    {
        /// <summary>
        /// application status bar only
        /// </summary>
        [Description("PROP_Value_ApplicationOnly")]
        ApplicationOnly,
        /// <summary>
        /// both off
        /// </summary>
        [Description("PROP_Value_AllOff")]
        AllOff,
        /// <summary>
        /// both on
        /// </summary>
        [Description("PROP_Value_AllOn")]
        AllOn,
        /// <summary>
        /// drawing status bar only
        /// </summary>
        [Description("PROP_Value_DrawingStatusBarOnly")]
        DrawingStatusBarOnly
    }
    public enum BUTTONPREFIX { BUTTONS, AUX }
    public enum ContainerCloneAction { Replace, Rename, Check }
}
