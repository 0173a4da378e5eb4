using System.Xml.Serialization;

namespace Autodesk.AutoCAD.Customization
{
   /// <summary>
   /// Root of the object model. Every element knows its parent, and through the chain of parents
   /// the customization section that holds it.
   /// </summary>
   public abstract class ElementBase
   {
      ElementBase m_parent;

      protected ElementBase(ElementBase parent)
      {
         m_parent = parent;
      }

      [XmlIgnore]
      public ElementBase Parent
      {
         get { return m_parent; }
         set { m_parent = value; }
      }

      /// <summary>The section at the top of the parent chain, or null while detached.</summary>
      [XmlIgnore]
      public CustomizationSection CustomizationSection
      {
         get
         {
            ElementBase element = this;
            while (element != null && !(element is CustomizationSection))
            {
               element = element.Parent;
            }
            return (CustomizationSection) element;
         }
      }

      internal CustWrap GetCUI()
      {
         CustomizationSection section = CustomizationSection;
         return (section == null) ? null : section.CUI;
      }

      /// <summary>Runs after loading: the element takes the given parent.</summary>
      internal virtual void PostProcess(ElementBase parent)
      {
         m_parent = parent;
      }
   }
}
