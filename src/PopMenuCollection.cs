using System;
using System.Xml.Serialization;
using System.Collections.Specialized;


namespace Autodesk.AutoCAD.Customization
{
	/// <summary>
	/// Provides access to an ordered list of PopMenu objects. Member of <br>MenuGroup</br>.
	/// </summary>
	[XmlType]
	public class PopMenuCollection : MenuGroupItemsCollection
	{
		/// <summary>
		/// nextPopNum starts at 1 and nextContextNum at 500.
		/// </summary>
		internal int nextPopNum = 1;
		internal int nextContextNum = 500;

		internal PopMenuCollection() : base(null) { }
		internal PopMenuCollection( MenuGroup owner ) : base(owner) { }

		internal bool AddPopMenu( PopMenu pm ){ return AddPopMenu( pm , null ); }

		/// <summary>
		/// This function adds a PM to this collection, given a point of insertion
		/// </summary>
		/// <param name="popMenu">pop menu to add</param>
		/// <param name="insertBefore">pop menu before which popMenu is inserted</param>
		/// <returns>always true</returns>
		public bool AddPopMenu( PopMenu popMenu , PopMenu insertBefore )
		{
			// if insertBefore is not given or not found,
			// the pm is appended at the end
			int idx = -1;
			if(insertBefore != null)
				idx = List.IndexOf(insertBefore);	
		
			// When insertBefore is missing or not found, the menu is appended. Either path fires
			// the insert hooks.
			if(insertBefore!=null && idx != -1)
				List.Insert(idx, popMenu);
			else
				List.Add(popMenu);

			return true;
		}
		
/// <summary>
/// returns TRUE if the given pm name is not being used by a top-level pm
/// </summary>
/// <param name="pmName">the name to check</param>
/// <returns>true if no pop menu in this collection has that name</returns>
		public bool IsNameFree(string pmName)
		{
			// IF ANY MENU ANYWHERE HAS THAT NAME RETURN FALSE
			foreach(PopMenu pm in this.List)
			{
				if(Util.IsEqualNoCase(pm.Name,pmName))
					return false;
			}

			return true;
		}
/// <summary>
/// returns the pop menu that has given name , returns null if not found
/// </summary>
/// <param name="pmName">the name to search for</param>
/// <returns>the found pop menu or null</returns>
		public PopMenu FindPopWithName( string pmName )
		{
			foreach( PopMenu pm in this.List )
			{
				// The comparison ignores case, as IsNameFree does, and the first match wins.
				if(Util.IsEqualNoCase(pm.Name,pmName))return pm;
			}
			return null;
		}
/// <summary>
/// Returns the PopMenu that has given alias, returns null if not found.
/// </summary>
/// <param name="pmAlias">the alias to search for</param>
/// <returns>the found pop menu or null</returns>
		public PopMenu FindPopWithAlias( string pmAlias )
		{
			if( pmAlias == null ) { return null; }
			foreach( PopMenu pm in this.List )
			{
				foreach( string s in pm.Aliases )
				{
					if(Util.IsEqualNoCase(s, pmAlias))
						return pm;
				}
			}
			return null;
		}
/// <summary>
/// Returns all aliases for this PopMenuCollection
/// </summary>
		public StringCollection AllAliases
		{
			get
			{
				StringCollection aliases = new StringCollection();
				foreach( PopMenu pm in this.List )
				{
					foreach( string s in pm.Aliases )
					{
						// Aliases are stored upper-cased, so those that differ only in case
						// collapse to one.
						if( !aliases.Contains( s.ToUpper() ) )
							aliases.Add(s.ToUpper());
					}
				}
				return aliases;
			}
		}
/// <summary>
/// Returns next alias to use, check for duplicates.
/// </summary>
/// <param name="isContext">true to get an alias for a context menu</param>
/// <returns>the first unused alias or null if none is left</returns>
		public string NextAlias( bool isContext )
		{
			if( isContext )
			{
				// Context menus take POP504 to POP999 and other menus POP1 to POP499; null means
				// the range is used up.
				for( int num = 504; num < 1000; num++ )
				{
					string s = "POP" + num;
					if( FindPopWithAlias( s ) == null )
						return s;
				}
			}
			else
			{
				for( int num = 1; num < 500; num++ )
				{
					string s = "POP" + num;
					if( FindPopWithAlias( s ) == null )
						return s;
				}
			}

			return null;

		}

        /// <summary>
        /// Adds a PopMenu to the collection.
        /// </summary>
        /// <param name="popMenu">popMenu.</param>
        public void Add(PopMenu popMenu)
		{
			if( ( CustomizationSection.IsParsing == true ) ||
				! Contains(popMenu) )
				List.Add(popMenu);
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
		public void Remove(PopMenu popMenu)
		{
			if(List.Contains(popMenu))
				List.Remove(popMenu);
		}

		/// <summary>
		/// Provides access to PopMenu objects in the collection using a numeric index.
		/// </summary>
		public new PopMenu this[int index]
		{
			get{ return (PopMenu)List[index]; }
			set{ List[index]=value; }
		}
		/// <summary>
		/// Inserts a PopMenu into the collection at the specified index.
		/// </summary>
        /// <param name="index">Zero-based index where popMenu will be inserted.</param>
        /// <param name="value">The new pop menu.</param>
		public void Insert(int index, PopMenu value)
		{
			List.Insert(index,value);
		}
		/// <summary>
		/// Returns the index, in the Translation map, of the specified PopMenu.
		/// </summary>
		public int IndexOf(PopMenu value)
		{
			return List.IndexOf(value);
		}
		/// <summary>
		/// Indicates whether the collection contains the specified PopMenu.
		/// </summary>
		public bool Contains(PopMenu value)
		{
			return List.Contains(value);
		}
		/// <summary>
		/// Copies the entire I list to a one-dimensional array, starting at the specified index
		/// of the target array.
		/// </summary>
		public void CopyTo(PopMenu[] array, int index)
		{
			List.CopyTo(array,index);
		}

		/// <summary>
		/// This function does clone the element. This is just an overloaded method
		/// that calls MenuItemBase Clone( MenuItemBase , MenuItemBase )
		/// </summary>
		/// <param name="source">the pop menu to clone</param>
		/// <param name="insertBefore">the pop menu before which the clone is inserted; can be null</param>
		/// <param name="action">defines the duplicate containers' name handling</param>
		/// <returns>the cloned pop menu</returns>
		public override CustomizationElement Clone(CustomizationElement source, CustomizationElement insertBefore, 
			ref ContainerCloneAction action)
		{
			PopMenu sourceMenu =  source as PopMenu;
			PopMenu insertBeforeMenu =  insertBefore as PopMenu;

			if( sourceMenu == null )
				throw new InvalidCastException(LocalAPIResources.GetString("API_Invalid_Type"));
			return Clone(sourceMenu, insertBeforeMenu, ref action );
		}
		/// <summary>
		/// This function will clone the given popmenu(sourceMenu)
		/// and insert the newly created clone in this collection
		/// </summary>
		/// <param name="sourceMenu">the pop menu to clone</param>
		/// <param name="insertBefore">the pop menu before which the clone is inserted; can be null</param>
		/// <param name="action">defines the duplicate containers' name handling</param>
		/// <returns>the cloned pop menu</returns>
		public PopMenu Clone( PopMenu sourceMenu, PopMenu insertBefore, ref ContainerCloneAction action )
		{
			int idx = -1;
			if(insertBefore != null)
				idx = this.IndexOf(insertBefore);

			// Only top-level menus are checked for a name clash; submenus always clone under their
			// own name.
			bool nameExists = sourceMenu.TopLevelMenu && ! this.IsNameFree(sourceMenu.Name.ToString());
			string tempName = sourceMenu.Name;
			PopMenu pm = null;
			
			// clone
			if( !nameExists )
			{
				pm = new PopMenu(sourceMenu, this.Owner, idx);
				pm.Name = tempName;
			}
			else
			{
				switch( action )
				{
					case ContainerCloneAction.Rename:
					{
						int ios = 0;
						// Example: when a "copy of" name for the source is taken, 1, then 2, and
						// so on are appended until the name is free.
						tempName = LocalAPIResources.GetString("CSTW_CopyOf") + sourceMenu.Name.ToString();
						while( !IsNameFree( tempName ) )
						{
							ios++;
							tempName = LocalAPIResources.GetString("CSTW_CopyOf") + sourceMenu.Name.ToString() + ios.ToString();
						}
						pm = new PopMenu(sourceMenu, this.Owner, idx);

						pm.Name = tempName;
					}
					break;
					case ContainerCloneAction.Replace:
					{
						// Replace reuses the existing menu of that name, found ignoring case.
						pm = FindPopWithName(tempName);
						if(pm == null)
							throw new ArgumentNullException();
						pm.Replace(sourceMenu);
					}
					break;
					case ContainerCloneAction.Check:
					{
						// Any action other than those handled leaves pm null, which throws when
						// the aliases are copied below.
						throw new DuplicateContainerException();
					}
				}

			}

			// check alias before adding to this collection
			string[] aliasCopy = new string[pm.Aliases.Count];
			pm.Aliases.CopyTo(aliasCopy, 0);
			// Aliases are rebuilt. One that clashes is replaced by a fresh POP alias only when it
			// starts with POP; other clashing aliases are dropped.
			pm.Aliases.Clear();
			foreach(string alias in aliasCopy)
			{
				if(FindPopWithAlias(alias)!=null)
				{	
					if(alias.ToUpper().StartsWith("POP"))
						pm.Aliases.Add(NextAlias(sourceMenu.IsShortcut));
				}
				else
					pm.Aliases.Add(alias);
			}// next alias

			// A top-level menu must end up with at least one alias; it gets a non-context POP
			// alias if none survived.
			if( sourceMenu.TopLevelMenu && pm.Aliases.Count == 0)
				pm.Aliases.Add(NextAlias(false)); // NOXLATE

			// clone all children (Replace has copied them already)
			if( !nameExists || action != ContainerCloneAction.Replace )
				foreach( PopMenuItemBase pmib in sourceMenu.PopMenuItems )
					pm.PopMenuItems.Clone(pmib, null);

			// Force the main file to be dirty.
			Owner.CustomizationSection.MakeDirty();

			// return the newly cloned object
			return pm;
		}
		
		internal override void PostProcessCollection( MenuGroup owner )
		{
			base.PostProcessCollection( owner );
			
			foreach(PopMenu pm in List)
			{
				pm.PostProcess( owner );
			}
		}
	}
}
