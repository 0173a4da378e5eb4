/*
 * A translatable text reference with a UID, serialized as XML attributes and text. Static helpers
 * turn menu labels into display names and rebuild mnemonic markers in older labels.
 */
using System;
using System.Xml.Serialization;

namespace Autodesk.AutoCAD.Customization {
	
	[XmlType]
	#region class XlateStringRef
	internal class XlateStringRef : ElementBase {
		[XmlAttribute] public bool xlate;
		private string			   m_uid;
		[XmlAttribute]
		public string UID {
			get { return m_uid; }
			// Without a parent, the given UID is kept as is; with a parent, the value is ignored
			// and a new ID is issued from the section's UID table.
			set { 
				if ( Parent == null )
					m_uid = value;
				else
					m_uid = CustomizationSection.UIDTable.IssueStringID(this); 
			}
		}
		private string			   prvtText;
		[XmlText]
		public string Text {
			get { return prvtText; }
			set { 
				prvtText = value; 
				if ( prvtText == null ) return;
				prvtText = prvtText.Trim();
			}
		}

		public XlateStringRef()
			: base(null) {
		}
		public XlateStringRef( XlateString xStr, PopMenuItem par )
			: base(par) {
				// Fields are copied directly, bypassing the setters, so the text is not trimmed
				// and the existing UID is kept.
				prvtText = xStr.Text;
				xlate = xStr.xlate;
				m_uid = xStr.UID;
		}
		public XlateStringRef( string text, PopMenuItem par )
			: base(par) {
				Text = text;
				xlate = true;
				UID = null;
		}
		#region public member functions
		public static string GetDisplayName ( string name ) {
			if (name == null)
				return null;
			string newName = name;
			if (ContainsDiesel(name) && CustomizationSection.HostServices != null )
				newName = CustomizationSection.HostServices.GetDieselEvalString ( newName );
			// Removes each & not followed by another &: "&File" becomes "File", and "&&Save"
			// becomes "&Save".
			newName = System.Text.RegularExpressions.Regex.Replace( newName, "&(?!&)", "" );
			// Then removes any single character in parentheses: "Open (O)" becomes "Open " with a
			// trailing space.
			newName = System.Text.RegularExpressions.Regex.Replace( newName, @"\(.\)", "" );
		
			return newName;
		}

		public static bool ContainsDiesel ( string str ) {
			if ( (str == null) ) return false;
		    return str.StartsWith("$") || str.StartsWith("!") || str.StartsWith("~");
		}

		/// <summary>
		/// Only a name without &amp; is changed. A valid index gets &amp; inserted there; otherwise
		/// &amp; goes before the first case-insensitive match of mnemonicChar, so ("Save", -1, "v")
		/// gives "Sa&amp;ve". Any diesel text is then prefixed.
		/// </summary>
		public static string FixupLegacyName( string name, int mnemonicIndex, string mnemonicChar, string diesel ) {
			if ( name != null && name.IndexOf("&") == -1 ) {
				if ( mnemonicIndex != -1 && mnemonicIndex < name.Length ) {
					name = name.Insert ( mnemonicIndex, "&");
				} else if (!Util.IsEmpty(mnemonicChar)) {
					mnemonicIndex = name.ToUpper().IndexOf(mnemonicChar.ToUpper());
					if (mnemonicIndex >= 0)
						name = name.Insert ( mnemonicIndex, "&");
				}
			}
			if (diesel != null)
				name = diesel + name;
			return name;
		}
		#endregion
		#region properties
		public bool HasDiesel {
			get {
				return ContainsDiesel(Text);
			}
		}
		#endregion
    }
	#endregion

}
