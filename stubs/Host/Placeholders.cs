// Stand-in for host namespaces that the library imports but takes no type from
// (Autodesk.AutoCAD.Internal, Autodesk.AutoCAD.Runtime, AcRibbon): each holds one internal placeholder
// so that its using directive compiles.
namespace Autodesk.AutoCAD.Internal
{
    internal static class NamespacePlaceholder
    {
    }
}

namespace Autodesk.AutoCAD.Runtime
{
    internal static class NamespacePlaceholder
    {
    }
}

namespace AcRibbon
{
    internal static class NamespacePlaceholder
    {
    }
}
