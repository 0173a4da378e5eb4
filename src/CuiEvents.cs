/*
 * Declares the delegate types for the customization change events; each takes the sender as object
 * and a matching event-args type, following the standard .NET event pattern.
 */
namespace Autodesk.AutoCAD.Customization
{
	public delegate void DoubleClickDxfNameChangedEventHandler(object sender, DoubleClickDxfNameChangedEventArgs e);

	/// <summary>
	/// IImageContainer.ImageUpdated is declared with this delegate type.
	/// </summary>
	public delegate void ImageUpdatedEventHandler(object sender, ImageUpdatedEventArgs e);

	public delegate void MacroNameChangedEventHandler(object sender, MacroNameChangedEventArgs e);

	public delegate void MacroUIDChangedEventHandler(object sender, MacroUIDChangedEventArgs e);

	public delegate void MenuGroupNameChangedEventHandler(object sender, MenuGroupNameChangedEventArgs e);

	public delegate void ShortcutKeyChangedEventHandler(object sender, ShortcutKeyChangedEventArgs e);

	public delegate void ToolbarNameChangedEventHandler(object sender, ToolbarNameChangedEventArgs e);

	public delegate void ToolPanelNameChangedEventHandler(object sender, ToolPanelNameChangedEventArgs e);

	public delegate void WSToolbarChangedEventHandler(object sender, WSToolbarChangedEventArgs e);
}
