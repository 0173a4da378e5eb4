using System;
using System.Xml.Serialization;

namespace Autodesk.AutoCAD.Customization
{
	/// <summary>
	/// This class represents a collection of
	/// <see cref="WorkspacePopMenu"/> objects. Currently, no extended
	/// functionality is added to <see cref="CustomizationCollection"/>
	/// </summary>
	[XmlType]
	public class WorkspacePopMenuCollection : CustomizationCollection
	{
		/// <summary>
		/// <see cref="Workspace"/> that owns this collection
		/// </summary>
		[ XmlIgnore ]
		public new Workspace Owner { set{ base.Owner = value;} get{ return (Workspace)base.Owner;} }
		
		internal WorkspacePopMenuCollection() : base(null) { }
		internal WorkspacePopMenuCollection(Workspace par) : base(par) { }

		/// <summary>
		/// Finds <see cref="WorkspacePopMenu"/> with a given
		/// <see cref="WorkspacePopMenu.PopMenuID"/> and
		/// <see cref="WorkspacePopMenu.MenuGroup"/>. Returns null if there are
		/// no such objects.
		/// </summary>
		public WorkspacePopMenu FindWorkspacePopMenu( string popMenuElementId , string MenuGroup)
		{
			foreach( WorkspacePopMenu wpm in List )
			{
				if(Util.IsEqualNoCase(wpm.MenuGroup,MenuGroup) && Util.IsEqualNoCase(wpm.PopMenuID,popMenuElementId))
					return wpm;
			}

			return null;
		}

		internal override void PostProcessCollection( CustomizationElement ws )
		{
			// The cast throws unless ws is a Workspace.
			base.PostProcessCollection( (Workspace)ws );
			
			foreach(WorkspacePopMenu spm in List)
			{
				spm.PostProcess( ws );
			}
		}
        /// <summary>
        /// Checks if the new object is valid for adding to a collection.
        /// </summary>
        /// <param name="value"> is a tested object. </param>
        protected override void OnValidate(Object value)
		{
			base.OnValidate(value);
			if(!(value is WorkspacePopMenu))
				throw new InvalidCastException(LocalAPIResources.GetString("API_Invalid_Type"));
		}

        /// <summary>
        /// Adds a <see cref="WorkspacePopMenu"/> to the collection.
        /// </summary>
        /// <param name="workspacePopMenu"> is an added object.</param>
        public void Add(WorkspacePopMenu workspacePopMenu)
		{
			// Outside parsing, an item already in the list by reference is skipped without error.
			if( (! CustomizationSection.IsParsing) &&
				Contains(workspacePopMenu) ) return;

			// The ownership check runs before adding: the element's Parent must already be this
			// workspace, or an ArgumentException is thrown.
			base.OnInsert( this.List.Count, workspacePopMenu);
			List.Add(workspacePopMenu);
		}
		/// <summary>
		/// Removes an object at the specified index fromthe collection.
		/// </summary>
		public void Remove(int index)
		{
			// Removal goes through the base hooks, which drop the UID entry and notify unless an
			// update batch is open.
			List.RemoveAt(index);
		}

        /// <summary>
        /// <see cref="WorkspacePopMenu"/> to remove from a collection
        /// </summary>
        public void Remove(WorkspacePopMenu workspacePopMenu)
		{
			if(List.Contains(workspacePopMenu))
				List.Remove(workspacePopMenu);
		}

		/// <summary>
		/// Provides access to WorkspacePopMenu objects in the collection using a numeric index.
		/// </summary>
		public new WorkspacePopMenu this[int index]
		{
			get{ return (WorkspacePopMenu)List[index]; }
			set{ List[index]=value; }
		}
		/// <summary>
		/// Inserts a WorkspacePopMenu into the collection at the specified index.
		/// </summary>
        /// <param name="index">Zero-based index where an element will be inserted.</param>
        /// <param name="element">The new element.</param>
		public void Insert(int index, WorkspacePopMenu element)
		{
			List.Insert(index,element);
		}
		/// <summary>
		/// Returns the index, in the Translation map, of the specified WorkspacePopMenu.
		/// </summary>
		public int IndexOf(WorkspacePopMenu element)
		{
			return List.IndexOf(element);
		}
		/// <summary>
		/// Indicates whether the collection contains the specified WorkspacePopMenu.
		/// </summary>
		public bool Contains(WorkspacePopMenu element)
		{
			return List.Contains(element);
		}
		/// <summary>
		/// Copies the entire I list to a one-dimensional array, starting at the specified index
		/// of the target array.
		/// </summary>
		public void CopyTo(WorkspacePopMenu[] array, int index)
		{
			List.CopyTo(array,index);
		}

	}
}
