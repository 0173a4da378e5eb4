/*
 * Turns customization XML into the program's objects: image menu items, tablet menus, double-click
 * actions, accelerator key combos, temporary overrides and quick-properties object types, with
 * Read65_CustSection as the public entry that reads a whole CustSection. Most Read methods check
 * any xsi:type, read attributes, return early on an empty element, then walk child elements to the
 * end tag. Nested elements go to the matching Read method and anything else to UnknownNode. Names
 * are compared by reference with strings that InitIDs puts in the reader's NameTable, so InitIDs
 * must run first. paramsRead flags let each attribute or single child be taken once, and a repeat
 * counts as unknown.
 */
using System;
using System.Xml;
using System.Xml.Serialization;

namespace Autodesk.AutoCAD.Customization {
    internal partial class XmlSerializationReader1 : XmlSerializationReader {

        private enum ButtonType {
            MouseButton,
            DigitizerButton,
            Unknown}
            ;
        /// <summary>
        /// Builds an ImageMenuItem from its SlideLibrary, SlideName and UID attributes and from its
        /// Revision, ModifiedRev, DisplayName and MenuItem children. It returns a new object in
        /// every case except when isNullable is true and ReadNull finds the element marked xsi:nil.
        /// </summary>
        private ImageMenuItem Read60_ImageMenuItem(bool isNullable, bool checkType) {
            if (isNullable && base.ReadNull())
                return null;
            // With checkType false no xsi:type is looked at and the element is taken as an
            // ImageMenuItem. With it true, an absent xsi:type also passes, and any other type name
            // throws before anything is read.
            XmlQualifiedName xsiType = checkType ? base.GetXsiType() : null;
            // Only the local name of the xsi:type is compared, by reference with the atomized id,
            // so its namespace plays no part in the match.
            if (xsiType == null || (object)xsiType.Name == id10_ImageMenuItem) {
                this.NullStatement();
            } else
                throw base.CreateUnknownTypeException(xsiType);
            ImageMenuItem o = new ImageMenuItem();
            // Index 0 guards Revision, 1 MenuItem, 3 to 5 the three attributes and 6 DisplayName.
            // Once a flag is set, a second occurrence of that name falls through to UnknownNode.
            bool[] paramsRead = new bool[7];
            // Attributes match on local name and on the namespace atom id54_Item. xmlns
            // declarations are passed over silently, and any other attribute is reported to
            // UnknownNode without ending the loop.
            while (base.Reader.MoveToNextAttribute()) {
                if (!paramsRead[3] && (object)Reader.LocalName == (object)id138_SlideLibrary && (object)Reader.NamespaceURI == (object)id54_Item) {
                    o.SlideLibrary = base.Reader.Value;
                    paramsRead[3] = true;
                } else if (!paramsRead[4] && (object)Reader.LocalName == (object)id139_SlideName && (object)Reader.NamespaceURI == (object)id54_Item) {
                    o.SlideName = base.Reader.Value;
                    paramsRead[4] = true;
                } else if (!paramsRead[5] && (object)Reader.LocalName == (object)id71_UID && (object)Reader.NamespaceURI == (object)id54_Item) {
                    o.ElementID = base.Reader.Value;
                    paramsRead[5] = true;
                } else {
                    if (!base.IsXmlnsAttribute(base.Reader.Name)) {
                        base.UnknownNode(o);
                    }
                }
            }
            // The attribute loop leaves the reader on the last attribute, so it must return to the
            // element before IsEmptyElement or ReadStartElement can be used.
            base.Reader.MoveToElement();
            // For an empty element such as <ImageMenuItem UID="A"/> only the attributes apply.
            // Skip moves past it, and the object comes back with no revision, name or macro.
            if (base.Reader.IsEmptyElement) {
                base.Reader.Skip();
                return o;
            }
            // ReadStartElement consumes the start tag, and MoveToContent skips whitespace,
            // comments and processing instructions, so the loop sees only elements, text and the
            // end tag.
            base.Reader.ReadStartElement();
            base.Reader.MoveToContent();
            // Each branch consumes its node, either through a nested Read call or through
            // UnknownNode, so the loop always moves forward and ends on this element's end tag.
            while (base.Reader.NodeType != XmlNodeType.EndElement) {
                if (base.Reader.NodeType == XmlNodeType.Element) {
                    if (!paramsRead[0] && (object)Reader.LocalName == (object)id3_Revision) {
                        FileVersion currentFileVersion = new FileVersion(0, 3, 2, 0);
                        if (CUIParser.currentFileVersion < currentFileVersion) {
                            o.SerializedRevision = this.Read3_Revision(false, true);
                            paramsRead[0] = true;
                        } else {
                            o.CompatibilityRevision = this.Read3_Revision(false, true);
                            paramsRead[0] = true;
                        }
                    } else if ((object)Reader.LocalName == (object)id3_ModifiedRev) {
                        o.SerializedRevision = this.Read3_Revision(false, true);
                    } else if (!paramsRead[6] && (object)Reader.LocalName == (object)id_DisplayName) {
                        o.SerializedName = Read11_XlateString(false, true);
                        paramsRead[6] = true;
                    } else if (!paramsRead[1] && (object)Reader.LocalName == (object)id33_MenuItem) {
                        // ReadMacroID reads the MenuItem child and its result becomes MacroID;
                        // only the first MenuItem is taken.
                        o.MacroID = this.ReadMacroID(false, true);
                        paramsRead[1] = true;
                    } else {
                        base.UnknownNode(o);
                    }
                }
                else
                    base.UnknownNode(o);
                // MoveToContent after every child lets the EndElement test see the next real node
                // rather than whitespace left between elements.
                base.Reader.MoveToContent();
            }
            // ReadEndElement consumes the end tag and leaves the reader after this element, where
            // the caller's own loop expects it.
            base.ReadEndElement();
            return o;
        }
        /// <summary>
        /// Fills the caller's TabletMenuCollection and returns nothing. When o is null the
        /// TabletMenu children are skipped unread, and menus whose IsCompatible is false are read
        /// in full but not added.
        /// </summary>
        private void Read61_TabletMenuRoot(bool isNullable, bool checkType, TabletMenuCollection o) {
            if (isNullable && base.ReadNull())
                return;
            XmlQualifiedName xsiType = checkType ? base.GetXsiType() : null;
            if (xsiType == null || (object)xsiType.Name == id9_TabletMenuRoot) {
                this.NullStatement();
            } else
                throw base.CreateUnknownTypeException(xsiType);
            // The root takes no attributes of its own, so each one that is not an xmlns
            // declaration is reported as unknown.
            while (base.Reader.MoveToNextAttribute())
                if (!base.IsXmlnsAttribute(base.Reader.Name)) {
                    base.UnknownNode(o);
                }
            base.Reader.MoveToElement();
            // An empty <TabletMenuRoot/> leaves the caller's collection exactly as it was.
            if (base.Reader.IsEmptyElement) {
                base.Reader.Skip();
                return;
            }
            base.Reader.ReadStartElement();
            base.Reader.MoveToContent();
            while (base.Reader.NodeType != XmlNodeType.EndElement) {
                if (base.Reader.NodeType == XmlNodeType.Element) {
                    if ((object)Reader.LocalName == (object)id8_TabletMenu) {
                        // Skip consumes the whole TabletMenu subtree, so a null collection still
                        // leaves the reader on the next sibling.
                        if (o == null) {
                            base.Reader.Skip();
                        } else {
                            // Read62 is called with isNullable false, so it returns a menu that is
                            // not null and IsCompatible can be tested directly.
                            TabletMenu menu = this.Read62_TabletMenu(false, true);
                            if (menu.IsCompatible)
                                o.Add(menu);
                        }
                    } else
                        base.UnknownNode(o);
                }
                else
                    base.UnknownNode(o);
                base.Reader.MoveToContent();
            }
            base.ReadEndElement();
        }
        /// <summary>
        /// Builds a TabletMenu from its Rows, Columns and UID attributes and from its revision,
        /// Alias and TabletMenuItem children; any other child is reported as unknown.
        /// </summary>
        private TabletMenu Read62_TabletMenu(bool isNullable, bool checkType) {
            if (isNullable && base.ReadNull())
                return null;
            XmlQualifiedName xsiType = checkType ? base.GetXsiType() : null;
            if (xsiType == null || (object)xsiType.Name == id8_TabletMenu) {
                this.NullStatement();
            } else
                throw base.CreateUnknownTypeException(xsiType);
            TabletMenu o = new TabletMenu();
            // Index 0 guards Revision, and 3 to 6 guard the TabletArea, Rows, Columns and UID
            // attributes.
            bool[] paramsRead = new bool[7];
            while (base.Reader.MoveToNextAttribute()) {
                if (!paramsRead[3] && (object)Reader.LocalName == (object)id140_TabletArea && (object)Reader.NamespaceURI == (object)id54_Item) {
                    paramsRead[3] = true;
                } else if (!paramsRead[4] && (object)Reader.LocalName == (object)id141_Rows && (object)Reader.NamespaceURI == (object)id54_Item) {
                    // XmlConvert.ToInt32 parses XML integer text, so Rows="4" gives 4, while "4.0"
                    // or a value outside Int32 throws and ends the whole read. Columns below is
                    // parsed the same way.
                    o.Rows = System.Xml.XmlConvert.ToInt32(base.Reader.Value);
                    paramsRead[4] = true;
                } else if (!paramsRead[5] && (object)Reader.LocalName == (object)id142_Columns && (object)Reader.NamespaceURI == (object)id54_Item) {
                    o.Columns = System.Xml.XmlConvert.ToInt32(base.Reader.Value);
                    paramsRead[5] = true;
                } else if (!paramsRead[6] && (object)Reader.LocalName == (object)id71_UID && (object)Reader.NamespaceURI == (object)id54_Item) {
                    o.ElementID = base.Reader.Value;
                    paramsRead[6] = true;
                } else {
                    if (!base.IsXmlnsAttribute(base.Reader.Name)) {
                        base.UnknownNode(o);
                    }
                }
            }
            base.Reader.MoveToElement();
            // <TabletMenu Rows="2" Columns="3"/> returns here with those sizes and with no aliases
            // or items read.
            if (base.Reader.IsEmptyElement) {
                base.Reader.Skip();
                return o;
            }
            base.Reader.ReadStartElement();
            base.Reader.MoveToContent();
            while (base.Reader.NodeType != XmlNodeType.EndElement) {
                if (base.Reader.NodeType == XmlNodeType.Element) {
                    if (!paramsRead[0] && (object)Reader.LocalName == (object)id3_Revision) {
                        FileVersion currentFileVersion = new FileVersion(0, 3, 2, 0);
                        if (CUIParser.currentFileVersion < currentFileVersion) {
                            o.SerializedRevision = this.Read3_Revision(false, true);
                            paramsRead[0] = true;
                        } else {
                            o.CompatibilityRevision = this.Read3_Revision(false, true);
                            paramsRead[0] = true;
                        }
                    } else if ((object)Reader.LocalName == (object)id3_ModifiedRev) {
                        // ModifiedRev is unflagged, so the last one in the element wins.
                        o.SerializedRevision = this.Read3_Revision(false, true);
                    } else if ((object)Reader.LocalName == (object)id123_Alias) {
                        o.Aliases.Add(base.Reader.ReadElementString());
                    } else if ((object)Reader.LocalName == (object)id7_TabletMenuItem) {
                        // If the menu has no TabletMenuItems collection, item elements are skipped
                        // whole; otherwise each one is read and kept only when IsCompatible is
                        // true.
                        if (o.TabletMenuItems == null) {
                            base.Reader.Skip();
                        } else {
                            TabletMenuItem item = this.Read63_TabletMenuItem(false, true);
                            // Read63 runs before the IsCompatible test, so an incompatible item
                            // still consumes its subtree and the loop stays in step.
                            if (item.IsCompatible)
                                o.TabletMenuItems.Add(item);
                        }
                    } else
                        base.UnknownNode(o);
                }
                else
                    base.UnknownNode(o);
                base.Reader.MoveToContent();
            }
            base.ReadEndElement();
            return o;
        }
        /// <summary>
        /// Builds a TabletMenuItem from its UID attribute, its revision children and one MenuItem
        /// macro reference; any other child is reported as unknown.
        /// </summary>
        private TabletMenuItem Read63_TabletMenuItem(bool isNullable, bool checkType) {
            if (isNullable && base.ReadNull())
                return null;
            XmlQualifiedName xsiType = checkType ? base.GetXsiType() : null;
            if (xsiType == null || (object)xsiType.Name == id7_TabletMenuItem) {
                this.NullStatement();
            } else
                throw base.CreateUnknownTypeException(xsiType);
            TabletMenuItem o = new TabletMenuItem();
            // Index 0 guards Revision, 1 MenuItem and 3 the UID attribute.
            bool[] paramsRead = new bool[4];
            while (base.Reader.MoveToNextAttribute()) {
                if (!paramsRead[3] && (object)Reader.LocalName == (object)id71_UID && (object)Reader.NamespaceURI == (object)id54_Item) {
                    o.ElementID = base.Reader.Value;
                    paramsRead[3] = true;
                } else if (!base.IsXmlnsAttribute(base.Reader.Name)) {
                    base.UnknownNode(o);
                }
            }
            base.Reader.MoveToElement();
            if (base.Reader.IsEmptyElement) {
                base.Reader.Skip();
                return o;
            }
            base.Reader.ReadStartElement();
            base.Reader.MoveToContent();
            while (base.Reader.NodeType != XmlNodeType.EndElement) {
                if (base.Reader.NodeType == XmlNodeType.Element) {
                    if (!paramsRead[0] && (object)Reader.LocalName == (object)id3_Revision) {
                        FileVersion currentFileVersion = new FileVersion(0, 3, 2, 0);
                        if (CUIParser.currentFileVersion < currentFileVersion) {
                            o.SerializedRevision = this.Read3_Revision(false, true);
                            paramsRead[0] = true;
                        } else {
                            o.CompatibilityRevision = this.Read3_Revision(false, true);
                            paramsRead[0] = true;
                        }
                    } else if ((object)Reader.LocalName == (object)id3_ModifiedRev) {
                        o.SerializedRevision = this.Read3_Revision(false, true);
                    } else if (!paramsRead[1] && (object)Reader.LocalName == (object)id33_MenuItem) {
                        // Only the first MenuItem sets MacroID; a second one goes to UnknownNode.
                        o.MacroID = this.ReadMacroID(false, true);
                        paramsRead[1] = true;
                    } else
                        base.UnknownNode(o);
                }
                else
                    base.UnknownNode(o);
                base.Reader.MoveToContent();
            }
            base.ReadEndElement();
            return o;
        }
        /// <summary>
        /// Required by the base reader; it registers no callbacks.
        /// </summary>
        protected override void InitCallbacks() {

        }
        /// <summary>
        /// Public entry point that fills the caller's CustomizationSection from the document root.
        /// A root element with any name other than CustSection raises an exception. If no element
        /// is found, for example at the end of input, the node is passed to UnknownNode with no
        /// object.
        /// </summary>
        public void Read65_CustSection(CustomizationSection o) {
            // MoveToContent skips the XML declaration, comments and whitespace, so the test below
            // sees the root element itself.
            Reader.MoveToContent();
            if (base.Reader.NodeType == System.Xml.XmlNodeType.Element) {
                if ((((object)Reader.LocalName == (object)id1_CustSection))) {
                    // The section is passed in rather than created, so the caller keeps the object
                    // and receives its contents in place.
                    this.Read1_CustSection(o, false, true);
                }
                else {
                    throw base.CreateUnknownNodeException();
                }
            }
            else {
                base.UnknownNode(null);
            }
        }
        /// <summary>
        /// Fills the caller's DoubleClickCollection with DoubleClickAction children. It follows the
        /// same shape as the other root readers: children are skipped when o is null, and those
        /// whose IsCompatible is false are dropped after being read.
        /// </summary>
        private void Read_DoubleClickRoot(bool isNullable, bool checkType, DoubleClickCollection o) {
            if (((isNullable) 
                        && (base.ReadNull()))) {
                return;
            }
            // xsi:type is looked up only when checkType is true. An absent type or DoubleClickRoot
            // passes, and any other type name throws.
            if (checkType) {
                System.Xml.XmlQualifiedName xsiType = base.GetXsiType();
                if (((xsiType == null) 
                            || ((object)xsiType.Name == (object)id_DoubleClickRoot))) {
                    this.NullStatement();
                }
                else {
                    throw base.CreateUnknownTypeException(xsiType);
                }
            }
            // The root takes no attributes, so each one that is not an xmlns declaration is
            // reported as unknown.
            while (Reader.MoveToNextAttribute()) {
                if ((!base.IsXmlnsAttribute(base.Reader.Name))) {
                    base.UnknownNode(o);
                }
            }
            base.Reader.MoveToElement();
            // An empty root leaves the caller's collection unchanged.
            if (base.Reader.IsEmptyElement) {
                Reader.Skip();
                return;
            }
            base.Reader.ReadStartElement();
            base.Reader.MoveToContent();
            while ((Reader.NodeType != System.Xml.XmlNodeType.EndElement)) {
                if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                    if ((((object)Reader.LocalName == (object)id_DoubleClickAction))) {
                        // Skip consumes the whole action element, so a null collection keeps the
                        // reader in step.
                        if ((o == null)) {
                            Reader.Skip();
                        }
                        else {
                            DoubleClickAction doubleClickAction = this.Read_DoubleClickAction(false, true);
                            if (doubleClickAction.IsCompatible) {
                                o.Add(doubleClickAction);
                            }
                        }
                    }
                    else {
                        base.UnknownNode(o);
                    }
                }
                else {
                    base.UnknownNode(o);
                }
            
                base.Reader.MoveToContent();
            }
            
            base.ReadEndElement();

            return;
        }
        /// <summary>
        /// Builds a DoubleClickAction from its DxfName and UID attributes and from its Name,
        /// Description, revision and MenuItem children.
        /// </summary>
        private DoubleClickAction Read_DoubleClickAction(bool isNullable, bool checkType) {
            if (((isNullable) 
                        && (base.ReadNull()))) {
                return null;
            }
            if (checkType) {
                System.Xml.XmlQualifiedName xsiType = base.GetXsiType();
                if (((xsiType == null) 
                            || ((object)xsiType.Name == (object)id_DoubleClickAction))) {
                    this.NullStatement();
                }
                else {
                    throw base.CreateUnknownTypeException(xsiType);
                }
            }
            DoubleClickAction o = new DoubleClickAction();
            // Index 0 guards Revision, 1 Name, 2 Description, 3 MenuItem, 4 DxfName and 5 UID.
            bool[] paramsRead = new bool[6];
            while (Reader.MoveToNextAttribute()) {
                if (((!paramsRead[4] 
                                && ((object)Reader.LocalName == (object)id_DxfName)) 
                            && ((object)Reader.NamespaceURI == (object)id54_Item))) {
                    // DxfName is stored as the raw attribute text.
                    o.DxfName = base.Reader.Value;
                    paramsRead[4] = true;
                }
                else if (((!paramsRead[5] 
                                && ((object)Reader.LocalName == (object)id71_UID)) 
                            && ((object)Reader.NamespaceURI == (object)id54_Item))) {
                    o.ElementID = base.Reader.Value;
                    paramsRead[5] = true;
                }
                else if ((!base.IsXmlnsAttribute(base.Reader.Name))) {
                    base.UnknownNode(o);
                }
            }

            base.Reader.MoveToElement();
            if (base.Reader.IsEmptyElement) {
                base.Reader.Skip();
                return o;
            }
            base.Reader.ReadStartElement();
            base.Reader.MoveToContent();
            while ((base.Reader.NodeType != System.Xml.XmlNodeType.EndElement)) {
                if ((base.Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                    if ((!paramsRead[0] 
                                    && ((object)Reader.LocalName == (object)id3_Revision))) {
                        FileVersion currentFileVersion = new FileVersion(0, 3, 2, 0);
                        if ((CUIParser.currentFileVersion < currentFileVersion)) {
                            o.SerializedRevision = this.Read3_Revision(false, true);
                            paramsRead[0] = true;
                        }
                        else {
                            o.CompatibilityRevision = this.Read3_Revision(false, true);
                            paramsRead[0] = true;
                        }
                    }
                    else if (((object)Reader.LocalName == (object)id3_ModifiedRev)) {
                        // ModifiedRev is unflagged and overwrites SerializedRevision each time, so
                        // the last one wins.
                        o.SerializedRevision = this.Read3_Revision(false, true);
                    }
                    else if ((!paramsRead[1] 
                                && ((object)Reader.LocalName == (object)id75_Name))) {
                        // Name and Description are each read through Read11_XlateString, once
                        // each, into their serialized properties.
                        o.SerializedName = this.Read11_XlateString(false, true);
                        paramsRead[1] = true;
                    }
                    else if ((!paramsRead[2] 
                                && ((object)Reader.LocalName == (object)id80_Description))) {
                        o.SerializedDescription = this.Read11_XlateString(false, true);
                        paramsRead[2] = true;
                    }
                    else if ((!paramsRead[3] 
                                && ((object)Reader.LocalName == (object)id33_MenuItem))) {
                        // The MenuItem child does not map straight to a property. A new
                        // DoubleClickCmd is made, given the macro ID from ReadMacroID and set as
                        // the action's command. Because flag 3 is then set, a later MenuItem is
                        // reported as unknown and does not replace it.
                        DoubleClickCmd other = new DoubleClickCmd();
                        other.MacroID = this.ReadMacroID(false, true);
                        o.DoubleClickCmd = other;
                        paramsRead[3] = true;
                    }
                    else {
                        base.UnknownNode(o);
                    }
                }
                else {
                    base.UnknownNode(o);
                }
            
                base.Reader.MoveToContent();
            }
            
            base.ReadEndElement();

            return o;
        }
        /// <summary>
        /// Reads a KeyCombo: the modifier keys (accKeys), the character (AccelChar) or virtual key
        /// (VirtualChar) and the bUseVirtual flag that tells which of the two applies.
        /// </summary>
        private AcceleratorKeyCombo Read33_AccelKeyCombo(bool isNullable, bool checkType) {
            if (isNullable && base.ReadNull())
                return null;
            XmlQualifiedName xsiType = checkType ? base.GetXsiType() : null;
            if (xsiType == null || (object)xsiType.Name == (object)id60_AccelKeyCombo) {
                this.NullStatement();
            } else
                throw base.CreateUnknownTypeException(xsiType);
            // Index 0 guards accKeys, 1 AccelChar, 2 VirtualChar and 3 bUseVirtual. Both character
            // values are stored as given, whatever bUseVirtual says.
            AcceleratorKeyCombo o = new AcceleratorKeyCombo();
            bool[] paramsRead = new bool[4];
            while (base.Reader.MoveToNextAttribute()) {
                // accKeys goes through Read34_AccelKeys, so text outside its eight cases throws
                // and ends the whole read.
                if (!paramsRead[0] && (object)Reader.LocalName == (object)id115_accKeys && (object)Reader.NamespaceURI == (object)id54_Item) {
                    o.ModifierKey = this.Read34_AccelKeys(base.Reader.Value);
                    paramsRead[0] = true;
                } else if (!paramsRead[1] && (object)Reader.LocalName == (object)id116_AccelChar && (object)Reader.NamespaceURI == (object)id54_Item) {
                    o.AcceleratorCharacter = base.Reader.Value;
                    paramsRead[1] = true;
                } else if (!paramsRead[2] && (object)Reader.LocalName == (object)id117_VirtualChar && (object)Reader.NamespaceURI == (object)id54_Item) {
                    o.VirtualCharacter = base.Reader.Value;
                    paramsRead[2] = true;
                } else if (!paramsRead[3] && (object)Reader.LocalName == (object)id118_bUseVirtual && (object)Reader.NamespaceURI == (object)id54_Item) {
                    // XmlConvert.ToBoolean accepts true, false, 1 and 0; any other text, such as
                    // Yes, throws a FormatException.
                    o.bUseVirtual = System.Xml.XmlConvert.ToBoolean(base.Reader.Value);
                    paramsRead[3] = true;
                } else if (!base.IsXmlnsAttribute(base.Reader.Name)) {
                    base.UnknownNode(o);
                }
            }
            base.Reader.MoveToElement();
            // A KeyCombo written as an empty element returns here with its attributes already set.
            if (base.Reader.IsEmptyElement) {
                base.Reader.Skip();
                return o;
            }
            base.Reader.ReadStartElement();
            base.Reader.MoveToContent();
            // A key combo carries no children, so anything inside it is reported to UnknownNode,
            // which also moves the reader on.
            while (base.Reader.NodeType != XmlNodeType.EndElement) {
                base.UnknownNode(o);
                base.Reader.MoveToContent();
            }
            base.ReadEndElement();
            return o;
        }
        /// <summary>
        /// Maps the accKeys text back to the modifier keys. Matching is case-sensitive, and any
        /// other text throws.
        /// </summary>
        private AcceleratorKey Read34_AccelKeys(string s) {
            // The modifier order must match as well. SHIFT+CTRL gives SHIFTCTRL, but CTRL+SHIFT is
            // not listed and throws.
            switch (s) {
                case @"NONE": return AcceleratorKey.NONE;
                case @"SHIFT": return AcceleratorKey.SHIFT;
                case @"CTRL": return AcceleratorKey.CTRL;
                case @"ALT": return AcceleratorKey.ALT;
                case @"SHIFT+CTRL": return AcceleratorKey.SHIFTCTRL;
                case @"SHIFT+ALT": return AcceleratorKey.SHIFTALT;
                case @"CTRL+ALT": return AcceleratorKey.CTRLALT;
                case @"SHIFT+CTRL+ALT": return AcceleratorKey.SHIFTCTRLALT;
                // CreateUnknownConstantException only builds the exception, and it is thrown here.
                default: throw base.CreateUnknownConstantException(s, typeof(AcceleratorKey));
            }
        }
        /// <summary>
        /// Fills the caller's TemporaryOverrideCollection. Overrides are skipped when o is null, and
        /// those whose IsCompatible is false are read and dropped.
        /// </summary>
        private void Read37_OverrideRoot(bool isNullable, bool checkType, TemporaryOverrideCollection o) {
            if (isNullable && base.ReadNull())
                return;
            XmlQualifiedName xsiType = checkType ? base.GetXsiType() : null;
            if (xsiType == null || (object)xsiType.Name == (object)id31_OverrideRoot) {
                this.NullStatement();
            } else
                throw base.CreateUnknownTypeException(xsiType);
            while (base.Reader.MoveToNextAttribute())
                if (!base.IsXmlnsAttribute(base.Reader.Name)) {
                    base.UnknownNode(o);
                }
            base.Reader.MoveToElement();
            // An empty OverrideRoot leaves the caller's collection unchanged.
            if (base.Reader.IsEmptyElement) {
                base.Reader.Skip();
                return;
            }
            base.Reader.ReadStartElement();
            base.Reader.MoveToContent();
            while (base.Reader.NodeType != XmlNodeType.EndElement) {
                if (base.Reader.NodeType == XmlNodeType.Element) {
                    // Only Override children count. Any other child or text is reported as
                    // unknown.
                    if ((object)Reader.LocalName == (object)id30_Override) {
                        if (o == null) {
                            base.Reader.Skip();
                        } else {
                            TemporaryOverride tempOverride = this.Read38_Override(false, true);
                            // Read38 is called with isNullable false, so the override is never
                            // null here, and it is read in full before IsCompatible decides
                            // whether it is kept.
                            if (tempOverride.IsCompatible)
                                o.Add(tempOverride);
                        }
                    } else
                        base.UnknownNode(o);
                }
                else
                    base.UnknownNode(o);
                base.Reader.MoveToContent();
            }
            base.ReadEndElement();
        }
        /// <summary>
        /// Reads an Override: the UID attribute, the revision pair, the Key, Name and Description
        /// once each, and the OverrideItem children, each stored as the down or the up half by its
        /// KeyState.
        /// </summary>
        private TemporaryOverride Read38_Override(bool isNullable, bool checkType) {
            if (isNullable && base.ReadNull())
                return null;
            XmlQualifiedName xsiType = checkType ? base.GetXsiType() : null;
            if (xsiType == null || (object)xsiType.Name == (object)id30_Override) {
                this.NullStatement();
            } else
                throw base.CreateUnknownTypeException(xsiType);
            TemporaryOverride o = new TemporaryOverride();
            // Index 0 guards Revision, 1 Key, 2 Name, 3 Description and 4 UID. OverrideItem has no
            // flag, so every one found is passed to AddOverrideItem in document order.
            bool[] paramsRead = new bool[5];
            while (base.Reader.MoveToNextAttribute()) {
                if (!paramsRead[4] && (object)Reader.LocalName == (object)id71_UID && (object)Reader.NamespaceURI == (object)id54_Item) {
                    o.ElementID = base.Reader.Value;
                    paramsRead[4] = true;
                } else if (!base.IsXmlnsAttribute(base.Reader.Name)) {
                    base.UnknownNode(o);
                }
            }
            base.Reader.MoveToElement();
            if (base.Reader.IsEmptyElement) {
                base.Reader.Skip();
                return o;
            }
            base.Reader.ReadStartElement();
            base.Reader.MoveToContent();
            while (base.Reader.NodeType != XmlNodeType.EndElement) {
                if (base.Reader.NodeType == XmlNodeType.Element) {
                    if (!paramsRead[0] && (object)Reader.LocalName == (object)id3_Revision) {
                        FileVersion currentFileVersion = new FileVersion(0, 3, 2, 0);
                        if (CUIParser.currentFileVersion < currentFileVersion) {
                            o.SerializedRevision = this.Read3_Revision(false, true);
                            paramsRead[0] = true;
                        } else {
                            o.CompatibilityRevision = this.Read3_Revision(false, true);
                            paramsRead[0] = true;
                        }
                    } else if ((object)Reader.LocalName == (object)id3_ModifiedRev) {
                        o.SerializedRevision = this.Read3_Revision(false, true);
                    } else if (!paramsRead[1] && (object)Reader.LocalName == (object)id120_Key) {
                        // Only the first Key child is read into Key; a second one is reported as
                        // unknown.
                        o.Key = this.Read39_OverrideKey(false, true);
                        paramsRead[1] = true;
                    } else if (!paramsRead[2] && (object)Reader.LocalName == (object)id75_Name) {
                        o.SerializedName = this.Read11_XlateString(false, true);
                        paramsRead[2] = true;
                    } else if (!paramsRead[3] && (object)Reader.LocalName == (object)id80_Description) {
                        o.SerializedDescription = this.Read11_XlateString(false, true);
                        paramsRead[3] = true;
                    } else if ((object)Reader.LocalName == (object)id28_OverrideItem) {
                        // AddOverrideItem receives each item as soon as it is read, so several
                        // items with the same KeyState reach it one after another in document
                        // order.
                        o.AddOverrideItem(this.Read40_OverrideItem(false, true));
                    } else
                        base.UnknownNode(o);
                }
                else
                    base.UnknownNode(o);
                base.Reader.MoveToContent();
            }
            base.ReadEndElement();
            return o;
        }
        /// <summary>Reads the Key of an override: its Code attribute.</summary>
        private OverrideKey Read39_OverrideKey(bool isNullable, bool checkType) {
            if (isNullable && base.ReadNull())
                return null;
            XmlQualifiedName xsiType = checkType ? base.GetXsiType() : null;
            if (xsiType == null || (object)xsiType.Name == (object)id29_OverrideKey) {
                this.NullStatement();
            } else
                throw base.CreateUnknownTypeException(xsiType);
            OverrideKey o = new OverrideKey();
            bool[] paramsRead = new bool[1];
            while (base.Reader.MoveToNextAttribute()) {
                // Code is kept as raw attribute text; only its first appearance is taken.
                if (!paramsRead[0] && (object)Reader.LocalName == (object)id121_Code && (object)Reader.NamespaceURI == (object)id54_Item) {
                    o.Code = base.Reader.Value;
                    paramsRead[0] = true;
                } else if (!base.IsXmlnsAttribute(base.Reader.Name)) {
                    base.UnknownNode(o);
                }
            }
            base.Reader.MoveToElement();
            if (base.Reader.IsEmptyElement) {
                base.Reader.Skip();
                return o;
            }
            base.Reader.ReadStartElement();
            base.Reader.MoveToContent();
            while (base.Reader.NodeType != XmlNodeType.EndElement) {
                // The key expects no children, so any content is reported to UnknownNode until the
                // end tag.
                base.UnknownNode(o);
                base.Reader.MoveToContent();
            }
            base.ReadEndElement();
            return o;
        }
        /// <summary>
        /// Reads an OverrideItem: the KeyState attribute (Down or Up) and one MenuItem macro
        /// reference.
        /// </summary>
        private OverrideItem Read40_OverrideItem(bool isNullable, bool checkType) {
            if (isNullable && base.ReadNull())
                return null;
            XmlQualifiedName xsiType = checkType ? base.GetXsiType() : null;
            if (xsiType == null || (object)xsiType.Name == (object)id28_OverrideItem) {
                this.NullStatement();
            } else
                throw base.CreateUnknownTypeException(xsiType);
            OverrideItem o = new OverrideItem();
            // Index 0 guards the MenuItem child and 1 the KeyState attribute.
            bool[] paramsRead = new bool[2];
            while (base.Reader.MoveToNextAttribute()) {
                if (!paramsRead[1] && (object)Reader.LocalName == (object)id122_KeyState && (object)Reader.NamespaceURI == (object)id54_Item) {
                    // KeyState is stored unchanged as text in SerializedKeyState.
                    o.SerializedKeyState = base.Reader.Value;
                    paramsRead[1] = true;
                } else if (!base.IsXmlnsAttribute(base.Reader.Name)) {
                    base.UnknownNode(o);
                }
            }
            base.Reader.MoveToElement();
            if (base.Reader.IsEmptyElement) {
                base.Reader.Skip();
                return o;
            }
            base.Reader.ReadStartElement();
            base.Reader.MoveToContent();
            while (base.Reader.NodeType != XmlNodeType.EndElement) {
                if (base.Reader.NodeType == XmlNodeType.Element) {
                    // Only the first MenuItem child sets MacroID; a second one goes to
                    // UnknownNode.
                    if (!paramsRead[0] && (object)Reader.LocalName == (object)id33_MenuItem) {
                        o.MacroID = this.ReadMacroID(false, true);
                        paramsRead[0] = true;
                    } else
                        base.UnknownNode(o);
                }
                else
                    base.UnknownNode(o);
                base.Reader.MoveToContent();
            }
            base.ReadEndElement();
            return o;
        }
        /// <summary>
        /// Fills the caller's ObjectTypeCollection; the quick properties root and the rollover tool
        /// tip root share this reader and differ only in the collection they are given.
        /// </summary>
        private void Read_QuickPropertiesRoot(bool isNullable, bool checkType, ObjectTypeCollection o) {
            if (isNullable && base.ReadNull())
                return;
            XmlQualifiedName xsiType = checkType ? base.GetXsiType() : null;
            if (xsiType == null || (object)xsiType.Name == (object)id_QuickPropertiesRoot) {
                this.NullStatement();
            } else
                throw base.CreateUnknownTypeException(xsiType);
            while (base.Reader.MoveToNextAttribute())
                if (!base.IsXmlnsAttribute(base.Reader.Name)) {
                    base.UnknownNode(o);
                }
            base.Reader.MoveToElement();
            if (base.Reader.IsEmptyElement) {
                base.Reader.Skip();
                return;
            }
            base.Reader.ReadStartElement();
            base.Reader.MoveToContent();
            while (base.Reader.NodeType != XmlNodeType.EndElement) {
                if (base.Reader.NodeType == XmlNodeType.Element) {
                    if ((object)Reader.LocalName == (object)id_QuickObjectType) {
                        if (o == null) {
                            base.Reader.Skip();
                        } else {
                            // Unlike the tablet, override and double-click roots, object types are
                            // not filtered by IsCompatible, so every QuickObjectType read here is
                            // added.
                            o.Add(this.Read_ObjectType(false, true, false));
                        }
                    } else
                        base.UnknownNode(o);
                }
                else
                    base.UnknownNode(o);
                base.Reader.MoveToContent();
            }
            base.ReadEndElement();
        }
        /// <summary>
        /// Reads a QuickObjectType, as an ObjectSubtype when isSubtype is set (inside Subtypes).
        /// SubtypeGUID is taken only for a subtype; HasSubtypes is passed over, since the Subtypes
        /// child itself carries them. CustomType="Yes" marks a type that is not an entity type.
        /// </summary>
        private ObjectType Read_ObjectType(bool isNullable, bool checkType, bool isSubtype) {
            if (isNullable && base.ReadNull())
                return null;
            XmlQualifiedName xsiType = checkType ? base.GetXsiType() : null;
            if (xsiType == null || (object)xsiType.Name == (object)id_QuickObjectType) {
                this.NullStatement();
            } else
                throw base.CreateUnknownTypeException(xsiType);
            // isSubtype decides the runtime type: an ObjectSubtype inside Subtypes and a plain
            // ObjectType at the top level, both returned as ObjectType.
            ObjectType o = isSubtype ? new ObjectSubtype() : new ObjectType();
            // Index 0 guards ModifiedRev, 1 Name, 2 QuickClassName, 3 QuickProperties and 4
            // Subtypes; 5 to 7 guard the SubtypeGUID, HasSubtypes and CustomType attributes.
            bool[] paramsRead = new bool[8];
            while (base.Reader.MoveToNextAttribute()) {
                // SubtypeGUID is taken only when isSubtype is set, so the cast to ObjectSubtype
                // below always holds. On a top-level type the attribute is reported as unknown.
                if (!paramsRead[5] && isSubtype && (object)Reader.LocalName == (object)id_SubtypeGUID && (object)Reader.NamespaceURI == (object)id54_Item) {
                    ((ObjectSubtype)o).GUID = base.Reader.Value;
                    paramsRead[5] = true;
                } else if (!paramsRead[6] && (object)Reader.LocalName == (object)id_HasSubtypes && (object)Reader.NamespaceURI == (object)id54_Item) {
                    paramsRead[6] = true;
                } else if (!paramsRead[7] && (object)Reader.LocalName == (object)id_CustomType && (object)Reader.NamespaceURI == (object)id54_Item) {
                    // A value that Util.IsEqualNoCase matches with Yes sets IsEntityType false,
                    // and any other value sets it true. Without the attribute the property keeps
                    // whatever value the new object started with.
                    o.IsEntityType = !Util.IsEqualNoCase(base.Reader.Value, "Yes");
                    paramsRead[7] = true;
                } else if (!base.IsXmlnsAttribute(base.Reader.Name)) {
                    base.UnknownNode(o);
                }
            }
            base.Reader.MoveToElement();
            if (base.Reader.IsEmptyElement) {
                base.Reader.Skip();
                return o;
            }
            base.Reader.ReadStartElement();
            base.Reader.MoveToContent();
            while (base.Reader.NodeType != XmlNodeType.EndElement) {
                if (base.Reader.NodeType == XmlNodeType.Element) {
                    // Object types take only ModifiedRev, stored in Revision. There is no Revision
                    // element and no version split here, unlike the menu and override readers.
                    if (!paramsRead[0] && (object)Reader.LocalName == (object)id3_ModifiedRev) {
                        o.Revision = this.Read3_Revision(false, true);
                        paramsRead[0] = true;
                    } else if (!paramsRead[1] && (object)Reader.LocalName == (object)id75_Name) {
                        // Name is read as plain element text into DisplayName, not through
                        // Read11_XlateString as it is for properties and categories;
                        // QuickClassName is read the same way into ClassName.
                        o.DisplayName = base.Reader.ReadElementString();
                        paramsRead[1] = true;
                    } else if (!paramsRead[2] && (object)Reader.LocalName == (object)id_QuickClassName) {
                        o.ClassName = base.Reader.ReadElementString();
                        paramsRead[2] = true;
                    } else if (!paramsRead[3] && (object)Reader.LocalName == (object)id_QuickProperties) {
                        // A fresh PropertyCollection replaces _propCollection before
                        // QuickProperties fills it.
                        o._propCollection = new PropertyCollection();
                        this.Read_PropertyCollection(o._propCollection, false, true);
                        paramsRead[3] = true;
                    } else if (!paramsRead[4] && !isSubtype && (object)Reader.LocalName == (object)id_Subtypes) {
                        // Read_Subtypes is entered with the reader on the Subtypes element and
                        // consumes it through its end tag, leaving the reader ready for
                        // MoveToContent here.
                        this.Read_Subtypes(o);
                        paramsRead[4] = true;
                    } else
                        base.UnknownNode(o);
                }
                else
                    base.UnknownNode(o);
                base.Reader.MoveToContent();
            }
            base.ReadEndElement();
            return o;
        }
        /// <summary>Reads the Subtypes of an object type into its SubtypeList.</summary>
        private void Read_Subtypes(ObjectType o) {
            // There is no xsi:nil or xsi:type check, because the caller has already matched the
            // Subtypes element and the reader sits on it.
            while (base.Reader.MoveToNextAttribute())
                if (!base.IsXmlnsAttribute(base.Reader.Name)) {
                    base.UnknownNode(o);
                }
            base.Reader.MoveToElement();
            if (base.Reader.IsEmptyElement) {
                base.Reader.Skip();
                return;
            }
            base.Reader.ReadStartElement();
            base.Reader.MoveToContent();
            while (base.Reader.NodeType != XmlNodeType.EndElement) {
                // Each QuickObjectType child is read with isSubtype true and appended to
                // SubtypeList in document order; any other node is reported as unknown.
                if (base.Reader.NodeType == XmlNodeType.Element && (object)Reader.LocalName == (object)id_QuickObjectType) {
                    o.SubtypeList.Add(this.Read_ObjectType(false, true, true));
                } else
                    base.UnknownNode(o);
                base.Reader.MoveToContent();
            }
            base.ReadEndElement();
        }
        /// <summary>
        /// Reads QuickProperties into the caller's collection: properties and categories, in file
        /// order.
        /// </summary>
        private void Read_PropertyCollection(PropertyCollection o, bool isNullable, bool checkType) {
            if (isNullable && base.ReadNull())
                return;
            XmlQualifiedName xsiType = checkType ? base.GetXsiType() : null;
            if (xsiType == null || (object)xsiType.Name == (object)id_QuickProperties) {
                this.NullStatement();
            } else
                throw base.CreateUnknownTypeException(xsiType);
            while (base.Reader.MoveToNextAttribute())
                if (!base.IsXmlnsAttribute(base.Reader.Name)) {
                    base.UnknownNode(o);
                }
            base.Reader.MoveToElement();
            if (base.Reader.IsEmptyElement) {
                // An empty QuickProperties leaves the caller's collection as it was.
                base.Reader.Skip();
                return;
            }
            base.Reader.ReadStartElement();
            base.Reader.MoveToContent();
            while (base.Reader.NodeType != XmlNodeType.EndElement) {
                if (base.Reader.NodeType == XmlNodeType.Element) {
                    if ((object)Reader.LocalName == (object)id_QuickObjectProperty) {
                        o.Add(this.Read_ObjectProperty(false, true));
                    } else if ((object)Reader.LocalName == (object)id_QuickObjectPropertyCategory) {
                        // A category reads its own QuickProperties by calling back into this
                        // method, so the depth of recursion follows the depth of nesting in the
                        // document.
                        o.Add(this.Read_ObjectPropertyCategory(false, true));
                    } else
                        base.UnknownNode(o);
                }
                else
                    base.UnknownNode(o);
                base.Reader.MoveToContent();
            }
            base.ReadEndElement();
        }
        /// <summary>
        /// Reads a QuickObjectProperty: Dispid, Guid and CompareByGuid attributes, ModifiedRev and
        /// Name. Only properties in use are saved, so each one read is in use.
        /// </summary>
        private ObjectProperty Read_ObjectProperty(bool isNullable, bool checkType) {
            if (isNullable && base.ReadNull())
                return null;
            XmlQualifiedName xsiType = checkType ? base.GetXsiType() : null;
            if (xsiType == null || (object)xsiType.Name == (object)id_QuickObjectProperty) {
                this.NullStatement();
            } else
                throw base.CreateUnknownTypeException(xsiType);
            ObjectProperty o = new ObjectProperty();
            // state is set to Use before any attribute is read, so even an empty
            // <QuickObjectProperty/> comes back marked in use.
            o.state = ePropertyState.Use;
            bool[] paramsRead = new bool[5];
            while (base.Reader.MoveToNextAttribute()) {
                if (!paramsRead[2] && (object)Reader.LocalName == (object)id_Dispid && (object)Reader.NamespaceURI == (object)id54_Item) {
                    // Dispid is parsed with XmlConvert.ToInt32, so a negative value such as -501
                    // is accepted, while text that is not an Int32 throws.
                    o.dispid = System.Xml.XmlConvert.ToInt32(base.Reader.Value);
                    paramsRead[2] = true;
                } else if (!paramsRead[3] && (object)Reader.LocalName == (object)id_Guid && (object)Reader.NamespaceURI == (object)id54_Item) {
                    o.guid = base.Reader.Value;
                    paramsRead[3] = true;
                } else if (!paramsRead[4] && (object)Reader.LocalName == (object)id_CompareByGuid && (object)Reader.NamespaceURI == (object)id54_Item) {
                    // CompareByGuid uses XmlConvert.ToBoolean: true or 1 sets it, false or 0
                    // clears it, and anything else throws.
                    o.compareByGuid = System.Xml.XmlConvert.ToBoolean(base.Reader.Value);
                    paramsRead[4] = true;
                } else if (!base.IsXmlnsAttribute(base.Reader.Name)) {
                    base.UnknownNode(o);
                }
            }
            base.Reader.MoveToElement();
            if (base.Reader.IsEmptyElement) {
                // An empty property element returns with only its attribute values and the Use
                // state.
                base.Reader.Skip();
                return o;
            }
            base.Reader.ReadStartElement();
            base.Reader.MoveToContent();
            while (base.Reader.NodeType != XmlNodeType.EndElement) {
                if (base.Reader.NodeType == XmlNodeType.Element) {
                    if (!paramsRead[0] && (object)Reader.LocalName == (object)id3_ModifiedRev) {
                        o.Revision = this.Read3_Revision(false, true);
                        paramsRead[0] = true;
                    } else if (!paramsRead[1] && (object)Reader.LocalName == (object)id75_Name) {
                        o.SerializedName = this.Read11_XlateString(false, true);
                        paramsRead[1] = true;
                    } else
                        base.UnknownNode(o);
                }
                else
                    base.UnknownNode(o);
                base.Reader.MoveToContent();
            }
            base.ReadEndElement();
            return o;
        }
        /// <summary>
        /// Reads a QuickObjectPropertyCategory: the CategoryId attribute, ModifiedRev, Name and the
        /// properties it groups.
        /// </summary>
        private ObjectPropertyCategory Read_ObjectPropertyCategory(bool isNullable, bool checkType) {
            if (isNullable && base.ReadNull())
                return null;
            XmlQualifiedName xsiType = checkType ? base.GetXsiType() : null;
            if (xsiType == null || (object)xsiType.Name == (object)id_QuickObjectPropertyCategory) {
                this.NullStatement();
            } else
                throw base.CreateUnknownTypeException(xsiType);
            ObjectPropertyCategory o = new ObjectPropertyCategory();
            bool[] paramsRead = new bool[4];
            while (base.Reader.MoveToNextAttribute()) {
                if (!paramsRead[3] && (object)Reader.LocalName == (object)id_CategoryId && (object)Reader.NamespaceURI == (object)id54_Item) {
                    // CategoryId parses as an Int32 in the same way as Dispid, and an invalid
                    // value throws.
                    o.categoryId = System.Xml.XmlConvert.ToInt32(base.Reader.Value);
                    paramsRead[3] = true;
                } else if (!base.IsXmlnsAttribute(base.Reader.Name)) {
                    base.UnknownNode(o);
                }
            }
            base.Reader.MoveToElement();
            if (base.Reader.IsEmptyElement) {
                base.Reader.Skip();
                return o;
            }
            base.Reader.ReadStartElement();
            base.Reader.MoveToContent();
            while (base.Reader.NodeType != XmlNodeType.EndElement) {
                if (base.Reader.NodeType == XmlNodeType.Element) {
                    if (!paramsRead[0] && (object)Reader.LocalName == (object)id3_ModifiedRev) {
                        o.Revision = this.Read3_Revision(false, true);
                        paramsRead[0] = true;
                    } else if (!paramsRead[1] && (object)Reader.LocalName == (object)id75_Name) {
                        o.SerializedName = this.Read11_XlateString(false, true);
                        paramsRead[1] = true;
                    } else if (!paramsRead[2] && (object)Reader.LocalName == (object)id_QuickProperties) {
                        // The nested QuickProperties fills the category's existing PropertyList
                        // rather than a new collection, unlike ObjectType, which allocates one
                        // before reading.
                        this.Read_PropertyCollection(o.PropertyList, false, true);
                        paramsRead[2] = true;
                    } else
                        base.UnknownNode(o);
                }
                else
                    base.UnknownNode(o);
                base.Reader.MoveToContent();
            }
            base.ReadEndElement();
            return o;
        }
        /// <summary>
        /// Adds every name the Read methods compare against to the reader's NameTable and keeps the
        /// returned instance in a field. Because the comparisons use reference equality, each field
        /// must be filled here before reading. A field left null never matches, and its element
        /// falls to UnknownNode.
        /// </summary>
        protected override void InitIDs() {
            id24_PopMenuRoot = Reader.NameTable.Add("PopMenuRoot");
            id138_SlideLibrary = Reader.NameTable.Add("SlideLibrary");
            id33_MenuItem = Reader.NameTable.Add("MenuItem");
            id15_ScreenMenuRoot = Reader.NameTable.Add("ScreenMenuRoot");
            id49_WorkspaceConfigRoot = Reader.NameTable.Add("WorkspaceConfigRoot");
            id5_MenuGroup = Reader.NameTable.Add("MenuGroup");
            id64_DockedFloatingIgnoreToggle = Reader.NameTable.Add("DockedFloatingIgnoreToggle");
            id106_Command = Reader.NameTable.Add("Command");
            id108_SmallImage = Reader.NameTable.Add("SmallImage");
            id119_MenuMacroID = Reader.NameTable.Add("MenuMacroID");
            id132_UseOwnIcon = Reader.NameTable.Add("UseOwnIcon");
            id86_dockrow = Reader.NameTable.Add("dockrow");
            id63_ToolbarOrient = Reader.NameTable.Add("ToolbarOrient");
            id89_Orientation = Reader.NameTable.Add("Orientation");
            id141_Rows = Reader.NameTable.Add("Rows");
            id97_dockyval = Reader.NameTable.Add("dockyval");
            id56_MajorVersion = Reader.NameTable.Add("MajorVersion");
            id92_UseTransparency = Reader.NameTable.Add("UseTransparency");
            id112_DigitizerButtonRoot = Reader.NameTable.Add("DigitizerButtonRoot");
            id13_ScreenMenuItem = Reader.NameTable.Add("ScreenMenuItem");
            id66_OnOffIgnoreToggle = Reader.NameTable.Add("OnOffIgnoreToggle");
            id99_dockheight = Reader.NameTable.Add("dockheight");
            id91_AutoHide = Reader.NameTable.Add("AutoHide");
            id98_dockwidth = Reader.NameTable.Add("dockwidth");
            id16_ToolbarButton = Reader.NameTable.Add("ToolbarButton");
            id100_DefaultGroup = Reader.NameTable.Add("DefaultGroup");
            id38_Macro = Reader.NameTable.Add("Macro");
            id57_MinorVersion = Reader.NameTable.Add("MinorVersion");
            id134_pTargetAlias = Reader.NameTable.Add("pTargetAlias");
            id11_ImageMenu = Reader.NameTable.Add("ImageMenu");
            id133_MenuGrp = Reader.NameTable.Add("MenuGrp");
            id35_MenuAccelerator = Reader.NameTable.Add("MenuAccelerator");
            id58_UserVersion = Reader.NameTable.Add("UserVersion");
            id60_AccelKeyCombo = Reader.NameTable.Add("AccelKeyCombo");
            id62_XlateString = Reader.NameTable.Add("XlateString");
            id6_AcCustElement = Reader.NameTable.Add("AcCustElement");
            id47_Workspace = Reader.NameTable.Add("Workspace");
            id82_RevisionLabel = Reader.NameTable.Add("RevisionLabel");
            id26_ButtonGroup = Reader.NameTable.Add("ButtonGroup");
            id73_Display = Reader.NameTable.Add("Display");
            id32_MacroRef = Reader.NameTable.Add("MacroRef");
            id51_CommonItems = Reader.NameTable.Add("CommonItems");
            id45_WSPop = Reader.NameTable.Add("WSPop");
            id131_Control = Reader.NameTable.Add("Control");
            id107_HelpString = Reader.NameTable.Add("HelpString");
            id72_PartialMenuFile = Reader.NameTable.Add("PartialMenuFile");
            id55_Date = Reader.NameTable.Add("Date");
            id122_KeyState = Reader.NameTable.Add("KeyState");
            id137_DialogTitle = Reader.NameTable.Add("DialogTitle");
            id71_UID = Reader.NameTable.Add("UID");
            id103_CommandPosition = Reader.NameTable.Add("CommandPosition");
            id1_CustSection = Reader.NameTable.Add("CustSection");
            id29_OverrideKey = Reader.NameTable.Add("OverrideKey");
            id87_dockcolumn = Reader.NameTable.Add("dockcolumn");
            id121_Code = Reader.NameTable.Add("Code");
            id93_TransparencyAmount = Reader.NameTable.Add("TransparencyAmount");
            id19_Toolbar = Reader.NameTable.Add("Toolbar");
            id142_Columns = Reader.NameTable.Add("Columns");
            id118_bUseVirtual = Reader.NameTable.Add("bUseVirtual");
            id117_VirtualChar = Reader.NameTable.Add("VirtualChar");
            id129_IsSeparator = Reader.NameTable.Add("IsSeparator");
            id_IsRowBreak = Reader.NameTable.Add("IsRowBreak");
            id140_TabletArea = Reader.NameTable.Add("TabletArea");
            id110_ResourceImage = Reader.NameTable.Add("ResourceImage");
            id14_ScreenMenu = Reader.NameTable.Add("ScreenMenu");
            id28_OverrideItem = Reader.NameTable.Add("OverrideItem");
            id34_Accelerator = Reader.NameTable.Add("Accelerator");
            id8_TabletMenu = Reader.NameTable.Add("TabletMenu");
            id81_pUID = Reader.NameTable.Add("pUID");
            id113_LSPFile = Reader.NameTable.Add("LSPFile");
            id61_Image = Reader.NameTable.Add("Image");
            id48_WorkspaceConfig = Reader.NameTable.Add("WorkspaceConfig");
            id53_Time = Reader.NameTable.Add("Time");
            id74_myWorkspace = Reader.NameTable.Add("myWorkspace");
            id95_Width = Reader.NameTable.Add("Width");
            id124_BlankLine = Reader.NameTable.Add("BlankLine");
            id83_xval = Reader.NameTable.Add("xval");
            id77_ScrollBars = Reader.NameTable.Add("ScrollBars");
            id39_MenuMacro = Reader.NameTable.Add("MenuMacro");
            id31_OverrideRoot = Reader.NameTable.Add("OverrideRoot");
            id85_rows = Reader.NameTable.Add("rows");
            id139_SlideName = Reader.NameTable.Add("SlideName");
            id126_mnemonic = Reader.NameTable.Add("mnemonic");
            id40_MacroGroup = Reader.NameTable.Add("MacroGroup");
            id104_Citizen = Reader.NameTable.Add("Citizen");
            id105_type = Reader.NameTable.Add("type");
            id111_MouseButtonRoot = Reader.NameTable.Add("MouseButtonRoot");
            id21_PopMenuRef = Reader.NameTable.Add("PopMenuRef");
            id36_AcceleratorRoot = Reader.NameTable.Add("AcceleratorRoot");
            id4_Header = Reader.NameTable.Add("Header");
            id130_strDiesel = Reader.NameTable.Add("strDiesel");
            id128_diesel = Reader.NameTable.Add("diesel");
            id46_WSPopRoot = Reader.NameTable.Add("WSPopRoot");
            id84_yval = Reader.NameTable.Add("yval");
            id67_MacroType = Reader.NameTable.Add("MacroType");
            id78_ScreenMenus = Reader.NameTable.Add("ScreenMenus");
            id65_YesNoIgnoreToggle = Reader.NameTable.Add("YesNoIgnoreToggle");
            id50_WorkspaceRoot = Reader.NameTable.Add("WorkspaceRoot");
            id52_CommonConfiguration = Reader.NameTable.Add("CommonConfiguration");
            id20_ToolbarRoot = Reader.NameTable.Add("ToolbarRoot");
            id37_MenuRoot = Reader.NameTable.Add("MenuRoot");
            id88_DockFloat = Reader.NameTable.Add("DockFloat");
            id10_ImageMenuItem = Reader.NameTable.Add("ImageMenuItem");
            id42_WSESWRoot = Reader.NameTable.Add("WSESWRoot");
            id96_dockxval = Reader.NameTable.Add("dockxval");
            id80_Description = Reader.NameTable.Add("Description");
            id123_Alias = Reader.NameTable.Add("Alias");
            id54_Item = Reader.NameTable.Add("");
            id116_AccelChar = Reader.NameTable.Add("AccelChar");
            id9_TabletMenuRoot = Reader.NameTable.Add("TabletMenuRoot");
            id69_ControlType = Reader.NameTable.Add("ControlType");
            id90_AllowDock = Reader.NameTable.Add("AllowDock");
            id12_ImageMenuRoot = Reader.NameTable.Add("ImageMenuRoot");
            id68_AccelKeys = Reader.NameTable.Add("AccelKeys");
            id41_WSESW = Reader.NameTable.Add("WSESW");
            id125_hasDiesel = Reader.NameTable.Add("hasDiesel");
            id43_WSToolbar = Reader.NameTable.Add("WSToolbar");
            id59_Label = Reader.NameTable.Add("Label");
            id79_LayoutModelTabs = Reader.NameTable.Add("LayoutModelTabs");
            id27_ButtonRoot = Reader.NameTable.Add("ButtonRoot");
            id17_ToolbarFlyout = Reader.NameTable.Add("ToolbarFlyout");
            id136_StartLine = Reader.NameTable.Add("StartLine");
            id30_Override = Reader.NameTable.Add("Override");
            id44_WSToolbarRoot = Reader.NameTable.Add("WSToolbarRoot");
            id75_Name = Reader.NameTable.Add("Name");
            id25_ButtonItem = Reader.NameTable.Add("ButtonItem");
            id114_KeyCombo = Reader.NameTable.Add("KeyCombo");
            id76_xlate = Reader.NameTable.Add("xlate");
            id18_ToolbarControl = Reader.NameTable.Add("ToolbarControl");
            id22_PopMenuItem = Reader.NameTable.Add("PopMenuItem");
            id109_LargeImage = Reader.NameTable.Add("LargeImage");
            id135_FlyoutName = Reader.NameTable.Add("FlyoutName");
            id23_PopMenu = Reader.NameTable.Add("PopMenu");
            id3_Revision = Reader.NameTable.Add("Revision");
            // Revision and ModifiedRev are separate atoms, which lets the Read methods send them
            // to different properties.
            id3_ModifiedRev = Reader.NameTable.Add("ModifiedRev");
            id115_accKeys = Reader.NameTable.Add("accKeys");
            id7_TabletMenuItem = Reader.NameTable.Add("TabletMenuItem");
            id94_Height = Reader.NameTable.Add("Height");
            id120_Key = Reader.NameTable.Add("Key");
            id102_CommandName = Reader.NameTable.Add("CommandName");
            id101_ClassName = Reader.NameTable.Add("ClassName");
            id70_ToolbarVisible = Reader.NameTable.Add("ToolbarVisible");
            id127_mnemonicIndex = Reader.NameTable.Add("mnemonicIndex");
            id177_ModelLayoutIgnoreToggle = Reader.NameTable.Add("StartOn");
            id22_XlateStringRef = Reader.NameTable.Add("XlateStringRef");
            id132_NameRef = Reader.NameTable.Add("NameRef");
            id3_FileVersion = Reader.NameTable.Add("FileVersion");
            id57_IncrementalVersion = Reader.NameTable.Add("IncrementalVersion");
            id_DoubleClickRoot = Reader.NameTable.Add("DoubleClickRoot");
            id_DoubleClickAction = Reader.NameTable.Add("DoubleClickAction");
            id_DxfName = Reader.NameTable.Add("DxfName");
            id_ToolPanelRoot = Reader.NameTable.Add("ToolPanelRoot");
            id143_PanelSetRoot = Reader.NameTable.Add("PanelSetRoot");
            id_RibbonRoot = Reader.NameTable.Add("Ribbon");
            id_RibbonContentRoot = Reader.NameTable.Add("RibbonContent");
            id_WSPanelRoot = Reader.NameTable.Add("WSPanelRoot");
            id_WSPanel = Reader.NameTable.Add("WSPanel");
            id144_ToolPanel = Reader.NameTable.Add("ToolPanel");
            id_WSDefaultWorkspace = Reader.NameTable.Add("DefaultWorkspace");
            id_Script = Reader.NameTable.Add("Script");
            id_DisplayName = Reader.NameTable.Add("DisplayName");
            id_Loader = Reader.NameTable.Add("Loader");
            id_PanelSet = Reader.NameTable.Add("PanelSet");
            id_Panel = Reader.NameTable.Add("Panel");
            id_ToolPanelRef = Reader.NameTable.Add("PanelItemRef");
            id_DrawSeparator = Reader.NameTable.Add("DrawSeparator");
            id_StatusBar = Reader.NameTable.Add("StatusBar");
            id_ToolTip = Reader.NameTable.Add("ToolTip");
            // CommandName is added a second time here. NameTable.Add returns the instance already
            // stored, so id_TTCommandName and id102_CommandName hold the same reference and both
            // match a CommandName element.
            id_TTCommandName = Reader.NameTable.Add("CommandName");
            id_TTCLICommand = Reader.NameTable.Add("CLICommand");
            id_TTEnableHelp = Reader.NameTable.Add("EnableHelp");
            id_TTHelpSource = Reader.NameTable.Add("HelpSource");
            id_TTHelpTopic = Reader.NameTable.Add("HelpTopic");
            id_TTBasicContent = Reader.NameTable.Add("BasicContent");
            id_TTExtendedContent = Reader.NameTable.Add("ExtendedContent");
            id_TTUriSource = Reader.NameTable.Add("UriSource");
            id_TTSourceKey = Reader.NameTable.Add("SourceKey");
            id_FileReferences = Reader.NameTable.Add("FileReferences");
            id_ToolTipFileReferences = Reader.NameTable.Add("ToolTipFileReferences");
            id_FileRefContentSources = Reader.NameTable.Add("ContentSources");
            id_FileRefContentSource = Reader.NameTable.Add("ContentSource");
            id_RolloverTooltipRoot = Reader.NameTable.Add("RolloverTooltipRoot");
            id_QuickPropertiesRoot = Reader.NameTable.Add("QuickPropertiesRoot");
            id_QuickObjectType = Reader.NameTable.Add("QuickObjectType");
            id_QuickProperties = Reader.NameTable.Add("QuickProperties");
            id_QuickObjectPropertyCategory = Reader.NameTable.Add("QuickObjectPropertyCategory");
            id_QuickObjectProperty = Reader.NameTable.Add("QuickObjectProperty");
            id_QuickClassName = Reader.NameTable.Add("QuickClassName");
            id_Tags = Reader.NameTable.Add("Tags");
            id_SubtypeGUID = Reader.NameTable.Add("SubtypeGUID");
            id_HasSubtypes = Reader.NameTable.Add("HasSubtypes");
            id_CustomType = Reader.NameTable.Add("CustomType");
            id_Subtypes = Reader.NameTable.Add("Subtypes");
            id_Dispid = Reader.NameTable.Add("Dispid");
            id_Guid = Reader.NameTable.Add("Guid");
            id_CompareByGuid = Reader.NameTable.Add("CompareByGuid");
            id_CategoryId = Reader.NameTable.Add("CategoryId");
            id_MenuBar = Reader.NameTable.Add("MenuBar");
        }
    }
}
