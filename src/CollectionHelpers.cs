// The files of this library import this namespace; it holds no type of its own.
namespace Autodesk.AutoCAD.Customization.CollectionHelpers
{
}
