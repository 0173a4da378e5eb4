using System.Xml.Serialization;

namespace Autodesk.AutoCAD.Customization
{
   /// <summary>
   /// A property of an object type, known by its dispatch id or by its GUID (compareByGuid).
   /// </summary>
   [XmlType]
   public class ObjectProperty : ObjectPropertyBase
   {
      /// <summary>-23 is not written, so a property read without a Dispid gets -23.</summary>
      public int dispid = -23;
      public string guid;
      public bool compareByGuid;

      internal ObjectProperty()
      {
      }

      public ObjectProperty(string name, int dispid)
         :base(name)
      {
         this.dispid = dispid;
      }
   }
}
