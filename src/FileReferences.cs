using System.Xml.Serialization;

namespace Autodesk.AutoCAD.Customization
{
   /// <summary>Files the customization file refers to, kept in its header.</summary>
   [XmlType]
   public class FileReferences
   {
      ToolTipFileReferences m_toolTipFileReferences = new ToolTipFileReferences();

      public ToolTipFileReferences ToolTipFileReferences
      {
         get { return m_toolTipFileReferences; }
      }
   }
}
