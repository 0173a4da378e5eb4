/*
 * One entry of a tablet menu, which either references a menu macro by ID or, with no macro ID, is
 * a blank line. Constructors attach the new item to the parent menu's item list, inserting at a
 * valid index or appending. The copy constructor points the copy at a cloned macro, and Replace
 * takes over another item's macro and ID. Only non-blank items expose properties.
 */
using System;
using System.Xml.Serialization;

namespace Autodesk.AutoCAD.Customization
{
   [XmlType]
   public class TabletMenuItem : CustomizationReference
 {
      internal TabletMenuItem()
         :base(null)
      {
      }

      /// <summary>
      /// Tablet Menu Item identified by a MenuMacro
      /// </summary>
      public TabletMenuItem(TabletMenu parent)
         :this(parent, null)
      {
      }

      public TabletMenuItem(TabletMenu parent, MenuMacro menuMacro)
         : this(parent, menuMacro, -1)
      {
      }

      /// <summary>
      /// A null macro gives a null MacroID, which makes the item a blank line.
      /// </summary>
      public TabletMenuItem(TabletMenu parent, MenuMacro menuMacro, int index)
         :base(parent, (menuMacro == null) ? null : menuMacro.ElementID)
      {
         // Example: with 4 items, index 0 inserts first, and index 4 or -1 appends.
         if (index > -1 && index < this.Parent.TabletMenuItems.Count)
         {
            this.Parent.TabletMenuItems.Insert(index, this);
         }
         else
         {
            this.Parent.TabletMenuItems.Add(this);
         }
      }

      public TabletMenuItem(TabletMenu parent, TabletMenuItem tabletMenuItem, int index)
         :base(parent)
      {
         if (index > -1 && index < this.Parent.TabletMenuItems.Count)
         {
            this.Parent.TabletMenuItems.Insert(index, this);
         }
         else
         {
            this.Parent.TabletMenuItems.Add(this);
         }
         // A null source gives a blank item, inserted like the others.
         if (tabletMenuItem == null)
         {
            return;
         }

         if (!tabletMenuItem.BlankLine)
         {
            // The copy points at a cloned macro instead of the source's. Because the parent is
            // already set, assigning MacroID also updates the CUI's reference index when not
            // parsing.
            MenuMacro menuMacro = CustomizationSection.CloneMenuMacro(tabletMenuItem.MenuMacroReference, false);
            MacroID = menuMacro.ElementID;
         }
      }

      [XmlAttribute]
      public bool BlankLine
      {
         get { return (MacroID == null); }
      }

      [XmlIgnore]
      public new TabletMenu Parent
      {
         get { return (TabletMenu) base.Parent; }
         set { base.Parent = value; }
      }

      internal override void PostProcess(ElementBase obj)
      {
         base.PostProcess((TabletMenu) obj);
      }

      public override void Replace(CustomizationElement item)
      {
         TabletMenuItem rhs = item as TabletMenuItem;

         if (rhs == null)
         {
            throw new InvalidCastException(LocalAPIResources.GetString("API_Invalid_Type"));
         }

         MacroID = rhs.MacroID;
         // The ID is reassigned only when it differs ignoring case, so a case-only difference does
         // not send it through the UID table again.
         if (!Util.IsEqualNoCase(ElementID, rhs.ElementID))
         {
            ElementID = rhs.ElementID;
         }
      }

      internal override string GetUIDPrefix()
      {
         return "TMI" + UserPrefix();
      }

      public override void FillPropertyBag(IPropertyBag bag)
      {
         // Blank lines add nothing to the bag.
         if (!BlankLine)
         {
            addProperties(bag, false, true);
            if (CustomizationSection.IsAcadBldEnv())
            {
               bag.AddProperty(this, "OEMSupport", "Supported by OEM", typeof(bool), Util.PROP_CAT_Internal, "Is this Tablet Menu Item available in OEM products?", OEMSupport, "", PropertyConverters.LocalizedBooleanConverter);			
               bag.AddProperty(this, "LTSupport", "Supported by LT", typeof(bool), Util.PROP_CAT_Internal, "Is this Tablet Menu Item available in AutoCAD LT?", LTSupport, "", PropertyConverters.LocalizedBooleanConverter);
            }
         }
      }
   }
}
