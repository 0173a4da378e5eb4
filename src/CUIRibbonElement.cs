/*
 * Wraps a WPF DependencyObject of ribbon content as a customization element of the given menu
 * group and exposes it through a settable property.
 */
namespace Autodesk.AutoCAD.Customization
{
	public class CUIRibbonElement : CustomizationElement
	{
		public CUIRibbonElement(System.Windows.DependencyObject ribbonContentObj, MenuGroup menuGroup) : base(menuGroup)
		{
			RibbonContentObject = ribbonContentObj;
		}

		private System.Windows.DependencyObject mRibbonContentObj;

		public System.Windows.DependencyObject RibbonContentObject
		{
			get
			{
				return (mRibbonContentObj);
			}
			set
			{
				mRibbonContentObj = value;
			}
		}
	}
}
