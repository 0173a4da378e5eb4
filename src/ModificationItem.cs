namespace Autodesk.AutoCAD.Customization
{
   /// <summary>One change an OEM or LT modification file makes to an element of the main file.</summary>
   internal class ModificationItem
   {
      private MODIFICATIONACTION m_action;
      private string m_id;

      public ModificationItem(MODIFICATIONACTION action, string id)
      {
         m_action = action;
         m_id = id;
      }

      public MODIFICATIONACTION Action { get { return m_action; } }

      /// <summary>The ElementID of the element the change applies to.</summary>
      public string ID { get { return m_id; } }
   }
}
