/*
 * The ordered list of double-click actions of a menu group, which adds them by Add or Insert at a
 * position. After loading, PostProcessCollection runs the base pass first and then gives each
 * action the menu group as parent.
 */
namespace Autodesk.AutoCAD.Customization
{
   /// <summary>Provides access to an ordered list of double-click actions. Member of <br>MenuGroup</br>.</summary>
   public class DoubleClickCollection : MenuGroupItemsCollection
   {
      public DoubleClickCollection(MenuGroup owner)
         : base(owner)
      {
      }

      public void Add(DoubleClickAction item)
      {
         List.Add(item);
      }

      public void Insert(int index, DoubleClickAction item)
      {
         List.Insert(index, item);
      }

      internal override void PostProcessCollection(MenuGroup owner)
      {
         // The base pass runs before the actions are visited.
         base.PostProcessCollection(owner);
         foreach (DoubleClickAction item in List)
         {
            item.PostProcess(owner);
         }
      }
   }
}
