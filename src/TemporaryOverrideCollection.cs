namespace Autodesk.AutoCAD.Customization
{
   /// <summary>Provides access to an ordered list of temporary override keys. Member of <br>MenuGroup</br>.</summary>
   public class TemporaryOverrideCollection : MenuGroupItemsCollection
   {
      public TemporaryOverrideCollection(MenuGroup owner)
         : base(owner)
      {
      }

      public void Add(TemporaryOverride item)
      {
         List.Add(item);
      }

      internal override void PostProcessCollection(MenuGroup owner)
      {
         base.PostProcessCollection(owner);
         foreach (TemporaryOverride item in List)
         {
            item.PostProcess(owner);
         }
      }
   }
}
