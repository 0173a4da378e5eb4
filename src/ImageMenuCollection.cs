namespace Autodesk.AutoCAD.Customization
{
   /// <summary>Provides access to an ordered list of image tile menus. Member of <br>MenuGroup</br>.</summary>
   public class ImageMenuCollection : MenuGroupItemsCollection
   {
      public ImageMenuCollection(MenuGroup owner)
         : base(owner)
      {
      }

      public void Add(ImageMenu item)
      {
         List.Add(item);
      }

      internal override void PostProcessCollection(MenuGroup owner)
      {
         base.PostProcessCollection(owner);
         foreach (ImageMenu item in List)
         {
            item.PostProcess(owner);
         }
      }
   }
}
