/*
 * Holds the common-settings node of a header section. It wraps one CommonItems child, and after
 * XML deserialization PostProcess passes itself down to that child so the back pointers are set
 * before use.
 */
using System.Xml.Serialization;

namespace Autodesk.AutoCAD.Customization
{
   [XmlType]
   internal class CommonConfiguration : ElementBase
   {
      //===========================================================================
      //== Member Variables   ======================================================
      //===========================================================================

      public CommonItems CommonItems;

      //===========================================================================
      //== Member Properties  ======================================================
      //===========================================================================


      [XmlIgnore, XmlAttribute]
      public new HeaderSection Parent 
      {
         // The cast throws InvalidCastException if the base parent is any other element type.
         get { return (HeaderSection) base.Parent; }
         set { base.Parent = value; }
         }
      
      //===========================================================================
      //== Constructors    ========================================================
      //===========================================================================

      public CommonConfiguration()
         :base(null)
      {
      }

      public CommonConfiguration(HeaderSection par)
         :base(par)
      {
         // The parentless constructor skips this and leaves CommonItems null for the XML
         // serializer to fill; PostProcess tolerates that null.
         CommonItems = new CommonItems(this);
      }

      internal override void PostProcess(ElementBase hd)
      {
         base.PostProcess((HeaderSection) hd);

         if (CommonItems != null)
            CommonItems.PostProcess(this);
      }
   }
}
