/*
 * Records a toolbar's placement in one workspace: its ID and menu group, an integer Display,
 * orientation, floating X/Y and row count, and docked row and column. WSToolbarChangedEventArgs
 * carries the changed WorkspaceToolbar to handlers of WSToolbarChanged, which is raised only when
 * ToolbarOrient actually changes. Every setter writes only on change and then calls
 * UpdateRevision. Constructors fill in values before appending to the parent's WorkspaceToolbars
 * list. FillPropertyBag exposes orientation, position and rows, keeping position and rows
 * read-only unless the toolbar floats.
 */
namespace Autodesk.AutoCAD.Customization
{
  using System;
  using System.Text;
  using System.Xml.Serialization;

  using Autodesk.AutoCAD.Customization;

  /// <summary>
  /// Handlers for the WSToolbarChanged event.
  /// </summary>
  public sealed class WSToolbarChangedEventArgs
  {
    private WorkspaceToolbar _workspaceToolbarChanged;

    public WSToolbarChangedEventArgs(WorkspaceToolbar wstoolbar)
    {
      // Stores the toolbar exactly as passed, null included. WorkspaceToolbarChanged returns it
      // unchanged.
      _workspaceToolbarChanged = wstoolbar;
    }

    public WorkspaceToolbar WorkspaceToolbarChanged
    {
      get { return _workspaceToolbarChanged; }
    }
  }

  /// <summary>
  /// Workspace XML Toolbar.
  /// </summary>
  [XmlRoot(IsNullable = false), XmlType]
  public class WorkspaceToolbar : CustomizationElement
  {
    private string _menuGroupName;

    private string m_pUID;
    private string m_revisionLabel;

    private int m_display;
    private ToolbarOrient m_toolbarOrient;
    // User coordinates used when floating.
    private int m_xval;
    private int m_yval;
    private int m_rows;
    // column/row coordinates used when docking.
    private int m_dockrow;
    private int m_dockcolumn;

    /// <summary>
    /// WSToolbarChangedEventHandler - toolbar can be added or deleted...
    /// </summary>
    public event WSToolbarChangedEventHandler WSToolbarChanged;

    /// <summary>
    /// Constructor - define a WSToolbar...
    /// </summary>
    internal WorkspaceToolbar() 
      : base(null)
    {
    }

    internal WorkspaceToolbar(Workspace parent, string puid)
      : base(parent)
    {
      // Only the ID is set. MenuGroup and all layout values keep their type defaults.
      ToolbarId = puid;
      this.Parent.WorkspaceToolbars.Add(this);
    }

    public WorkspaceToolbar(Workspace parent, Toolbar toolbar)
      : base(parent)
    {
      ToolbarId = toolbar.ElementID;
      MenuGroup = toolbar.CustomizationSection.MenuGroupName; 
      // Display becomes 1 when the source's ToolbarVisible is show and 0 otherwise. Docking always
      // starts at row 1, column 1 rather than following the source.
      Display = toolbar.ToolbarVisible == ToolbarVisible.show ? 1 : 0;
      // This assignment can reach FireWSToolbarChanged, but no handler can be attached before the
      // constructor returns, so no event is raised during construction.
      ToolbarOrient = toolbar.ToolbarOrient;
      XCoordinate = toolbar.XCoordinate;
      YCoordinate = toolbar.YCoordinate;
      Rows = toolbar.Rows;
      DockRow = 1;
      DockColumn = 1;
      this.Parent.WorkspaceToolbars.Add(this);
    }

    public WorkspaceToolbar(Workspace parent, WorkspaceToolbar from)
      : base(parent)
    {
      // Copies every value, including the docked row and column, and no screen clamping is done.
      ToolbarId = from.ToolbarId;
      MenuGroup = from.MenuGroup;
      Display = from.Display;
      ToolbarOrient = from.ToolbarOrient;
      XCoordinate = from.XCoordinate;
      YCoordinate = from.YCoordinate;
      Rows = from.Rows;
      DockRow = from.DockRow;
      DockColumn = from.DockColumn;
      this.Parent.WorkspaceToolbars.Add(this);
    }

    [XmlAttribute]
    public string MenuGroup
    {
      set
      {
        if (_menuGroupName != value)
        {
          _menuGroupName = value;
          this.UpdateRevision();
        }
      }
      get
      {
        return _menuGroupName;
      }
    }
    [XmlAttribute]
    public string ToolbarId
    {
      get
      {
        return m_pUID;
      }
      set
      {
        if (m_pUID != value)
        {
          m_pUID = value;
          this.UpdateRevision();
        }
      }
    }
    [XmlAttribute]
    internal string RevisionLabel
    {
      get
      {
        return m_revisionLabel;
      }
      set
      {
        if (m_revisionLabel != value)
        {
          m_revisionLabel = value;
          this.UpdateRevision();
        }
      }
    }
    [XmlAttribute]
    public int Display
    {
      get
      {
        // The Toolbar constructor writes only 1 or 0 here, but the setter accepts any integer.
        return m_display;
      }
      set
      {
        if (m_display != value)
        {
          m_display = value;
          this.UpdateRevision();
        }
      }
    }
    [XmlAttribute]
    public ToolbarOrient ToolbarOrient
    {
      get
      {
        return m_toolbarOrient;
      }
      set
      {
        if (m_toolbarOrient != value)
        {
          // The event fires after the new value is stored, so handlers see the new orientation,
          // and it fires before UpdateRevision runs.
          m_toolbarOrient = value;
          // Notify the UI Tree
          this.FireWSToolbarChanged(this);
          this.UpdateRevision();
        }
      }
    }
    [XmlAttribute]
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
    [XmlAttribute]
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
    [XmlAttribute]
    public int Rows
    {
      get
      {
        return m_rows;
      }
      set
      {
        if (m_rows != value)
        {
          m_rows = value;
          this.UpdateRevision();
        }
      }
    }
    [XmlAttribute]
    public int DockRow
    {
      get
      {
        return m_dockrow;
      }
      set
      {
       if (m_dockrow != value)
       {
          m_dockrow = value;
          this.UpdateRevision();
        }
      }
    }
    [XmlAttribute]
    public int DockColumn
    {
      get
      {
        return m_dockcolumn;
      }
      set
      {
        if (m_dockcolumn != value)
        {
          m_dockcolumn = value;
          this.UpdateRevision();
        }
      }
    }
    [XmlIgnore]
    public new Workspace Parent
    {
      get
      {
        return (Workspace)base.Parent;
      }
      set
      {
        base.Parent = value;
      }
    }

    private void FireWSToolbarChanged(WorkspaceToolbar wstoolbar)
    {
      // Nothing is raised when no handler is attached. Both the sender and the event args carry
      // this toolbar.
      if (null != WSToolbarChanged)
      {
        WSToolbarChanged(this, new WSToolbarChangedEventArgs(wstoolbar));
      }
    }
    internal override void PostProcess(ElementBase workspace)
    {
      // Passes the workspace to the base unchanged, without a cast to Workspace.
      base.PostProcess(workspace);
    }
    internal override string GetUIDPrefix()
    {
      return "WST" + this.UserPrefix();
    }
    public override void FillPropertyBag(IPropertyBag bag)
    {
      bag.AddProperty(this, @"ToolbarOrient",
                      LocalAPIResources.GetString("PROP_Name_Orientation"), 
                      typeof(ToolbarOrient),
                      Autodesk.AutoCAD.Customization.Util.PROP_CAT_Appearance,
                      LocalAPIResources.GetString("PROP_Description_WSToolbar_Orientation"), 
                      ToolbarOrient, 
                      @"", 
                      PropertyConverters.EnumDescConverter); //ref type
      // Position and rows are editable only for floating toolbars. For every other orientation,
      // the last AddProperty argument is true and makes them read-only.
      Boolean bFloat = ToolbarOrient == ToolbarOrient.floating ? true : false;
      
      //Fix for pre-INTJ / Invalid workspace files
      if (int.MinValue == XCoordinate)
        XCoordinate = 0;
      // An int.MinValue coordinate is shown as 0. The reset goes through the setter, so it calls
      // UpdateRevision and remains after the editor closes.
      if (int.MinValue == YCoordinate)
        YCoordinate = 0;
      // Only this exact Rows value is reset to 0. Every other value, negative ones included,
      // passes through unchanged.
      if (Rows == -842150451)  // cdta value
        Rows = 0;

      // Each entry receives its value as it stands after the resets above.
      bag.AddProperty(this, @"XCoordinate",
                      LocalAPIResources.GetString("PROP_Name_Default_X_Location"),
                      typeof(System.Int32),
                      Autodesk.AutoCAD.Customization.Util.PROP_CAT_Appearance,
                      LocalAPIResources.GetString("PROP_Description_Default_X_Location"),
                      XCoordinate, 
                      @"",
                      PropertyConverters.NumberErrorReflector, //converter
                      bFloat ? false : true);
      bag.AddProperty(this, @"YCoordinate",
                      LocalAPIResources.GetString("PROP_Name_Default_Y_Location"),
                      typeof(System.Int32),
                      Autodesk.AutoCAD.Customization.Util.PROP_CAT_Appearance,
                      LocalAPIResources.GetString("PROP_Description_Default_Y_Location"),
                      YCoordinate, 
                      @"",
                      PropertyConverters.NumberErrorReflector, //converter
                      bFloat ? false : true);
      bag.AddProperty(this, @"Rows",
                      LocalAPIResources.GetString("PROP_Name_Rows"), 
                      typeof(System.Int32),
                      Autodesk.AutoCAD.Customization.Util.PROP_CAT_Appearance,
                      LocalAPIResources.GetString("PROP_Description_Rows"),
                      Rows, 
                      @"",
                      PropertyConverters.NumberErrorReflector, //converter
                      bFloat ? false : true);
    }
  }
}
