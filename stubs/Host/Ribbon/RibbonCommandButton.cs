// Stand-in for the host program's ribbon items that belong to the customization layer (namespace
// Autodesk.AutoCAD.Ribbon): a button that runs a menu macro, a hosted window control, and a panel
// placed by reference to its panel source. Plain data.
using Autodesk.Windows;
using HostMacro = Autodesk.AutoCAD.Windows.MenuMacro;

namespace Autodesk.AutoCAD.Ribbon
{
    /// <summary>A button that runs the menu macro with id MenuMacroId.</summary>
    public class RibbonCommandButton : RibbonButton
    {
        public RibbonCommandButton()
        {
            SerializeImage = true;
        }

        public string MenuMacroId { get; set; }

        /// <summary>Whether the button image is written out with the button.</summary>
        public bool SerializeImage { get; set; }

        /// <summary>The macro MenuMacroId names, once RibbonContent.ResolveReferences has found it.</summary>
        public HostMacro MenuMacro { get; set; }

        internal override void CopyTo(RibbonItem target)
        {
            base.CopyTo(target);
            RibbonCommandButton t = (RibbonCommandButton)target;
            t.MenuMacroId = MenuMacroId;
            t.SerializeImage = SerializeImage;
            t.MenuMacro = MenuMacro;
        }
    }

    /// <summary>An item that hosts a native window control, named by ControlName.</summary>
    public class RibbonHwndControl : RibbonItem
    {
        public string ControlName { get; set; }

        internal override void CopyTo(RibbonItem target)
        {
            base.CopyTo(target);
            ((RibbonHwndControl)target).ControlName = ControlName;
        }
    }

    /// <summary>A panel in a tab that refers to a panel source.</summary>
    public class RibbonPanelSourceReference : System.Windows.DependencyObject
    {
        public RibbonPanelSource PanelSource { get; set; }
    }
}
