using System;
using System.Xml.Serialization;

namespace Autodesk.AutoCAD.Customization
{
    /// <summary>
    /// A toolbar entry that runs a macro, named by its UID. An entry with no macro is a separator;
    /// on a tool panel a separator marked IsRowBreak ends a row instead.
    /// </summary>
    [XmlType()]
    public class ToolbarButton : ToolbarItemBase, IReference
    {
        private XlateString _name;
        private string m_macroID;
        private string _loader;
        private bool m_isRowBreak;
        // A separator draws a line unless the file says otherwise (DrawSeparator="false").
        private bool m_drawSeparator = true;

        // This constructor is provided as part of the XmlSerializer
        // contract.  It is not part of the public API.
        internal ToolbarButton() : base(null)
        {
        }

        /// <summary>
        /// A separator appended to parent.
        /// </summary>
        public ToolbarButton(Toolbar parent) : this(parent, -1)
        {
        }

        /// <summary>
        /// A separator at index; -1 or an index past the end appends.
        /// </summary>
        public ToolbarButton(Toolbar parent, int index) : base(parent)
        {
            m_macroID = null;
            InsertInParent(index);
        }

        /// <summary>
        /// A button running the macro with UID macroId, labelled name, at index.
        /// </summary>
        public ToolbarButton(string macroId, string name, Toolbar parent, int index) : base(parent)
        {
            // Set before the insert, which adds the macro reference.
            m_macroID = macroId;
            _name = XlateString.Assign(this, _name, name);
            InsertInParent(index);
        }

        /// <summary>
        /// A copy of source. A button gets the macro CloneMenuMacro gives for the source's macro
        /// (the same one inside one file); a separator copies its separator and row-break flags.
        /// </summary>
        public ToolbarButton(ToolbarButton source, Toolbar parent, int index) : base(parent)
        {
            if (!source.IsSeparator)
            {
                MenuMacro macro = CustomizationSection.CloneMenuMacro(source.MenuMacroReference, false);
                m_macroID = macro.ElementID;
                _name = XlateString.Assign(this, _name, source.Name);
            }
            m_isRowBreak = source.IsRowBreak;
            m_drawSeparator = source.DrawSeparator;
            _loader = source.Loader;
            InsertInParent(index);
        }

        [XmlIgnore()]
        public string Name
        {
            get
            {
                return XlateString.ToString(_name);
            }
            set
            {
                if (Name != value)
                {
                    _name = XlateString.Assign(this, _name, value);
                    UpdateRevision();
                }
            }
        }

        [XmlElement("Name")]
        internal XlateString SerializedName
        {
            get
            {
                return _name;
            }
            set
            {
                _name = value;
            }
        }

        public string MacroID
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
                    // While reading, PostProcess adds the reference once loading is done.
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
                if (MacroID != null && MacroID.Length > 0)
                {
                    return (MenuMacro)CustomizationSection.UIDTable[MacroID];
                }
                return null;
            }
        }

        [XmlAttribute()]
        public bool IsSeparator
        {
            get
            {
                return (MacroID == null);
            }
        }

        [XmlAttribute()]
        public bool DrawSeparator
        {
            get
            {
                return m_drawSeparator;
            }
            set
            {
                if (m_drawSeparator != value)
                {
                    m_drawSeparator = value;
                    UpdateRevision();
                }
            }
        }

        [XmlAttribute()]
        public bool IsRowBreak
        {
            get
            {
                return m_isRowBreak;
            }
            set
            {
                if (m_isRowBreak != value)
                {
                    m_isRowBreak = value;
                    UpdateRevision();
                }
            }
        }

        [XmlAttribute()]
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

        public override void Replace(CustomizationElement item)
        {
            ToolbarButton tb = item as ToolbarButton;
            if (tb == null)
                throw new InvalidCastException(LocalAPIResources.GetString("API_Invalid_Type"));

            Name = tb.Name;
            MacroID = tb.MacroID;
            IsRowBreak = tb.IsRowBreak;
            DrawSeparator = tb.DrawSeparator;

            if (!Util.IsEqualNoCase(this.ElementID, tb.ElementID))
                this.ElementID = tb.ElementID;
        }

        internal override void PostProcess(ElementBase toolbar)
        {
            base.PostProcess((Toolbar)toolbar);
            this.CustomizationSection.UIDTable.PostProcessXlateString(_name);
            CustomizationReference.AddMacroRef(this);
        }

        internal override string GetUIDPrefix()
        {
            // Unique within a menu group or file only; see PopMenu.GetUIDPrefix.
            return "TBB" + UserPrefix();
        }

        public override void FillPropertyBag(IPropertyBag bag)
        {
            // A separator or row break shows only a read-only flag.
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

            bag.AddProperty(
                    this,
                    "Name",
                    LocalAPIResources.GetString("PROP_Name_Name"),
                    typeof(string),
                    Util.PROP_CAT_Display_Name,
                    LocalAPIResources.GetString("PROP_Description_MenuItem_Name"),
                    this.Name);

            // The macro's own properties, images included.
            MenuMacro macro = MenuMacroReference;
            if (macro != null)
                macro.macro.addProperties(bag, true, true);

            string localizedDesc = String.Format(
                LocalAPIResources.GetString("PROP_Description_UID"),
                LocalAPIResources.GetString("NAME_MenuItem"));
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
                    "Is this Toolbar Button available in OEM products?",
                    this.OEMSupport,
                    "",	// Pass the empty string so the default parse/output functions are used on this.
                    PropertyConverters.LocalizedBooleanConverter);

                bag.AddProperty(
                    this,
                    "LTSupport",
                    "Supported by LT",
                    typeof(bool),
                    Util.PROP_CAT_Internal,
                    "Is this Toolbar Button available in AutoCAD LT?",
                    this.LTSupport,
                    "",	// Pass the empty string so the default parse/output functions are used on this.
                    PropertyConverters.LocalizedBooleanConverter);
            }
        }
    }
}
