// Stand-in for the host program's ribbon panel types (namespace Autodesk.Windows): panel sources with
// rows, row panels, separators and the panel shown in a tab. Plain data, no layout.
using System.Collections.ObjectModel;
using System.Windows;

namespace Autodesk.Windows
{
    public enum RibbonPanelResizeStyle
    {
        Default,
        NeverCollapse
    }

    public enum RibbonSeparatorStyle
    {
        Line,
        Spacer
    }

    /// <summary>One row of a panel source or row panel.</summary>
    public class RibbonRow : DependencyObject
    {
        public string Id { get; set; }
        public string Title { get; set; }
        public string Description { get; set; }
    }

    public class RibbonRowCollection : Collection<RibbonRow>
    {
    }

    /// <summary>The definition of a panel: its names and rows.</summary>
    public class RibbonPanelSource : DependencyObject
    {
        private readonly RibbonRowCollection _rows = new RibbonRowCollection();

        public string Id { get; set; }
        public string Name { get; set; }
        public string Title { get; set; }
        public string Description { get; set; }
        public string Alias { get; set; }
        public RibbonRowCollection Rows { get { return _rows; } }
    }

    /// <summary>A panel as placed in a tab.</summary>
    public class RibbonPanel : DependencyObject
    {
        public RibbonPanel()
        {
            IsVisibleInTab = true;
        }

        public RibbonPanelResizeStyle ResizeStyle { get; set; }
        public bool IsVisibleInTab { get; set; }
        public bool IsFloating { get; set; }
        public Point InitialFloatingLocation { get; set; }
    }

    /// <summary>An item that holds rows of items (a sub-panel).</summary>
    public class RibbonRowPanel : RibbonItem
    {
        private readonly RibbonRowCollection _rows = new RibbonRowCollection();

        public RibbonItemResizeStyle ResizeStyle { get; set; }
        public RibbonRowCollection Rows { get { return _rows; } }

        internal override void CopyTo(RibbonItem target)
        {
            base.CopyTo(target);
            ((RibbonRowPanel)target).ResizeStyle = ResizeStyle;
        }
    }

    public class RibbonSeparator : RibbonItem
    {
        public RibbonSeparatorStyle SeparatorStyle { get; set; }

        internal override void CopyTo(RibbonItem target)
        {
            base.CopyTo(target);
            ((RibbonSeparator)target).SeparatorStyle = SeparatorStyle;
        }
    }
}
