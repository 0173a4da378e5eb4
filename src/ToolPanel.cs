using Autodesk.AutoCAD.Customization.CollectionHelpers;
using System;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using System.Xml;
using System.Xml.Serialization;

namespace Autodesk.AutoCAD.Customization
{
    /// <summary>
    /// A tool panel is stored as a toolbar whose entries form rows split by row-break buttons. It
    /// also keeps the panel collection of its menu group, adding itself there when constructed.
    /// </summary>
    [XmlType()]
    public class ToolPanel : Toolbar, ICustomizationContainer
    {
        //This constructor is just available for Xml Serialization (when instantiating via reflection).
        internal ToolPanel() : base( true )
        {
        }

        public ToolPanel(MenuGroup parent) : this(parent, false)
        {
            //New created Toolpanel gets a default name
        }

        
        public ToolPanel(MenuGroup parent, bool bForFlyout) : base ( true, parent)
        {
            // The loop tries baseName1, baseName2 and so on, and keeps the first name that is free
            // in the panel collection and is not an alias of any panel. With base "Panel" and
            // Panel1 and Panel2 taken, the result is Panel3.
            bool foundUnusedName =  false;
            string nameSelected = null;
            String baseName = bForFlyout ? LocalAPIResources.GetString( "CSTW_DefaultFlyoutName" ): LocalAPIResources.GetString( "CSTW_DefaultTPName" );
            int count = 1;
            while (!foundUnusedName)
            {
                nameSelected = baseName + count.ToString();
                // A name can be free as a panel name yet still clash with an existing alias, so
                // the alias check below can reject it again.
                foundUnusedName = this.Parent.ToolPanels.IsNameFree( nameSelected );
                // some names are reserved and pose a problem otherwise.
                if( foundUnusedName && ( this.Parent.ToolPanels.FindToolPanelWithAlias( nameSelected ) != null ) ) {
                    foundUnusedName = false;
                }
                // The counter moves on after every try, so each pass tests a new suffix and the
                // loop ends once some suffix is unused.
                count++;

                // if neither the name nor any aliases colide with another toolpanel.
            }

            // ConstructorGuts sets the name again and adds it as the first alias, so the new panel
            // takes up that name and later default names skip it.
            this.Name = nameSelected;
            ConstructorGuts( nameSelected, null, null, parent, -1 );
        }

        public ToolPanel(string name, MenuGroup parent) : base (true, parent)
        {
            ConstructorGuts(name, null, null, parent, -1);
        }

        public ToolPanel(string name, string description, string UID, MenuGroup parent) : base (true, parent)
        {
            ConstructorGuts(name, description, UID, parent, -1);
        }

        /// <summary>
        /// Sets the name, description and an optional UID, seeds the aliases with the name, and
        /// then places the panel in the parent's panel list. An index of -1, or any index past the
        /// end, appends instead of inserting.
        /// </summary>
        private void ConstructorGuts(string name, string description, string UID, MenuGroup parent, int index)
        {
            this.Name = name;
            this.Description = description;
            if (UID != null)
                ElementID = UID;

            // Every panel constructed here gets its own name as an alias, so a later alias lookup
            // finds it.
            this.Aliases.Add(name);

            if (index > -1 &&
                index < this.Parent.ToolPanels.Count)
            {
                this.Parent.ToolPanels.Insert(index, this);
            }
            else
                this.Parent.ToolPanels.Add(this);
        }

        public ToolPanel(ToolPanel toolpanelIn, MenuGroup parent, int index)
            : this((Toolbar)toolpanelIn, parent, index) { }

        // Converts a Toolbar into a Toolpanel.  Used when serializing legacy 
        // files and sparsely populated CUI files.
        internal ToolPanel(Toolbar toolbarIn, MenuGroup parent, int index)
            : base(true,  parent)
        {
            this.Name = toolbarIn.Name;
            this.Description = toolbarIn.Description;
            foreach (string alias in toolbarIn.Aliases)
                this.Aliases.Add(alias);

            // ElementID is only assigned when the two differ ignoring case, so an ID that matches
            // except for case is kept as it is.
            if( !Util.IsEqualNoCase( this.ElementID, toolbarIn.ElementID ) )
                this.ElementID = toolbarIn.ElementID;

            // An out-of-range index appends, so a count taken before this insert still works as an
            // "add at end" request.
            if (index > -1 &&
                index < this.Parent.ToolPanels.Count)
            {
                this.Parent.ToolPanels.Insert(index, this);
            }
            else
                this.Parent.ToolPanels.Add(this);
        }
        [XmlIgnore]
        public new MenuGroup Parent
        {         
            get
            {
                return base.Parent;
            }
            set
            {
                base.Parent = value;
            }
        }

        // Replace must be overridden since a CustomizedElement is a toolbar or popmenu,
        // never any of it's children.  Therefore it is reasonable to implement replace
        // here, where I can access the base members.
        // If derived objects should not support replace it is their responsibility to 
        // throw not supported exception within their constructors.
        public override void Replace(CustomizationElement element)
        {
            // Replacing with an element that is not a toolbar or panel throws InvalidCastException,
            // so mixing element kinds fails loudly instead of doing nothing.
            Toolbar tp = element as Toolbar;
            if (tp == null)
                throw new InvalidCastException(LocalAPIResources.GetString("API_Invalid_Type"));

            this.Name = tp.Name;
            this.Description = tp.Description;
            // Replace copies the name, description and ID, and replaces the items by copies of
            // the source's items.
            this.ToolbarItems.Clear();
            foreach (ToolbarItemBase item in tp.ToolbarItems)
                this.ToolbarItems.Clone(item, null);

            if (!Util.IsEqualNoCase(this.ElementID, tp.ElementID))
                this.ElementID = tp.ElementID;

            FireModifiedEvent();
        }

        // This should happen ONLY after all pertinent data has been read from the cui
        internal override void PostProcess(ElementBase tbr)
        {
            // Base processing and the processing of child items run before the alias check below,
            // because that check relies on the parent's panel collection being fully loaded.
            base.PostProcess(tbr);

            foreach (CustomizationElement ce in ToolbarItems)
                ce.PostProcess(this);

            // A panel read without aliases gets one. It keeps its own name when no panel before it
            // has that name, and otherwise takes the collection's next name, so every panel ends up
            // with at least one alias.
            if (this.Aliases.Count <= 0)
            {
                if (this.Name != null && this.Parent.ToolPanels.FindToolPanelWithName(this.Name) == this)
                {
                    this.Aliases.Add(Name);
                }
                else
                {
                    this.Name = this.Parent.ToolPanels.NextName();
                    this.Aliases.Add(Name);
                }
            }

            {
            CustWrap cui = GetCUI();
            // A help string is only migrated into a description that is empty and only when the
            // panel has an ID, so descriptions the user has already set are never overwritten.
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
            // Both translatable strings are registered with the UID table whether or not migration
            // ran.
            this.CustomizationSection.UIDTable.PostProcessXlateString(this.SerializedDescription);
            this.CustomizationSection.UIDTable.PostProcessXlateString(this.SerializedName);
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
            return "TPL" + UserPrefix();
        }


        public override void FillPropertyBag(IPropertyBag bag)
        {

            bag.AddProperty(
                this,
                "Name",
                LocalAPIResources.GetString("PROP_Name_Name"),
                typeof(string),
                Util.PROP_CAT_General,
                LocalAPIResources.GetString( "PROP_DESC_Toolbar_Name" ),
                this.Name,
                !( CustomizationSection.IsBldEnv() || UserModified() )
                );

            string localizedName = LocalAPIResources.GetString("NAME_ToolPanel");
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

            // Rows is shown read only, because its value comes from the row-break buttons and the
            // property has no setter.
            bag.AddProperty(
                this,
                "Rows",
                LocalAPIResources.GetString("PROP_Name_Rows"),
                typeof(int),
                Util.PROP_CAT_Appearance,
                LocalAPIResources.GetString("PROP_Description_Rows"),
                this.Rows,
                "", // Pass the empty string so the default parse/output functions are used on this.
                PropertyConverters.NumberErrorReflector,
                true);
            string localizedAliasDesc = String.Format(
                LocalAPIResources.GetString("PROP_Description_Aliases"),
                localizedName );
            bag.AddProperty(
                this,
                "Aliases",
                LocalAPIResources.GetString("PROP_Name_Aliases"),
                (CustomizationSection.ReadOnly ? typeof(string):typeof(string[])),
                Util.PROP_CAT_Advanced,
                localizedAliasDesc,
                this.Aliases,
                "Autodesk.AutoCAD.Customization.AliasEditor",
                PropertyConverters.StringCollectionConverter);

            string localizedUIDDesc = String.Format(
                                        LocalAPIResources.GetString("PROP_Description_UID"),
                                        localizedName );
            bag.AddProperty(
                this,
                "ElementID",
                LocalAPIResources.GetString("PROP_Name_UID"),
                typeof(string),
                Util.PROP_CAT_Advanced,
                localizedUIDDesc,
                this.ElementID,
                true);

            // The OEM and LT flags are shown only in the build environment.
            if (CustomizationSection.IsAcadBldEnv())
            {
                    bag.AddProperty(
                        this,
                        "OEMSupport",
                        "Supported by OEM",
                        typeof(bool),
                        Util.PROP_CAT_Internal,
                        "Is this ToolPanel available in OEM products?",
                        this.OEMSupport,
                        "",	// Pass the empty string so the default parse/output functions are used on this.
                        PropertyConverters.LocalizedBooleanConverter);

                    bag.AddProperty(
                        this,
                        "LTSupport",
                        "Supported by LT",
                        typeof(bool),
                        Util.PROP_CAT_Internal,
                        "Is this ToolPanel available in AutoCAD LT?",
                        this.LTSupport,
                        "",	// Pass the empty string so the default parse/output functions are used on this.
                        PropertyConverters.LocalizedBooleanConverter);
            }
        }

        #region Helpers for deriving Rows

        /// <summary>
        /// returns the first index of a buttonItems *AFTER ROW BREAK*
        ///  See Toolbar.indexOfRowStart(int row) for a function that includes the break.
        ///  Returns ToolpanelItems.Count() if row is too large.
        /// </summary>
        public int indexOfRowBreak(int row)
        {
            // Past the last row this returns the item count. Otherwise it returns the start of the
            // next row minus one, which is the break item that ends this row.
            if (row >= this.Rows)
                return this.ToolbarItems.Count;
            return this.indexOfRowStart(row + 1) - 1;
        }
        /// <summary>
        /// returns the first index of a buttonItems on row,
        /// viz. the buttonItem after the row break of the previous
        /// row.  Note that rows are numbered 1->n.
        /// Returns ToolpanelItems.Count() if row is too large.
        /// </summary>
        public int indexOfRowStart(int row)
        {
            // Rows are numbered from 1, so row 1 always starts at index 0. Row 0 or a negative row
            // also gives 0, because the loop never runs.
            int curRow = 1;
            int i = 0;
            // Each row-break button passed moves the count on by one row. If items run out first,
            // the item count is returned.
            for (; (curRow < row) && (i < ToolbarItems.Count); i++)
            {
                ToolbarButton tb = ToolbarItems[i] as ToolbarButton;
                if (tb != null && tb.IsRowBreak)
                    curRow++;
            }
            return i;
        }
        /// <summary>
        /// Rows setter shows only getter is avaliable, rows are derived from
        /// a toolpanel's insert with break attribues.
        /// </summary>
        public int Rows
        {
            get
            {
                // The row count is one plus the number of row breaks: three items with one break
                // make two rows, and no items make one row.
                int rows = 1;
                for (int i = 0; i < ToolbarItems.Count; i++)
                {
                    ToolbarButton tb = ToolbarItems[i] as ToolbarButton;
                    if (tb != null && tb.IsRowBreak)
                        rows++;
                }
                return rows;
            }
        }
        #endregion
    }
}
