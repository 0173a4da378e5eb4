/*
 * Records that a workspace includes one panel, identified by the panel's ElementID and the menu
 * group name of the customization section that holds it. Every constructor except the
 * parameterless one stores the ID and places the object in the parent Workspace's WorkspacePanels
 * list. Only MenuGroup changes call UpdateRevision; PanelID is a public field written directly.
 */
namespace Autodesk.AutoCAD.Customization
{
  using System.Xml.Serialization;

  /// <summary>
  /// Workspace XML Panel.
  /// </summary>
  [XmlRoot(IsNullable = false), XmlType]
  public class WorkspacePanel : CustomizationElement
  {
    private string _menuGroupName;
    [XmlAttribute]
    public string PanelID;

    internal WorkspacePanel() 
      : base(null)
    {
    }

    #region Public Methods and Properties
    internal WorkspacePanel(Workspace parent, string puid)
      : base(parent)
    {
      this.PanelID = puid;
      this.Parent.WorkspacePanels.Add(this);
    }

    public WorkspacePanel(Workspace parent, WorkspacePanel from)
      : base(parent)
    {
      this.PanelID = from.PanelID;
      this.MenuGroup = from.MenuGroup;
      this.Parent.WorkspacePanels.Add(this);
    }

    public WorkspacePanel(Workspace parent, Panel from)
      : base(parent)
    {
      this.PanelID = from.ElementID;  
      this.MenuGroup = from.CustomizationSection.MenuGroupName;
      this.Parent.WorkspacePanels.Add(this);
    }

    internal WorkspacePanel(Workspace parent, Panel from, int index)
      : base(parent)
    {
      this.PanelID = from.ElementID;
      this.MenuGroup = from.CustomizationSection.MenuGroupName;
      // An index of 0 or more inserts at that position, so 0 makes the panel first. Any negative
      // index, such as -1, appends it to the end.
      if (index > -1)
      {
        this.Parent.WorkspacePanels.Insert(index, this);
      }
      else
      {
        this.Parent.WorkspacePanels.Add(this);
      }
    }

    [XmlAttribute]
    public string MenuGroup
    {
      set
      {
        // Writes only on change, followed by UpdateRevision, so copying an equal group name is not
        // recorded as an edit.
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
    #endregion

    [XmlIgnore]
    internal new Workspace Parent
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
    internal override void PostProcess(ElementBase workspace)
    {
      base.PostProcess((Workspace)workspace);
    }

    internal override string GetUIDPrefix()
    {
      return "WSD" + this.UserPrefix(); 
    }
  }
}
