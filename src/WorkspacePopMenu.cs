/*
 * Records that a workspace includes one pop menu, identified by its ElementID and its section's
 * menu group name, plus an integer Display flag. All of these are plain fields, so writing them
 * does not call UpdateRevision. Each constructor except the parameterless one appends the object
 * to the parent's WorkspacePopMenus list.
 */
namespace Autodesk.AutoCAD.Customization
{
  using System.Xml.Serialization;

  /// <summary>
  /// Workspace XML PopMenu.
  /// </summary>
  [XmlRoot(IsNullable = false), XmlType]
  public class WorkspacePopMenu : CustomizationElement
  {
    #region Data Members
    [XmlAttribute]
    public string MenuGroup;
    [XmlAttribute]
    public string PopMenuID;
    /// <summary>
    /// Serialized with the other attributes, but no constructor here sets it.
    /// </summary>
    [XmlAttribute]
    internal string RevisionLabel;
    [XmlAttribute]
    public int Display;
    #endregion Data Members

    internal WorkspacePopMenu()
      : base(null)
    {
    }

    internal WorkspacePopMenu(Workspace parent, string puid)
      : base(parent)
    {
      this.PopMenuID = puid;
      this.Parent.WorkspacePopMenus.Add(this);
    }

    public WorkspacePopMenu(Workspace parent, PopMenu popMenu)
      : base(parent)
    {
      this.PopMenuID = popMenu.ElementID;
      this.MenuGroup = popMenu.CustomizationSection.MenuGroupName;
      this.Parent.WorkspacePopMenus.Add(this);
      // Display is set to 1 after the object is already in the parent's list.
      Display = 1;
    }

    public WorkspacePopMenu(Workspace parent, WorkspacePopMenu from)
      : base(parent)
    {
      this.PopMenuID = from.PopMenuID;
      this.MenuGroup = from.MenuGroup;
      Display = from.Display;
      this.Parent.WorkspacePopMenus.Add(this);
    }

    #region Public Properties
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
    #endregion

    internal override void PostProcess(ElementBase workspace)
    {
      base.PostProcess((Workspace)workspace);
    }

    internal override string GetUIDPrefix()
    {
      return "WSP" + this.UserPrefix(); 
    }
  }
}
