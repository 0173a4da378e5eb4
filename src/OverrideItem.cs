using System;
using System.Xml.Serialization;

namespace Autodesk.AutoCAD.Customization
{
   /// <summary>
   /// One half of a temporary override: the macro that runs when its key goes down, or when it
   /// comes up again. A null MacroID runs nothing.
   /// </summary>
   [XmlType]
   public class OverrideItem
   {
      OverrideKeyState m_keyState;
      string m_macroID;

      internal OverrideItem()
      {
      }

      internal OverrideItem(OverrideKeyState keyState, MenuMacro macro)
      {
         m_keyState = keyState;
         m_macroID = (macro == null) ? null : macro.ElementID;
      }

      [XmlIgnore]
      public OverrideKeyState KeyState
      {
         get { return m_keyState; }
      }

      /// <summary>The key state as written to the file: "Down" or "Up".</summary>
      [XmlAttribute("KeyState")]
      public string SerializedKeyState
      {
         get { return m_keyState.ToString(); }
         // Any other text throws ArgumentException.
         internal set { m_keyState = (OverrideKeyState) Enum.Parse(typeof(OverrideKeyState), value); }
      }

      public string MacroID
      {
         get { return m_macroID; }
         internal set { m_macroID = value; }
      }
   }
}
