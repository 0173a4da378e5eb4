using System.Xml.Serialization;

namespace Autodesk.AutoCAD.Customization
{
   /// <summary>
   /// A set of dashboard panels. The first panel set of a menu group is its dashboard.
   /// </summary>
   [XmlType]
   public class PanelSet : CustomizationElement
   {
      PanelCollection m_panels;

      /// <summary>Used while loading; the parent is set in PostProcess.</summary>
      internal PanelSet()
         : base(null)
      {
         m_panels = new PanelCollection(this);
      }

      public PanelSet(MenuGroup parent)
         : this(parent, null, -1)
      {
      }

      /// <summary>
      /// Creates a panel set in parent, holding the panels of source when one is given, and adds
      /// it to the parent's panel sets at index (at the end when index is out of range).
      /// </summary>
      public PanelSet(MenuGroup parent, PanelSet source, int index)
         : base(parent)
      {
         m_panels = (source == null) ? new PanelCollection(this) : new PanelCollection(this, source.Panels);
         if (index > -1 && index < parent.PanelSets.Count)
         {
            parent.PanelSets.Insert(index, this);
         }
         else
         {
            parent.PanelSets.Add(this);
         }
      }

      [XmlIgnore]
      public new MenuGroup Parent
      {
         get { return (MenuGroup) base.Parent; }
         set { base.Parent = value; }
      }

      public PanelCollection Panels
      {
         get { return m_panels; }
      }

      internal override void PostProcess(ElementBase parent)
      {
         base.PostProcess(parent);
         m_panels.PostProcessCollection(this);
         foreach (Panel panel in m_panels)
         {
            panel.PostProcess(this);
         }
      }
   }
}
