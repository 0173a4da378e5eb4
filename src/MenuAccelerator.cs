using System.Xml.Serialization;

namespace Autodesk.AutoCAD.Customization
{
   /// <summary>
   /// Keyboard shortcut of a menu group: a key combination that runs a macro, which it points at
   /// by UID.
   /// </summary>
   [XmlType]
   public class MenuAccelerator : CustomizationReference, IShortcutKeyCombo
   {
      AcceleratorKeyCombo m_keyCombo;

      internal MenuAccelerator()
         :base(null)
      {
      }

      /// <summary>
      /// Binds macro to the key combination and appends the shortcut to the group's Accelerators.
      /// keys is empty or modifier names joined by '+' (SHIFT+CTRL+ALT); key is a character, or a
      /// virtual key name such as F1 when useVirtual is set.
      /// </summary>
      public MenuAccelerator(MenuMacro macro, string keys, string key, bool useVirtual, MenuGroup parent)
         :base(parent, null)
      {
         m_keyCombo = new AcceleratorKeyCombo(keys, key, useVirtual);
         Parent.Accelerators.Add(this);
         // Set after the insert, so the setter enters the shortcut in the macro-reference index.
         MacroID = (macro == null) ? null : macro.ElementID;
      }

      [XmlElement("KeyCombo")]
      public AcceleratorKeyCombo KeyCombo
      {
         get { return m_keyCombo; }
         set
         {
            if (m_keyCombo != value)
            {
               m_keyCombo = value;
               UpdateRevision();
               // Detached shortcuts, such as those being read from a file, raise nothing.
               if (Parent != null)
               {
                  Parent.FireShortcutKeyChanged(this, ShortcutKeyChangeAction.KeyChanged);
               }
            }
         }
      }

      [XmlIgnore]
      public new MenuGroup Parent
      {
         get { return (MenuGroup) base.Parent; }
         set { base.Parent = value; }
      }

      /// <summary>The name of the macro the shortcut runs, or null when it has none.</summary>
      public string ShortcutName()
      {
         MenuMacro macro = MenuMacroReference;
         return (macro == null) ? null : macro.macro.Name;
      }

      /// <summary>The key combination as text, for example "CTRL+S".</summary>
      public string ShortcutKey()
      {
         return (m_keyCombo == null) ? null : m_keyCombo.KeyText;
      }

      internal override void PostProcess(ElementBase obj)
      {
         base.PostProcess((MenuGroup) obj);
      }

      internal override string GetUIDPrefix()
      {
         return "ACC" + UserPrefix();
      }

      public override void FillPropertyBag(IPropertyBag bag)
      {
         addProperties(bag, false, true);
         // The combination is shown as text; it is changed by assigning a new KeyCombo.
         bag.AddProperty(this, "KeyCombo", LocalAPIResources.GetString("PROP_Name_Keys"), typeof(string), Util.PROP_CAT_Shortcut, LocalAPIResources.GetString("PROP_Description_Keys"), ShortcutKey(), true);
         if (CustomizationSection.IsAcadBldEnv())
         {
            bag.AddProperty(this, "OEMSupport", "Supported by OEM", typeof(bool), Util.PROP_CAT_Internal, "Is this Shortcut available in OEM products?", OEMSupport, "", PropertyConverters.LocalizedBooleanConverter);
            bag.AddProperty(this, "LTSupport", "Supported by LT", typeof(bool), Util.PROP_CAT_Internal, "Is this Shortcut available in LT products?", LTSupport, "", PropertyConverters.LocalizedBooleanConverter);
         }
      }
   }
}
