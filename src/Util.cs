/*
 * Shared static helpers: property-grid category captions built from localized resources, small
 * string and list comparisons, an image-extension test, and the primary screen's working-area
 * size.
 */
using System;
using System.IO;
using System.Collections;
using System.Windows.Forms;

namespace Autodesk.AutoCAD.Customization {
	#region class Util
	public class Util {
		#region property names

		/// <summary>
		/// Leading tab characters sort before letters. When captions are ordered by string
		/// comparison, the three-tab General and Display_Name categories come first, then the
		/// two-tab ones, then Macro, then the captions with no prefix.
		/// </summary>
		internal static string PROP_CAT_General {
			get {
				return "\t\t\t" + LocalAPIResources.GetString("PROP_CAT_General");
			}
		}

		internal static string PROP_CAT_Display_Name {
			get {
				return "\t\t\t" + LocalAPIResources.GetString("PROP_CAT_Display");
			}
		}

		internal static string PROP_CAT_Appearance {
			get {
				return "\t\t" + LocalAPIResources.GetString("PROP_CAT_Appearance");
			}
		}

		internal static string PROP_CAT_Resize {
			get {
				return "\t\t" + LocalAPIResources.GetString("PROP_CAT_Resize");
			}
		}

		internal static string PROP_CAT_Macro {
			get {
				return "\t" + LocalAPIResources.GetString("PROP_CAT_Macro");
			}
		}

		internal static string PROP_CAT_Advanced {
			get {
				return LocalAPIResources.GetString("PROP_CAT_Advanced");
			}
		}

		internal static string PROP_CAT_Images {
			get {
				return LocalAPIResources.GetString("PROP_CAT_Images");
			}
		}

		internal static string PROP_CAT_Access {
			get {
				return LocalAPIResources.GetString("PROP_CAT_Access");
			}
		}

		internal static string PROP_CAT_Size {
			get {
				return LocalAPIResources.GetString("PROP_CAT_Size");
			}
		}

		internal static string PROP_CAT_Display {
			get {
				return LocalAPIResources.GetString("PROP_CAT_Display");
			}
		}

		internal static string PROP_CAT_DefaultGroup {
			get {
				return LocalAPIResources.GetString("PROP_CAT_DefaultGroup");
			}
		}

		internal static string PROP_CAT_Shortcut {
			get {
				return LocalAPIResources.GetString("PROP_CAT_Shortcut");
			}
		}

		internal static string PROP_CAT_Slide {
			get {
				return LocalAPIResources.GetString("PROP_CAT_Slide");
			}
		}

		// internal use only properties
		internal static string PROP_CAT_Internal {
			get {
				return "~ Internal Use Only ~";
			}
		}

		#endregion

	#region Static Functions

	public static bool IsEmpty(string s) {
		return s == null || s == string.Empty;
	}

	/// <summary>
	/// Two nulls compare equal, and a null never equals a non-null string.
	/// </summary>
	public static bool IsEqualNoCase ( string s1, string s2 ) {
		return String.Compare(s1,s2,true,System.Globalization.CultureInfo.InvariantCulture) == 0;
	}

	/// <summary>
	/// Each element is cast to string, so a non-string entry throws InvalidCastException. Unlike
	/// IsEqualNoCase, this comparison uses the current culture. Returns the first matching index,
	/// or -1.
	/// </summary>
	internal static int CaseInsensitiveIndexOf ( IList list, string o ) {
        int count = list.Count;
        for ( int i = 0; i < count; i++ ) {
            if ( String.Compare((string)list[i],o,true) == 0 )
                return i;
        }
        return -1;
    }
	
    /// <summary>
    /// s must be non-null. A dot is required before any extension parsing, and an ArgumentException
    /// from Path.GetExtension counts as not an image. For example, "Icon.BMP" lowers to ".bmp" and
    /// returns true.
    /// </summary>
    internal static bool IsImagePath ( string s ) {
        if ( s.IndexOf(".") == -1 ) {
			return false;
		}
		try {
            string path = Path.GetExtension( s ).ToLower();
            if ( path == ".bmp" || path == ".rle" || path == ".dib" )
                return true;
		}
		catch (ArgumentException) {
			return false;
		}

		return false;
	}

	internal static  int ScreenWidth() { 
		// WorkingArea excludes taskbars and docked toolbars, so these sizes can be smaller than
		// the full screen bounds.
		return Screen.PrimaryScreen.WorkingArea.Width;  
	}
	internal static int ScreenHeight(){
		return Screen.PrimaryScreen.WorkingArea.Height; 
	}
    
	#endregion Static Functions
	}
	#endregion class Util
}
