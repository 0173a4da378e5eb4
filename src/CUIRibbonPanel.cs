/*
 * Wraps a RibbonPanel for the customization property editor. It exposes the panel's resize style,
 * its visibility in its tab, its docked or floating state and its initial floating position, and
 * each of these reads and writes the wrapped panel directly. Every property goes through the
 * RibbonPanel getter, so the wrapped object must be a RibbonPanel; otherwise the cast yields null
 * and each access throws a NullReferenceException. FillPropertyBag lists the position rows only
 * while the panel is floating.
 */
using System.Windows;
using System.Drawing;
using System.Text;
using System.Xml; // needed for XmlNode
using System.Xml.Serialization;
using Autodesk.Windows;
using Autodesk.AutoCAD.Ribbon;
using Autodesk.AutoCAD.Internal;


namespace Autodesk.AutoCAD.Customization
{
    public class CUIRibbonPanel : CUIRibbonElement
    {
        /// <summary>
        /// Public constructor.
        /// </summary>
        /// <param name="ribbonContentObj">A value to wrap.</param>
        /// <param name="menuGroup">Owning menu group.</param>
        public CUIRibbonPanel(DependencyObject ribbonContentObj, MenuGroup menuGroup)
            : base(ribbonContentObj, menuGroup)
        {
        }
        #region Properties
        /// <summary>
        /// Wrapped RibbonPanel.
        /// </summary>
        public RibbonPanel RibbonPanel
        {
            get
            {
                // An as-cast returns null, rather than throwing, when the wrapped object is some
                // other type.
                return RibbonContentObject as RibbonPanel;
            }
        }

        public RibbonPanelResizeStyle ResizeStyle
        {
            get
            {
                return this.RibbonPanel.ResizeStyle;
            }
            set
            {
                // The panel is written only when the value really changes, so setting the current
                // style again leaves it untouched.
                if (value != this.ResizeStyle)
                {
                    this.RibbonPanel.ResizeStyle = value;
                }

            }
        }

        public bool Show
        {
            get
            {
                // Show maps to IsVisibleInTab, which decides whether the panel is displayed within
                // its tab.
                return this.RibbonPanel.IsVisibleInTab;
            }
            set
            {
                this.RibbonPanel.IsVisibleInTab = value;
            }
        }

        public RibbonPanelOrient Orientation
        {
            get
            {
                // Maps the IsFloating flag onto the two-value RibbonPanelOrient: false gives
                // docked and true gives floating.
                if (this.RibbonPanel.IsFloating == false)
                    return RibbonPanelOrient.docked;
                else
                    return RibbonPanelOrient.floating;
            }
            set
            {
                // Any value other than floating, including docked, clears IsFloating.
                this.RibbonPanel.IsFloating = (value == RibbonPanelOrient.floating) ? true : false;
            }
        }

        public int XCoordinate
        {
            get
            {
                int x;
                // Both coordinates come from InitialFloatingLocation, the place the panel takes
                // when it floats, not from its current on-screen position.
                System.Windows.Point p = this.RibbonPanel.InitialFloatingLocation;
                // The cast truncates toward zero, so a stored X of 12.9 reads as 12 and an X of
                // -3.7 reads as -3.
                x = (int)p.X;
                return x;
            }
            set
            {
                int x;
                System.Windows.Point p = this.RibbonPanel.InitialFloatingLocation;
                // The comparison uses the truncated value, so setting 12 when the stored X is 12.9
                // counts as no change and leaves 12.9 in place.
                x = (int)p.X;

                if (x != value)
                {
                    // Point is a value type, so a new Point is built from the new X and the
                    // existing Y and assigned back; changing p.X alone would not reach the panel.
                    this.RibbonPanel.InitialFloatingLocation = new System.Windows.Point(value, this.RibbonPanel.InitialFloatingLocation.Y);
                }
            }
        }
        public int YCoordinate
        {
            get
            {
                int y;
                System.Windows.Point p = this.RibbonPanel.InitialFloatingLocation;
                // Truncated toward zero, the same as XCoordinate.
                y = (int)p.Y;
                return y;
            }
            set
            {
                int y;
                System.Windows.Point p = this.RibbonPanel.InitialFloatingLocation;
                y = (int)p.Y;

                if (y != value)
                {
                    // Rebuilds the point from the existing X and the new Y.
                    this.RibbonPanel.InitialFloatingLocation = new System.Windows.Point(this.RibbonPanel.InitialFloatingLocation.X, value);
                }
            }
        }

        #endregion

         /// <summary>
        /// Send properties to the property editor.
        /// </summary>
        /// <param name="bag">The property bag to use.</param>
        public override void FillPropertyBag(IPropertyBag bag)
        {

            bag.AddProperty(this, "ResizeStyle",
                LocalAPIResources.GetString("PROP_Name_ResizeStyle"),
                typeof(RibbonPanelResizeStyle), Util.PROP_CAT_Appearance,
                LocalAPIResources.GetString("PROP_Description_ResizeStyle"), this.ResizeStyle, "", PropertyConverters.RibbonPanelResizeStyleConverter);

            bag.AddProperty(this, "Show",
                LocalAPIResources.GetString("PROP_Name_Show"),
                typeof(bool), Util.PROP_CAT_Appearance,
                LocalAPIResources.GetString("PROP_Description_RibbonPanel_Show"), this.Show, "", PropertyConverters.LocalizedBooleanConverter);
            bag.AddProperty(this, "Orientation",
                LocalAPIResources.GetString("PROP_Name_Orientation"),
                typeof(RibbonPanelOrient), Util.PROP_CAT_Appearance,
                LocalAPIResources.GetString("PROP_Description_RibbonPanel_Orientation"), this.Orientation, "", PropertyConverters.RibbonPanelOrientConverter);

            // The X and Y rows are listed only while the panel floats. After Orientation changes,
            // they appear or disappear when the bag is next filled.
            if (this.Orientation == RibbonPanelOrient.floating)
            {
                bag.AddProperty(this, "XCoordinate",
                    LocalAPIResources.GetString("PROP_Name_Default_X_Location"),
                    typeof(int), Util.PROP_CAT_Appearance,
                    LocalAPIResources.GetString("PROP_Description_Default_X_Location_Ribbon"), this.XCoordinate, "", PropertyConverters.NumberErrorReflector);
                bag.AddProperty(this, "YCoordinate",
                    LocalAPIResources.GetString("PROP_Name_Default_Y_Location"),
                    typeof(int), Util.PROP_CAT_Appearance,
                    LocalAPIResources.GetString("PROP_Description_Default_Y_Location_Ribbon"), this.YCoordinate, "", PropertyConverters.NumberErrorReflector);
            }
        }
    }
}
