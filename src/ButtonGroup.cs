/*
 * A group of mouse or digitizer buttons, holding aliases and ButtonItems. The public constructors
 * register the new group in its parent's MouseButtons or DigitizerButtons, chosen by the prefix.
 * The parameterless constructor, used when reading a file, attaches to nothing; PostProcess later
 * gives it its menu group and passes itself to each item as parent. Property pages get aliases
 * and, in the build environment, OEM and LT flags.
 */
using System;
using System.Collections.Specialized;
using System.Xml.Serialization;

namespace Autodesk.AutoCAD.Customization
{
   /// <summary>
   /// A group of mouse or digitizer buttons, named by its alias (e.g. ALTERNATE AUX1). The prefix
   /// picks the collection: AUX groups are mouse buttons, BUTTONS groups digitizer buttons.
   /// </summary>
   [XmlType]
   public class ButtonGroup : CustomizationElement
   {
      AliasCollection _aliases;
      ButtonItemCollection _buttonItems;

      /// <summary>
      /// Leaves Parent null and the group outside any collection; reading adds it, and PostProcess
      /// sets the parent.
      /// </summary>
      internal ButtonGroup()
         :base(null)
      {
         _aliases = new AliasCollection(this);
         _buttonItems = new ButtonItemCollection(this);
      }

      public ButtonGroup(MenuGroup parent, StringCollection aliases, BUTTONPREFIX prefix)
         :base(parent)
      {
         // An index of -1 makes ConstructorGuts append the group at the end.
         ConstructorGuts(new AliasCollection(this, aliases), prefix, -1);
      }

      /// <summary>
      /// Copy constructor: the items are not copied (ButtonGroupCollection.Clone does that). The
      /// copy takes the next free alias of its collection, so it does not shadow the source.
      /// </summary>
      public ButtonGroup(ButtonGroup sourceGroup, MenuGroup parent, int index, BUTTONPREFIX prefix)
         :base(parent)
      {
         AliasCollection aliases = new AliasCollection(this);
         // NextAlias is asked before the copy is added, so it is chosen from the groups already
         // there.
         aliases.Add(GroupsOf(parent, prefix).NextAlias());
         ConstructorGuts(aliases, prefix, index);
      }

      /// <summary>
      /// AUX selects MouseButtons; any other prefix selects DigitizerButtons.
      /// </summary>
      private static ButtonGroupCollection GroupsOf(MenuGroup parent, BUTTONPREFIX prefix)
      {
         if (prefix == BUTTONPREFIX.AUX)
         {
            return parent.MouseButtons;
         }
         return parent.DigitizerButtons;
      }

      /// <summary>
      /// Relies on Parent already being set by the base constructor, since it finds the collection
      /// through Parent.
      /// </summary>
      private void ConstructorGuts(AliasCollection aliases, BUTTONPREFIX prefix, int index)
      {
         _aliases = aliases;
         _buttonItems = new ButtonItemCollection(this);

         // Adds itself to the group's collection. An index out of range appends.
         ButtonGroupCollection groups = GroupsOf(Parent, prefix);
         // With three groups, index 1 inserts at position 1 and shifts the rest; index 3, -1 or
         // any negative value appends.
         if (index > -1 && index < groups.Count)
         {
            groups.Insert(index, this);
         }
         else
         {
            groups.Add(this);
         }
      }

      [XmlElement("Alias", typeof(string))]
      public AliasCollection Aliases
      {
         get
         {
            // Created on first use, so callers never get a null collection even when reading left
            // it unset.
            if (_aliases == null)
            {
               _aliases = new AliasCollection(this);
            }
            return _aliases;
         }
      }

      [XmlElement("ButtonItem", typeof(ButtonItem))]
      public ButtonItemCollection ButtonItems
      {
         get { return _buttonItems; }
      }

      [XmlIgnore]
      public new MenuGroup Parent
      {
         // The cast assumes the parent is a MenuGroup; a null parent gives null.
         get { return (MenuGroup) base.Parent; }
         set { base.Parent = value; }
      }

      internal override void PostProcess(ElementBase menuGroup)
      {
         base.PostProcess((MenuGroup) menuGroup);

         // Makes sure the items exist before each one is given this group as parent.
         if (_buttonItems == null)
         {
            _buttonItems = new ButtonItemCollection(this);
         }
         foreach (ButtonItem item in ButtonItems)
         {
            item.PostProcess(this);
         }
      }

      internal override string GetUIDPrefix()
      {
         // Button group UIDs start with BG, followed by UserPrefix().
         return "BG" + UserPrefix();
      }

      public override void FillPropertyBag(IPropertyBag bag)
      {
         // A read-only section shows the aliases as one string; an editable one as a string array
         // for the alias editor.
         Type type = this.CustomizationSection.ReadOnly ? typeof(string) : typeof(string[]);
         string name = LocalAPIResources.GetString("NAME_ButtonGroup");
         string description = String.Format(LocalAPIResources.GetString("PROP_Description_Aliases"), name);
         bag.AddProperty(this, "Aliases", LocalAPIResources.GetString("PROP_Name_Aliases"), type, Util.PROP_CAT_Advanced, description, Aliases, "Autodesk.AutoCAD.Customization.AliasEditor", PropertyConverters.StringCollectionConverter);

         // The OEM and LT flags are offered only when IsAcadBldEnv() is true.
         if (CustomizationSection.IsAcadBldEnv())
         {
            bag.AddProperty(this, "OEMSupport", "Supported by OEM", typeof(bool), Util.PROP_CAT_Internal, "Is this Button Group available in OEM products?", OEMSupport, "", PropertyConverters.LocalizedBooleanConverter);
            bag.AddProperty(this, "LTSupport", "Supported by LT", typeof(bool), Util.PROP_CAT_Internal, "Is this Button Group available in LT products?", LTSupport, "", PropertyConverters.LocalizedBooleanConverter);
         }
      }
   }
}
