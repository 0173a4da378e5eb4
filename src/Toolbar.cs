/*
 * Models a menu group's toolbar: a translatable name and description, an alias list, a mixed
 * collection of buttons, flyouts and controls, and a default layout of orientation, visibility,
 * position and rows. The public constructors build the collections and then hand off to
 * ConstructorGuts, which sets the name and puts the toolbar into the parent's Toolbars list at a
 * given index or at the end. Each setter that changes a value calls UpdateRevision, and an
 * unchanged value leaves the revision alone. After loading, PostProcess walks the items and
 * registers the translatable strings with the UID table. FillPropertyBag lists the editable
 * properties for a property editor.
 */
using System;
using System.Collections.Specialized;
using System.Xml.Serialization;

namespace Autodesk.AutoCAD.Customization
{
    /// <summary>
    /// A toolbar of a menu group: buttons, flyouts and controls, with the name, aliases and the
    /// default orientation, position, rows and visibility it shows with. A tool panel is a toolbar
    /// kept in the group's tool panel list instead.
    /// </summary>
    [XmlType()]
    public class Toolbar : CustomizationElement, ICustomizationContainer
    {
        /// <summary>
        /// Can be null after XML loading or the internal constructors. The Aliases getter then
        /// creates an empty collection on first access.
        /// </summary>
        private AliasCollection _aliases;
        private ToolbarItemCollection _toolbarItems;
        private XlateString _name;
        private XlateString m_description;
        /// <summary>
        /// These defaults stay when a constructor or the XML leaves them unset. The toolbar floats,
        /// is shown, and starts at position 0,0 with one row.
        /// </summary>
        private ToolbarOrient m_orient = ToolbarOrient.floating;
        private ToolbarVisible m_visible = ToolbarVisible.show;
        private int m_xval;
        private int m_yval;
        private int m_rows = 1;
        // A tool panel adds itself to the tool panels and post-processes its own items.
        private bool m_isToolPanel;

        // This constructor is provided as part of the XmlSerializer
        // contract.  It is not part of the public API.
        internal Toolbar() : this(false)
        {
        }

        /// <summary>
        /// With a null parent, the toolbar is not added to any toolbar list. Its two collections
        /// are still created, so ToolbarItems is never null.
        /// </summary>
        internal Toolbar(bool isToolPanel) : base(null)
        {
            m_isToolPanel = isToolPanel;
            _aliases = new AliasCollection(this);
            _toolbarItems = new ToolbarItemCollection(this);
        }

        /// <summary>
        /// Gives the collections only; the caller (a tool panel) places itself in its list.
        /// </summary>
        internal Toolbar(bool isToolPanel, MenuGroup parent) : base(parent)
        {
            m_isToolPanel = isToolPanel;
            _aliases = new AliasCollection(this);
            _toolbarItems = new ToolbarItemCollection(this);
        }

        /// <summary>
        /// A new toolbar gets the first default name (Toolbar1, Toolbar2, ...) that is neither a
        /// toolbar name nor an alias, and that name as its alias.
        /// </summary>
        public Toolbar(MenuGroup parent) : base(parent)
        {
            // Counts up from 1 and stops at the first free name. For example, if Toolbar1 is
            // already a toolbar name and Toolbar2 is an alias of another toolbar, the result is
            // Toolbar3. The loop reads parent.Toolbars, so parent must not be null.
            string baseName = LocalAPIResources.GetString("CSTW_DefaultTBName");
            string nameSelected = null;
            for (int count = 1; nameSelected == null; count++)
            {
                string candidate = baseName + count.ToString();
                if (parent.Toolbars.IsNameFree(candidate) && parent.Toolbars.FindToolbarWithAlias(candidate) == null)
                    nameSelected = candidate;
            }
            _aliases = new AliasCollection(this);
            ConstructorGuts(nameSelected, null, null, parent, -1);
            // The loop has already made sure no other toolbar uses this name as an alias, so
            // adding it here creates no duplicate.
            this.Aliases.Add(nameSelected);
        }

        /// <summary>
        /// A toolbar with a name and no aliases, inserted at index (appended when index is -1 or
        /// past the end).
        /// </summary>
        public Toolbar(string name, MenuGroup parent, int index) : base(parent)
        {
            // The alias list stays empty. Only a blank name is rejected, inside ConstructorGuts.
            _aliases = new AliasCollection(this);
            ConstructorGuts(name, null, null, parent, index);
        }

        /// <summary>
        /// Copies the name, description, aliases, layout and ID of source, but not its items.
        /// </summary>
        public Toolbar(Toolbar source, MenuGroup parent, int index) : base(parent)
        {
            // The layout is written straight to the fields, so building the copy calls no
            // UpdateRevision. ConstructorGuts gives the copy a new, empty item collection.
            m_orient = source.ToolbarOrient;
            m_visible = source.ToolbarVisible;
            m_xval = source.XCoordinate;
            m_yval = source.YCoordinate;
            m_rows = source.Rows;
            _aliases = new AliasCollection(this, source.Aliases);
            // Passing source.ElementID as the tag gives the copy the same ID as the source.
            ConstructorGuts(source.Name, source.Description, source.ElementID, parent, index);
        }

        /// <summary>
        /// A toolbar as a menu source defines it; it is appended to the parent's toolbars.
        /// </summary>
        public Toolbar(string name, string description, string tag, StringCollection aliases, bool visible,
                       ToolbarOrient orient, int x, int y, int rows, MenuGroup parent) : base(parent)
        {
            m_orient = orient;
            // The menu source's bool becomes the enum: true is show and false is hide.
            m_visible = visible ? ToolbarVisible.show : ToolbarVisible.hide;
            m_xval = x;
            m_yval = y;
            m_rows = rows;
            _aliases = new AliasCollection(this, aliases);
            ConstructorGuts(name, description, tag, parent, -1);
        }

        /// <summary>
        /// Name goes through its setter, so a null or empty name throws ArgumentOutOfRangeException
        /// before the toolbar is added to the parent's list. A null description or tag keeps the
        /// current value.
        /// </summary>
        private void ConstructorGuts(string name, string description, string tag, MenuGroup parent, int index)
        {
            this.Name = name;
            if (description != null)
                this.Description = description;
            if (tag != null)
                this.ElementID = tag;

            _toolbarItems = new ToolbarItemCollection(this);

            // For example, with three toolbars already present, index 1 inserts the new one
            // second. Index 3, -1 or any negative value appends it as the fourth.
            if (index > -1 &&
                index < this.Parent.Toolbars.Count)
            {
                this.Parent.Toolbars.Insert(index, this);
            }
            else
                this.Parent.Toolbars.Add(this);
        }

        /// <summary>
        /// Hides the base Parent and casts it to MenuGroup. A null parent comes back as null.
        /// </summary>
        [XmlIgnore()]
        public new MenuGroup Parent
        {
            get
            {
                return ((MenuGroup)base.Parent);
            }
            set
            {
                base.Parent = value;
            }
        }

        /// <summary>
        /// Not written to XML directly. The file holds the XlateString through SerializedName
        /// instead.
        /// </summary>
        [XmlIgnore()]
        public string Name
        {
            get
            {
                return XlateString.ToString(_name);
            }
            set
            {
                // The error message is the localized blank-value text, filled in with the word
                // Name.
                if ((value == null) || (value.Length == 0))
                {
                    string str = String.Format(LocalAPIResources.GetString("ERROR_value_cannot_be_blank"), "Name");
                    throw new ArgumentOutOfRangeException("Name", str);
                }
                // Assigning the same text again leaves the XlateString and the revision unchanged.
                if (Name != value)
                {
                    _name = XlateString.Assign(this, _name, value);
                    UpdateRevision();
                }
            }
        }

        /// <summary>
        /// The XML reader assigns the raw XlateString here, skipping the blank check and
        /// UpdateRevision. PostProcess later hands it to the UID table.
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
                // Unlike Name, a null or empty description is accepted.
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
        /// Each alias is stored as its own Alias element holding one string.
        /// </summary>
        [XmlElement("Alias", typeof(string))]
        public AliasCollection Aliases
        {
            get
            {
                if (_aliases == null)
                    _aliases = new AliasCollection(this);
                return _aliases;
            }
        }

        /// <summary>
        /// The element name records each item's type, so buttons, flyouts and controls load back as
        /// the right classes.
        /// </summary>
        [XmlElement("ToolbarButton", typeof(ToolbarButton)), XmlElement("ToolbarFlyout", typeof(ToolbarFlyout)), XmlElement("ToolbarControl", typeof(ToolbarControl))]
        public ToolbarItemCollection ToolbarItems
        {
            get
            {
                return _toolbarItems;
            }
        }

        /// <summary>
        /// Gives the ICustomizationContainer view of the same collection that ToolbarItems returns.
        /// </summary>
        [XmlIgnore()]
        public CustomizationCollection ContainerCollection
        {
            get
            {
                return ToolbarItems;
            }
        }

        /// <summary>
        /// This and the next four layout setters do no range checks, so any int is accepted,
        /// including zero or negative rows.
        /// </summary>
        [XmlAttribute()]
        public ToolbarOrient ToolbarOrient
        {
            get
            {
                return m_orient;
            }
            set
            {
                if (m_orient != value)
                {
                    m_orient = value;
                    UpdateRevision();
                }
            }
        }

        [XmlAttribute()]
        public ToolbarVisible ToolbarVisible
        {
            get
            {
                return m_visible;
            }
            set
            {
                if (m_visible != value)
                {
                    m_visible = value;
                    UpdateRevision();
                }
            }
        }

        [XmlAttribute("xval")]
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
                    UpdateRevision();
                }
            }
        }

        [XmlAttribute("yval")]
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
                    UpdateRevision();
                }
            }
        }

        [XmlAttribute("rows")]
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
                    UpdateRevision();
                }
            }
        }

        /// <summary>
        /// Takes the aliases, name, description, layout and ID of element and empties the items;
        /// a caller copies the items afterwards.
        /// </summary>
        public override void Replace(CustomizationElement element)
        {
            // A null element or one that is not a Toolbar both end here with InvalidCastException,
            // before anything is changed.
            Toolbar tb = element as Toolbar;
            if (tb == null)
                throw new InvalidCastException(LocalAPIResources.GetString("API_Invalid_Type"));

            // The aliases are rebuilt one at a time from tb, in tb's order.
            this.Aliases.Clear();
            foreach (string alias in tb.Aliases)
                this.Aliases.Add(alias);

            this.Description = tb.Description;
            this.ToolbarOrient = tb.ToolbarOrient;
            this.ToolbarVisible = tb.ToolbarVisible;
            this.XCoordinate = tb.XCoordinate;
            this.YCoordinate = tb.YCoordinate;
            this.Rows = tb.Rows;

            // IDs that differ only in case count as equal, so the current ID and its casing are
            // kept.
            if (!Util.IsEqualNoCase(this.ElementID, tb.ElementID))
                this.ElementID = tb.ElementID;

            // Name is set after the other values, so if tb has a blank name the setter throws with
            // the aliases, description and layout already taken over.
            this.Name = tb.Name;
            // Each of tb's items is added to the emptied collection through Clone with a null
            // second argument.
            this.ToolbarItems.Clear();
            foreach (ToolbarItemBase item in tb.ToolbarItems)
                this.ToolbarItems.Clone(item, null);
        }

        /// <summary>
        /// Adds the images of the flyouts (buttons show their macros' images, which the macros
        /// list). Empty values and non-image paths are skipped, and no path is listed twice.
        /// </summary>
        internal void FindImages(StringCollection images)
        {
            // Only flyouts add images here; buttons and controls are skipped. For example, a
            // flyout whose SmallImage is already in images and whose LargeImage is empty adds
            // nothing.
            foreach (ToolbarItemBase item in ToolbarItems)
            {
                ToolbarFlyout flyout = item as ToolbarFlyout;
                if (flyout == null)
                    continue;
                if (!Util.IsEmpty(flyout.SmallImage) && Util.IsImagePath(flyout.SmallImage)
                                    && !StringArrayUtilities.Contains(images, flyout.SmallImage, true))
                    images.Add(flyout.SmallImage);
                if (!Util.IsEmpty(flyout.LargeImage) && Util.IsImagePath(flyout.LargeImage)
                                    && !StringArrayUtilities.Contains(images, flyout.LargeImage, true))
                    images.Add(flyout.LargeImage);
            }
        }

        internal override void PostProcess(ElementBase menuGroup)
        {
            // The base class runs first, before the tool-panel check returns early.
            base.PostProcess(menuGroup);

            // ToolPanel.PostProcess does the rest for a tool panel, so its items are not
            // processed (and their macro references not added) twice.
            if (m_isToolPanel)
                return;

            // Each item gets this toolbar as its owner. ToolbarButton.PostProcess, for instance,
            // registers the button's macro reference.
            foreach (CustomizationElement ce in ToolbarItems)
                ce.PostProcess(this);

            // A migrated help string is used only while migrating, when the toolbar has an ID and
            // its description is empty. The value is set through SerializedDescription, so no
            // revision is recorded.
            CustWrap cui = GetCUI();
            if (cui.IsMigratingHelpStrings() && this.ElementID != null)
            {
                if (this.Description == null ||
                            this.Description.Length == 0)
                {
                    // try to find migrated help string by UID
                    XlateString xlstr = cui.LookupMigratedHelpString(this.ElementID);
                    if (xlstr != null)
                        this.SerializedDescription = xlstr;
                }
            }
            // Runs after any migrated description has been set, so the replacement string is
            // registered too.
            this.CustomizationSection.UIDTable.PostProcessXlateString(this.m_description);
            this.CustomizationSection.UIDTable.PostProcessXlateString(this._name);
        }

        /// <summary>
        /// The prefix is "TB" followed by UserPrefix().
        /// </summary>
        internal override string GetUIDPrefix()
        {
            // Unique within a menu group or file only; see PopMenu.GetUIDPrefix.
            return "TB" + UserPrefix();
        }

        /// <summary>
        /// Properties are added in the order a property editor lists them: general, then
        /// appearance, then advanced, then internal.
        /// </summary>
        public override void FillPropertyBag(IPropertyBag bag)
        {
            bag.AddProperty(
                    this,
                    "Name",
                    LocalAPIResources.GetString("PROP_Name_Name"),
                    typeof(string),
                    Util.PROP_CAT_General,
                    LocalAPIResources.GetString("PROP_DESC_Toolbar_Name"),
                    this.Name);

            // The localized word for a toolbar is filled into the Description, Aliases and UID
            // property descriptions.
            string localizedName = LocalAPIResources.GetString("NAME_Toolbar");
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

            bag.AddProperty(
                    this,
                    "ToolbarVisible",
                    LocalAPIResources.GetString("PROP_Name_Show"),
                    typeof(ToolbarVisible),
                    Util.PROP_CAT_Appearance,
                    LocalAPIResources.GetString("PROP_Description_Toolbar_Show"),
                    this.ToolbarVisible,
                    "",
                    PropertyConverters.EnumDescConverter);

            bag.AddProperty(
                    this,
                    "ToolbarOrient",
                    LocalAPIResources.GetString("PROP_Name_Orientation"),
                    typeof(ToolbarOrient),
                    Util.PROP_CAT_Appearance,
                    LocalAPIResources.GetString("PROP_Description_WSToolbar_Orientation"),
                    this.ToolbarOrient,
                    "",
                    PropertyConverters.EnumDescConverter);

            // The position and rows apply to a floating toolbar only, so they are read only
            // while it is docked.
            bool docked = this.ToolbarOrient != ToolbarOrient.floating;
            // The docked flag from above is passed as the last argument for X, Y and Rows alike.
            bag.AddProperty(
                    this,
                    "XCoordinate",
                    LocalAPIResources.GetString("PROP_Name_Default_X_Location"),
                    typeof(int),
                    Util.PROP_CAT_Appearance,
                    LocalAPIResources.GetString("PROP_Description_Default_X_Location"),
                    this.XCoordinate,
                    "", // Pass the empty string so the default parse/output functions are used on this.
                    PropertyConverters.NumberErrorReflector,
                    docked);
            bag.AddProperty(
                    this,
                    "YCoordinate",
                    LocalAPIResources.GetString("PROP_Name_Default_Y_Location"),
                    typeof(int),
                    Util.PROP_CAT_Appearance,
                    LocalAPIResources.GetString("PROP_Description_Default_Y_Location"),
                    this.YCoordinate,
                    "",
                    PropertyConverters.NumberErrorReflector,
                    docked);
            bag.AddProperty(
                    this,
                    "Rows",
                    LocalAPIResources.GetString("PROP_Name_Rows"),
                    typeof(int),
                    Util.PROP_CAT_Appearance,
                    LocalAPIResources.GetString("PROP_Description_Rows"),
                    this.Rows,
                    "",
                    PropertyConverters.NumberErrorReflector,
                    docked);

            string localizedAliasDesc = String.Format(
                                LocalAPIResources.GetString("PROP_Description_Aliases"),
                                localizedName);
            // When the customization section is read-only, aliases are shown as a single string.
            // Otherwise they are shown as a string array edited with the named AliasEditor.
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
            bag.AddProperty(
                    this,
                    "ElementID",
                    LocalAPIResources.GetString("PROP_Name_UID"),
                    typeof(string),
                    Util.PROP_CAT_Advanced,
                    localizedUIDPropDesc,
                    this.ElementID,
                    true);

            // The OEM and LT support flags are offered only when IsAcadBldEnv() is true.
            if (CustomizationSection.IsAcadBldEnv())
            {
                bag.AddProperty(
                        this,
                        "OEMSupport",
                        "Supported by OEM",
                        typeof(bool),
                        Util.PROP_CAT_Internal,
                        "Is this Toolbar available in OEM products?",
                        this.OEMSupport,
                        "",	// Pass the empty string so the default parse/output functions are used on this.
                        PropertyConverters.LocalizedBooleanConverter);

                bag.AddProperty(
                        this,
                        "LTSupport",
                        "Supported by LT",
                        typeof(bool),
                        Util.PROP_CAT_Internal,
                        "Is this Toolbar available in AutoCAD LT?",
                        this.LTSupport,
                        "",	// Pass the empty string so the default parse/output functions are used on this.
                        PropertyConverters.LocalizedBooleanConverter);
            }
        }
    }
}
