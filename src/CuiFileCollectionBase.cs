using System;
using System.Collections.Specialized;
using System.Xml.Serialization;

namespace Autodesk.AutoCAD.Customization
{
	/// <summary>
	/// This class serves as a base class to LspFileCollection and PartialMenuFileCollection.
	/// It allows to list files, but doesn't provide options to add/retrieve additional info.
	/// </summary>
	public class CuiFileCollectionBase : StringCollection
	{
		/// <summary>
		/// The owner of this collection ( LspFiles or PartialCuiFiles)
		/// </summary>
		internal  ElementBase _owner = null;

		internal ElementBase Owner
		{
			get{ return _owner ; }
			set
			{
				// Only a CustomizationElement is accepted as owner; any other value, including
				// null, throws.
				if(!(value is CustomizationElement))
					throw new InvalidCastException(LocalAPIResources.GetString("API_Invalid_Type"));
				_owner =  value as CustomizationElement; 
			}
		}
        /// <summary>
        /// Checks if the new object is valid for adding to a collection.
        /// </summary>
        /// <param name="value"> is a tested object. </param>
        protected void OnValidate(Object value)
		{
			if( !( value is string ) )
				throw new InvalidCastException(LocalAPIResources.GetString("API_Invalid_Type"));
		}

        /// <summary>
        /// Performs procedures when any propery in the collection was changed.
        /// </summary>
        protected virtual void OnModified()
		{
			// Parsing never marks the section dirty, and the owner must be set before any change
			// made outside parsing.
			if(!CustomizationSection.IsParsing)
			{
				_owner.CustomizationSection.MakeDirty();
			}
		}

        /// <summary>
        /// Adds an object into the collection.
        /// </summary>
        /// <param name="fileName"> is an added object.</param>
        /// <returns>an index of added file in the collection.</returns>
        public new int Add(string fileName)
		{
			// A name that differs only in case counts as a duplicate; -1 means nothing was added
			// and nothing was marked dirty.
			StringEnumerator se = GetEnumerator();
			while (se.MoveNext())
			{
				if(Util.IsEqualNoCase(se.Current, fileName))
					return -1; // don't add if exists
			}
			OnModified();
			return base.Add(fileName);
		}
        /// <summary>
        /// Adds an object into the collection before an object specified by the <br>insertBefore</br>.
        /// </summary>
        /// <param name="fileName"> is an added object.</param>
        /// <param name="insertBefore"> is an object where the <br>fileName</br> would be inserted.</param>
        public void Add(string fileName, object insertBefore)
		{
			// A null name is ignored, and so is a duplicate name, ignoring case.
			if(fileName == null)
				return;
			if(this.IndexOf(fileName)>=0)
				return;

			string next = insertBefore as string;
			// When insertBefore is null, not a string or not found, the name is appended.
			int nextIndex = IndexOf(next);
			if(nextIndex == -1)
				base.Add(fileName);
			else
				base.Insert(nextIndex,fileName);
			OnModified();
		}
        		/// <summary>
		/// Inserts a file name at the specified index unless it is already in the collection.
		/// </summary>
		/// <param name="index">Zero-based index where the file name will be inserted.</param>
		/// <param name="fileName">The file name to insert.</param>
		public new void Insert(int index, string fileName)
		{
			StringEnumerator se = GetEnumerator();
			while (se.MoveNext())
			{
				if(Util.IsEqualNoCase(se.Current, fileName))
					return; // don't add if exists
			}			
			base.Insert(index,fileName);
			OnModified();
		}
        /// <summary>
        /// Returns the index position of the first file which matches the file name specified.
        /// </summary>
        /// <param name="fileName"> is a name of searched object.</param>
        /// <returns>Index of searched element.</returns>
        public new int IndexOf(string fileName)
		{
			if(Util.IsEmpty(fileName))
				return -1;
			
			for(int i=0; i<Count; i++)
			{
				string file = base[i];
				if(Util.IsEqualNoCase(file, fileName))
					return i;
			}
			return -1;
		}
        /// <summary>
        /// Removes the first file which matched the file name specified. If no match then no file is
        /// removed.
        /// </summary>
        /// <param name="fileName"> is a removed object.</param>
        public new void Remove(string fileName)
		{
			int idx = IndexOf(fileName);
			if(idx>-1)
				this.RemoveAt(idx);
			// The section is marked dirty even when no file matched and nothing was removed.
			OnModified();
		}
        /// <summary>
        /// Replaces a file of old name with a new file name in a position occupied by the old file name.
        /// </summary>
        /// <param name="newFile"> is a new object.</param>
        /// <param name="oldFile"> is an object which would be replaced.</param>
        public void Replace( string newFile, string oldFile )
		{
			int idx = IndexOf( oldFile );
			if( idx >= 0 )
			{
				// The new name is not checked for duplicates, so this can leave two names that
				// differ only in case.
				this[ idx ] = newFile;
				this.OnModified();
			}
		}
        /// <summary>
        /// Checks whether an object exists in the collection or not.
        /// </summary>
        /// <param name="fileName">is a tested object.</param>
        /// <returns>true if exists.</returns>
        public new bool Contains(string fileName)
		{
			if(this.IndexOf(fileName)>-1)
				return true;
			return false;
		}
	}
}
