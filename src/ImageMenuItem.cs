/*
 * Models one tile of an image tile menu and keeps its slide, display name and macro link in step
 * with the customization file. The public constructor binds the tile to a MenuMacro by its
 * ElementID and appends it to the parent ImageMenu's items. XML loading uses the internal
 * constructor and then PostProcess, which registers the display name with the section's UID table.
 * Each setter marks a new revision only when the value really changes, and the property bag shows
 * nothing for a blank line.
 */
using System;
using System.Xml.Serialization;

namespace Autodesk.AutoCAD.Customization
{
   /// <summary>
   /// Tile of an image menu: a slide (slide library and slide name), the name listed beside it,
   /// and the macro it runs, by UID. A null MacroID makes it a blank line.
   /// </summary>
   [XmlType]
   public class ImageMenuItem : CustomizationReference
   {
      XlateString _name;
      string _slideLibrary;
      string _slideName;

      internal ImageMenuItem()
         :base(null)
      {
      }

      /// <summary>
      /// Appends the item to the parent menu. It takes the macro's name as its own; a null macro
      /// gives a blank line.
      /// </summary>
      public ImageMenuItem(ImageMenu parent, MenuMacro menuMacro, string slideName, string slideLibrary)
         :base(parent, (menuMacro == null) ? null : menuMacro.ElementID)
      {
         _slideName = slideName;
         _slideLibrary = slideLibrary;
         // The name is copied once from the macro's current definition; for a blank line it stays
         // unset.
         if (menuMacro != null)
         {
            Name = menuMacro.macro.Name;
         }
         // Appended last, so the tile enters the menu's list with its slide and name already set.
         this.Parent.ImageMenuItems.Add(this);
      }

      [XmlAttribute]
      public bool BlankLine
      {
         get { return (MacroID == null); }
      }

      [XmlIgnore]
      public string Name
      {
         get { return XlateString.ToString(_name); }
         set
         {
            // An equal value returns without touching the string ID or the revision.
            if (Name != value)
            {
               _name = XlateString.Assign(this, _name, value);
               UpdateRevision();
            }
         }
      }

      /// <summary>
      /// The translatable name is written as the DisplayName element, so it keeps its string ID;
      /// Name itself is not serialized.
      /// </summary>
      [XmlElement("DisplayName")]
      internal XlateString SerializedName
      {
         get { return _name; }
         set { _name = value; }
      }

      /// <summary>The slide library the slide is taken from; null for a slide file of its own.</summary>
      [XmlAttribute]
      public string SlideLibrary
      {
         get { return _slideLibrary; }
         set
         {
            if (_slideLibrary != value)
            {
               _slideLibrary = value;
               UpdateRevision();
            }
         }
      }

      [XmlAttribute]
      public string SlideName
      {
         get { return _slideName; }
         set
         {
            if (_slideName != value)
            {
               _slideName = value;
               UpdateRevision();
            }
         }
      }

      [XmlIgnore]
      public new ImageMenu Parent
      {
         get { return (ImageMenu) base.Parent; }
         set { base.Parent = value; }
      }

      internal override void PostProcess(ElementBase imageMenu)
      {
         // The cast makes a parent other than an ImageMenu throw InvalidCastException before the
         // name is registered.
         base.PostProcess((ImageMenu) imageMenu);
         // Registers the loaded name with the section's UID table once the base step has run.
         this.CustomizationSection.UIDTable.PostProcessXlateString(_name);
      }

      internal override string GetUIDPrefix()
      {
         return "IMI" + UserPrefix();
      }

      public override void FillPropertyBag(IPropertyBag bag)
      {
         // A blank line has no slide or name to edit, so it adds no properties at all.
         if (!BlankLine)
         {
            bag.AddProperty(this, "Name", LocalAPIResources.GetString("PROP_Name_Name"), typeof(string), Util.PROP_CAT_Display_Name, LocalAPIResources.GetString("PROP_Description_MenuItem_Name"), Name);
            bag.AddProperty(this, "SlideLibrary", LocalAPIResources.GetString("PROP_Name_SlideLibrary"), typeof(string), Util.PROP_CAT_Slide, LocalAPIResources.GetString("PROP_Description_SlideLibrary"), SlideLibrary);
            bag.AddProperty(this, "SlideName", LocalAPIResources.GetString("PROP_Name_SlideName"), typeof(string), Util.PROP_CAT_Slide, LocalAPIResources.GetString("PROP_Description_SlideName"), SlideName);
            addProperties(bag, false, false);
            if (CustomizationSection.IsAcadBldEnv())
            {
               bag.AddProperty(this, "OEMSupport", "Supported by OEM", typeof(bool), Util.PROP_CAT_Internal, "Is this Image Tile Menu Item available in OEM products?", OEMSupport, "", PropertyConverters.LocalizedBooleanConverter);
               bag.AddProperty(this, "LTSupport", "Supported by LT", typeof(bool), Util.PROP_CAT_Internal, "Is this Image Tile Menu Item available in LT products?", LTSupport, "", PropertyConverters.LocalizedBooleanConverter);
            }
         }
      }
   }
}
