/*
 * Holds the layout of one dockable window inside a workspace: whether it is shown, how it docks or
 * floats, auto-hide and transparency, its floating position and size, its docked column, row and
 * size, and the class and command that identify it. Each public constructor fills these values and
 * then appends the object to its parent Workspace's DockableWindows list. The parameterless
 * constructor does neither and leaves the parent null. Every property setter writes only when the
 * value really changes and then calls UpdateRevision, so re-assigning an equal value is not
 * recorded as an edit. FillPropertyBag publishes a chosen subset to a property editor, where
 * OrientationProperty merges Orientation and DockFloat into the single choice the user sees.
 */
namespace Autodesk.AutoCAD.Customization
{
  using System;
  using System.Text;
  using System.ComponentModel;
  using System.Xml.Serialization;

  /// <summary>
  /// Workspace XML DockableWindow.
  /// </summary>
  [XmlRoot(IsNullable = false), XmlType]
  public class WorkspaceDockableWindow : CustomizationElement
  {
    #region Data Members
    /// <summary>
    /// This wrapper class is needed for serialization/deserialization purposes.
    /// Storing the name of the DockableWindow.
    /// </summary>
    private XlateString _name;
    /// <summary>
    /// The backing fields below are read and written through their matching properties. The
    /// exceptions are isRibbon, which reads m_commandName directly, and PostProcess and
    /// SerializedName, which use _name.
    /// </summary>
    private YesNoIgnoreToggle m_display;

    private DockedFloatingIgnoreToggle m_dockFloat;

    [XmlAttribute]
    private DockableWindowOrient m_orientation;
    [XmlAttribute]
    private YesNoIgnoreToggle m_allowDock;
    [XmlAttribute]
    private OnOffIgnoreToggle m_autoHide;
    [XmlAttribute]
    private YesNoIgnoreToggle m_useTransparency;
    [XmlAttribute]
    private int m_transparencyAmount;

    // User coordinates used when floating.
    [XmlAttribute]
    private int m_xval;
    [XmlAttribute]
    private int m_yval;

    /// <summary>
    /// Floating size. The Height and Width setters compare these against Util.ScreenHeight() and
    /// Util.ScreenWidth(), and the copy constructor clamps to the same limits.
    /// </summary>
    [XmlAttribute]
    private int m_height;
    [XmlAttribute]
    private int m_width;

    // column/row coordinates used when docking.
    [XmlAttribute]
    private int m_dockxval;
    [XmlAttribute]
    private int m_dockyval;

    /// <summary>
    /// Docked size. Unlike the floating size, no setter checks it against the screen.
    /// </summary>
    private int m_dockwidth;
    [XmlAttribute]
    private int m_dockheight;

    /// <summary>
    /// FillPropertyBag offers this for editing only when ClassName equals ClassNames.kToolPalettes.
    /// </summary>
    [XmlAttribute]
    private string m_defaultGroup;
    [XmlAttribute]
    private string m_className;
    [XmlAttribute]
    private string m_commandName;
    [XmlAttribute]
    private int m_commandPosition;

    #endregion Data Members

    /// <summary>
    /// Creates an element whose base parent is null and adds it to no list. Every field keeps its
    /// type default, and the Workspace-typed Parent returns null.
    /// </summary>
    internal WorkspaceDockableWindow() 
      : base(null)
    {
    }

    /// <summary>
    /// Constructor - define a WorkspaceDockableWindow...
    /// </summary>
    public WorkspaceDockableWindow(Workspace parent, string className)
      : base(parent)
    {
      // Only the class name, Name, Orientation and AutoHide are set here. All other values keep
      // their type defaults: 0 for the integers and null for the strings.
      ClassName = className;  
      Name = null;
      Orientation = DockableWindowOrient.ignore;
      AutoHide = OnOffIgnoreToggle.ignore;
      
      // The append comes last, so the window enters the parent's list only after its values are
      // set. If Parent is null at this point, the call throws NullReferenceException.
      this.Parent.DockableWindows.Add(this);
    }
    /// <summary>
    /// Constructor - define a WorkspaceDockableWindow...
    /// </summary>
    public WorkspaceDockableWindow(Workspace parent, string className, string name, string command)
      : base(parent)
    {
      ClassName = className;  
      Name = name;  
      CommandName = command;

      // Every value gets an explicit starting point. X/Y and dock column/row start at
      // int.MinValue, the four sizes and CommandPosition at 0, DefaultGroup at an empty string,
      // and the toggles at ignore; Display ends as ignore because its last assignment wins. Height
      // and Width of 0 pass the screen-size check.
      Display = YesNoIgnoreToggle.no;
      Orientation = DockableWindowOrient.ignore;
      DockFloat = DockedFloatingIgnoreToggle.ignore;
      AllowDock = YesNoIgnoreToggle.ignore;
      AutoHide = OnOffIgnoreToggle.ignore;
      UseTransparency = YesNoIgnoreToggle.ignore;
      Display = YesNoIgnoreToggle.ignore;
      XCoordinate = int.MinValue;
      YCoordinate = int.MinValue;
      Height = 0;
      Width = 0;
      DockColumn = int.MinValue;
      DockRow = int.MinValue;
      DockWidth = 0;
      DockHeight = 0;
      DefaultGroup = "";
      CommandPosition = 0;
      
      this.Parent.DockableWindows.Add(this);
    }

    /// <summary>
    /// Constructor - define a WorkspaceDockableWindow...
    /// </summary>
    public WorkspaceDockableWindow(Workspace parent, WorkspaceDockableWindow from)
      : base(parent)
    {
      // Copies every layout value from another window into a new one owned by parent.
      ClassName = from.ClassName;
      Name = from.Name;
      CommandName = from.CommandName;
      Display = from.Display;
      Orientation = from.Orientation;
      AllowDock = from.AllowDock;
      AutoHide = from.AutoHide;
      DockFloat = from.DockFloat;
      UseTransparency = from.UseTransparency;
      TransparencyAmount = from.TransparencyAmount;
      XCoordinate = from.XCoordinate;
      YCoordinate = from.YCoordinate;
      // Height and Width are clamped to the current screen size so the setters' screen check
      // cannot throw while copying. For example, on a 1080-high screen a from.Height of 1200
      // becomes 1080, while 900 is copied unchanged.
      if (from.Height > Autodesk.AutoCAD.Customization.Util.ScreenHeight())
      {
        this.Height = Autodesk.AutoCAD.Customization.Util.ScreenHeight();
      }
      else
      {
        this.Height = from.Height;
      }
      if (from.Width > Autodesk.AutoCAD.Customization.Util.ScreenWidth())
      {
        this.Width = Autodesk.AutoCAD.Customization.Util.ScreenWidth();
      }
      else
      {
        this.Width = from.Width;
      }
      DockColumn = from.DockColumn;
      DockRow = from.DockRow;
      DockWidth = from.DockWidth;
      DockHeight = from.DockHeight;
      DefaultGroup = from.DefaultGroup;
      CommandPosition = from.CommandPosition;
      
      this.Parent.DockableWindows.Add(this);
    }

    #region Public Properties

    // XmlElement attribute not supported (nested text element exception)
    internal XlateString SerializedName
    {
      // Exposes the raw XlateString wrapper, whereas Name converts it to plain text. PostProcess
      // hands this same wrapper to the UID table.
      get
      {
        return _name;
      }
      set
      {
        _name = value;
      }
    }

    /// <summary>
    /// Gets or set XlateString
    /// </summary>
    [XmlIgnore]
    public string Name
    {
      get
      {
        // XlateString.ToString turns the wrapper into text. The setter compares against that text,
        // so assigning an equal string leaves both the wrapper and the revision untouched.
        return XlateString.ToString(_name);
      }
      set
      {
        if (this.Name != value)
        {
          // Assign receives this element, the current wrapper and the new text, and returns the
          // wrapper that replaces _name.
          _name = XlateString.Assign(this, _name, value);
          this.UpdateRevision();
        }
      }
    }

    [XmlAttribute]
    public YesNoIgnoreToggle Display
    {
      get
      {
        return m_display;
      }
      set
      {
        // A write happens only on an actual change and is followed by UpdateRevision. All other
        // setters in this class follow the same pattern.
        if (m_display != value)
        {
          m_display = value;
          this.UpdateRevision();
        }
      }
    }
    [XmlAttribute]
    public DockedFloatingIgnoreToggle DockFloat
    {
      get
      {
        return m_dockFloat;
      }
      set
      {
        if (m_dockFloat != value)
        {
          m_dockFloat = value;
          this.UpdateRevision();
        }
      }
    }

    /// <summary>
    /// Stored orientation on its own. Editors see it combined with DockFloat through
    /// OrientationProperty.
    /// </summary>
    public DockableWindowOrient Orientation
    {
      get
      {
        return m_orientation;
      }
      set
      {
        if (m_orientation != value)
        {
          m_orientation = value;
          this.UpdateRevision();
        }
      }
    }
    public YesNoIgnoreToggle AllowDock
    {
      get
      {
        return m_allowDock;
      }
      set
      {
        if (m_allowDock != value)
        {
          m_allowDock = value;
          this.UpdateRevision();
        }
      }
    }
    public OnOffIgnoreToggle AutoHide
    {
      get
      {
        return m_autoHide;
      }
      set
      {
        if (m_autoHide != value)
        {
          m_autoHide = value;
          this.UpdateRevision();
        }
      }
    }
    public YesNoIgnoreToggle UseTransparency
    {
      get
      {
        return m_useTransparency;
      }
      set
      {
        if (m_useTransparency != value)
        {
          m_useTransparency = value;
          this.UpdateRevision();
        }
      }
    }
    /// <summary>
    /// FillPropertyBag forces this to 0 for the window classes whose transparency it locks.
    /// </summary>
    public int TransparencyAmount
    {
      get
      {
        return m_transparencyAmount;
      }
      set
      {
        if (m_transparencyAmount != value)
        {
          m_transparencyAmount = value;
          this.UpdateRevision();
        }
      }
    }
    public int XCoordinate
    {
      get
      {
        return m_xval;
      }
      set
      {
        if (m_xval != value)
        {
          m_xval = value;
          this.UpdateRevision();
        }
      }
    }
    public int YCoordinate
    {
      get
      {
        return m_yval;
      }
      set
      {
        if (m_yval != value)
        {
          m_yval = value;
          this.UpdateRevision();
        }
      }
    }
    public int Height
    {
      get
      {
        return m_height;
      }
      set
      {
        if (m_height != value)
        {
          // The screen check runs only when the window has a parent and
          // CustomizationSection.IsParsing is false, so values read during parsing are stored
          // unchecked. Only values above Util.ScreenHeight() throw: on a 1080-high screen, 1080 is
          // stored while 1081 raises ArgumentOutOfRangeException naming Height.
          if (null != this.Parent)
          {
            if (!CustomizationSection.IsParsing)
            {
              if (Util.ScreenHeight() < value)
              {
                // The message resource is formatted with 0 and the current screen height as its
                // two arguments.
                string msg = LocalAPIResources.GetString("MSG_InvalidValue");
                throw new System.ArgumentOutOfRangeException("Height", value, 
                  string.Format(msg, 0, Util.ScreenHeight()));
              }
            }
          }
          m_height = value;
          this.UpdateRevision();
        }
      }
    }
    public int Width
    {
      get
      {
        return m_width;
      }
      set
      {
        if (m_width != value)
        {
          // Same conditions and error as Height, measured against Util.ScreenWidth().
          if (null != this.Parent)
          {
            if (!CustomizationSection.IsParsing)
            {
              if (Util.ScreenWidth() < value)
              {
                string msg = LocalAPIResources.GetString("MSG_InvalidValue");
                throw new System.ArgumentOutOfRangeException("Width", value, 
                  string.Format(msg, 0, Util.ScreenWidth()));
              }
            }
          }
          m_width = value;
          this.UpdateRevision();
        }
      }
    }
    /// <summary>
    /// DockColumn is backed by m_dockxval and DockRow by m_dockyval. Neither is range-checked.
    /// </summary>
    public int DockColumn
    {
      get
      {
        return m_dockxval;
      }
      set
      {
        if (m_dockxval != value)
        {
          m_dockxval = value;
          this.UpdateRevision();
        }
      }
    }
    public int DockRow
    {
      get
      {
        return m_dockyval;
      }
      set
      {
        if (m_dockyval != value)
        {
          m_dockyval = value;
          this.UpdateRevision();
        }
      }
    }
    [XmlAttribute]
    public int DockWidth
    {
      get
      {
        return m_dockwidth;
      }
      set
      {
        if (m_dockwidth != value)
        {
          m_dockwidth = value;
          this.UpdateRevision();
        }
      }
    }
    public int DockHeight
    {
      get
      {
        return m_dockheight;
      }
      set
      {
        if (m_dockheight != value)
        {
          m_dockheight = value;
          this.UpdateRevision();
        }
      }
    }
    public string DefaultGroup
    {
      get
      {
        return m_defaultGroup;
      }
      set
      {
        // Strings are compared by value, so assigning an equal string does not call
        // UpdateRevision.
        if (m_defaultGroup != value)
        {
          m_defaultGroup = value;
          UpdateRevision();
        }
      }
    }
    public string ClassName
    {
      get
      {
        return m_className;
      }
      set
      {
        if (m_className != value)
        {
          m_className = value;
          this.UpdateRevision();
        }
      }
    }
    /// <summary>
    /// Set by the constructors that take a command. isRibbon reads its backing field to detect the
    /// ribbon window.
    /// </summary>
    internal string CommandName
    {
      get
      {
        return m_commandName;
      }
      set
      {
        if (m_commandName != value)
        {
          m_commandName = value;
          this.UpdateRevision();
        }
      }
    }
    internal int CommandPosition
    {
      get
      {
        return m_commandPosition;
      }
      set
      {
        if (m_commandPosition != value)
        {
          m_commandPosition = value;
          this.UpdateRevision();
        }
      }
    }
    [XmlIgnore]
    public new Workspace Parent
    {
      get
      {
        // The getter casts, so a non-null base parent of another type throws InvalidCastException.
        return (Workspace)base.Parent;
      }
      set
      {
        base.Parent = value;
      }
    }
    #endregion
    internal override string GetUIDPrefix()
    {
      // Returns "WSE" followed by UserPrefix(). Panels, pop menus and toolbars use "WSD", "WSP"
      // and "WST" respectively.
      return "WSE" + this.UserPrefix(); 
    }
    internal int Compare(Object obj1, Object obj2)
    {
      // Orders two windows by ClassName using string.CompareTo. Both arguments must be
      // WorkspaceDockableWindow instances or the casts throw, and w1's ClassName must be non-null.
      // A null ClassName in w2 sorts before any non-null one. The method reads no state of its own
      // instance.
      WorkspaceDockableWindow w1 = (WorkspaceDockableWindow)obj1;
      WorkspaceDockableWindow w2 = (WorkspaceDockableWindow)obj2;
      return w1.ClassName.CompareTo(w2.ClassName);
    }
    internal override void PostProcess(ElementBase workspace)
    {
      // Base post-processing runs first with the owning workspace. After that, the name's
      // XlateString wrapper is handed to the section's UID table.
      base.PostProcess((Workspace)workspace);

      UIDTable uidTable = this.CustomizationSection.UIDTable;
      uidTable.PostProcessXlateString(_name);
    }
    #region "Property Editor" Support
    [XmlIgnore]
    // Logical Property - not Serialized
    internal DockableWindowOrient OrientationProperty
    {
      get
      {
        //DockFloat is the main setting - OrientationProperty is the combination of Orientation
        //  and DockFloat.  If the combination is bad then return ignore.
        if (DockedFloatingIgnoreToggle.floating == DockFloat)
        {
          return DockableWindowOrient.floating;
        }
        else if (DockedFloatingIgnoreToggle.docked == DockFloat)
        {
          return Orientation;
        }
        return DockableWindowOrient.ignore;
      }
      set
      {
        // Orientation is always written first, then DockFloat follows the chosen value. Floating
        // sets floating, ignore sets ignore, and any other value is treated as a docked side and
        // sets docked. Reading the property back therefore returns the value just set.
        Orientation = value;
        //Automatically adjust Dock/Float, user can change later
        if (value == DockableWindowOrient.floating)
        {
          DockFloat = DockedFloatingIgnoreToggle.floating;
        }
        else if (value == DockableWindowOrient.ignore)
        {
          DockFloat = DockedFloatingIgnoreToggle.ignore;
        }
        else
        {
          DockFloat = DockedFloatingIgnoreToggle.docked;
        }
      }
    }
    /// <summary>
    /// Workaround for Property Editor, Command Line is a special case
    ///   because you must hide by UID, not command name.
    /// </summary>
    private Boolean isCommandLine()
    {
      // True only when ClassName equals ClassNames.kCommandLine. Together with isRibbon, it
      // selects the restricted orientation converter in FillPropertyBag.
      if (ClassNames.kCommandLine == ClassName)
        return true;
      else
        return false;
    }

    //Workaround for Property Editor, the ribbon window should not allow floating
    private Boolean isRibbon()
    {
      // Checks the command name, not the class name. The == comparison is ordinal and
      // case-sensitive.
      return m_commandName == "_RIBBON";
    }

    public override void FillPropertyBag(IPropertyBag bag)
    {
      // Entries are added in a fixed order: display, orientation, dock permission, auto-hide,
      // transparency, then size. DefaultGroup and the two internal flags follow only under the
      // conditions checked below.
      bag.AddProperty(this, @"Display",
              LocalAPIResources.GetString("PROP_Name_Show"),
              typeof(YesNoIgnoreToggle),
              Autodesk.AutoCAD.Customization.Util.PROP_CAT_Appearance,
              LocalAPIResources.GetString("PROP_Description_Show"),
              Display, 
              "",
              PropertyConverters.EnumDescConverter); //ref type
      // Registered under the name OrientationProperty rather than Orientation, so the editor shows
      // the combined value. The command line and the ribbon get a different converter.
      bag.AddProperty(this, @"OrientationProperty",
                      LocalAPIResources.GetString("PROP_Name_Orientation"), 
                      typeof(DockableWindowOrient),
                      Autodesk.AutoCAD.Customization.Util.PROP_CAT_Appearance,
                      LocalAPIResources.GetString("PROP_Description_WS_Dockable_Orientation"), 
                      OrientationProperty, 
                      @"",
                      (isCommandLine() || isRibbon()) ? PropertyConverters.DockableWindowCommandLineConverter : PropertyConverters.DockableWindowConverter); // reference

      bag.AddProperty(this, @"AllowDock",
                      LocalAPIResources.GetString("PROP_Name_AllowDock"),
                      typeof(YesNoIgnoreToggle),
                      Autodesk.AutoCAD.Customization.Util.PROP_CAT_Appearance,
                      LocalAPIResources.GetString("PROP_Description_AllowDock"),
                      AllowDock,
                      @"",
            PropertyConverters.EnumDescConverter); //ref type
      bag.AddProperty(this, @"AutoHide",
                      LocalAPIResources.GetString("PROP_Name_AutoHide"),
                      typeof(OnOffIgnoreToggle),
                      Autodesk.AutoCAD.Customization.Util.PROP_CAT_Appearance,
                      LocalAPIResources.GetString("PROP_Description_AutoHide"),
                      AutoHide,
                      @"",
            PropertyConverters.EnumDescConverter); //ref type

      // if class names are either of the following "Tool Palettes", "Properties", "Sheet Set Manager", reset transparency
      Boolean bReadOnly = (ClassName == ClassNames.kProperties) || (ClassName == ClassNames.kDesignCenter) || (ClassName == ClassNames.kDbConnect) || (ClassName == ClassNames.kSheetSet);
      // For these four classes, transparency is forced off and the amount set to 0 before the
      // entries are built, so the editor shows the forced values. Any write that changes a value
      // also calls UpdateRevision.
      if (bReadOnly)
      {
        this.UseTransparency = YesNoIgnoreToggle.no;
        this.TransparencyAmount = 0;
      }
      bag.AddProperty(this, @"UseTransparency",
                      LocalAPIResources.GetString("PROP_Name_UseTransparency"),
                      typeof(YesNoIgnoreToggle),
                      Autodesk.AutoCAD.Customization.Util.PROP_CAT_Appearance,
                      LocalAPIResources.GetString("PROP_Description_UseTransparency"),
                      UseTransparency,
                      @"",
                      PropertyConverters.EnumDescConverter, //ref type
                      bReadOnly);

      // The amount is read-only when the class locks transparency or UseTransparency is no. With
      // yes or ignore, it stays editable.
      bag.AddProperty(this, @"TransparencyAmount",
                      LocalAPIResources.GetString("PROP_Name_TransparencyAmount"),
                      typeof(System.Int32),
                      Autodesk.AutoCAD.Customization.Util.PROP_CAT_Appearance,
                      LocalAPIResources.GetString("PROP_Description_TransparencyAmount"),
                      TransparencyAmount,
                      @"",
                      PropertyConverters.NumberErrorReflector, //converter
                      (bReadOnly || UseTransparency == YesNoIgnoreToggle.no ));

      bag.AddProperty(this, @"Height",
                      LocalAPIResources.GetString("PROP_Name_Height"),
                      typeof(System.Int32),
                      Autodesk.AutoCAD.Customization.Util.PROP_CAT_Size,
                      LocalAPIResources.GetString("PROP_Description_Height"),
                      Height,
                      @"",
                      PropertyConverters.NumberErrorReflector); //converter

      bag.AddProperty(this, @"Width",
                      LocalAPIResources.GetString("PROP_Name_Width"),
                      typeof(System.Int32),
                      Autodesk.AutoCAD.Customization.Util.PROP_CAT_Size,
                      LocalAPIResources.GetString("PROP_Description_Width"),
                      Width,
                      @"",
                      PropertyConverters.NumberErrorReflector); //converter


      // We only want to enable the "Default Group" when we are looking at the 
      // Design Center.
      if (ClassNames.kToolPalettes == ClassName)
      {
        // Added only for the tool palettes class, with the editor given by its type name and
        // values converted by DefaultGroupConverter.
        bag.AddProperty(this, @"DefaultGroup",
                        LocalAPIResources.GetString("PROP_Name_DefaultGroup"),
                        typeof(System.String),
                        Autodesk.AutoCAD.Customization.Util.PROP_CAT_DefaultGroup,
                        LocalAPIResources.GetString("PROP_Description_DefaultGroup"),
                        DefaultGroup,
                        "Autodesk.AutoCAD.Customization.DefaultGroupEditor",
                        PropertyConverters.DefaultGroupConverter); //typeconverter
      }

      // OEMSupport and LTSupport use fixed English labels under the internal category. They are
      // added only when IsQuadatorBldEnv() returns true.
      if (Autodesk.AutoCAD.Customization.CustomizationSection.IsQuadatorBldEnv())
      {
        bag.AddProperty(this, @"OEMSupport",
                      @"Supported by OEM",
                      typeof(System.Boolean),
                      Autodesk.AutoCAD.Customization.Util.PROP_CAT_Internal,
                      @"Is this ESW available in OEM products?",
                      OEMSupport, "",
                      PropertyConverters.LocalizedBooleanConverter);
        bag.AddProperty(this, @"LTSupport",
                      @"Supported by LT",
                      typeof(System.Boolean),
                      Autodesk.AutoCAD.Customization.Util.PROP_CAT_Internal,
                      @"Is this ESW available in AutoCAD LT?",
                      LTSupport, "",
                      PropertyConverters.LocalizedBooleanConverter);
      }
    }
    #endregion
  }
}
