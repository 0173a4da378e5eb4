/*
 * Wraps a workspace's ribbon content and exposes one three-state property, ShowPanelTitle, which
 * is backed by a bool on the RibbonWorkspace passed to the constructor. A private toggle field
 * records when ignore was chosen, because the bool alone can hold only yes or no.
 */
using System.Text;
using System.Xml; // needed for XmlNode
using System.Xml.Serialization;
using Autodesk.AutoCAD.Internal;
using Autodesk.AutoCAD.Runtime;
using Autodesk.Windows;
using Autodesk.AutoCAD.Ribbon;
using System.Windows;

namespace Autodesk.AutoCAD.Customization
{
    /// <summary>
    /// Wraps Autodesk.AutoCAD.Ribbon.RibbonContent.
    /// </summary>
    public class CUIWSRibbon : CUIRibbonElement
    {
        /// <summary>
        /// Holds the last value set. It is consulted only to detect ignore; yes and no are always
        /// read back from the workspace.
        /// </summary>
        YesNoIgnoreToggle mShowToggle;
        /// <summary>
        /// Supplied by the constructor. ShowPanelTitle uses it directly, so it must not be null
        /// when that property is read or written.
        /// </summary>
        RibbonWorkspace mRibbonWorkspace;
        /// <summary>
        /// Public constructor.
        /// </summary>
        /// <param name="ribbonContentObj">A value to wrap.</param>
        /// <param name="menuGroup">Owning menu group.</param>
        public CUIWSRibbon(DependencyObject ribbonContentObj, MenuGroup menuGroup, RibbonWorkspace ribbonWorkspace)
            : base(ribbonContentObj, menuGroup)
        {
            mRibbonWorkspace = ribbonWorkspace;
        }

        /// <summary>
        /// Wrapped RibbonContent.
        /// </summary>
        public RibbonContent RibbonContent
        {
            get
            {
                return RibbonContentObject as RibbonContent;
            }
        }
        public RibbonWorkspace RibbonWorkspace
        {
            get
            {
                return mRibbonWorkspace;
            }
        }

        public YesNoIgnoreToggle ShowPanelTitle
        {
            get
            {
                // Ignore is reported from the field alone. Otherwise the workspace flag decides;
                // for example, a field of no with the flag set to true reads as yes.
                if (mShowToggle == YesNoIgnoreToggle.ignore)
                {
                    return YesNoIgnoreToggle.ignore;
                }

                bool bPrevValue = RibbonWorkspace.ShowPanelTitleInHorizontalOrientation;
                if (bPrevValue == true)
                {
                    return YesNoIgnoreToggle.yes;
                }
                else
                {
                    return YesNoIgnoreToggle.no;
                }
            }
            set
            {
                // Setting ignore leaves the workspace flag unchanged and only records ignore in
                // mShowToggle.
                if (value == YesNoIgnoreToggle.yes)
                {
                    RibbonWorkspace.ShowPanelTitleInHorizontalOrientation = true;
                }
                else if (value == YesNoIgnoreToggle.no)
                {
                    RibbonWorkspace.ShowPanelTitleInHorizontalOrientation = false;
                }

                // Every value is stored here, so a later yes or no replaces an earlier ignore.
                mShowToggle = value;

                
            }
        }

        /// <summary>
        /// Send properties to the property editor.
        /// </summary>
        /// <param name="bag">The property bag to use.</param>
        public override void FillPropertyBag(IPropertyBag bag)
        {
            bag.AddProperty(this, "ShowPanelTitle",
                LocalAPIResources.GetString("PROP_Name_ShowPanelTitle"),
                typeof(YesNoIgnoreToggle), Util.PROP_CAT_General,
                LocalAPIResources.GetString("PROP_Description_ShowPanelTitle"),
                this.ShowPanelTitle, "", PropertyConverters.YesNoIgnoreToggleConverter);
        }
    }
}
