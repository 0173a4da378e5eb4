using System.Xml.Serialization;

namespace Autodesk.AutoCAD.Customization
{
   /// <summary>Extended tool tip content: the file it comes from and the key inside that file.</summary>
   [XmlType]
   public class ToolTipContent
   {
      string m_sourceKey;
      string m_uriSource;

      public ToolTipContent()
      {
      }

      [XmlAttribute]
      public string SourceKey
      {
         get { return m_sourceKey; }
         set { m_sourceKey = value; }
      }

      [XmlAttribute]
      public string UriSource
      {
         get { return m_uriSource; }
         set { m_uriSource = value; }
      }
   }
}
