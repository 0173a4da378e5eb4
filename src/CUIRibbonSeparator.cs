/*
 * Exposes a ribbon separator's style as a single property that reads and writes the wrapped
 * RibbonSeparator. That property is the only row this class adds to the property editor.
 */
using System.Windows;
using System.Text;
using System.Xml; // needed for XmlNode
using System.Xml.Serialization;
using Autodesk.AutoCAD.Internal;
using Autodesk.Windows;
using Autodesk.AutoCAD.Ribbon;

namespace Autodesk.AutoCAD.Customization
{
    public class CUIRibbonSeparator : CUIRibbonItem
    {
        public CUIRibbonSeparator(DependencyObject ribbonContentObj, MenuGroup menuGroup)
            : base(ribbonContentObj, menuGroup)
        {
        }

        public RibbonSeparator RibbonSeparator
        {
            get
            {
                // The as-cast gives null for any other wrapped type, and SeparatorStyle then
                // throws.
                return RibbonContentObject as RibbonSeparator;
            }
        }

        /// <summary>
        /// Set the separator style.
        /// </summary>
        public RibbonSeparatorStyle SeparatorStyle
        {
            get
            {
                return RibbonSeparator.SeparatorStyle;
            }
            set
            {
                // Writes go straight through, with no change check and no revision update.
                RibbonSeparator.SeparatorStyle = value;
            }
        }

        /// <summary>
        /// Send properties to the property editor.
        /// </summary>
        /// <param name="bag">The property bag to use.</param>
        public override void FillPropertyBag(IPropertyBag bag)
        {
            bag.AddProperty(this, "SeparatorStyle",
                LocalAPIResources.GetString("PROP_Name_Separator"),
                typeof(RibbonSeparatorStyle), Util.PROP_CAT_Appearance,
                LocalAPIResources.GetString("PROP_Description_Separator"), this.SeparatorStyle, "", PropertyConverters.RibbonSeparatorStyleConverter);
        }
    }
}
