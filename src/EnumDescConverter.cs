using System;
using System.ComponentModel;
using System.Reflection;

namespace Autodesk.AutoCAD.Customization
{
   /// <summary>Maps text back to an enum value through the value's name or its described text.</summary>
   public class EnumDescConverter
   {
      /// <summary>
      /// Returns the value whose name, or whose Description resource text, equals the given text
      /// (ignoring case); defaultValue when none does.
      /// </summary>
      public static object GetEnumValue(Type enumType, string text, object defaultValue)
      {
         if (text == null)
         {
            return defaultValue;
         }
         foreach (FieldInfo field in enumType.GetFields(BindingFlags.Public | BindingFlags.Static))
         {
            if (Util.IsEqualNoCase(field.Name, text))
            {
               return field.GetValue(null);
            }
            DescriptionAttribute[] descriptions = (DescriptionAttribute[]) field.GetCustomAttributes(typeof(DescriptionAttribute), false);
            if (descriptions.Length > 0 && Util.IsEqualNoCase(LocalAPIResources.GetString(descriptions[0].Description), text))
            {
               return field.GetValue(null);
            }
         }
         return defaultValue;
      }
   }
}
