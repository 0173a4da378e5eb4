namespace Autodesk.AutoCAD.Customization
{
	/// <summary>
	/// Represents a collection of names of additional partial CUI files
    /// for a <see cref="Autodesk.AutoCAD.Customization.MenuGroup">MenuGroup</see> or an
    /// <see cref="Autodesk.AutoCAD.Customization.Toolbar">Toolbar</see>.
    /// Contains a list of names of partial CUI files which are to be merged into a given menu group.
	/// </summary>
	public class PartialCuiFileCollection : CuiFileCollectionBase
	{
		internal PartialCuiFileCollection(){ }

		/// <summary>
		/// As in LspFileCollection, the owner is assigned straight to the field, bypassing the
		/// Owner setter check.
		/// </summary>
		internal PartialCuiFileCollection(CommonItems owner){	_owner = owner; }


		internal virtual void PostProcessCollection( CommonItems owner )
		{
			_owner = owner;
		}

	}
}
