namespace Autodesk.AutoCAD.Customization
{
	/// <summary>
	/// Provides access to an ordered list of MouseButtonGroup objects.
	/// This collection contains MouseButtonGroup's objects exclusively.
	/// Member of <br>MenuGroup</br>.
	/// </summary>
	public class MouseButtonGroupCollection : ButtonGroupCollection
	{
		internal MouseButtonGroupCollection() : base() { }
		/// <summary>
		/// All construction goes through ButtonGroupCollection; no extra behavior is added.
		/// </summary>
		internal MouseButtonGroupCollection(MenuGroup parent, BUTTONPREFIX prefix) : base(parent, prefix) { }
	}
}
