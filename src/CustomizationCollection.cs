using System;
using System.Collections;
using System.Xml.Serialization;


namespace Autodesk.AutoCAD.Customization
{
	/// <summary>
	/// The base class for a collection of customization elements.
	/// </summary>
	public class CustomizationCollection : CollectionBase
	{
		private bool _beginUpdate = false;
		private CustomizationElement _owner = null;
		/// <summary>
		/// Use this method to prepare an existing collection for a set of operations.
		/// When the collection is prepared for a set of operations, you can perform a number
		/// of actions on the collection, but no other objects or collections will
		/// receive notifications about the changes. For example if you have a collection
		/// of toolbar buttons and want to move three buttons in this collection to new
		/// locations BeginUpdate() would prepare the collection for the set of move 
		/// operations followed by EndUpdate to notify elements about changes.
		/// BeginUpdate and EndUpdate should be used in a pair.
		/// </summary>
		public void BeginUpdate()
		{
			// While this flag is set, remove and set notifications are held back; EndUpdate sends
			// a single OnModified for the whole batch.
			_beginUpdate=true; 
		}
		/// <summary>
		/// This method notifies all elements about changes in the collection.
		/// This method is used in pair with BeginUpdate()
		/// </summary>
		public void EndUpdate()
		{
			// Calling EndUpdate without a matching BeginUpdate raises no notification, so an
			// unpaired call is harmless.
			if( _beginUpdate )
			{
				OnModified();
			}
			_beginUpdate = false;
		}
		/// <summary>
		/// A protected constructor, so that only derived classes can create
		/// objects of this base class.
		/// </summary>
		/// <param name="owner"> owner of the collection, used to set parents and refer back to the
		/// owner</param>
		protected CustomizationCollection(CustomizationElement owner)
		{
			_owner=owner;
		}
        /// <summary>
        /// Handles events preceding removal of the all objects from collection.
        /// </summary>
        protected override void OnClear()
		{
			// Every element drops its macro reference and UID entry before the list is emptied,
			// since CollectionBase.Clear does not call OnRemoveComplete for each item.
			foreach( object o in List )
			{
				RemoveReferences( o );
			}
			base.OnClear();
		}
		/// <summary>
		/// Performs actions after removing all objects from the collection.
		/// </summary>
		protected override void OnClearComplete()
		{
			if( ! _beginUpdate && ! CustomizationSection.IsParsing )
			{
				OnModified();
			}
		}
		/// <summary>
		/// Performs actions after removing object from the collection.
		/// </summary>
		/// <param name="idx">Index of removed object</param>
		/// <param name="o">removed object</param>
		protected override void OnRemoveComplete(int idx, object o)
		{
			// The element is already out of the list here, so listeners see the collection without
			// it.
			if(!_beginUpdate)
			{
				OnModified();
			}
			RemoveReferences(o);
		}
		/// <summary>
		/// This method is invoked by OnRemoveComplete() and OnClear() and 
		/// removes the macro reference and the UID table entry of the removed object.
		/// </summary>
		/// <param name="o"> object being removed</param>
		protected virtual void RemoveReferences(object o)
		{
			IReference reference = o as IReference;
			CustomizationElement ce = o as CustomizationElement;

			// remove macro reference
			if(reference!=null && ce!=null)
			{
                // The macro reference is only dropped when the object is both an IReference and a
                // CustomizationElement.
                ce.GetCUI().RemoveMacroRef(reference.MacroID, ce);
			}

			// Remove from the UIDTable.
			if(_owner!=null && ce!=null)
				_owner.CustomizationSection.UIDTable.Remove(ce.ElementID);
		}
        /// <summary>
        /// Performs actions after inserting of the object into the collection.
        /// </summary>
        /// <param name="idx">Index of the inserted object</param>
        /// <param name="o">Inserted object</param>
        protected override void OnInsertComplete(int idx, object o)
		{
			// While the file is being parsed, inserts neither mark the data as changed nor touch
			// references, ownership or IDs; PostProcessCollection sets the owners afterwards.
			if(!_beginUpdate && !CustomizationSection.IsParsing)
			{
				OnModified();
			}

			if(!CustomizationSection.IsParsing)
			{
				IReference reference = o as IReference;
				CustomizationElement ce = o as CustomizationElement;

				// add back the reference
				if(reference!=null && ce!=null && reference.MacroID!=null)
				{
                    // A reference with a null MacroID is not registered.
                    Owner.GetCUI().AddMacroRef(reference.MacroID, ce);
				}

				// set owner

                if (ce != null)
                    ce.Parent = this.Owner is HeaderSection ? this.Owner.Parent : this.Owner;
				// test on dup. unique element id or not
				if(ce!=null)
				{
                    // When the ID lookup finds a different object than the one just inserted, the
                    // ID is a duplicate. Assigning ElementID to itself sends it back through the
                    // property setter, which is left to settle the clash.
                    CustomizationElement ca = this.Owner.GetCUI().getMenuObj(ce.ElementID) as CustomizationElement;
					if(!object.ReferenceEquals(ca,ce))
						ce.ElementID=ce.ElementID;
				}
			}//if not IsParsing
		}
		/// <summary>
		/// Performs actions after setting property's new values.
		/// </summary>
		/// <param name="idx">Index of the corresponding property</param>
		/// <param name="oldObject">Old property value</param>
		/// <param name="newObject">New property value</param>
		protected override void OnSetComplete(int idx, object oldObject, object newObject)
		{
			// The old element's references go as on a remove; the new element is taken in as on
			// an insert, which also notifies the change.
			if( ! CustomizationSection.IsParsing )
			{
				RemoveReferences(oldObject);
			}
			OnInsertComplete(idx, newObject);
		}
		/// <summary>
		/// Performs procedures when any propery in the collection was changed.
		/// </summary>
		protected virtual void OnModified()
		{
			// This needs a non-null owner; a collection built with a null owner has to get one
			// through PostProcessCollection before any change notifies.
			_owner.SetRevision();
			_owner.FireModifiedEvent();
			_owner.CustomizationSection.MakeDirty();
		}
		/// <summary>
		/// The owner of this collections
		/// </summary>
		protected CustomizationElement Owner
		{
			get{ return _owner; }
			set{ _owner=value; }
		}
		/// <summary>
		/// Called after deserialization to attach the owner that the parameterless constructor left
		/// null.
		/// </summary>
		internal virtual void PostProcessCollection( CustomizationElement owner )
		{
			_owner = owner;
		}
		/// <summary>
		/// Provides access to objects in the collection using a numeric index.
		/// </summary>
		public CustomizationElement this[int index]
		{
			get
			{
				return (CustomizationElement)List[index];
			}
			set
			{
				List[index]=value;
			}
		}
        /// <summary>
        /// Checks whether a <see cref="CustomizationElement"/> with the same ElementId already exists in the collection.
        /// </summary>
        /// <param name="customElement"> is a tested object. </param>
        /// <returns>true if exists.</returns>
		public virtual bool Contains( CustomizationElement customElement )
		{
			// The comparison is by ElementID, not by reference, so a distinct object carrying the
			// same ID counts as contained. A null customElement throws once the list is non-empty.
			if(List==null)
				return false;

			foreach(CustomizationElement ce in List)
			{
				if(ce.ElementID==customElement.ElementID)
					return true;
			}
			return false ;

		}
        /// <summary>
        /// Finds the index of the element with a given UID.
        /// </summary>
        /// <param name="elementId"> is a unique ID of an element.</param>
        /// <returns>index of found element or -1 if the <br>elementId</br> is not found</returns>
        public virtual int IndexOf(string elementId)
		{
			// An empty or null ID gives -1 without scanning. The match ignores case.
			if(List==null || Util.IsEmpty(elementId))
				return -1;
			
			for(int i=0; i<List.Count; i++)
			{
				CustomizationElement element = List[i] as CustomizationElement;
				if(Util.IsEqualNoCase(element.ElementID, elementId))
					return i;
			}
			return -1;
		}
        /// <summary>
        /// This method should be used in the derived classes to check
        /// whether the owner and element to insert are compatible.
        /// Call this base method in the overloaded implementations.
        /// </summary>
        /// <param name="index"> is an index of the intended position. </param>
        /// <param name="element"> is an object stored in collection.</param>
        protected virtual void OnInsert(int index, CustomizationElement element)
		{
			if(!CustomizationSection.IsParsing)
			{
				ElementBase owner = Owner;
				// Items in a HeaderSection count as owned by the header's parent, so the ownership
				// check goes one level up.
				if(owner is HeaderSection)
					owner = owner.Parent;

				// The element must already have this collection's owner as its Parent before it is
				// added; otherwise an ArgumentException is thrown.
				if(!object.ReferenceEquals(owner,element.Parent))
					throw new ArgumentException( LocalAPIResources.GetString("API_Item_Must_Be_Owned_By_This") ,"element"); //NOXLATE

			}	
		}
        /// <summary>
        /// Replaces element which is in the collection with newElement
        /// </summary>
        /// <param name="existElement">The object to replace</param>
        /// <param name="newElement">The new object</param>
        public virtual void Replace(CustomizationElement existElement, CustomizationElement newElement)
		{
			// The replacement is delegated to existElement itself, and only when it is in this
			// list; an element that is not found is silently ignored.
			int idx = List.IndexOf(existElement);
			if(idx>-1)
				existElement.Replace(newElement);
		}

	}
}
