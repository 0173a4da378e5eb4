using System;
using System.Xml.Serialization;

namespace Autodesk.AutoCAD.Customization
{
    /// <summary>
    /// A toolbar entry that shows one of the built-in controls (a layer list, a color list, ...).
    /// ControlType.CustomControl stands for a control known only by CustomControlName.
    /// </summary>
    [XmlType()]
    public class ToolbarControl : ToolbarItemBase
    {
        private ControlType m_controlType;
        private string m_customControlName;
        private string _loader;

        // This constructor is provided as part of the XmlSerializer
        // contract.  It is not part of the public API.
        internal ToolbarControl() : base(null)
        {
        }

        /// <summary>
        /// A control of the given type appended to parent.
        /// </summary>
        public ToolbarControl(ControlType type, Toolbar parent) : base(parent)
        {
            m_controlType = type;
            InsertInParent(-1);
        }

        public ToolbarControl(ToolbarControl source, Toolbar parent, int index) : base(parent)
        {
            m_controlType = source.ControlType;
            m_customControlName = source.CustomControlName;
            _loader = source.Loader;
            InsertInParent(index);
        }

        [XmlAttribute("Control")]
        public ControlType ControlType
        {
            get
            {
                return m_controlType;
            }
            set
            {
                if (m_controlType != value)
                {
                    m_controlType = value;
                    UpdateRevision();
                }
            }
        }

        /// <summary>
        /// The name the file gives a control of type CustomControl.
        /// </summary>
        [XmlIgnore()]
        public string CustomControlName
        {
            get
            {
                return m_customControlName;
            }
            set
            {
                if (m_customControlName != value)
                {
                    m_customControlName = value;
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
            ToolbarControl tc = item as ToolbarControl;
            if (tc == null)
                throw new InvalidCastException(LocalAPIResources.GetString("API_Invalid_Type"));

            ControlType = tc.ControlType;
            CustomControlName = tc.CustomControlName;

            if (!Util.IsEqualNoCase(this.ElementID, tc.ElementID))
                this.ElementID = tc.ElementID;
        }

        internal override void PostProcess(ElementBase toolbar)
        {
            base.PostProcess((Toolbar)toolbar);
        }

        internal override string GetUIDPrefix()
        {
            // Unique within a menu group or file only; see PopMenu.GetUIDPrefix.
            return "TBC" + UserPrefix();
        }

        public override void FillPropertyBag(IPropertyBag bag)
        {
            // A tool panel offers every control, a toolbar only the toolbar controls.
            PropertyConverters converter = (Parent is ToolPanel) ?
                PropertyConverters.EnumDescConverterKnownControlType :
                PropertyConverters.EnumDescConverterToolbarControlType;
            bag.AddProperty(
                    this,
                    "ControlType",
                    LocalAPIResources.GetString("PROP_Name_Control"),
                    typeof(ControlType),
                    Util.PROP_CAT_General,
                    LocalAPIResources.GetString("PROP_Description_Control"),
                    this.ControlType,
                    "",
                    converter);

            if (CustomizationSection.IsAcadBldEnv())
            {
                bag.AddProperty(
                    this,
                    "OEMSupport",
                    "Supported by OEM",
                    typeof(bool),
                    Util.PROP_CAT_Internal,
                    "Is this Toolbar Control available in OEM products?",
                    this.OEMSupport,
                    "",	// Pass the empty string so the default parse/output functions are used on this.
                    PropertyConverters.LocalizedBooleanConverter);

                bag.AddProperty(
                    this,
                    "LTSupport",
                    "Supported by LT",
                    typeof(bool),
                    Util.PROP_CAT_Internal,
                    "Is this Toolbar Control available in AutoCAD LT?",
                    this.LTSupport,
                    "",	// Pass the empty string so the default parse/output functions are used on this.
                    PropertyConverters.LocalizedBooleanConverter);
            }
        }
    }
}
