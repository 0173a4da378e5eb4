/*
 * Wraps ribbon content objects so their settings can be read, changed and listed in a property bag
 * for editing. Each wrapper casts the content object it inherits from CUIRibbonElement to one
 * ribbon type, and its properties read and write straight through to that object. The Name,
 * DisplayText and Description setters call UpdateRevision only when the value actually changes.
 * FillPropertyBag publishes current values with localized labels, categories, editors and
 * converters, and derived overrides that call base first put the inherited entries ahead of their
 * own. Command buttons also hold a Macro, found in the menu group by the button's macro id, and
 * image changes on it raise ImageUpdated.
 */
using System;
using System.Collections.Specialized;
using System.Text;
using System.Windows;
using System.ComponentModel;

namespace Autodesk.AutoCAD.Customization
{
    /// <summary>
    /// Every member reaches the panel through RibbonPanelSource, so the wrapped content object must
    /// be a RibbonPanelSource. Otherwise the as-cast gives null and each member access throws.
    /// </summary>
    public class CUIRibbonPanelSource : CUIRibbonElement
    {
        public CUIRibbonPanelSource(DependencyObject ribbonContentObj, MenuGroup menuGroup)
            : base(ribbonContentObj, menuGroup)
        {
        }

        /// <summary>
        /// The as-cast yields null rather than throwing when the content object is some other
        /// ribbon type.
        /// </summary>
        public Autodesk.Windows.RibbonPanelSource RibbonPanelSource
        {
            get { return RibbonContentObject as Autodesk.Windows.RibbonPanelSource; }
        }

        /// <summary>
        /// The editable display text is the panel's Title, which is kept apart from its Name.
        /// </summary>
        public string DisplayText
        {
            get { return RibbonPanelSource.Title; }
            
            set
            {
                // The blank check runs before the equality test, so an empty value is rejected
                // even when the title is already empty.
                if (Util.IsEmpty(value))
                {
                    string strError = string.Format(LocalAPIResources.GetString("ERROR_value_cannot_be_blank"), "Name");
                    throw new ArgumentOutOfRangeException("Name", strError);
                }

                // Comparing first keeps a same-value assignment from touching the title or bumping
                // the revision: setting "Home" on a panel titled "Home" does nothing.
                if (DisplayText != value)
                {
                    RibbonPanelSource.Title = value;
                    UpdateRevision();
                }
            }
        }

        public string Name
        {
            get
            {
                // Name of the Workspace element is null
                if(RibbonPanelSource.Name != null)
                    return RibbonPanelSource.Name; 
                return null;
            }

            // An element whose underlying Name is null ignores every assignment and returns before
            // the blank check, so even an empty value passes there without an exception.
            set
            {
                // Name of the Workspace element is null
                 if (RibbonPanelSource.Name == null) return; 

                if (Util.IsEmpty(value))
                {
                    string strError = string.Format(LocalAPIResources.GetString("ERROR_value_cannot_be_blank"), "Name");
                    throw new ArgumentOutOfRangeException("Name", strError);
                }

                // The comparison uses the getter, which at this point returns the non-null
                // underlying name.
                if (Name != value)
                {
                    RibbonPanelSource.Name = value;
                    UpdateRevision();
                }
            }
        }

        /// <summary>
        /// No blank check here, so null and empty descriptions are accepted, and any real change
        /// bumps the revision.
        /// </summary>
        public string Description
        {
            get {
                return RibbonPanelSource.Description;
            }
            
            set
            {
                if (Description != value)
                {
                    RibbonPanelSource.Description = value;
                    UpdateRevision();
                }
            }
        }

        /// <summary>
        /// The alias text is written through only when it differs, and this setter does not call
        /// UpdateRevision.
        /// </summary>
        public string Aliases
        {
            get { return RibbonPanelSource.Alias; }
            
            set 
            {
                if (Aliases != value)
                    RibbonPanelSource.Alias = value;
            }
        }

        /// <summary>
        /// The number of rows is read live from the panel's row collection on each access, so it
        /// reflects rows added or removed since the last read.
        /// </summary>
        private int Rows
        {
            get 
            {
                Autodesk.Windows.RibbonRowCollection wRowCollection = RibbonPanelSource.Rows;
                return wRowCollection.Count;
            }
        }
        
        //
        //  Overrides
        // 
        public override void FillPropertyBag(IPropertyBag bag)
        {
            // The property name strings passed here match this class's property names. Each call
            // passes a snapshot of the current value, taken when the bag is filled.
            bag.AddProperty(this, "Name", LocalAPIResources.GetString("PROP_Name_Name"), typeof(string), Util.PROP_CAT_General, LocalAPIResources.GetString("PROP_Description_RibbonPanelSource_Name"), Name);
            bag.AddProperty(this, "DisplayText", LocalAPIResources.GetString("PROP_Name_DisplayText"), typeof(string), Util.PROP_CAT_General, LocalAPIResources.GetString("PROP_Description_DisplayText"), DisplayText);
        
            string strRibbon = LocalAPIResources.GetString("NAME_Ribbon");
            // The localized ribbon noun is inserted into a description template. The same noun is
            // reused below with the aliases and UID templates.
            string strDescrip = string.Format(LocalAPIResources.GetString("PROP_DESC_Description"), strRibbon);
            bag.AddProperty(this, "Description", LocalAPIResources.GetString("PROP_Name_Description"), typeof(string), Util.PROP_CAT_General, strDescrip, Description);

            // Rows is private, but its count still reaches the bag because the value is passed
            // directly rather than read back through the property.
            bag.AddProperty(this, "Rows", LocalAPIResources.GetString("PROP_Name_Rows"), typeof(int), Util.PROP_CAT_Appearance, LocalAPIResources.GetString("PROP_DESC_RowsOfPanel"), Rows, true);

            strDescrip = string.Format(LocalAPIResources.GetString("PROP_Description_Aliases"), strRibbon);
            // Aliases gets the long-string editor and no type converter, so the bag edits it as
            // raw text.
            bag.AddProperty(this, "Aliases", LocalAPIResources.GetString("PROP_Name_Aliases"), typeof(string), Util.PROP_CAT_Advanced, strDescrip, Aliases, "Autodesk.AutoCAD.Customization.LongStringEditor", PropertyConverters.NOCONVERTER);
            strDescrip = string.Format(LocalAPIResources.GetString("PROP_Description_UID"), strRibbon);
            // The element id shown comes straight from the panel's Id.
            bag.AddProperty(this, "ElementID", LocalAPIResources.GetString("PROP_Name_UID"), typeof(string), Util.PROP_CAT_Advanced, strDescrip, RibbonPanelSource.Id, true);
        }
    }

    /// <summary>
    /// Wraps a RibbonRow. Its Name maps onto the row's Title, and as with the panel, every member
    /// assumes the content object really is a RibbonRow.
    /// </summary>
    public class CUIRibbonRow : CUIRibbonElement
    {
        public CUIRibbonRow(DependencyObject ribbonContentObj, MenuGroup menuGroup)
            : base(ribbonContentObj, menuGroup)
        {
        }

        public Autodesk.Windows.RibbonRow RibbonRow
        {
            get { return RibbonContentObject as Autodesk.Windows.RibbonRow; }
        }

        public string Name
        {
            get
            {
                return RibbonRow.Title;
            }

            set
            {
                // Blank names are rejected before any comparison, so the row title can never be
                // set to empty through this property.
                if (Util.IsEmpty(value))
                {
                    string strError = string.Format(LocalAPIResources.GetString("ERROR_value_cannot_be_blank"), "Name");
                    throw new ArgumentOutOfRangeException("Name", strError);
                }

                if (Name != value)
                {
                    RibbonRow.Title = value;
                    UpdateRevision();
                }
            }
        }

        public string Description
        {
            get
            {
                return RibbonRow.Description;
            }

            set
            {
                if (Description != value)
                {
                    RibbonRow.Description = value;
                    UpdateRevision();
                }
            }
        }

        public override void FillPropertyBag(IPropertyBag bag)
        {
            // Unlike the panel source's Name, the row's Name entry passes a trailing true, the
            // same flag given to the ElementID entries.
            bag.AddProperty(this, "Name", LocalAPIResources.GetString("PROP_Name_Name"), typeof(string), Util.PROP_CAT_General, LocalAPIResources.GetString("PROP_Description_RibbonRow_Name"), Name, true);

            string strRibbon = LocalAPIResources.GetString("NAME_Ribbon");
            string strDescrip = string.Format(LocalAPIResources.GetString("PROP_DESC_Description"), strRibbon);
            bag.AddProperty(this, "Description", LocalAPIResources.GetString("PROP_Name_Description"), typeof(string), Util.PROP_CAT_General, strDescrip, Description);
            strDescrip = string.Format(LocalAPIResources.GetString("PROP_Description_UID"), strRibbon);
            bag.AddProperty(this, "ElementID", LocalAPIResources.GetString("PROP_Name_UID"), typeof(string), Util.PROP_CAT_Advanced, strDescrip, RibbonRow.Id, true);
        }
    }

    // The Separator item in Ribbon Panel [no user input]
    public class CUIRibbonPanelSeparator : CUIRibbonElement
    {
        /// <summary>
        /// Adds nothing to CUIRibbonElement, so a separator has only what the base class provides.
        /// </summary>
        public CUIRibbonPanelSeparator(DependencyObject ribbonContentObj, MenuGroup menuGroup)
            : base(ribbonContentObj, menuGroup)
        {
        }
    }

    //
    //  Super class of all ribbon tems. No CLI user input here
    //
    public class CUIRibbonItem : CUIRibbonElement 
    {
        /// <summary>
        /// Base for ribbon items. It gives derived classes the RibbonItem cast, while the content
        /// object itself stays with the base class.
        /// </summary>
        public CUIRibbonItem(DependencyObject ribbonContentObj, MenuGroup menuGroup)
            :base(ribbonContentObj, menuGroup)
        {
        }

        public Autodesk.Windows.RibbonItem RibbonItem
        {
            get { return RibbonContentObject as Autodesk.Windows.RibbonItem; }
        }

        /// <summary>
        /// Empty override: item types that do not override it publish no properties. Derived
        /// classes that call base get nothing from this level.
        /// </summary>
        public override void FillPropertyBag(IPropertyBag bag)
        {
        }
    }

    //
    //  Super class of the get Image item in Ribbon Panel [no user input]
    //
    public class CUIRibbonSourceItemContainer : CUIRibbonItem 
    {
        /// <summary>
        /// Item whose button settings live on a separate source item rather than on the wrapped
        /// item itself.
        /// </summary>
        public CUIRibbonSourceItemContainer(DependencyObject ribbonContentObj, MenuGroup menuGroup)
            :base(ribbonContentObj, menuGroup)
        {
        }

        /// <summary>
        /// Reading this property can change state: when the item has no source item yet, one is
        /// created first. The result is returned only if it is a RibbonButton; otherwise the getter
        /// gives null.
        /// </summary>
        public Autodesk.Windows.RibbonButton RibbonButton
        {
            get 
            {
                if (RibbonItem.SourceItem == null)
                    RibbonItem.CreateSourceItem();

                // The type test already rules out null, so the first half of the condition never
                // changes the result.
                if(RibbonItem.SourceItem != null && RibbonItem.SourceItem is Autodesk.Windows.RibbonButton)
                    return (Autodesk.Windows.RibbonButton)RibbonItem.SourceItem;

                return null; 
            }
        }

        /// <summary>
        /// Size and ShowLabel act on the container item itself, not on its source button, so they
        /// work even when no source button exists.
        /// </summary>
        public Autodesk.Windows.RibbonItemSize Size
        {
            get { return RibbonItem.Size; }

            set { RibbonItem.Size = value; }
        }

        public bool ShowLabel
        {
            get { return RibbonItem.ShowText; }

            set { RibbonItem.ShowText = value; }
        }

        public System.Windows.Controls.Orientation Orientation
        {
            // Orientation is kept on the source button through RibbonButton's static accessors.
            // Horizontal is reported when there is no source button. Each read of RibbonButton
            // here can trigger the lazy source-item creation.
            get 
            {
                if (RibbonButton != null)
                    return Autodesk.Windows.RibbonButton.GetOrientation(RibbonButton);

                return System.Windows.Controls.Orientation.Horizontal;
            }

            set 
            {
                // Without a source button the new orientation is dropped silently, with no
                // exception.
                if (RibbonButton == null) return;
                Autodesk.Windows.RibbonButton.SetOrientation(RibbonButton, value);
            }
        }

        //
        // Overrides
        // 
        public override void FillPropertyBag(IPropertyBag bag)
        {
            // Orientation is listed only when a source button exists, while Size and ShowLabel are
            // always listed.
            if(RibbonButton != null)
                bag.AddProperty(this, "Orientation", LocalAPIResources.GetString("PROP_Name_Orientation"), typeof(System.Windows.Controls.Orientation), Util.PROP_CAT_Appearance, LocalAPIResources.GetString("PROP_DESC_Orientation"), Orientation, "", PropertyConverters.OrientationConverter);
            bag.AddProperty(this, "Size", LocalAPIResources.GetString("PROP_Name_Size"), typeof(Autodesk.Windows.RibbonItemSize), Util.PROP_CAT_Appearance, LocalAPIResources.GetString("PROP_DESC_Size"), Size, "", PropertyConverters.SizeConverter);
            bag.AddProperty(this, "ShowLabel", LocalAPIResources.GetString("PROP_Name_ShowLabel"), typeof(bool), Util.PROP_CAT_Appearance, LocalAPIResources.GetString("PROP_DESC_ShowLabel"), ShowLabel, "", PropertyConverters.LocalizedBooleanConverter);
        }
    }

    //
    //  Super class of all buttons in Ribbon Panel
    //
    public class CUIRibbonButton : CUIRibbonItem 
    {
        public CUIRibbonButton(DependencyObject ribbonContentObj, MenuGroup menuGroup)
            :base(ribbonContentObj, menuGroup)
        {
        }

        /// <summary>
        /// Unlike the container's property of the same name, this casts the wrapped content object
        /// itself to RibbonButton, with no source item and no lazy creation.
        /// </summary>
        public Autodesk.Windows.RibbonButton RibbonButton
        {
            get { return RibbonContentObject as Autodesk.Windows.RibbonButton; }
        }

        public Autodesk.Windows.RibbonItemSize Size
        {
            // When the content object is not a RibbonButton, the getter reports Standard instead
            // of throwing.
            get
            {
                if (RibbonButton != null)
                    return RibbonButton.Size;
                
                // Default Size
                return Autodesk.Windows.RibbonItemSize.Standard;
            }

            set 
            {
                // The setter has no null guard, so it needs the content object to be a
                // RibbonButton.
                RibbonButton.Size = value;
            }
        }

        public bool ShowLabel
        {
            // Reads as false when the content object is not a button. The setter, like Size's,
            // assumes a button is present.
            get { return RibbonButton != null && RibbonButton.ShowText; }

            set { RibbonButton.ShowText = value; }
        }

        public System.Windows.Controls.Orientation Orientation
        {
            // Defaults to Horizontal when there is no button, matching the container class's
            // fallback.
            get 
            {
                if (RibbonButton != null)
                    return RibbonButton.Orientation;

                return System.Windows.Controls.Orientation.Horizontal;
            }

            set { RibbonButton.Orientation = value; }
        }

        //
        // Overrides
        //
        public override void FillPropertyBag(IPropertyBag bag)
        {
            // Does not call CUIRibbonItem's empty override. Derived buttons call this one first,
            // so the element id, orientation, size and label entries come before their own.
            string strRibbon = LocalAPIResources.GetString("NAME_Ribbon");
            string strDescrip = string.Format(LocalAPIResources.GetString("PROP_Description_UID"), strRibbon);
            bag.AddProperty(this, "ElementID", LocalAPIResources.GetString("PROP_Name_UID"), typeof(string), Util.PROP_CAT_Advanced, strDescrip, ElementID, true);
            
            bag.AddProperty(this, "Orientation", LocalAPIResources.GetString("PROP_Name_Orientation"), typeof(System.Windows.Controls.Orientation), Util.PROP_CAT_Appearance, LocalAPIResources.GetString("PROP_DESC_Orientation"), Orientation, "", PropertyConverters.OrientationConverter);
            bag.AddProperty(this, "Size", LocalAPIResources.GetString("PROP_Name_Size"),typeof(Autodesk.Windows.RibbonItemSize), Util.PROP_CAT_Appearance, LocalAPIResources.GetString("PROP_DESC_Size"), Size, "", PropertyConverters.SizeConverter);
            bag.AddProperty(this, "ShowLabel", LocalAPIResources.GetString("PROP_Name_ShowLabel"), typeof(bool), Util.PROP_CAT_Appearance, LocalAPIResources.GetString("PROP_DESC_ShowLabel"), ShowLabel, "", PropertyConverters.LocalizedBooleanConverter);
        }

        /// <summary>
        /// Raised by derived classes after an image reference has been replaced. The arguments
        /// carry the old and new image and the macro they belong to.
        /// </summary>
        public event ImageUpdatedEventHandler ImageUpdated;
        protected void FireImageUpdated(string oldImage, string newImage, Macro macro)
        {
            // The null check skips the raise when nobody has subscribed.
            if(ImageUpdated != null)
                ImageUpdated(this, new ImageUpdatedEventArgs(oldImage, newImage, macro));
        }
    }

    // Ribbon Panel Button item
    public class CUIRibbonCommandButton : CUIRibbonButton, IImageContainer 
    {
        /// <summary>
        /// The macro behind the command-related properties. When it is null, the macro-backed
        /// getters return null and their setters return without doing anything.
        /// </summary>
        private Macro m_Macro;
        
        /// <summary>
        /// Chains to the two-argument constructor first, which looks the macro up by id. A non-null
        /// macro passed here then replaces that result, and a null one keeps the looked-up macro
        /// (possibly null).
        /// </summary>
        public CUIRibbonCommandButton(DependencyObject ribbonContentObj, MenuGroup menuGroup, Macro macro)
            : this(ribbonContentObj, menuGroup)
        {
            if (macro != null)
            {
                m_Macro = macro;
            }
        }

        public CUIRibbonCommandButton(DependencyObject ribbonContentObj, MenuGroup menuGroup)
            : base(ribbonContentObj, menuGroup)
        {
            var  commandBtn = ribbonContentObj as Autodesk.AutoCAD.Ribbon.RibbonCommandButton;
            // set the SerializeImage to false to avoid writing out the btnImage to CUI 
            // When the button is being saved
            if (commandBtn != null)
            {
                commandBtn.SerializeImage = false;
            }

            // The lookup goes through the RibbonCommandButton cast and the menu group's macro
            // groups. Both must be non-null here, or construction throws before m_Macro is set.
            MenuMacro menuMacro = menuGroup.MacroGroups.FindMenuMacro(RibbonCommandButton.MenuMacroId);
            if (menuMacro != null)
            {
                m_Macro = menuMacro.macro;
            }
            else
            {
                // A macro id with no matching menu macro leaves the button without a macro, which
                // turns the macro-backed properties into no-ops.
                m_Macro = null;
            }
        }

        public Autodesk.AutoCAD.Ribbon.RibbonCommandButton RibbonCommandButton
        {
            get { return RibbonContentObject as Autodesk.AutoCAD.Ribbon.RibbonCommandButton; }
        }

        /// <summary>
        /// The button's name is the item's Text, the label shown on the ribbon, not the item's Name
        /// property.
        /// </summary>
        public string Name
        {
            get
            {
                return RibbonItem.Text;
            }

            set
            {
                if (Util.IsEmpty(value))
                {
                    string strError = string.Format(LocalAPIResources.GetString("ERROR_value_cannot_be_blank"), "Name");
                    throw new ArgumentOutOfRangeException("Name", strError);
                }
                
                if (Name != value)
                {
                    RibbonItem.Text = value; 
                    UpdateRevision();
                }
            }
        }

        public string Description
        {
            get
            {
                return RibbonItem.Description;
            }

            set
            {
                if (Description != value)
                {
                    RibbonItem.Description = value;
                    UpdateRevision();
                }
            }
        }

        public Macro Macro
        {
            // Replacing the macro here raises no ImageUpdated and does not bump the revision.
            get { return m_Macro; }
            set { m_Macro = value; }
        }

        public string MacroID
        {
            // This is the same id the constructor used to look up the macro.
            get
            {
                if (RibbonCommandButton.MenuMacroId != null)
                    return RibbonCommandButton.MenuMacroId;

                return null;
            }
        }

        public string MacroCommand
        {
            get
            {
                // Macro could be null
                if (m_Macro != null)
                    return m_Macro.Command;

                return null;
            }

            // The equality test goes through the getter. Because m_Macro is non-null by then, it
            // compares against the macro's current command.
            set
            {
                if (m_Macro == null)
                    return; 

                if (value != MacroCommand)
                    m_Macro.Command = value;
            }
        }

        public string CommandName
        {
            get
            {
                // Macro could be null
                if (m_Macro != null)
                    return m_Macro.Name;

                return null;
            }

            set
            {
                if (m_Macro == null)
                    return; 

                if (value != CommandName)
                    m_Macro.Name = value;
            }
        }

        /// <summary>
        /// The tooltip command name is kept as the macro's CLICommand.
        /// </summary>
        public string ToolTipCmdName
        {
            get
            {
                // Macro could be null
                if (m_Macro != null)
                    return m_Macro.CLICommand;

                return null;
            }

            set
            {
                if (m_Macro == null)
                    return; 

                if (value != ToolTipCmdName)
                    m_Macro.CLICommand = value;
            }
        }

        public string ExtendedHelpFile
        {
            get
            {
                // Macro could be null
                if (m_Macro != null)
                    return m_Macro.ToolTip.ExtendedHelpFile;

                return null;
            }

            // Writing goes through the macro's ToolTip, so that tooltip object must exist whenever
            // a macro is present.
            set
            {
                if (m_Macro == null)
                    return; 

                if (value != ExtendedHelpFile)
                    m_Macro.ToolTip.ExtendedHelpFile = value;
            }
        }

        public StringCollection Tags
        {
            get
            {
                // Macro could be null
                if (m_Macro != null)
                    return m_Macro.Tags;

                return null;
            }

            set
            {
                if (m_Macro == null)
                    return;

                // StringCollection does not overload the inequality operator, so this is a
                // reference comparison. A different collection with the same tags is still
                // assigned.
                if (value != Tags)
                    m_Macro.Tags = value;
            }
        }

        public string LargeImage
        {
            get
            {
                // Macro could be null
                if (m_Macro != null)
                    return m_Macro.LargeImage;

                return null;
            }

            // Unlike the text setters, this setter has no equality test, so ImageUpdated is raised
            // on every assignment.
            set
            {
                if (m_Macro == null)
                    return;

                // The old value is captured before the write so subscribers see both, for example
                // old "a.bmp" and new "b.bmp".
                string oldImage = m_Macro.LargeImage;
                m_Macro.LargeImage = value; 
                FireImageUpdated(oldImage, value, m_Macro);
            }
        }

        public string SmallImage
        {
            get
            {
                // Macro could be null
                if (m_Macro != null)
                    return m_Macro.SmallImage;

                return null;
            }

            // Same pattern as LargeImage: the old image is recorded, the macro is updated, and
            // ImageUpdated is raised even when the value is unchanged.
            set
            {
                if (m_Macro == null)
                    return;

                string oldImage = m_Macro.SmallImage;

                m_Macro.SmallImage = value;
                FireImageUpdated(oldImage, value, m_Macro);
            }
        }

        // Overrides
        public override void FillPropertyBag(IPropertyBag bag)
        {
            // The base call adds element id, orientation, size and label first. The entries below
            // then place Name under the display-name category and the macro-related settings under
            // the macro category.
            base.FillPropertyBag(bag);

            bag.AddProperty(this, "Name", LocalAPIResources.GetString("PROP_Name_Name"), typeof(string), Util.PROP_CAT_Display_Name, LocalAPIResources.GetString("PROP_Description_MenuItem_Name"), Name);
            bag.AddProperty(this, "CommandName", LocalAPIResources.GetString("PROP_Name_CommandName"), typeof(string), Util.PROP_CAT_Macro, LocalAPIResources.GetString("PROP_Description_Macro_Name"), CommandName);
            string strDescrip = string.Format(LocalAPIResources.GetString("PROP_DESC_Description"), LocalAPIResources.GetString("NAME_MenuItem"));
            // Description and MacroCommand pass CustomizationSection.ReadOnly as their last
            // argument, so the section's state is read here each time the bag is filled.
            bag.AddProperty(this, "Description", LocalAPIResources.GetString("PROP_Name_Description"), typeof(string), Util.PROP_CAT_Macro, strDescrip, Description, CustomizationSection.ReadOnly);
            bag.AddProperty(this, "ExtendedHelpFile", LocalAPIResources.GetString("PROP_Name_ToolTip_ExtHelp"), typeof(string), Util.PROP_CAT_Macro, LocalAPIResources.GetString("PROP_Description_ToolTip_ExtHelp"), ExtendedHelpFile, "Autodesk.AutoCAD.Customization.ExtendedHelpFileEditor", PropertyConverters.DefaultGroupConverter);
            bag.AddProperty(this, "ToolTipCmdName", LocalAPIResources.GetString("PROP_Name_ToolTip_CLICommand"), typeof(string), Util.PROP_CAT_Macro, LocalAPIResources.GetString("PROP_Description_ToolTip_CLIName"), ToolTipCmdName);
            bag.AddProperty(this, "MacroCommand", LocalAPIResources.GetString("PROP_Name_Macro"), typeof(string), Util.PROP_CAT_Macro, LocalAPIResources.GetString("PROP_Description_Macro"), MacroCommand, "Autodesk.AutoCAD.Customization.LongStringEditor", PropertyConverters.NOCONVERTER, CustomizationSection.ReadOnly);
            // Tags is registered with the Macro as its owner object instead of this button, unlike
            // every other entry here.
            bag.AddProperty(this.Macro, "Tags", LocalAPIResources.GetString("PROP_Name_Tags"), typeof(StringCollection), Util.PROP_CAT_Macro, LocalAPIResources.GetString("PROP_Description_Tags"), Tags, "Autodesk.AutoCAD.Customization.TagsEditor", PropertyConverters.StringCollectionConverter);
            bag.AddProperty(this, "SmallImage", LocalAPIResources.GetString("PROP_Name_Small_image"), typeof(string), LocalAPIResources.GetString("PROP_Category_Small_image"), LocalAPIResources.GetString("PROP_Description_Small_image"), SmallImage, "Autodesk.AutoCAD.Customization.ImageFileNameEditor", PropertyConverters.NOCONVERTER);
            bag.AddProperty(this, "LargeImage", LocalAPIResources.GetString("PROP_Name_Large_image"), typeof(string), LocalAPIResources.GetString("PROP_Category_Large_image"), LocalAPIResources.GetString("PROP_Description_Large_image"), LargeImage, "Autodesk.AutoCAD.Customization.ImageFileNameEditor", PropertyConverters.NOCONVERTER);
        }
    }

    //
    //  Ribbon Panel DropdownButton item
    //
    public class CUIRibbonDropDownButton : CUIRibbonButton 
    {
        /// <summary>
        /// Runs after the base constructors. When the content is a drop-down button, its current
        /// resource ids are read and written back through the image setters below. Otherwise the
        /// localized "none" text is assigned to both images.
        /// </summary>
        public CUIRibbonDropDownButton(DependencyObject ribbonContentObj, MenuGroup menuGroup)
            : base(ribbonContentObj, menuGroup)
        {
            if (RibbonDropDownButton != null)
            {
                SmallImage = Autodesk.AutoCAD.Ribbon.ResourceImage.GetImageResourceId(RibbonDropDownButton);
                LargeImage = Autodesk.AutoCAD.Ribbon.ResourceImage.GetLargeImageResourceId(RibbonDropDownButton);
            }
            else
            {
                SmallImage = LocalAPIResources.GetString("TV_None");
                LargeImage = LocalAPIResources.GetString("TV_None");
            }
        }

        /// <summary>
        /// Null when the content object is not a RibbonDropDownButton. Most members below
        /// dereference it without a check.
        /// </summary>
        public Autodesk.Windows.RibbonDropDownButton RibbonDropDownButton
        {
            get { return RibbonContentObject as Autodesk.Windows.RibbonDropDownButton; }
        }

        public string Name
        {
            get
            {
                // As with command buttons, the name is the item's displayed Text.
                return RibbonItem.Text;
            }

            set
            {
                if (Util.IsEmpty(value))
                {
                    string strError = string.Format(LocalAPIResources.GetString("ERROR_value_cannot_be_blank"), "Name");
                    throw new ArgumentOutOfRangeException("Name", strError);
                }

                if (Name != value)
                {
                    RibbonItem.Text = value;
                    UpdateRevision();
                }
            }
        }

        public string Description
        {
            get
            {
                return RibbonItem.Description;
            }

            set
            {
                if (Description != value)
                {
                    RibbonItem.Description = value;
                    UpdateRevision();
                }
            }
        }

        public string FlyoutStyle
        {
            get
            {
                // Maps the list style to a localized label. Descriptive, Gallery and IconText each
                // have their own label, and every other style, Icon included, reads as the Icon
                // label.
                if (RibbonDropDownButton.ListStyle == Autodesk.Windows.RibbonDropDownListStyle.Descriptive)
                {
                    return LocalAPIResources.GetString("FlyoutStyle_Desc");
                }
                else if (RibbonDropDownButton.ListStyle == Autodesk.Windows.RibbonDropDownListStyle.Gallery)
                {
                    return LocalAPIResources.GetString("FlyoutStyle_Gallery");
                }
                else if (RibbonDropDownButton.ListStyle == Autodesk.Windows.RibbonDropDownListStyle.IconText)
                {
                    return LocalAPIResources.GetString("FlyoutStyle_IconAndText");
                }

                return LocalAPIResources.GetString("FlyoutStyle_Icon");
            }

            set
            {
                // The incoming text is matched against the same localized labels the getter
                // returns, so a getter value always round-trips. Any unmatched text, such as a
                // misspelled label, sets the Icon style.
                if (value == LocalAPIResources.GetString("FlyoutStyle_Desc"))
                {
                    RibbonDropDownButton.ListStyle = Autodesk.Windows.RibbonDropDownListStyle.Descriptive;
                }
                else if (value == LocalAPIResources.GetString("FlyoutStyle_Gallery"))
                {
                    RibbonDropDownButton.ListStyle = Autodesk.Windows.RibbonDropDownListStyle.Gallery;
                }
                else if (value == LocalAPIResources.GetString("FlyoutStyle_IconAndText"))
                {
                    RibbonDropDownButton.ListStyle = Autodesk.Windows.RibbonDropDownListStyle.IconText;
                }
                else
                {
                    RibbonDropDownButton.ListStyle = Autodesk.Windows.RibbonDropDownListStyle.Icon;
                }
            }
        }

        public string ButtonStyle
        {
            get 
            {
                // Only ExecuteCurrent reads as the Execute label, and every other button style
                // reads as Expand.
                if (RibbonDropDownButton.ButtonStyle == Autodesk.Windows.RibbonDropDownButtonStyle.ExecuteCurrent)
                {
                    return LocalAPIResources.GetString("ButtonStyle_Execute");
                }

                return LocalAPIResources.GetString("ButtonStyle_Expand");
            }

            set
            {
                // Any text other than the localized Execute label sets Expand, so an unknown value
                // is not rejected.
                if (value == LocalAPIResources.GetString("ButtonStyle_Execute"))
                {
                    RibbonDropDownButton.ButtonStyle = Autodesk.Windows.RibbonDropDownButtonStyle.ExecuteCurrent;
                }
                else
                {
                    RibbonDropDownButton.ButtonStyle = Autodesk.Windows.RibbonDropDownButtonStyle.Expand;
                }
            }
        }

        // The large and small images in RibbonButton are not used. We use the images
        // in the RibbonDropDownButton
        public string LargeImage
        {
            get
            {
                // The images are stored as resource ids on the drop-down button through
                // ResourceImage's static accessors, not on a macro, so changing them raises no
                // ImageUpdated.
                return Autodesk.AutoCAD.Ribbon.ResourceImage.GetLargeImageResourceId(RibbonDropDownButton);
            }

            set
            {
                Autodesk.AutoCAD.Ribbon.ResourceImage.SetLargeImageResourceId(RibbonDropDownButton, value);
            }
        }

        public string SmallImage
        {
            get
            {
                return Autodesk.AutoCAD.Ribbon.ResourceImage.GetImageResourceId(RibbonDropDownButton);
            }

            set
            {
                Autodesk.AutoCAD.Ribbon.ResourceImage.SetImageResourceId(RibbonDropDownButton, value);
            }
        }

        public bool UseRecentCommand
        {
            // The flag is the inverse of IsSynchronizedWithCurrentItem: a button synchronized with
            // its current item reads as false.
            get
            {
                return !RibbonDropDownButton.IsSynchronizedWithCurrentItem;
            }

            set
            {
                // UI elements and the CUI file are reversed
                RibbonDropDownButton.IsSynchronizedWithCurrentItem = !value;
            }
        }

        /// <summary>
        /// The base call lists the element id and the shared appearance entries before the
        /// drop-down specific ones.
        /// </summary>
        public override void FillPropertyBag(IPropertyBag bag)
        {
            base.FillPropertyBag(bag);

            // The trailing flag for Name is true only outside the build environment and when the
            // element has no user modifications. In all other cases it is false.
            bag.AddProperty(this, "Name", LocalAPIResources.GetString("PROP_Name_Name"), typeof(string), Util.PROP_CAT_General, LocalAPIResources.GetString("PROP_Description_RibbonItem_Name"), Name, (Autodesk.AutoCAD.Customization.CustomizationSection.IsBldEnv() == false && UserModified() == false));
            string strRibbon = LocalAPIResources.GetString("NAME_Ribbon");
            string strDescrip = string.Format(LocalAPIResources.GetString("PROP_DESC_Description"), strRibbon);
            bag.AddProperty(this, "Description", LocalAPIResources.GetString("PROP_Name_Description"), typeof(string), Util.PROP_CAT_General, strDescrip, Description);
            // ButtonStyle and FlyoutStyle are published as their localized strings, each paired
            // with its own converter, so the values offered match what the setters above accept.
            bag.AddProperty(this, "ButtonStyle", LocalAPIResources.GetString("PROP_Name_ButtonStyle"), typeof(string), Util.PROP_CAT_Appearance, LocalAPIResources.GetString("PROP_DESC_ButtonStyle"), ButtonStyle, "", PropertyConverters.ButtonStyleConverter);
            bag.AddProperty(this, "UseRecentCommand", LocalAPIResources.GetString("PROP_Name_UseRecentCommand"), typeof(bool), Util.PROP_CAT_Appearance, LocalAPIResources.GetString("PROP_DESC_UseRecentCommand"), UseRecentCommand, "", PropertyConverters.LocalizedBooleanConverter);
            bag.AddProperty(this, "FlyoutStyle", LocalAPIResources.GetString("PROP_Name_FlyoutStyle"), typeof(string), Util.PROP_CAT_Appearance, LocalAPIResources.GetString("PROP_DESC_FlyoutStyle"), FlyoutStyle, "", PropertyConverters.FlyoutStyleConverter);
            bag.AddProperty(this, "SmallImage", LocalAPIResources.GetString("PROP_Name_Small_image"), typeof(string), LocalAPIResources.GetString("PROP_Category_Small_image"), LocalAPIResources.GetString("PROP_Description_Small_image"), SmallImage, "Autodesk.AutoCAD.Customization.ImageFileNameEditor", PropertyConverters.NOCONVERTER);
            bag.AddProperty(this, "LargeImage", LocalAPIResources.GetString("PROP_Name_Large_image"), typeof(string), LocalAPIResources.GetString("PROP_Category_Large_image"), LocalAPIResources.GetString("PROP_Description_Large_image"), LargeImage, "Autodesk.AutoCAD.Customization.ImageFileNameEditor", PropertyConverters.NOCONVERTER);
        }
    }

    // Panel Control
    public class CUIRibbonControl : CUIRibbonItem 
    {
        /// <summary>
        /// Wraps a hosted ribbon control. Its Name is the item's Name property, not its displayed
        /// Text.
        /// </summary>
        public CUIRibbonControl(DependencyObject ribbonContentObj, MenuGroup menuGroup)
            :base(ribbonContentObj, menuGroup)
        {
        }

        public string Name
        {
            get
            {
                return RibbonItem.Name;
            }

            set
            {
                if (Util.IsEmpty(value))
                {
                    string strError = string.Format(LocalAPIResources.GetString("ERROR_value_cannot_be_blank"), "Name");
                    throw new ArgumentOutOfRangeException("Name", strError);
                }

                if (Name != value)
                {
                    RibbonItem.Name = value;
                    UpdateRevision();
                }
            }
        }

        public virtual string ControlName
        {
            get 
            {
                // The displayed control name comes from the item's metadata and is null when the
                // item has none.
                Autodesk.Windows.RibbonItemMetaData metaData = RibbonItem.GetMetaData();
                if(metaData != null)
                    return metaData.DisplayName;

                return null;
            }
        }

        public override void FillPropertyBag(IPropertyBag bag)
        {
            // Does not call base, so only the name and control entries are listed. The name entry
            // is labeled and described as a menu item.
            bag.AddProperty(this, "Name", LocalAPIResources.GetString("PROP_Name_MenuItem"), typeof(string), Util.PROP_CAT_General, LocalAPIResources.GetString("PROP_DESC_MenuItem"), Name);
            bag.AddProperty(this, "ControlName", LocalAPIResources.GetString("PROP_Name_Control"), typeof(string), Util.PROP_CAT_General, LocalAPIResources.GetString("PROP_Description_Control"), ControlName, "", PropertyConverters.ControlConverter);
        
        }
    }

    /// <summary>
    /// Same as the control wrapper, except the control name is read from a RibbonHwndControl, so
    /// the content object must be of that type.
    /// </summary>
    public class CUIRibbonHwndControl : CUIRibbonControl
    {
        public CUIRibbonHwndControl(DependencyObject ribbonContentObj, MenuGroup menuGroup)
            : base(ribbonContentObj, menuGroup)
        {
        }
        public Autodesk.AutoCAD.Ribbon.RibbonHwndControl RibbonHwndControl
        {
            get { return RibbonContentObject as Autodesk.AutoCAD.Ribbon.RibbonHwndControl; }
        }

        public override string ControlName
        {
            get 
            {
                // Overrides the metadata lookup. A content object of any other type makes this
                // throw, since the cast returns null.
                return RibbonHwndControl.ControlName;
            }
        }

        public override void FillPropertyBag(IPropertyBag bag)
        {
            // Only delegates to base. Virtual dispatch still makes the ControlName entry use this
            // class's override.
            base.FillPropertyBag(bag);
        }
    }
}
