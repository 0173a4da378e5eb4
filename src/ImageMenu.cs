/*
 * An image tile menu within a menu group: aliases, items, and a dialog title and description kept
 * as XlateString values. The public constructor adds the new menu to its group's ImageMenus; the
 * parameterless one, used when reading, leaves that to loading. The string properties change the
 * stored value through XlateString.Assign and mark a revision, while the Serialized properties
 * read and write the raw values. PostProcess gives each item this menu as parent and passes both
 * strings to the section's UID table.
 */
using System;
using System.Collections.Specialized;
using System.Xml.Serialization;

namespace Autodesk.AutoCAD.Customization
{
   /// <summary>
   /// Image tile menu inside a MenuGroup: a dialog, titled by DialogTitle, that lists slides to
   /// pick from, plus aliases.
   /// </summary>
   [XmlType]
   public class ImageMenu : CustomizationElement
   {
      AliasCollection _aliases;
      ImageMenuItemCollection _imageMenuItems;
      /// <summary>
      /// The title and description are kept as XlateString objects; the public string properties
      /// convert them to and from text.
      /// </summary>
      XlateString _dialogTitle;
      XlateString _description;

      /// <summary>
      /// Creates empty collections but no title or parent; both arrive while the file is read and
      /// in PostProcess.
      /// </summary>
      internal ImageMenu()
         :base(null)
      {
         _imageMenuItems = new ImageMenuItemCollection(this);
         _aliases = new AliasCollection(this);
      }

      /// <summary>
      /// The menu adds itself to the parent group; its name is the title of its dialog.
      /// </summary>
      public ImageMenu(MenuGroup parent, string name, StringCollection aliases)
         :base(parent)
      {
         _aliases = new AliasCollection(this, aliases);
         _imageMenuItems = new ImageMenuItemCollection(this);
         // Goes through the property, so the title is assigned with XlateString.Assign and marks a
         // revision rather than being stored raw.
         DialogTitle = name;
         // The menu joins the group only after its aliases, items and title are set.
         this.Parent.ImageMenus.Add(this);
      }

      [XmlElement("Alias", typeof(string))]
      public AliasCollection Aliases
      {
         get
         {
            if (_aliases == null)
            {
               _aliases = new AliasCollection(this);
            }
            return _aliases;
         }
      }

      [XmlElement("ImageMenuItem", typeof(ImageMenuItem))]
      public ImageMenuItemCollection ImageMenuItems
      {
         get { return _imageMenuItems; }
      }

      [XmlIgnore]
      public string DialogTitle
      {
         get { return XlateString.ToString(_dialogTitle); }
         set
         {
            // Comparing first means setting the same title again records no revision.
            if (DialogTitle != value)
            {
               _dialogTitle = XlateString.Assign(this, _dialogTitle, value);
               UpdateRevision();
            }
         }
      }

      /// <summary>
      /// The file stores the XlateString itself; the reader sets it here directly, with no Assign
      /// and no revision.
      /// </summary>
      [XmlElement("DialogTitle")]
      internal XlateString SerializedDialogTitle
      {
         get { return _dialogTitle; }
         set { _dialogTitle = value; }
      }

      [XmlIgnore]
      public string Description
      {
         get { return XlateString.ToString(_description); }
         set
         {
            // As with the title, an unchanged description leaves the revision alone.
            if (Description != value)
            {
               _description = XlateString.Assign(this, _description, value);
               UpdateRevision();
            }
         }
      }

      [XmlElement("Description")]
      internal XlateString SerializedDescription
      {
         get { return _description; }
         set { _description = value; }
      }

      [XmlIgnore]
      public new MenuGroup Parent
      {
         get { return (MenuGroup) base.Parent; }
         set { base.Parent = value; }
      }

      internal override void PostProcess(ElementBase menuGroup)
      {
         // The cast assumes the parent passed in is a MenuGroup.
         base.PostProcess((MenuGroup) menuGroup);

         // Guards the loop below against a missing item collection.
         if (_imageMenuItems == null)
         {
            _imageMenuItems = new ImageMenuItemCollection(this);
         }
         foreach (ImageMenuItem item in ImageMenuItems)
         {
            item.PostProcess(this);
         }

         // Both strings go through the UID table after the items are processed, with the menu
         // already attached to its section.
         this.CustomizationSection.UIDTable.PostProcessXlateString(_dialogTitle);
         this.CustomizationSection.UIDTable.PostProcessXlateString(_description);
      }

      internal override string GetUIDPrefix()
      {
         // Image menu UIDs start with IM, followed by UserPrefix().
         return "IM" + UserPrefix();
      }

      public override void FillPropertyBag(IPropertyBag bag)
      {
         string name = LocalAPIResources.GetString("NAME_ImageMenu");
         bag.AddProperty(this, "DialogTitle", LocalAPIResources.GetString("PROP_Name_DialogTitle"), typeof(string), Util.PROP_CAT_General, LocalAPIResources.GetString("PROP_Description_ImageMenu_DialogTitle"), DialogTitle);
         bag.AddProperty(this, "Description", LocalAPIResources.GetString("PROP_Name_Description"), typeof(string), Util.PROP_CAT_General, String.Format(LocalAPIResources.GetString("PROP_DESC_Description"), name), Description);

         // As for button groups, a read-only section shows the aliases as one string instead of an
         // editable array.
         Type type = this.CustomizationSection.ReadOnly ? typeof(string) : typeof(string[]);
         bag.AddProperty(this, "Aliases", LocalAPIResources.GetString("PROP_Name_Aliases"), type, Util.PROP_CAT_Advanced, String.Format(LocalAPIResources.GetString("PROP_Description_Aliases"), name), Aliases, "Autodesk.AutoCAD.Customization.AliasEditor", PropertyConverters.StringCollectionConverter);
         bag.AddProperty(this, "ElementID", LocalAPIResources.GetString("PROP_Name_UID"), typeof(string), Util.PROP_CAT_Advanced, String.Format(LocalAPIResources.GetString("PROP_Description_UID"), name), ElementID, true);

         // The OEM and LT flags are shown only in the build environment.
         if (CustomizationSection.IsAcadBldEnv())
         {
            bag.AddProperty(this, "OEMSupport", "Supported by OEM", typeof(bool), Util.PROP_CAT_Internal, "Is this Image Tile Menu available in OEM products?", OEMSupport, "", PropertyConverters.LocalizedBooleanConverter);
            bag.AddProperty(this, "LTSupport", "Supported by LT", typeof(bool), Util.PROP_CAT_Internal, "Is this Image Tile Menu available in LT products?", LTSupport, "", PropertyConverters.LocalizedBooleanConverter);
         }
      }
   }
}
