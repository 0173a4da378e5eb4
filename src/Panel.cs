/*
 * Defines a dashboard panel inside a PanelSet, with a translatable name and description, aliases,
 * two images and references to the tool panels of its upper and lower half. The public constructor
 * can copy another panel, ID included, and places the new panel in its parent's list, while
 * Replace copies another panel onto this one in place. The upper and lower tool panels are looked
 * up in the ToolPanels of the panel set's parent each time they are read. PostProcess registers
 * the loaded strings and references after XML loading. Value setters mark a new revision only on
 * real changes, and the name cannot be set blank.
 */
using System;
using System.Xml.Serialization;

namespace Autodesk.AutoCAD.Customization
{
    /// <summary>
    /// A dashboard panel of a panel set: a name, aliases and images, and references to the tool
    /// panels shown in its upper and lower half.
    /// </summary>
    [XmlType()]
    public class Panel : CustomizationElement
    {
        private AliasCollection _aliases;
        private XlateString _name;
        private XlateString m_description;
        private string m_smallImage;
        private string m_largeImage;
        private ToolPanelRef m_upperPanel;
        private ToolPanelRef m_lowerPanel;

        // This constructor is provided as part of the XmlSerializer
        // contract.  It is not part of the public API.
        internal Panel() : base(null)
        {
            // The alias list exists before the serializer fills it.
            _aliases = new AliasCollection(this);
        }

        /// <summary>
        /// A new panel in parent at index (appended when index is -1 or past the end). Given a
        /// source, it takes the source's name, description, aliases, images, tool panel
        /// references and ID; without one it is empty.
        /// </summary>
        public Panel(PanelSet parent, Panel source, int index) : base(parent)
        {
            _aliases = new AliasCollection(this);
            if (source != null)
            {
                // Name goes through its setter, so a source with a blank name throws
                // ArgumentOutOfRangeException before the panel is inserted below.
                this.Name = source.Name;
                this.Description = source.Description;
                foreach (string alias in source.Aliases)
                    _aliases.Add(alias);
                m_smallImage = source.SmallImage;
                m_largeImage = source.LargeImage;
                // Each tool panel reference is rebuilt with this panel as owner, pointing at the
                // same tool panel, rather than shared with the source.
                if (source.UpperPanel != null)
                    m_upperPanel = new ToolPanelRef(this, source.UpperPanel.PanelReference);
                if (source.LowerPanel != null)
                    m_lowerPanel = new ToolPanelRef(this, source.LowerPanel.PanelReference);
                // The copy takes the source's ElementID, so both panels carry the same ID.
                this.ElementID = source.ElementID;
            }

            // Example: with three panels, index 1 inserts at position 1; index 3, -1 or -5 appends
            // at the end.
            if (index > -1 &&
                index < this.Parent.Panels.Count)
            {
                this.Parent.Panels.Insert(index, this);
            }
            else
                this.Parent.Panels.Add(this);
        }

        [XmlIgnore()]
        public new PanelSet Parent
        {
            get
            {
                // The cast throws InvalidCastException if the base parent is not a PanelSet.
                return ((PanelSet)base.Parent);
            }
            set
            {
                base.Parent = value;
            }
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
                // A null or empty name is rejected with the property name in the message;
                // Description, by contrast, accepts null.
                if ((value == null) || (value.Length == 0))
                {
                    string str = String.Format(LocalAPIResources.GetString("ERROR_value_cannot_be_blank"), "Name");
                    throw new ArgumentOutOfRangeException("Name", str);
                }
                if (Name != value)
                {
                    _name = XlateString.Assign(this, _name, value);
                    UpdateRevision();
                }
            }
        }

        /// <summary>
        /// Only the XlateString is written, as the Name element, so the string ID survives a save
        /// and load.
        /// </summary>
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

        [XmlElement("Alias", typeof(string))]
        public AliasCollection Aliases
        {
            get
            {
                // The getter never returns null.
                if (_aliases == null)
                    _aliases = new AliasCollection(this);
                return _aliases;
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

        /// <summary>
        /// The reference to the tool panel of the upper half, or null.
        /// </summary>
        [XmlElement("PanelItemRef")]
        public ToolPanelRef UpperPanel
        {
            get
            {
                return m_upperPanel;
            }
            set
            {
                if (m_upperPanel != value)
                {
                    m_upperPanel = value;
                    UpdateRevision();
                }
            }
        }

        /// <summary>
        /// The reference to the tool panel of the lower half, or null.
        /// </summary>
        [XmlElement("PanelItemRef")]
        public ToolPanelRef LowerPanel
        {
            get
            {
                return m_lowerPanel;
            }
            set
            {
                if (m_lowerPanel != value)
                {
                    m_lowerPanel = value;
                    UpdateRevision();
                }
            }
        }

        /// <summary>
        /// The tool panel of the menu group that UpperPanel names, or null when there is none.
        /// </summary>
        [XmlIgnore()]
        public ToolPanel UpperToolPanel
        {
            // Looked up on every read, so it follows changes to the tool panel list.
            get
            {
                return FindToolPanel(m_upperPanel);
            }
        }

        /// <summary>
        /// The tool panel of the menu group that LowerPanel names, or null when there is none.
        /// </summary>
        [XmlIgnore()]
        public ToolPanel LowerToolPanel
        {
            get
            {
                return FindToolPanel(m_lowerPanel);
            }
        }

        private ToolPanel FindToolPanel(ToolPanelRef panelRef)
        {
            // A missing reference, or a panel not yet placed under a panel set that has a parent,
            // finds nothing.
            if (panelRef == null || Parent == null || Parent.Parent == null)
                return null;
            ToolPanelCollection toolPanels = Parent.Parent.ToolPanels;
            // IndexOf matches the stored reference against the collection's items; a negative
            // index means no tool panel of that reference is present.
            int index = toolPanels.IndexOf(panelRef.PanelReference);
            return (index < 0) ? null : toolPanels[index];
        }

        public override void Replace(CustomizationElement element)
        {
            // Any element that is not a Panel, including null, is refused with
            // InvalidCastException before anything is changed.
            Panel panel = element as Panel;
            if (panel == null)
                throw new InvalidCastException(LocalAPIResources.GetString("API_Invalid_Type"));

            // Aliases are cleared and refilled, so the result has exactly the other panel's
            // aliases in their order.
            this.Aliases.Clear();
            foreach (string alias in panel.Aliases)
                this.Aliases.Add(alias);

            // Each setter below marks a new revision only if its value differs.
            this.Description = panel.Description;
            this.SmallImage = panel.SmallImage;
            this.LargeImage = panel.LargeImage;
            // New references owned by this panel are made for the other panel's tool panels; a
            // null on the other side clears this one.
            this.UpperPanel = (panel.UpperPanel == null) ? null : new ToolPanelRef(this, panel.UpperPanel.PanelReference);
            this.LowerPanel = (panel.LowerPanel == null) ? null : new ToolPanelRef(this, panel.LowerPanel.PanelReference);

            // The ID is compared ignoring case, so IDs that differ only in case leave this panel's
            // ID as it is.
            if (!Util.IsEqualNoCase(this.ElementID, panel.ElementID))
                this.ElementID = panel.ElementID;

            // Name is assigned last; the setter rejects a blank name with
            // ArgumentOutOfRangeException after the other values have been copied.
            this.Name = panel.Name;
        }

        internal override void PostProcess(ElementBase panelSet)
        {
            // The base step runs first, then the two references are processed with this panel as
            // owner, and then the name and description are registered with the section's UID
            // table.
            base.PostProcess(panelSet);

            if (m_upperPanel != null)
                m_upperPanel.PostProcess(this);
            if (m_lowerPanel != null)
                m_lowerPanel.PostProcess(this);

            this.CustomizationSection.UIDTable.PostProcessXlateString(this.m_description);
            this.CustomizationSection.UIDTable.PostProcessXlateString(this._name);
        }

        internal override string GetUIDPrefix()
        {
            // Unique within a menu group or file only; see PopMenu.GetUIDPrefix.
            return "PNL" + UserPrefix();
        }

        public override void FillPropertyBag(IPropertyBag bag)
        {
            // Name and Description are added without a read-only argument; the image entries below
            // take the section's read-only flag.
            bag.AddProperty(
                    this,
                    "Name",
                    LocalAPIResources.GetString("PROP_Name_Name"),
                    typeof(string),
                    Util.PROP_CAT_General,
                    LocalAPIResources.GetString("PROP_DESC_Toolbar_Name"),
                    this.Name);

            // The localized tool panel name fills the description, alias and UID descriptions
            // below.
            string localizedName = LocalAPIResources.GetString("NAME_ToolPanel");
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

            string localizedAliasDesc = String.Format(
                                LocalAPIResources.GetString("PROP_Description_Aliases"),
                                localizedName);
            // A read-only section shows the aliases as one string; otherwise they are offered as a
            // string array for the alias editor.
            bag.AddProperty(
                    this,
                    "Aliases",
                    LocalAPIResources.GetString("PROP_Name_Aliases"),
                    (CustomizationSection.ReadOnly ? typeof(string) : typeof(string[])),
                    Util.PROP_CAT_Advanced,
                    localizedAliasDesc,
                    this.Aliases,
                    "Autodesk.AutoCAD.Customization.AliasEditor",
                    PropertyConverters.StringCollectionConverter);

            string localizedUIDPropDesc = String.Format(
                                        LocalAPIResources.GetString("PROP_Description_UID"),
                                        localizedName);
            // The ElementID is passed as read-only, so it cannot be edited from the property bag.
            bag.AddProperty(
                    this,
                    "ElementID",
                    LocalAPIResources.GetString("PROP_Name_UID"),
                    typeof(string),
                    Util.PROP_CAT_Advanced,
                    localizedUIDPropDesc,
                    this.ElementID,
                    true);

            // The OEM and LT support flags appear only in the build environment and use the
            // localized boolean converter.
            if (CustomizationSection.IsAcadBldEnv())
            {
                bag.AddProperty(
                        this,
                        "OEMSupport",
                        "Supported by OEM",
                        typeof(bool),
                        Util.PROP_CAT_Internal,
                        "Is this Panel available in OEM products?",
                        this.OEMSupport,
                        "",	// Pass the empty string so the default parse/output functions are used on this.
                        PropertyConverters.LocalizedBooleanConverter);

                bag.AddProperty(
                        this,
                        "LTSupport",
                        "Supported by LT",
                        typeof(bool),
                        Util.PROP_CAT_Internal,
                        "Is this Panel available in AutoCAD LT?",
                        this.LTSupport,
                        "",	// Pass the empty string so the default parse/output functions are used on this.
                        PropertyConverters.LocalizedBooleanConverter);
            }
        }
    }
}
