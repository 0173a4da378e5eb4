using System;
using System.Xml.Schema;

namespace Autodesk.AutoCAD.Customization
{
    class PanelSetCollection : MenuGroupItemsCollection
    {
        /// <summary>
        /// Constructor
        /// </summary>
        internal PanelSetCollection() : base(null)
        {
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="owner"></param>
        internal PanelSetCollection(MenuGroup owner)
            : base(owner)
        {
        }

        /// <summary>
        /// Adds a PanelSet object to this collection.
        /// </summary>
        /// <param name="panelSet">The PanelSet object to add</param>
        /// <see cref="Autodesk.AutoCAD.Customization.PanelSet"/>
        public void Add(PanelSet panelSet)
        {
            // Outside parsing, adding a panel set that is already in the list does nothing.
            if (CustomizationSection.IsParsing || !Contains(panelSet))
            {
                this.List.Add(panelSet);
            }
        }

        /// <summary>
        /// Removes the PanelSet object from this collection with the specified zero based index.
        /// </summary>
        /// <param name="index">The zero based index of the element object to remove</param>
        /// <see cref="Autodesk.AutoCAD.Customization.PanelSet"/>
        public void Remove(Int32 index)
        {
            this.List.RemoveAt(index);
        }

        /// <summary>
        /// Removes the specified PanelSet object from the collection.
        /// </summary>
        /// <param name="element">The PanelSet object to remove</param>
        /// <see cref="Autodesk.AutoCAD.Customization.PanelSet"/>
        public void Remove(PanelSet element)
        {
            if (List.Contains(element))
            {
                List.Remove(element);
            }
        }

        /// <summary>
        /// Retrieves a reference to the PanelSet item at the specified location in this collection.
        /// </summary>
        /// <param name="index">The zero based index of the item to retreive</param>
        /// <returns>A reference to the item at the specified location in this collection</returns>
        public PanelSet this[int index]
        {
            get
            {
                return ((PanelSet)(List[index]));
            }
            set
            {
                List[index] = value;
            }
        }

        /// <summary>
        /// Inserts a PanelSet object at the specified location in this collection.
        /// </summary>
        /// <param name="index">The zero based index where the item is to be inserted</param>
        /// <param name="value">The PanelSet object to insert</param>
        /// <see cref="Autodesk.AutoCAD.Customization.PanelSet"/>
        public void Insert(Int32 index, PanelSet value)
        {
            List.Insert(index, value);
        }

        /// <summary>
        /// Retrieves the zero-based index of a specified PanelSet object in this collection.
        /// </summary>
        /// <param name="value">The PanelSet object to locate in the collection</param>
        /// <returns>The zero based index of the location of the item in the collection.</returns>
        /// <see cref="Autodesk.AutoCAD.Customization.PanelSet"/>
        public Int32 IndexOf(PanelSet value)
        {
            return List.IndexOf(value);
        }

        /// <summary>
        /// Determines whether this collection contains the specified PanelSet object.
        /// </summary>
        /// <param name="value">The PanelSet object to locate in the collection</param>
        /// <returns>True if the object exists in this collection; otherwise, false.</returns>
        /// <see cref="Autodesk.AutoCAD.Customization.PanelSet"/>
        /// 
        public Boolean Contains(PanelSet value)
        {
            return List.Contains(value);
        }

        /// <summary>
        /// Copies an array of PanelSet objects to this collection.
        /// </summary>
        /// <param name="array"> Takes a zero based array of PanelSet objects to copy </param>
        /// <param name="index"> Specifies the index of this collection to copy the items to </param>
        /// <see cref="Autodesk.AutoCAD.Customization.PanelSet"/>
        public void CopyTo(PanelSet[] array, Int32 index)
        {
            List.CopyTo(array, index);
        }

        /// <summary>
        /// Only PanelSet sources are accepted. The action passed in is ignored, because the panel
        /// set clone always renames its panels.
        /// </summary>
        public override CustomizationElement Clone(CustomizationElement source, CustomizationElement insertBefore, ref ContainerCloneAction action)
        {
            PanelSet srcPanelSet = source as PanelSet;
            PanelSet before = insertBefore as PanelSet;

            if (srcPanelSet == null)
                throw new System.InvalidCastException(LocalAPIResources.GetString("API_Invalid_Type"));

            return Clone(srcPanelSet, before);
        }

        public PanelSet Clone(PanelSet sourcePanelSet, PanelSet insertBefore)
        {
            // An index of -1 means there is no insert position, when insertBefore is null or not
            // in this collection.
            int insertBeforeIndex = -1;
            if (insertBefore != null)
            {
                insertBeforeIndex = IndexOf(insertBefore);
            }

            PanelSet clone = new PanelSet(Owner, null, insertBeforeIndex);

            if (clone != null)
            {
                // Each panel of the source set is cloned with Rename into the new set's own Panels,
                // so name clashes are renamed instead of thrown.
                ContainerCloneAction action = ContainerCloneAction.Rename;
                foreach (Panel panel in sourcePanelSet.Panels)
                {
                    clone.Panels.Clone(panel, null, ref action);
                }
            }

            return clone;
        }

        /// <summary>
        /// Called to give each item in the collection an opportunity to resolve any references.
        /// </summary>
        /// <param name="owner">The owner of the collection, in this case MenuGroup</param>
        internal override void PostProcessCollection(MenuGroup owner)
        {
            // The base class post-processes first, then each panel set resolves its references
            // against the owning menu group.
            base.PostProcessCollection(owner);
            foreach (PanelSet panelSet in this.List)
            {
                panelSet.PostProcess(owner);
            }
        }
    }
}
