namespace Autodesk.AutoCAD.Customization
{
   /// <summary>Provides access to an ordered list of image tile menu items. Member of <br>ImageMenu</br>.</summary>
   public class ImageMenuItemCollection : CustomizationCollection
   {
      public ImageMenuItemCollection(ImageMenu owner)
         : base(owner)
      {
      }

      public void Add(ImageMenuItem item)
      {
         List.Add(item);
      }
   }
}
