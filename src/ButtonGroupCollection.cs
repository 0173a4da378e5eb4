using System;
using System.Collections;

namespace Autodesk.AutoCAD.Customization
{
	/// <summary>
	/// Provides access to an ordered list of ButtonGroup objects.
	/// Member of <br>MenuGroup</br>.
	/// </summary>
	public class ButtonGroupCollection : MenuGroupItemsCollection
	{
		private BUTTONPREFIX prefix;

		/// <summary>
		/// The parameterless constructor leaves the owner null and the prefix at its default until
		/// PostProcessCollection runs.
		/// </summary>
		internal ButtonGroupCollection() : base(null) { }

		internal ButtonGroupCollection(MenuGroup owner, BUTTONPREFIX pref) : base(owner)
		{
			this._internalPrefix = pref;
		}

		/// <summary>
		/// Adds a ButtonGroup to the collection.
		/// </summary>
		public void Add(ButtonGroup buttonGroup)
		{
			if( ( CustomizationSection.IsParsing == true ) ||
				! Contains(buttonGroup) )
				List.Add(buttonGroup);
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
		public void Remove(ButtonGroup element)
		{
			if(List.Contains(element))
				List.Remove(element);
		}

		/// <summary>
		/// Provides access to ButtonGroup objects in the collection using a numeric index.
		/// </summary>
		public ButtonGroup this[int index]
		{
			get{ return (ButtonGroup)List[index]; }
			set{ List[index]=value; }
		}
		/// <summary>
		/// Inserts a ButtonGroup into the collection at the specified index.
		/// </summary>
        /// <param name="index">Zero-based index where buttonGroup will be inserted.</param>
        /// <param name="value">The new button group.</param>
		public void Insert(int index, ButtonGroup value)
		{
			List.Insert(index,value);
		}
		/// <summary>
		/// Returns the index, in the Translation map, of the specified ButtonGroup.
		/// </summary>
		public int IndexOf(ButtonGroup value)
		{
			return List.IndexOf(value);
		}
		/// <summary>
		/// Indicates whether the collection contains the specified ButtonGroup.
		/// </summary>
		public bool Contains(ButtonGroup value)
		{
			return List.Contains(value);
		}
		/// <summary>
		/// Copies the entire I list to a one-dimensional array, starting at the specified index
		/// of the target array.
		/// </summary>
		public void CopyTo(ButtonGroup[] array, int index)
		{
			List.CopyTo(array,index);
		}

        internal BUTTONPREFIX Prefix { get { return this.prefix; } }

		internal string PrefixStr
		{
			get
			{
				// Any prefix other than AUX or BUTTONPREFIX.BUTTONS gives null, so NextAlias would
				// return just a number.
				switch(this.prefix)
				{
					case BUTTONPREFIX.AUX:
						return "ALTERNATE AUX"; // NOXLATE
					case BUTTONPREFIX.BUTTONS:
						return "ALTERNATE BUTTONS"; // NOXLATE
					default:
						return null;
				}
			}
		}

		internal BUTTONPREFIX _internalPrefix { get { return this.prefix; } set { this.prefix = value; } }

        /// <summary>
		/// Returns ButtonGroup with designated number, else returns NULL.
		/// </summary>
		public ButtonGroup GetGroupByNumber(int groupNumber)
		{
			// The search uses the enum name, not PrefixStr. An alias matches when the text after
			// the first occurrence of that name parses as an integer.
			string prefix = this.Prefix.ToString();
			foreach(ButtonGroup bg in List)
			{
				foreach(string alias in bg.Aliases)
				{
					if(alias.Contains(prefix))
					{
						try
						{
							// Aliases with non-numeric text after the prefix are skipped.
							// Int32.Parse can also throw OverflowException, which is not caught.
							int index = Int32.Parse(alias.Substring(alias.IndexOf(prefix)+(prefix).Length));
							if(index == groupNumber)
								return bg;
						}
						catch(System.FormatException)
						{}
					}
				}
			}
			return null;
		}


       /// <summary>
		/// Returns a group with a given alias or NULL.
		/// </summary>
		/// <param name="searchAlias">The alias to search for, compared case-insensitively.</param>
		public ButtonGroup GetGroupByAlias(string searchAlias)
		{
			// A null searchAlias throws. The comparison is done on upper-cased copies.
			searchAlias = searchAlias.ToUpper();

			foreach(ButtonGroup bg in List)
			{
				foreach(string a in bg.Aliases)
				{
					string alias = a.ToUpper();
					if(alias.CompareTo(searchAlias) == 0)
						return bg;
				}
			}
			return null;
		}

        /// <summary>
		/// Returns the next unused alias, according to prefix.
		/// </summary>
		public string NextAlias()
		{
			// Returns the lowest number from 1 to Count with no group. Example: with groups 1, 2
			// and 4 in a list of three, it returns number 3.
			for (int i = 1; i < (List.Count + 1); ++i)
				if (GetGroupByNumber(i) == null)
					return this.PrefixStr + i.ToString();
			return this.PrefixStr + (List.Count + 1).ToString();
		}

        /// <summary>
		/// Returns an ArrayList of all custom ButtonGroups
		/// </summary>
		public ArrayList GetCustomGroups()
		{
			ArrayList arr = new ArrayList(List);
			// Groups numbered 1 to 4 count as standard; everything else is returned as custom.
			for(int i = 1; i < 5; ++i)
			{
				ButtonGroup bg = GetGroupByNumber(i);
				if(bg != null)
					arr.Remove(bg);
			}
			return arr;
		}

        /// <summary>
        /// This method clones the element. This is just an overloaded method
        /// which calls MenuItemBase Clone(MenuItemBase, MenuItemBase, ref ContainerCloneAction)
        /// </summary>
        /// <param name="source">A source group.</param>
        /// <param name="insertBefore">Inserts an object before the point. Can be null.</param>
        /// <param name="action">Defines the duplicate containers' name handling.</param>
        /// <returns>The cloned object.</returns>
        public override CustomizationElement Clone(CustomizationElement source, CustomizationElement insertBefore, 
			ref ContainerCloneAction action)
		{
			ButtonGroup buttonGroupToClone = source as ButtonGroup;
			ButtonGroup insertBeforeGroup = insertBefore as ButtonGroup;

			// Only a ButtonGroup is accepted as source; insertBefore of another type is treated as
			// null, which appends the clone.
			if( buttonGroupToClone == null )
				throw new InvalidCastException(LocalAPIResources.GetString("API_Invalid_Type"));
			return Clone(buttonGroupToClone, insertBeforeGroup, ref action, this.Prefix );
		}

        /// <summary>
        /// Clones a given ButtonGroup in a collection.
        /// </summary>
        /// <param name="sourceButtonGroup">A source group.</param>
        /// <param name="insertBefore">Inserts an object before the point. Can be null.</param>
        /// <param name="cAction">Defines the duplicate containers' name handling.</param>
        /// <param name="prefix">Defines prefix between ButtonGroup's aliases.</param>
        /// <returns>The cloned group.</returns>
        public ButtonGroup Clone(ButtonGroup sourceButtonGroup, ButtonGroup insertBefore, 
			ref ContainerCloneAction cAction, BUTTONPREFIX prefix )
		{

			int idx = -1;
			// A null or missing insertBefore gives -1, which the ButtonGroup constructor is given
			// as the position.
			if(insertBefore != null)
				idx = this.IndexOf(insertBefore);

			ButtonGroup newBtGrp = new ButtonGroup(sourceButtonGroup, this.Owner, idx, prefix);

			if(newBtGrp != null)
			{
				// clone members of a sourceButtonGroup
				foreach(ButtonItem bi in sourceButtonGroup.ButtonItems)
					newBtGrp.ButtonItems.Clone(bi, null);
			}

			return newBtGrp;

		}

		internal override void PostProcessCollection( MenuGroup owner )
		{
			// The base call sets the owner first, so each group's PostProcess sees this collection
			// already owned.
			base.PostProcessCollection( owner );
			
			foreach(ButtonGroup bg in List)
			{
				bg.PostProcess( owner );
			}
		}
	}
}
