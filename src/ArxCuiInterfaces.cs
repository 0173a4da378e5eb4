/*
 * Declares the contracts between the customization types and their host: a container exposing its
 * collection, host services for messages, file lookup and menu groups, a property bag that records
 * editable properties with an optional converter, editor and validator, and smaller interfaces for
 * references, shortcuts and image events.
 */
using System;
using System.Collections;
using System.Windows.Controls; // ContextMenu
using System.Xml.Serialization; // XmlSerializer

namespace Autodesk.AutoCAD.Customization
{
	public interface ICustomizationContainer
	{
		CustomizationCollection ContainerCollection
		{
			get;
		}
    }

	public interface IHostServices
	{
		string GetDieselEvalString(string dieselExpression);
		string RegistryProductRootKey();
		void DisplayMessage(string message, string title);
		void WriteMessage(string message);
		bool IsOEM();
		string FindFile(string fileName);
		CustomizationSection EnterpriseCUIFile();
		void InsertMenuOnMenuBar(string menuGroupName, string alias);
		/// <summary>
		/// Returns an untyped ArrayList, so callers cast each element themselves.
		/// </summary>
		ArrayList GetLoadedMenuGroupNames();
		void GeneratePropertyCollection(ObjectType ot);
	}

	public interface IImageContainer
	{
		/// <summary>
		/// Handlers use ImageUpdatedEventHandler, so they receive the sender and an
		/// ImageUpdatedEventArgs.
		/// </summary>
		event ImageUpdatedEventHandler ImageUpdated;
	}

	internal interface IInternalHostServices
	{
		bool LazyLoading();
	}

	public interface IPropertyBag
	{
		void AddProperty(object obj, string memberName, string name, System.Type type, string category, string description, object defaultValue);
		void AddProperty(object obj, string memberName, string name, System.Type type, string category, string description, object defaultValue, bool readOnly);
		/// <summary>
		/// Each overload extends an earlier one with more parameters; the converter argument takes
		/// a PropertyConverters member, and readOnly appears both with and without it.
		/// </summary>
		void AddProperty(object obj, string memberName, string name, System.Type type, string category, string description, object defaultValue, string typeEditor, PropertyConverters converter);
		void AddProperty(object obj, string memberName, string name, System.Type type, string category, string description, object defaultValue, string typeEditor, PropertyConverters converter, bool readOnly);
		void AddProperty(object obj, string memberName, string name, System.Type type, string category, string description, object defaultValue, string typeEditor, PropertyConverters converter, IValidator validator);
	}
	
	public interface IReference
	{
		string MacroID { get; set; }
		MenuMacro MenuMacroReference { get; }
	}

	public interface IShortcutKeyCombo
	{
		string ShortcutName();
		string ShortcutKey();
	}

	#region Validators

	public interface IValidator
	{
		/// <summary>
		/// This function checks if the EventArgs object was built
		/// correctly, e.g. has the correct parameters.
		/// </summary>
		bool isValid(EventArgs e);
	}
	#endregion Validators
}
