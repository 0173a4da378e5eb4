using System;
using System.Xml;
using System.Xml.Serialization;
using Autodesk.AutoCAD.Customization.CollectionHelpers;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;

namespace Autodesk.AutoCAD.Customization
{
    /// <summary>
    /// Common base for the entries of a pull-down menu. It gives access to the parent as a PopMenu.
    /// </summary>
    public abstract class PopMenuItemBase : CustomizationElement
    {
        internal PopMenuItemBase(PopMenu parent) : base(parent)
        {
        }

        public new PopMenu Parent
        {
            get
            {
                return ((PopMenu)base.Parent);
            }
            set
            {
                base.Parent = value;
            }
        }

    }

    [XmlType()]
    [XmlRootAttribute(IsNullable=false)]
    public class PopMenuRef : PopMenuItemBase
    {
        private string m_pUID;

        // This constructor is provided as part of the XmlSerializer
        // contract.  It is not part of the public API.
        internal PopMenuRef() : base( null )
        {
        }

        /// <summary>
        /// A submenu link stores only the linked menu's ElementID. The linked menu is found again
        /// by that ID whenever its properties are needed.
        /// </summary>
        public PopMenuRef(PopMenu popMenu, PopMenu parent, int index)
            :  base(parent)
        {
            MenuReference = popMenu.ElementID;
            if (index > -1 &&
                index < Parent.PopMenuItems.Count)
            {
                Parent.PopMenuItems.Insert(index, this);
            }
            else
                Parent.PopMenuItems.Add(this);
        }

		// Warning: Do not change the name of these properties without
		// version conversion support since they map directly into the
		// CUI file serialization
		[XmlAttribute()]
		public string MenuReference //UID
		{
			get
			{
				return m_pUID;
			}
			set
			{
                // The revision is bumped only on a real change, so setting the same UID again does
                // not mark the file as modified.
                if (m_pUID !=  value)
                {
				    m_pUID = value;
                    UpdateRevision();
                }
			}
		}

        [XmlIgnore()]
        public new PopMenu Parent
        {
            set
            {
                base.Parent = value;
            }
            get
            {
                return base.Parent;
            }
        }


        public override void Replace(CustomizationElement item)
        {
            PopMenuRef pmr = item as PopMenuRef;
            if (pmr == null)
                throw new InvalidCastException(LocalAPIResources.GetString("API_Invalid_Type"));

            MenuReference = pmr.MenuReference;
            if (!Util.IsEqualNoCase(this.ElementID, pmr.ElementID))
                this.ElementID = pmr.ElementID;
        }

        internal override void  PostProcess(ElementBase pm)
        {
            base.PostProcess((PopMenu)pm);
        }

        internal override string GetUIDPrefix()
        {
            /* Unique within a menu group or cuix file, but is not unique across files.
             * For example, it is common to see UIDs like "WS1" and "WorkspaceHistory"
             * being reused across cuix and/or cui menu files.  A variety of prefixes
             * are needed to avoid these common UIDs from being in conflict with one
             * another.
             */ 
            return "PMR" + UserPrefix();
        }

        public override void FillPropertyBag(IPropertyBag bag)
        {
            // If the linked menu cannot be found, no properties are shown at all, not even the OEM
            // and LT flags.
            PopMenu pm = GetCUI().getPopMenu(MenuReference);
            if (pm != null)
            {
                pm.GetPropertyBagForSubMenu(bag);

                if (CustomizationSection.IsAcadBldEnv())
                {
                        bag.AddProperty(
                                this,
                                "OEMSupport",
                                "Supported by OEM",
                                typeof(bool),
                                Util.PROP_CAT_Internal,
                                "Is this Sub Menu available in OEM products?",
                                this.OEMSupport,
                                "",	// Pass the empty string so the default parse/output functions are used on this.
                                PropertyConverters.LocalizedBooleanConverter);

                        bag.AddProperty(
                                this,
                                "LTSupport",
                                "Supported by LT",
                                typeof(bool),
                                Util.PROP_CAT_Internal,
                                "Is this Sub Menu available in AutoCAD LT?",
                                this.LTSupport,
                                "",	// Pass the empty string so the default parse/output functions are used on this.
                                PropertyConverters.LocalizedBooleanConverter);
                }
            }
        }

        /// The traits of a PopMenuRef depends on the popmenu referenced
        /// LTSupport and OEMSupport are proped to and spread to the popmenu
        internal override bool LTSupport
        {
            get
            {
                return base.LTSupport;
            }
            // Setting LT or OEM support on a link also sets it on the linked menu, so both stay
            // the same.
            set
            {
                base.LTSupport = value;
                PopMenu pmr = GetCUI().getPopMenu(MenuReference);
                if (pmr != null)
                    pmr.LTSupport = value;
            }
        }
        internal override bool OEMSupport
        {
            get
            {
                return base.OEMSupport;
            }
            set
            {
                base.OEMSupport = value;
                PopMenu pmr = GetCUI().getPopMenu(MenuReference);
                if (pmr != null)
                    pmr.OEMSupport = value;

            }
        }
    }

    [XmlType()]
	public class PopMenuItem : PopMenuItemBase, IReference
	{
		private XlateStringRef _nameRef;
		private string m_oldDieselString = null;
		private string _loader;
		private int m_oldMnemonicIndex = -1;
		private string m_macroID;
		private string m_oldMnemonic = null;

        // This constructor is provided as part of the XmlSerializer
        // contract.  It is not part of the public API.
        internal PopMenuItem() : base( null )
        {
        }

		/// <summary>
		/// A new entry with no macro counts as a separator, since IsSeparator tests for a null
		/// MacroID.
		/// </summary>
		public PopMenuItem( PopMenu parent ) : base( parent )
		{
			m_macroID = null;
			Parent.PopMenuItems.Add( this );
		}

		public PopMenuItem( PopMenu parent, int index ) : base (parent)
		{
			m_macroID = null;
			if( index > -1 &&
				index < Parent.PopMenuItems.Count )
			{
				Parent.PopMenuItems.Insert( index, this );
			}
			else
				Parent.PopMenuItems.Add( this );
		}

        public PopMenuItem(MenuMacro menuMacro, string name,  PopMenu parent, int index):this(menuMacro, name, null, parent, index)
        {
        }

		/// <summary>
		/// insertBefore is not used here. Position is decided only by index, and an out-of-range
		/// index appends.
		/// </summary>
		public PopMenuItem(MenuMacro menuMacro, string name, PopMenuItemBase insertBefore, PopMenu parent, int index) : base(parent)
		{
			m_macroID = menuMacro.ElementID;
			_nameRef = new XlateStringRef(name, this);

			// Insert menu item
			if (index > -1 &&
				index < Parent.PopMenuItems.Count)
			{
				Parent.PopMenuItems.Insert(index, this);
			}
			else
				Parent.PopMenuItems.Add(this);
		}

        public PopMenuItem(PopMenuItem source, PopMenu parent, int index)
            : base(parent)
		{
			// With a null source the entry is never added to the parent and has no macro.
			if (source == null)
				return;

			if (!source.IsSeparator)
			{
				// The source's macro is cloned, not shared, so editing the copy leaves the
				// original entry's macro unchanged. A separator copies neither a macro nor a name.
				MenuMacro macro = CustomizationSection.CloneMenuMacro(source.MenuMacroReference, false);
				m_macroID = macro.ElementID;
				this._nameRef = new XlateStringRef(source.Name, this);
			}

			if (index > -1 && index < Parent.PopMenuItems.Count)
				Parent.PopMenuItems.Insert(index, this);
			else
				Parent.PopMenuItems.Add(this);
		}

        internal XlateStringRef SerializedNameRef 
		{
            get
            {
                return _nameRef;
            } 
            set
            {
                _nameRef= value;
            }
        }

		[XmlAttribute]
        public bool IsSeparator
        {
			get
			{
				return (MacroID == null);
			}
        }

		[XmlAttribute]
        public bool HasDiesel
        {
			get
			{
				if (_nameRef == null)
					return false;
				return _nameRef.HasDiesel;
			}
        }

		[XmlAttribute]
		internal string OldDieselString
		{
			set
			{
				m_oldDieselString = value;
			}
		}

		[XmlAttribute]
		public string Loader 
		{
			get
			{
				return _loader;
			}
			set
			{
				_loader = value;
			}
		}

		public virtual string MacroID
		{
			get
			{
				return m_macroID;
			}
			set
			{
				if (m_macroID != value)
				{
					string oldMacroID = m_macroID;
					m_macroID = value;
					// The macro reference table is updated only outside parsing. While reading,
					// PostProcess adds each entry's reference once loading is done.
					if (!CustomizationSection.IsParsing)
					{
						GetCUI().UpdateMacroRef(oldMacroID, m_macroID, this);
					}
					UpdateRevision();
				}
			}
		}

		public MenuMacro MenuMacroReference
		{
			get
			{
				return (MenuMacro)CustomizationSection.UIDTable[MacroID];
			}
		}

		internal string OldMnemonic
		{
			set {m_oldMnemonic = value;}
		}

		internal int OldMnemonicIndex
		{
			set {m_oldMnemonicIndex = value;}
		}

		public string Name 
		{ 
			// Reading Name throws NullReferenceException when no name reference has been set,
			// which is the case for separators.
			get { return _nameRef.Text; } 
			set
			{
				if (_nameRef == null)
				{
					_nameRef = new XlateStringRef(value, this);
				}
				else if (_nameRef.Text != value)
				{
					_nameRef.Text = value;
				}
				UpdateRevision();
			} 
		}
		
		public string DisplayName
		{
			get
			{
				if (IsSeparator)
				{
					return "--";
				}			
				// This also relies on _nameRef being set, which holds only for entries that are
				// not separators.
				return XlateStringRef.GetDisplayName( _nameRef.Text );
			}
		}

		
        public override void Replace(CustomizationElement item)
        {
            PopMenuItem mi = item as PopMenuItem;
            if (mi == null)
                throw new InvalidCastException(LocalAPIResources.GetString("API_Invalid_Type"));

            // A separator has no name to take; its null MacroID makes this entry a separator.
            if (!mi.IsSeparator)
                Name    = mi.Name;
            // Name is set before MacroID. Each setter bumps the revision on its own.
            MacroID = mi.MacroID;


            if (!Util.IsEqualNoCase(this.ElementID, mi.ElementID))
                this.ElementID = mi.ElementID;
        }


       internal override void PostProcess(ElementBase pm)
        {
            base.PostProcess((PopMenu)pm);

            if (!IsSeparator)
            {
                // Do name processing here only for old-style 4.0beta2 release file format
                if (_nameRef == null)
                {
                    CustWrap cw = GetCUI();
                    MenuMacro mmitem = cw.getMenuMacro(MacroID);
                    _nameRef = new XlateStringRef(mmitem.macro.SerializedName, this);
                    _nameRef.Text = XlateStringRef.FixupLegacyName(_nameRef.Text, m_oldMnemonicIndex, m_oldMnemonic, m_oldDieselString);
                    m_oldDieselString = null;
                    m_oldMnemonicIndex = -1;
                    m_oldMnemonic = null;
                }

                _nameRef.PostProcess(this);
            }
            // The macro reference is added for separators too, once per PostProcess call.
            CustomizationReference.AddMacroRef(this);
        }


        internal override string GetUIDPrefix()
        {
            /* Unique within a menu group or cuix file, but is not unique across files.
             * For example, it is common to see UIDs like "WS1" and "WorkspaceHistory"
             * being reused across cuix and/or cui menu files.  A variety of prefixes
             * are needed to avoid these common UIDs from being in conflict with one
             * another.
             */ 
            return "PMI" + UserPrefix();
        }

        public override void FillPropertyBag(IPropertyBag bag)
        {

            // A separator shows only a read-only flag and no macro or name properties.
            if (this.IsSeparator)
            {
                bag.AddProperty(
                    this,
                    "IsSeparator",
                    LocalAPIResources.GetString("PROP_Name_Is_separator"),
                    typeof(bool),
                    Util.PROP_CAT_General,
                    LocalAPIResources.GetString("PROP_Description_Is_separator"),
                    this.IsSeparator,
                    "", // Pass the empty string so the default parse/output functions are used on this.
                    PropertyConverters.LocalizedBooleanConverter,
                    true // Read only
                    );
                return;
            }

            // Pass name property.
            bag.AddProperty(
                    this,
                    "Name",
                    LocalAPIResources.GetString("PROP_Name_Name"),
                    typeof(string),
                    Util.PROP_CAT_Display_Name,
                    LocalAPIResources.GetString("PROP_Description_MenuItem_Name"),
                    this.Name);

            addProperties( bag, true/* include Images */, true/* include Name */);
		}

        protected void addProperties(IPropertyBag bag, bool includeImages, bool includeName)
        {
            // Pass underlying Macro properties
            MenuMacro macro = MenuMacroReference;
            if (macro != null)
                macro.macro.addProperties(bag, includeImages, includeName);

            string localizedDesc = String.Format(
                LocalAPIResources.GetString("PROP_Description_UID"),
                LocalAPIResources.GetString("NAME_MenuItem") );
            bag.AddProperty(
                this,
                "MacroID",
                LocalAPIResources.GetString("PROP_Name_UID"),
                typeof(string),
                Util.PROP_CAT_Advanced,
                localizedDesc,
                this.MacroID,
                true);

            if (CustomizationSection.IsAcadBldEnv())
            {
                bag.AddProperty(
                    this,
                    "OEMSupport",
                    "Supported by OEM",
                    typeof(bool),
                    Util.PROP_CAT_Internal,
                    "Is this Pop Menu Item available in OEM products?",
                    this.OEMSupport,
                    "",	// Pass the empty string so the default parse/output functions are used on this.
                    PropertyConverters.LocalizedBooleanConverter);

                bag.AddProperty(
                    this,
                    "LTSupport",
                    "Supported by LT",
                    typeof(bool),
                    Util.PROP_CAT_Internal,
                    "Is this Pop Menu Item available in AutoCAD LT?",
                    this.LTSupport,
                    "",	// Pass the empty string so the default parse/output functions are used on this.
                    PropertyConverters.LocalizedBooleanConverter);
            }
        }
	}
}
