using System;
using System.Xml.Serialization;

namespace Autodesk.AutoCAD.Customization
{
	/// <summary>
	/// Provides access to an ordered list of MacroGroup objects.
	/// They exist on the menubar only, and represent the items listed up
	/// e.g. in the Tools-Macros menu sub-items list.
	/// Member of <br>MenuGroup</br>.
	/// </summary>
	public class MacroGroupCollection : MenuGroupItemsCollection
	{
		internal MacroGroupCollection(MenuGroup owner) : base(owner)
		{
			
		}
		/// <summary>
		/// Adds a MacroGroup to the collection.
		/// </summary>
		public void Add(MacroGroup macroGroup)
		{
			// Names are not checked for duplicates during parsing; otherwise a case-insensitive
			// duplicate name throws an ArgumentException.
			if(CustomizationSection.IsParsing==true) 
			{	
				List.Add(macroGroup);
				return;
			}
			if( Contains(macroGroup.Name))
				throw new ArgumentException();
			List.Add(macroGroup);
		}
		/// <summary>
		/// Removes an object at the specified index fromthe collection.
		/// </summary>
		public void Remove(int index)
		{
			// Class A groups cannot be deleted. An index that is out of range skips this check and
			// lets RemoveAt throw.
			if(index < this.Count && this[index].IsClassA())
				throw new InvalidOperationException(LocalAPIResources.GetString("API_CANNOT_DELETE_CLASS_A"));

			List.RemoveAt(index);
		}

		/// <summary>
		/// Provides access to MacroGroup objects in the collection using a numeric index.
		/// </summary>
		public MacroGroup this[int index]
		{
			get{ return (MacroGroup)List[index]; }
			set{ List[index]=value; }
		}
		/// <summary>
		/// Inserts a MacroGroup into the collection at the specified index.
		/// </summary>
        /// <param name="index">Zero-based index where iemMacroGroup will be inserted.</param>
        /// <param name="value">The new macro group.</param>
		public void Insert(int index, MacroGroup value)
		{
			List.Insert(index,value);
		}
		/// <summary>
		/// Returns the index, in the Translation map, of the specified object.
		/// </summary>
		public int IndexOf(MacroGroup value)
		{
			return List.IndexOf(value);
		}
		/// <summary>
		/// Indicates whether the collection contains the specified MacroGroup.
		/// </summary>
		public bool Contains(MacroGroup value)
		{
			return List.Contains(value);
		}

		/// <summary>
		/// Indicates whether the collection contains the specified MacroGroup.
		/// </summary>
		public bool Contains(string name)
		{
			foreach(MacroGroup mg in List)
				if(Util.IsEqualNoCase(mg.Name, name))
					return true;

			return false;
		}
		/// <summary>
		/// Copies the entire I list to a one-dimensional array, starting at the specified index
		/// of the target array.
		/// </summary>
		public void CopyTo(MacroGroup[] array, int index)
		{
			List.CopyTo(array,index);
		}

		/// <summary>
		/// Returns the first macro whose ID matches, ignoring case, searching group by group in
		/// list order; null if none matches.
		/// </summary>
		internal MenuMacro FindMenuMacro( string macroId )
		{
			int ios;
			foreach( MacroGroup mg in List )
			{
				ios = mg.MenuMacros.IndexOf(macroId);
				if( ios > -1 )
					return mg.MenuMacros[ios];
			}
			return null;
		}


        /// <summary>
        /// Clones the macro group in this collection.
        /// </summary>
        /// <param name="sourceMacroGroup">The macro to clone.</param>
        /// <returns>The new macro group or <code>null</code>.</returns>
        public MacroGroup Clone(MacroGroup sourceMacroGroup)
		{
			// if name already exists, then return.
			if(Contains(sourceMacroGroup.Name))
				return null;


			// Create a new MacroGroup in the collection.
			MacroGroup newMacroGroup = new MacroGroup(sourceMacroGroup.Name, sourceMacroGroup.IsClassA(), Owner);

			// Add all the macros.
			foreach( MenuMacro menuMacro in sourceMacroGroup.MenuMacros )
				new MenuMacro(menuMacro, newMacroGroup, true);

			// Return new MacroGroup.
			return newMacroGroup;

		}


	}
}
