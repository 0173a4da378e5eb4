using System.Collections.Specialized;
using System.Xml.Serialization;

namespace Autodesk.AutoCAD.Customization
{
   /// <summary>The default content source files for extended tool tips.</summary>
   [XmlType]
   public class ToolTipDefaultContentSources
   {
      StringCollection m_contentSources = new StringCollection();

      public StringCollection ContentSources
      {
         get { return m_contentSources; }
      }
   }
}
