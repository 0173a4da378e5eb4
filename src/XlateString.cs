/*
 * A text value paired with a string ID and a translate flag. It is serialized with the text as XML
 * content and the ID and flag as attributes. Static helpers read its text null-safely and assign
 * new text, either reusing an existing instance or creating one with an ID issued by the UID
 * table.
 */
using System;
using System.Xml.Serialization;

namespace Autodesk.AutoCAD.Customization
{
   [XmlType]
   internal class XlateString
   {
      internal const string Prefix = "XLS";

      string m_uid;
      [XmlAttribute] public bool xlate;
      private string prvtText;

      [XmlAttribute]
      public string UID
      {
         get { return m_uid; }
         set
         {
            // An ID can never be cleared; null is rejected.
            if (value == null)
            {
               throw new ArgumentNullException("UID", "stringIDs must be set");
            }
            m_uid = value;
         }
      }

      [XmlText]
      public string Text
      {
         get { return prvtText; }
         set { prvtText = value; }
      }

      public XlateString()
      {
         xlate = true;
      }

      public XlateString(string name, string uid)
         :this(name, uid, true)
      {
      }

      public XlateString(string name, string uid, bool translate)
      {
         if (name == null)
         {
            // A null name becomes an empty string, so Text is never null after this constructor.
            Text = "";
         }
         else
         {
            Text = name;
         }

         UID = uid;
         xlate = translate;
      }

      /// <summary>
      /// This constructor does not chain to the parameterless one, so a null source leaves xlate
      /// false, not true.
      /// </summary>
      public XlateString(XlateString xStr)
      {
         if (xStr != null)
         {
            Text = xStr.Text;
            xlate = xStr.xlate;
            if (xStr.UID != null)
            {
               UID = xStr.UID;
            }
         }
      }

      public static string ToString(XlateString xlate)
      {
         if (xlate == null)
         {
            return null;
         }

         return xlate.Text;
      }

      public static XlateString Assign(ElementBase target, XlateString property, string newValue)
      {
         if (newValue == null)
         {
            return null;
         }

         if (property != null)
         {
            property.Text = newValue;
         }
         else
         {
            property = new XlateString(newValue, target.CustomizationSection.UIDTable.IssueStringID(property));
         }
         return property;
      }
   }
}
