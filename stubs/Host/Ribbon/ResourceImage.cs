// Stand-in for the host program's image resource ids of ribbon objects (namespace
// Autodesk.AutoCAD.Ribbon): attached small/large image ids kept per object.
using System;
using System.Runtime.CompilerServices;
using System.Windows;

namespace Autodesk.AutoCAD.Ribbon
{
    /// <summary>
    /// Keeps a small and a large image id for each object in a weak table, created empty on first
    /// use; a null object throws.
    /// </summary>
    public static class ResourceImage
    {
        private sealed class Ids
        {
            public string Image;
            public string LargeImage;
        }

        private static readonly ConditionalWeakTable<DependencyObject, Ids> _ids = new ConditionalWeakTable<DependencyObject, Ids>();

        private static Ids Of(DependencyObject obj)
        {
            if (obj == null)
                throw new ArgumentNullException("obj");
            return _ids.GetValue(obj, delegate { return new Ids(); });
        }

        public static string GetImageResourceId(DependencyObject obj) { return Of(obj).Image; }
        public static void SetImageResourceId(DependencyObject obj, string value) { Of(obj).Image = value; }

        public static string GetLargeImageResourceId(DependencyObject obj) { return Of(obj).LargeImage; }
        public static void SetLargeImageResourceId(DependencyObject obj, string value) { Of(obj).LargeImage = value; }
    }
}
