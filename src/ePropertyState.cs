namespace Autodesk.AutoCAD.Customization
{
   /// <summary>Whether a property is shown; only properties in Use are saved.</summary>
   public enum ePropertyState
   {
      Unused,
      Use
   }
}
