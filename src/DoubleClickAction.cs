using System;
using System.Xml.Serialization;
using System.Text;

namespace Autodesk.AutoCAD.Customization {
	#region class DoubleClickAction
	/// <include file='RefGuides\api_topic.xml' path='topic[@id="DoubleClickAction"]/*'/>
	[XmlType]
		public class DoubleClickAction : CustomizationElement {
		#region private memebers

		private XlateString			m_name;
        private XlateString			m_description;

		private string				m_dxfname;
		private DoubleClickCmd		_doubleclickCmd;
		private bool				m_bSkipFireDxfNameChange;

		#endregion
		#region public methods and constructors

		/// <summary>
		/// Default constructor
		/// </summary>
		public DoubleClickAction():base(null) {
		}
		/// <summary>
		/// Constructor to initializa and associate a node
		/// </summary>
		/// <param name="parent">the parent MenuGroup for this Action</param>
		public DoubleClickAction(MenuGroup parent) : this(parent, null, null, null, null, -1) { }

		/// <summary>
		/// Constructor to initializa and associate a node
		/// </summary>
		/// <param name="parent">the parent MenuGroup for this Action</param>
		/// <param name="index">the index within the parent's DoubleClickAction collection</param>
		public DoubleClickAction(MenuGroup parent, int index) : this(parent, null, null, null, null, index) { }
		/// <summary>
		/// Constructor to initializa and associate a node
		/// </summary>
		/// <param name="parent">the parent MenuGroup for this Action</param>
		/// <param name="name">the display name for this Action</param>
		///			Note: The ampersand character &amp;, does not display clccompletely on various controls. Use another character in 
		///			this property to make a word distinct.  An example is: VertClosing
		public DoubleClickAction(MenuGroup parent, string name) : this(parent, name, null, null, null, -1) { }

		/// <summary>
		/// Constructor to initializa and associate a node
		/// </summary>
		/// <param name="parent">the parent MenuGroup for this Action</param>
		/// <param name="name">the display name for this Action</param>
		///			Note: The ampersand character &amp;, does not display completely on various controls. Use another character in 
		///			this property to make a word distinct.  An example is: VertClosing
		/// <param name="index">the index to begin this item within the parent's DoubleClickAction collection</param>
		public DoubleClickAction(MenuGroup parent, string name, int index) : this(parent, name, null, null, null, index) { }

		/// <summary>
		/// Constructor to initializa and associate a node
		/// </summary>
		/// <param name="parent">the parent MenuGroup for this Action</param>
		/// <param name="name">the display name for this Action</param>
		///			Note: The ampersand character &amp;, does not display clccompletely on various controls. Use another character in 
		///			this property to make a word distinct.  An example is: VertClosing
		/// <param name="description">a readable description of this double click action's function</param>
		/// <param name="dxfname">the DXF name of the object that this action applies to</param>
		public DoubleClickAction(MenuGroup parent, string name, string description, string dxfname) : this(parent,name, description, dxfname, null) { }

		/// <summary>
		/// Constructor to initializa and associate a node
		/// </summary>
		/// <param name="parent">the parent MenuGroup for this Action</param>
		/// <param name="name">the display name for this Action</param>
		///			Note: The ampersand character &amp;, does not display clccompletely on various controls. Use another character in 
		///			this property to make a word distinct.  An example is: VertClosing
		/// <param name="description">a readable description of this double click actions function</param>
		/// <param name="dxfname">the standardised name of the object that this action applies to</param>
		/// <param name="index">the index to begin this item within the parent's DoubleClickAction collection</param>
		public DoubleClickAction(MenuGroup parent, string name, string description, string dxfname, int index) : this(parent, name, description, dxfname, null, index) { }

		/// <summary>
		/// Constructor to initializa and associate a node
		/// </summary>
		/// <param name="parent">the parent MenuGroup for this Action</param>
		/// <param name="name">the display name for this Action</param>
		///			Note: The ampersand character &amp;, does not display clccompletely on various controls. Use another character in 
		///			this property to make a word distinct.  An example is: VertClosing
		/// <param name="dxfname">the standardised name of the object that this action applies to</param>
		/// <param name="menuMacro">the menuMacro to run when this action happens</param>
		public DoubleClickAction(MenuGroup parent, string name, string description, string dxfname, MenuMacro menuMacro) : this(parent, name, description, dxfname, menuMacro, -1) { }

		/// <summary>
		/// Constructor to initializa and associate a node
		/// </summary>
		/// <param name="parent">the parent MenuGroup for this Action</param>
		/// <param name="name">the display name for this Action</param>
		///			Note: The ampersand character &amp;, does not display clccompletely on various controls. Use another character in 
		///			this property to make a word distinct.  An example is: VertClosing
		/// <param name="dxfname">the standardised name of the object that this action applies to</param>
		/// <param name="menuMacro">the menuMacro to run when this action happens</param>
		/// <param name="index">the index to begin this item within the parent's DoubleClickAction collection</param>
		public DoubleClickAction(MenuGroup parent, string name, string description, string dxfname, MenuMacro menuMacro, int index) : base(parent) {
			Name = name;
			// With no name given, the next unused default name is assigned, which needs Parent to
			// be non-null.
			if(Name==null) {
				Name=GetDefaultName();
			}
            Description = description;
			// The flag stops DxfName from raising a name-change event during construction, before
			// the action has been added to its parent.
			m_bSkipFireDxfNameChange = true;
			DxfName = dxfname;
			m_bSkipFireDxfNameChange = false;
			if (menuMacro != null) {
				DoubleClickCmd = new DoubleClickCmd(this, menuMacro);
			}

			// An index outside 0 to Count-1, including -1, appends to the end.
			if(index>-1 && index<Parent.DoubleClickActions.Count) {
				Parent.DoubleClickActions.Insert(index,this);
			} else {
				Parent.DoubleClickActions.Add(this);
			}
		}

		/// <summary>
		/// Copy Constructor to construct and associate a node from the specified source
		/// </summary>
		/// <param name="parent">the parent MenuGroup for this Action</param>
		public DoubleClickAction(MenuGroup parent, DoubleClickAction sourceDoubleClickAction) : this(parent, sourceDoubleClickAction, -1) {
		}
	
		/// <summary>
		/// Constructor to initializa and associate a node
		/// </summary>
		/// <param name="parent">the parent MenuGroup for this Action</param>
		/// <param name="index">the index to begin this item within the parent's DoubleClickAction collection</param>
		public DoubleClickAction(MenuGroup parent, DoubleClickAction sourceDoubleClickAction, int index) : base(parent) {
			// With a null parent or source, the object comes back unnamed and not added to any
			// collection.
			if(Parent==null) {
				return;
			}
			if(sourceDoubleClickAction==null) {
				return;
			}
			Name = sourceDoubleClickAction.Name;
            Description = sourceDoubleClickAction.Description;
			m_bSkipFireDxfNameChange = true;
			DxfName = sourceDoubleClickAction.DxfName;
			m_bSkipFireDxfNameChange = false;
			if ( sourceDoubleClickAction.DoubleClickCmd != null )
				DoubleClickCmd = new DoubleClickCmd(this, sourceDoubleClickAction.DoubleClickCmd);

			if(index > -1 && index < Parent.DoubleClickActions.Count) {
				Parent.DoubleClickActions.Insert(index,this);
			} else {
				Parent.DoubleClickActions.Add(this);
			}
		}
		#endregion
		#region public properties
		/// <include file='RefGuides\api_topic.xml' path='topic[@id="Name"]/*'/>
		[ XmlIgnore ]
		public string Name {
			get {
				return XlateString.ToString(m_name);
			}
			set {
				if(Name!=value) {
					m_name = XlateString.Assign(this,m_name,value);
					UpdateRevision();
				}
			}
		}

		[ XmlElement("Name") ]
		internal XlateString SerializedName {
			get {
				return m_name;
			}
			set {
				m_name = value;
			}
		}

		/// <include file='RefGuides\api_topic.xml' path='topic[@id="Description"]/*'/>
		[ XmlIgnore ]
		public string Description {
			get {
				return XlateString.ToString(m_description);
			}
			set {
				if (Description != value) {
					m_description = XlateString.Assign(this,m_description,value);
					UpdateRevision();
				}
			}
		}

		[XmlElement("Description")]
		internal XlateString SerializedDescription {
			get {
				return m_description;
			}
			set {
				m_description = value;
			}
		}

		/// <include file='RefGuides\api_topic.xml' path='topic[@id="DxfName"]/*'/>
		[XmlAttribute]
		public string DxfName {
			get {
				return m_dxfname;
			}
			set {
                if (m_dxfname != value) {
                    // prevValue holds the name before the upper-cased one is stored, so listeners
                    // can re-key under the old name.
                    string prevValue = DxfName;
					// value.ToUpper() throws NullReferenceException when value is null. So a null
					// dxfname passed to a constructor throws, unless the stored value is already
					// null, in which case the equality check skips this line.
					m_dxfname = value.ToUpper();
					UpdateRevision();
                    if (!m_bSkipFireDxfNameChange && Parent != null)
                        Parent.FireDoubleClickDxfNameChanged(this, prevValue);
                }
			}
		}

        /// <include file='RefGuides\api_topic.xml' path='topic[@id="DoubleClickCmd"]/*'/>
        public DoubleClickCmd DoubleClickCmd {
			get {
				return _doubleclickCmd;
			}
			set {
				if ( _doubleclickCmd != value ) {
					DoubleClickCmd	oldCmd = _doubleclickCmd;
					string		oldref = (_doubleclickCmd == null ? null : _doubleclickCmd. MacroID);
					_doubleclickCmd = value;
					// While parsing, macro references are not updated, since the CUI may not be
					// fully built yet.
					if ( !CustomizationSection.IsParsing ) {
						string		newref = null;
						if ( _doubleclickCmd != null ) 
							newref = _doubleclickCmd.MacroID;
						// The commands, not the action, are the references to the macro.
						if ( oldCmd != null )
							GetCUI().RemoveMacroRef(oldref,oldCmd);
						if ( _doubleclickCmd != null )
							GetCUI().UpdateMacroRef(null,newref,_doubleclickCmd);
					}
					UpdateRevision();
				}
			}
		}

		[XmlIgnore]
		public new MenuGroup Parent {
			get {
				return (MenuGroup) base.Parent;
			}
			set {
				base.Parent = value;
			}
		}
		#endregion public properties
		#region internal methods
		internal override string GetUIDPrefix() {
			return "DC" + UserPrefix();
		}
		internal override void PostProcess(ElementBase mr) {
			base.PostProcess((MenuGroup)mr);
			CustomizationSection.UIDTable.PostProcessXlateString(m_name);
			CustomizationSection.UIDTable.PostProcessXlateString(m_description);
			if ( DoubleClickCmd != null ) 
				DoubleClickCmd.PostProcess ( mr );
		}
		#endregion
		#region Property
		/// <summary>
		/// Adds the properties of this instance to the Property Grid
		/// </summary>
		public override void FillPropertyBag ( IPropertyBag bag ) {
			bag.AddProperty ( this, "Name",
				LocalAPIResources.GetString ("PROP_Name_Name"),
				typeof (string),
				Util.PROP_CAT_General,
				LocalAPIResources.GetString("PROP_Description_DoubleClickAction_Name"),
				Name );

			bag.AddProperty ( this, "Description",
				LocalAPIResources.GetString ("PROP_Name_Description"),
				typeof (string),
				Util.PROP_CAT_General,
				LocalAPIResources.GetString("PROP_Description_DoubleClickAction"),
				Description );

			bag.AddProperty ( this, "DxfName",
				LocalAPIResources.GetString ("PROP_Name_Object"),
				typeof (string),
				Util.PROP_CAT_Advanced,
				LocalAPIResources.GetString("PROP_Description_DoubleClickObject_Name"),
				DxfName  );
			
			string desc = String.Format(LocalAPIResources.GetString("PROP_Description_UID"), LocalAPIResources.GetString("NAME_DoubleClickCmd"));
			bag.AddProperty ( this, "ElementID",
				LocalAPIResources.GetString ("PROP_Name_UID"),
				typeof (string),
				Util.PROP_CAT_Advanced,
				desc,
				ElementID, true );
            if (CustomizationSection.IsAcadBldEnv())
            {
                bag.AddProperty(this, "OEMSupport",
                    "Supported by OEM",
                    typeof(bool),
                    Util.PROP_CAT_Internal,
                    "Is this Double Click Action available in OEM products?",
                    OEMSupport,
                    "",
                    PropertyConverters.LocalizedBooleanConverter);

                bag.AddProperty(this, "LTSupport",
                    "Supported by LT",
                    typeof(bool),
                    Util.PROP_CAT_Internal,
                    "Is this Double Click Action available in AutoCAD LT?",
                    LTSupport,
                    "",
                    PropertyConverters.LocalizedBooleanConverter);
            }
         }
		#endregion

		private string GetDefaultName() {

			bool nameOK = false;
			string retName = null;
			string defaultBaseName = LocalAPIResources.GetString("CSTW_DefaultDCName");
			int index = 1;

			// Tries base1, base2, ... and takes the first name not used by any sibling. The
			// compare is case-sensitive.
			while(!nameOK)
			{
				retName = defaultBaseName + index.ToString();
				nameOK = true;
				foreach(Autodesk.AutoCAD.Customization.DoubleClickAction  dca in Parent.DoubleClickActions) {
					if(retName==dca.Name) {
						nameOK=false;
						break;
					}
				}
				index++;
			}
			
			return retName;
		}
    }
	#endregion class DoubleClickAction
}
