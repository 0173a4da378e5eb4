using System;
using System.Collections.Generic;
using System.Text;
namespace Autodesk.AutoCAD.Customization
{
    /// <summary>
    /// A collection of PopMenuItemBase derived objects as owned by a PopMenu
    /// Valid types are:
    ///  PopMenuItem
    ///  PopMenuRef
    /// </summary>
    
    public class PopMenuItemCollection : CustomizationCollection
    {
        public PopMenuItemCollection(CustomizationElement owner)
            : base(owner)
        {
        }

        /// <summary>
        /// Validates that items inserted into the collection are of a valid type
        /// </summary>
        /// <param name="value"></param>
        protected override void OnValidate(Object value)
        {
            // Base validation runs first, then only PopMenuItemBase objects (PopMenuItem,
            // PopMenuRef or other subclasses) may enter the list; anything else throws
            // InvalidCastException.
            base.OnValidate(value);

            if (!(value is PopMenuItemBase))
            {
                throw new System.InvalidCastException(LocalAPIResources.GetString("API_Invalid_Type"));
            }
        }

        /// <summary>
        /// Public method to add a PopMenuItem to the end of the collection.
        /// Doesn't add option if it already exists in our list.
        /// </summary>
        /// <param name="popMenuItem"></param>
        public void Add(PopMenuItemBase popMenuItem)
        {
            // Duplicates are skipped only outside parsing; while a file is being parsed the same
            // object can be appended again.
            if (!CustomizationSection.IsParsing && (Contains(popMenuItem)))
            {
                return;
            }

            // OnInsert is called by hand with the end index before List.Add, so the base
            // collection sees the insertion at position Count.
            base.OnInsert(List.Count, popMenuItem);
            List.Add(popMenuItem);
        }

        /// <summary>
        /// Remove the item at the indicated position
        /// </summary>
        /// <param name="index"></param>
        public void Remove(int index)
        {
            List.RemoveAt(index);
        }
        
        /// <summary>
        /// Remove the element form the Collection
        /// </summary>
        /// <param name="element"></param>
        public void Remove(PopMenuItemBase element)
        {
            // Removing an element that is not in the list is a silent no-op.
            if (List.Contains(element))
            {
                List.Remove(element);
            }
        }

        /// <summary>
        /// Indexer property to retrieve the PopMenuItemBase obj at a specified 
        /// index
        /// </summary>
        public PopMenuItemBase this[int index]
        {
            get
            {
                return ((PopMenuItemBase)(List[index]));
            }
            set
            {
                List[index] = value;
            }
        }

        /// <summary>
        /// Public method to insert a PopMenuItem at a specific position.
        /// Valid types for value parameter are:
        ///  PopMenuItem.
        /// </summary>
        /// <param name="index"></param>
        /// <param name="element"></param>
        public void Insert(int index, PopMenuItemBase element)
        {
            List.Insert(index, element);
        }
        /// <summary>
        /// Replaces an existing PopMenuItemBase object with a new valid CUIx element
        /// </summary>
        /// <param name="existElement"></param>
        /// <param name="newElement"></param>
        public void Replace(PopMenuItemBase existElement, PopMenuItemBase newElement)
        {
            // Only an element that belongs to this collection is replaced; if it is absent nothing
            // happens and no error is raised.
            int i = IndexOf(existElement);
            if (i > -1)
            {
                // Need to clean all refernces to old element
                existElement.Replace(newElement);
            }
        }

        /// <summary>
        /// Gets the index of a given popmenu
        /// </summary>
        /// <param name="element"></param>
        /// <returns></returns>
        public int IndexOf(PopMenuItemBase element)
        {
            return List.IndexOf(element);
        }

        /// <summary>
        /// Determines if the indicated PopMenuItem exists within the collection
        /// </summary>
        /// <param name="element"></param>
        /// <returns></returns>
        public bool Contains(PopMenuItemBase element)
        {
            return List.Contains(element);
        }

        /// <summary>
        /// Copies the collection to the indicated array
        /// </summary>
        /// <param name="array"></param>
        /// <param name="index"></param>
        public void CopyTo(PopMenuItemBase[] array, int index)
        {
            List.CopyTo(array, index);
        }

        /// <summary>
        /// Clone a PopMenuItemBase
        /// </summary>
        /// <param name="sourceMenuItem">Source object to be cloned</param>
        /// <param name="insertBefore">clone and insert before this element in this collection</param>
        public PopMenuItemBase Clone(PopMenuItemBase sourceMenuItem, PopMenuItemBase insertBefore)
        {
            // An insert index of -1 is passed to the item constructors when insertBefore is null
            // or not found in this collection.
            int insertIndex = -1;
            PopMenuItemBase clone = null;

            if (insertBefore != null)
            {
                insertIndex = this.IndexOf(insertBefore);
            }

            // Only PopMenuItem and PopMenuRef are cloned; any other PopMenuItemBase type leaves
            // clone null, so null is returned and nothing is marked modified.
            if (sourceMenuItem is PopMenuItem)
            {
                clone = new PopMenuItem((PopMenuItem)sourceMenuItem, (PopMenu)this.Owner, insertIndex);
            }
            else if (sourceMenuItem is PopMenuRef)
            {
                // Rename makes the cloned submenu take a unique name instead of failing on a name
                // clash.
                ContainerCloneAction action = ContainerCloneAction.Rename;
                PopMenuRef menuRef = (PopMenuRef)sourceMenuItem;
                PopMenu pm = menuRef.CustomizationSection.getPopMenu(menuRef.MenuReference);
                // A reference whose target menu cannot be found is not cloned, and null is
                // returned.
                if (pm == null)
                {
                    return null;
                }

                // Clone the PopMenu being ref'd by PopMenuRef
                PopMenu clpm = this.Owner.CustomizationSection.MenuGroup.PopMenus.Clone(pm, null, ref action);
                // Create a menu ref to this new popmenu
                clone = new PopMenuRef(clpm, (PopMenu)this.Owner, insertIndex);
            }

            // Mark document as changed
            if(clone != null)
                this.OnModified();

            // The clone is returned after being placed into the owner menu through its
            // constructor; this method does not add it to the list itself.
            return clone;

        }
    }
}
