using System;
using System.Xml.Serialization;

namespace Autodesk.AutoCAD.Customization
{
    /// <summary>
    /// A toolbar entry that opens another toolbar (on a tool panel: another tool panel), named by
    /// an alias in ToolbarReference. A reference of the form "GROUP.ALIAS" points into the menu
    /// group GROUP, a plain alias into the flyout's own group. The flyout shows its own images
    /// when UseOwnIcon is set.
    /// </summary>
    [XmlType()]
    public class ToolbarFlyout : ToolbarItemBase
    {
        private XlateString _name;
        private XlateString m_description;
        private string m_toolbarReference;
        private bool m_useOwnIcon;
        private string m_smallImage;
        private string m_largeImage;
        private string _loader;

        // This constructor is provided as part of the XmlSerializer
        // contract.  It is not part of the public API.
        internal ToolbarFlyout() : base(null)
        {
        }

        /// <summary>
        /// A flyout as a menu source defines it: name, tag (its UID when not empty), the target
        /// toolbar ("GROUP.ALIAS" or an alias), its images, and whether it shows them. It goes at
        /// index in parent; -1 or an index past the end appends.
        /// </summary>
        public ToolbarFlyout(string name, string tag, string toolbarReference, string smallImage, string largeImage,
                             bool useOwnIcon, Toolbar parent, int index) : base(parent)
        {
            _name = XlateString.Assign(this, _name, name);
            if (tag != null)
                this.ElementID = tag;
            m_toolbarReference = toolbarReference;
            m_smallImage = smallImage;
            m_largeImage = largeImage;
            m_useOwnIcon = useOwnIcon;
            InsertInParent(index);
        }

        /// <summary>
        /// A copy of source pointing at the same toolbar.
        /// </summary>
        public ToolbarFlyout(ToolbarFlyout source, Toolbar parent, int index) : base(parent)
        {
            _name = XlateString.Assign(this, _name, source.Name);
            m_description = XlateString.Assign(this, m_description, source.Description);
            m_toolbarReference = source.ToolbarReference;
            m_smallImage = source.SmallImage;
            m_largeImage = source.LargeImage;
            m_useOwnIcon = source.UseOwnIcon;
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

        [XmlElement("FlyoutName")]
        internal XlateString SerializedFlyoutName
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

        [XmlIgnore()]
        public string Description
        {
            get
            {
                return XlateString.ToString(m_description);
            }
            set
            {
                if (Description != value)
                {
                    m_description = XlateString.Assign(this, m_description, value);
                    UpdateRevision();
                }
            }
        }

        [XmlElement("Description")]
        internal XlateString SerializedDescription
        {
            get
            {
                return m_description;
            }
            set
            {
                m_description = value;
            }
        }

        /// <summary>
        /// The alias of the target toolbar, as "GROUP.ALIAS" or a plain alias.
        /// </summary>
        [XmlAttribute("pTargetAlias")]
        public string ToolbarReference
        {
            get
            {
                return m_toolbarReference;
            }
            set
            {
                if (m_toolbarReference != value)
                {
                    m_toolbarReference = value;
                    UpdateRevision();
                }
            }
        }

        /// <summary>
        /// The menu group of the target toolbar: the GROUP part of ToolbarReference, or the
        /// flyout's own group for a plain alias. Setting it rewrites ToolbarReference as
        /// "GROUP.ALIAS", which is how the file keeps it.
        /// </summary>
        [XmlIgnore()]
        public string MenuGroup
        {
            get
            {
                int dot = (m_toolbarReference == null) ? -1 : m_toolbarReference.IndexOf('.');
                if (dot >= 0)
                    return m_toolbarReference.Substring(0, dot);
                return (CustomizationSection == null) ? null : CustomizationSection.MenuGroupName;
            }
            set
            {
                if (MenuGroup != value)
                {
                    string alias = m_toolbarReference;
                    int dot = (alias == null) ? -1 : alias.IndexOf('.');
                    if (dot >= 0)
                        alias = alias.Substring(dot + 1);
                    ToolbarReference = value + "." + alias;
                }
            }
        }

        [XmlAttribute()]
        public bool UseOwnIcon
        {
            get
            {
                return m_useOwnIcon;
            }
            set
            {
                if (m_useOwnIcon != value)
                {
                    m_useOwnIcon = value;
                    UpdateRevision();
                }
            }
        }

        public string SmallImage
        {
            get
            {
                return m_smallImage;
            }
            set
            {
                if (m_smallImage != value)
                {
                    m_smallImage = value;
                    UpdateRevision();
                }
            }
        }

        public string LargeImage
        {
            get
            {
                return m_largeImage;
            }
            set
            {
                if (m_largeImage != value)
                {
                    m_largeImage = value;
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
            ToolbarFlyout tf = item as ToolbarFlyout;
            if (tf == null)
                throw new InvalidCastException(LocalAPIResources.GetString("API_Invalid_Type"));

            Name = tf.Name;
            Description = tf.Description;
            ToolbarReference = tf.ToolbarReference;
            UseOwnIcon = tf.UseOwnIcon;
            SmallImage = tf.SmallImage;
            LargeImage = tf.LargeImage;

            if (!Util.IsEqualNoCase(this.ElementID, tf.ElementID))
                this.ElementID = tf.ElementID;
        }

        internal override void PostProcess(ElementBase toolbar)
        {
            base.PostProcess((Toolbar)toolbar);
            CustWrap cui = GetCUI();
            if (cui.IsMigratingHelpStrings() && this.ElementID != null && Util.IsEmpty(this.Description))
            {
                // try to find migrated help string by UID
                XlateString xlstr = cui.LookupMigratedHelpString(this.ElementID);
                if (xlstr != null)
                    this.SerializedDescription = xlstr;
            }
            this.CustomizationSection.UIDTable.PostProcessXlateString(m_description);
            this.CustomizationSection.UIDTable.PostProcessXlateString(_name);
        }

        internal override string GetUIDPrefix()
        {
            // Unique within a menu group or file only; see PopMenu.GetUIDPrefix.
            return "TBF" + UserPrefix();
        }

        public override void FillPropertyBag(IPropertyBag bag)
        {
            bag.AddProperty(
                    this,
                    "Name",
                    LocalAPIResources.GetString("PROP_Name_Name"),
                    typeof(string),
                    Util.PROP_CAT_General,
                    LocalAPIResources.GetString("PROP_Description_MenuItem_Name"),
                    this.Name);

            string localizedName = LocalAPIResources.GetString("NAME_Flyout");
            string localizedDescDescription = String.Format(
                                LocalAPIResources.GetString("PROP_DESC_Description"),
                                localizedName);
            bag.AddProperty(
                    this,
                    "Description",
                    LocalAPIResources.GetString("PROP_Name_Description"),
                    typeof(string),
                    Util.PROP_CAT_General,
                    localizedDescDescription,
                    this.Description);

            bool readOnly = CustomizationSection.ReadOnly;
            bag.AddProperty(this, "SmallImage", LocalAPIResources.GetString("PROP_Name_Small_image"), typeof(string),
               LocalAPIResources.GetString("PROP_Category_Small_image"), LocalAPIResources.GetString("PROP_Description_Small_image"),
               SmallImage, "Autodesk.AutoCAD.Customization.ImageFileNameEditor", PropertyConverters.NOCONVERTER, readOnly);
            bag.AddProperty(this, "LargeImage", LocalAPIResources.GetString("PROP_Name_Large_image"), typeof(string),
               LocalAPIResources.GetString("PROP_Category_Large_image"), LocalAPIResources.GetString("PROP_Description_Large_image"),
               LargeImage, "Autodesk.AutoCAD.Customization.ImageFileNameEditor", PropertyConverters.NOCONVERTER, readOnly);

            string localizedUIDPropDesc = String.Format(
                                        LocalAPIResources.GetString("PROP_Description_UID"),
                                        localizedName);
            bag.AddProperty(
                    this,
                    "ElementID",
                    LocalAPIResources.GetString("PROP_Name_UID"),
                    typeof(string),
                    Util.PROP_CAT_Advanced,
                    localizedUIDPropDesc,
                    this.ElementID,
                    true);

            if (CustomizationSection.IsAcadBldEnv())
            {
                bag.AddProperty(
                    this,
                    "OEMSupport",
                    "Supported by OEM",
                    typeof(bool),
                    Util.PROP_CAT_Internal,
                    "Is this Toolbar Flyout available in OEM products?",
                    this.OEMSupport,
                    "",	// Pass the empty string so the default parse/output functions are used on this.
                    PropertyConverters.LocalizedBooleanConverter);

                bag.AddProperty(
                    this,
                    "LTSupport",
                    "Supported by LT",
                    typeof(bool),
                    Util.PROP_CAT_Internal,
                    "Is this Toolbar Flyout available in AutoCAD LT?",
                    this.LTSupport,
                    "",	// Pass the empty string so the default parse/output functions are used on this.
                    PropertyConverters.LocalizedBooleanConverter);
            }
        }
    }
}
