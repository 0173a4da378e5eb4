/*
 * Models a popup menu inside a MenuGroup: a translatable name and description, a list of string
 * aliases, and child items that are either PopMenuItem or PopMenuRef. Every public constructor
 * goes through ConstructorGuts, which sets name, description and ID, builds the alias and item
 * collections, and then inserts the menu into the parent's PopMenus. Name and Description keep
 * their text in XlateString fields, which the public string properties wrap and the internal
 * Serialized* properties expose to the XML serializer. The aliases decide the menu's role:
 * PopAlias and ShortcutAlias parse the number after a "POP" prefix. After loading, PostProcess
 * must run to wire up the child items and register the translatable strings with the UID table.
 */
using System;
using System.Collections.Specialized;
using System.Xml;
using System.Xml.Serialization;
using Autodesk.AutoCAD.Customization.CollectionHelpers;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;

namespace Autodesk.AutoCAD.Customization
{
    [XmlType()]
	 public class PopMenu : CustomizationElement, ICustomizationContainer
	{
		//These fields are common between Pop Menu & Accelerator
		private AliasCollection _aliases;
        private XlateString m_description;
		private PopMenuItemCollection _popMenuItems;
        private XlateString _name;

        // This constructor is provided as part of the XmlSerializer
        // contract.  It is not part of the public API.
        internal PopMenu() : base(null)
        {
            // The serializer constructor creates both collections up front so the XmlSerializer
            // can add Alias, PopMenuItem and PopMenuRef elements into them; _name stays null until
            // a Name element is read.
            this.m_description = null;
            this._popMenuItems = new PopMenuItemCollection(this);
            this._aliases = new  AliasCollection(this);
        }


		public PopMenu(string name, StringCollection aliasList,
						string tag, MenuGroup menuGroup) : base(menuGroup)
		{
            // The alias list is wrapped here and then rebuilt by ConstructorGuts; no description
            // is set, and the ElementID is only assigned when tag is non-null.
            AliasCollection aliases = new AliasCollection(this, aliasList);
			ConstructorGuts(name, null, aliases, tag, menuGroup, -1);
		}

		/// <summary>
		/// Copy constructor for a PopMenu
		/// </summary>
		/// <param name="popIn"></param>
        public PopMenu(PopMenu popIn, MenuGroup menuGroup, int index)
            : base(menuGroup)
		{
            // Only the source's name, description, aliases and ElementID are passed on; the
            // source's child items are not copied, and the new menu gets its own item collection.
            ConstructorGuts(popIn.Name, popIn.Description, popIn.Aliases, popIn.ElementID, menuGroup, index);
		}


        private void ConstructorGuts(string name, string description, AliasCollection aliasList,
                            string tag, MenuGroup menuGroup, int index)
        {
            // Name is assigned first, and its setter throws on a null or empty name, so a bad name
            // fails before the menu is added to the parent's PopMenus.
            this.Name = name;
            if (description != null)
                this.Description = description;
            if (tag != null)
                this.ElementID = tag;

            // Uses this.Parent, which the base constructor set from menuGroup. An index inside
            // 0..Count-1 inserts at that position; anything else appends, so with 3 menus present
            // both -1 and 3 append at the end.
            this._aliases = new AliasCollection(this, aliasList);
            this._popMenuItems = new PopMenuItemCollection(this);

            // Insert  pop menu
            if (index > -1 &&
                index < this.Parent.PopMenus.Count)
            {
                this.Parent.PopMenus.Insert(index, this);
            }
            else
                this.Parent.PopMenus.Add(this);
        }

        [XmlElement("Alias", typeof(string))]
        public AliasCollection Aliases
        {
            // Created on demand when null, so this getter never returns null.
            get
            {
                //APIv2 support
                if (_aliases == null)
                    _aliases = new AliasCollection(this);
                return _aliases; 
            }
        }

		// Warning: Do not change the name of this property without
		// schema versioning support, since it is serialized within
		// the schema
        [XmlIgnore()]
        public string Name
        {
            get
            {
                return XlateString.ToString(_name);
            }
            set
            {
                // As validation in .NET, this will work for any language
                if ((value == null) || (value.Length == 0))
                {
                    string str = String.Format(LocalAPIResources.GetString("ERROR_value_cannot_be_blank"), "Name");
                    throw new ArgumentOutOfRangeException("Name", str);
                }
                // The comparison goes through the Name getter, so UpdateRevision runs only when
                // the text really changes.
                if (Name != value)
                {
                    _name = XlateString.Assign(this, _name, value);
                    UpdateRevision();
                }
            }
        }

        /// <summary>
        /// The serializer writes the XlateString straight into the field, which skips the
        /// blank-name check and UpdateRevision.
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
				// Unlike Name, Description accepts null or empty text.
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
        [XmlIgnore()]
        public new MenuGroup Parent
        {
            set
            {
                base.Parent = value;
            }
            get
            {
                return ((MenuGroup)base.Parent);
            }
        }

        /// <summary>
        /// Each child is written as a PopMenuItem or PopMenuRef element, chosen by its runtime
        /// type.
        /// </summary>
        [XmlElement("PopMenuItem", typeof(PopMenuItem)),XmlElement("PopMenuRef", typeof(PopMenuRef))]
        public PopMenuItemCollection PopMenuItems
        {
            get
            {   
                return _popMenuItems;
            }
        }

        [XmlAttribute()]
        public bool HasDiesel
        {
            get
            {
                return XlateStringRef.ContainsDiesel(this.Name);
            }
        }

		[XmlIgnore()]
        public bool TopLevelMenu
        {
            get
            {
				// Any alias counts, including shortcut aliases, so a menu whose only alias is
				// "POP501" is both a TopLevelMenu and a shortcut.
				if (Aliases != null && Aliases.Count > 0)
				{
					return true;
				}
				return false;
			}
        }

        public string DisplayName
        {
            get
            {
                return XlateStringRef.GetDisplayName( this.Name );
            }
        }

        /// <summary>
        /// Throws InvalidCastException if the element is not a PopMenu.
        /// </summary>
        public override void Replace(CustomizationElement element)
        {
            PopMenu pm = element as PopMenu;
            if (pm == null)
                throw new InvalidCastException(LocalAPIResources.GetString("API_Invalid_Type"));

            // The aliases are replaced first. Name is set last, then the items are replaced by
            // copies of the source's items.
            this.Aliases.Clear();
            foreach( string alias in pm.Aliases ) 
                this.Aliases.Add( alias );

            this.Description = pm.Description;

		    // IDs are compared without regard to case, so an ID that differs only in case is left
		    // as it is.
		    if (!Util.IsEqualNoCase(this.ElementID, pm.ElementID))
                this.ElementID = pm.ElementID;

            // Name is set after the other fields, and its setter throws on a blank name.
            this.Name = pm.Name;
            // The current items are discarded and each source item is cloned into this menu
            // through PopMenuItems.Clone with a null second argument.
            this.PopMenuItems.Clear();
            foreach (PopMenuItemBase pmib in pm.PopMenuItems)
                this.PopMenuItems.Clone(pmib, null);
        }

        /// <summary>
        /// Each toplevel popmenu has a POP alias. Shortcut menus have two or more aliases,
        /// one which begins with POP and a number greater than 500, and the other beginning
        /// with the characters "Shortcut". It's possible for a shortcut menu to have multiple:
        /// "Shortcut" aliases. Any alias name that begins with "POP" (case insensitive) with n for a
        /// number between 0 and 1000 is reserved for internal processing of the AutoCAD program.
        /// </summary>
        public string PopAlias
        {
            get
            {
                string alias = null;

                if (this.Aliases.Count == 0)
                {
                    return null;
                }

                // The first alias whose number after "POP" lies in 1..499 wins. For aliases "POP5"
                // and "ShortcutA", Substring(3) gives "5", so "POP5" is returned.
                foreach (string aliasStr in this.Aliases)
                {
                    if (aliasStr.ToUpper().StartsWith("POP"))
                    {
                        int num = -1;
                        try
                        {
                            // An alias that is exactly "POP", or has non-digits after the prefix,
                            // throws FormatException here and is skipped.
                            num = Int32.Parse(aliasStr.Substring(3));
                        }
                        catch (FormatException)
                        {
                            continue;
                        }

                        if (num > 0 && num < 500)
                        {
                            alias = aliasStr;
                            break;
                        }
                    }
                }
                // Falls back to the first alias only when there is neither a POP1..POP499 nor a
                // shortcut alias. For aliases "POP501" and "ShortcutX" this returns null; for a
                // single alias "MyMenu" it returns "MyMenu".
                if (alias == null && this.ShortcutAlias == null)
                    alias = this.Aliases[0];
                return alias;
            }
        }

        public string ShortcutAlias
        {
            get
            {
                string alias = null;

                // Uses the same parsing as PopAlias but accepts 0 or 500..999, so "POP500" is a
                // shortcut alias and "POP499" is not. A negative number such as "POP-3" parses but
                // matches neither range.
                foreach (string aliasStr in this.Aliases)
                {
                    if (aliasStr.ToUpper().StartsWith("POP"))
                    {
                        int num = -1;
                        try
                        {
                            num = Int32.Parse(aliasStr.Substring(3));
                        }
                        catch (FormatException)
                        {
                            continue;
                        }

                        // note here how "POP0" is considered to be a shortcut alias.
                        if ((num > 499 && num < 1000) || num == 0)
                        {
                            alias = aliasStr;
                            break;
                        }
                    }
                }
                return alias;
            }
        }

        public bool IsShortcut
        {
            get
            {
                // Returns true when any alias is POP0 or POP500..POP999.
                return (ShortcutAlias != null);
            }
        }

		internal override void  PostProcess(ElementBase menuGroup)
		{
			// The base processing runs first, and then each child is processed with this menu
			// passed as its parent.
			base.PostProcess(menuGroup);

            // Recreates the item collection if it is null so the loop below always has a
            // collection to iterate.
            if (PopMenuItems == null)
                _popMenuItems = new PopMenuItemCollection(this);

			foreach (CustomizationElement ce in PopMenuItems)
                ce.PostProcess(this);

            // for the sake of autodocumentation, note two XlateString.PostProcessing steps, ensuring that
            // all xlateStrings are accounted for in cuix packages.
            {
            CustWrap cui = GetCUI();
            if (cui.IsMigratingHelpStrings() && this.ElementID != null)
            {
                // A migrated help string is looked up by UID only when the description is empty
                // and the file is migrating help strings; an existing description is kept.
                if (this.Description == null ||
                            this.Description.Length == 0)
                {
                    // try to find migrated help string by UID
                    XlateString xlstr = cui.LookupMigratedHelpString(this.ElementID);
                    if (xlstr != null)
                        this.SerializedDescription = xlstr;
                }
            }
            // Runs after the migration step so that a description filled in from a migrated help
            // string is the one registered with the UID table.
            this.CustomizationSection.UIDTable.PostProcessXlateString(this.m_description);
            this.CustomizationSection.UIDTable.PostProcessXlateString(this._name);
            }
		}

        internal override string GetUIDPrefix()
        {
            /* Unique within a menu group or cuix file, but is not unique across files.
             * For example, it is common to see UIDs like "WS1" and "WorkspaceHistory"
             * being reused across cuix and/or cui menu files.  A variety of prefixes
             * are needed to avoid these common UIDs from being in conflict with one
             * another.
             */ 
            return "PM" + UserPrefix();
        }

        /// <summary>
        /// Feeds the property editor. Aliases are offered as a plain string when the section is
        /// ReadOnly and as a string array with the alias editor otherwise; the OEM and LT flags
        /// appear only in the build environment.
        /// </summary>
        public override void FillPropertyBag(IPropertyBag bag)
        {
            bag.AddProperty(
                    this,
                    "Name",
                    LocalAPIResources.GetString("PROP_Name_Name"),
                    typeof(string),
                    Util.PROP_CAT_General,
                    LocalAPIResources.GetString("PROP_Description_PopMenu_Name"),
                    this.Name);

            string localizedName = LocalAPIResources.GetString("NAME_PopMenu");
            string localizedDescDescription = String.Format(
                                LocalAPIResources.GetString("PROP_DESC_Description"),
                                localizedName );
            bag.AddProperty(
                    this,
                    "Description",
                    LocalAPIResources.GetString("PROP_Name_Description"),
                    typeof(string),
                    Util.PROP_CAT_General,
                    localizedDescDescription,
                    this.Description);
            string localizedAliasDesc = String.Format(
                                LocalAPIResources.GetString("PROP_Description_Aliases"),
                                localizedName );
            bag.AddProperty(
                    this,
                    "Aliases",
                    LocalAPIResources.GetString("PROP_Name_Aliases"),
                    (CustomizationSection.ReadOnly ? typeof(string): typeof(string[])),
                    Util.PROP_CAT_Advanced,
                    localizedAliasDesc,
                    this.Aliases,
                    "Autodesk.AutoCAD.Customization.AliasEditor",
                    PropertyConverters.StringCollectionConverter);

            string localizedUIDPropDesc = String.Format(
                                        LocalAPIResources.GetString("PROP_Description_UID"),
                                        localizedName );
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
                            "Is this Pop Menu available in OEM products?",
                            this.OEMSupport,
                            "",	// Pass the empty string so the default parse/output functions are used on this.
                            PropertyConverters.LocalizedBooleanConverter);

                        bag.AddProperty(
                            this,
                            "LTSupport",
                            "Supported by LT",
                            typeof(bool),
                            Util.PROP_CAT_Internal,
                            "Is this Pop Menu available in AutoCAD LT?",
                            this.LTSupport,
                            "",	// Pass the empty string so the default parse/output functions are used on this.
                            PropertyConverters.LocalizedBooleanConverter);
            }
        }
        /// <summary>
        /// Offers only the name, description and UID. PopMenuRef.FillPropertyBag calls this for the
        /// menu it references and then adds its own OEM and LT flags.
        /// </summary>
        public void GetPropertyBagForSubMenu(IPropertyBag bag)
        {
            bag.AddProperty(
                    this,
                    "Name",
                    LocalAPIResources.GetString("PROP_Name_Name"),
                    typeof(string),
                    Util.PROP_CAT_General,
                    LocalAPIResources.GetString("PROP_Description_PopMenu_Name"),
                    this.Name);

            string localizedName = LocalAPIResources.GetString("NAME_PopMenu");
            string localizedDescDescription = String.Format(
                                LocalAPIResources.GetString("PROP_DESC_Description"),
                                localizedName );
            bag.AddProperty(
                    this,
                    "Description",
                    LocalAPIResources.GetString("PROP_Name_Description"),
                    typeof(string),
                    Util.PROP_CAT_General,
                    localizedDescDescription,
                    this.Description);

            string localizedUIDPropDesc = String.Format(
                                        LocalAPIResources.GetString("PROP_Description_UID"),
                                        localizedName );
            bag.AddProperty(
                    this,
                    "ElementID",
                    LocalAPIResources.GetString("PROP_Name_UID"),
                    typeof(string),
                    Util.PROP_CAT_Advanced,
                    localizedUIDPropDesc,
                    this.ElementID,
                    true);
        }

        /// <summary>
        /// Gives ICustomizationContainer users the menu's child items.
        /// </summary>
        public CustomizationCollection ContainerCollection
        {
            get
            {
                return PopMenuItems;
            }
        }
    }
}
