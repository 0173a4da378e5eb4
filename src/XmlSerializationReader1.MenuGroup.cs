/*
 * Reads the menu group section of a customization XML document into the object model, with one
 * reader method per element. Each method first handles an optional xsi:nil and checks xsi:type,
 * then reads the attributes it knows. A self-closing element returns at that point; otherwise the
 * method loops over the children until the end tag and finishes with ReadEndElement, so the caller
 * resumes on the next sibling. Read23_MenuGroup hands the group to Read29_MenuRoot, which passes
 * the group's own collections to the root readers; most of those readers then drop any element
 * whose IsCompatible is false. Several readers share the static CUIParser.currentFileVersion,
 * which decides which property a Revision child fills.
 */
using System;
using System.Xml;
using System.Xml.Serialization;
using System.Windows;
using System.ComponentModel;
using System.IO;

namespace Autodesk.AutoCAD.Customization {
    /// <remarks/>
    internal partial class XmlSerializationReader1 : System.Xml.Serialization.XmlSerializationReader {
        /// <remarks/>
        private string id24_PopMenuRoot;

        /// <remarks/>
        private string id33_MenuItem;

        /// <remarks/>
        private string id15_ScreenMenuRoot;

        /// <remarks/>
        private string id5_MenuGroup;

        /// <remarks/>
        private string id106_Command;

        /// <remarks/>
        private string id108_SmallImage;

        /// <remarks/>
        private string id112_DigitizerButtonRoot;

        /// <remarks/>
        private string id38_Macro;

        /// <remarks/>
        private string id35_MenuAccelerator;

        /// <remarks/>
        private string id107_HelpString;

        /// <remarks/>
        private string id71_UID;

        /// <remarks/>
        private string id34_Accelerator;

        /// <remarks/>
        private string id81_pUID;

        /// <remarks/>
        private string id113_LSPFile;

        /// <remarks/>
        private string id61_Image;

        /// <remarks/>
        private string id39_MenuMacro;

        /// <remarks/>
        private string id31_OverrideRoot;

        /// <remarks/>
        private string id40_MacroGroup;

        /// <remarks/>
        private string id104_Citizen;

        /// <remarks/>
        private string id105_type;

        /// <remarks/>
        private string id111_MouseButtonRoot;

        /// <remarks/>
        private string id36_AcceleratorRoot;

        /// <remarks/>
        private string id20_ToolbarRoot;

        /// <remarks/>
        private string id37_MenuRoot;

        /// <remarks/>
        private string id54_Item;

        /// <remarks/>
        private string id9_TabletMenuRoot;

        /// <remarks/>
        private string id12_ImageMenuRoot;

        /// <remarks/>
        private string id75_Name;

        /// <remarks/>
        private string id114_KeyCombo;

        /// <remarks/>
        private string id109_LargeImage;

        /// <remarks/>
        private string id3_Revision;

        /// <remarks/>
        private string id3_ModifiedRev;

        /// <remarks/>
        private string id_DoubleClickRoot;

        /// <remarks/>
        private string id_ToolPanelRoot;

        /// <remarks/>
        private string id143_PanelSetRoot;

        /// <remarks/>
        private string id_WSPanel;

        /// <remarks/>
        private string id_DisplayName;

        /// <remarks/>
        private string id_ToolTip;

        /// <remarks/>
        private string id_TTCommandName;

        /// <remarks/>
        private string id_TTCLICommand;

        /// <remarks/>
        private string id_TTEnableHelp;

        /// <remarks/>
        private string id_TTHelpSource;

        /// <remarks/>
        private string id_TTHelpTopic;

        /// <remarks/>
        private string id_TTBasicContent;

        /// <remarks/>
        private string id_TTExtendedContent;

        /// <remarks/>
        private string id_TTUriSource;

        /// <remarks/>
        private string id_TTSourceKey;

        /// <remarks/>
        private string id_RolloverTooltipRoot;

        /// <remarks/>
        private string id_QuickPropertiesRoot;

        /// <remarks/>
        private string id_Tags;

        /// <remarks/>
        private string id_RibbonRoot;

        /// <remarks/>
        private WorkspacePanel Read_WSPanel(bool isNullable, bool checkType) {
            // With isNullable true, an element marked xsi:nil is consumed by ReadNull and the
            // method returns null without building a WorkspacePanel.
            if (isNullable && ReadNull()) return null;
            // With checkType false no xsi:type lookup is made and any element is read as a panel;
            // with checkType true an element with no xsi:type gives null here and is also
            // accepted.
            System.Xml.XmlQualifiedName xsiType = checkType ? GetXsiType() : null;
            // Strings are compared by reference rather than by value, which only matches when the
            // id fields and the reader's names come from the same name table; an xsi:type that
            // names any other type aborts the read.
            if (xsiType == null || ((object)xsiType.Name == (object)this.id_WSPanel))
            { }
            else
                throw CreateUnknownTypeException(xsiType);
            // The panel is created before any attribute is read, so each unexpected attribute or
            // child can be reported to UnknownNode with the object being built.
            WorkspacePanel o = new WorkspacePanel();
            // Each slot records that its attribute or element has been consumed, so a duplicate is
            // passed to UnknownNode instead of overwriting the first value.
            bool[] paramsRead = new bool[5];
            // Attributes are matched in any order, and each known one must also carry the
            // namespace held in id54_Item; the same name in another namespace counts as unknown.
            while (Reader.MoveToNextAttribute()) {
                // Slot 1 marks MenuGroup; its value is stored as raw attribute text with no
                // conversion or check.
                if (!paramsRead[1] && ((object)Reader.LocalName == (object)this.id5_MenuGroup) && ((object)Reader.NamespaceURI == (object)this.id54_Item)) {
                    o.MenuGroup = Reader.Value;
                    paramsRead[1] = true;
                }
                else if (!paramsRead[2] && ((object)Reader.LocalName == (object)this.id81_pUID) && ((object)Reader.NamespaceURI == (object)this.id54_Item)) {
                    // pUID fills PanelID and UID fills ElementID, so the panel keeps two separate
                    // identifiers taken from two separate attributes.
                    o.PanelID = Reader.Value;
                    paramsRead[2] = true;
                }
                else if (!paramsRead[3] && ((object)Reader.LocalName == (object)this.id71_UID) && ((object)Reader.NamespaceURI == (object)this.id54_Item)) {
                    o.ElementID = Reader.Value;
                    paramsRead[3] = true;
                }
                else if (!IsXmlnsAttribute(Reader.Name)) {
                    // Any attribute that is not an xmlns declaration and was not matched above,
                    // including a second copy of MenuGroup, pUID or UID, is reported here against
                    // the panel.
                    UnknownNode(o);
                }
            }

            // Returns the reader from the last attribute to the element so that IsEmptyElement and
            // ReadStartElement act on the element itself.
            Reader.MoveToElement();
            // A self-closing element has no children and no end tag, so it is skipped and the
            // object is returned with only its attribute values.
            if (Reader.IsEmptyElement) {
                // Skip consumes the whole empty element, so the caller's loop resumes at the next
                // sibling.
                Reader.Skip();
                return o;
            }
            // ReadStartElement consumes the start tag; MoveToContent then passes over whitespace,
            // comments and processing instructions so the loop starts on the first child or on the
            // end tag.
            Reader.ReadStartElement();
            Reader.MoveToContent();

            // Each pass must consume at least one node, which every branch does through a Read
            // call, ReadElementString or UnknownNode; a branch that consumed nothing would loop
            // for ever on the same node.
            while (Reader.NodeType != System.Xml.XmlNodeType.EndElement) {
                if (Reader.NodeType == System.Xml.XmlNodeType.Element) {
                    // Child elements are matched on local name alone, with no namespace check,
                    // unlike the attributes above.
                    if (!paramsRead[0] && ((object)Reader.LocalName == (object)this.id3_Revision)) {
                        // Due to a mistake in the way we implemented the
                        // <WSPanel> node, for the elements saved with CUI file
                        // versions 3.0 or below, the wrong revision was copied
                        // into the <WSPanel> node's CompatibilityRevision
                        // instead of the SerializedRevision. For file versions
                        // 3.1 and higher, the reverse is the case.
                        FileVersion f = new FileVersion(0, 3, 2, 0);
                        // Files older than FileVersion(0, 3, 2, 0) stored this element's own
                        // revision under Revision, so it goes to SerializedRevision; newer files
                        // keep the compatibility revision there.
                        if (CUIParser.currentFileVersion < f) {
                            o.SerializedRevision = Read3_Revision(false, true);
                            // Only the first Revision element is honoured; a later one falls
                            // through to UnknownNode.
                            paramsRead[0] = true;
                        } else {
                            // CUIParser.currentFileVersion is static state shared by every reader
                            // here, so it has to hold the version of the file being read before
                            // this method runs; a value left over from another file would send the
                            // revision to the wrong property.
                            o.CompatibilityRevision = Read3_Revision(false, true);
                            paramsRead[0] = true;
                        }
                    }
                    else if (((object)Reader.LocalName == (object)this.id3_ModifiedRev)) {
                        // ModifiedRev has no flag, so each occurrence overwrites
                        // SerializedRevision; in an older file it competes with Revision, and
                        // whichever of the two comes later in the element wins.
                        o.SerializedRevision = Read3_Revision(false, true);
                    }
                    else {
                        // Any other child element, including a second Revision, goes to
                        // UnknownNode, which consumes it so the loop can advance.
                        UnknownNode(o);
                    }
                }
                else {
                    // Stray text or CDATA between children is also reported and consumed here.
                    UnknownNode(o);
                }
                // Skips whitespace and comments so that the loop test only sees element or
                // end-element nodes.
                Reader.MoveToContent();
            }
            // Consumes the closing tag, leaving the reader on the node after this element for the
            // caller.
            ReadEndElement();
            // The panel returned holds only strings and revisions; this method does not attach it
            // to any parent object.
            return o;
        }

        /// <remarks/>
        private DockedFloatingIgnoreToggle Read20_DockedFloatingIgnoreToggle(string s) {
            // Unrecognised or missing values fall back to ignore rather than throwing, so a bad
            // value never stops the load.
            switch (s) {
                case @"docked": return DockedFloatingIgnoreToggle.docked;
                case @"floating": return DockedFloatingIgnoreToggle.floating;
                case @"ignore": return DockedFloatingIgnoreToggle.ignore;
                // Matching is case-sensitive and the default repeats the ignore case, so an
                // explicit "ignore", an empty value and a misspelling such as "Docked" all give
                // the same result and cannot be told apart afterwards.
                default: return DockedFloatingIgnoreToggle.ignore;
            }
        }

        /// <remarks/>
        private YesNoIgnoreToggle Read21_YesNoIgnoreToggle(string s) {
            // Any value other than yes or no becomes ignore.
            switch (s) {
                case @"yes": return YesNoIgnoreToggle.yes;
                case @"no": return YesNoIgnoreToggle.no;
                case @"ignore": return YesNoIgnoreToggle.ignore;
                // A capitalised "Yes" is not matched and becomes ignore, not yes.
                default: return YesNoIgnoreToggle.ignore;
            }
        }

        /// <remarks/>
        private OnOffIgnoreToggle Read22_OnOffIgnoreToggle(string s) {
            // Any value other than on or off becomes ignore.
            switch (s) {
                case @"on": return OnOffIgnoreToggle.on;
                case @"off": return OnOffIgnoreToggle.off;
                case @"ignore": return OnOffIgnoreToggle.ignore;
                // Example: "ON" in capitals falls through to the default and yields ignore.
                default: return OnOffIgnoreToggle.ignore;
            }
        }

        /// <remarks/>
        private ApplicationAndDrawingStatusBarsToggle Read_ApplicationAndDrawingStatusBarsToggle(string s) {
            // Unrecognised values default to ApplicationOnly rather than throwing.
            switch (s) {
                case @"AllOff": return ApplicationAndDrawingStatusBarsToggle.AllOff;
                case @"ApplicationOnly": return ApplicationAndDrawingStatusBarsToggle.ApplicationOnly;
                case @"AllOn": return ApplicationAndDrawingStatusBarsToggle.AllOn;
                case @"DrawingStatusBarOnly": return ApplicationAndDrawingStatusBarsToggle.DrawingStatusBarOnly;
                // Example: "allon" in lower case is not matched and yields ApplicationOnly rather
                // than AllOn.
                default: return ApplicationAndDrawingStatusBarsToggle.ApplicationOnly;
            }
        }

        /// <remarks/>
        private MenuBarToggle Read_MenuBarToggle(string s) {
            // Anything other than off, including an empty string, turns the menu bar on.
            switch (s) {
                case @"on": return MenuBarToggle.on;
                case @"off": return MenuBarToggle.off;
                // A null argument also reaches the default, since no case matches null, and gives
                // on.
                default: return MenuBarToggle.on;
            }
        }

        /// <remarks/>
        private ModelLayoutIgnoreToggle Read64_ModelLayoutIgnoreToggle(string s) {
            // Unrecognised values default to Model, not to ignore.
            switch (s) {
                case @"Model": return ModelLayoutIgnoreToggle.Model;
                case @"Layout": return ModelLayoutIgnoreToggle.Layout;
                case @"ignore": return ModelLayoutIgnoreToggle.ignore;
                // Example: "layout" in lower case yields Model, while "model" in lower case also
                // yields Model through the default.
                default: return ModelLayoutIgnoreToggle.Model;
            }
        }

        /// <remarks/>
        private void Read23_MenuGroup(MenuGroup o, bool isNullable, bool checkType) {
            // This reader fills a MenuGroup supplied by the caller and returns nothing, so on
            // xsi:nil the caller's object is left exactly as it was.
            if (isNullable && ReadNull()) return;
            System.Xml.XmlQualifiedName xsiType = checkType ? GetXsiType() : null;
            // The same xsi:type rule as the other readers applies: no type attribute, or one
            // naming MenuGroup, passes; any other name throws before the group is touched.
            if (xsiType == null || ((object)xsiType.Name == (object)this.id5_MenuGroup))
            { }
            else
                throw CreateUnknownTypeException(xsiType);
            // MacroGroups comes from the supplied object; when it is null, every MacroGroup child
            // is skipped instead of read.
            MacroGroupCollection macroGroups = o.MacroGroups;
            // Slot 2 marks MenuRoot, 3 Name and 4 DisplayName.
            bool[] paramsRead = new bool[5];
            while (Reader.MoveToNextAttribute()) {
                if (!paramsRead[3] && ((object)Reader.LocalName == (object)this.id75_Name) && ((object)Reader.NamespaceURI == (object)this.id54_Item)) {
                    o.Name = Reader.Value;
                    // Name also seeds DisplayName, so a DisplayName attribute only needs to be
                    // present when it differs; whichever attribute comes later in the element
                    // wins.
                    o.DisplayName = Reader.Value;
                    // Example: Name="A" then DisplayName="B" leaves Name A and DisplayName B;
                    // DisplayName="B" then Name="A" leaves both as A.
                    paramsRead[3] = true;
                }
                // DisplayName is matched on local name alone, with no namespace check, unlike
                // Name.
                else if (!paramsRead[4] && ((object)Reader.LocalName == (object)this.id_DisplayName)) {
                    o.DisplayName = Reader.Value;
                    paramsRead[4] = true;
                }
                else if (!IsXmlnsAttribute(Reader.Name)) {
                    // Unmatched attributes, including a second Name or DisplayName, are reported
                    // against the group.
                    UnknownNode(o);
                }
            }

            Reader.MoveToElement();
            if (Reader.IsEmptyElement) {
                Reader.Skip();
                // A self-closing MenuGroup keeps only its attribute values and whatever
                // collections it already held; no macro groups or menu root are read.
                return;
            }
            Reader.ReadStartElement();
            Reader.MoveToContent();

            while (Reader.NodeType != System.Xml.XmlNodeType.EndElement) {
                if (Reader.NodeType == System.Xml.XmlNodeType.Element) {
                    // MacroGroup children are unguarded, so any number of them are appended in
                    // document order.
                    if (((object)Reader.LocalName == (object)this.id40_MacroGroup)) {
                        // Every MacroGroup that is read is added, whether or not it holds any
                        // macros; unlike menu macros, groups are not filtered by compatibility or
                        // content.
                        if (macroGroups == null) Reader.Skip(); else macroGroups.Add(Read24_MacroGroup(false, true));
                    }
                    else if (!paramsRead[2] && ((object)Reader.LocalName == (object)this.id37_MenuRoot)) {
                        // Only the first MenuRoot is read into the group; a second one is treated
                        // as unknown.
                        Read29_MenuRoot(o, false, true);
                        // Read29_MenuRoot writes into the group's collections itself, so this
                        // method only records that the root has been seen.
                        paramsRead[2] = true;
                    }
                    else {
                        UnknownNode(o);
                    }
                }
                else {
                    // Non-element content inside the group is reported and consumed.
                    UnknownNode(o);
                }
                Reader.MoveToContent();
            }
            // ReadEndElement consumes the closing tag so the caller continues after this group.
            ReadEndElement();
        }

        /// <remarks/>
        private MacroGroup Read24_MacroGroup(bool isNullable, bool checkType) {
            // With isNullable true an xsi:nil MacroGroup returns null; the only caller shown
            // passes false, so a nil element there is read as an ordinary group.
            if (isNullable && ReadNull()) return null;
            System.Xml.XmlQualifiedName xsiType = checkType ? GetXsiType() : null;
            if (xsiType == null || ((object)xsiType.Name == (object)this.id40_MacroGroup))
            { }
            else
                throw CreateUnknownTypeException(xsiType);
            // A fresh MacroGroup is built on each call; the caller decides where to add it.
            MacroGroup o = new MacroGroup();

            // Makes sure the collection exists, so a MacroGroup with no MenuMacro children still
            // has an empty, non-null MenuMacros.
            if (o.MenuMacros == null) o.MenuMacros = new MenuMacroCollection();

            // The local variable refers to the same collection as o.MenuMacros, so items added
            // through it appear in the group.
            MenuMacroCollection menuMacros = o.MenuMacros;
            // Slot 2 marks Name and slot 3 Citizen.
            bool[] paramsRead = new bool[5];
            while (Reader.MoveToNextAttribute()) {
                if (!paramsRead[2] && ((object)Reader.LocalName == (object)this.id75_Name) && ((object)Reader.NamespaceURI == (object)this.id54_Item)) {
                    o.Name = Reader.Value;
                    paramsRead[2] = true;
                }
                else if (!paramsRead[3] && ((object)Reader.LocalName == (object)this.id104_Citizen) && ((object)Reader.NamespaceURI == (object)this.id54_Item)) {
                    // Citizen is kept as raw attribute text; no conversion or check is applied.
                    o.Citizen = Reader.Value;
                    paramsRead[3] = true;
                }
                else if (!IsXmlnsAttribute(Reader.Name)) {
                    // Unmatched attributes, including a second Name or Citizen, are reported
                    // against the macro group.
                    UnknownNode(o);
                }
            }
            Reader.MoveToElement();
            if (Reader.IsEmptyElement) {
                Reader.Skip();
                // A self-closing MacroGroup returns with its attributes and an empty MenuMacros
                // collection.
                return o;
            }
            Reader.ReadStartElement();
            Reader.MoveToContent();

            while (Reader.NodeType != System.Xml.XmlNodeType.EndElement) {
                if (Reader.NodeType == System.Xml.XmlNodeType.Element) {
                    if (((object)Reader.LocalName == (object)this.id39_MenuMacro)) {
                        // Each MenuMacro is read in full before the keep-or-drop test, so the
                        // reader always advances past it even when it is dropped.
                        if (menuMacros == null) Reader.Skip();
                        else {
                            MenuMacro menuMacro = Read25_MenuMacro(false, true);
                            // A MenuMacro is kept only when it is compatible and still holds at
                            // least one Macro after its own incompatible macros were dropped;
                            // otherwise it is read and discarded.
                            if (menuMacro.IsCompatible && menuMacro.Macros.Count > 0) {
                                // Example: a MenuMacro with two Macro children that are both
                                // incompatible ends with Macros.Count 0 and is not added here,
                                // even if the MenuMacro itself is compatible.
                                menuMacros.Add(menuMacro);
                            }
                        }
                    }
                    else {
                        // Any child other than MenuMacro is reported and consumed.
                        UnknownNode(o);
                    }
                }
                else {
                    UnknownNode(o);
                }
                Reader.MoveToContent();
            }
            ReadEndElement();
            // The group is returned with only the menu macros that passed both checks, in document
            // order.
            return o;
        }

        /// <remarks/>
        private MenuMacro Read25_MenuMacro(bool isNullable, bool checkType) {
            // A nil MenuMacro yields null when isNullable is true; the caller in this file passes
            // false and then reads IsCompatible on the result.
            if (isNullable && ReadNull()) return null;
            System.Xml.XmlQualifiedName xsiType = checkType ? GetXsiType() : null;
            if (xsiType == null || ((object)xsiType.Name == (object)this.id39_MenuMacro))
            { }
            else
                throw CreateUnknownTypeException(xsiType);
            // A new MenuMacro is built for each element and returned to the caller, which may
            // discard it.
            MenuMacro o = new MenuMacro();
            // Guarantees a non-null Macros collection, which the count check in the MacroGroup
            // reader relies on even for an empty MenuMacro element.
            if (o.Macros == null) o.Macros = new MacroCollection();
            MacroCollection macros = o.Macros;
            // Slot 0 marks Revision and slot 2 UID.
            bool[] paramsRead = new bool[3];
            while (Reader.MoveToNextAttribute()) {
                if (!paramsRead[2] && ((object)Reader.LocalName == (object)this.id71_UID) && ((object)Reader.NamespaceURI == (object)this.id54_Item)) {
                    // UID is the only attribute kept; it fills ElementID as raw text.
                    o.ElementID = Reader.Value;
                    paramsRead[2] = true;
                }
                else if (!IsXmlnsAttribute(Reader.Name)) {
                    // Any other attribute is reported against the menu macro.
                    UnknownNode(o);
                }
            }
            Reader.MoveToElement();
            if (Reader.IsEmptyElement) {
                Reader.Skip();
                // A self-closing MenuMacro returns with no macros, so the count check in the
                // caller drops it.
                return o;
            }
            Reader.ReadStartElement();
            Reader.MoveToContent();

            while (Reader.NodeType != System.Xml.XmlNodeType.EndElement) {
                if (Reader.NodeType == System.Xml.XmlNodeType.Element) {
                    // The first Revision child is routed by file version; a later one falls
                    // through to UnknownNode.
                    if (!paramsRead[0] && ((object)Reader.LocalName == (object)this.id3_Revision)) {
                        // Due to a mistake in the way we implemented the
                        // MenuMacro node, for the elements saved with CUI
                        // file versions 3.0 or below, the wrong revision was
                        // copied into the MenuMacro node's
                        // CompatibilityRevision instead of the Revision.
                        // For file versions >= 3.1, the reverse is the case.
                        FileVersion f = new FileVersion(0, 3, 2, 0);
                        // Same version split as for workspace panels: before FileVersion(0, 3, 2,
                        // 0) Revision holds the element's own revision.
                        if (CUIParser.currentFileVersion < f) {
                            o.SerializedRevision = Read3_Revision(false, true);
                            paramsRead[0] = true;
                        } else {
                            // Example: a file whose version equals FileVersion(0, 3, 2, 0) is not
                            // less than f, so its Revision goes to CompatibilityRevision.
                            o.CompatibilityRevision = Read3_Revision(false, true);
                            paramsRead[0] = true;
                        }
                    }
                    else if (((object)Reader.LocalName == (object)this.id3_ModifiedRev)) {
                        // ModifiedRev is unguarded, so the last one read sets SerializedRevision.
                        o.SerializedRevision = Read3_Revision(false, true);
                    }
                    else if (((object)Reader.LocalName == (object)this.id38_Macro)) {
                        if (macros == null) Reader.Skip(); else {
                            // Macro children have no flag, so any number are read, each in
                            // document order.
                            Macro macro = Read26_Macro(false, true);
                            // Incompatible macros are consumed from the stream but not added, so
                            // the MenuMacro may end up with none.
                            if (macro.IsCompatible) {
                                // Kept macros stay in document order, and a macro's index in
                                // Macros counts only the compatible ones before it.
                                macros.Add(macro);
                            }
                        }
                    }
                    else {
                        // Any other child element is reported and consumed.
                        UnknownNode(o);
                    }
                }
                else {
                    UnknownNode(o);
                }
                Reader.MoveToContent();
            }
            ReadEndElement();
            // The caller decides whether to keep this MenuMacro from its IsCompatible and its
            // macro count.
            return o;
        }

        /// <remarks/>
        private Macro Read26_Macro(bool isNullable, bool checkType) {
            // With isNullable true a nil Macro gives null; the caller in this file passes false
            // and reads IsCompatible on the result.
            if (isNullable && ReadNull()) return null;
            System.Xml.XmlQualifiedName xsiType = checkType ? GetXsiType() : null;
            if (xsiType == null || ((object)xsiType.Name == (object)this.id38_Macro))
            { }
            else
                throw CreateUnknownTypeException(xsiType);
            // A new Macro is built for each element; its type keeps its initial value unless a
            // type attribute is read.
            Macro o = new Macro();
            // Slot 0 marks Revision, 1 Name, 2 Command, 3 HelpString, 4 SmallImage, 5 LargeImage,
            // 6 ToolTip, 7 CLICommand and 8 the type attribute.
            bool[] paramsRead = new bool[9];
            while (Reader.MoveToNextAttribute()) {
                // type must carry the id54_Item namespace like the other attributes; in any other
                // namespace it is reported as unknown.
                if (!paramsRead[8] && ((object)Reader.LocalName == (object)this.id105_type) && ((object)Reader.NamespaceURI == (object)this.id54_Item)) {
                    // Unlike the toggle readers, an unknown value here raises an exception instead
                    // of falling back to a default.
                    o.type = Read28_MacroType(Reader.Value);
                    // The slot is set only after Read28_MacroType returns, so an unknown value
                    // throws before the flag is recorded.
                    paramsRead[8] = true;
                }
                else if (!IsXmlnsAttribute(Reader.Name)) {
                    // Any other attribute, or a second type, is reported against the macro.
                    UnknownNode(o);
                }
            }

            Reader.MoveToElement();
            if (Reader.IsEmptyElement) {
                Reader.Skip();
                // A self-closing Macro keeps only its type attribute and has no name, command,
                // images or tooltip.
                return o;
            }
            Reader.ReadStartElement();
            Reader.MoveToContent();

            while (Reader.NodeType != System.Xml.XmlNodeType.EndElement) {
                if (Reader.NodeType == System.Xml.XmlNodeType.Element) {
                    // Only the first Revision child is routed by file version; a second one is
                    // reported as unknown.
                    if (!paramsRead[0] && ((object)Reader.LocalName == (object)this.id3_Revision)) {
                        // Due to a mistake in the way we implemented the
                        // Macro node, for the elements saved with CUI
                        // file versions 3.0 or below, the wrong revision was
                        // copied into the Macro node's CompatibilityRevision
                        // attribute instead of the Revision. We must also
                        // explicitly set the Macro node's CompatibilityRevision
                        // since this didn't used to exist.
                        FileVersion f = new FileVersion(0, 3, 2, 0);
                        // For older files the compatibility revision is built rather than read,
                        // using the user version from o.Revision; SerializedRevision must be
                        // assigned first so that o.Revision reflects the value just read.
                        if (CUIParser.currentFileVersion < f) {
                            o.SerializedRevision = Read3_Revision(false, true);
                            // Only the user version is carried over from the revision just read;
                            // the other two constructor arguments are the same for every older
                            // file.
                            o.CompatibilityRevision = new Revision(16, 2, o.Revision.UserVersion);
                            paramsRead[0] = true;
                        } else {
                            // Files at or above the threshold store the compatibility revision
                            // directly, so no value is built here.
                            o.CompatibilityRevision = Read3_Revision(false, true);
                            paramsRead[0] = true;
                        }
                    }
                    else if (((object)Reader.LocalName == (object)this.id3_ModifiedRev)) {
                        // ModifiedRev is unguarded, and the last one read sets SerializedRevision.
                        o.SerializedRevision = Read3_Revision(false, true);
                    }
                    else if (((object)Reader.LocalName == (object)this.id_Tags)) {
                        // Tags may repeat; each one is appended as plain text in document order.
                        o.Tags.Add(Reader.ReadElementString());
                    }
                    else if (!paramsRead[1] && ((object)Reader.LocalName == (object)this.id75_Name)) {
                        // Name and HelpString are read as translatable strings into their
                        // serialized properties rather than as plain text.
                        o.SerializedName = Read11_XlateString(false, true);
                        // Only the first Name child is read; a second one is reported and
                        // consumed.
                        paramsRead[1] = true;
                    }
                    else if (!paramsRead[2] && ((object)Reader.LocalName == (object)this.id106_Command)) {
                        // Command is plain element text, read only once.
                        o.Command = Reader.ReadElementString();
                        // A second Command child is reported and consumed rather than overwriting
                        // the first.
                        paramsRead[2] = true;
                    }
                    else if (!paramsRead[3] && ((object)Reader.LocalName == (object)this.id107_HelpString)) {
                        // HelpString is read the same way as Name, and only the first is kept.
                        o.SerializedHelpString = Read11_XlateString(false, true);
                        paramsRead[3] = true;
                    }
                    else if (!paramsRead[4] && ((object)Reader.LocalName == (object)this.id108_SmallImage)) {
                        // ReadImage returns only the image element's Name attribute, so SmallImage
                        // holds that text, or null when the attribute is absent.
                        o.SmallImage = ReadImage(false, true);
                        paramsRead[4] = true;
                    }
                    else if (!paramsRead[5] && ((object)Reader.LocalName == (object)this.id109_LargeImage)) {
                        // LargeImage follows the same rule as SmallImage, and only the first
                        // LargeImage child is read.
                        o.LargeImage = ReadImage(false, true);
                        paramsRead[5] = true;
                    }
                    else if (!paramsRead[6] && ((object)Reader.LocalName == (object)this.id_ToolTip)) {
                        // The tooltip is created with the macro as its owner before its content is
                        // read into it.
                        o.ToolTip = new ToolTip(o);
                        // Read_ToolTip fills the instance passed to it and returns that same
                        // instance; the return value can be ignored because o.ToolTip already
                        // refers to it.
                        Read_ToolTip(o.ToolTip, false, true);
                        paramsRead[6] = true;
                    }
                    else if (!paramsRead[7] && ((object)Reader.LocalName == (object)this.id_TTCLICommand)) {
                        // The CLI command is read as a translatable string into
                        // SerializedCLICommand, and only the first is kept.
                        o.SerializedCLICommand = Read11_XlateString(false, true);
                        paramsRead[7] = true;
                    }
                    else {
                        // Any other child, such as a second Name or Command, is reported and
                        // consumed.
                        UnknownNode(o);
                    }
                }
                else {
                    UnknownNode(o);
                }
                Reader.MoveToContent();
            }
            ReadEndElement();
            // The macro is returned whatever its compatibility; each caller applies its own
            // IsCompatible check.
            return o;
        }

        /// <remarks/>
        private string ReadImage(bool isNullable, bool checkType) {
            // With isNullable true a nil image gives null, the same result as an image with no
            // Name attribute.
            if (isNullable && ReadNull()) return null;
            System.Xml.XmlQualifiedName xsiType = checkType ? GetXsiType() : null;
            if (xsiType == null || ((object)xsiType.Name == (object)this.id61_Image))
            { }
            else
                throw CreateUnknownTypeException(xsiType);

            // result stays null unless a Name attribute in the id54_Item namespace is present.
            string result = null;
            // Only slot 3 is used, marking the Name attribute.
            bool[] paramsRead = new bool[4];
            while (Reader.MoveToNextAttribute()) {
                if (!paramsRead[3] && ((object)Reader.LocalName == (object)this.id75_Name) && ((object)Reader.NamespaceURI == (object)this.id54_Item)) {
                    result = Reader.Value;
                    paramsRead[3] = true;
                }
                else if (!IsXmlnsAttribute(Reader.Name)) {
                    // Unknown attributes are reported against the current name string, which may
                    // still be null at this point.
                    UnknownNode(result);
                }
            }

            Reader.MoveToElement();
            if (Reader.IsEmptyElement) {
                Reader.Skip();
                // A self-closing image, the usual form, returns the name as soon as the attributes
                // are read.
                return result;
            }

            Reader.ReadStartElement();
            Reader.MoveToContent();
            // Every child node is reported and consumed, and none adds to the result, so the
            // content of an image element has no effect.
            while (Reader.NodeType != System.Xml.XmlNodeType.EndElement) {
                if (Reader.NodeType == System.Xml.XmlNodeType.Element) {
                    UnknownNode(result);
                }
                else {
                    UnknownNode(result);
                }
                Reader.MoveToContent();
            }
            ReadEndElement();
            // The name string is returned unchanged; no image is loaded or checked here.
            return result;
        }

        /// <remarks/>
        private ToolTip Read_ToolTip(ToolTip o, bool isNullable, bool checkType) {
            // With isNullable true a nil element returns null and leaves o as it was.
            if (isNullable && ReadNull()) return null;
            System.Xml.XmlQualifiedName xsiType = checkType ? GetXsiType() : null;
            if (xsiType == null || ((object)xsiType.Name == (object)this.id_ToolTip))
            { }
            else
                throw CreateUnknownTypeException(xsiType);
            // Slot 1 marks ExtendedContent, 2 CommandName, 3 EnableHelp, 4 HelpSource and 5
            // HelpTopic.
            bool[] paramsRead = new bool[6];
            while (Reader.MoveToNextAttribute()) {
                if (!paramsRead[2] && ((object)Reader.LocalName == (object)this.id_TTCommandName) && ((object)Reader.NamespaceURI == (object)this.id54_Item)) {
                    // CommandName is raw attribute text, kept without checks.
                    o.CommandName = Reader.Value;
                    paramsRead[2] = true;
                }
                else if (!paramsRead[3] && ((object)Reader.LocalName == (object)this.id_TTEnableHelp) && ((object)Reader.NamespaceURI == (object)this.id54_Item)) {
                    // XmlConvert accepts only true, false, 1 or 0 here; any other text throws a
                    // FormatException.
                    o.EnableHelp = System.Xml.XmlConvert.ToBoolean(Reader.Value);
                    paramsRead[3] = true;
                }
                else if (!paramsRead[4] && ((object)Reader.LocalName == (object)this.id_TTHelpSource) && ((object)Reader.NamespaceURI == (object)this.id54_Item)) {
                    // HelpSource and HelpTopic are plain strings; only the first of each is kept.
                    o.HelpSource = Reader.Value;
                    paramsRead[4] = true;
                }
                else if (!paramsRead[5] && ((object)Reader.LocalName == (object)this.id_TTHelpTopic) && ((object)Reader.NamespaceURI == (object)this.id54_Item)) {
                    o.HelpTopic = Reader.Value;
                    paramsRead[5] = true;
                }
                else if (!IsXmlnsAttribute(Reader.Name)) {
                    // Any other attribute, or a repeat of a known one, is reported against the
                    // tooltip.
                    UnknownNode(o);
                }
            }

            Reader.MoveToElement();
            if (Reader.IsEmptyElement) {
                Reader.Skip();
                // A self-closing tooltip keeps only its attribute values.
                return o;
            }
            Reader.ReadStartElement();
            Reader.MoveToContent();

            while (Reader.NodeType != System.Xml.XmlNodeType.EndElement) {
                if (Reader.NodeType == System.Xml.XmlNodeType.Element) {
                    // BasicContent has no flag set after reading, so a repeated BasicContent
                    // replaces the earlier one.
                    if (!paramsRead[0] && ((object)Reader.LocalName == (object)this.id_TTBasicContent)) {
                        o.SerializedBasicContent = Read11_XlateString(false, true);
                    }
                    else if (!paramsRead[1] && ((object)Reader.LocalName == (object)this.id_TTExtendedContent)) {
                        // ExtendedContent is read only once; a later one is treated as unknown.
                        o.ExtendedContent = Read_TTExtendedContent(false, true);
                        // Read_TTExtendedContent builds a new ToolTipContent, so the extended
                        // content is replaced rather than merged.
                        paramsRead[1] = true;
                    }
                    else {
                        UnknownNode(o);
                    }
                }
                else {
                    // Text between child elements is reported and consumed.
                    UnknownNode(o);
                }
                Reader.MoveToContent();
            }
            ReadEndElement();
            // Returns the same object it was given, now filled.
            return o;
        }

        /// <remarks/>
        private ToolTipContent Read_TTExtendedContent(bool isNullable, bool checkType) {
            // A nil ExtendedContent gives null when isNullable is true; the caller shown passes
            // false.
            if (isNullable && ReadNull()) return null;
            System.Xml.XmlQualifiedName xsiType = checkType ? GetXsiType() : null;
            if (xsiType == null || ((object)xsiType.Name == (object)this.id_TTExtendedContent))
            { }
            else
                throw CreateUnknownTypeException(xsiType);
            // Only the UriSource and SourceKey attributes carry data; every child node is passed
            // to UnknownNode.
            ToolTipContent o = new ToolTipContent();

            // Slot 2 marks UriSource and slot 3 SourceKey.
            bool[] paramsRead = new bool[6];
            while (Reader.MoveToNextAttribute()) {
                if (!paramsRead[2] && ((object)Reader.LocalName == (object)this.id_TTUriSource) && ((object)Reader.NamespaceURI == (object)this.id54_Item)) {
                    // UriSource is kept as raw text; it is not parsed as a URI here.
                    o.UriSource = Reader.Value;
                    paramsRead[2] = true;
                }
                else if (!paramsRead[3] && ((object)Reader.LocalName == (object)this.id_TTSourceKey) && ((object)Reader.NamespaceURI == (object)this.id54_Item)) {
                    o.SourceKey = Reader.Value;
                    paramsRead[3] = true;
                }
                else if (!IsXmlnsAttribute(Reader.Name)) {
                    // Any other attribute, or a repeated one, is reported against the content
                    // object.
                    UnknownNode(o);
                }
            }
            Reader.MoveToElement();
            if (Reader.IsEmptyElement) {
                Reader.Skip();
                // The usual self-closing form returns here with the two attribute values.
                return o;
            }

            Reader.ReadStartElement();
            Reader.MoveToContent();

            while (Reader.NodeType != System.Xml.XmlNodeType.EndElement) {
                if (Reader.NodeType == System.Xml.XmlNodeType.Element) {
                    UnknownNode(o);
                }
                else {
                    UnknownNode(o);
                }
                Reader.MoveToContent();
            }
            ReadEndElement();
            // The content returned has at most UriSource and SourceKey set.
            return o;
        }

        /// <remarks/>
        private MacroType Read28_MacroType(string s) {
            // Matching is case-sensitive; for example "file" is not accepted for File and causes
            // an exception.
            switch (s) {
                case @"Any": return MacroType.Any;
                case @"File": return MacroType.File;
                case @"Edit": return MacroType.Edit;
                case @"View": return MacroType.View;
                case @"Insert": return MacroType.Insert;
                case @"Format": return MacroType.Format;
                case @"Tools": return MacroType.Tools;
                case @"Draw": return MacroType.Draw;
                case @"Dimension": return MacroType.Dimension;
                case @"Modify": return MacroType.Modify;
                case @"Window": return MacroType.Window;
                case @"Help": return MacroType.Help;
                case @"Overrides": return MacroType.Overrides;
                case @"Legacy": return MacroType.Legacy;
                // Any other text, including an empty string, reaches the default, and the
                // exception thrown here ends the whole read unless a caller catches it.
                default: throw CreateUnknownConstantException(s, typeof(MacroType));
            }
        }

        /// <remarks/>
        private void Read29_MenuRoot(MenuGroup menuGroup, bool isNullable, bool checkType) {
            // On xsi:nil the group is returned to the caller unchanged.
            if (isNullable && ReadNull()) return;
            System.Xml.XmlQualifiedName xsiType = checkType ? GetXsiType() : null;
            if (xsiType == null || ((object)xsiType.Name == (object)this.id37_MenuRoot))
            { }
            else
                throw CreateUnknownTypeException(xsiType);
            // Slots 1 to 15 mark the child roots in the order tested below, and slot 16 marks the
            // Name attribute.
            bool[] paramsRead = new bool[17];
            while (Reader.MoveToNextAttribute()) {
                if (!paramsRead[16] && ((object)Reader.LocalName == (object)this.id75_Name) && ((object)Reader.NamespaceURI == (object)this.id54_Item)) {
                    // The Name attribute is recognised so it is not reported as unknown, but its
                    // value is not stored.
                    paramsRead[16] = true;
                }
                else if (!IsXmlnsAttribute(Reader.Name)) {
                    // MenuRoot has no object of its own, so unknown attributes and children are
                    // reported against the group.
                    UnknownNode(menuGroup);
                }
            }

            Reader.MoveToElement();
            if (Reader.IsEmptyElement) {
                Reader.Skip();
                // A self-closing MenuRoot adds nothing to the group.
                return;
            }
            Reader.ReadStartElement();
            Reader.MoveToContent();

            while (Reader.NodeType != System.Xml.XmlNodeType.EndElement) {
                if (Reader.NodeType == System.Xml.XmlNodeType.Element) {
                    // The root readers receive the group's existing collections and add to them,
                    // so entries already present are kept.
                    if (!paramsRead[1] && ((object)Reader.LocalName == (object)this.id36_AcceleratorRoot)) {
                        // A second AcceleratorRoot is reported as unknown, so its accelerators are
                        // discarded rather than merged.
                        Read30_AcceleratorRoot(false, true, menuGroup.Accelerators);
                        paramsRead[1] = true;
                    }
                    else if (!paramsRead[2] && ((object)Reader.LocalName == (object)this.id31_OverrideRoot)) {
                        // Overrides are read into the group's TemporaryOverrides collection, and
                        // only the first OverrideRoot is used.
                        Read37_OverrideRoot(false, true, menuGroup.TemporaryOverrides);
                        paramsRead[2] = true;
                    }
                    else if (!paramsRead[3] && ((object)Reader.LocalName == (object)this.id111_MouseButtonRoot)) {
                        // Mouse and digitizer buttons share one reader; the ButtonType argument
                        // tells them apart.
                        Read41_ButtonRoot(false, true, ButtonType.MouseButton, menuGroup.MouseButtons);
                        paramsRead[3] = true;
                    }
                    else if (!paramsRead[4] && ((object)Reader.LocalName == (object)this.id112_DigitizerButtonRoot)) {
                        Read41_ButtonRoot(false, true, ButtonType.DigitizerButton, menuGroup.DigitizerButtons);
                        paramsRead[4] = true;
                    }
                    else if (!paramsRead[5] && ((object)Reader.LocalName == (object)this.id24_PopMenuRoot)) {
                        // Pop menus are added to the group's PopMenus; a second PopMenuRoot is
                        // reported and consumed.
                        Read44_PopMenuRoot(false, true, menuGroup.PopMenus);
                        paramsRead[5] = true;
                    }
                    else if (!paramsRead[6] && ((object)Reader.LocalName == (object)this.id20_ToolbarRoot)) {
                        // Toolbars go to menuGroup.Toolbars, again only from the first
                        // ToolbarRoot.
                        Read48_ToolbarRoot(false, true, menuGroup.Toolbars);
                        paramsRead[6] = true;
                    }
                    else if (!paramsRead[7] && ((object)Reader.LocalName == (object)this.id15_ScreenMenuRoot)) {
                        // Screen, image and tablet menus each fill their own collection, and each
                        // root is accepted once.
                        Read55_ScreenMenuRoot(false, true, menuGroup.ScreenMenus);
                        paramsRead[7] = true;
                    }
                    else if (!paramsRead[8] && ((object)Reader.LocalName == (object)this.id12_ImageMenuRoot)) {
                        Read58_ImageMenuRoot(false, true, menuGroup.ImageMenus);
                        paramsRead[8] = true;
                    }
                    else if (!paramsRead[9] && ((object)Reader.LocalName == (object)this.id9_TabletMenuRoot)) {
                        Read61_TabletMenuRoot(false, true, menuGroup.TabletMenus);
                        paramsRead[9] = true;
                    }
                    else if (((object)Reader.LocalName == (object)this.id113_LSPFile)) {
                        // LSPFile entries repeat freely and are appended as plain text.
                        menuGroup.LspFiles.Add(Reader.ReadElementString());
                    }
                    else if (!paramsRead[10] && ((object)Reader.LocalName == (object)this.id_DoubleClickRoot)) {
                        // Double-click actions, tool panels and panel sets are read from their
                        // first root only.
                        Read_DoubleClickRoot(false, true, menuGroup.DoubleClickActions);
                        paramsRead[10] = true;
                    }
                    else if (!paramsRead[11] && ((object)Reader.LocalName == (object)this.id_ToolPanelRoot)) {
                        Read_ToolPanelRoot(false, true, menuGroup.ToolPanels);
                        paramsRead[11] = true;
                    }
                    else if (!paramsRead[12] && ((object)Reader.LocalName == (object)this.id143_PanelSetRoot)) {
                        Read_PanelSetRoot(false, true, menuGroup.PanelSets);
                        paramsRead[12] = true;
                    }
                    else if (!paramsRead[13] && ((object)Reader.LocalName == (object)this.id_QuickPropertiesRoot)) {
                        // Quick properties and rollover tooltips share one reader but fill
                        // separate collections of the group.
                        Read_QuickPropertiesRoot(false, true, menuGroup.ObjectTypes);
                        paramsRead[13] = true;
                    }
                    else if (!paramsRead[14] && ((object)Reader.LocalName == (object)this.id_RolloverTooltipRoot)) {
                        Read_QuickPropertiesRoot(false, true, menuGroup.RolloverTooltipObjectTypes);
                        paramsRead[14] = true;
                    }
                    else if (!paramsRead[15] && ((object)Reader.LocalName == (object)this.id_RibbonRoot)) {
                        // The ribbon reader takes the whole group rather than a single collection.
                        Read_RibbonRoot(false, true, menuGroup);
                        paramsRead[15] = true;
                    }
                    else {
                        // Any other child, including a repeated root, is reported against the
                        // group and consumed.
                        UnknownNode(menuGroup);
                    }
                }
                else {
                    UnknownNode(menuGroup);
                }
                Reader.MoveToContent();
            }
            // The group's collections now hold everything this MenuRoot added, in document order
            // within each root.
            ReadEndElement();
        }

        /// <remarks/>
        private void Read30_AcceleratorRoot(bool isNullable, bool checkType, AcceleratorCollection accelerators) {
            // On xsi:nil the collection is left unchanged.
            if (isNullable && ReadNull()) return;
            System.Xml.XmlQualifiedName xsiType = checkType ? GetXsiType() : null;
            if (xsiType == null || ((object)xsiType.Name == (object)this.id36_AcceleratorRoot))
            { }
            else
                throw CreateUnknownTypeException(xsiType);
            // The root has no attributes of its own, so each one that is not an xmlns declaration
            // is reported.
            while (Reader.MoveToNextAttribute()) {
                if (!IsXmlnsAttribute(Reader.Name)) {
                    UnknownNode(accelerators);
                }
            }
            Reader.MoveToElement();
            if (Reader.IsEmptyElement) {
                Reader.Skip();
                // An empty AcceleratorRoot adds nothing.
                return;
            }

            Reader.ReadStartElement();
            Reader.MoveToContent();
            while (Reader.NodeType != System.Xml.XmlNodeType.EndElement) {
                if (Reader.NodeType == System.Xml.XmlNodeType.Element) {
                    // MenuAccelerator children have no flag, so any number are read.
                    if (((object)Reader.LocalName == (object)this.id35_MenuAccelerator)) {
                        // When no collection is supplied, accelerators are skipped unread.
                        if (accelerators == null) Reader.Skip();
                        else {
                            MenuAccelerator o = Read31_MenuAccelerator(false, true);
                            // Incompatible accelerators are fully read, to advance the reader, and
                            // then dropped.
                            if (o.IsCompatible) {
                                // Compatible accelerators are appended in document order after any
                                // already in the collection.
                                accelerators.Add(o);
                            }
                        }
                    }
                    else {
                        // Any other child element is reported and consumed.
                        UnknownNode(accelerators);
                    }
                }
                else {
                    UnknownNode(accelerators);
                }
                Reader.MoveToContent();
            }
            // The collection has been filled in place; nothing is returned.
            ReadEndElement();
        }

        /// <remarks/>
        private MenuAccelerator Read31_MenuAccelerator(bool isNullable, bool checkType) {
            // With isNullable true a nil accelerator gives null; the caller here passes false and
            // reads IsCompatible on the result.
            if (isNullable && ReadNull()) return null;
            System.Xml.XmlQualifiedName xsiType = checkType ? GetXsiType() : null;
            if (xsiType == null || ((object)xsiType.Name == (object)this.id35_MenuAccelerator))
            { }
            else
                throw CreateUnknownTypeException(xsiType);
            // A new MenuAccelerator is built for each element.
            MenuAccelerator o = new MenuAccelerator();
            // Slot 0 marks Revision, 1 the Accelerator child and 2 UID.
            bool[] paramsRead = new bool[3];
            while (Reader.MoveToNextAttribute()) {
                if (!paramsRead[2] && ((object)Reader.LocalName == (object)this.id71_UID) && ((object)Reader.NamespaceURI == (object)this.id54_Item)) {
                    // UID fills ElementID as raw text and is the only attribute kept.
                    o.ElementID = Reader.Value;
                    paramsRead[2] = true;
                }
                else if (!IsXmlnsAttribute(Reader.Name)) {
                    UnknownNode(o);
                }
            }

            Reader.MoveToElement();
            if (Reader.IsEmptyElement) {
                Reader.Skip();
                // A self-closing accelerator keeps only its UID.
                return o;
            }
            Reader.ReadStartElement();
            Reader.MoveToContent();

            while (Reader.NodeType != System.Xml.XmlNodeType.EndElement) {
                if (Reader.NodeType == System.Xml.XmlNodeType.Element) {
                    if (!paramsRead[0] && ((object)Reader.LocalName == (object)this.id3_Revision)) {
                        // Due to a mistake in the way implemented the
                        // MenuAccelerator node, for the elements saved with CUI
                        // file versions 3.0 or below, the wrong revision was
                        // copied into the MenuAccelerator node's
                        // CompatibilityRevision instead of the SerializedRevision.
                        // For file versions >= 3.1, the reverse is the case.
                        FileVersion f = new FileVersion(0, 3, 2, 0);
                        // Older files, before FileVersion(0, 3, 2, 0), stored the element's own
                        // revision under Revision.
                        if (CUIParser.currentFileVersion < f) {
                            o.SerializedRevision = Read3_Revision(false, true);
                            paramsRead[0] = true;
                        } else {
                            o.CompatibilityRevision = Read3_Revision(false, true);
                            // Example: at exactly FileVersion(0, 3, 2, 0) the comparison is false,
                            // so Revision fills CompatibilityRevision.
                            paramsRead[0] = true;
                        }
                    }
                    else if (((object)Reader.LocalName == (object)this.id3_ModifiedRev)) {
                        // Read the revision for new elements not for legacy compatible ones
                        o.SerializedRevision = Read3_Revision(false, true);
                    }
                    else if (!paramsRead[1] && ((object)Reader.LocalName == (object)this.id34_Accelerator)) {
                        // The Accelerator child writes straight into this MenuAccelerator rather
                        // than into a separate object.
                        Read32_Accelerator(o, false, true);
                        // Only the first Accelerator child is read; a second is reported and
                        // consumed.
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
            // The accelerator is returned whatever its compatibility; Read30_AcceleratorRoot
            // decides whether to keep it.
            return o;
        }

        /// <remarks/>
        private void Read32_Accelerator(MenuAccelerator o, bool isNullable, bool checkType) {
            // Revisions read here overwrite those set by the outer element; for example, in an
            // older file an outer Revision followed by an inner Revision leaves the inner value in
            // SerializedRevision.
            if (isNullable && ReadNull()) return;
            System.Xml.XmlQualifiedName xsiType = checkType ? GetXsiType() : null;
            if (xsiType == null || ((object)xsiType.Name == (object)this.id34_Accelerator))
            { }
            else
                throw CreateUnknownTypeException(xsiType);
            // Slot 3 is allocated but never set; only revision, key combination and menu item are
            // tracked.
            bool[] paramsRead = new bool[4];
            // The Accelerator element has no attributes of its own, so every attribute that is not
            // an xmlns declaration is reported against the outer object.
            while (Reader.MoveToNextAttribute()) {
                if (!IsXmlnsAttribute(Reader.Name)) {
                    UnknownNode(o);
                }
            }

            Reader.MoveToElement();
            if (Reader.IsEmptyElement) {
                Reader.Skip();
                // An empty Accelerator leaves the outer object without key combination or macro
                // identifier.
                return;
            }
            Reader.ReadStartElement();
            Reader.MoveToContent();

            while (Reader.NodeType != System.Xml.XmlNodeType.EndElement) {
                if (Reader.NodeType == System.Xml.XmlNodeType.Element) {
                    if (!paramsRead[0] && ((object)Reader.LocalName == (object)this.id3_Revision)) {
                        // Due to a mistake in the way implemented the
                        // Accelerator node, for the elements saved with CUI
                        // file versions 3.0 or below, the wrong revision was
                        // copied into the Accelerator node's
                        // CompatibilityRevision instead of the SerializedRevision.
                        // For file versions >= 3.1, the reverse is the case.
                        FileVersion f = new FileVersion(0, 3, 2, 0);
                        // Same version split as the outer element: before FileVersion(0, 3, 2, 0)
                        // Revision holds the element's own revision.
                        if (CUIParser.currentFileVersion < f) {
                            o.SerializedRevision = Read3_Revision(false, true);
                            paramsRead[0] = true;
                        } else {
                            o.CompatibilityRevision = Read3_Revision(false, true);
                            paramsRead[0] = true;
                        }
                    }
                    else if (((object)Reader.LocalName == (object)this.id3_ModifiedRev)) {
                        // ModifiedRev is unguarded here as well, so the last one read, inner or
                        // outer, sets SerializedRevision.
                        o.SerializedRevision = Read3_Revision(false, true);
                    }
                    else if (!paramsRead[1] && ((object)Reader.LocalName == (object)this.id114_KeyCombo)) {
                        // Read33_AccelKeyCombo's result replaces KeyCombo, and only the first
                        // KeyCombo child is read.
                        o.KeyCombo = Read33_AccelKeyCombo(false, true);
                        paramsRead[1] = true;
                    }
                    else if (!paramsRead[2] && ((object)Reader.LocalName == (object)this.id33_MenuItem)) {
                        // The MenuItem child supplies the identifier of the macro that the
                        // shortcut runs.
                        o.MacroID = ReadMacroID(false, true);
                        // Only the identifier is stored; no macro object is looked up here.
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
            // Control returns to Read31_MenuAccelerator with the reader past this element.
            ReadEndElement();
        }

        /// <summary>
        /// Reads a MouseButtonRoot or DigitizerButtonRoot into the group's collection; the caller
        /// passes the collection that matches the root, so both kinds are read alike.
        /// </summary>
        private void Read41_ButtonRoot(bool isNullable, bool checkType, ButtonType type, ButtonGroupCollection o) {
            // On xsi:nil the collection is left unchanged.
            if (isNullable && ReadNull()) return;
            System.Xml.XmlQualifiedName xsiType = checkType ? GetXsiType() : null;
            if (xsiType == null || ((object)xsiType.Name == (object)this.id27_ButtonRoot))
            { }
            else
                throw CreateUnknownTypeException(xsiType);
            // The root has no attributes of its own; each non-xmlns attribute is reported against
            // the collection.
            while (Reader.MoveToNextAttribute()) {
                if (!IsXmlnsAttribute(Reader.Name)) {
                    UnknownNode(o);
                }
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
                    if (((object)Reader.LocalName == (object)this.id26_ButtonGroup)) {
                        // When the caller passes a null collection, every ButtonGroup is skipped
                        // unread.
                        if (o == null) Reader.Skip();
                        else {
                            ButtonGroup group = Read42_ButtonGroup(false, true);
                            // Incompatible groups are read in full, to advance the reader, and
                            // then dropped.
                            if (group.IsCompatible) {
                                // Compatible groups are appended in document order after any
                                // already in the collection.
                                o.Add(group);
                            }
                        }
                    }
                    else {
                        // Any other child is reported and consumed.
                        UnknownNode(o);
                    }
                }
                else {
                    UnknownNode(o);
                }
                Reader.MoveToContent();
            }
            // Nothing is returned; the collection passed in has been filled.
            ReadEndElement();
        }

        /// <summary>Reads a ButtonGroup: its UID, the revision pair, its aliases and its items.</summary>
        private ButtonGroup Read42_ButtonGroup(bool isNullable, bool checkType) {
            if (isNullable && ReadNull()) return null;
            System.Xml.XmlQualifiedName xsiType = checkType ? GetXsiType() : null;
            if (xsiType == null || ((object)xsiType.Name == (object)this.id26_ButtonGroup))
            { }
            else
                throw CreateUnknownTypeException(xsiType);
            // A new ButtonGroup is built for each element and returned to the caller, which may
            // drop it.
            ButtonGroup o = new ButtonGroup();
            // Slot 0 marks Revision and slot 1 UID.
            bool[] paramsRead = new bool[2];
            while (Reader.MoveToNextAttribute()) {
                if (!paramsRead[1] && ((object)Reader.LocalName == (object)this.id71_UID) && ((object)Reader.NamespaceURI == (object)this.id54_Item)) {
                    // UID fills ElementID as raw text.
                    o.ElementID = Reader.Value;
                    paramsRead[1] = true;
                }
                else if (!IsXmlnsAttribute(Reader.Name)) {
                    UnknownNode(o);
                }
            }
            Reader.MoveToElement();
            if (Reader.IsEmptyElement) {
                Reader.Skip();
                // A self-closing group keeps only its UID and has no aliases or items.
                return o;
            }
            Reader.ReadStartElement();
            Reader.MoveToContent();

            while (Reader.NodeType != System.Xml.XmlNodeType.EndElement) {
                if (Reader.NodeType == System.Xml.XmlNodeType.Element) {
                    if (!paramsRead[0] && ((object)Reader.LocalName == (object)this.id3_Revision)) {
                        // Before FileVersion(0, 3, 2, 0) Revision holds the element's own
                        // revision.
                        FileVersion f = new FileVersion(0, 3, 2, 0);
                        if (CUIParser.currentFileVersion < f) {
                            o.SerializedRevision = Read3_Revision(false, true);
                            paramsRead[0] = true;
                        } else {
                            o.CompatibilityRevision = Read3_Revision(false, true);
                            paramsRead[0] = true;
                        }
                    }
                    else if (((object)Reader.LocalName == (object)this.id3_ModifiedRev)) {
                        // ModifiedRev is unguarded, so the last one read sets SerializedRevision.
                        o.SerializedRevision = Read3_Revision(false, true);
                    }
                    else if (((object)Reader.LocalName == (object)this.id123_Alias)) {
                        // Aliases and ButtonItems are used without a null check, so the
                        // ButtonGroup constructor has to create both; each Alias is appended as
                        // plain text in document order.
                        o.Aliases.Add(Reader.ReadElementString());
                    }
                    else if (((object)Reader.LocalName == (object)this.id25_ButtonItem)) {
                        // Each ButtonItem is read in full before the compatibility test, so the
                        // reader always advances past it.
                        ButtonItem item = Read43_ButtonItem(false, true);
                        if (item.IsCompatible) {
                            // Kept items stay in document order, and an item's index counts only
                            // the compatible items before it.
                            o.ButtonItems.Add(item);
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
            // The group is returned whatever its compatibility; Read41_ButtonRoot applies the
            // check.
            return o;
        }

        /// <summary>
        /// Reads a ButtonItem: its UID, the revision pair and the macro reference. BlankLine is
        /// derived from the macro reference, so its attribute is passed over.
        /// </summary>
        private ButtonItem Read43_ButtonItem(bool isNullable, bool checkType) {
            if (isNullable && ReadNull()) return null;
            System.Xml.XmlQualifiedName xsiType = checkType ? GetXsiType() : null;
            if (xsiType == null || ((object)xsiType.Name == (object)this.id25_ButtonItem))
            { }
            else
                throw CreateUnknownTypeException(xsiType);
            // A new ButtonItem is built for each element.
            ButtonItem o = new ButtonItem();
            // Slot 0 marks Revision, 1 MenuItem, 2 BlankLine and 3 UID.
            bool[] paramsRead = new bool[4];
            while (Reader.MoveToNextAttribute()) {
                if (!paramsRead[2] && ((object)Reader.LocalName == (object)this.id124_BlankLine) && ((object)Reader.NamespaceURI == (object)this.id54_Item)) {
                    // Setting the flag only means a second BlankLine attribute is reported as
                    // unknown; the value itself is not read.
                    paramsRead[2] = true;
                }
                else if (!paramsRead[3] && ((object)Reader.LocalName == (object)this.id71_UID) && ((object)Reader.NamespaceURI == (object)this.id54_Item)) {
                    // UID fills ElementID as raw text.
                    o.ElementID = Reader.Value;
                    paramsRead[3] = true;
                }
                else if (!IsXmlnsAttribute(Reader.Name)) {
                    UnknownNode(o);
                }
            }
            Reader.MoveToElement();
            if (Reader.IsEmptyElement) {
                Reader.Skip();
                // A self-closing item has no macro identifier.
                return o;
            }
            Reader.ReadStartElement();
            Reader.MoveToContent();

            while (Reader.NodeType != System.Xml.XmlNodeType.EndElement) {
                if (Reader.NodeType == System.Xml.XmlNodeType.Element) {
                    if (!paramsRead[0] && ((object)Reader.LocalName == (object)this.id3_Revision)) {
                        // A new FileVersion is built each time a Revision element is met; it is a
                        // fixed threshold, not the version of the file.
                        FileVersion f = new FileVersion(0, 3, 2, 0);
                        if (CUIParser.currentFileVersion < f) {
                            o.SerializedRevision = Read3_Revision(false, true);
                            paramsRead[0] = true;
                        } else {
                            o.CompatibilityRevision = Read3_Revision(false, true);
                            paramsRead[0] = true;
                        }
                    }
                    else if (((object)Reader.LocalName == (object)this.id3_ModifiedRev)) {
                        // ModifiedRev is unguarded, so the last one read sets SerializedRevision.
                        o.SerializedRevision = Read3_Revision(false, true);
                    }
                    else if (!paramsRead[1] && ((object)Reader.LocalName == (object)this.id33_MenuItem)) {
                        // Only the macro identifier is stored; no macro object is resolved here,
                        // and only the first MenuItem child is read.
                        o.MacroID = ReadMacroID(false, true);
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
            // The item is returned whatever its compatibility; Read42_ButtonGroup decides whether
            // to keep it.
            return o;
        }

        /// <summary>Reads the PopMenuRoot into the group's pull-down and shortcut menus.</summary>
        private void Read44_PopMenuRoot(bool isNullable, bool checkType, PopMenuCollection o) {
            // On xsi:nil the collection is left unchanged.
            if (isNullable && ReadNull()) return;
            System.Xml.XmlQualifiedName xsiType = checkType ? GetXsiType() : null;
            if (xsiType == null || ((object)xsiType.Name == (object)this.id24_PopMenuRoot))
            { }
            else
                throw CreateUnknownTypeException(xsiType);
            while (Reader.MoveToNextAttribute()) {
                if (!IsXmlnsAttribute(Reader.Name)) {
                    // The root has no attributes of its own, so any non-xmlns attribute is
                    // reported.
                    UnknownNode(o);
                }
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
                    if (((object)Reader.LocalName == (object)this.id23_PopMenu)) {
                        // When the caller passes a null collection, every PopMenu is skipped
                        // unread.
                        if (o == null) Reader.Skip();
                        else {
                            PopMenu menu = Read45_PopMenu(false, true);
                            if (menu.IsCompatible) {
                                // Compatible menus are appended in document order after any
                                // already in the collection.
                                o.Add(menu);
                            }
                        }
                    }
                    else {
                        // Any other child is reported and consumed.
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
        /// Reads a PopMenu: its UID, the revision pair, its aliases, Name and Description, and its
        /// items and submenu references in document order. hasDiesel is derived from the name, so
        /// its attribute is passed over.
        /// </summary>
        private PopMenu Read45_PopMenu(bool isNullable, bool checkType) {
            if (isNullable && ReadNull()) return null;
            System.Xml.XmlQualifiedName xsiType = checkType ? GetXsiType() : null;
            if (xsiType == null || ((object)xsiType.Name == (object)this.id23_PopMenu))
            { }
            else
                throw CreateUnknownTypeException(xsiType);
            // A new PopMenu is built for each element.
            PopMenu o = new PopMenu();
            // Slot 0 marks Revision, 1 Name, 2 Description, 3 hasDiesel and 4 UID.
            bool[] paramsRead = new bool[5];
            while (Reader.MoveToNextAttribute()) {
                if (!paramsRead[3] && ((object)Reader.LocalName == (object)this.id125_hasDiesel) && ((object)Reader.NamespaceURI == (object)this.id54_Item)) {
                    // The flag only makes a second hasDiesel attribute count as unknown; the value
                    // is not read.
                    paramsRead[3] = true;
                }
                else if (!paramsRead[4] && ((object)Reader.LocalName == (object)this.id71_UID) && ((object)Reader.NamespaceURI == (object)this.id54_Item)) {
                    // UID fills ElementID as raw text.
                    o.ElementID = Reader.Value;
                    paramsRead[4] = true;
                }
                else if (!IsXmlnsAttribute(Reader.Name)) {
                    UnknownNode(o);
                }
            }
            Reader.MoveToElement();
            if (Reader.IsEmptyElement) {
                Reader.Skip();
                // A self-closing menu keeps only its UID and has no items.
                return o;
            }
            Reader.ReadStartElement();
            Reader.MoveToContent();

            while (Reader.NodeType != System.Xml.XmlNodeType.EndElement) {
                if (Reader.NodeType == System.Xml.XmlNodeType.Element) {
                    if (!paramsRead[0] && ((object)Reader.LocalName == (object)this.id3_Revision)) {
                        FileVersion f = new FileVersion(0, 3, 2, 0);
                        if (CUIParser.currentFileVersion < f) {
                            o.SerializedRevision = Read3_Revision(false, true);
                            paramsRead[0] = true;
                        } else {
                            o.CompatibilityRevision = Read3_Revision(false, true);
                            paramsRead[0] = true;
                        }
                    }
                    else if (((object)Reader.LocalName == (object)this.id3_ModifiedRev)) {
                        // ModifiedRev is unguarded, so the last one read sets SerializedRevision.
                        o.SerializedRevision = Read3_Revision(false, true);
                    }
                    else if (((object)Reader.LocalName == (object)this.id123_Alias)) {
                        // Aliases repeat freely and are appended as plain text; the collection
                        // must already exist, since there is no null check.
                        o.Aliases.Add(Reader.ReadElementString());
                    }
                    else if (!paramsRead[1] && ((object)Reader.LocalName == (object)this.id75_Name)) {
                        // Only the first Name is read as a translatable string; a second is
                        // reported and consumed.
                        o.SerializedName = Read11_XlateString(false, true);
                        paramsRead[1] = true;
                    }
                    else if (!paramsRead[2] && ((object)Reader.LocalName == (object)this.id80_Description)) {
                        // Description follows the same first-one-only rule as Name.
                        o.SerializedDescription = Read11_XlateString(false, true);
                        paramsRead[2] = true;
                    }
                    else if (((object)Reader.LocalName == (object)this.id22_PopMenuItem)) {
                        // Items and submenu references go into the same PopMenuItems collection;
                        // for example, item, reference, item gives indexes 0, 1 and 2 when all
                        // three are compatible.
                        PopMenuItem item = Read46_PopMenuItem(false, true);
                        if (item.IsCompatible) {
                            // An incompatible item is read in full and dropped, so later entries
                            // move up one index.
                            o.PopMenuItems.Add(item);
                        }
                    }
                    else if (((object)Reader.LocalName == (object)this.id21_PopMenuRef)) {
                        PopMenuRef menuRef = Read47_PopMenuRef(false, true);
                        if (menuRef.IsCompatible) {
                            // A compatible submenu reference is added beside the ordinary items,
                            // keeping its place in document order.
                            o.PopMenuItems.Add(menuRef);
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
            // The menu is returned whatever its compatibility; Read44_PopMenuRoot applies the
            // check.
            return o;
        }

        /// <summary>
        /// Reads a PopMenuItem: UID, Loader, the revision pair, its NameRef and the macro reference.
        /// IsSeparator and hasDiesel are derived, so their attributes are passed over. Older files
        /// have no NameRef and carry the mnemonic and diesel prefix as attributes instead;
        /// PopMenuItem.PostProcess builds the name from those and the macro's name.
        /// </summary>
        private PopMenuItem Read46_PopMenuItem(bool isNullable, bool checkType) {
            if (isNullable && ReadNull()) return null;
            System.Xml.XmlQualifiedName xsiType = checkType ? GetXsiType() : null;
            if (xsiType == null || ((object)xsiType.Name == (object)this.id22_PopMenuItem))
            { }
            else
                throw CreateUnknownTypeException(xsiType);
            // A new PopMenuItem is built for each element.
            PopMenuItem o = new PopMenuItem();
            // Slot 0 marks Revision, 1 NameRef, 2 MenuItem, 3 IsSeparator, 4 hasDiesel, 5 UID, 6
            // Loader, 7 mnemonic, 8 mnemonicIndex and 9 strDiesel.
            bool[] paramsRead = new bool[10];
            while (Reader.MoveToNextAttribute()) {
                if (!paramsRead[3] && ((object)Reader.LocalName == (object)this.id129_IsSeparator) && ((object)Reader.NamespaceURI == (object)this.id54_Item)) {
                    // IsSeparator and hasDiesel are accepted once each and their values not
                    // stored.
                    paramsRead[3] = true;
                }
                else if (!paramsRead[4] && ((object)Reader.LocalName == (object)this.id125_hasDiesel) && ((object)Reader.NamespaceURI == (object)this.id54_Item)) {
                    paramsRead[4] = true;
                }
                else if (!paramsRead[5] && ((object)Reader.LocalName == (object)this.id71_UID) && ((object)Reader.NamespaceURI == (object)this.id54_Item)) {
                    o.ElementID = Reader.Value;
                    paramsRead[5] = true;
                }
                else if (!paramsRead[6] && ((object)Reader.LocalName == (object)this.id_Loader) && ((object)Reader.NamespaceURI == (object)this.id54_Item)) {
                    // Loader is kept as raw attribute text.
                    o.Loader = Reader.Value;
                    paramsRead[6] = true;
                }
                else if (!paramsRead[7] && ((object)Reader.LocalName == (object)this.id126_mnemonic) && ((object)Reader.NamespaceURI == (object)this.id54_Item)) {
                    // The legacy values are only stored here; nothing in this reader combines
                    // them.
                    o.OldMnemonic = Reader.Value;
                    paramsRead[7] = true;
                }
                else if (!paramsRead[8] && ((object)Reader.LocalName == (object)this.id127_mnemonicIndex) && ((object)Reader.NamespaceURI == (object)this.id54_Item)) {
                    // XmlConvert.ToInt32 throws FormatException for text that is not an integer,
                    // such as "2.5", and OverflowException for a value outside Int32 range, such
                    // as "3000000000".
                    o.OldMnemonicIndex = System.Xml.XmlConvert.ToInt32(Reader.Value);
                    paramsRead[8] = true;
                }
                else if (!paramsRead[9] && ((object)Reader.LocalName == (object)this.id130_strDiesel) && ((object)Reader.NamespaceURI == (object)this.id54_Item)) {
                    // The diesel prefix is kept as raw text in OldDieselString.
                    o.OldDieselString = Reader.Value;
                    paramsRead[9] = true;
                }
                else if (!IsXmlnsAttribute(Reader.Name)) {
                    UnknownNode(o);
                }
            }
            Reader.MoveToElement();
            if (Reader.IsEmptyElement) {
                Reader.Skip();
                // A self-closing item keeps only its attribute values and has no name reference or
                // macro identifier.
                return o;
            }
            Reader.ReadStartElement();
            Reader.MoveToContent();

            while (Reader.NodeType != System.Xml.XmlNodeType.EndElement) {
                if (Reader.NodeType == System.Xml.XmlNodeType.Element) {
                    if (!paramsRead[0] && ((object)Reader.LocalName == (object)this.id3_Revision)) {
                        FileVersion f = new FileVersion(0, 3, 2, 0);
                        if (CUIParser.currentFileVersion < f) {
                            o.SerializedRevision = Read3_Revision(false, true);
                            paramsRead[0] = true;
                        } else {
                            o.CompatibilityRevision = Read3_Revision(false, true);
                            paramsRead[0] = true;
                        }
                    }
                    else if (((object)Reader.LocalName == (object)this.id3_ModifiedRev)) {
                        // ModifiedRev is unguarded, so the last one read sets SerializedRevision.
                        o.SerializedRevision = Read3_Revision(false, true);
                    }
                    else if (!paramsRead[1] && ((object)Reader.LocalName == (object)this.id132_NameRef)) {
                        // Only the first NameRef is read; ReadMM_XlateStringRef builds a new
                        // object, so the name is replaced rather than merged.
                        o.SerializedNameRef = ReadMM_XlateStringRef(false, true);
                        paramsRead[1] = true;
                    }
                    else if (!paramsRead[2] && ((object)Reader.LocalName == (object)this.id33_MenuItem)) {
                        // Only the macro identifier is stored, and only from the first MenuItem
                        // child.
                        o.MacroID = ReadMacroID(false, true);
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
            // The item is returned whatever its compatibility; Read45_PopMenu decides whether to
            // keep it.
            return o;
        }

        /// <summary>
        /// Reads the name of a menu item: xlate and UID from attributes, Text from the element's
        /// text content.
        /// </summary>
        private XlateStringRef ReadMM_XlateStringRef(bool isNullable, bool checkType) {
            if (isNullable && ReadNull()) return null;
            System.Xml.XmlQualifiedName xsiType = checkType ? GetXsiType() : null;
            if (xsiType == null || ((object)xsiType.Name == (object)this.id22_XlateStringRef))
            { }
            else
                throw CreateUnknownTypeException(xsiType);
            // A new XlateStringRef is built for each NameRef element.
            XlateStringRef o = new XlateStringRef();
            // Slot 0 marks UID and slot 1 xlate.
            bool[] paramsRead = new bool[2];
            while (Reader.MoveToNextAttribute()) {
                if (!paramsRead[0] && ((object)Reader.LocalName == (object)this.id71_UID) && ((object)Reader.NamespaceURI == (object)this.id54_Item)) {
                    // UID is kept as raw attribute text.
                    o.UID = Reader.Value;
                    paramsRead[0] = true;
                }
                else if (!paramsRead[1] && ((object)Reader.LocalName == (object)this.id76_xlate) && ((object)Reader.NamespaceURI == (object)this.id54_Item)) {
                    // XmlConvert.ToBoolean accepts only true, false, 1 or 0; other text throws
                    // FormatException.
                    o.xlate = System.Xml.XmlConvert.ToBoolean(Reader.Value);
                    paramsRead[1] = true;
                }
                else if (!IsXmlnsAttribute(Reader.Name)) {
                    UnknownNode(o);
                }
            }
            Reader.MoveToElement();
            if (Reader.IsEmptyElement) {
                Reader.Skip();
                // A self-closing NameRef leaves Text unset.
                return o;
            }
            Reader.ReadStartElement();
            Reader.MoveToContent();

            while (Reader.NodeType != System.Xml.XmlNodeType.EndElement) {
                // Whitespace-only content is accepted as text here, so a name made only of spaces
                // is kept.
                if (Reader.NodeType == System.Xml.XmlNodeType.Text || Reader.NodeType == System.Xml.XmlNodeType.CDATA
                        || Reader.NodeType == System.Xml.XmlNodeType.Whitespace || Reader.NodeType == System.Xml.XmlNodeType.SignificantWhitespace) {
                    // Text is assigned rather than appended, so if the content arrives in more
                    // than one run across passes of this loop, only the last run is kept.
                    o.Text = ReadString(null);
                }
                else {
                    // A child element inside the name is reported and consumed and adds nothing to
                    // Text.
                    UnknownNode(o);
                }
                Reader.MoveToContent();
            }
            ReadEndElement();
            // The reference is returned to the caller, which stores it in SerializedNameRef.
            return o;
        }

        /// <summary>Reads a PopMenuRef: the UID of the submenu it shows (pUID), its own UID and the revision pair.</summary>
        private PopMenuRef Read47_PopMenuRef(bool isNullable, bool checkType) {
            if (isNullable && ReadNull()) return null;
            System.Xml.XmlQualifiedName xsiType = checkType ? GetXsiType() : null;
            if (xsiType == null || ((object)xsiType.Name == (object)this.id21_PopMenuRef))
            { }
            else
                throw CreateUnknownTypeException(xsiType);
            // A new PopMenuRef is built for each element.
            PopMenuRef o = new PopMenuRef();
            // Slot 0 marks Revision, 1 pUID and 2 UID.
            bool[] paramsRead = new bool[3];
            while (Reader.MoveToNextAttribute()) {
                if (!paramsRead[1] && ((object)Reader.LocalName == (object)this.id81_pUID) && ((object)Reader.NamespaceURI == (object)this.id54_Item)) {
                    // pUID fills MenuReference here, whereas in Read_WSPanel the same attribute
                    // fills PanelID.
                    o.MenuReference = Reader.Value;
                    paramsRead[1] = true;
                }
                else if (!paramsRead[2] && ((object)Reader.LocalName == (object)this.id71_UID) && ((object)Reader.NamespaceURI == (object)this.id54_Item)) {
                    // UID fills ElementID as raw text.
                    o.ElementID = Reader.Value;
                    paramsRead[2] = true;
                }
                else if (!IsXmlnsAttribute(Reader.Name)) {
                    UnknownNode(o);
                }
            }
            Reader.MoveToElement();
            if (Reader.IsEmptyElement) {
                Reader.Skip();
                // A self-closing reference keeps only its two identifiers.
                return o;
            }
            Reader.ReadStartElement();
            Reader.MoveToContent();

            while (Reader.NodeType != System.Xml.XmlNodeType.EndElement) {
                if (Reader.NodeType == System.Xml.XmlNodeType.Element) {
                    if (!paramsRead[0] && ((object)Reader.LocalName == (object)this.id3_Revision)) {
                        FileVersion f = new FileVersion(0, 3, 2, 0);
                        if (CUIParser.currentFileVersion < f) {
                            o.SerializedRevision = Read3_Revision(false, true);
                            paramsRead[0] = true;
                        } else {
                            o.CompatibilityRevision = Read3_Revision(false, true);
                            paramsRead[0] = true;
                        }
                    }
                    else if (((object)Reader.LocalName == (object)this.id3_ModifiedRev)) {
                        // ModifiedRev is unguarded, so the last one read sets SerializedRevision.
                        o.SerializedRevision = Read3_Revision(false, true);
                    }
                    else {
                        // Any other child element is reported and consumed.
                        UnknownNode(o);
                    }
                }
                else {
                    UnknownNode(o);
                }
                Reader.MoveToContent();
            }
            ReadEndElement();
            // The reference is returned whatever its compatibility; Read45_PopMenu decides whether
            // to keep it.
            return o;
        }
    }
}
