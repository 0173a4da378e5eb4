namespace Autodesk.AutoCAD.Customization
{
	/// <summary>
	/// Provides access to an ordered list of DigitizerButtonGroup objects.
	/// This collection contains DigitizerButtonGroup's objects exclusively.
	/// Member of <br>MenuGroup</br>.
	/// </summary>
	public class DigitizerButtonGroupCollection : ButtonGroupCollection
	{
		internal DigitizerButtonGroupCollection() : base() { }
		/// <summary>
		/// All construction goes through ButtonGroupCollection; no extra behavior is added.
		/// </summary>
		internal DigitizerButtonGroupCollection(MenuGroup parent, BUTTONPREFIX prefix) : base(parent, prefix) { }
	}
}
