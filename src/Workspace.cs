/*
 * Models one workspace: a named, translatable set of display toggles plus collections of pop
 * menus, toolbars, dockable windows and panels, registered in a CustomizationSection. Public
 * constructors go through ConstructorGuts, which builds the collections, resets every setting,
 * adds the workspace to its parent's list, loads dockable windows from the registry and marks the
 * section dirty. Setters bump the revision, and most raise a modified event, only when the value
 * actually changes. Replace and the copy constructor clone panels from another workspace and copy
 * its scalar settings, while PostProcess wires collections and translatable strings after XML
 * loading.
 */
using System;
using System.Xml.Serialization;

namespace Autodesk.AutoCAD.Customization {
	#region class Workspace
	/// <include file='RefGuides\api_topic.xml' path='topic[@id="Workspace"]/*'/>
	[XmlType]
	public class Workspace : CustomizationElement {
		/// <summary>
		/// Translatable name and description; the public Name and Description properties read and
		/// write them as plain strings through XlateString.
		/// </summary>
		private XlateString _name;
		private XlateString m_description;
		private WorkspacePopMenuCollection	_workspacePopMenus;
		private WorkspaceToolbarCollection	_workspaceToolbars;
		private WorkspaceDockableWindowCollection _dockableWindows;
		private WorkspacePanelCollection	  _workspacePanels;
		
		/// <summary>
		/// Backing fields for the display settings; ConstructorGuts sets the values a new workspace
		/// starts with.
		/// </summary>
		private ModelLayoutIgnoreToggle		m_startOn;
		private OnOffIgnoreToggle			m_scrollbars;
		private OnOffIgnoreToggle			m_screenMenus;
		private OnOffIgnoreToggle			m_layoutModelTabs;
		private ApplicationAndDrawingStatusBarsToggle	m_StatusBars;
		private MenuBarToggle		m_MenuBar;
		/// <summary>
		/// Exposed read-only through DefaultWorkspace and writable only through the internal
		/// SerializedDefaultWorkspace.
		/// </summary>
		private bool				m_defaultWorkspace;
		private string				m_script;
		
		
		/// <summary>
		/// Default constructor
		/// </summary>
		internal Workspace() : base(null) {
			// Unlike the other constructors, this one only creates the collections. It does not
			// register with a parent, load dockable windows or mark anything dirty.
			_workspacePopMenus = new WorkspacePopMenuCollection(this);
			_workspaceToolbars = new WorkspaceToolbarCollection(this);
			_dockableWindows = new WorkspaceDockableWindowCollection(this);
			_workspacePanels = new WorkspacePanelCollection(this);
		}
		
		/// <summary>
		/// Registers the new workspace with parent through ConstructorGuts but leaves Name null.
		/// </summary>
		internal Workspace(CustomizationSection parent) : base(parent) {
			ConstructorGuts(parent);
		}

		/// <include file='RefGuides\api_topic.xml' path='topic[@id="name"]/*'/>
		public Workspace(CustomizationSection parent, string name) : base(parent) {
			// An empty name is rejected with the same ArgumentNullException as a null one.
			if (name == null || name.Length < 1) {
				throw new ArgumentNullException ("name","Cannot create a workspace with null or empty name.");
			}
			// The workspace joins the parent's list before its name is chosen, so the uniqueness
			// search below runs with this workspace already present under a null name.
			ConstructorGuts(Parent);
			// A taken name gets the first free number appended: "Plan" becomes "Plan1", then
			// "Plan2", then "Plan3".
			if (parent.Workspaces.IndexOfWorkspaceName(name) >= 0) {
				string baseName = name;
				bool bValidName = false;
				int	index = 1;
				while (!bValidName) {
					name = baseName + index.ToString();
					if (parent.Workspaces.IndexOfWorkspaceName(name) == -1) {
						bValidName = true;
					}
					index++;
				}
			}
			// Assigning through the setter raises the modified event and bumps the revision, since
			// ConstructorGuts left the name null.
			Name = name;
		}
		
		/// <summary>
		/// source must be non-null. Only panels are cloned: pop menus and toolbars start empty, and
		/// dockable windows are whatever ConstructorGuts loaded from the registry.
		/// </summary>
		public Workspace ( CustomizationSection parent, Workspace source ) : base(parent) {
			ConstructorGuts(Parent);

			Name = source.Name;
			// The ID is assigned only when the two differ ignoring case, so an ID that already
			// matches keeps its current letter case. After this step the copy carries the source's
			// ID.
			if (!Util.IsEqualNoCase(ElementID,source.ElementID)) {
				ElementID = source.ElementID;
			}
			Description = source.Description;
			ScreenMenus = source.ScreenMenus;
			ScrollBars = source.ScrollBars;
			LayoutModelTabs = source.LayoutModelTabs;
			StartOn = source.StartOn;
			StatusBar = source.StatusBar;
			MenuBar = source.MenuBar;
			Script = source.Script;

			foreach (WorkspacePanel panel in source.WorkspacePanels) {
				// The WorkspacePanel constructor attaches the clone to this workspace.
				new WorkspacePanel (this, panel );
			}

		}
		
		/// <summary>
		/// DockableWindows returns _dockableWindows, so the collections must exist before
		/// PopulateFromRegistry runs. The parent argument is used only to reach its Workspaces
		/// list, and MakeDirty runs last, after every change.
		/// </summary>
		private void ConstructorGuts (CustomizationSection parent) {
			_workspacePopMenus	= new WorkspacePopMenuCollection(this);
			_workspaceToolbars	= new WorkspaceToolbarCollection(this);
			_dockableWindows	= new WorkspaceDockableWindowCollection(this);
			_workspacePanels	= new WorkspacePanelCollection(this);
			// Settings go through their setters, so each one that differs from the field's current
			// value bumps the revision, and most also raise the modified event.
			Name				= null;
			Description			= null;
			ScreenMenus			= OnOffIgnoreToggle.ignore;
			ScrollBars			= OnOffIgnoreToggle.ignore;
			LayoutModelTabs		= OnOffIgnoreToggle.ignore;
			StartOn				= ModelLayoutIgnoreToggle.ignore;
			StatusBar			= ApplicationAndDrawingStatusBarsToggle.ApplicationOnly;
			MenuBar				= MenuBarToggle.off;
			Script				= null;
			parent.Workspaces.Add(this);
			// Dockable windows are loaded here from the registry rather than copied from any
			// source workspace.
			DockableWindows.PopulateFromRegistry();
			this.CustomizationSection.MakeDirty();
		}
		/// <include file='RefGuides\api_topic.xml' path='topic[@id="SerializedName"]/*'/>
		internal XlateString SerializedName {
			get {
				return _name;
			}
			set {
				_name = value;
			}
		}
		
		/// <include file='RefGuides\api_topic.xml' path='topic[@id="Name"]/*'/>
		[XmlIgnore]
		public string Name {
			get {
				return XlateString.ToString(_name);
			}
			set {
				// The check compares plain text through the getter, so reassigning the same name
				// leaves the XlateString, the event and the revision untouched.
				if (Name != value) {
					_name = XlateString.Assign(this,_name,value);
					FireModifiedEvent();
					UpdateRevision();
				}
			}
		}

		/// <include file='RefGuides\api_topic.xml' path='topic[@id="Description"]/*'/>
		[XmlIgnore]
		public string Description {
			get {
				return XlateString.ToString(m_description);
			}
			set {
				// Unlike Name, a description change bumps the revision without raising the
				// modified event.
				if (Description != value) {
					m_description = XlateString.Assign(this,m_description,value);
					UpdateRevision();
				}
			}
		}

		/// <include file='RefGuides\api_topic.xml' path='topic[@id="SerializedDescription"]/*'/>
		[XmlElement("Description")]
		internal XlateString SerializedDescription {
			get {
				return m_description;
			}
			set {
				m_description = value;
			}
		}

		/// <include file='RefGuides\api_topic.xml' path='topic[@id="WorkspacePopMenus"]/*'/>
		public WorkspacePopMenuCollection WorkspacePopMenus {
			get {
				return _workspacePopMenus;
			}
		}
		
		/// <include file='RefGuides\api_topic.xml' path='topic[@id="WorkspaceToolbars"]/*'/>
		public WorkspaceToolbarCollection WorkspaceToolbars {
			get {
				return _workspaceToolbars;
			}
		}

		/// <include file='RefGuides\api_topic.xml' path='topic[@id="DockableWindows"]/*'/>
		public WorkspaceDockableWindowCollection DockableWindows {
			get {
				return _dockableWindows;
			}
		}
		
		/// <include file='RefGuides\api_topic.xml' path='topic[@id="WorkspacePanels"]/*'/>
		public WorkspacePanelCollection WorkspacePanels {
			get {
				return _workspacePanels;
			}
		}
		/// <include file='RefGuides\api_topic.xml' path='topic[@id="StartOn"]/*'/>
		[XmlAttribute]
		public ModelLayoutIgnoreToggle StartOn {
			get {
				return m_startOn;
			}
			set {
				// StartOn only bumps the revision; the other display toggles below also raise the
				// modified event.
				if (m_startOn != value) {
					m_startOn = value;
					UpdateRevision();
				}
			}
		}
		
		/// <include file='RefGuides\api_topic.xml' path='topic[@id="ScrollBars"]/*'/>
		[XmlAttribute]
		public OnOffIgnoreToggle ScrollBars {
			get {
				return m_scrollbars;
			}
			set {
				if (m_scrollbars != value) {
					m_scrollbars = value;
					FireModifiedEvent();
					UpdateRevision();
				}
			}
		}
		
		/// <include file='RefGuides\api_topic.xml' path='topic[@id="ScreenMenus"]/*'/>
		[XmlAttribute]
		public OnOffIgnoreToggle ScreenMenus {
			get {
				return m_screenMenus;
			}
			set {
				if (m_screenMenus != value) {
					m_screenMenus = value;
					FireModifiedEvent();
					UpdateRevision();
				}
			}
		}
		
		/// <include file='RefGuides\api_topic.xml' path='topic[@id="LayoutModelTabs"]/*'/>
		[XmlAttribute]
		public OnOffIgnoreToggle LayoutModelTabs {
			get {
				return m_layoutModelTabs;
			}
			set {
				if (m_layoutModelTabs != value) {
					m_layoutModelTabs = value;
					FireModifiedEvent();
					UpdateRevision();
				}
			}
		}

		/// <include file='RefGuides\api_topic.xml' path='topic[@id="StatusBar"]/*'/>
		[XmlAttribute]
		public ApplicationAndDrawingStatusBarsToggle StatusBar {
			get {
				return m_StatusBars;
			}
			set {
				if (m_StatusBars != value) {
					m_StatusBars = value;
					FireModifiedEvent();
					UpdateRevision();
				}
			}
		}

		/// <include file='RefGuides\api_topic.xml' path='topic[@id="MenuBar"]/*'/>
		[XmlAttribute]
		public MenuBarToggle MenuBar {
			get {
				return m_MenuBar;
			}
			set {
				if (m_MenuBar != value) {
					m_MenuBar = value;
					FireModifiedEvent();
					UpdateRevision();
				}
			}
		}
		
		/// <include file='RefGuides\api_topic.xml' path='topic[@id="DefaultWorkspace"]/*'/>
		[XmlAttribute]
		public bool DefaultWorkspace {
			get {
				return m_defaultWorkspace;
			}
		}

		/// <include file='RefGuides\api_topic.xml' path='topic[@id="SerializedDefaultWorkspace"]/*'/>
		internal bool SerializedDefaultWorkspace {
			// Setting an unchanged value does nothing; a change bumps the revision but raises no
			// modified event.
			get {
				return m_defaultWorkspace;
			}
			set {
				if (m_defaultWorkspace != value) {
					m_defaultWorkspace = value;	
					UpdateRevision();
				}
			}
		}
		
		/// <include file='RefGuides\api_topic.xml' path='topic[@id="Script"]/*'/>
		[XmlAttribute]
		public string Script {
			get {
				return m_script;
			}
			set {
				if (m_script != value) {
					m_script = value;
					FireModifiedEvent();
					UpdateRevision();
				}
			}
		}

		/// <include file='RefGuides\api_topic.xml' path='topic[@id="Parent"]/*'/>
		[XmlIgnore]
		public new CustomizationSection Parent {
			get {
				return (CustomizationSection) base.Parent;
			}
			set {
				base.Parent = value;
			}
		}
		
		/// <include file='RefGuides\api_topic.xml' path='topic[@id="Replace1"]/*'/>
		public override void Replace ( CustomizationElement element ) {
			// A null element also fails the as-cast, so it throws InvalidCastException rather than
			// a null-reference error.
			Workspace wksp = element as Workspace;
			if ( wksp == null ) {
				throw new InvalidCastException( LocalAPIResources.GetString("API_Invalid_Type") );
			}

			// All four collections are emptied, but only panels are rebuilt from the source; pop
			// menus, toolbars and dockable windows stay empty after Replace.
			_workspacePopMenus.Clear();
			_workspaceToolbars.Clear();
			_dockableWindows.Clear();
			_workspacePanels.Clear();
			
			foreach (WorkspacePanel	panel in wksp.WorkspacePanels) {
				new WorkspacePanel ( this, panel );
			}

			// Scalar settings are copied after the panels, each through its setter, so only values
			// that differ fire events and bump the revision.
			Name				= wksp.Name;
			if (!Util.IsEqualNoCase(ElementID,wksp.ElementID)) {
				ElementID = wksp.ElementID;
			}
			Description			= wksp.Description;
			ScreenMenus			= wksp.ScreenMenus;
			ScrollBars			= wksp.ScrollBars;
			LayoutModelTabs		= wksp.LayoutModelTabs;
			StartOn				= wksp.StartOn;
			StatusBar			= wksp.StatusBar;
			MenuBar				= wksp.MenuBar;
			Script				= wksp.Script;

		}
		
		internal override void PostProcess(ElementBase customizationSection) {
			// The base runs first. Each collection is then post-processed with this workspace as
			// owner, and finally both translatable strings are registered with the section's UID
			// table.
			base.PostProcess((CustomizationSection)customizationSection);
			WorkspacePopMenus. PostProcessCollection(this);
			WorkspaceToolbars.PostProcessCollection(this);
			DockableWindows.  PostProcessCollection(this);
			WorkspacePanels.  PostProcessCollection(this);
			UIDTable u = CustomizationSection.UIDTable;
			u.PostProcessXlateString (m_description);
			u.PostProcessXlateString ( _name );
		}

		internal override string GetUIDPrefix() {
			// Workspace element IDs start with "WS" followed by the user prefix.
			return "WS" + UserPrefix();
		}
		
		/// <summary>
		/// Adds the properties of this instance to the Property Grid
		/// </summary>
		public override void FillPropertyBag ( IPropertyBag bag ) {
			// Name and Description go in the General category. The display toggles use
			// EnumDescConverter, so their enum values show as descriptions.
			bag.AddProperty(this, "Name",
				LocalAPIResources.GetString("PROP_Name_Name"),
				typeof (string),
				Util.PROP_CAT_General,
				LocalAPIResources.GetString("PROP_Description_Workspace_Name"),
				Name);
			
			// The description's help text is a format string filled with the localized noun for a
			// workspace.
			string desc = String.Format(LocalAPIResources.GetString("PROP_DESC_Description"), LocalAPIResources.GetString("NAME_Workspace"));
			bag.AddProperty(this, "Description",
				LocalAPIResources.GetString("PROP_Name_Description"),
				typeof (string),
				Util.PROP_CAT_General,
				desc,
				Description);
	
			bag.AddProperty(this, "StartOn",
						LocalAPIResources.GetString("PROP_Name_StartOn"),
						typeof (ModelLayoutIgnoreToggle),
						Util.PROP_CAT_Display,
						LocalAPIResources.GetString("PROP_Description_Display_StartOn"),
						StartOn,
						"", 
						PropertyConverters.EnumDescConverter);
	
			bag.AddProperty(this, "MenuBar",
						LocalAPIResources.GetString("PROP_Name_Display_menu_bar"),
						typeof (MenuBarToggle),
						Util.PROP_CAT_Display,
						LocalAPIResources.GetString("PROP_Description_Display_menu_bar"),
						MenuBar,
						"", 
						PropertyConverters.EnumDescConverter);
	
			bag.AddProperty(this, "StatusBar",
						LocalAPIResources.GetString("PROP_Name_Display_status_bars"),
						typeof (ApplicationAndDrawingStatusBarsToggle),
						Util.PROP_CAT_Display,
						LocalAPIResources.GetString("PROP_Description_Display_status_bars"),
						StatusBar,
						"", 
						PropertyConverters.EnumDescConverter);
	
			bag.AddProperty(this, "LayoutModelTabs",
						LocalAPIResources.GetString("PROP_Name_Display_layout_and_model_tabs"),
						typeof (OnOffIgnoreToggle),
						Util.PROP_CAT_Display,
						LocalAPIResources.GetString("PROP_Description_Display_layout_and_model_tabs"),
						LayoutModelTabs,
						"", 
						PropertyConverters.EnumDescConverter);
	
			// The screen-menus toggle is offered only when the host is not an OEM product.
			if ( !CustomizationSection.HostServices.IsOEM() ) {
				bag.AddProperty(this, "ScreenMenus",
						LocalAPIResources.GetString("PROP_Name_Display_screen_menus"),
						typeof (OnOffIgnoreToggle),
						Util.PROP_CAT_Display,
						LocalAPIResources.GetString("PROP_Description_Display_screen_menus"),
						ScreenMenus,
						"", 
						PropertyConverters.EnumDescConverter);
			}
	
			bag.AddProperty(this, "ScrollBars",
						LocalAPIResources.GetString("PROP_Name_Display_scroll_bars"),
						typeof (OnOffIgnoreToggle),
						Util.PROP_CAT_Display,
						LocalAPIResources.GetString("PROP_Description_Display_scroll_bars"),
						ScrollBars,
						"", 
						PropertyConverters.EnumDescConverter);

			// The OEM and LT support flags appear only in the build environment, under the
			// internal-use category with fixed English captions.
			if (CustomizationSection.IsAcadBldEnv())
			{
				bag.AddProperty(this, "OEMSupport",
					"Supported by OEM",
					typeof(bool),
					Util.PROP_CAT_Internal,
					"Is this Workspace available in OEM products?", 
					OEMSupport,
					"",
					PropertyConverters.LocalizedBooleanConverter);

				bag.AddProperty(this, "LTSupport",
					"Supported by LT",
					typeof(bool),
					Util.PROP_CAT_Internal,
					"Is this Workspace available in AutoCAD LT?", 
					LTSupport,
					"",
					PropertyConverters.LocalizedBooleanConverter);
			}


		}
	}
	#endregion
}
