/*
 * Models one screen menu of a menu group: its name, description, start line, aliases and an
 * ordered list of items. The public constructor adds the menu to its group's ScreenMenus, while
 * the internal one only builds empty collections and leaves the parent to be set in PostProcess.
 * The Name, Description and StartLine setters store a value and call UpdateRevision only when it
 * differs from the current one, and the Serialized properties give the serializer the raw
 * XlateString fields without that step. FillPropertyBag describes the menu for a property bag and
 * puts the localized type name into several descriptions.
 */
using System;
using System.Collections.Specialized;
using System.Xml.Serialization;

namespace Autodesk.AutoCAD.Customization
{
   /// <summary>
   /// Screen menu inside a MenuGroup: a list of items and blank lines shown from StartLine on,
   /// plus aliases.
   /// </summary>
   [XmlType]
   public class ScreenMenu : CustomizationElement
   {
      AliasCollection _aliases;
      ScreenMenuItemCollection _screenMenuItems;
      XlateString _name;
      XlateString _description;
      int _startLine;

      internal ScreenMenu()
         :base(null)
      {
         _screenMenuItems = new ScreenMenuItemCollection(this);
         _aliases = new AliasCollection(this);
      }

      /// <summary>
      /// The menu adds itself to the parent group. translateName says whether the name is text to
      /// translate; menus named after their alias pass false.
      /// </summary>
      public ScreenMenu(MenuGroup parent, string name, StringCollection aliases, int startLine, bool translateName)
         :base(parent)
      {
         // Both collections exist before Name is assigned and before the menu joins its group.
         _aliases = new AliasCollection(this, aliases);
         _screenMenuItems = new ScreenMenuItemCollection(this);
         _startLine = startLine;
         Name = name;
         // The xlate flag is set only when the assignment produced an XlateString; otherwise this
         // step is skipped.
         if (_name != null)
         {
            _name.xlate = translateName;
         }
         // Parent is the group passed to base, cast back to MenuGroup; the menu goes at the end of
         // that group's ScreenMenus.
         this.Parent.ScreenMenus.Add(this);
      }

      [XmlElement("Alias", typeof(string))]
      public AliasCollection Aliases
      {
         get
         {
            // Created on demand, so callers never receive null.
            if (_aliases == null)
            {
               _aliases = new AliasCollection(this);
            }
            return _aliases;
         }
      }

      [XmlElement("ScreenMenuItem", typeof(ScreenMenuItem))]
      public ScreenMenuItemCollection ScreenMenuItems
      {
         get { return _screenMenuItems; }
      }

      [XmlIgnore]
      public string Name
      {
         get { return XlateString.ToString(_name); }
         set
         {
            // Assigning the text the menu already has leaves both the field and the revision
            // untouched.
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
      [XmlElement("Name")]
      internal XlateString SerializedName
      {
         get { return _name; }
         set { _name = value; }
      }

      [XmlIgnore]
      public string Description
      {
         get { return XlateString.ToString(_description); }
         set
         {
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

      /// <summary>The screen line the first item is shown on.</summary>
      [XmlAttribute]
      public int StartLine
      {
         get { return _startLine; }
         set
         {
            // Any int is stored as given. For example, changing 3 to 5 stores 5 and updates the
            // revision, while setting 3 again does nothing.
            if (_startLine != value)
            {
               _startLine = value;
               UpdateRevision();
            }
         }
      }

      [XmlIgnore]
      public new MenuGroup Parent
      {
         get { return (MenuGroup) base.Parent; }
         set { base.Parent = value; }
      }

      /// <summary>
      /// Hands the item's base a null macro UID and gives the item no name.
      /// </summary>
      public void AddBlankLine()
      {
         // The item constructor appends itself to this menu.
         new ScreenMenuItem(this, null);
      }

      internal override void PostProcess(ElementBase menuGroup)
      {
         // The cast throws if the parent is not a MenuGroup. The base work runs first, then every
         // item is post-processed with this menu as its parent.
         base.PostProcess((MenuGroup) menuGroup);

         // A null items collection is replaced by an empty one so the loop below always has a list
         // to walk.
         if (_screenMenuItems == null)
         {
            _screenMenuItems = new ScreenMenuItemCollection(this);
         }
         foreach (ScreenMenuItem item in ScreenMenuItems)
         {
            item.PostProcess(this);
         }

         // Name and description go through the section's UID table after all items are done.
         this.CustomizationSection.UIDTable.PostProcessXlateString(_name);
         this.CustomizationSection.UIDTable.PostProcessXlateString(_description);
      }

      internal override string GetUIDPrefix()
      {
         return "SM" + UserPrefix();
      }

      public override void FillPropertyBag(IPropertyBag bag)
      {
         string name = LocalAPIResources.GetString("NAME_ScreenMenu");
         bag.AddProperty(this, "Name", LocalAPIResources.GetString("PROP_Name_Name"), typeof(string), Util.PROP_CAT_General, LocalAPIResources.GetString("PROP_Description_ScreenMenu_Name"), Name);
         bag.AddProperty(this, "Description", LocalAPIResources.GetString("PROP_Name_Description"), typeof(string), Util.PROP_CAT_General, String.Format(LocalAPIResources.GetString("PROP_DESC_Description"), name), Description);
         bag.AddProperty(this, "StartLine", LocalAPIResources.GetString("PROP_Name_StartLine"), typeof(int), Util.PROP_CAT_General, LocalAPIResources.GetString("PROP_Description_ScreenMenu_StartLine"), StartLine, "", PropertyConverters.NumberErrorReflector);

         // A read-only section shows the aliases as one string; an editable one shows a string
         // array, edited by the alias editor named below.
         Type type = this.CustomizationSection.ReadOnly ? typeof(string) : typeof(string[]);
         bag.AddProperty(this, "Aliases", LocalAPIResources.GetString("PROP_Name_Aliases"), type, Util.PROP_CAT_Advanced, String.Format(LocalAPIResources.GetString("PROP_Description_Aliases"), name), Aliases, "Autodesk.AutoCAD.Customization.AliasEditor", PropertyConverters.StringCollectionConverter);
         bag.AddProperty(this, "ElementID", LocalAPIResources.GetString("PROP_Name_UID"), typeof(string), Util.PROP_CAT_Advanced, String.Format(LocalAPIResources.GetString("PROP_Description_UID"), name), ElementID, true);

         // The two internal boolean flags are listed only when IsAcadBldEnv returns true.
         if (CustomizationSection.IsAcadBldEnv())
         {
            bag.AddProperty(this, "OEMSupport", "Supported by OEM", typeof(bool), Util.PROP_CAT_Internal, "Is this Screen Menu available in OEM products?", OEMSupport, "", PropertyConverters.LocalizedBooleanConverter);
            bag.AddProperty(this, "LTSupport", "Supported by LT", typeof(bool), Util.PROP_CAT_Internal, "Is this Screen Menu available in LT products?", LTSupport, "", PropertyConverters.LocalizedBooleanConverter);
         }
      }
   }
}
