namespace Autodesk.AutoCAD.Customization
{
   /// <summary>Parameters to the MacroUIDChangedEventHandler delegate.</summary>
   public sealed class MacroUIDChangedEventArgs
   {
   }
}
