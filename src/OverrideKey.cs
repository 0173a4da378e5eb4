using System.Xml.Serialization;

namespace Autodesk.AutoCAD.Customization
{
   /// <summary>The key of a temporary override, held as its key code text.</summary>
   [XmlType]
   public class OverrideKey
   {
      string m_code;

      internal OverrideKey()
      {
      }

      internal OverrideKey(string code)
      {
         m_code = code;
      }

      [XmlAttribute]
      public string Code
      {
         get { return m_code; }
         internal set { m_code = value; }
      }
   }
}
