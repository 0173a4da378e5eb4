using System.Collections;

namespace Autodesk.AutoCAD.Customization
{
   /// <summary>
   /// Provides access to the object types whose properties are shown in quick properties, or,
   /// for the rollover collection, in rollover tool tips. Member of <br>MenuGroup</br>.
   /// </summary>
   public class ObjectTypeCollection : CollectionBase
   {
      MenuGroup m_owner;
      bool m_rolloverTooltip;

      public ObjectTypeCollection(MenuGroup owner, bool rolloverTooltip)
      {
         m_owner = owner;
         m_rolloverTooltip = rolloverTooltip;
      }

      /// <summary>True for the rollover tool tip types, false for quick properties.</summary>
      public bool IsRolloverTooltip
      {
         get { return m_rolloverTooltip; }
      }

      public void Add(ObjectType objectType)
      {
         List.Add(objectType);
      }

      internal void PostProcessCollection(MenuGroup owner)
      {
         m_owner = owner;
      }
   }
}
