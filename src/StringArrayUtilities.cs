/*
 * Static helpers for string arrays and StringCollections: membership tests with optional case
 * folding, an order-insensitive equality built on those tests, conversions between the two
 * container types, and an append that returns a new array. Comparisons use the invariant culture,
 * so results do not shift with the user's locale.
 */
using System;
using System.Collections.Specialized;

namespace Autodesk.AutoCAD.Customization {
	
	internal class StringArrayUtilities {
        /// <summary>
        /// The private constructor keeps the class from being instantiated; every member is static.
        /// </summary>
        private StringArrayUtilities() {}

        /// <summary>
        /// A null array contains nothing, while a null b matches a null entry because
        /// String.Compare ranks two nulls as equal.
        /// </summary>
        public static bool Contains(string[] a, string b, bool ignoreCase) {
            if (a == null) {
				return false;
			}
            for (int i = 0; i < a.Length; i++) {
                if (String.Compare(a[i],b,ignoreCase,System.Globalization.CultureInfo.InvariantCulture) == 0) {
                    return true;
				}
            }
            return false;
		}

		public static bool Contains(StringCollection a, string b, bool ignoreCase) {
			if (a == null) {
				return false;
			}
			for (int i = 0; i < a.Count; i++) {
				if (String.Compare(a[i],b,ignoreCase,System.Globalization.CultureInfo.InvariantCulture) == 0) {
					return true;
				}
			}
			return false;
		}

		#region public static Equals
		/// <summary>
		/// A null array equals an empty one. The check is by membership both ways and ignores
		/// order; repeats are not counted.
		/// </summary>
		public static bool Equals ( string[] a, string[] b, bool ignoreCase ) {

			if ( a == null && b == null ) 
				return true;
			if ( a == null && b != null ) {
				if ( b.Length == 0 ) 
					return true;
				return false;
			}
            if ( b == null && a != null ) {
				if ( a.Length == 0 ) 
					return true;
				return false;
			}
			if ( a.Length != b.Length ) 
				return false;
			// Example: {"a","a","b"} and {"a","b","b"} pass, since both have length 3 and every
			// element of each is found in the other.
			for ( int i = 0; i < a.Length; i++ ) {
				if ( !Contains ( b, a[i], ignoreCase ) ) 
					return false;
				if ( !Contains ( a, b[i], ignoreCase ) ) 
					return false;
			}
				
			return true;
		}

		#endregion

		#region public static FromCollection

		public static string[] FromCollection(StringCollection col) {
			string[]		arr = new string[col.Count];

			col.CopyTo(arr,0);
			return arr;
		}

		#endregion

		#region public static ToCollection

		public static StringCollection ToCollection(string[] arr) {
			StringCollection	col = new StringCollection();

			for (int i=0; i<arr.Length; i++) {
				col.Add(arr[i]);
			}

			return col;
		}

		#endregion

		#region public static Add

		/// <summary>
		/// Builds a fresh array one longer than a and places b last. Add(null, "x") yields {"x"},
		/// and Add({"p"}, "q") copies one element and yields {"p","q"}.
		/// </summary>
		public static string[] Add( string[] a, string b ) {
			int			len = 1;

			if ( null != a ) {
				len = a.Length + 1;
			}

			string[]	ret = new string[len];
			if ( null != a ) {
				System.Array.Copy(a, 0, ret, 0, len-1);
			}
			ret[len-1] = b;
			return ret;
		}
		#endregion
    }

}
