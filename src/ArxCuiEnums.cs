/*
 * Declares the enumerations that the customization types use for toggles, orientations, control
 * kinds, property converters and format versions; it holds no logic. Most public enums carry
 * XmlType and a Description attribute on each member, so XmlSerializer can write them and code
 * reading DescriptionAttribute through reflection finds one string per member. Member names and
 * numbers can reach serialized data and casts, so renaming or renumbering a member changes what
 * existing data means.
 */
using System;
using System.IO;
using System.ComponentModel; // for Description attribute

namespace Autodesk.AutoCAD.Customization
{
	#region Toggle Enums
	/// <summary>
	/// XmlSerializer writes an enum value by its member name, not its number, so renaming a member
	/// makes previously written XML fail to read back, while renumbering affects code that casts or
	/// stores the integer.
	/// </summary>
	[System.Xml.Serialization.XmlType]
	public enum ControlType
	{
		/// <summary>
		/// Each Description string in this enum is the member name prefixed by PROP_Value_; the
		/// value 0 has no member, so default(ControlType) is not a defined value.
		/// </summary>
		[Description("PROP_Value_LayerControl"                       )] LayerControl                       = 1,
		[Description("PROP_Value_LineTypeControl"                    )] LineTypeControl                    = 2,
		[Description("PROP_Value_OPTColorControl"                    )] OPTColorControl                    = 3,
		[Description("PROP_Value_LineWeightControl"                  )] LineWeightControl                  = 4,
		[Description("PROP_Value_RefblknameControl"                  )] RefblknameControl                  = 5,
		[Description("PROP_Value_ViewportScaleControl"               )] ViewportScaleControl               = 6,
		[Description("PROP_Value_ViewControl"                        )] ViewControl                        = 7,
		[Description("PROP_Value_PlotStyleControl"                   )] PlotStyleControl                   = 8,
		[Description("PROP_Value_UCSControl"                         )] UCSControl                         = 9,
		[Description("PROP_Value_DimStyleControl"                    )] DimStyleControl                    = 10,
		[Description("PROP_Value_UndoSkinnyButtonControl"            )] UndoSkinnyButtonControl            = 11,
		[Description("PROP_Value_RedoSkinnyButtonControl"            )] RedoSkinnyButtonControl            = 12,
		[Description("PROP_Value_TxtStyleControl"                    )] TxtStyleControl                    = 13,
		[Description("PROP_Value_TblStyleControl"                    )] TblStyleControl                    = 14,
		[Description("PROP_Value_NamedViewControl"                   )] NamedViewControl                   = 15,
		[Description("PROP_Value_WorkspacesControl"                  )] WorkspacesControl                  = 16,
		[Description("PROP_Value_MldStyleControl"                    )] MldStyleControl                    = 17,
		[Description("PROP_Value_FindTextControl"                    )] FindTextControl                    = 18,
		[Description("PROP_Value_ContentSearchControl"               )] ContentSearchControl               = 19,
		[Description("PROP_Value_CustomControl"                      )] CustomControl                      = 20,
		/// <summary>
		/// Numbering jumps from 20 to 5000 here, leaving 21 through 4999 unused; the leading
		/// underscore is there because a C# identifier cannot begin with a digit.
		/// </summary>
		[Description("PROP_Value__3DNavViewComboCtrl"                )] _3DNavViewComboCtrl                = 5000,
		[Description("PROP_Value__3DNavZoomSliderControl"            )] _3DNavZoomSliderControl            = 5001,
		[Description("PROP_Value__3DNavStepSizeSliderControl"        )] _3DNavStepSizeSliderControl        = 5002,
		[Description("PROP_Value__3DNavStepsPerSecSliderControl"     )] _3DNavStepsPerSecSliderControl     = 5003,
		[Description("PROP_Value__3DNavPointTriplet1"                )] _3DNavPointTriplet1                = 5004,
		[Description("PROP_Value__3DNavPointTriplet2"                )] _3DNavPointTriplet2                = 5005,  
		[Description("PROP_Value_LightSliderControl1"                )] LightSliderControl1                = 5006,
		[Description("PROP_Value_LightSliderControl2"                )] LightSliderControl2                = 5007,
		[Description("PROP_Value_LightSliderControl3"                )] LightSliderControl3                = 5008,
		[Description("PROP_Value_LightSliderControl4"                )] LightSliderControl4                = 5009,
		[Description("PROP_Value_LightSliderControl5"                )] LightSliderControl5                = 5010,
		[Description("PROP_Value_LightColorCorrectCtrl"              )] LightColorCorrectCtrl              = 5011,
		[Description("PROP_Value_RenderStyleControl"                 )] RenderStyleControl                 = 5012,
		[Description("PROP_Value_RenderProgressControl"              )] RenderProgressControl              = 5013,
		[Description("PROP_Value_RenderImageQualityControl"          )] RenderImageQualityControl          = 5014,
		[Description("PROP_Value_RenderOutputFileControl"            )] RenderOutputFileControl            = 5015,
		[Description("PROP_Value_RenderOutputSizeControl"            )] RenderOutputSizeControl            = 5016,
		[Description("PROP_Value_VSStylesComboControl"               )] VSStylesComboControl               = 5017,
		[Description("PROP_Value_VSEdgeColorControl"                 )] VSEdgeColorControl                 = 5018,
		[Description("PROP_Value_VSEdgeOverhangSliderControl"        )] VSEdgeOverhangSliderControl        = 5019,
		[Description("PROP_Value_VSJitterEdgeSliderControl"          )] VSJitterEdgeSliderControl          = 5020,
		[Description("PROP_Value_VSSilhouetteEdgeWidthSliderControl")] VSSilhouetteEdgeWidthSliderControl = 5021,
		[Description("PROP_Value_VSObscuredEdgeColorControl"         )] VSObscuredEdgeColorControl         = 5022,
		[Description("PROP_Value_VSIntersectionEdgeColorControl"     )] VSIntersectionEdgeColorControl     = 5023,
		[Description("PROP_Value_LayerStateComboControl"              )] LayerStateComboControl             = 5024,
		[Description("PROP_Value_LayerLockTransparencySliderControl" )] LayerLockTransparencySliderControl= 5025,
		[Description("PROP_Value_LayerFilterComboControl"             )] LayerFilterComboControl            = 5026,
		/// <summary>
		/// The last value is 5027, so a member added after it without an explicit number would
		/// become 5028.
		/// </summary>
		[Description("PROP_Value_TextHeightComboControl"             )] TextHeightComboControl             = 5027,

	}

	/// <summary>
	/// Values 1 to 5 match ToolbarOrient name for name, so casting between the two enums maps
	/// floating, top, bottom, left and right onto each other; ignore at 6 has no ToolbarOrient
	/// counterpart.
	/// </summary>
	[System.Xml.Serialization.XmlType]
	public enum DockableWindowOrient
	{
		[Description("PROP_Value_Floating")] floating = 1,
		[Description("PROP_Value_Top"     )] top      = 2,
		[Description("PROP_Value_Bottom"  )] bottom   = 3,
		[Description("PROP_Value_Left"    )] left     = 4,
		[Description("PROP_Value_Right"   )] right    = 5,
		[Description("PROP_Value_Ignore"  )] ignore   = 6,
	}
	[System.Xml.Serialization.XmlType]
	public enum DockedFloatingIgnoreToggle
	{
		/// <summary>
		/// Here docked is 0 and floating is 1, while RibbonPanelOrient uses 1 and 2 for the same
		/// names, so integers cannot be cast across the two enums.
		/// </summary>
		[Description("PROP_Value_Docked"  )] docked   = 0,
		[Description("PROP_Value_Floating")] floating = 1,
		[Description("PROP_Value_Ignore"  )] ignore   = 2,
	}
	[System.Xml.Serialization.XmlType]
	public enum MacroType
	{
		/// <summary>
		/// No member has an explicit value, so numbers follow declaration order from Any at 0 to
		/// Legacy at 13; inserting a member in the middle shifts every later value by one.
		/// </summary>
		[Description("PROP_Value_Any"       )] Any,
		[Description("PROP_Value_File"      )] File,
		[Description("PROP_Value_Edit"      )] Edit,
		[Description("PROP_Value_View"      )] View,
		[Description("PROP_Value_Insert"    )] Insert,
		[Description("PROP_Value_Format"    )] Format,
		[Description("PROP_Value_Tools"     )] Tools,
		[Description("PROP_Value_Draw"      )] Draw,
		[Description("PROP_Value_Dimension" )] Dimension,
		[Description("PROP_Value_Modify"    )] Modify,
		[Description("PROP_Value_Window"    )] Window,
		[Description("PROP_Value_Help"      )] Help,
		[Description("PROP_Value_Overrides" )] Overrides,
		[Description("PROP_Value_Legacy"    )] Legacy,
	}
	[System.Xml.Serialization.XmlType]
	public enum MenuBarToggle
	{
		/// <summary>
		/// off is 0, so an unassigned MenuBarToggle field reads as off.
		/// </summary>
		[Description("PROP_Value_MenuBar_Off")] off   = 0,
		[Description("PROP_Value_MenuBar_On" )] on    = 1,
	}
	[System.Xml.Serialization.XmlType]
	public enum ModelLayoutIgnoreToggle
	{
		[Description("PROP_Value_Model" )] Model  = 0,
		[Description("PROP_Value_Layout")] Layout = 1,
		[Description("PROP_Value_Ignore")] ignore = 2,
	}
	[System.Xml.Serialization.XmlType]
	public enum OnOffIgnoreToggle
	{
		/// <summary>
		/// Numbering starts at 1, so the default 0 of an unassigned OnOffIgnoreToggle is none of
		/// on, off or ignore, and Enum.IsDefined returns false for it.
		/// </summary>
		[Description("PROP_Value_On"    )] on     = 1,
		[Description("PROP_Value_Off"   )] off    = 2,
		[Description("PROP_Value_Ignore")] ignore = 3,
	}
	[System.Xml.Serialization.XmlType]
	public enum RibbonPanelOrient
	{
		[Description("PROP_Value_Docked"  )] docked   = 1,
		[Description("PROP_Value_Floating")] floating = 2,
	}
	[System.Xml.Serialization.XmlType]
	public enum ToolbarOrient
	{
		[Description("PROP_Value_Floating")] floating = 1,
		[Description("PROP_Value_Top"     )] top      = 2,
		[Description("PROP_Value_Bottom"  )] bottom   = 3,
		[Description("PROP_Value_Left"    )] left     = 4,
		[Description("PROP_Value_Right"   )] right    = 5,
	}
	[System.Xml.Serialization.XmlType]
	public enum ToolbarVisible
	{
		[Description("PROP_Value_Hide"   )] hide = 0,
		[Description("PROP_Value_Show"   )] show = 1,
	}
	[System.Xml.Serialization.XmlType]
	public enum YesNoIgnoreToggle
	{
		/// <summary>
		/// no is 0, so an unassigned YesNoIgnoreToggle reads as no rather than ignore.
		/// </summary>
		[Description("PROP_Value_No"   )] no     = 0,
		[Description("PROP_Value_Yes"  )] yes    = 1,
		[Description("PROP_Value_Ignore")] ignore = 2,
	}
	#endregion Toggle Enums

	/// <summary>
	/// Down is 0 and Up is 1 by declaration order; this enum and the ones after it carry no XmlType
	/// attribute.
	/// </summary>
	public enum OverrideKeyState {  Down, Up
	}

	public enum PanelPosition
	{
		Upper, Lower
	}

	/// <summary>
	/// Members take implicit values 0 through 22, with NOCONVERTER last at 22, so an unassigned
	/// PropertyConverters value is ButtonStyleConverter, not NOCONVERTER; these values are passed
	/// to the IPropertyBag.AddProperty overloads that take a converter.
	/// </summary>
	public enum PropertyConverters
	{
		ButtonStyleConverter,
		ControlConverter,
		DefaultGroupConverter,
		DockableWindowCommandLineConverter,
		DockableWindowConverter,
		EnumDescConverter,
		EnumDescConverterESWOrientLeftRight,
		EnumDescConverterKnownControlType,
		EnumDescConverterToolbarControlType,
		FlyoutStyleConverter,
		GalleryControlItemSizeConverter,
		GalleryControlModeConverter,
		LocalizedBooleanConverter,
		NumberErrorReflector,
		OrientationConverter,
		RibbonPanelOrientConverter,
		RibbonPanelResizeStyleConverter,
		RibbonSeparatorStyleConverter,
		SizeConverter,
		StringCollectionConverter,
		VisibilityConverter,
		YesNoIgnoreToggleConverter,
		NOCONVERTER
	}

	internal enum MODIFICATIONACTION
	{
		/// <summary>
		/// Unknown is pinned at 0, so an unassigned MODIFICATIONACTION reads as Unknown.
		/// </summary>
		Unknown = 0,
		Remove  = 1,
		Add     = 2,
		Modify  = 3,
	}

	internal enum RelativeFileType
	{
		Unknown= 0,
		OEM,
		LT,
	};

	public enum ShortcutKeyChangeAction
	{
		NameChanged, KeyChanged
	}

	internal enum ToolbarToolType
	{
		/// <summary>
		/// Every value is explicit, so reordering these lines would not change any member's number.
		/// </summary>
		kToolbar = 0,
		kToolbarButton = 1,
		kToolbarFlyout = 2,
		kToolbarControl = 3,
		kToolbarSeparator = 4
	};

	/// <summary>
	/// Inside this namespace the name Version resolves to this enum ahead of System.Version brought
	/// in by the using directive, so code here needing System.Version must qualify it.
	/// </summary>
	public enum Version
	{
		[Description("PROP_Value_2006Format" )] TwoThousandSix    = 0,
		[Description("PROP_Value_2007Format" )] TwoThousandSeven   = 1,
		[Description("PROP_Value_2008Format" )] TwoThousandEight   = 2,
		[Description("PROP_Value_2009Format" )] TwoThousandNine    = 3,
		/// <summary>
		/// CurrentVersion and Unknown carry no Description attribute, so a DescriptionAttribute
		/// lookup on them finds none; CurrentVersion is its own value 4, one past TwoThousandNine,
		/// not an alias of it.
		/// </summary>
		CurrentVersion                                             = 4,
		Unknown                                                    = 5
	};
}
