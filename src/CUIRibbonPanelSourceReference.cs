/*
 * Wraps a RibbonPanelSourceReference and exposes the panel source it points to; it defines no
 * property-editor rows of its own.
 */
using System.Windows;
using System.Xml; // needed for XmlNode
using System.Xml.Serialization;
using Autodesk.AutoCAD.Runtime;
using Autodesk.AutoCAD.Internal;
using Autodesk.Windows;
using Autodesk.AutoCAD.Ribbon;

namespace Autodesk.AutoCAD.Customization
{
    public class CUIRibbonPanelSourceReference : CUIRibbonElement
    {
        /// <summary>
        /// Public constructor.
        /// </summary>
        /// <param name="ribbonContentObj">A value to wrap.</param>
        /// <param name="menuGroup">Owning menu group.</param>
        public CUIRibbonPanelSourceReference(DependencyObject ribbonContentObj, MenuGroup menuGroup)
            : base(ribbonContentObj, menuGroup)
        {
        }

        /// <summary>
        /// Wrapped RibbonPanelSourceReference.
        /// </summary>
        public RibbonPanelSourceReference RibbonPanel
        {
            get
            {
                // The as-cast gives null for any other wrapped type, and RibbonPanelSource then
                // throws when it reads PanelSource.
                return RibbonContentObject as RibbonPanelSourceReference;
            }
        }

        public RibbonPanelSource RibbonPanelSource
        {
            get
            {
                return this.RibbonPanel.PanelSource;
            }
        }
    }
}
