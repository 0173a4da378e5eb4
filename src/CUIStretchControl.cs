/*
 * Wraps a stretch container and adds one property, AlwaysCollapse, which maps directly to the
 * wrapped RibbonItem's ShowAsButton flag. It is listed after the base class's rows.
 */
using System.Text;
using System.Xml; // needed for XmlNode
using System.Xml.Serialization;
using Autodesk.AutoCAD.Internal;
using Autodesk.Windows;
using Autodesk.AutoCAD.Ribbon;
using System.Windows;
using System.Windows.Automation.Peers;
using System.Windows.Resources;

namespace Autodesk.AutoCAD.Customization
{
    /// <summary>
    /// Wraps Autodesk.AutoCAD.Ribbon.StretchContainer.
    /// </summary>
    public class CUIStretchControl : CUIRibbonControl
    {
        /// <summary>
        /// Public constructor.
        /// </summary>
        /// <param name="ribbonContentObj">A value to wrap.</param>
        /// <param name="menuGroup">Owning menu group.</param>
        public CUIStretchControl(DependencyObject ribbonContentObj, MenuGroup menuGroup)
            : base(ribbonContentObj, menuGroup)
        {
        }

        public bool AlwaysCollapse
        {
            get
            {
                // The value is ShowAsButton itself, with no inversion, so true here is true on the
                // item.
                return RibbonItem.ShowAsButton;
            }
            set
            {
                RibbonItem.ShowAsButton = value;
            }
        }


        public override void FillPropertyBag(IPropertyBag bag)
        {
            // The base rows come first, and AlwaysCollapse is appended after them.
            base.FillPropertyBag(bag);

            bag.AddProperty(this, "AlwaysCollapse", LocalAPIResources.GetString("PROP_Name_AlwaysCollapse"),
                typeof(bool), Util.PROP_CAT_Appearance,
                LocalAPIResources.GetString("PROP_DESC_AlwaysCollapse"), this.AlwaysCollapse,"", PropertyConverters.LocalizedBooleanConverter);
        }
    }
}
