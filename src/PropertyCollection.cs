using System.Collections;

namespace Autodesk.AutoCAD.Customization
{
   /// <summary>Ordered list of the properties and property categories of an object type.</summary>
   public class PropertyCollection : CollectionBase
   {
      public ObjectPropertyBase this[int index]
      {
         get { return (ObjectPropertyBase) List[index]; }
      }

      public void Add(ObjectPropertyBase property)
      {
         List.Add(property);
      }
   }
}
