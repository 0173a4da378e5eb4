/*
 * A named category with a numeric id; name and revision live in ObjectPropertyBase, and the
 * property list starts empty and has no setter, so it stays one collection.
 */
using System.Xml.Serialization;

namespace Autodesk.AutoCAD.Customization
{
   /// <summary>A named category that groups properties of an object type.</summary>
   [XmlType]
   public class ObjectPropertyCategory : ObjectPropertyBase
   {
      public int categoryId;
      PropertyCollection m_propertyList = new PropertyCollection();

      internal ObjectPropertyCategory()
      {
      }

      public ObjectPropertyCategory(string name, int categoryId)
         :base(name)
      {
         this.categoryId = categoryId;
      }

      public PropertyCollection PropertyList
      {
         get { return m_propertyList; }
      }
   }
}
