/*
 * Models one line of a screen menu: either a reference to a macro shown under its own name, or a
 * blank line when no macro UID is held. The public constructor copies the macro's name and appends
 * the item to its menu. PostProcess and FillPropertyBag then follow the same pattern as the other
 * menu elements.
 */
using System;
using System.Xml.Serialization;

namespace Autodesk.AutoCAD.Customization
{
   /// <summary>
   /// Line of a screen menu that points at a macro by UID and shows its own name. A null MacroID
   /// makes it a blank line.
   /// </summary>
   [XmlType]
   public class ScreenMenuItem : CustomizationReference
   {
      XlateString _name;

      internal ScreenMenuItem()
         :base(null)
      {
      }

      /// <summary>
      /// Appends the item to the parent menu. It takes the macro's name as its own; a null macro
      /// gives a blank line.
      /// </summary>
      public ScreenMenuItem(ScreenMenu parent, MenuMacro menuMacro)
         :base(parent, (menuMacro == null) ? null : menuMacro.ElementID)
      {
         // With no macro the name stays unset, and the item is still appended below.
         if (menuMacro != null)
         {
            Name = menuMacro.macro.Name;
         }
         this.Parent.ScreenMenuItems.Add(this);
      }

      [XmlAttribute]
      public bool BlankLine
      {
         // Derived from MacroID alone; no separate flag is stored.
         get { return (MacroID == null); }
      }

      [XmlIgnore]
      public string Name
      {
         get { return XlateString.ToString(_name); }
         set
         {
            // Setting the same text leaves both the field and the revision unchanged.
            if (Name != value)
            {
               _name = XlateString.Assign(this, _name, value);
               UpdateRevision();
            }
         }
      }

      /// <summary>
      /// Setting this property does not call UpdateRevision.
      /// </summary>
      [XmlElement("DisplayName")]
      internal XlateString SerializedName
      {
         get { return _name; }
         set { _name = value; }
      }

      [XmlIgnore]
      public new ScreenMenu Parent
      {
         get { return (ScreenMenu) base.Parent; }
         set { base.Parent = value; }
      }

      internal override void PostProcess(ElementBase screenMenu)
      {
         // The cast throws if the parent is not a ScreenMenu.
         base.PostProcess((ScreenMenu) screenMenu);
         this.CustomizationSection.UIDTable.PostProcessXlateString(_name);
      }

      internal override string GetUIDPrefix()
      {
         return "SMI" + UserPrefix();
      }

      public override void FillPropertyBag(IPropertyBag bag)
      {
         // A blank line adds nothing to the bag, so it shows no properties at all.
         if (!BlankLine)
         {
            bag.AddProperty(this, "Name", LocalAPIResources.GetString("PROP_Name_Name"), typeof(string), Util.PROP_CAT_Display_Name, LocalAPIResources.GetString("PROP_Description_MenuItem_Name"), Name);
            addProperties(bag, false, false);
            if (CustomizationSection.IsAcadBldEnv())
            {
               bag.AddProperty(this, "OEMSupport", "Supported by OEM", typeof(bool), Util.PROP_CAT_Internal, "Is this Screen Menu Item available in OEM products?", OEMSupport, "", PropertyConverters.LocalizedBooleanConverter);
               bag.AddProperty(this, "LTSupport", "Supported by LT", typeof(bool), Util.PROP_CAT_Internal, "Is this Screen Menu Item available in LT products?", LTSupport, "", PropertyConverters.LocalizedBooleanConverter);
            }
         }
      }
   }
}
