/*
 * Exposes a ribbon gallery's display mode, item size and label visibility as editable properties.
 * Each one is read and written through StyleComboItem static accessors against the wrapped
 * RibbonItem, so the wrapper keeps no copy of its own. FillPropertyBag adds these rows after the
 * base class's rows, and the current gallery mode decides which Size row, if any, is listed.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Text;
using System.Xml; // needed for XmlNode
using System.Xml.Serialization;
using Autodesk.AutoCAD.Internal;
using Autodesk.Windows;
using Autodesk.AutoCAD.Ribbon;
using System.Windows;
using System.Windows.Automation.Peers;

namespace Autodesk.AutoCAD.Customization
{
    /// <summary>
    /// Wraps a ribbon gallery control.
    /// </summary>
    public class CUIRibbonGalleryControl : CUIRibbonControl
    {
        /// <summary>
        /// Public constructor.
        /// </summary>
        /// <param name="ribbonContentObj">A value to wrap.</param>
        /// <param name="menuGroup">Owning menu group.</param>
        public CUIRibbonGalleryControl(DependencyObject ribbonContentObj, MenuGroup menuGroup)
            : base(ribbonContentObj, menuGroup)
        {
        }

        /// <summary>
        /// Display mode of the gallery.
        /// </summary>
        public GalleryControlMode GalleryStyle
        {
            get
            {
                // The mode is kept on the wrapped RibbonItem, so a read returns whatever was last
                // stored there, whether through this wrapper or any other path to the same item.
                return StyleComboItem.GetGalleryMode(RibbonItem);
            }
            set
            {
                StyleComboItem.SetGalleryMode(RibbonItem, value);
            }
        }

        /// <summary>
        /// Gallery item size, stored on the wrapped RibbonItem in the same way as GalleryStyle;
        /// FillPropertyBag lists it only in List or Thumbnail mode.
        /// </summary>
        public GalleryControlItemSize Size
        {
            get
            {
                return StyleComboItem.GetGalleryItemSize(RibbonItem);
            }
            set
                {
                    StyleComboItem.SetGalleryItemSize(RibbonItem, value);
                }
        }

        /// <summary>
        /// Whether item text is shown, held as a WPF Visibility value on the wrapped RibbonItem.
        /// </summary>
        public System.Windows.Visibility ShowLabel
        {
            get
            {
                return StyleComboItem.GetGalleryTextVisibility(RibbonItem);
            }
            set
            {
                StyleComboItem.SetGalleryTextVisibility(RibbonItem, value);
            }
        }

        public override void FillPropertyBag(IPropertyBag bag)
        {
            // The base rows are added first, so the gallery's own rows follow them in the bag.
            base.FillPropertyBag(bag);

            bag.AddProperty(this, "GalleryStyle", LocalAPIResources.GetString("PROP_Name_GalleryStyle"),
                typeof(GalleryControlMode), Util.PROP_CAT_Appearance,
                LocalAPIResources.GetString("PROP_DESC_GalleryStyle"), this.GalleryStyle,"",
                PropertyConverters.GalleryControlModeConverter);
            // The mode is checked when the bag is filled. List and Thumbnail offer the same Size
            // property under different captions and descriptions, and any other mode lists no Size
            // row. Changing GalleryStyle changes the rows only when the bag is filled again.
            if (this.GalleryStyle == GalleryControlMode.List)
            {
                bag.AddProperty(this, "Size", LocalAPIResources.GetString("PROP_Name_Size"),
                    typeof(GalleryControlItemSize), Util.PROP_CAT_Appearance,
                    LocalAPIResources.GetString("PROP_DESC_Size"), this.Size, "",
                    PropertyConverters.GalleryControlItemSizeConverter);
            }
            else if (this.GalleryStyle == GalleryControlMode.Thumbnail)
            {
                bag.AddProperty(this, "Size", LocalAPIResources.GetString("PROP_Name_ThumbnailSize"),
                    typeof(GalleryControlItemSize), Util.PROP_CAT_Appearance,
                    LocalAPIResources.GetString("PROP_DESC_ThumbnailSize"), this.Size, "",
                    PropertyConverters.GalleryControlItemSizeConverter);
            }
            // ShowLabel is listed in every mode.
            bag.AddProperty(this, "ShowLabel", LocalAPIResources.GetString("PROP_Name_ShowLabel"),
                typeof(System.Windows.Visibility), Util.PROP_CAT_Appearance,
                LocalAPIResources.GetString("PROP_DESC_ShowLabel"), this.ShowLabel, "",
                PropertyConverters.VisibilityConverter);
        }
    }
}
