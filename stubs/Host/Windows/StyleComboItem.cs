// Stand-in for the host program's gallery settings of a ribbon item (namespace Autodesk.Windows):
// attached values kept per item. Plain data, no rendering.
using System.Runtime.CompilerServices;
using System.Windows;

namespace Autodesk.Windows
{
    public enum GalleryControlMode
    {
        List,
        Thumbnail
    }

    public enum GalleryControlItemSize
    {
        Small,
        Medium,
        Large
    }

    /// <summary>
    /// Gallery values attached to a ribbon item. The text visibility is stored as an int so that only
    /// its two accessors need System.Windows.Visibility (PresentationCore).
    /// </summary>
    public static class StyleComboItem
    {
        private sealed class Settings
        {
            public GalleryControlMode Mode;
            public GalleryControlItemSize ItemSize;
            public int TextVisibility; // System.Windows.Visibility; 0 = Visible
        }

        private static readonly ConditionalWeakTable<RibbonItem, Settings> _settings = new ConditionalWeakTable<RibbonItem, Settings>();

        private static Settings Of(RibbonItem item)
        {
            return _settings.GetValue(item, delegate { return new Settings(); });
        }

        public static GalleryControlMode GetGalleryMode(RibbonItem item) { return Of(item).Mode; }
        public static void SetGalleryMode(RibbonItem item, GalleryControlMode value) { Of(item).Mode = value; }

        public static GalleryControlItemSize GetGalleryItemSize(RibbonItem item) { return Of(item).ItemSize; }
        public static void SetGalleryItemSize(RibbonItem item, GalleryControlItemSize value) { Of(item).ItemSize = value; }

        public static Visibility GetGalleryTextVisibility(RibbonItem item) { return (Visibility)Of(item).TextVisibility; }
        public static void SetGalleryTextVisibility(RibbonItem item, Visibility value) { Of(item).TextVisibility = (int)value; }
    }
}
