/*
 * Keeps a menu group's tablet menus in order. Add appends and Insert places a menu at an index.
 * PostProcessCollection runs the base step, then post-processes each menu with the group as its
 * parent.
 */
namespace Autodesk.AutoCAD.Customization
{
   /// <summary>Provides access to an ordered list of tablet menus. Member of <br>MenuGroup</br>.</summary>
   public class TabletMenuCollection : MenuGroupItemsCollection
   {
      public TabletMenuCollection(MenuGroup owner)
         : base(owner)
      {
      }

      public void Add(TabletMenu item)
      {
         List.Add(item);
      }

      public void Insert(int index, TabletMenu item)
      {
         List.Insert(index, item);
      }

      internal override void PostProcessCollection(MenuGroup owner)
      {
         base.PostProcessCollection(owner);
         foreach (TabletMenu item in List)
         {
            item.PostProcess(owner);
         }
      }
   }
}
