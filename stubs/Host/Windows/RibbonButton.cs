// Stand-in for the host program's ribbon button types (namespace Autodesk.Windows): a button with an
// orientation, and a drop-down button with its list and button styles. Plain data, no rendering.
using System.Windows.Controls;

namespace Autodesk.Windows
{
    public enum RibbonDropDownListStyle
    {
        Icon,
        IconText,
        Descriptive,
        Gallery
    }

    public enum RibbonDropDownButtonStyle
    {
        ExecuteCurrent,
        Expand
    }

    /// <summary>
    /// A ribbon button. Orientation is the WPF Controls enum the callers use (PresentationFramework);
    /// it is kept as an int so the class itself loads where that assembly is missing, and only the
    /// Orientation accessors need it.
    /// </summary>
    public class RibbonButton : RibbonItem
    {
        private int _orientation; // System.Windows.Controls.Orientation; 0 = Horizontal

        public Orientation Orientation
        {
            get { return (Orientation)_orientation; }
            set { _orientation = (int)value; }
        }

        public static Orientation GetOrientation(RibbonButton button)
        {
            return button.Orientation;
        }

        public static void SetOrientation(RibbonButton button, Orientation value)
        {
            button.Orientation = value;
        }

        internal override void CopyTo(RibbonItem target)
        {
            base.CopyTo(target);
            ((RibbonButton)target)._orientation = _orientation;
        }
    }

    /// <summary>A button that opens a list of buttons.</summary>
    public class RibbonDropDownButton : RibbonButton
    {
        public RibbonDropDownListStyle ListStyle { get; set; }
        public RibbonDropDownButtonStyle ButtonStyle { get; set; }
        public bool IsSynchronizedWithCurrentItem { get; set; }

        internal override void CopyTo(RibbonItem target)
        {
            base.CopyTo(target);
            RibbonDropDownButton t = (RibbonDropDownButton)target;
            t.ListStyle = ListStyle;
            t.ButtonStyle = ButtonStyle;
            t.IsSynchronizedWithCurrentItem = IsSynchronizedWithCurrentItem;
        }
    }
}
