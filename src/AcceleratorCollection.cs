namespace Autodesk.AutoCAD.Customization
{
   /// <summary>Provides access to an ordered list of keyboard shortcuts. Member of <br>MenuGroup</br>.</summary>
   public class AcceleratorCollection : MenuGroupItemsCollection
   {
      public AcceleratorCollection(MenuGroup owner)
         : base(owner)
      {
      }

      public void Add(MenuAccelerator item)
      {
         List.Add(item);
      }

      internal override void PostProcessCollection(MenuGroup owner)
      {
         base.PostProcessCollection(owner);
         foreach (MenuAccelerator item in List)
         {
            item.PostProcess(owner);
         }
      }
   }
}
