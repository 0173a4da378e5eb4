namespace Autodesk.AutoCAD.Customization {
    using System.Xml.Serialization;
    internal partial class XmlSerializationReader1 : System.Xml.Serialization.XmlSerializationReader {

        // Name-table ids that the reader parts compare element and attribute names against; each
        // is set in InitIDs (XmlSerializationReader1.EntryAndIds.cs).
        private string id100_DefaultGroup;
        private string id101_ClassName;
        private string id102_CommandName;
        private string id103_CommandPosition;
        private string id10_ImageMenuItem;
        private string id110_ResourceImage;
        private string id115_accKeys;
        private string id116_AccelChar;
        private string id117_VirtualChar;
        private string id118_bUseVirtual;
        private string id119_MenuMacroID;
        private string id11_ImageMenu;
        private string id120_Key;
        private string id121_Code;
        private string id122_KeyState;
        private string id123_Alias;
        private string id124_BlankLine;
        private string id125_hasDiesel;
        private string id126_mnemonic;
        private string id127_mnemonicIndex;
        private string id128_diesel;
        private string id129_IsSeparator;
        private string id130_strDiesel;
        private string id131_Control;
        private string id132_NameRef;
        private string id132_UseOwnIcon;
        private string id133_MenuGrp;
        private string id134_pTargetAlias;
        private string id135_FlyoutName;
        private string id136_StartLine;
        private string id137_DialogTitle;
        private string id138_SlideLibrary;
        private string id139_SlideName;
        private string id13_ScreenMenuItem;
        private string id140_TabletArea;
        private string id141_Rows;
        private string id142_Columns;
        private string id144_ToolPanel;
        private string id14_ScreenMenu;
        private string id16_ToolbarButton;
        /// <summary>
        /// Names the Workspace attribute whose value Read12_Workspace converts into StartOn; no
        /// property of this name is set.
        /// </summary>
        private string id177_ModelLayoutIgnoreToggle;
        private string id17_ToolbarFlyout;
        private string id18_ToolbarControl;
        private string id19_Toolbar;
        private string id1_CustSection;
        private string id21_PopMenuRef;
        private string id22_PopMenuItem;
        private string id22_XlateStringRef;
        private string id23_PopMenu;
        private string id25_ButtonItem;
        private string id26_ButtonGroup;
        private string id27_ButtonRoot;
        private string id28_OverrideItem;
        private string id29_OverrideKey;
        private string id30_Override;
        private string id32_MacroRef;
        /// <summary>
        /// Names the CustSection child whose value is copied into CUIParser.currentFileVersion,
        /// which every later Revision branch reads.
        /// </summary>
        private string id3_FileVersion;
        private string id41_WSESW;
        private string id42_WSESWRoot;
        private string id43_WSToolbar;
        private string id44_WSToolbarRoot;
        private string id45_WSPop;
        private string id46_WSPopRoot;
        private string id47_Workspace;
        private string id48_WorkspaceConfig;
        private string id49_WorkspaceConfigRoot;
        private string id4_Header;
        private string id50_WorkspaceRoot;
        private string id51_CommonItems;
        private string id52_CommonConfiguration;
        private string id53_Time;
        private string id55_Date;
        private string id56_MajorVersion;
        private string id57_IncrementalVersion;
        private string id57_MinorVersion;
        private string id58_UserVersion;
        private string id59_Label;
        private string id60_AccelKeyCombo;
        private string id62_XlateString;
        private string id63_ToolbarOrient;
        private string id64_DockedFloatingIgnoreToggle;
        private string id65_YesNoIgnoreToggle;
        private string id66_OnOffIgnoreToggle;
        private string id67_MacroType;
        private string id68_AccelKeys;
        private string id69_ControlType;
        private string id6_AcCustElement;
        private string id70_ToolbarVisible;
        private string id72_PartialMenuFile;
        private string id73_Display;
        private string id74_myWorkspace;
        private string id76_xlate;
        private string id77_ScrollBars;
        private string id78_ScreenMenus;
        private string id79_LayoutModelTabs;
        private string id7_TabletMenuItem;
        private string id80_Description;
        private string id82_RevisionLabel;
        private string id83_xval;
        private string id84_yval;
        private string id85_rows;
        private string id86_dockrow;
        private string id87_dockcolumn;
        private string id88_DockFloat;
        private string id89_Orientation;
        private string id8_TabletMenu;
        private string id90_AllowDock;
        private string id91_AutoHide;
        private string id92_UseTransparency;
        private string id93_TransparencyAmount;
        private string id94_Height;
        private string id95_Width;
        /// <summary>
        /// A dockable window's dockxval and dockyval attributes land in DockColumn and DockRow,
        /// while a toolbar's dockrow and dockcolumn map to the properties of the same name.
        /// </summary>
        private string id96_dockxval;
        private string id97_dockyval;
        private string id98_dockwidth;
        private string id99_dockheight;
        private string id_CategoryId;
        private string id_CompareByGuid;
        private string id_CustomType;
        private string id_Dispid;
        private string id_DoubleClickAction;
        private string id_DrawSeparator;
        private string id_DxfName;
        private string id_FileRefContentSource;
        private string id_FileRefContentSources;
        private string id_FileReferences;
        private string id_Guid;
        private string id_HasSubtypes;
        private string id_IsRowBreak;
        private string id_Loader;
        private string id_MenuBar;
        private string id_Panel;
        private string id_PanelSet;
        private string id_QuickClassName;
        private string id_QuickObjectProperty;
        private string id_QuickObjectPropertyCategory;
        private string id_QuickObjectType;
        private string id_QuickProperties;
        private string id_RibbonContentRoot;
        private string id_Script;
        private string id_StatusBar;
        private string id_SubtypeGUID;
        private string id_Subtypes;
        private string id_ToolPanelRef;
        private string id_ToolTipFileReferences;
        /// <summary>
        /// Only a true value of this Workspace attribute changes anything; false leaves the
        /// workspace as constructed.
        /// </summary>
        private string id_WSDefaultWorkspace;
        private string id_WSPanelRoot;

        private void NullStatement() {
        }

        /// <summary>
        /// Reads the CustSection root: its FileVersion (which sets CUIParser.currentFileVersion
        /// before anything that depends on it is read), its Header and its MenuGroup, each into
        /// the objects the section already holds.
        /// </summary>
        private void Read1_CustSection(CustomizationSection o, bool isNullable, bool checkType) {
            // When isNullable is true and the element is marked nil, the method returns and leaves
            // o exactly as the caller built it.
            if (isNullable && ReadNull()) return;
            // With checkType false no xsi:type is read and any element is accepted; with it true,
            // an xsi:type naming anything but CustSection throws. The casts to object make these
            // reference comparisons, which match only the same string instance the reader's name
            // table yields, not merely equal text.
            System.Xml.XmlQualifiedName xsiType = checkType ? GetXsiType() : null;
            if (xsiType == null || ((object)xsiType.Name == (object)id1_CustSection)) {
            }
            else
                throw CreateUnknownTypeException(xsiType);
            // One flag per child: 0 is FileVersion, 1 is Header, 2 is MenuGroup. A repeated child
            // finds its flag set and falls through to UnknownNode, so the first occurrence wins.
            bool[] paramsRead = new bool[3];
            // CustSection takes no attributes of its own; anything other than a namespace
            // declaration is reported as unknown.
            while (Reader.MoveToNextAttribute()) {
                if (!IsXmlnsAttribute(Reader.Name)) UnknownNode(o);
            }
            // MoveToElement returns from the attribute list to the element itself, so
            // IsEmptyElement describes the element; an empty CustSection is skipped whole and o
            // keeps its existing parts.
            Reader.MoveToElement();
            if (Reader.IsEmptyElement) {
                Reader.Skip();
                return;
            }
            Reader.ReadStartElement();
            Reader.MoveToContent();
            // Each pass handles one child node, and MoveToContent skips comments and insignificant
            // whitespace, so the loop stops on CustSection's end tag, which ReadEndElement then
            // consumes.
            while (Reader.NodeType != System.Xml.XmlNodeType.EndElement) {
                if (Reader.NodeType == System.Xml.XmlNodeType.Element) {
                    if (!paramsRead[0] && ((object)Reader.LocalName == (object)id3_FileVersion)) {
                        o.AcFileVersion = Read3_FileVersion(false, true);
                        // Publishing the version here lets every Revision read below choose
                        // between SerializedRevision and CompatibilityRevision. If FileVersion
                        // came after Header in a file, those comparisons would use whatever value
                        // the static held before.
                        CUIParser.currentFileVersion = o.AcFileVersion;
                        paramsRead[0] = true;
                    }
                    else if (!paramsRead[1] && ((object)Reader.LocalName == (object)id4_Header)) {
                        // Header and MenuGroup are filled in place rather than assigned, so
                        // o.HeaderSection and o.MenuGroup must already exist when this runs.
                        Read5_Header(o.HeaderSection, false, true);
                        paramsRead[1] = true;
                    }
                    else if (!paramsRead[2] && ((object)Reader.LocalName == (object)id5_MenuGroup)) {
                        Read23_MenuGroup(o.MenuGroup, false, true);
                        paramsRead[2] = true;
                    }
                    else {
                        UnknownNode(o);
                    }
                }
                else {
                    UnknownNode(o);
                }
                Reader.MoveToContent();
            }
            ReadEndElement();
        }

        /// <summary>Reads a Revision or ModifiedRev element: MajorVersion, MinorVersion, UserVersion.</summary>
        private Revision Read3_Revision(bool isNullable, bool checkType) {
            if (isNullable && ReadNull()) return null;
            // Starting from 0, 0, 0 means any of the three attributes left out reads as zero; for
            // example, MajorVersion="2" alone gives 2.0.0.
            Revision o = new Revision(0, 0, 0);
            bool[] paramsRead = new bool[3];
            while (Reader.MoveToNextAttribute()) {
                // An attribute must carry the namespace held in id54_Item as well as the expected
                // local name; the same name in another namespace goes to UnknownNode.
                // XmlConvert.ToInt32 throws on non-integer text or on a value outside Int32, such
                // as MajorVersion="3000000000".
                if (!paramsRead[0] && ((object)Reader.LocalName == (object)id56_MajorVersion) && ((object)Reader.NamespaceURI == (object)id54_Item)) {
                    o.SerializedMajorVersion = System.Xml.XmlConvert.ToInt32(Reader.Value);
                    paramsRead[0] = true;
                }
                else if (!paramsRead[1] && ((object)Reader.LocalName == (object)id57_MinorVersion) && ((object)Reader.NamespaceURI == (object)id54_Item)) {
                    o.SerializedMinorVersion = System.Xml.XmlConvert.ToInt32(Reader.Value);
                    paramsRead[1] = true;
                }
                else if (!paramsRead[2] && ((object)Reader.LocalName == (object)id58_UserVersion) && ((object)Reader.NamespaceURI == (object)id54_Item)) {
                    o.SerializedUserVersion = System.Xml.XmlConvert.ToInt32(Reader.Value);
                    paramsRead[2] = true;
                }
                else if (!IsXmlnsAttribute(Reader.Name)) {
                    UnknownNode(o);
                }
            }
            // Only attributes are read: Skip moves past the whole element, so any child content of
            // a Revision is discarded without an unknown-node report.
            Reader.MoveToElement();
            Reader.Skip();
            return o;
        }

        /// <summary>Reads the FileVersion element: MajorVersion, MinorVersion, IncrementalVersion, UserVersion.</summary>
        private FileVersion Read3_FileVersion(bool isNullable, bool checkType) {
            if (isNullable && ReadNull()) return null;
            // Unlike Revision, the object comes from FileVersion's parameterless constructor, so
            // any of the four attributes left out keeps that constructor's value.
            FileVersion o = new FileVersion();
            // Slots 0 to 3 are MajorVersion, MinorVersion, IncrementalVersion and UserVersion;
            // each is parsed by XmlConvert.ToInt32 with the same namespace check as in
            // Read3_Revision.
            bool[] paramsRead = new bool[4];
            while (Reader.MoveToNextAttribute()) {
                if (!paramsRead[0] && ((object)Reader.LocalName == (object)id56_MajorVersion) && ((object)Reader.NamespaceURI == (object)id54_Item)) {
                    o.SerializedMajorVersion = System.Xml.XmlConvert.ToInt32(Reader.Value);
                    paramsRead[0] = true;
                }
                else if (!paramsRead[1] && ((object)Reader.LocalName == (object)id57_MinorVersion) && ((object)Reader.NamespaceURI == (object)id54_Item)) {
                    o.SerializedMinorVersion = System.Xml.XmlConvert.ToInt32(Reader.Value);
                    paramsRead[1] = true;
                }
                else if (!paramsRead[2] && ((object)Reader.LocalName == (object)id57_IncrementalVersion) && ((object)Reader.NamespaceURI == (object)id54_Item)) {
                    o.SerializedIncrementalVersion = System.Xml.XmlConvert.ToInt32(Reader.Value);
                    paramsRead[2] = true;
                }
                else if (!paramsRead[3] && ((object)Reader.LocalName == (object)id58_UserVersion) && ((object)Reader.NamespaceURI == (object)id54_Item)) {
                    o.SerializedUserVersion = System.Xml.XmlConvert.ToInt32(Reader.Value);
                    paramsRead[3] = true;
                }
                else if (!IsXmlnsAttribute(Reader.Name)) {
                    UnknownNode(o);
                }
            }
            // As with Revision, child content of FileVersion is skipped unread once the attributes
            // are taken.
            Reader.MoveToElement();
            Reader.Skip();
            return o;
        }

        /// <summary>
        /// Reads the menu-item wrapper that holds a macro reference,
        /// &lt;MenuItem&gt;&lt;MacroRef MenuMacroID="..."/&gt;&lt;/MenuItem&gt;, and returns the macro id.
        /// </summary>
        private string ReadMacroID(bool isNullable, bool checkType) {
            if (isNullable && ReadNull()) return null;
            string macroID = null;
            // An empty wrapper yields null, the same result as a wrapper that has no MacroRef
            // child.
            if (Reader.IsEmptyElement) {
                Reader.Skip();
                return null;
            }
            // Attributes on the wrapper are never looked at; ReadStartElement steps past them.
            Reader.ReadStartElement();
            Reader.MoveToContent();
            while (Reader.NodeType != System.Xml.XmlNodeType.EndElement) {
                // The macroID == null test means only the first MacroRef that actually carries the
                // attribute is kept. For example, <MacroRef/><MacroRef MenuMacroID="M1"/> gives
                // "M1", because the first leaves macroID null. Neither MacroRef's namespace nor
                // that of any other element is checked.
                if (Reader.NodeType == System.Xml.XmlNodeType.Element && macroID == null && ((object)Reader.LocalName == (object)id32_MacroRef)) {
                    // GetAttribute returns null when the attribute is absent; Skip then passes
                    // over the MacroRef element together with any children it has.
                    macroID = Reader.GetAttribute("MenuMacroID");
                    Reader.Skip();
                }
                else {
                    // There is no target object here, so null is passed as the object the unknown
                    // node belongs to.
                    UnknownNode(null);
                }
                Reader.MoveToContent();
            }
            ReadEndElement();
            return macroID;
        }

        /// <summary>Reads the Header into the section's HeaderSection: file references, common configuration and workspaces.</summary>
        private void Read5_Header(HeaderSection o, bool isNullable, bool checkType) {
            if (isNullable && ReadNull()) return;
            // Slot 0 is FileReferences, 1 CommonConfiguration, 2 WorkspaceRoot; a repeat of any of
            // them is reported as unknown.
            bool[] paramsRead = new bool[3];
            while (Reader.MoveToNextAttribute()) {
                if (!IsXmlnsAttribute(Reader.Name)) UnknownNode(o);
            }
            Reader.MoveToElement();
            if (Reader.IsEmptyElement) {
                Reader.Skip();
                return;
            }
            Reader.ReadStartElement();
            Reader.MoveToContent();
            while (Reader.NodeType != System.Xml.XmlNodeType.EndElement) {
                if (Reader.NodeType == System.Xml.XmlNodeType.Element) {
                    if (!paramsRead[0] && ((object)Reader.LocalName == (object)id_FileReferences)) {
                        // FileReferences is the only header part replaced by a new object;
                        // CommonConfiguration and the workspaces are filled into objects the
                        // header already holds.
                        o.FileReferences = Read_FileReferences(false, true);
                        paramsRead[0] = true;
                    }
                    else if (!paramsRead[1] && ((object)Reader.LocalName == (object)id52_CommonConfiguration)) {
                        Read6_CommonConfiguration(o.CommonConfiguration, false, true);
                        paramsRead[1] = true;
                    }
                    else if (!paramsRead[2] && ((object)Reader.LocalName == (object)id50_WorkspaceRoot)) {
                        Read8_WorkspaceRoot(o.Workspaces, false, true);
                        paramsRead[2] = true;
                    }
                    else {
                        UnknownNode(o);
                    }
                }
                else {
                    UnknownNode(o);
                }
                Reader.MoveToContent();
            }
            ReadEndElement();
        }

        /// <summary>Reads FileReferences with the tool tip content sources it lists.</summary>
        private FileReferences Read_FileReferences(bool isNullable, bool checkType) {
            if (isNullable && ReadNull()) return null;
            // Even an empty or childless element yields a fresh, non-null FileReferences, so
            // o.FileReferences is never set to null on this path.
            FileReferences o = new FileReferences();
            if (Reader.IsEmptyElement) {
                Reader.Skip();
                return o;
            }
            Reader.ReadStartElement();
            Reader.MoveToContent();
            while (Reader.NodeType != System.Xml.XmlNodeType.EndElement) {
                // ToolTipFileReferences is not flagged: each occurrence is merged into the same
                // o.ToolTipFileReferences instead of replacing it.
                if (Reader.NodeType == System.Xml.XmlNodeType.Element && ((object)Reader.LocalName == (object)id_ToolTipFileReferences)) {
                    Read_ToolTipFileReferences(o.ToolTipFileReferences);
                }
                else {
                    UnknownNode(o);
                }
                Reader.MoveToContent();
            }
            ReadEndElement();
            return o;
        }

        /// <summary>
        /// Collects the text of every FileRefContentSource found in each FileRefContentSources
        /// child into o.ContentSources.ContentSources, in document order. There is no nil, xsi:type
        /// or attribute handling; ReadStartElement steps over any attributes.
        /// </summary>
        private void Read_ToolTipFileReferences(ToolTipFileReferences o) {
            if (Reader.IsEmptyElement) {
                Reader.Skip();
                return;
            }
            Reader.ReadStartElement();
            Reader.MoveToContent();
            while (Reader.NodeType != System.Xml.XmlNodeType.EndElement) {
                if (Reader.NodeType == System.Xml.XmlNodeType.Element && ((object)Reader.LocalName == (object)id_FileRefContentSources)) {
                    // An empty element has no end tag to pair with the inner ReadEndElement, so it
                    // is skipped whole rather than entered.
                    if (Reader.IsEmptyElement) {
                        Reader.Skip();
                    }
                    else {
                        Reader.ReadStartElement();
                        Reader.MoveToContent();
                        while (Reader.NodeType != System.Xml.XmlNodeType.EndElement) {
                            if (Reader.NodeType == System.Xml.XmlNodeType.Element && ((object)Reader.LocalName == (object)id_FileRefContentSource)) {
                                // ReadElementString returns the element's text and moves past it,
                                // throwing if the element holds child elements. Example: sources
                                // with text A then B add "A" then "B", and a duplicate is added
                                // again.
                                o.ContentSources.ContentSources.Add(Reader.ReadElementString());
                            }
                            else {
                                UnknownNode(o);
                            }
                            Reader.MoveToContent();
                        }
                        // This closes FileRefContentSources; the ReadEndElement after the outer
                        // loop closes ToolTipFileReferences.
                        ReadEndElement();
                    }
                }
                else {
                    UnknownNode(o);
                }
                Reader.MoveToContent();
            }
            ReadEndElement();
        }

        /// <summary>Reads CommonConfiguration into the header's object.</summary>
        private void Read6_CommonConfiguration(CommonConfiguration o, bool isNullable, bool checkType) {
            if (isNullable && ReadNull()) return;
            // CommonConfiguration's attributes are never inspected and so never reported;
            // ReadStartElement steps past them.
            if (Reader.IsEmptyElement) {
                Reader.Skip();
                return;
            }
            Reader.ReadStartElement();
            Reader.MoveToContent();
            bool commonItemsRead = false;
            while (Reader.NodeType != System.Xml.XmlNodeType.EndElement) {
                // Only the first CommonItems is read; any later one goes to UnknownNode.
                if (Reader.NodeType == System.Xml.XmlNodeType.Element && !commonItemsRead && ((object)Reader.LocalName == (object)id51_CommonItems)) {
                    // CommonItems is created on demand so that a configuration built without it
                    // can still be filled; an existing instance is filled in place.
                    if (o.CommonItems == null) o.CommonItems = new CommonItems();
                    Read7_CommonItems(o.CommonItems, false, true);
                    commonItemsRead = true;
                }
                else {
                    UnknownNode(o);
                }
                Reader.MoveToContent();
            }
            ReadEndElement();
        }

        /// <summary>Reads CommonItems: its revisions and the list of partial menu files.</summary>
        private void Read7_CommonItems(CommonItems o, bool isNullable, bool checkType) {
            if (isNullable && ReadNull()) return;
            while (Reader.MoveToNextAttribute()) {
                if (!IsXmlnsAttribute(Reader.Name)) UnknownNode(o);
            }
            Reader.MoveToElement();
            if (Reader.IsEmptyElement) {
                Reader.Skip();
                return;
            }
            Reader.ReadStartElement();
            Reader.MoveToContent();
            // Only the first Revision goes through the version branch; a second Revision element
            // is reported as unknown.
            bool revisionRead = false;
            while (Reader.NodeType != System.Xml.XmlNodeType.EndElement) {
                if (Reader.NodeType == System.Xml.XmlNodeType.Element) {
                    if (!revisionRead && ((object)Reader.LocalName == (object)id3_Revision)) {
                        if (CUIParser.currentFileVersion < new FileVersion(0, 3, 2, 0))
                            o.SerializedRevision = Read3_Revision(false, true);
                        else
                            o.CompatibilityRevision = Read3_Revision(false, true);
                        revisionRead = true;
                    }
                    else if ((object)Reader.LocalName == (object)id3_ModifiedRev) {
                        o.SerializedRevision = Read3_Revision(false, true);
                    }
                    else if ((object)Reader.LocalName == (object)id72_PartialMenuFile) {
                        // Each PartialMenuFile adds its text as one entry, kept in document order;
                        // duplicates are not merged.
                        o.PartialMenuFiles.Add(Reader.ReadElementString());
                    }
                    else {
                        UnknownNode(o);
                    }
                }
                else {
                    UnknownNode(o);
                }
                Reader.MoveToContent();
            }
            ReadEndElement();
        }

        /// <summary>Reads WorkspaceRoot into the header's collection: its configurations and workspaces.</summary>
        private void Read8_WorkspaceRoot(WorkspaceCollection o, bool isNullable, bool checkType) {
            if (isNullable && ReadNull()) return;
            if (Reader.IsEmptyElement) {
                Reader.Skip();
                return;
            }
            Reader.ReadStartElement();
            Reader.MoveToContent();
            // Only the first WorkspaceConfigRoot is read; Workspace elements are unlimited and may
            // appear before or after it.
            bool configsRead = false;
            while (Reader.NodeType != System.Xml.XmlNodeType.EndElement) {
                if (Reader.NodeType == System.Xml.XmlNodeType.Element) {
                    if (!configsRead && ((object)Reader.LocalName == (object)id49_WorkspaceConfigRoot)) {
                        Read9_WorkspaceConfigRoot(o.WorkspaceConfigurations, false, true);
                        configsRead = true;
                    }
                    else if ((object)Reader.LocalName == (object)id47_Workspace) {
                        // Every Workspace is read to its end tag, which keeps the reader aligned.
                        // Read12_Workspace is called with isNullable false, so it returns an
                        // object or throws and never returns null here; a workspace whose
                        // IsCompatible is false is simply not added.
                        Workspace workspace = Read12_Workspace(false, true);
                        if (workspace.IsCompatible) {
                            o.Add(workspace);
                        }
                    }
                    else {
                        UnknownNode(o);
                    }
                }
                else {
                    UnknownNode(o);
                }
                Reader.MoveToContent();
            }
            ReadEndElement();
        }

        /// <summary>
        /// Appends one WorkspaceConfig per WorkspaceConfig child, in document order, with no
        /// compatibility filter, unlike the workspace list. Attributes on the root element are not
        /// inspected.
        /// </summary>
        private void Read9_WorkspaceConfigRoot(WorkspaceConfigurationCollection o, bool isNullable, bool checkType) {
            if (isNullable && ReadNull()) return;
            if (Reader.IsEmptyElement) {
                Reader.Skip();
                return;
            }
            Reader.ReadStartElement();
            Reader.MoveToContent();
            while (Reader.NodeType != System.Xml.XmlNodeType.EndElement) {
                if (Reader.NodeType == System.Xml.XmlNodeType.Element && ((object)Reader.LocalName == (object)id48_WorkspaceConfig)) {
                    o.WorkspaceConfigs.Add(Read10_WorkspaceConfig(false, true));
                }
                else {
                    UnknownNode(o);
                }
                Reader.MoveToContent();
            }
            ReadEndElement();
        }

        /// <summary>
        /// Builds a WorkspaceConfig from its Display, myWorkspace and UID attributes and its
        /// Revision, ModifiedRev and Name children.
        /// </summary>
        private WorkspaceConfig Read10_WorkspaceConfig(bool isNullable, bool checkType) {
            if (isNullable && ReadNull()) return null;

            System.Xml.XmlQualifiedName xsiType;
            // With checkType false no xsi:type check is made; the call in
            // Read9_WorkspaceConfigRoot passes true, so an xsi:type other than WorkspaceConfig
            // throws there.
            if (checkType) {
                xsiType = GetXsiType();
                if (xsiType == null || ((object)xsiType.Name == (object)this.id48_WorkspaceConfig)) {
                }
                else
                    throw CreateUnknownTypeException(xsiType);
            }

            WorkspaceConfig o = new WorkspaceConfig();
            // Slots 0 and 1 track the Revision and Name children and slots 2 to 4 the Display,
            // myWorkspace and UID attributes; attributes and children share the one array.
            bool[] paramsRead = new bool[5];
            while (Reader.MoveToNextAttribute())
            {
                if (!paramsRead[2] && ((object)Reader.LocalName == (object)this.id73_Display) && ((object)Reader.NamespaceURI == (object)this.id54_Item)) {
                    // XmlConvert.ToBoolean accepts true, false, 1 and 0 and throws FormatException
                    // on other text such as "yes".
                    o.Display = System.Xml.XmlConvert.ToBoolean(Reader.Value);
                    paramsRead[2] = true;
                }
                else if (!paramsRead[3] && ((object)Reader.LocalName == (object)this.id74_myWorkspace) && ((object)Reader.NamespaceURI == (object)this.id54_Item)) {
                    o.myWorkspace = System.Xml.XmlConvert.ToBoolean(Reader.Value);
                    paramsRead[3] = true;
                }
                else if (!paramsRead[4] && ((object)Reader.LocalName == (object)this.id71_UID) && ((object)Reader.NamespaceURI == (object)this.id54_Item)) {
                    // The UID attribute is kept as the configuration's ElementID.
                    o.ElementID = Reader.Value;
                    paramsRead[4] = true;
                }
                else if (!IsXmlnsAttribute(Reader.Name)) UnknownNode(o);
            }

            Reader.MoveToElement();
            if (Reader.IsEmptyElement) {
                Reader.Skip();
                return o;
            }

            Reader.ReadStartElement();
            Reader.MoveToContent();

            while ((this.Reader.NodeType != System.Xml.XmlNodeType.EndElement)) {
                if ((this.Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                    if (!paramsRead[0] && ((object)Reader.LocalName == (object)this.id3_Revision)) {
                        FileVersion fileVersion = new FileVersion(0, 3, 2, 0);
                        if (CUIParser.currentFileVersion < fileVersion)
                        {
                            o.SerializedRevision = Read3_Revision(false, true);
                            paramsRead[0] = true;
                        }
                        else
                        {
                            o.CompatibilityRevision = Read3_Revision(false, true);
                            paramsRead[0] = true;
                        }
                    }
                    else if (((object)Reader.LocalName == (object)this.id3_ModifiedRev)) {
                        o.SerializedRevision = Read3_Revision(false, true);
                    }
                    else if (!paramsRead[1] && ((object)Reader.LocalName == (object)this.id75_Name)) {
                        // Name is a translatable string, read with its own xlate and UID
                        // attributes and its text.
                        o.SerializedName = Read11_XlateString(false, true);
                        paramsRead[1] = true;
                    }
                    else {
                        UnknownNode(o);
                    }
                }
                else {
                    UnknownNode(o);
                }
                Reader.MoveToContent();
            }

            ReadEndElement();
            return o;
        }

        /// <summary>
        /// Fills an XlateString from its xlate and UID attributes and the text between its tags;
        /// child elements are not part of the string.
        /// </summary>
        private XlateString Read11_XlateString(bool isNullable, bool checkType) {
            if (isNullable && ReadNull()) return null;

            System.Xml.XmlQualifiedName xsiType;
            if (checkType) {
                xsiType = GetXsiType();
                if (xsiType == null || ((object)xsiType.Name == (object)this.id62_XlateString)) {
                }
                else
                    throw CreateUnknownTypeException(xsiType);
            }

            XlateString o = new XlateString();
            // Slot 0 is xlate and slot 2 is UID.
            bool[] paramsRead = new bool[3];
            while (Reader.MoveToNextAttribute())
            {
                if (!paramsRead[0] && ((object)Reader.LocalName == (object)this.id76_xlate) && ((object)Reader.NamespaceURI == (object)this.id54_Item)) {
                    o.xlate = System.Xml.XmlConvert.ToBoolean(Reader.Value);
                    paramsRead[0] = true;
                }
                else if (!paramsRead[2] && ((object)Reader.LocalName == (object)this.id71_UID) && ((object)Reader.NamespaceURI == (object)this.id54_Item)) {
                    o.UID = Reader.Value;
                    paramsRead[2] = true;
                }
                else if (!IsXmlnsAttribute(Reader.Name)) UnknownNode(o);
            }

            Reader.MoveToElement();
            // For an empty element such as <Name xlate="true"/>, Text keeps whatever XlateString's
            // constructor gave it.
            if (Reader.IsEmptyElement)
            {
                Reader.Skip();
                return o;
            }

            Reader.ReadStartElement();
            Reader.MoveToContent();

            while ((this.Reader.NodeType != System.Xml.XmlNodeType.EndElement)) {
                // text is reset on every pass, so text after a child element replaces earlier text
                // instead of joining it. Example: <Name>ab<x/>cd</Name> gives Text "cd".
                string text = null;
                if ((this.Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                    // A child element is handed to UnknownNode, which moves past it, so its
                    // content never reaches Text.
                    UnknownNode(o);
                }
                else if ((((this.Reader.NodeType == System.Xml.XmlNodeType.Text) || (this.Reader.NodeType == System.Xml.XmlNodeType.CDATA)) || (this.Reader.NodeType == System.Xml.XmlNodeType.Whitespace)) || (this.Reader.NodeType == System.Xml.XmlNodeType.SignificantWhitespace)) {
                    text = ReadString(text);
                    o.Text = text;
                }
                else {
                    UnknownNode(o);
                }
                Reader.MoveToContent();
            }

            ReadEndElement();
            return o;
        }
        
        /// <summary>
        /// Builds a Workspace from nine attributes and its Revision, ModifiedRev, Name and
        /// Description children plus its pop menu, toolbar, dockable window and panel lists.
        /// </summary>
        private Workspace Read12_Workspace(bool isNullable, bool checkType) {
            if (isNullable && ReadNull()) return null;

            System.Xml.XmlQualifiedName xsiType;
            if (checkType) {
                xsiType = GetXsiType();
                if (xsiType == null || ((object)xsiType.Name == (object)this.id47_Workspace)) {
                }
                else
                    throw CreateUnknownTypeException(xsiType);
            }

            Workspace o = new Workspace();
            // Slots 0 to 5 are Revision, Name, Description and the pop menu, toolbar and dockable
            // window roots, and slot 11 is the panel root. Slots 6 to 10 and 12 to 15 are
            // attributes. All sixteen are in use, so a new member needs the array enlarged.
            bool[] paramsRead = new bool[16];
            while (Reader.MoveToNextAttribute())
            {
                if (!paramsRead[6] && ((object)Reader.LocalName == (object)this.id77_ScrollBars) && ((object)Reader.NamespaceURI == (object)this.id54_Item)) {
                    // ScrollBars, ScreenMenus and LayoutModelTabs share one converter,
                    // Read22_OnOffIgnoreToggle, which is given the raw attribute text.
                    o.ScrollBars = Read22_OnOffIgnoreToggle(Reader.Value);
                    paramsRead[6] = true;
                }
                else if (!paramsRead[7] && ((object)Reader.LocalName == (object)this.id78_ScreenMenus) && ((object)Reader.NamespaceURI == (object)this.id54_Item)) {
                    o.ScreenMenus = Read22_OnOffIgnoreToggle(Reader.Value);
                    paramsRead[7] = true;
                }
                else if (!paramsRead[8] && ((object)Reader.LocalName == (object)this.id79_LayoutModelTabs) && ((object)Reader.NamespaceURI == (object)this.id54_Item)) {
                    o.LayoutModelTabs = Read22_OnOffIgnoreToggle(Reader.Value);
                    paramsRead[8] = true;
                }
                else if (!paramsRead[9] && ((object)Reader.LocalName == (object)this.id71_UID) && ((object)Reader.NamespaceURI == (object)this.id54_Item)) {
                    o.ElementID = Reader.Value;
                    paramsRead[9] = true;
                }
                else if (!paramsRead[10] && ((object)Reader.LocalName == (object)this.id177_ModelLayoutIgnoreToggle) && ((object)Reader.NamespaceURI == (object)this.id54_Item)) {
                    o.StartOn = Read64_ModelLayoutIgnoreToggle(Reader.Value);
                    paramsRead[10] = true;
                }
                else if (!paramsRead[12] && ((object)Reader.LocalName == (object)this.id_WSDefaultWorkspace) && ((object)Reader.NamespaceURI == (object)this.id54_Item)) {
                    // Only a true value sets SerializedDefaultWorkspace; "false" or "0" leaves the
                    // value the new Workspace started with, while text that is not a boolean
                    // throws.
                    if (System.Xml.XmlConvert.ToBoolean(Reader.Value)){
                        o.SerializedDefaultWorkspace = true;
                    }
                    paramsRead[12] = true;
                }
                else if (!paramsRead[13] && ((object)Reader.LocalName == (object)this.id_Script) && ((object)Reader.NamespaceURI == (object)this.id54_Item)) {
                    o.Script = Reader.Value;
                    paramsRead[13] = true;
                }
                else if (!paramsRead[14] && ((object)Reader.LocalName == (object)this.id_StatusBar) && ((object)Reader.NamespaceURI == (object)this.id54_Item)) {
                    // StatusBar and MenuBar each go through their own converter with their own
                    // value sets, not the on/off one used above.
                    o.StatusBar = Read_ApplicationAndDrawingStatusBarsToggle(Reader.Value);
                    paramsRead[14] = true;
                }
                else if (!paramsRead[15] && ((object)Reader.LocalName == (object)this.id_MenuBar) && ((object)Reader.NamespaceURI == (object)this.id54_Item)) {
                    o.MenuBar = Read_MenuBarToggle(Reader.Value);
                    paramsRead[15] = true;
                }
                else if (!IsXmlnsAttribute(Reader.Name)) UnknownNode(o);
            }

            Reader.MoveToElement();
            if (Reader.IsEmptyElement)
            {
                Reader.Skip();
                return o;
            }

            Reader.ReadStartElement();
            Reader.MoveToContent();

            while ((this.Reader.NodeType != System.Xml.XmlNodeType.EndElement))
            {
                if ((this.Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                    if (!paramsRead[0] && ((object)Reader.LocalName == (object)this.id3_Revision)) {
                        FileVersion fileVersion = new FileVersion(0, 3, 2, 0);
                        if (CUIParser.currentFileVersion < fileVersion)
                        {
                            o.SerializedRevision = Read3_Revision(false, true);
                            paramsRead[0] = true;
                        }
                        else
                        {
                            o.CompatibilityRevision = Read3_Revision(false, true);
                            paramsRead[0] = true;
                        }
                    }
                    else if (((object)Reader.LocalName == (object)this.id3_ModifiedRev)) {
                        o.SerializedRevision = Read3_Revision(false, true);
                    }
                    else if (!paramsRead[1] && ((object)Reader.LocalName == (object)this.id75_Name)) {
                        o.SerializedName = Read11_XlateString(false, true);
                        paramsRead[1] = true;
                    }
                    else if (!paramsRead[2] && ((object)Reader.LocalName == (object)this.id80_Description)) {
                        o.SerializedDescription = Read11_XlateString(false, true);
                        paramsRead[2] = true;
                    }
                    else if (!paramsRead[3] && ((object)Reader.LocalName == (object)this.id46_WSPopRoot)) {
                        // The four list readers fill collections the Workspace already owns, and
                        // each drops entries whose IsCompatible is false.
                        Read13_WSPopRoot(o.WorkspacePopMenus, false, true);
                        paramsRead[3] = true;
                    }
                    else if (!paramsRead[4] && ((object)Reader.LocalName == (object)this.id44_WSToolbarRoot)) {
                        Read15_WSToolbarRoot(o.WorkspaceToolbars, false, true);
                        paramsRead[4] = true;
                    }
                    else if (!paramsRead[5] && ((object)Reader.LocalName == (object)this.id42_WSESWRoot)) {
                        Read18_WSESWRoot(o.DockableWindows, false, true);
                        paramsRead[5] = true;
                    }
                    else if (!paramsRead[11] && ((object)Reader.LocalName == (object)this.id_WSPanelRoot)) {
                        Read_WSPanelRoot(o.WorkspacePanels, false, true);
                        paramsRead[11] = true;
                    }
                    else {
                        UnknownNode(o);
                    }
                }
                else {
                    UnknownNode(o);
                }
                Reader.MoveToContent();
            }

            ReadEndElement();
            return o;
        }

        /// <summary>
        /// Adds each compatible WSPop child to wpmc; the root takes no attributes, and any child
        /// other than WSPop is reported as unknown.
        /// </summary>
        private void Read13_WSPopRoot(WorkspacePopMenuCollection wpmc, bool isNullable, bool checkType) {
            if (isNullable && ReadNull()) return;

            if (checkType)
            {
                System.Xml.XmlQualifiedName xsiType = GetXsiType();
                if (xsiType == null || ((object)xsiType.Name == (object)this.id46_WSPopRoot)) {
                }
                else
                    throw CreateUnknownTypeException(xsiType);
            }

            while ((Reader.MoveToNextAttribute()))
                if (!IsXmlnsAttribute(Reader.Name)) UnknownNode(wpmc);

            Reader.MoveToElement();
            if (Reader.IsEmptyElement)
            {
                Reader.Skip();
                return;
            }

            Reader.ReadStartElement();
            Reader.MoveToContent();

            while ((Reader.NodeType != System.Xml.XmlNodeType.EndElement))
            {
                if ((Reader.NodeType == System.Xml.XmlNodeType.Element))
                {
                    if (((object)Reader.LocalName == (object)this.id45_WSPop)) {
                        WorkspacePopMenu obj = Read14_WSPop(false, true);
                        // An incompatible entry is consumed but not added, so the collection can
                        // hold fewer items than the file lists.
                        if (obj.IsCompatible) wpmc.Add(obj);
                    }
                    else {
                        UnknownNode(wpmc);
                    }
                }
                else {
                    UnknownNode(wpmc); 
                }
                Reader.MoveToContent();
            }

            ReadEndElement();
        }
        
        /// <summary>
        /// Builds a WorkspacePopMenu that refers to a pop menu through its MenuGroup and pUID
        /// attributes; unlike a workspace, it has no Name child.
        /// </summary>
        private WorkspacePopMenu Read14_WSPop(bool isNullable, bool checkType) {
            if (isNullable && ReadNull()) return null;

            System.Xml.XmlQualifiedName xsiType;
            if (checkType)
            {
                xsiType = GetXsiType();
                if (xsiType == null || ((object)xsiType.Name == (object)this.id45_WSPop)) {
                }
                else
                    throw CreateUnknownTypeException(xsiType);
            }

            WorkspacePopMenu o = new WorkspacePopMenu();
            bool[] paramsRead = new bool[6];
            while (Reader.MoveToNextAttribute())
            {
                if (!paramsRead[1] && ((object)Reader.LocalName == (object)this.id5_MenuGroup) && ((object)Reader.NamespaceURI == (object)this.id54_Item)) {
                    o.MenuGroup = Reader.Value;
                    paramsRead[1] = true;
                }
                else if (!paramsRead[2] && ((object)Reader.LocalName == (object)this.id81_pUID) && ((object)Reader.NamespaceURI == (object)this.id54_Item)) {
                    // pUID is the referenced pop menu's id, kept in PopMenuID, while UID is this
                    // entry's own ElementID.
                    o.PopMenuID = Reader.Value;
                    paramsRead[2] = true;
                }
                else if (!paramsRead[3] && ((object)Reader.LocalName == (object)this.id82_RevisionLabel) && ((object)Reader.NamespaceURI == (object)this.id54_Item)) {
                    o.RevisionLabel = Reader.Value;
                    paramsRead[3] = true;
                }
                else if (!paramsRead[4] && ((object)Reader.LocalName == (object)this.id73_Display) && ((object)Reader.NamespaceURI == (object)this.id54_Item)) {
                    // Display here is an integer, unlike WorkspaceConfig's boolean Display; text
                    // such as "true" throws FormatException.
                    o.Display = System.Xml.XmlConvert.ToInt32(Reader.Value);
                    paramsRead[4] = true;
                }
                else if (!paramsRead[5] && ((object)Reader.LocalName == (object)this.id71_UID) && ((object)Reader.NamespaceURI == (object)this.id54_Item)) {
                    o.ElementID = Reader.Value;
                    paramsRead[5] = true;
                }
                else if (!IsXmlnsAttribute(Reader.Name)) UnknownNode(o);
            }

            Reader.MoveToElement();
            if (Reader.IsEmptyElement)
            {
                Reader.Skip();
                return o;
            }

            Reader.ReadStartElement();
            Reader.MoveToContent();

            while ((this.Reader.NodeType != System.Xml.XmlNodeType.EndElement))
            {
                if ((this.Reader.NodeType == System.Xml.XmlNodeType.Element))
                {
                    if (!paramsRead[0] && ((object)Reader.LocalName == (object)this.id3_Revision)) {
                        FileVersion fileVersion = new FileVersion(0, 3, 2, 0);
                        if (CUIParser.currentFileVersion < fileVersion)
                        {
                            o.SerializedRevision = Read3_Revision(false, true);
                            paramsRead[0] = true;
                        }
                        else
                        {
                            o.CompatibilityRevision = Read3_Revision(false, true);
                            paramsRead[0] = true;
                        }
                    }
                    else if (((object)Reader.LocalName == (object)this.id3_ModifiedRev)) {
                        o.SerializedRevision = Read3_Revision(false, true);
                    }
                    else {
                        UnknownNode(o);
                    }
                }
                else {
                    UnknownNode(o);
                }
                Reader.MoveToContent();
            }

            ReadEndElement();
            return o;
        }
        
        /// <summary>
        /// Adds each compatible WSToolbar child to wtc; root attributes and other children are
        /// reported as unknown.
        /// </summary>
        private void Read15_WSToolbarRoot(WorkspaceToolbarCollection wtc, bool isNullable, bool checkType) {
            if (isNullable && ReadNull()) return;

            if (checkType)
            {
                System.Xml.XmlQualifiedName xsiType = GetXsiType();
                if (xsiType == null || ((object)xsiType.Name == (object)this.id44_WSToolbarRoot)) {
                }
                else
                    throw CreateUnknownTypeException(xsiType);
            }

            while ((Reader.MoveToNextAttribute()))
                if (!IsXmlnsAttribute(Reader.Name)) UnknownNode(wtc);

            Reader.MoveToElement();
            if (Reader.IsEmptyElement)
            {
                Reader.Skip();
                return;
            }

            Reader.ReadStartElement();
            Reader.MoveToContent();

            while ((Reader.NodeType != System.Xml.XmlNodeType.EndElement))
            {
                if ((Reader.NodeType == System.Xml.XmlNodeType.Element))
                {
                    if (((object)Reader.LocalName == (object)this.id43_WSToolbar)) {
                        WorkspaceToolbar obj = Read16_WSToolbar(false, true);
                        if (obj.IsCompatible) wtc.Add(obj);
                    }
                    else {
                        UnknownNode(wtc);
                    }
                }
                else {
                    UnknownNode(wtc);
                }
                Reader.MoveToContent();
            }

            ReadEndElement();
        }
        
        /// <summary>
        /// Builds a WorkspaceToolbar that refers to a toolbar by MenuGroup and pUID and carries its
        /// display, orientation, position and docking attributes.
        /// </summary>
        private WorkspaceToolbar Read16_WSToolbar(bool isNullable, bool checkType) {
            if (isNullable && ReadNull()) return null;

            System.Xml.XmlQualifiedName xsiType;
            if (checkType)
            {
                xsiType = GetXsiType();
                if (xsiType == null || ((object)xsiType.Name == (object)this.id43_WSToolbar)) {
                }
                else
                    throw CreateUnknownTypeException(xsiType);
            }

            WorkspaceToolbar o = new WorkspaceToolbar();
            bool[] paramsRead = new bool[12];
            while (Reader.MoveToNextAttribute())
            {
                if (!paramsRead[1] && ((object)Reader.LocalName == (object)this.id5_MenuGroup) && ((object)Reader.NamespaceURI == (object)this.id54_Item)) {
                    o.MenuGroup = Reader.Value;
                    paramsRead[1] = true;
                }
                else if (!paramsRead[2] && ((object)Reader.LocalName == (object)this.id81_pUID) && ((object)Reader.NamespaceURI == (object)this.id54_Item)) {
                    // pUID names the referenced toolbar and is kept in ToolbarId; UID becomes this
                    // entry's ElementID.
                    o.ToolbarId = Reader.Value;
                    paramsRead[2] = true;
                }
                else if (!paramsRead[3] && ((object)Reader.LocalName == (object)this.id82_RevisionLabel) && ((object)Reader.NamespaceURI == (object)this.id54_Item)) {
                    o.RevisionLabel = Reader.Value;
                    paramsRead[3] = true;
                }
                else if (!paramsRead[4] && ((object)Reader.LocalName == (object)this.id73_Display) && ((object)Reader.NamespaceURI == (object)this.id54_Item)) {
                    o.Display = System.Xml.XmlConvert.ToInt32(Reader.Value);
                    paramsRead[4] = true;
                }
                else if (!paramsRead[5] && ((object)Reader.LocalName == (object)this.id63_ToolbarOrient) && ((object)Reader.NamespaceURI == (object)this.id54_Item)) {
                    // Read17_ToolbarOrient accepts exactly five lower-case names; any other value
                    // ends the read with an exception.
                    o.ToolbarOrient = Read17_ToolbarOrient(Reader.Value);
                    paramsRead[5] = true;
                }
                else if (!paramsRead[6] && ((object)Reader.LocalName == (object)this.id83_xval) && ((object)Reader.NamespaceURI == (object)this.id54_Item)) {
                    // xval, yval, rows, dockrow and dockcolumn are stored as parsed Int32 values,
                    // each into the property of matching meaning.
                    o.XCoordinate = System.Xml.XmlConvert.ToInt32(Reader.Value);
                    paramsRead[6] = true;
                }
                else if (!paramsRead[7] && ((object)Reader.LocalName == (object)this.id84_yval) && ((object)Reader.NamespaceURI == (object)this.id54_Item)) {
                    o.YCoordinate = System.Xml.XmlConvert.ToInt32(Reader.Value);
                    paramsRead[7] = true;
                }
                else if (!paramsRead[8] && ((object)Reader.LocalName == (object)this.id85_rows) && ((object)Reader.NamespaceURI == (object)this.id54_Item)) {
                    o.Rows = System.Xml.XmlConvert.ToInt32(Reader.Value);
                    paramsRead[8] = true;
                }
                else if (!paramsRead[9] && ((object)Reader.LocalName == (object)this.id86_dockrow) && ((object)Reader.NamespaceURI == (object)this.id54_Item)) {
                    o.DockRow = System.Xml.XmlConvert.ToInt32(Reader.Value);
                    paramsRead[9] = true;
                }
                else if (!paramsRead[10] && ((object)Reader.LocalName == (object)this.id87_dockcolumn) && ((object)Reader.NamespaceURI == (object)this.id54_Item)) {
                    o.DockColumn = System.Xml.XmlConvert.ToInt32(Reader.Value);
                    paramsRead[10] = true;
                }
                else if (!paramsRead[11] && ((object)Reader.LocalName == (object)this.id71_UID) && ((object)Reader.NamespaceURI == (object)this.id54_Item)) {
                    o.ElementID = Reader.Value;
                    paramsRead[11] = true;
                }
                else if (!IsXmlnsAttribute(Reader.Name)) UnknownNode(o);
            }

            Reader.MoveToElement();
            if (Reader.IsEmptyElement)
            {
                Reader.Skip();
                return o;
            }

            Reader.ReadStartElement();
            Reader.MoveToContent();

            while ((this.Reader.NodeType != System.Xml.XmlNodeType.EndElement))
            {
                if ((this.Reader.NodeType == System.Xml.XmlNodeType.Element))
                {
                    if (!paramsRead[0] && ((object)Reader.LocalName == (object)this.id3_Revision)) {
                        FileVersion fileVersion = new FileVersion(0, 3, 2, 0);
                        if (CUIParser.currentFileVersion < fileVersion)
                        {
                            o.SerializedRevision = Read3_Revision(false, true);
                            paramsRead[0] = true;
                        }
                        else
                        {
                            o.CompatibilityRevision = Read3_Revision(false, true);
                            paramsRead[0] = true;
                        }
                    }
                    else if (((object)Reader.LocalName == (object)this.id3_ModifiedRev)) {
                        o.SerializedRevision = Read3_Revision(false, true);
                    }
                    else {
                        UnknownNode(o);
                    }
                }
                else {
                    UnknownNode(o);
                }
                Reader.MoveToContent();
            }

            ReadEndElement();
            return o;
        }
        
        /// <summary>
        /// Maps orientation text to ToolbarOrient by exact, case-sensitive match: "left" gives
        /// left, while "Left" or " left" throws the exception built by
        /// CreateUnknownConstantException.
        /// </summary>
        private Autodesk.AutoCAD.Customization.ToolbarOrient Read17_ToolbarOrient(string s) {
#pragma warning disable 162
            switch (s) {
                case @"floating":
                    return Autodesk.AutoCAD.Customization.ToolbarOrient.floating;
                case @"top":
                    return Autodesk.AutoCAD.Customization.ToolbarOrient.top;
                case @"bottom":
                    return Autodesk.AutoCAD.Customization.ToolbarOrient.bottom;
                case @"left":
                    return Autodesk.AutoCAD.Customization.ToolbarOrient.left;
                case @"right":
                    return Autodesk.AutoCAD.Customization.ToolbarOrient.right;
                default:
                    throw CreateUnknownConstantException(s, typeof(Autodesk.AutoCAD.Customization.ToolbarOrient));
            }
#pragma warning restore 162
        }

        /// <summary>
        /// Does the same for dockable windows, which also accept "ignore"; a toolbar given "ignore"
        /// throws instead.
        /// </summary>
        private Autodesk.AutoCAD.Customization.DockableWindowOrient Read17_ESWOrient(string s) {
#pragma warning disable 162
            switch (s) {
                case @"floating":
                    return Autodesk.AutoCAD.Customization.DockableWindowOrient.floating;
                case @"top":
                    return Autodesk.AutoCAD.Customization.DockableWindowOrient.top;
                case @"bottom":
                    return Autodesk.AutoCAD.Customization.DockableWindowOrient.bottom;
                case @"left":
                    return Autodesk.AutoCAD.Customization.DockableWindowOrient.left;
                case @"right":
                    return Autodesk.AutoCAD.Customization.DockableWindowOrient.right;
                case @"ignore":
                    return Autodesk.AutoCAD.Customization.DockableWindowOrient.ignore;
                default:
                    throw CreateUnknownConstantException(s, typeof(Autodesk.AutoCAD.Customization.DockableWindowOrient));
            }
#pragma warning restore 162
        }
        
        /// <summary>
        /// Reads the dockable window list: a Name attribute on the root goes into wdwc.Name, and
        /// each compatible WSESW child is added.
        /// </summary>
        private void Read18_WSESWRoot(WorkspaceDockableWindowCollection wdwc, bool isNullable, bool checkType) {
            if (isNullable && ReadNull()) return;

            if (checkType)
            {
                System.Xml.XmlQualifiedName xsiType = GetXsiType();
                if (xsiType == null || ((object)xsiType.Name == (object)this.id42_WSESWRoot)) {
                }
                else
                    throw CreateUnknownTypeException(xsiType);
            }

            bool[] paramsRead = new bool[4];
            while (Reader.MoveToNextAttribute())
            {
                if (!paramsRead[2] && ((object)Reader.LocalName == (object)this.id75_Name) && ((object)Reader.NamespaceURI == (object)this.id54_Item)) {
                    wdwc.Name = Reader.Value;
                    paramsRead[2] = true;
                }
                else if (!IsXmlnsAttribute(Reader.Name)) UnknownNode(wdwc);
            }

            Reader.MoveToElement();
            if (Reader.IsEmptyElement)
            {
                Reader.Skip();
                return;
            }

            Reader.ReadStartElement();
            Reader.MoveToContent();

            while ((Reader.NodeType != System.Xml.XmlNodeType.EndElement))
            {
                if ((Reader.NodeType == System.Xml.XmlNodeType.Element))
                {
                    if (((object)Reader.LocalName == (object)this.id41_WSESW)) {
                        WorkspaceDockableWindow obj = Read19_WSESW(false, true);
                        if (obj.IsCompatible) wdwc.Add(obj);
                    }
                    else {
                        UnknownNode(wdwc);
                    }
                }
                else {
                    UnknownNode(wdwc);
                }
                Reader.MoveToContent();
            }

            ReadEndElement();
        }
        
        /// <summary>
        /// Builds a WorkspaceDockableWindow from twenty attributes and its Revision, ModifiedRev
        /// and Name children.
        /// </summary>
        private WorkspaceDockableWindow Read19_WSESW(bool isNullable, bool checkType) {
            if (isNullable && ReadNull()) return null;

            System.Xml.XmlQualifiedName xsiType;
            if (checkType)
            {
                xsiType = GetXsiType();
                if (xsiType == null || ((object)xsiType.Name == (object)this.id41_WSESW)) {
                }
                else
                    throw CreateUnknownTypeException(xsiType);
            }

            WorkspaceDockableWindow o = new WorkspaceDockableWindow();
            // Slots 0 and 1 are the Revision and Name children and slots 2 to 21 the twenty
            // attributes.
            bool[] paramsRead = new bool[22];
            while (Reader.MoveToNextAttribute())
            {
                if (!paramsRead[2] && ((object)Reader.LocalName == (object)this.id73_Display) && ((object)Reader.NamespaceURI == (object)this.id54_Item)) {
                    // Display, AllowDock and UseTransparency use the yes/no/ignore converter,
                    // DockFloat uses the docked/floating one and AutoHide uses the on/off one.
                    o.Display = Read21_YesNoIgnoreToggle(Reader.Value);
                    paramsRead[2] = true;
                }
                else if (!paramsRead[3] && ((object)Reader.LocalName == (object)this.id88_DockFloat) && ((object)Reader.NamespaceURI == (object)this.id54_Item)) {
                    o.DockFloat = Read20_DockedFloatingIgnoreToggle(Reader.Value);
                    paramsRead[3] = true;
                }
                else if (!paramsRead[4] && ((object)Reader.LocalName == (object)this.id89_Orientation) && ((object)Reader.NamespaceURI == (object)this.id54_Item)) {
                    o.Orientation = Read17_ESWOrient(Reader.Value);
                    paramsRead[4] = true;
                }
                else if (!paramsRead[5] && ((object)Reader.LocalName == (object)this.id90_AllowDock) && ((object)Reader.NamespaceURI == (object)this.id54_Item)) {
                    o.AllowDock = Read21_YesNoIgnoreToggle(Reader.Value);
                    paramsRead[5] = true;
                }
                else if (!paramsRead[6] && ((object)Reader.LocalName == (object)this.id91_AutoHide) && ((object)Reader.NamespaceURI == (object)this.id54_Item)) {
                    o.AutoHide = Read22_OnOffIgnoreToggle(Reader.Value);
                    paramsRead[6] = true;
                }
                else if (!paramsRead[7] && ((object)Reader.LocalName == (object)this.id92_UseTransparency) && ((object)Reader.NamespaceURI == (object)this.id54_Item)) {
                    o.UseTransparency = Read21_YesNoIgnoreToggle(Reader.Value);
                    paramsRead[7] = true;
                }
                else if (!paramsRead[8] && ((object)Reader.LocalName == (object)this.id93_TransparencyAmount) && ((object)Reader.NamespaceURI == (object)this.id54_Item)) {
                    // TransparencyAmount is parsed as a plain Int32 and stored unchanged.
                    o.TransparencyAmount = System.Xml.XmlConvert.ToInt32(Reader.Value);
                    paramsRead[8] = true;
                }
                else if (!paramsRead[9] && ((object)Reader.LocalName == (object)this.id83_xval) && ((object)Reader.NamespaceURI == (object)this.id54_Item)) {
                    o.XCoordinate = System.Xml.XmlConvert.ToInt32(Reader.Value);
                    paramsRead[9] = true;
                }
                else if (!paramsRead[10] && ((object)Reader.LocalName == (object)this.id84_yval) && ((object)Reader.NamespaceURI == (object)this.id54_Item)) {
                    o.YCoordinate = System.Xml.XmlConvert.ToInt32(Reader.Value);
                    paramsRead[10] = true;
                }
                else if (!paramsRead[11] && ((object)Reader.LocalName == (object)this.id94_Height) && ((object)Reader.NamespaceURI == (object)this.id54_Item)) {
                    o.Height = System.Xml.XmlConvert.ToInt32(Reader.Value);
                    paramsRead[11] = true;
                }
                else if (!paramsRead[12] && ((object)Reader.LocalName == (object)this.id95_Width) && ((object)Reader.NamespaceURI == (object)this.id54_Item)) {
                    o.Width = System.Xml.XmlConvert.ToInt32(Reader.Value);
                    paramsRead[12] = true;
                }
                else if (!paramsRead[13] && ((object)Reader.LocalName == (object)this.id96_dockxval) && ((object)Reader.NamespaceURI == (object)this.id54_Item)) {
                    // dockxval is stored as DockColumn and dockyval as DockRow, so the x value
                    // counts columns and the y value counts rows.
                    o.DockColumn = System.Xml.XmlConvert.ToInt32(Reader.Value);
                    paramsRead[13] = true;
                }
                else if (!paramsRead[14] && ((object)Reader.LocalName == (object)this.id97_dockyval) && ((object)Reader.NamespaceURI == (object)this.id54_Item)) {
                    o.DockRow = System.Xml.XmlConvert.ToInt32(Reader.Value);
                    paramsRead[14] = true;
                }
                else if (!paramsRead[15] && ((object)Reader.LocalName == (object)this.id98_dockwidth) && ((object)Reader.NamespaceURI == (object)this.id54_Item)) {
                    o.DockWidth = System.Xml.XmlConvert.ToInt32(Reader.Value);
                    paramsRead[15] = true;
                }
                else if (!paramsRead[16] && ((object)Reader.LocalName == (object)this.id99_dockheight) && ((object)Reader.NamespaceURI == (object)this.id54_Item)) {
                    o.DockHeight = System.Xml.XmlConvert.ToInt32(Reader.Value);
                    paramsRead[16] = true;
                }
                else if (!paramsRead[17] && ((object)Reader.LocalName == (object)this.id100_DefaultGroup) && ((object)Reader.NamespaceURI == (object)this.id54_Item)) {
                    // DefaultGroup, ClassName and CommandName keep the raw attribute text;
                    // CommandPosition is parsed as an Int32.
                    o.DefaultGroup = Reader.Value;
                    paramsRead[17] = true;
                }
                else if (!paramsRead[18] && ((object)Reader.LocalName == (object)this.id101_ClassName) && ((object)Reader.NamespaceURI == (object)this.id54_Item)) {
                    o.ClassName = Reader.Value;
                    paramsRead[18] = true;
                }
                else if (!paramsRead[19] && ((object)Reader.LocalName == (object)this.id102_CommandName) && ((object)Reader.NamespaceURI == (object)this.id54_Item)) {
                    o.CommandName = Reader.Value;
                    paramsRead[19] = true;
                }
                else if (!paramsRead[20] && ((object)Reader.LocalName == (object)this.id103_CommandPosition) && ((object)Reader.NamespaceURI == (object)this.id54_Item)) {
                    o.CommandPosition = System.Xml.XmlConvert.ToInt32(Reader.Value);
                    paramsRead[20] = true;
                }
                else if (!paramsRead[21] && ((object)Reader.LocalName == (object)this.id71_UID) && ((object)Reader.NamespaceURI == (object)this.id54_Item)) {
                    o.ElementID = Reader.Value;
                    paramsRead[21] = true;
                }
                else if (!IsXmlnsAttribute(Reader.Name)) UnknownNode(o);
            }

            Reader.MoveToElement();
            if (Reader.IsEmptyElement)
            {
                Reader.Skip();
                return o;
            }

            Reader.ReadStartElement();
            Reader.MoveToContent();

            while ((this.Reader.NodeType != System.Xml.XmlNodeType.EndElement))
            {
                if ((this.Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                    if (!paramsRead[0] && ((object)Reader.LocalName == (object)this.id3_Revision)) {
                        FileVersion fileVersion = new FileVersion(0, 3, 2, 0);
                        if (CUIParser.currentFileVersion < fileVersion)
                        {
                            o.SerializedRevision = Read3_Revision(false, true);
                            paramsRead[0] = true;
                        }
                        else
                        {
                            o.CompatibilityRevision = Read3_Revision(false, true);
                            paramsRead[0] = true;
                        }
                    }
                    else if (((object)Reader.LocalName == (object)this.id3_ModifiedRev)) {
                        o.SerializedRevision = Read3_Revision(false, true);
                    }
                    else if (!paramsRead[1] && ((object)Reader.LocalName == (object)this.id75_Name)) {
                        o.SerializedName = Read11_XlateString(false, true);
                        paramsRead[1] = true;
                    }
                    else {
                        UnknownNode(o);
                    }
                }
                else {
                    UnknownNode(o);
                }
                Reader.MoveToContent();
            }

            ReadEndElement();
            return o;
        }

        /// <summary>
        /// Reads workspace panels the same way as the other lists: root attributes are unknown, and
        /// each compatible WSPanel child is added to wpc.
        /// </summary>
        private void Read_WSPanelRoot(WorkspacePanelCollection wpc, bool isNullable, bool checkType)
        {
            if (isNullable && ReadNull()) return;

            if (checkType)
            {
                System.Xml.XmlQualifiedName xsiType = GetXsiType();
                if (xsiType == null || ((object)xsiType.Name == (object)this.id_WSPanelRoot))
                {
                }
                else
                    throw CreateUnknownTypeException(xsiType);
            }

            while ((Reader.MoveToNextAttribute()))
                if (!IsXmlnsAttribute(Reader.Name)) UnknownNode(wpc);

            Reader.MoveToElement();
            if (Reader.IsEmptyElement)
            {
                Reader.Skip();
                return;
            }

            Reader.ReadStartElement();
            Reader.MoveToContent();

            while ((Reader.NodeType != System.Xml.XmlNodeType.EndElement))
            {
                if ((Reader.NodeType == System.Xml.XmlNodeType.Element))
                {
                    if (((object)Reader.LocalName == (object)this.id_WSPanel))
                    {
                        WorkspacePanel obj = Read_WSPanel(false, true);
                        if (obj.IsCompatible) wpc.Add(obj);
                    }
                    else
                    {
                        UnknownNode(wpc);
                    }
                }
                else
                {
                    UnknownNode(wpc);
                }
                Reader.MoveToContent();
            }

            ReadEndElement();
        }

        /// <summary>
        /// Keeps the RibbonContent element under the Ribbon element as the group's ribbon content
        /// node; it is loaded into ribbon content when first read (RibbonCollection.RibbonContents).
        /// </summary>
        private void Read_RibbonRoot(bool isNullable, bool checkType, MenuGroup o)
        {
            // The parameters come in a different order from the other readers here, with the
            // MenuGroup last.
            if (isNullable && ReadNull()) return;
            // With checkType false, xsiType stays null and the element is accepted whatever its
            // xsi:type.
            System.Xml.XmlQualifiedName xsiType = checkType ? GetXsiType() : null;
            if (xsiType == null || ((object)xsiType.Name == (object)this.id_RibbonRoot))
            { }
            else
                throw CreateUnknownTypeException(xsiType);
            // There is a single flag: only the first RibbonContent is kept, and a later one is
            // reported as unknown rather than replacing it.
            bool[] paramsRead = new bool[1];
            while (Reader.MoveToNextAttribute())
                if (!IsXmlnsAttribute(Reader.Name)) UnknownNode(o);

            Reader.MoveToElement();
            if (Reader.IsEmptyElement)
            {
                Reader.Skip();
                return;
            }

            Reader.ReadStartElement();
            Reader.MoveToContent();

            while (Reader.NodeType != System.Xml.XmlNodeType.EndElement)
            {
                if (Reader.NodeType == System.Xml.XmlNodeType.Element)
                {
                    if (!paramsRead[0] && ((object)Reader.LocalName == (object)this.id_RibbonContentRoot))
                    {
                        // ReadXmlNode takes the whole RibbonContent subtree as one XmlNode without
                        // interpreting its contents and leaves the reader after it.
                        o.RibbonCollection.RibbonContentsNode = ReadXmlNode(false);
                        paramsRead[0] = true;
                    }
                    else
                    {
                        UnknownNode(o);
                    }
                }
                else
                {
                    UnknownNode(o);
                }
                Reader.MoveToContent();
            }

            ReadEndElement();
        }
    }
}
