using System.Xml;
using System.Xml.Serialization;

namespace Autodesk.AutoCAD.Customization
{
   /// <summary>
   /// The serializer of a customization file. Deserialize fills the section it was built with
   /// through XmlSerializationReader1; Serialize writes a section through XmlSerializationWriter1.
   /// </summary>
   internal class CUIParser : XmlSerializer
   {
      /// <summary>
      /// The version of the file being read. The readers compare it to decide where older files
      /// keep their revisions; it is set as soon as the file's FileVersion element is read.
      /// </summary>
      public static FileVersion currentFileVersion = new FileVersion();

      private CustomizationSection m_section;

      public CUIParser(CustomizationSection section)
      {
         m_section = section;
      }

      protected override XmlSerializationReader CreateReader()
      {
         return new XmlSerializationReader1();
      }

      protected override XmlSerializationWriter CreateWriter()
      {
         return new XmlSerializationWriter1();
      }

      public override bool CanDeserialize(XmlReader xmlReader)
      {
         return xmlReader.IsStartElement("CustSection");
      }

      /// <summary>
      /// Reads into the section given to the constructor. While reading, IsParsing keeps the
      /// collections from issuing IDs and marking the section modified.
      /// </summary>
      protected override object Deserialize(XmlSerializationReader reader)
      {
         currentFileVersion = m_section.CuiFileVersion;
         CustomizationSection.IsParsing = true;
         try
         {
            ((XmlSerializationReader1) reader).Read65_CustSection(m_section);
         }
         finally
         {
            CustomizationSection.IsParsing = false;
         }
         return m_section;
      }

      protected override void Serialize(object o, XmlSerializationWriter writer)
      {
         ((XmlSerializationWriter1) writer).Write64_CustSection(o);
      }
   }
}
