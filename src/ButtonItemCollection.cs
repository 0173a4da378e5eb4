using System;

namespace Autodesk.AutoCAD.Customization
{
	/// <summary>
	/// Provides access to an ordered list of ButtonItem objects. ButtonItem collection belongs
	/// to <br>ButtonGroup</br> object.
	/// </summary>
	public class ButtonItemCollection : CustomizationCollection
	{
		/// <summary>
		/// Gets the owner of this collection.
		/// </summary>
		protected new ButtonGroup Owner
		{ get{return base.Owner as ButtonGroup;} }

        /// <summary>
        /// The owner is stored in the base class, and the Owner property gives it back cast to
        /// ButtonGroup.
        /// </summary>
        internal ButtonItemCollection(CustomizationElement owner) : base(owner) { }

        internal ButtonItemCollection(CustomizationElement owner, CustomizationCollection nodes) : base(owner)
        {
            // Items are added to List, so insert hooks fire for each one, and a non-ButtonItem
            // node throws.
            foreach (ButtonItem bi in nodes)
                this.List.Add(bi);
        }

        /// <summary>
        /// Checks if the <br>value</br> is valid for adding to a collection.
        /// </summary>
        protected override void OnValidate(Object value)
		{
			base.OnValidate(value);
			if(!(value is ButtonItem))
				throw new InvalidCastException(LocalAPIResources.GetString("API_Invalid_Type"));
		}

		/// <summary>
		/// Adds an object into the collection.
		/// </summary>
        /// <param name="buttonItem">An added object.</param>
		public void Add(ButtonItem buttonItem)
		{
			if( ( CustomizationSection.IsParsing == true ) ||
				! Contains(buttonItem) )
				List.Add(buttonItem);
		}
		/// <summary>
		/// Removes an object at the specified index fromthe collection.
		/// </summary>
        /// <param name="index">Zero-based index where a ButtonItem existis.</param>
		public void Remove(int index)
		{
			List.RemoveAt(index);
		}
		/// <summary>
		/// Removes an object from the collection.
		/// </summary>
		public void Remove(ButtonItem element)
		{
			if(List.Contains(element))
				List.Remove(element);
		}

		/// <summary>
		/// Provides access to ButtonItem objects in the collection using a numeric index.
		/// </summary>
		public new ButtonItem this[int index]
		{
			get{ return (ButtonItem)List[index]; }
			set{ List[index]=value; }
		}
		/// <summary>
		/// Inserts a ButtonItem into the collection at the specified index.
		/// </summary>
        /// <param name="index">Zero-based index where buttonItem will be inserted.</param>
        /// <param name="value">The new button.</param>
		public void Insert(int index, ButtonItem value)
		{
			List.Insert(index,value);
		}
		/// <summary>
		/// Returns the index, in the Translation map, of the specified ButtonItem.
		/// </summary>
		public int IndexOf(ButtonItem value)
		{
			return List.IndexOf(value);
		}
		/// <summary>
		/// Indicates whether the collection contains the specified ButtonItem.
		/// </summary>
		public bool Contains(ButtonItem value)
		{
			return List.Contains(value);
		}
		/// <summary>
		/// Copies the entire I list to a one-dimensional array, starting at the specified index
		/// of the target array.
		/// </summary>
		public void CopyTo(ButtonItem[] array, int index)
		{
			List.CopyTo(array,index);
		}

        /// <summary>
        /// Clones a given ButtonItem.
        /// </summary>
        /// <param name="sourceMenuItem">This object will be cloned</param>
        /// <param name="insertBefore">Inserts an object before the point. If null, the clone is appended.</param>
        /// <returns>The cloned object.</returns>
        public ButtonItem Clone(ButtonItem sourceMenuItem, ButtonItem insertBefore)
		{
			int idx = -1;
			ButtonItem bi = null;

			// Clone with position.
			if(insertBefore!=null)
			{
				idx = IndexOf(insertBefore);
				// Nothing is cloned if insertBefore couldn't be found.
				if(idx != -1)
				{
					bi = new ButtonItem(Owner, sourceMenuItem, idx );
				}
			}
			else //append
				bi = new ButtonItem(Owner, sourceMenuItem, -1 );

			// Only the bookkeeping is done here; the ButtonItem constructor takes the owner and
			// position.
			if(bi!=null)
				OnModified();

			return bi;
		}

	}
}
