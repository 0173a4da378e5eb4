namespace Autodesk.AutoCAD.Customization
{
   /// <summary>Provides access to an ordered list of tablet menu items. Member of <br>TabletMenu</br>.</summary>
   public class TabletMenuItemCollection : CustomizationCollection
   {
      public TabletMenuItemCollection(TabletMenu owner)
         : base(owner)
      {
      }

      public void Add(TabletMenuItem item)
      {
         List.Add(item);
      }

      public void Insert(int index, TabletMenuItem item)
      {
         List.Insert(index, item);
      }
   }
}
