using System;
using System.Collections;

namespace Autodesk.AutoCAD.Customization
{
	/// <summary>
	/// This class is a base class for collections of menu group items.
	/// </summary>
	public class MenuGroupItemsCollection : CollectionBase
	{
		/// <summary>
		/// The owner of this collection.
		/// </summary>
		protected MenuGroup _owner;
		/// <summary>
		/// Constructor
		/// </summary>
		internal MenuGroupItemsCollection(MenuGroup owner)
		{
			_owner = owner;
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
        /// Performs actions after removing all objects from the collection.
        /// </summary>
        protected override void OnClearComplete()
		{
			if(!CustomizationSection.IsParsing)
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
			// Unlike CustomizationCollection, there is no BeginUpdate batching here, so every
			// removal marks the section dirty.
			OnModified();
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
			// A double-click action's reference to the macro is its command.
			DoubleClickAction action = o as DoubleClickAction;

			// remove macro reference
			if(reference!=null && ce!=null)
				ce.GetCUI().RemoveMacroRef(reference.MacroID, ce);
			if(action!=null && action.DoubleClickCmd!=null)
				action.GetCUI().RemoveMacroRef(action.DoubleClickCmd.MacroID, action.DoubleClickCmd);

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
			if(!CustomizationSection.IsParsing)
			{
				OnModified();
				ElementBase eb = o as ElementBase;
				CustomizationElement ce = o as CustomizationElement;

				// Any inserted object must be an ElementBase; any other type throws a
				// NullReferenceException here.
				eb.Parent = Owner;

				//SEE IF WE ARE ADDING TO A MENUGROUP
				if(ce!=null)
				{
                    // A lookup that finds a different object means the ID is a duplicate, and the
                    // self-assignment passes it through the ElementID setter again.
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
        /// <param name="o">Old property value</param>
        /// <param name="o2">New property value</param>
        protected override void OnSetComplete(int idx, object o, object o2)
		{
			// The old item's references go as on a remove; the new item is taken in as on an
			// insert, which also notifies the change.
			if(!CustomizationSection.IsParsing)
			{
				RemoveReferences(o);
			}
			OnInsertComplete(idx, o2);
		}

        /// <summary>
        /// Performs procedures when any propery in the collection was changed.
        /// </summary>
        protected virtual void OnModified()
		{
			_owner.CustomizationSection.MakeDirty();
		}

		/// <summary>
		/// The owner of this collection.
		/// </summary>
		public MenuGroup Owner
		{
			get{ return _owner; }
			set{ _owner = value; }
		}

		internal virtual void PostProcessCollection( MenuGroup owner )
		{
			_owner = owner;
		}

        /// <summary>
        /// This method is overloaded in derived classes.
        /// </summary>
        /// <param name="source"> is a clone source. </param>
        /// <param name="insertBefore"> is an object where <br>source</br> object will be inserted.</param>
        /// <param name="action"> defines the duplicate containers' name handling.</param>
        /// <returns>null</returns>
        public virtual CustomizationElement Clone(CustomizationElement source, CustomizationElement insertBefore, 
			ref ContainerCloneAction action)
		{
			// The base collection clones nothing; derived collections override this.
			return null;
		}
        /// <summary>
        /// Returns the index of the element with a given UID.
        /// </summary>
        /// <param name="elementId"> is a unique ID of an element.</param>
        /// <returns>index of found element or -1 if the <br>elementId</br> is not found</returns>
        public virtual int IndexOf(string elementId)
		{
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
        /// Provides access to objects in the collection using a numeric index.
        /// </summary>
        public CustomizationElement this[int index]
		{
			get{ return (CustomizationElement)List[index]; }
		}
	}
}
