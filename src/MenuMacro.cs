using System;
using System.Xml.Serialization;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Collections.Specialized;

#pragma warning disable 1591
namespace Autodesk.AutoCAD.Customization
{
    /// <summary>
    /// Represents a group of macros defined in a customization file.
    /// </summary>
    /// <remarks>
    /// <para>
    /// MenuMacros are the end objects in a CUI, and are objects that can be
    /// invoked by the user through buttons/keyboard accelerators/right-click menus(shortcut menus),
    /// etc.The applications defined in macros can be AutoCAD command strings,
    /// script (SCR) files, or LISP (LSP) expressions.
    /// </para>
    /// <para> 
    /// MenuMacros are typically stored in MENUGROUPs, and can be accessed by 
    /// traversing down from the CustomizationSection object. In the customization 
    /// file, the exact location of a MacroGroup is: 
    /// CustomizationSection.MenuGroup.MacroGroup(s).MenuMacro(s). 
    /// Every MenuMacro has a unique UID (per Autodesk product and localization)
    /// across all base and user customization files.
    /// </para>
    /// <para>
    /// In AutoCAD, the macros defined in the acad file(s)
    /// can be accessed by the menu code references, i.e. $M=$< macro-group-name >.$< menu-macro-name >
    /// </para>
    /// </remarks>
    
    [XmlType]
    public class MenuMacro : CustomizationElement
    {
        /// <summary>
        /// A <see cref="MacroCollection"/> that contains the <see cref="Macro"/> definitions of the MenuMacro.
        /// </summary>
        [XmlElement("Macro", typeof(Macro))]
        public MacroCollection Macros;

        /// <summary>
        /// Constructs a default instance.
        /// </summary>
        internal MenuMacro() : base( null )
        {
        }

        public MenuMacro(MacroGroup parent,
                        String    name,
                        String    command, 
                        String    tag) : this( parent,
                                            name,
                                            command, 
                                            tag, 
                                            null, 
                                            MacroType.Any,
                                            null,
                                            null,
                                            null)
        {
        }
        public MenuMacro(MacroGroup parent,
                         String    name,
                         String    command, 
                         String    tag,
                         MacroType macroType) : this( parent,
                                                     name,
                                                     command, 
                                                     tag, 
                                                     null, 
                                                     macroType,
                                                     null,
                                                     null,
                                                     null)
        {
        }
        internal MenuMacro( MacroGroup parent, string name, string command, string tag,
                           string helpStr, MacroType mType, string smlImage, string lgImage, 
                           string labelID ) : base( parent )
        {
            // A null tag leaves ElementID as the base constructor left it.
            if (tag != null)
            {
                this.ElementID = tag;
            }
            // A newly built MenuMacro always starts with exactly one Macro, which holds the given
            // name, command, images and label.
            this.Macros = new MacroCollection();
            Macro newMac = new Macro(name, command, helpStr, mType, 
                smlImage, lgImage, labelID, this);
            Macros.Add( newMac );

            // Registration comes last, after Macros already holds its first Macro, so the group
            // never sees a MenuMacro with an empty list. AddMacro also sets Parent.
            this.Parent.AddMacro( this );
        }
        public MenuMacro( MenuMacro menuMacIn, MacroGroup parent, bool DeepClone ) : base(parent)
        {
            // The identifier goes through the overridden setter, so for a class A parent it is
            // ignored once an identifier already exists, outside the build environment.
            if (this.ElementID != menuMacIn.ElementID)
            {
                this.ElementID = menuMacIn.ElementID;
            }
            this.Macros = new MacroCollection();
            // A deep clone copies every revision. Otherwise only the highest-revision Macro of the
            // source, as picked by the macro property, is copied.
            if (DeepClone)
            {
                foreach (Macro macFrom in menuMacIn.Macros)
                {
                    Macro newMacTo = new Macro( macFrom, this );
                    Macros.Add(newMacTo);
                }
            }
            else
            {
                Macro newMacTo = new Macro( menuMacIn.macro, this );
                Macros.Add( newMacTo );
            }
            // As with the other constructor, the copy joins its group only after its Macros list
            // is filled.
            this.Parent.AddMacro( this );
        }
        private string previous_prvtUID;
        /// <summary>
        /// Gets or sets the Unique ID (UID) of the MenuMacro.
        /// </summary>
        /// <remarks>
        ///<para>
        /// The UID for a MenuMacro is unique across all base and user customization files (for a single product). 
        /// (See <![CDATA[<see cref="CustomizationElement">CustomizationElement]]>) 
        /// </para>
        /// </remarks>
        /// <value>Is either automatically generated or provided at creation.</value>
        [SuppressMessage("Microsoft.Security", "CA2122:DoNotIndirectlyExposeMethodsWithLinkDemands")]
        [SuppressMessage( "Microsoft.Design", "CA1059:MembersShouldNotExposeCertainConcreteTypes" )]
        public override String ElementID
        {
            get
            {
                return base.ElementID;
            }
            set
            {
                // An element whose group is class A keeps its identifier once one is set, outside
                // the build environment. The first assignment, while ElementID is still null,
                // always goes through, so identifiers read from the file still load. The check
                // reads ElementID through this same getter.
                if (this.ElementID != null && // Id comes down from file
                    this.Parent != null &&
                    this.Parent.IsClassA() && 
                    !Autodesk.AutoCAD.Customization.CustomizationSection.IsBldEnv() )
                {
                    return;                // Citizen A are read-only
                }
                // The old identifier is captured before it is overwritten, so the references held
                // by the wrapper can be remapped from the old value to the new one.
                previous_prvtUID = ElementID;
                base.ElementID = value;

                if( this.Parent != null )
                {
                    CustWrap cui = this.GetCUI();
                    // A remap happens only when there was an old identifier and it actually
                    // changed. A first assignment from null never remaps. A null wrapper also
                    // skips the remap, though the section is still marked dirty below.
                    if (previous_prvtUID != null && previous_prvtUID != ElementID && cui != null)
                    {
                        cui.updateMenuMacroUid(previous_prvtUID, ElementID);
                        // Holding the current value here means the next change compares against
                        // this identifier.
                        previous_prvtUID = ElementID;
                    }
                    // This runs for every accepted assignment made while a parent is set, even one
                    // that leaves the value unchanged.
                    this.CustomizationSection.MakeDirty();
                }
            }
        }
        /// <summary>
        /// Retuns the Revision of the MenuMacro.
        /// </summary>
        /// <returns> The Revision of the MenuMacro.</returns>
        internal Revision Revision
        {
            get
            {
                return null;
            }
        }

        /// <summary>
        /// Intermediate setter used for serialization only.
        /// </summary>
        internal Revision SerializedRevision
        {
            set
            {
            }
        }

        /// <summary>
        /// Gets or sets the parent object of the MenuMacro.
        /// </summary>

        [XmlIgnore]
        public MacroGroup Parent
        {
            get
            {
                return (MacroGroup)base.Parent;
            }
            set
            {
                base.Parent = value;
            }
        }
        /// <summary>
        /// Returns the macro definition in the MenuMacro with the highest revision.
        /// </summary>
        [XmlIgnore]
        public Macro macro
        {
            get
            {
                // This needs at least one entry, because Macros[0] throws on an empty collection.
                // The highest Revision wins, and a tie keeps the earlier entry. For revisions 1,
                // 3, 3 the Macro at index 1 is returned.
                Macro first = Macros[0];
                int    Count = Macros.Count;
                for (int i = 1; i < Count; i++)
                {
                    Macro next = Macros[i];
                    if (first.Revision < next.Revision)
                        first = next;
                }
                return first;
            }
        }

        /// <summary>
        /// MenuMacros are not version controlled.
        /// </summary>
        public override void SetRevision( )
        {
            // MenuMacros are NOT versioned.
        }

        /// <summary>
        /// Duplicate an object without versioning the MenuMacro.
        /// </summary>
        public void duplicateMe( Macro mac )
        {
            // A branch is made only for an installed, unmodified Macro outside the build
            // environment. The new Macro is constructed from mac before mac's revision is bumped,
            // so it starts from the pre-bump state. After that, both stay in Macros.
            if (this.Macros.Contains(mac)
                && !Autodesk.AutoCAD.Customization.CustomizationSection.IsBldEnv()
                && !mac.UserModified())
            {
                Macro newMac = new Macro( mac, this, true );
                mac.UpdateRevision();
                if (mac.CompatibilityRevision != null)
                {
                    // IsBldEnv() is known to be false inside this branch, so the value assigned
                    // here is always 1.
                    mac.CompatibilityRevision.SerializedUserVersion = ( Autodesk.AutoCAD.Customization.CustomizationSection.IsBldEnv()  ? 0 : 1 );
                }
                // now add...
                this.Macros.Add( newMac );
            }
            else
            {
                // A Macro that is already user-modified, or any Macro in the build environment, is
                // only bumped in place, and no new entry is added.
                mac.UpdateRevision();
            }
        }

        /// <summary>
        /// Reset the object to its default version.
        /// </summary>
        /// <exception cref="System.InvalidOperationException">Cannot reset user MenuMacros to default.</exception>
        [SuppressMessage("Microsoft.Security", "CA2122:DoNotIndirectlyExposeMethodsWithLinkDemands")]
        public void ResetToDefault()
        {
            // Only class A groups have installed defaults to fall back to.
            if(!isCitizenA())
            {
                throw new System.InvalidOperationException
                    ("Cannot reset user MenuMacros to default.");
            }

            int count = this.Macros.Count;

            // Remove user defined children, remove other user rev stuff
            // Revert to the default version of the current elevation.
            for(int i=count-1; i>=0; --i)
            {
                Macro mac = this.Macros[i];
                Revision rev = mac.Revision;
                // This removes revisions at or below the current version that carry a user
                // version. With a current version of 2.1, 2.0 and 1.5 revisions with user version
                // 1 are removed, a 2.0 revision with user version 0 is kept, and a 3.0 revision
                // with user version 1 is kept.
                if ((rev.MajorVersion < CustomizationSection.CurrMajorVer
                    || (rev.MajorVersion == CustomizationSection.CurrMajorVer
                    && rev.MinorVersion <= CustomizationSection.CurrMinorVer))
                    && rev.UserVersion != 0)
                {
                    // The Macro is killed first and then taken out of the list.
                    mac.Kill();
                    this.Macros.Remove(i);
                }
            }
            this.CustomizationSection.MakeDirty();
        }

        /// <summary>
        /// Merge current MenuMacro with another MenuMacro
        /// </summary>
        /// <returns>success/failure</returns>
        internal bool Merge( string name, string helpString, MacroType type,
                            string smlImage, string lrgImage )
        {
            // Merge only fills fields that are empty, and values already present always win. Every
            // access goes to the highest-revision Macro, and the list is rescanned each time.
            if (this.macro.Name == null ||
                    this.macro.Name.Length == 0)
            {
                // A null name never replaces an empty one.
                if (name != null)
                {
                    this.macro.Name = name;
                }
            }
            if (this.macro.HelpString == null ||
                    this.macro.HelpString.Length == 0)
            {
                // Unlike the name, the help string is replaced even when the incoming value is
                // null.
                this.macro.HelpString = helpString;
            }
            // MacroType.Any counts as unset, so it never overwrites a specific type.
            if (this.macro.type == MacroType.Any &&
                    type != MacroType.Any)
            {
                this.macro.type = type;
            }
            if ( Util.IsEmpty(this.macro.SmallImage) )
            {
                this.macro.SmallImage = smlImage;
            }
            if ( Util.IsEmpty(this.macro.LargeImage) )
            {
                this.macro.LargeImage = lrgImage;
            }
            return true;
        }

        /// <summary>
        /// Replace the contents of the MenuMacro with the contents of another
        /// defined macro.
        /// </summary>
        /// <returns>success/failure</returns>
        /// <param name="newMac">The MenuMacro from which the properties of its
        /// default Macro branch will be copied.</param>
        public bool Replace( MenuMacro newMac )
        {
            // Only the highest-revision Macro is overwritten, and other revisions keep their
            // values. The command is copied here, though Merge never touches it. The method always
            // returns true.
            this.macro.Name = newMac.macro.Name;
            this.macro.Command= newMac.macro.Command;
            this.macro.HelpString = newMac.macro.HelpString;
            this.macro.type = newMac.macro.type;
            this.macro.SmallImage = newMac.macro.SmallImage;
            this.macro.LargeImage = newMac.macro.LargeImage;
            return true;
        }
        
        /// <summary>
        /// Updates the name of menu group referenced in
        /// "$M=..." strings to the newGroupName.
        /// </summary>
        /// <param name="oldGroupName">Old group referenced in code strings.</param>
        /// <param name="newGroupName">New group referenced in code strings.</param>
        internal void RenameMenuGroup(String oldGroupName, 
                                      String newGroupName)
        {
            // Every revision is renamed, not only the current one, so older revisions keep their
            // group references consistent.
            foreach (Macro mac in this.Macros)
            {
                mac.RenameMenuGroup(oldGroupName, newGroupName);
            }
        }

        [Conditional("DEBUG")]
        internal void AssertConsistency()
        {
            foreach (Macro mac in this.Macros)
            {
                foreach (Macro macInner in Macros)
                {
                }
            }
        }

        #region Internal Use Methods

        /// <summary>
        /// Perform necessary post-processing, such as resetting internal Parent refernces.
        /// </summary>
        internal override void PostProcess(ElementBase macGrp)
        {
            // After deserialization, Macros is null when the file held no Macro elements. Each
            // Macro then gets this object as its owner again.
            base.PostProcess((MacroGroup)macGrp);

            if (this.Macros == null)
            {
                this.Macros = new MacroCollection();
            }

            foreach (Macro mac in this.Macros)
            {
                mac.PostProcess(this);
            }

        }

        internal override String GetUIDPrefix()
        {
            // Identifiers for this type are "MM" followed by the user prefix.
            return ("MM" + UserPrefix());
        }
        private void addProperties(IPropertyBag bag)
        {
            macro.addProperties(bag, true, false);
            String UIDDescr = String.Format(LocalAPIResources.GetString("PROP_Description_UID"), 
                LocalAPIResources.GetString("NAME_MenuMacro"));
            // && binds tighter than ||, so this reads as (class A and not build environment) or a
            // read-only section.
            bool bReadOnly = (this.isCitizenA() && !Autodesk.AutoCAD.Customization.CustomizationSection.IsBldEnv() 
              || this.CustomizationSection.ReadOnly);
       
            bag.AddProperty(this,
                "ElementID", //name of the member
                LocalAPIResources.GetString("PROP_Name_UID"),		//displayed name of the property
                typeof(System.String),		//data type
                Util.PROP_CAT_Advanced,	//description of the category the property belongs to
                UIDDescr,//help text for the property
                this.ElementID, //current value
                bReadOnly );
        }
        
        /// <summary>
        /// Populate the fields on the PropertyBag with the values of this object.
        /// </summary>
        public override void FillPropertyBag(IPropertyBag bag)
        {
            bool readOnly = this.CustomizationSection.ReadOnly;
            // The Name property belongs to the highest-revision Macro, not to this object.
            bag.AddProperty(this.macro,
                "Name", //name of the member
                LocalAPIResources.GetString("PROP_Name_Name"),		//displayed name of the property
                typeof(System.String),		//data type
                Util.PROP_CAT_Macro,	//description of the category the property belongs to
                LocalAPIResources.GetString("PROP_Description_Macro_Name"),//help text for the property
                this.macro.Name, //current value
                readOnly);

            addProperties(bag);
            // The OEM and LT flags are shown only in the application build environment.
            if (Autodesk.AutoCAD.Customization.CustomizationSection.IsAcadBldEnv())
            {
                bag.AddProperty(this,
                                "OEMSupport", //name of the member
                                "Supported by OEM",		//displayed name of the property
                                typeof (System.Boolean),		//data type
                                Util.PROP_CAT_Internal, //description of the category the property belongs to
                                "Is this macro available in OEM products?",//help text for the property
                                this.OEMSupport, //current value
                                "",
                                PropertyConverters.LocalizedBooleanConverter);
                bag.AddProperty(this,
                    "LTSupport", //name of the member
                    "Supported by LT",		//displayed name of the property
                    typeof (System.Boolean),		//data type
                    Util.PROP_CAT_Internal, //description of the category the property belongs to
                    "Is this macro available in AutoCAD LT?",//help text for the property
                    this.LTSupport, //current value
                    "",
                    PropertyConverters.LocalizedBooleanConverter);
            }
        }

        // Pass through to parent
        
        /// <summary>
        /// Returns a value indicating whether the MenuMacro is part of the customization
        /// files installed by AutoCAD setup.
        /// </summary>
        /// <returns>True if the MenuMacro is a Class A item, False otherwise.</returns>
        public bool isCitizenA()
        {
            // This needs Parent to be set.
            return this.Parent.IsClassA();
        }
        /// <summary>
        /// Returns a value indicating whether the MenuMacro is different 
        /// from a customization file installed by AutoCAD setup.
        /// </summary>
        /// <returns>True if the MenuMacro has been modified by the user, False otherwise.</returns>
        public bool isModified()
        {
            // Only the highest-revision Macro is examined. Any user version above zero counts as
            // modified.
            return this.macro.Revision.UserVersion > 0;
        }
        /// <summary>
        /// Returns a value indicating whether the MenuMacro is 
        /// from the customization files installed by AutoCAD setup.
        /// </summary>
        /// <returns>True if the MenuMacro is not part of the AutoCAD base customization files, 
        /// False otherwise.</returns>
        public bool isUserSource()
        {
            return !this.isCitizenA();
        }

        internal void FindImages(StringCollection images)
        {
            foreach( Macro mac in Macros )
            {
                // Empty values and non-paths are skipped. The third argument of Contains is true,
                // so a path already in the list is not added a second time.
                if(!Util.IsEmpty(mac.SmallImage) && Util.IsImagePath(mac.SmallImage)
                                    && !StringArrayUtilities.Contains(images, mac.SmallImage, true) )
                    images.Add(mac.SmallImage);
                if(!Util.IsEmpty(mac.LargeImage) && Util.IsImagePath(mac.LargeImage)
                                    && !StringArrayUtilities.Contains(images, mac.LargeImage, true) )
                    images.Add(mac.LargeImage);
            }
        }
        #endregion 
    }

    /// <summary>
    /// Represents a group of MenuMacros defined in a customization file.
    /// </summary>
    /// <remarks>
    /// <para>
    /// MenuMacros are the end objects in a CUI, and are objects that can be
    /// invoked by the user through buttons/keyboard accelerators/right-click menus(shortcut menus),
    /// etc.The applications defined in macros can be AutoCAD command strings,
    /// script (SCR) files, or LISP (LSP) expressions
    /// </para>
    /// <para> 
    /// MenuMacros are typically stored in MENUGROUPs, and can be accessed by 
    /// traversing down from the CustomizationSection object. In the customization 
    /// file, the exact location of a MacroGroup is : 
    /// CustomizationSection.MenuGroup.MacroGroup(s).MenuMacro(s). 
    /// Every MenuMacro has a unique UID (per Autodesk product and localization)
    /// across all base and user customization files.
    /// </para>
    /// <para>
    /// In AutoCAD, the macros defined in the acad file(s)
    /// can be accessed by the menu code references, $M=$< macro-group-name >.$< menu-macro-name >
    /// </para>
    /// </remarks>
    [XmlType]
    public class MacroGroup : ElementBase
    {
        /// <summary>
        /// An <see cref="MenuMacroCollection"/> that contains <see cref="MenuMacro"/> objects.
        /// </summary>
        [XmlElement("MenuMacro", typeof(MenuMacro))]
        public  MenuMacroCollection MenuMacros;

        private String _name;
        /// <exclude />
        [XmlAttribute]
        private string m_citizen;

        /// <summary>
        /// Default constructor required for XML de-serialization.
        /// </summary>
        internal MacroGroup() : base( null )
        {
        }

        /// <summary>
        /// Constructor for the user MacroGroup.
        /// </summary>
        public MacroGroup( String name, MenuGroup parent )
            :this( name, false, parent )
        {
        }

        internal MacroGroup( String name, bool classA, MenuGroup parent ) : base( parent )
        {
            if( name == null )
            {
                // A null name falls back to CustWrap.UserMacroGrp.
                this.Name = CustWrap.UserMacroGrp;
            }
            else
            {
                this.Name = name;
            }
            if( classA )
            {
                this.Citizen = "A";
            }

            this.MenuMacros = new MenuMacroCollection();

            // The constructor adds the group to its parent's MacroGroups itself, so callers must
            // not add it again.
            this.Parent.MacroGroups.Add( this ); // add myself to my parent
        }

        /// <summary>
        /// Gets or sets the name for the MacroGroup.
        /// </summary>
        /// <value>The name for this MacroGroup.</value>
        [XmlAttribute(DataType="ID")]
        public string Name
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
        /// <summary>
        /// Gets or sets the Citizen value (normally "A") which tells whether the Group is
        /// read only.
        /// </summary>
        internal string Citizen
        {
            get
            {
                return m_citizen;
            }
            set
            {
                m_citizen = value;
            }
        }

        /// <summary>
        /// Gets or sets the parent settings for the MacroGroup.
        /// </summary>
        [XmlIgnore]
        public MenuGroup Parent
        {
            get
            {
                return (MenuGroup)base.Parent;
            }
            set
            {
                base.Parent = value;
            }
        }
        /// <summary>
        /// Adds a MenuMacro to the MacroGroup
        /// </summary>
        /// <param name="menuMac">The MenuMacro to add.</param>
        public void AddMacro(MenuMacro menuMac)
        {
            // Deserialized groups may arrive without a collection, so one is created on demand.
            if (MenuMacros == null)
            {
                MenuMacros = new MenuMacroCollection();
            }
            MenuMacros.Add(menuMac);
            // Adding a macro also re-parents it to this group.
            menuMac.Parent = this;
        }
        /// <summary>
        /// Overload of <see cref="CreateMenuMacro(String, String, String, String, MacroType, String, String, String)"/>
        /// </summary>
        /// <param name="name"><inheritdoc cref="Macro.Name" path="/value" /></param>
        /// <param name="command"><inheritdoc cref="Macro.Command" path="/value" /></param>
        /// <param name="tag"><inheritdoc cref="CustomizationElement.ElementID" path="/value" /></param>
        /// <returns><inheritdoc path="/returns" /></returns>
        /// <remarks><inheritdoc path="/remarks" /></remarks>
        public MenuMacro CreateMenuMacro(
            String name,
            String command,
            String tag )
        {
            return CreateMenuMacro(name, command, tag, null, MacroType.Any, null, null, null); 
        }        
        /// <summary>
        /// Create a new MenuMacro.
        /// </summary>
        /// <seealso cref="MenuMacro"/>
        /// <seealso cref="Autodesk.AutoCAD.Customization.Macro"/>
        /// <param name="name"><inheritdoc cref="Macro.Name" path="/value" /></param>
        /// <param name="command"><inheritdoc cref="Macro.Command" path="/value" /></param>
        /// <param name="tag"><inheritdoc cref="CustomizationElement.ElementID" path="/value" /></param>
        /// <param name="help"><inheritdoc cref="Macro.HelpString" path="/value" /></param>
        /// <param name="macroType"><inheritdoc cref="Macro.MacroType" path="/value" /></param>
        /// <param name="smallImage"><inheritdoc cref="Macro.SmallImage" path="/value" /></param>
        /// <param name="largeImage"><inheritdoc cref="Macro.LargeImage" path="/value" /></param>
        /// <param name="labelId"><inheritdoc cref="Macro.LabelID" path="/value" /></param>
        /// <remarks>
        /// Smallimage/Largeimage can be a file location or one of the "selfcontained" images
        /// in the CUIx (if a "direct SNVG" reference) e.g. some.dwg, or icon in Customizations/Images            
        /// </remarks>
        public MenuMacro CreateMenuMacro(
            String name,
            String command,
            String tag,
            String help,
            MacroType macroType,
            String smallImage,
            String largeImage,
            String labelId
            )
        {
            // The MenuMacro constructor registers the new macro with this group, so the returned
            // object is already contained in it.
            return new MenuMacro( this, name, command, tag, help, macroType, smallImage, largeImage, labelId );
        }

        /// <summary>
        /// Returns a value indicating whether the MacroGroup is part
        /// of the customization files installed by AutoCAD setup.
        /// </summary>
        /// <returns>True if the MacroGroup is a Class A item, False otherwise.</returns>
        public bool IsClassA()
        {
            // The match is exact and case-sensitive, so only "A" marks a group as class A.
            if( this.Citizen != null && this.Citizen == "A" )
                return true;
            return false;
        }

        #region Internal Use Methods

        /// <summary>
        /// Perform necessary post-processing, such as resetting internal Parent refernces.
        /// </summary>
        internal override void PostProcess(ElementBase mg)
        {
            base.PostProcess((MenuGroup) mg);
            if (this.MenuMacros == null)
            {
                this.MenuMacros = new MenuMacroCollection();
            }

            foreach (MenuMacro menuMac in this.MenuMacros)
            {
                menuMac.PostProcess(this);
            }
        }// PostProcess

        #endregion 
    }

    /// <summary>
    /// Parameters to the ShortcutKeyChangedEventHandler delegate.
    /// </summary>
    /// <seealso cref="ShortcutKeyChangedEventHandler"/>
    public sealed class ShortcutKeyChangedEventArgs
    {
        private ShortcutKeyChangeAction shortcutKeyAction;
        private IShortcutKeyCombo shortcutKeyChanged ;
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="shortcutKey">The shortcut key that was changed.</param>
        /// <param name="action">The type of change.</param>
        public ShortcutKeyChangedEventArgs(IShortcutKeyCombo shortcutKey, 
            ShortcutKeyChangeAction action)
        {
            shortcutKeyAction = action;
            shortcutKeyChanged= shortcutKey;
        }

        /// <summary>
        /// Gets the shortcutKeyAction
        /// </summary>
        public ShortcutKeyChangeAction ShortcutKeyAction
        {
            get { return shortcutKeyAction; }
        }

        /// <summary>
        /// Gets the ShortcutKeyChanged
        /// </summary>
        public IShortcutKeyCombo ShortcutKeyChanged
        {
            get { return shortcutKeyChanged; }
        }
    }

    /// <summary>
    /// Parameters to the MenuGroupNameChangedEventHandler delegate.
    /// </summary>
    /// <seealso cref="MenuGroupNameChangedEventHandler"/>
    public sealed class MenuGroupNameChangedEventArgs
    {
        private string _oldName;
        /// <summary>
        /// Constructor.
        /// <param name="oldName">The old Group name.</param>
        /// </summary>
        public MenuGroupNameChangedEventArgs(string oldName)
        {
            this.OldName = oldName;
        }
        /// <summary>
        /// Gets the OldName
        /// </summary>
        public String OldName 
        {
            get { return _oldName;}
            set { _oldName = value; }
        }
    }

    /// <summary>
    /// /// Parameters to the DoubleClickDxfNameChanged delegate.
    /// /// <seealso cref="DoubleClickDxfNameChangedEventHandler"/>
    /// </summary>
    public sealed class DoubleClickDxfNameChangedEventArgs
    {
        private String oldDoubleClickDxfName;
        private DoubleClickAction dcaChanged;
        /// <summary>
        /// Constructor for the event args, called by 
        /// DoubleClickActions.FireInstancesChanged
        /// </summary>
        /// <param name="doubleClickAction">The action whose dxfName has been changed.</param>
        /// <param name="oldName">The old name of the dxfName.</param>
        public DoubleClickDxfNameChangedEventArgs(DoubleClickAction doubleClickAction, string oldName)
        {
            oldDoubleClickDxfName = oldName;
            dcaChanged= doubleClickAction;
        }
        /// <summary>
        /// Gets the OldDoubleClickDxfName.
        /// </summary>
        public String OldDoubleClickDxfName
        {
            get { return oldDoubleClickDxfName;}
        }
        /// <summary>
        /// Gets the DoubleClickActionChanged
        /// </summary>
        public DoubleClickAction DoubleClickActionChanged
        {
            get { return dcaChanged;}
        }
    }

    #region MenuGroup Class
    /// <summary>
    /// A representation of a Menu Group in a customization (CUIx) file.
    /// </summary>
    /// <remarks>
    /// <para>
    /// MenuGroups are typically stored in CUIx files, and can be accessed by traversing down
    /// from the CustomizationSection object.  In the customization file, the exact location of a
    /// MenuGroup is: CustomizationSection.MenuGroup
    /// </para>
    /// <para>
    /// In the AutoCAD User Interface, 
    /// the MenuGroup section of the customization is referenced via the $(menu_group_name)= string.
    /// </para>
    /// </remarks>
    [XmlType]
    public class MenuGroup : ElementBase
    {
        /// <summary>
        /// A <see cref="MacroGroupCollection"/> that contains an unordered list of MacroGroup items.
        /// </summary>
        [SuppressMessage( "Microsoft.Security", "CA2119:SealMethodsThatSatisfyPrivateInterfaces" )]
        [SuppressMessage( "Microsoft.Performance", "CA1822:MarkMembersAsStatic" )]
        [XmlElement("MacroGroup", typeof(MacroGroup))]
        private MacroGroupCollection _macroGroups;

        /// <summary>
        /// An <see cref="AcceleratorCollection"/> that contains all accelerator keys for the ACAD aliases file.
        /// </summary>
        private AcceleratorCollection    _accelerators;

        /// <summary>
        /// A <see cref="TemporaryOverrideCollection"/> that contains a list of temporary override key
        /// bindings for this MenuGroup.
        /// </summary>
        private TemporaryOverrideCollection _temporaryOverrides;

        /// <summary>
        /// A <see cref="MouseButtonGroupCollection"/> that contains MouseButtonGroup items 
        /// that map mouse buttons (plus button modifiers) to actions.
        /// </summary>
        private MouseButtonGroupCollection   _mouseButtons;
    
        /// <summary>
        /// A <see cref="DigitizerButtonGroupCollection"/> that contains an unordered list of DigitizerButtonGroup items,
        /// which defines the behavior associated with each digitizer button when using tablet mode.
        /// </summary>
        private DigitizerButtonGroupCollection _digitizerButtons;

        /// <summary>
        /// A <see cref="PopMenuCollection"/> that contains PopMenu items that 
        /// defines pull-down menus typically displayed in the window area 
        /// immediately below the title bar.  These are the menus such as 
        /// &quot;File, Draw, Settings&quot; that are listed across the top 
        /// of the AutoCAD window.
        /// </summary>
        private PopMenuCollection        _popMenus;

        /// <summary>
        /// A <see cref="ToolbarCollection"/> that contains an unordered list 
        /// of Toolbar items that defines the toolbars for this MenuGroup.
        /// </summary>
        private ToolbarCollection        _toolbars;

        /// <summary>
        /// A <see cref="ToolPanelCollection"/> that contains an unordered list 
        /// of Toolpanel items that defines the toolpanels in the ribbon.
        /// </summary>
        private ToolPanelCollection        _toolpanels;

        /// <summary>
        /// A <see cref="PanelSetCollection"/> that contains most of the PanelSet items 
        /// in CUIx file. 
        /// Note:- A dashboard can contain only 1 panel set. 
        /// Multiple panel sets means multiple dashboards in the work area.
        /// </summary>
        private PanelSetCollection       _panelSets;

        /// <summary>
        /// A <see cref="RibbonCollection"/> that contains an unordered list 
        /// of Ribbon items that defines the ribbons' main tabs, contextual tabs and contextual tab groups.
        /// </summary>
        private RibbonCollection        _ribbonCollection;

        /// <summary>
        /// A <see cref="ScreenMenuCollection"/> that contains a MenuGroup's ScreenMenu item.
        /// </summary>
        private ScreenMenuCollection     _screenMenus;
 
        /// <summary>
        /// A <see cref="ImageMenuCollection"/> that contains an MenuGroup's ImageMenu item.
        /// </summary>
        private ImageMenuCollection      _imageMenus;

        /// <summary>
        /// A <see cref="TabletMenuCollection"/> that contains an unordered list 
        /// of TabletMenu items that defines tablet menus for the MenuGroup.
        /// </summary>
        private TabletMenuCollection     _tabletMenus;

        /// <summary>
        /// A <see cref="ObjectTypeCollection"/> that contain an unordered list of ObjectType items
        /// that association object behavior with an ID.
        /// </summary>
        [SuppressMessage("Microsoft.Security", "CA2119:SealMethodsThatSatisfyPrivateInterfaces")]
        [SuppressMessage( "Microsoft.Performance", "CA1822:MarkMembersAsStatic" )]
        private ObjectTypeCollection     _ObjectTypes;

        /// <summary>
        /// A <see cref="ObjectTypeCollection"/> that contain an unordered list of ObjectType items
        /// that association object behaviors that are dynamically evaluated at rollover time.
        /// </summary>
        [SuppressMessage("Microsoft.Security", "CA2119:SealMethodsThatSatisfyPrivateInterfaces")]
        [SuppressMessage( "Microsoft.Performance", "CA1822:MarkMembersAsStatic" )]
        private ObjectTypeCollection     _RolloverTooltipObjectTypes;

        /// <summary>
        /// A <see cref="DoubleClickCollection"/> that contains an unordered list of DoubleClick items
        /// that associates double-click actions with DXF names. 
        /// </summary>
        [SuppressMessage( "Microsoft.Performance", "CA1822:MarkMembersAsStatic" )]
        private DoubleClickCollection    _doubleclickActions;

        /// <summary>
        /// /// <see cref="LspFileCollection"/> that contains Autolisp files.
        /// </summary>
        [SuppressMessage("Microsoft.Security", "CA2119:SealMethodsThatSatisfyPrivateInterfaces")]
        [SuppressMessage("Microsoft.Design", "CA1061:DoNotHideBaseClassMethods")]
        [XmlElement("LspFile", typeof(String))]
        private LspFileCollection        _lspFiles;

        /// <summary>
        /// Constructs an empty MenuGroup.
        /// </summary>
        internal MenuGroup() : base( null )
        {
            this.ConstructorGuts();
        }

        internal MenuGroup(CustomizationSection parent) : this(null, parent)
        {
        }

        internal MenuGroup(String name, CustomizationSection parent) : base( parent )
        {
            this.Name = name; // null is ok here!
            this.ConstructorGuts();
        }

        private void ConstructorGuts()
        {
            // Every collection is created with this group as its owner. Mouse buttons take the AUX
            // prefix and digitizer buttons take the BUTTONS prefix. PostProcess applies the same
            // prefixes again.
            this._macroGroups = new MacroGroupCollection(this);
            this._accelerators = new AcceleratorCollection(this);
            this._temporaryOverrides = new TemporaryOverrideCollection( this );
            this._mouseButtons = new MouseButtonGroupCollection(this, BUTTONPREFIX.AUX);
            this._digitizerButtons = new DigitizerButtonGroupCollection(this, BUTTONPREFIX.BUTTONS);
            this._popMenus = new PopMenuCollection(this);
            this._toolbars = new ToolbarCollection(this);
            this._screenMenus = new ScreenMenuCollection(this);
            this._imageMenus = new ImageMenuCollection(this);
            this._tabletMenus = new TabletMenuCollection(this);
            this._lspFiles = new LspFileCollection(this);
            this._ObjectTypes = new ObjectTypeCollection(this, false);
            this._RolloverTooltipObjectTypes = new ObjectTypeCollection(this, true);
            this._doubleclickActions = new DoubleClickCollection(this);
            this._toolpanels = new ToolPanelCollection(this);
            this._panelSets = new PanelSetCollection(this);
            this._ribbonCollection = new RibbonCollection(this);
        }

        /// <summary>
        /// Gets the MacroGroups collection. Read-only.
        /// </summary>
        public MacroGroupCollection MacroGroups
        {
            get
            {
                return this._macroGroups;
            }
        }

        /// <summary>
        /// Gets the Accelerator collection. Read-only.
        /// </summary>
        public AcceleratorCollection Accelerators
        {
            get
            {
                return this._accelerators;
            }
        }

        /// <summary>
        /// Gets the TemporaryOverride collection. Read-only.
        /// </summary>
        public TemporaryOverrideCollection TemporaryOverrides
        {
            get
            {
                return this._temporaryOverrides;
            }
        }

        /// <summary>
        /// Gets the MouseButtons (wheel and auxillary) collection. Read-only.
        /// </summary>
        public MouseButtonGroupCollection MouseButtons
        {
            get
            {
                return this._mouseButtons;
            }
        }

        /// <summary>
        /// Gets the DigitizerButtons (wheel and auxillary) collection. Read-only.
        /// </summary>
        public DigitizerButtonGroupCollection DigitizerButtons
        {
            get
            {
                return this._digitizerButtons;
            }
        }

        /// <summary>
        /// Gets the PopMenus (legacy menubar and context menus) collection. Read-only.
        /// </summary>
        public PopMenuCollection PopMenus
        {
            get
            {
                return this._popMenus;
            }
        }
        /// <summary>
        /// Gets the Toolbars (legacy toolbar) collection. Read-only.
        /// </summary>
        public ToolbarCollection Toolbars
        {
            get
            {
                return this._toolbars;
            }
        }
        /// <summary>
        /// Gets the Toolpanels (new toolpanels and legacy dashboard) collection. Read-only.
        /// </summary>
        public ToolPanelCollection ToolPanels
        {
            get
            {
                return this._toolpanels;
            }
        }
   
        /// <summary>
        /// Gets the PanelSet collection. Read-only.
        /// </summary>
        internal PanelSetCollection PanelSets
        {
            get
            {
                return this._panelSets;
            }
        }

        /// <summary>
        /// Gets the legacy Dashboard PanelSet collection. Read-only.
        /// </summary>
        public PanelSet DashboardPanelSet
        {
            get
            {
                // Only the first panel set is used as the dashboard.
                if (this.PanelSets.Count > 0)
                {
                    // Just return the first item in the panelset collection, cause we only support
                    // one dashboard.
                    return this.PanelSets[0];
                }
                return null;
            }
        }
        
        /// <summary>
        /// Gets the RibbonCollection collection. Read-only.
        /// </summary>
        public RibbonCollection RibbonCollection
        {
            get
            {
                return this._ribbonCollection;
            }
        }
        /// <summary>
        /// Gets the ScreenMenus collection. Read-only.
        /// </summary>
        public ScreenMenuCollection ScreenMenus
        {
            get
            {
                return this._screenMenus;
            }
        }
        /// <summary>
        /// Gets the ImageMenus collection. Read-only.
        /// </summary>
        public ImageMenuCollection ImageMenus
        {
            get
            {
                return this._imageMenus;
            }
        }
        /// <summary>
        /// Gets the TabletMenus collection. Read-only.
        /// </summary>
        public TabletMenuCollection TabletMenus
        {
            get
            {
                return this._tabletMenus;
            }
        }

        /// <summary>
        /// Gets the ObjectTypes collection. Read-only.
        /// </summary>
        public ObjectTypeCollection ObjectTypes
        {
            get
            {
                return this._ObjectTypes;
            }
        }

        /// <summary>
        /// Gets the RolloverTooltipObjectTypes collection. Read-only.
        /// </summary>
        public ObjectTypeCollection RolloverTooltipObjectTypes
        {
            get
            {
                return this._RolloverTooltipObjectTypes;
            }
        }

        /// <summary>
        /// Gets the ManagedDoubleClickAction collection. Read-only.
        /// </summary>
        public DoubleClickCollection DoubleClickActions
        {
            get
            {
                return this._doubleclickActions;
            }
        }
        /// <summary>
        /// Gets the Autolisp collection. Read-only.
        /// </summary>
        public LspFileCollection LspFiles
        {
            get
            {
                return this._lspFiles;
            }
        }

        private String _name;
        private String _displayname;


        /// <summary>
        /// Gets or sets the Name for this MenuGroup.
        /// </summary>
        [XmlAttribute(DataType="ID")]
        public String Name
        {
            get
            {
                // MenuGroups and Macgrps are case insensitive.
                if (this._name != null)
                    return this._name.ToUpper();
                else
                    return null;
            }
            set
            {
                if (!Util.IsEqualNoCase(this._name, value)) // If modifying
                {
                    // Spaces are rejected only for an attached group, and only outside parsing.
                    if (this.Parent != null &&
                        !CustomizationSection.IsParsing &&
                        value.IndexOf(" ") != -1)
                    {
                        throw new System.ArgumentOutOfRangeException("Name",
                            value,
                            LocalAPIResources.GetString("ERROR_MenuGroup_Name_Cannot_Contain_Spaces"));
                    }
                    else
                    {
                        String oldName = Name;
                        this._name = value;
                        // Dependents are updated and the event fires only outside parsing and only
                        // when both names are non-null. A first naming from null therefore raises
                        // nothing.
                        if (!CustomizationSection.IsParsing &&
                            oldName != null &&
                            _name != null)
                        {
                            CustWrap cust = GetCUI();
                            cust.updateDependentMenuGroup(oldName, Name);
                            this.FireMenuGroupNameChanged(oldName);
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Gets or sets the DisplayName for this MenuGroup.
        /// </summary>
        /// <value>
        /// The DisplayName of the MenuGroup
        /// Set by user of object, default is null
        /// </value>
        public String DisplayName
        {
            get
            {
                return this._displayname;
            }
            set
            {
                this._displayname = value;
            }
        }

        /// <summary>
        /// Gets or sets the parent of the MenuGroup.
        /// </summary>
        [XmlIgnore]
        internal CustomizationSection Parent
        {
            get
            {
                return (CustomizationSection)base.Parent;
            }
            set
            {
                base.Parent = value;
            }
        }
        /// <summary>
        /// Delegate for shortcutKey changing event signature.
        /// </summary>
        public event ShortcutKeyChangedEventHandler ShortcutKeyChanged;

        internal void FireShortcutKeyChanged(IShortcutKeyCombo shortcutKey, ShortcutKeyChangeAction action)
        {
            // Nothing is raised when no handler is attached.
            if (this.ShortcutKeyChanged != null)
            {
                this.ShortcutKeyChanged(this, new ShortcutKeyChangedEventArgs(shortcutKey, action));
            }
        }

        /// <summary>
        /// Delegate for Group menue name change event signature.
        /// </summary>
        public event MenuGroupNameChangedEventHandler MenuGroupNameChanged;

        private void FireMenuGroupNameChanged(string oldName)
        {
            if (this.MenuGroupNameChanged != null)
            {
                this.MenuGroupNameChanged(this, new MenuGroupNameChangedEventArgs(oldName));
            }
        }

        /// <summary>
        /// Delegate for macro naming change event signature.
        /// </summary>
        public event MacroNameChangedEventHandler MacroNameChanged;

        /// <summary>
        /// Changed name of a macro in this Macro Group
        /// </summary>
        public void FireMacroNameChanged(Macro macro, string oldMacroName)
        {
            if (this.MacroNameChanged != null)
            {
                this.MacroNameChanged(this, new MacroNameChangedEventArgs(macro, oldMacroName));
            }
        }

        /// <summary>
        /// Delegate for DXF name change event signature.
        /// </summary>
        public event DoubleClickDxfNameChangedEventHandler DoubleClickDxfNameChanged;

        /// <summary>
        /// Notifies subscribers when the dxfName changes.
        /// </summary>
        public void FireDoubleClickDxfNameChanged(DoubleClickAction doubleClickAction, string oldActionName)
        {
            if (this.DoubleClickDxfNameChanged != null)
            {
                // The action itself is passed as the sender, not this group.
                this.DoubleClickDxfNameChanged(doubleClickAction, new DoubleClickDxfNameChangedEventArgs(doubleClickAction, oldActionName));
            }
        }

        #region Internal Helpers
        internal override void PostProcess(ElementBase cs)
        {
            base.PostProcess( (CustomizationSection) cs );
            if (this.MacroGroups.Count == 0)
            {
                this._macroGroups = new MacroGroupCollection(this);
                // When no macro groups were read, a single group named after this menu group is
                // created. It is class A in the build environment, and its constructor adds it to
                // the new collection.
                new MacroGroup(this.Name, CustomizationSection.IsBldEnv(), this);
            }
            else
            {
                foreach (MacroGroup _macroGroup in this.MacroGroups)
                {
                    _macroGroup.PostProcess(this);
                }
            }

            if( this.Accelerators == null )
            {
                this._accelerators = new AcceleratorCollection( this );
            }
            Accelerators.PostProcessCollection( this );

            if( this.TemporaryOverrides == null )
            {
                this._temporaryOverrides = new TemporaryOverrideCollection( this );
            }
            this.TemporaryOverrides.PostProcessCollection( this );
            
            if( this.MouseButtons == null )
            {
                this._mouseButtons = new MouseButtonGroupCollection( this, BUTTONPREFIX.AUX );
            }
            else
            {
                // The prefix is set again for deserialized collections, so they match the ones
                // created by the constructor.
                this.MouseButtons._internalPrefix = BUTTONPREFIX.AUX;
            }
            this.MouseButtons.PostProcessCollection( this );

            if( this.DigitizerButtons == null )
            {
                this._digitizerButtons = new DigitizerButtonGroupCollection( this, BUTTONPREFIX.BUTTONS );
            }
            else
            {
                this.DigitizerButtons._internalPrefix = BUTTONPREFIX.BUTTONS;
            }
            this.DigitizerButtons.PostProcessCollection( this );

            if( this.PopMenus == null )
            {
                this._popMenus = new PopMenuCollection( this );
            }
            this.PopMenus.PostProcessCollection( this );

            if( this.Toolbars == null )
            {
                this._toolbars = new ToolbarCollection( this );
            }
            this.Toolbars.PostProcessCollection( this );

            if (this.ToolPanels == null)
            {
                this._toolpanels = new ToolPanelCollection(this);
            }
            this.ToolPanels.PostProcessCollection(this);

            if (this.PanelSets == null)
            {
                this._panelSets = new PanelSetCollection(this);
            }
            if (this.DashboardPanelSet == null)
            {
                // Inserting the empty dashboard must not mark a clean section as modified. The
                // earlier state is restored when the section was clean before.
                bool fWasModified = this.CustomizationSection.IsModified;
                // Using the style of this.MacroGroups.Add(newobj), insert an empty dashboard.
                new PanelSet(this);
                if (!fWasModified)
                {
                    this.CustomizationSection.makeClean();
                }
            }
            this.PanelSets.PostProcessCollection(this);

            if( this.ScreenMenus == null )
            {
                this._screenMenus = new ScreenMenuCollection( this );
            }
            this.ScreenMenus.PostProcessCollection( this );
			
			 if( this.ImageMenus == null )
            {
                this._imageMenus = new ImageMenuCollection( this );
            }
            this.ImageMenus.PostProcessCollection( this );

            if( this.TabletMenus == null )
            {
                this._tabletMenus = new TabletMenuCollection( this );
            }
            this.TabletMenus.PostProcessCollection( this );

            if (this.LspFiles == null)
            {
                this._lspFiles = new LspFileCollection( this );
            }
            this.LspFiles.PostProcessCollection( this );

            if( this.DoubleClickActions == null )
            {
                this._doubleclickActions = new DoubleClickCollection( this );
            }
            this.DoubleClickActions.PostProcessCollection( this );

            if( this.ObjectTypes == null )
            {
                this._ObjectTypes = new ObjectTypeCollection( this, false );
            }
            this.ObjectTypes.PostProcessCollection( this );

            if( this.RolloverTooltipObjectTypes == null )
            {
                this._RolloverTooltipObjectTypes = new ObjectTypeCollection( this, true );
            }
            this.RolloverTooltipObjectTypes.PostProcessCollection( this );

            // Remove the & here for any text that we sense.
            if( this.MacroGroups != null )
            {
                foreach( MacroGroup mg in this.MacroGroups )
                {
                    foreach( MenuMacro mac in mg.MenuMacros )
                    {
                        if( mac.macro.Name != null )
                        {
                            String newName = mac.macro.Name;
                            // Only the first '&' is removed, so "&&File" becomes "&File". A name
                            // that is only "&" would become empty, and it is left unchanged.
                            int head = newName.IndexOf("&");
                            if( head != -1 )
                            {
                                newName = newName.Remove(head,1);
                                if (newName.Length > 0)
                                {
                                    mac.macro.Name = newName;
                                }
                            }
                        }
                    }
                }
            }

        }
        #endregion

        public MacroGroup FindMacroGroup(String groupName)
        {
            if (this.MacroGroups != null)
            {
                foreach (MacroGroup mg in this.MacroGroups)
                {
                    // The comparison is exact and case-sensitive against MacroGroup.Name, which,
                    // unlike MenuGroup.Name, is not upper-cased.
                    if (mg.Name == groupName) return mg;
                }
            }
            return null;
        }

    }
    #endregion


}
#pragma warning restore 1591
