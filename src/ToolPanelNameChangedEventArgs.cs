namespace Autodesk.AutoCAD.Customization
{
   /// <summary>Parameters to the ToolPanelNameChangedEventHandler delegate.</summary>
   public sealed class ToolPanelNameChangedEventArgs
   {
   }
}
