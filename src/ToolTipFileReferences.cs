using System.Xml.Serialization;

namespace Autodesk.AutoCAD.Customization
{
   /// <summary>The files that tool tips draw their extended content from.</summary>
   [XmlType]
   public class ToolTipFileReferences
   {
      ToolTipDefaultContentSources m_contentSources = new ToolTipDefaultContentSources();

      public ToolTipDefaultContentSources ContentSources
      {
         get { return m_contentSources; }
      }
   }
}
