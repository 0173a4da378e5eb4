using System.Collections;
namespace Autodesk.AutoCAD.Customization
{
	/// <summary>
	/// Provides an access to LSP file names stored in the main customization
	/// file. Its owner is a MenuGroup.
	/// </summary>
	public class LspFileCollection : CuiFileCollectionBase
	{
		// accessors needed for Xml Serialization
		internal LspFileCollection(){ }

		/// <summary>
		/// The owner is assigned straight to the field, bypassing the type check in the Owner
		/// setter.
		/// </summary>
		internal LspFileCollection(MenuGroup owner){	_owner = owner; }

		internal virtual void PostProcessCollection( MenuGroup owner )
		{
			_owner = owner;
		}
        /// <summary>
        /// Tnserts a range of LSP files to the collection.
        /// </summary>
        /// <param name="startIndex"> is a first position of a range.</param>
        /// <param name="newItems"> is an array of elements to insert.</param>
        public void InsertRange(int startIndex, ArrayList newItems)
		{
			int idx = startIndex;
		
			// Items that are not strings and names already listed are skipped without taking a slot.
			for(int i = 0; i < newItems.Count; i++)
			{
				string lsp = newItems[i] as string;
				if(lsp!=null && this.IndexOf(lsp)<0)
				{
					this.Insert(idx,lsp);
					idx++;
				}
			}	
			OnModified();
		}
	}
}
