using System;
using System.Collections;

namespace Autodesk.AutoCAD.Customization
{
	/// <summary>
	/// Provides access to an ordered list of Macro objects.
	/// </summary>
	public class MacroCollection : ICollection
	{
		/// <summary>
		/// The list is kept ordered by Revision, highest first.
		/// </summary>
		private ArrayList List = new ArrayList();
        /// <summary>
        /// Adds a macro to the collection. <see cref="Autodesk.AutoCAD.Customization.Macro">Macro</see>.
        /// </summary>
        /// <param name="macro">A new macro.</param>
        /// <returns>An index of added macro.</returns>
        public int Add(Macro macro)
		{
			// Example: with revisions [5,3,1], adding 4 puts it at index 1, giving [5,4,3,1].
			// Adding another 3 replaces the old 3 at index 2.
			int i=0;
			// put it in order based on load order
			for(;i<List.Count;++i)
			{
				Macro m = (Macro)List[i];
				// Only one macro per Revision is kept; a new one replaces the old one in the same
				// position.
				if(m.Revision==macro.Revision)
				{
					List.RemoveAt(i);
					break;
				}
				else if(m.Revision<macro.Revision)
					break;
			}
			List.Insert(i,macro);
			return i;
		}
        /// <summary>
        /// Removes a macro at the specified index from the collection. <see cref="Autodesk.AutoCAD.Customization.Macro">Macro</see>.
        /// </summary>
        /// <param name="index">Zero-based index of a removed macro.</param>
        public void Remove(int index)
		{
			List.RemoveAt(index);
		}
        /// <summary>
        /// Provides access to the <see cref="Autodesk.AutoCAD.Customization.Macro">Macro</see> objects
        /// in the collection using a numeric index. Only the "get" accessors works (read-only methods).
        /// </summary>
		public Macro this[int index]{ get{ return (Macro)List[index]; } }
        /// <summary>
        /// Returns the zero-based index of the first occurrence of a macro
        /// in the list.
        /// </summary>
        /// <param name="value">A macro to locate in the collection.</param>
        /// <returns>The zero-based index of the first occurrence of value 
        /// within the entire collection, if found; otherwise, –1.</returns>
		public int IndexOf(Macro value){ return List.IndexOf(value); }
        /// <summary>
        /// Indicates whether the collection contains the specified
        /// <see cref="Autodesk.AutoCAD.Customization.Macro">Macro</see>.
        /// Returns true, if it exists.
        /// </summary>
        /// <param name="value">A new macro.</param>
        /// <returns>True, if macro exists.</returns>
		public bool Contains(Macro value){ return List.Contains(value); }
        /// <summary>
        /// Copies the entire collection to a one-dimensional array, starting at the specified index
        /// of the target array.
        /// </summary>
        /// <param name="array">The one-dimensional Array that is the destination of the elements copied from the
        /// collection.</param>
		/// <param name="index">The zero-based index in <i>array</i> at which copying begins.</param>
		public void CopyTo(Array array, int index){ List.CopyTo(array,index); }

        /// <summary>
        /// Gets the number of macros in the collection.
        /// </summary>
		public int Count { get{ return List.Count; } }
        /// <summary>
        /// Gets a value indicating whether access to the collection is synchronized (thread safe).
        /// </summary>
		public bool IsSynchronized { get { return List.IsSynchronized; } }
        /// <summary>
        /// Gets an object that can be used to synchronize access to the collection.
        /// </summary>
		public object SyncRoot { get { return List.SyncRoot; } }

        /// <summary>
        /// Returns an enumerator that can iterate through the collection.
        /// </summary>
		public IEnumerator GetEnumerator(){ return List.GetEnumerator(); }

	}
}
