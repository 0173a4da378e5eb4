using System.Reflection;
using System.Xml.Serialization;

namespace Autodesk.AutoCAD.Customization
{
   /// <summary>
   /// Key combination of a keyboard shortcut: the modifier keys plus either a character or, when
   /// bUseVirtual is set, a virtual key name such as F1 or INSERT.
   /// </summary>
   [XmlType]
   public class AcceleratorKeyCombo
   {
      AcceleratorKey m_modifierKey;
      string m_acceleratorCharacter;
      string m_virtualCharacter;
      bool m_useVirtual;

      internal AcceleratorKeyCombo()
      {
      }

      /// <summary>
      /// modifierKeys is empty or modifier names joined by '+' (SHIFT, CTRL, ALT, in any order);
      /// key is a single character, or a virtual key name when useVirtual is set.
      /// </summary>
      public AcceleratorKeyCombo(string modifierKeys, string key, bool useVirtual)
      {
         m_modifierKey = ParseModifierKeys(modifierKeys);
         m_useVirtual = useVirtual;
         // Only one of the two key fields is used; the other stays null and is not written.
         if (useVirtual)
         {
            m_virtualCharacter = key;
         }
         else
         {
            m_acceleratorCharacter = key;
         }
      }

      internal AcceleratorKey ModifierKey
      {
         get { return m_modifierKey; }
         set { m_modifierKey = value; }
      }

      public string AcceleratorCharacter
      {
         get { return m_acceleratorCharacter; }
         internal set { m_acceleratorCharacter = value; }
      }

      public string VirtualCharacter
      {
         get { return m_virtualCharacter; }
         internal set { m_virtualCharacter = value; }
      }

      public bool bUseVirtual
      {
         get { return m_useVirtual; }
         internal set { m_useVirtual = value; }
      }

      /// <summary>
      /// The combination as text, modifiers first in their file form: "CTRL+S", "SHIFT+CTRL+F2",
      /// or the key alone without modifiers.
      /// </summary>
      internal string KeyText
      {
         get
         {
            string key = m_useVirtual ? m_virtualCharacter : m_acceleratorCharacter;
            if (m_modifierKey == AcceleratorKey.NONE)
            {
               return key;
            }
            // The modifier text is the enum value's XmlEnum name where it has one (SHIFT+CTRL),
            // else the value's own name (CTRL).
            FieldInfo field = typeof(AcceleratorKey).GetField(m_modifierKey.ToString());
            XmlEnumAttribute[] names = (XmlEnumAttribute[]) field.GetCustomAttributes(typeof(XmlEnumAttribute), false);
            return ((names.Length > 0) ? names[0].Name : field.Name) + "+" + key;
         }
      }

      static AcceleratorKey ParseModifierKeys(string modifierKeys)
      {
         bool shift = false;
         bool ctrl = false;
         bool alt = false;
         if (modifierKeys != null)
         {
            foreach (string name in modifierKeys.Split('+'))
            {
               shift |= Util.IsEqualNoCase(name.Trim(), "SHIFT");
               ctrl |= Util.IsEqualNoCase(name.Trim(), "CTRL");
               alt |= Util.IsEqualNoCase(name.Trim(), "ALT");
            }
         }

         if (shift && ctrl && alt) return AcceleratorKey.SHIFTCTRLALT;
         if (shift && ctrl) return AcceleratorKey.SHIFTCTRL;
         if (shift && alt) return AcceleratorKey.SHIFTALT;
         if (ctrl && alt) return AcceleratorKey.CTRLALT;
         if (shift) return AcceleratorKey.SHIFT;
         if (ctrl) return AcceleratorKey.CTRL;
         if (alt) return AcceleratorKey.ALT;
         return AcceleratorKey.NONE;
      }
   }
}
