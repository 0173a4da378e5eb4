using System.Collections;
using System.Xml.Serialization;

namespace Autodesk.AutoCAD.Customization
{
   /// <summary>
   /// An object type shown in quick properties or rollover tool tips: an entity type, or a custom
   /// type, known by its class name. The host fills its property collection
   /// (IHostServices.GeneratePropertyCollection); a type with subtypes keeps its properties per
   /// subtype instead.
   /// </summary>
   [XmlType]
   public class ObjectType
   {
      string m_className;
      string m_displayName;
      bool m_isEntityType = true;
      Revision m_revision;
      ArrayList m_subtypeList = new ArrayList();
      internal PropertyCollection _propCollection;

      internal ObjectType()
      {
      }

      public ObjectType(string className, string displayName, bool isEntityType)
      {
         m_className = className;
         m_displayName = displayName;
         m_isEntityType = isEntityType;
         m_revision = new Revision(Version.CurrentVersion);
      }

      public string ClassName
      {
         get { return m_className; }
         internal set { m_className = value; }
      }

      public string DisplayName
      {
         get { return m_displayName; }
         internal set { m_displayName = value; }
      }

      /// <summary>False for a custom type.</summary>
      public bool IsEntityType
      {
         get { return m_isEntityType; }
         internal set { m_isEntityType = value; }
      }

      internal Revision Revision
      {
         get { return m_revision; }
         set { m_revision = value; }
      }

      /// <summary>The ObjectSubtype entries of this type.</summary>
      public ArrayList SubtypeList
      {
         get { return m_subtypeList; }
      }

      /// <summary>The properties of the type; null until the host or the file gives some.</summary>
      public PropertyCollection PropertyCollection
      {
         get { return _propCollection; }
         set { _propCollection = value; }
      }
   }
}
