namespace Autodesk.AutoCAD.Customization
{
   /// <summary>Provides access to an ordered list of screen menu items. Member of <br>ScreenMenu</br>.</summary>
   public class ScreenMenuItemCollection : CustomizationCollection
   {
      public ScreenMenuItemCollection(ScreenMenu owner)
         : base(owner)
      {
      }

      public void Add(ScreenMenuItem item)
      {
         List.Add(item);
      }
   }
}
