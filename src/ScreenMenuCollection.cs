namespace Autodesk.AutoCAD.Customization
{
   /// <summary>Provides access to an ordered list of screen menus. Member of <br>MenuGroup</br>.</summary>
   public class ScreenMenuCollection : MenuGroupItemsCollection
   {
      public ScreenMenuCollection(MenuGroup owner)
         : base(owner)
      {
      }

      public void Add(ScreenMenu item)
      {
         List.Add(item);
      }

      internal override void PostProcessCollection(MenuGroup owner)
      {
         base.PostProcessCollection(owner);
         foreach (ScreenMenu item in List)
         {
            item.PostProcess(owner);
         }
      }
   }
}
