namespace Autodesk.AutoCAD.Customization
{
   /// <summary>Parameters to the ToolbarNameChangedEventHandler delegate.</summary>
   public sealed class ToolbarNameChangedEventArgs
   {
   }
}
