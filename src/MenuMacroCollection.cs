using System;
using System.Collections;

namespace Autodesk.AutoCAD.Customization
{
	/// <summary>
	/// Provides access to an ordered list of MenuMacro objects. Member of <br>MenuMacro</br>.
	/// </summary>
	public class MenuMacroCollection : CollectionBase
	{
		/// <summary>
		/// Adds a MenuMacro to the collection.
		/// </summary>
		public void Add(MenuMacro menuMacro)
		{
			// Outside parsing, a macro already in the list by reference is skipped silently.
			// During parsing, duplicates are kept.
			if(CustomizationSection.IsParsing==false && Contains(menuMacro) == true) 
				return;
			List.Add(menuMacro);
		}
		/// <summary>
		/// Removes an object at the specified index fromthe collection.
		/// </summary>
		public void Remove(int index)
		{
			List.RemoveAt(index);
		}
		/// <summary>
		/// Removes an object from the collection.
		/// </summary>
		public void Remove(MenuMacro element)
		{
			if(List.Contains(element))
				List.Remove(element);
		}

		/// <summary>
		/// Provides access to MenuMacro objects in the collection using a numeric index.
		/// </summary>
		public MenuMacro this[int index]
		{
			get{ return (MenuMacro)List[index]; }
			set{ List[index]=value; }
		}
		/// <summary>
		/// Inserts a MenuMacro into the collection at the specified index.
		/// </summary>
        /// <param name="index">Zero-based index where iemMacro will be inserted.</param>
        /// <param name="value">The new menu macro.</param>
		public void Insert(int index, MenuMacro value)
		{
			List.Insert(index,value);
		}
		/// <summary>
		/// Returns the index, in the Translation map, of the specified object.
		/// </summary>
		public int IndexOf(MenuMacro item)
		{
			return List.IndexOf(item);
		}
		/// <summary>
		/// Returns the index of the macro map element with a given UID
		///  (if found, else -1)
		/// </summary>
		public int IndexOf(string macroID)
		{
			for(int i=0; i<List.Count; i++)
			{
				MenuMacro mmap = List[i] as MenuMacro;
				// The match ignores case. An element that is not a MenuMacro gives null here and
				// throws.
				if(Util.IsEqualNoCase(mmap.ElementID, macroID))
					return i;
			}
			return -1;
		}
		/// <summary>
		/// Indicates whether the collection contains the specified MenuMacro.
		/// </summary>
		public bool Contains(MenuMacro value)
		{
			return List.Contains(value);
		}
		/// <summary>
		/// Copies the entire I list to a one-dimensional array, starting at the specified index
		/// of the target array.
		/// </summary>
		public void CopyTo(MenuMacro[] array, int index)
		{
			List.CopyTo(array,index);
		}
        /// <summary>
        /// Handles events preceding removal of the all objects from collection.
        /// </summary>
        protected override void OnClear()
		{
			foreach( object o in List )
			{
				RemoveReferences( o );
			}
			base.OnClear();
		}
        /// <summary>
        /// Performs actions after removing object from the collection.
        /// </summary>
        /// <param name="idx">Index of removed object</param>
        /// <param name="o">Removed object</param>
        protected override void OnRemoveComplete(int idx, object o)
		{
			RemoveReferences( o );
		}
		/// <summary>
		/// This method is invoked by OnRemoveComplete() and OnClear() and 
		/// removes the UID table entry of the removed object.
		/// </summary>
		/// <param name="o"> object being removed</param>
		protected void RemoveReferences(object o)
		{
			CustomizationElement ce = o as CustomizationElement;

			// Remove from the UIDTable.
			if(ce.CustomizationSection!=null)
				ce.CustomizationSection.UIDTable.Remove(ce.ElementID);
		}
        /// <summary>
        /// Performs actions after inserting of the object into the collection.
        /// </summary>
        /// <param name="idx">Index of the inserted object</param>
        /// <param name="o">Inserted object</param>
        protected override void OnInsertComplete(int idx, object o)
		{
			if(CustomizationSection.IsParsing==false)
			{
				CustomizationElement ce = o as CustomizationElement;

				//SEE IF WE ARE ADDING TO A MENUGROUP
				if(ce!=null)
				{
					CustomizationElement ca = null;
					// A macro inserted again (moved, or removed and added) goes back into the UID
					// table.
					if(List.Count>0)
						ca = this[0].GetCUI().getMenuObj(ce.ElementID) as CustomizationElement;
					if(ca==null)
						this[0].CustomizationSection.UIDTable[ce.ElementID]=ce;
				}

			}
		}
		/// <summary>
		/// Returns an ArrayList of all unique string tags from all macros
		/// </summary>
		public ArrayList AllTags
		{
			get
			{
				ArrayList tags = new ArrayList();
				foreach(MenuMacro mm in List)
					foreach(string tag in mm.macro.Tags)
						if(!tags.Contains(tag))
							tags.Add(tag);
				// The tags are unique and sorted; a tag that differs only in case is still listed
				// separately.
				tags.Sort();
				return tags;
			}
		}

	}
}
