/*
 * Models a temporary override in a menu group: a name, a description, the key text wrapped in an
 * OverrideKey, and two OverrideItem halves for key down and key up. The public constructor fills
 * every field and appends the override to the group's TemporaryOverrides. The loading path instead
 * sets fields through the Serialized properties, Key and AddOverrideItem, then runs PostProcess.
 * Through IShortcutKeyCombo it reports its name and key code, and renaming it notifies the parent
 * group of a shortcut key change.
 */
using System;
using System.Xml.Serialization;

namespace Autodesk.AutoCAD.Customization
{
   /// <summary>
   /// Temporary override of a menu group: while its key is held down one macro is in effect, and
   /// another runs when the key comes up.
   /// </summary>
   [XmlType]
   public class TemporaryOverride : CustomizationElement, IShortcutKeyCombo
   {
      XlateString m_name;
      XlateString m_description;
      OverrideKey m_key;
      OverrideItem m_downOverride;
      OverrideItem m_upOverride;

      internal TemporaryOverride()
         :base(null)
      {
      }

      /// <summary>
      /// Appends the override to the group's TemporaryOverrides. key is the key code text;
      /// downMacro and upMacro may be null.
      /// </summary>
      public TemporaryOverride(MenuGroup parent, string name, string description, string key, MenuMacro downMacro, MenuMacro upMacro)
         :base(parent)
      {
         // The fields are set directly, so no name change is raised before the override is added.
         m_name = XlateString.Assign(this, null, name);
         m_description = XlateString.Assign(this, null, description);
         // The key text is wrapped as given. Each item constructor below receives its macro even
         // when that macro is null, tagged with its key state.
         m_key = new OverrideKey(key);
         m_downOverride = new OverrideItem(OverrideKeyState.Down, downMacro);
         m_upOverride = new OverrideItem(OverrideKeyState.Up, upMacro);
         // Parent is the group passed to base; adding last means the override is fully built when
         // it joins the collection.
         Parent.TemporaryOverrides.Add(this);
      }

      [XmlIgnore]
      public string Name
      {
         get { return XlateString.ToString(m_name); }
         set
         {
            if (Name != value)
            {
               m_name = XlateString.Assign(this, m_name, value);
               // The revision is updated first, then the group is told of the name change. An
               // override with no parent, such as one still being loaded, raises no event.
               UpdateRevision();
               if (Parent != null)
               {
                  Parent.FireShortcutKeyChanged(this, ShortcutKeyChangeAction.NameChanged);
               }
            }
         }
      }

      [XmlElement("Name")]
      internal XlateString SerializedName
      {
         // Serializer access to the raw XlateString, with no revision update and no event.
         get { return m_name; }
         set { m_name = value; }
      }

      [XmlIgnore]
      public string Description
      {
         get { return XlateString.ToString(m_description); }
         set
         {
            if (Description != value)
            {
               m_description = XlateString.Assign(this, m_description, value);
               UpdateRevision();
            }
         }
      }

      [XmlElement("Description")]
      internal XlateString SerializedDescription
      {
         get { return m_description; }
         set { m_description = value; }
      }

      [XmlElement("Key")]
      public OverrideKey Key
      {
         get { return m_key; }
         // Only code in this assembly can replace the key.
         internal set { m_key = value; }
      }

      /// <summary>The macro in effect while the key is down.</summary>
      public OverrideItem DownOverride
      {
         get { return m_downOverride; }
      }

      /// <summary>The macro that runs when the key comes up.</summary>
      public OverrideItem UpOverride
      {
         get { return m_upOverride; }
      }

      /// <summary>Stores a read item as the down or the up half, by its key state.</summary>
      internal void AddOverrideItem(OverrideItem item)
      {
         // Any state other than Down is stored as the up half, and a second Down item replaces the
         // first.
         if (item.KeyState == OverrideKeyState.Down)
         {
            m_downOverride = item;
         }
         else
         {
            m_upOverride = item;
         }
      }

      [XmlIgnore]
      public new MenuGroup Parent
      {
         get { return (MenuGroup) base.Parent; }
         set { base.Parent = value; }
      }

      public string ShortcutName()
      {
         return Name;
      }

      public string ShortcutKey()
      {
         // Null when no key was set, otherwise the key's Code text.
         return (m_key == null) ? null : m_key.Code;
      }

      internal override void PostProcess(ElementBase obj)
      {
         // The cast throws if the parent is not a MenuGroup.
         base.PostProcess((MenuGroup) obj);
         CustomizationSection.UIDTable.PostProcessXlateString(m_name);
         CustomizationSection.UIDTable.PostProcessXlateString(m_description);
      }

      internal override string GetUIDPrefix()
      {
         return "TO" + UserPrefix();
      }

      public override void FillPropertyBag(IPropertyBag bag)
      {
         bag.AddProperty(this, "Name", LocalAPIResources.GetString("PROP_Name_Name"), typeof(string), Util.PROP_CAT_General, LocalAPIResources.GetString("PROP_Description_TemporaryOverride_Name"), Name);
         bag.AddProperty(this, "Description", LocalAPIResources.GetString("PROP_Name_Description"), typeof(string), Util.PROP_CAT_General, LocalAPIResources.GetString("PROP_Description_TemporaryOverride"), Description);
         // The key is shown as its code text from ShortcutKey, not as the OverrideKey object.
         bag.AddProperty(this, "Key", LocalAPIResources.GetString("PROP_Name_Keys"), typeof(string), Util.PROP_CAT_Shortcut, LocalAPIResources.GetString("PROP_Description_Keys"), ShortcutKey(), true);
         string desc = String.Format(LocalAPIResources.GetString("PROP_Description_UID"), LocalAPIResources.GetString("NAME_TemporaryOverride"));
         bag.AddProperty(this, "ElementID", LocalAPIResources.GetString("PROP_Name_UID"), typeof(string), Util.PROP_CAT_Advanced, desc, ElementID, true);
         // The two internal boolean flags appear only when IsAcadBldEnv returns true.
         if (CustomizationSection.IsAcadBldEnv())
         {
            bag.AddProperty(this, "OEMSupport", "Supported by OEM", typeof(bool), Util.PROP_CAT_Internal, "Is this Temporary Override available in OEM products?", OEMSupport, "", PropertyConverters.LocalizedBooleanConverter);
            bag.AddProperty(this, "LTSupport", "Supported by LT", typeof(bool), Util.PROP_CAT_Internal, "Is this Temporary Override available in LT products?", LTSupport, "", PropertyConverters.LocalizedBooleanConverter);
         }
      }
   }
}
