using System.Xml.Serialization;

namespace Autodesk.AutoCAD.Customization
{
   /// <summary>A subtype of an ObjectType, known by its GUID, with properties of its own.</summary>
   [XmlType]
   public class ObjectSubtype : ObjectType
   {
      string m_guid;

      internal ObjectSubtype()
      {
      }

      public ObjectSubtype(string className, string displayName, bool isEntityType, string guid)
         :base(className, displayName, isEntityType)
      {
         m_guid = guid;
      }

      public string GUID
      {
         get { return m_guid; }
         internal set { m_guid = value; }
      }
   }
}
