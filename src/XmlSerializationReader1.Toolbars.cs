/*
 * Reads the toolbar, tool panel, panel set, screen menu and image menu sections of a customization
 * XML document into objects. It moves forward through the XmlReader held by the base
 * XmlSerializationReader. The root readers (Read48_ToolbarRoot, Read_ToolPanelRoot,
 * Read_PanelSetRoot, Read55_ScreenMenuRoot and Read58_ImageMenuRoot) fill a collection the caller
 * supplies. For each child they call a per-element reader and keep only the results whose
 * IsCompatible is true. Each element reader takes its attributes first, then walks its children up
 * to the end tag, using a bool array to mark single-valued members already set. How a Revision
 * child is stored depends on the static CUIParser.currentFileVersion, so that value must be set
 * before any of these readers runs.
 */
namespace Autodesk.AutoCAD.Customization {
    using System.Xml.Serialization;
    
    
    internal partial class XmlSerializationReader1 : System.Xml.Serialization.XmlSerializationReader {
        
        /// <summary>
        /// Reads one Toolbar element at the reader's current position and returns it with its
        /// attributes and children applied. Afterwards the reader sits just past the element: past
        /// its end tag, or past the self-closing tag when it has no content. Read48_ToolbarRoot
        /// calls it with isNullable false and checkType true.
        /// </summary>
        private Autodesk.AutoCAD.Customization.Toolbar Read49_Toolbar(bool isNullable, bool checkType) {
            global::Autodesk.AutoCAD.Customization.Toolbar result;
            System.Xml.XmlQualifiedName xsiType;
            // With isNullable true, ReadNull handles an element marked xsi:nil and the method
            // returns null without building a Toolbar. Every call shown in this class passes
            // false, so from these readers a nil Toolbar is not recognised here.
            if ((isNullable && this.ReadNull())) {
                return null;
            }
            // With checkType set, the element may carry no xsi:type, or an xsi:type whose name is
            // the same string instance as id19_Toolbar. Any other type name throws from
            // CreateUnknownTypeException before any attribute is read, so a mismatched type aborts
            // the whole read instead of being skipped.
            if (checkType) {
                xsiType = this.GetXsiType();
                if (((xsiType == null) 
                            || ((object)xsiType.Name == (object)(this.id19_Toolbar)))) {
                    this.NullStatement();
                }
                else {
                    throw this.CreateUnknownTypeException(xsiType);
                }
            }
            // The Toolbar starts from its constructor defaults. Any attribute or child missing
            // from the XML leaves the matching property at whatever the constructor set, for
            // example an absent rows attribute keeps the default Rows.
            result = new global::Autodesk.AutoCAD.Customization.Toolbar();
            // toolbarItems is read from the new Toolbar once and reused for every item child. If
            // the constructor left it null, every flyout, button and control child is skipped
            // whole rather than read, so the XML is still consumed but no items appear.
            Autodesk.AutoCAD.Customization.ToolbarItemCollection toolbarItems = result.ToolbarItems;
            // Slot map for this element: 0 Revision, 2 Description, 3 Name, 5 ToolbarOrient, 6
            // ToolbarVisible, 7 xval, 8 yval, 9 rows, 10 UID. Once a slot is set, a second
            // occurrence of the same attribute or child no longer matches its branch and drops
            // through to later tests and finally UnknownNode, so the first value wins.
            bool[] paramsRead = new bool[11];
            // Attributes are read before any child, in whatever order the document lists them.
            // Each branch needs both the local name and the namespace to match the id fields by
            // reference, so an attribute with the right local name in another namespace is treated
            // as unknown.
            while (this.Reader.MoveToNextAttribute()) {
                if (((!paramsRead[5] 
                            && ((object)Reader.LocalName == (object)(this.id63_ToolbarOrient)))
                            && ((object)Reader.NamespaceURI == (object)(this.id54_Item)))) {
                    // The raw attribute text is handed to Read17_ToolbarOrient, and the result
                    // replaces the constructor's ToolbarOrient; the slot stops a later duplicate
                    // attribute from overwriting it.
                    result.ToolbarOrient = this.Read17_ToolbarOrient(this.Reader.Value);
                    paramsRead[5] = true;
                }
                else {
                    if (((!paramsRead[6] 
                                && ((object)Reader.LocalName == (object)(this.id70_ToolbarVisible)))
                                && ((object)Reader.NamespaceURI == (object)(this.id54_Item)))) {
                        // Read54_ToolbarVisible accepts only the exact strings "hide" and "show".
                        // A value such as "Show" or "visible" throws an unknown-constant exception
                        // that propagates out of this reader and ends the read.
                        result.ToolbarVisible = this.Read54_ToolbarVisible(this.Reader.Value);
                        paramsRead[6] = true;
                    }
                    else {
                        if (((!paramsRead[7] 
                                    && ((object)Reader.LocalName == (object)(this.id83_xval)))
                                    && ((object)Reader.NamespaceURI == (object)(this.id54_Item)))) {
                            // XmlConvert.ToInt32 parses the xval text as an xsd:int: "120" gives
                            // 120 and "-5" gives -5. "12.5" throws FormatException and
                            // "3000000000" throws OverflowException, aborting the Toolbar rather
                            // than clamping or defaulting the value.
                            result.XCoordinate = System.Xml.XmlConvert.ToInt32(this.Reader.Value);
                            paramsRead[7] = true;
                        }
                        else {
                            if (((!paramsRead[8] 
                                        && ((object)Reader.LocalName == (object)(this.id84_yval)))
                                        && ((object)Reader.NamespaceURI == (object)(this.id54_Item)))) {
                                // yval follows the same integer parsing as xval; no range check is
                                // applied, so a negative or very large in-range coordinate is
                                // stored as given.
                                result.YCoordinate = System.Xml.XmlConvert.ToInt32(this.Reader.Value);
                                paramsRead[8] = true;
                            }
                            else {
                                if (((!paramsRead[9] 
                                            && ((object)Reader.LocalName == (object)(this.id85_rows)))
                                            && ((object)Reader.NamespaceURI == (object)(this.id54_Item)))) {
                                    // rows is stored as any Int32 the text parses to, including
                                    // zero or a negative number; nothing here limits it to a
                                    // sensible row count.
                                    result.Rows = System.Xml.XmlConvert.ToInt32(this.Reader.Value);
                                    paramsRead[9] = true;
                                }
                                else {
                                    if (((!paramsRead[10] 
                                                && ((object)Reader.LocalName == (object)(this.id71_UID)))
                                                && ((object)Reader.NamespaceURI == (object)(this.id54_Item)))) {
                                        // The UID text becomes ElementID unchanged. An attribute
                                        // written as UID="" gives an empty string, while a missing
                                        // attribute leaves the constructor's ElementID.
                                        result.ElementID = this.Reader.Value;
                                        paramsRead[10] = true;
                                    }
                                    else {
                                        // Namespace declarations (xmlns and xmlns:prefix) are
                                        // passed over silently. Any other attribute that matched
                                        // no branch, including a repeated one whose slot is
                                        // already set, is reported through UnknownNode with the
                                        // Toolbar as context.
                                        if ((this.IsXmlnsAttribute(this.Reader.Name) == false)) {
                                            this.UnknownNode(result);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            // MoveToElement returns the reader from the last attribute to the element node itself.
            // This must happen before IsEmptyElement and ReadStartElement, which would give wrong
            // answers while the reader is positioned on an attribute.
            this.Reader.MoveToElement();
            // A self-closing Toolbar has no children. Skip moves past it, and the result keeps
            // only its attributes: no revision, name, description, aliases or items.
            if (this.Reader.IsEmptyElement) {
                this.Reader.Skip();
                return result;
            }
            // ReadStartElement consumes the start tag. MoveToContent then skips whitespace,
            // comments and processing instructions, so the loop starts on the first child element
            // or on this element's end tag.
            this.Reader.ReadStartElement();
            this.Reader.MoveToContent();
            // The loop runs until this Toolbar's end tag. Each branch must leave the reader past
            // the child it handled, because the MoveToContent at the bottom only skips non-content
            // nodes and does not move past an element.
            while ((this.Reader.NodeType != System.Xml.XmlNodeType.EndElement)) {
                if ((this.Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                    // Only the first Revision child is taken. paramsRead[0] is set in both
                    // branches below, so a second Revision matches none of the later names and
                    // ends up in UnknownNode.
                    if ((!paramsRead[0] 
                                && ((object)Reader.LocalName == (object)(this.id3_Revision)))) {
                        Autodesk.AutoCAD.Customization.FileVersion compatibleVersion = new FileVersion(0, 3, 2, 0);
						if (CUIParser.currentFileVersion < compatibleVersion)
                        {
							result.SerializedRevision = this.Read3_Revision(false, true);
							paramsRead[0] = true;
						}
                        else
                        {
							result.CompatibilityRevision = this.Read3_Revision(false, true);
							paramsRead[0] = true;
						}
                    }
                    else {
                        // ModifiedRev has no slot, so every occurrence overwrites
                        // SerializedRevision and the last one wins. In an older file, a
                        // ModifiedRev that follows Revision also replaces the value the Revision
                        // branch stored.
                        if (((object)Reader.LocalName == (object)(this.id3_ModifiedRev))) {
                            result.SerializedRevision = this.Read3_Revision(false, true);
                        }
                        else {
                            if (((object)Reader.LocalName == (object)(this.id123_Alias))) {
                                // Every Alias child is appended in document order, and duplicates
                                // are kept. ReadElementString reads the element's text and moves
                                // past its end tag, so the loop can continue directly.
                                result.Aliases.Add(this.Reader.ReadElementString());
                            }
                            else {
                                // Description goes through Read11_XlateString with checkType true
                                // and fills SerializedDescription. Only the first Description
                                // counts; a second one reaches UnknownNode.
                                if (((!paramsRead[2] 
                                            && ((object)Reader.LocalName == (object)(this.id80_Description))))) {
                                    result.SerializedDescription = this.Read11_XlateString(false, true);
                                    paramsRead[2] = true;
                                }
                                else {
                                    // Name fills SerializedName once, in the same way. The tests
                                    // are chained, so Name is only checked after Revision,
                                    // ModifiedRev, Alias and Description have failed to match.
                                    if (((!paramsRead[3] 
                                                && ((object)Reader.LocalName == (object)(this.id75_Name))))) {
                                        result.SerializedName = this.Read11_XlateString(false, true);
                                        paramsRead[3] = true;
                                    }
                                    else {
                                        // Flyouts, buttons and controls may be interleaved, and
                                        // toolbarItems receives them in document order. For
                                        // example, children Button, Flyout, Button give three
                                        // items in that order.
                                        if (((object)Reader.LocalName == (object)(this.id17_ToolbarFlyout))) {
                                            // A null item collection makes the flyout be skipped
                                            // whole instead of read, so the reader still ends past
                                            // the element.
                                            if ((toolbarItems == null)) {
                                                this.Reader.Skip();
                                            }
                                            else {
                                                // Read52_ToolbarFlyout consumes the whole child
                                                // element whatever it contains, so a flyout later
                                                // dropped as incompatible leaves the reader
                                                // correctly placed for the next sibling.
                                                Autodesk.AutoCAD.Customization.ToolbarItemBase flyout = this.Read52_ToolbarFlyout(false, true);
                                                // An item whose IsCompatible is false is read and
                                                // then discarded; nothing about it is kept in the
                                                // Toolbar.
                                                if ((flyout.IsCompatible == true)) {
                                                    toolbarItems.Add(flyout);
                                                }
                                            }
                                        }
                                        else {
                                            // Buttons are handled like flyouts: skipped when there
                                            // is no collection, otherwise read in full and kept
                                            // only when compatible.
                                            if (((object)Reader.LocalName == (object)(this.id16_ToolbarButton))) {
                                                if ((toolbarItems == null)) {
                                                    this.Reader.Skip();
                                                }
                                                else {
                                                    // The button's MacroID, name and revisions are all
                                                    // set inside Read53_ToolbarButton before the
                                                    // compatibility test below.
                                                    Autodesk.AutoCAD.Customization.ToolbarItemBase button = this.Read53_ToolbarButton(false, true);
                                                    if ((button.IsCompatible == true)) {
                                                        toolbarItems.Add(button);
                                                    }
                                                }
                                            }
                                            else {
                                                // ToolbarControl children follow the same skip, read
                                                // and filter pattern as the other two item kinds.
                                                if (((object)Reader.LocalName == (object)(this.id18_ToolbarControl))) {
                                                    if ((toolbarItems == null)) {
                                                        this.Reader.Skip();
                                                    }
                                                    else {
                                                        // Toolbars pass isToolPanel false, so
                                                        // Read51_ControlType recognises only the shorter
                                                        // list of names. A panel-only name such as
                                                        // LightSliderControl1 therefore becomes a custom
                                                        // control with that text as CustomControlName.
                                                        Autodesk.AutoCAD.Customization.ToolbarItemBase control = this.Read50_ToolbarControl(false, true, false);
                                                        // The compatibility filter applies to controls too,
                                                        // so an incompatible control leaves a gap in neither
                                                        // the XML position nor the item order.
                                                        if ((control.IsCompatible == true)) {
                                                            toolbarItems.Add(control);
                                                        }
                                                    }
                                                }
                                                else {
                                                    // An element child with an unrecognised name, or a
                                                    // repeat of Revision, Description or Name, is handed
                                                    // to UnknownNode with the Toolbar as context.
                                                    this.UnknownNode(result);
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                else {
                    // Content between children that is not an element, such as stray text, also
                    // goes to UnknownNode.
                    this.UnknownNode(result);
                }
                // MoveToContent skips whitespace and comments left after the handled child, so the
                // while test sees the next element or the end tag.
                this.Reader.MoveToContent();
            }
            // ReadEndElement consumes this Toolbar's end tag, leaving the reader on whatever
            // follows so the caller's loop can continue.
            this.ReadEndElement();
            return result;
        }
        
        /// <summary>
        /// Reads one ToolbarControl element. isToolPanel selects which list of control names
        /// Read51_ControlType accepts: Read_ToolPanel passes true and Read49_Toolbar passes false,
        /// so the same XML can produce a named control on a tool panel and a custom control on a
        /// toolbar.
        /// </summary>
        private Autodesk.AutoCAD.Customization.ToolbarControl Read50_ToolbarControl(bool isNullable, bool checkType, bool isToolPanel) {
            global::Autodesk.AutoCAD.Customization.ToolbarControl result;
            System.Xml.XmlQualifiedName xsiType;
            // As in the other readers, isNullable is false at every call shown here, so ReadNull
            // is not consulted.
            if ((isNullable && this.ReadNull())) {
                return null;
            }
            // An xsi:type other than id18_ToolbarControl throws before any attribute is read.
            if (checkType) {
                xsiType = this.GetXsiType();
                if (((xsiType == null) 
                            || ((object)xsiType.Name == (object)(this.id18_ToolbarControl)))) {
                    this.NullStatement();
                }
                else {
                    throw this.CreateUnknownTypeException(xsiType);
                }
            }
            // The control starts from constructor defaults, so an element without a Control
            // attribute keeps whatever ControlType the constructor chose.
            result = new global::Autodesk.AutoCAD.Customization.ToolbarControl();
            // Slot map: 0 Revision, 1 Control, 2 UID, 3 Loader. A repeated attribute finds its
            // slot set and is reported through UnknownNode.
            bool[] paramsRead = new bool[4];
            while (this.Reader.MoveToNextAttribute()) {
                if (((!paramsRead[1] 
                            && ((object)Reader.LocalName == (object)(this.id131_Control)))
                            && ((object)Reader.NamespaceURI == (object)(this.id54_Item)))) {
                    string controlName;
                    // The Control attribute text is resolved to a ControlType. Names not on the
                    // accepted list come back as CustomControl, with the original text passed out
                    // through controlName.
                    result.ControlType = this.Read51_ControlType(this.Reader.Value, isToolPanel, out controlName);
                    // CustomControlName is assigned only for a custom control. A recognised
                    // control keeps whatever CustomControlName the constructor set, and
                    // controlName is null in that case anyway.
                    if ((result.ControlType == ControlType.CustomControl)) {
                        result.CustomControlName = controlName;
                    }
                    paramsRead[1] = true;
                }
                else {
                    if (((!paramsRead[2] 
                                && ((object)Reader.LocalName == (object)(this.id71_UID)))
                                && ((object)Reader.NamespaceURI == (object)(this.id54_Item)))) {
                        // The UID text is stored as ElementID unchanged.
                        result.ElementID = this.Reader.Value;
                        paramsRead[2] = true;
                    }
                    else {
                        if (((!paramsRead[3] 
                                    && ((object)Reader.LocalName == (object)(this.id_Loader)))
                                    && ((object)Reader.NamespaceURI == (object)(this.id54_Item)))) {
                            // The Loader text is copied as is; without the attribute, Loader stays
                            // at the constructor default.
                            result.Loader = this.Reader.Value;
                            paramsRead[3] = true;
                        }
                        else {
                            // Namespace declarations are passed over; any other stray attribute is
                            // reported with the control as context.
                            if ((this.IsXmlnsAttribute(this.Reader.Name) == false)) {
                                this.UnknownNode(result);
                            }
                        }
                    }
                }
            }
            // The reader must be back on the element node before the emptiness check and
            // ReadStartElement.
            this.Reader.MoveToElement();
            // A self-closing control keeps only its attributes; this is the usual form when there
            // are no revisions.
            if (this.Reader.IsEmptyElement) {
                this.Reader.Skip();
                return result;
            }
            this.Reader.ReadStartElement();
            this.Reader.MoveToContent();
            // The only children a control takes are Revision and ModifiedRev. Any other child
            // element or text goes to UnknownNode.
            while ((this.Reader.NodeType != System.Xml.XmlNodeType.EndElement)) {
                if ((this.Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                    if ((!paramsRead[0] 
                                && ((object)Reader.LocalName == (object)(this.id3_Revision)))) {
                        Autodesk.AutoCAD.Customization.FileVersion compatibleVersion = new FileVersion(0, 3, 2, 0);
						if (CUIParser.currentFileVersion < compatibleVersion)
                        {
							result.SerializedRevision = this.Read3_Revision(false, true);
							paramsRead[0] = true;
						}
                        else
                        {
							result.CompatibilityRevision = this.Read3_Revision(false, true);
							paramsRead[0] = true;
						}
                    }
                    else {
                        // Each ModifiedRev overwrites SerializedRevision, so the last one in the
                        // element decides the value.
                        if (((object)Reader.LocalName == (object)(this.id3_ModifiedRev))) {
                            result.SerializedRevision = this.Read3_Revision(false, true);
                        }
                        else {
                            this.UnknownNode(result);
                        }
                    }
                }
                else {
                    this.UnknownNode(result);
                }
                this.Reader.MoveToContent();
            }
            // Consumes the control's end tag so the parent's loop resumes on the next sibling.
            this.ReadEndElement();
            return result;
        }
        
        /// <summary>
        /// Maps a control name to ControlType by exact, case-sensitive string comparison. With
        /// isPanelControl true it tries the panel-only names first and then the names toolbars also
        /// accept; with false it tries only the toolbar names. Anything unmatched returns
        /// CustomControl with customControlName set to s; a match leaves customControlName null.
        /// </summary>
        private Autodesk.AutoCAD.Customization.ControlType Read51_ControlType(string s, bool isPanelControl, out string customControlName) {
            // customControlName is cleared first, so callers only see a name when the result is
            // CustomControl.
            customControlName = null;
            // This is the tool panel branch: the 3D navigation, light, render, visual style, layer
            // state, layer filter and text height names, followed by the full toolbar list.
            if (isPanelControl) {
                string value = s;
                // The comparisons are ordinal and exact, so "3dnavviewcomboctrl" or a value with
                // surrounding spaces does not match and ends as a custom control carrying that
                // text.
                if ((value == "3DNavViewComboCtrl")) {
                    return ControlType._3DNavViewComboCtrl;
                }
                else {
                    if ((value == "3DNavZoomSliderControl")) {
                        return ControlType._3DNavZoomSliderControl;
                    }
                    else {
                        if ((value == "3DNavStepSizeSliderControl")) {
                            return ControlType._3DNavStepSizeSliderControl;
                        }
                        else {
                            if ((value == "3DNavStepsPerSecSliderControl")) {
                                return ControlType._3DNavStepsPerSecSliderControl;
                            }
                            else {
                                // The two point triplet names map to separate values; only the
                                // digit distinguishes them.
                                if ((value == "3DNavPointTriplet1")) {
                                    return ControlType._3DNavPointTriplet1;
                                }
                                else {
                                    if ((value == "3DNavPointTriplet2")) {
                                        return ControlType._3DNavPointTriplet2;
                                    }
                                    else {
                                        // LightSliderControl1 through LightSliderControl5 each map
                                        // to their own value. A sixth number, such as
                                        // LightSliderControl6, falls through to CustomControl.
                                        if ((value == "LightSliderControl1")) {
                                            return ControlType.LightSliderControl1;
                                        }
                                        else {
                                            if ((value == "LightSliderControl2")) {
                                                return ControlType.LightSliderControl2;
                                            }
                                            else {
                                                if ((value == "LightSliderControl3")) {
                                                    return ControlType.LightSliderControl3;
                                                }
                                                else {
                                                    if ((value == "LightSliderControl4")) {
                                                        return ControlType.LightSliderControl4;
                                                    }
                                                    else {
                                                        if ((value == "LightSliderControl5")) {
                                                            return ControlType.LightSliderControl5;
                                                        }
                                                        else {
                                                            if ((value == "LightColorCorrectCtrl")) {
                                                                return ControlType.LightColorCorrectCtrl;
                                                            }
                                                            else {
                                                                // The render names are recognised only in this
                                                                // branch; on a toolbar the same text becomes a
                                                                // custom control.
                                                                if ((value == "RenderStyleControl")) {
                                                                    return ControlType.RenderStyleControl;
                                                                }
                                                                else {
                                                                    if ((value == "RenderProgressControl")) {
                                                                        return ControlType.RenderProgressControl;
                                                                    }
                                                                    else {
                                                                        if ((value == "RenderImageQualityControl")) {
                                                                            return ControlType.RenderImageQualityControl;
                                                                        }
                                                                        else {
                                                                            if ((value == "RenderOutputFileControl")) {
                                                                                return ControlType.RenderOutputFileControl;
                                                                            }
                                                                            else {
                                                                                if ((value == "RenderOutputSizeControl")) {
                                                                                    return ControlType.RenderOutputSizeControl;
                                                                                }
                                                                                else {
                                                                                    // The VS names and the layer state, layer lock and
                                                                                    // filter names below are likewise panel-only.
                                                                                    if ((value == "VSStylesComboControl")) {
                                                                                        return ControlType.VSStylesComboControl;
                                                                                    }
                                                                                    else {
                                                                                        if ((value == "VSEdgeColorControl")) {
                                                                                            return ControlType.VSEdgeColorControl;
                                                                                        }
                                                                                        else {
                                                                                            if ((value == "VSEdgeOverhangSliderControl")) {
                                                                                                return ControlType.VSEdgeOverhangSliderControl;
                                                                                            }
                                                                                            else {
                                                                                                if ((value == "VSJitterEdgeSliderControl")) {
                                                                                                    return ControlType.VSJitterEdgeSliderControl;
                                                                                                }
                                                                                                else {
                                                                                                    if ((value == "VSSilhouetteEdgeWidthSliderControl")) {
                                                                                                        return ControlType.VSSilhouetteEdgeWidthSliderControl;
                                                                                                    }
                                                                                                    else {
                                                                                                        if ((value == "VSObscuredEdgeColorControl")) {
                                                                                                            return ControlType.VSObscuredEdgeColorControl;
                                                                                                        }
                                                                                                        else {
                                                                                                            if ((value == "VSIntersectionEdgeColorControl")) {
                                                                                                                return ControlType.VSIntersectionEdgeColorControl;
                                                                                                            }
                                                                                                            else {
                                                                                                                if ((value == "LayerStateComboControl")) {
                                                                                                                    return ControlType.LayerStateComboControl;
                                                                                                                }
                                                                                                                else {
                                                                                                                    if ((value == "LayerLockTransparencySliderControl")) {
                                                                                                                        return ControlType.LayerLockTransparencySliderControl;
                                                                                                                    }
                                                                                                                    else {
                                                                                                                        if ((value == "LayerFilterComboControl")) {
                                                                                                                            return ControlType.LayerFilterComboControl;
                                                                                                                        }
                                                                                                                        else {
                                                                                                                            if ((value == "TextHeightComboControl")) {
                                                                                                                                return ControlType.TextHeightComboControl;
                                                                                                                            }
                                                                                                                            else {
                                                                                                                                // From here on the branch repeats the names toolbars
                                                                                                                                // accept, so a tool panel recognises both sets.
                                                                                                                                if ((value == "LayerControl")) {
                                                                                                                                    return ControlType.LayerControl;
                                                                                                                                }
                                                                                                                                else {
                                                                                                                                    if ((value == "LineTypeControl")) {
                                                                                                                                        return ControlType.LineTypeControl;
                                                                                                                                    }
                                                                                                                                    else {
                                                                                                                                        if ((value == "OPTColorControl")) {
                                                                                                                                            return ControlType.OPTColorControl;
                                                                                                                                        }
                                                                                                                                        else {
                                                                                                                                            if ((value == "LineWeightControl")) {
                                                                                                                                                return ControlType.LineWeightControl;
                                                                                                                                            }
                                                                                                                                            else {
                                                                                                                                                if ((value == "RefblknameControl")) {
                                                                                                                                                    return ControlType.RefblknameControl;
                                                                                                                                                }
                                                                                                                                                else {
                                                                                                                                                    if ((value == "ViewportScaleControl")) {
                                                                                                                                                        return ControlType.ViewportScaleControl;
                                                                                                                                                    }
                                                                                                                                                    else {
                                                                                                                                                        if ((value == "ViewControl")) {
                                                                                                                                                            return ControlType.ViewControl;
                                                                                                                                                        }
                                                                                                                                                        else {
                                                                                                                                                            if ((value == "PlotStyleControl")) {
                                                                                                                                                                return ControlType.PlotStyleControl;
                                                                                                                                                            }
                                                                                                                                                            else {
                                                                                                                                                                if ((value == "UCSControl")) {
                                                                                                                                                                    return ControlType.UCSControl;
                                                                                                                                                                }
                                                                                                                                                                else {
                                                                                                                                                                    if ((value == "DimStyleControl")) {
                                                                                                                                                                        return ControlType.DimStyleControl;
                                                                                                                                                                    }
                                                                                                                                                                    else {
                                                                                                                                                                        if ((value == "UndoSkinnyButtonControl")) {
                                                                                                                                                                            return ControlType.UndoSkinnyButtonControl;
                                                                                                                                                                        }
                                                                                                                                                                        else {
                                                                                                                                                                            if ((value == "RedoSkinnyButtonControl")) {
                                                                                                                                                                                return ControlType.RedoSkinnyButtonControl;
                                                                                                                                                                            }
                                                                                                                                                                            else {
                                                                                                                                                                                if ((value == "TxtStyleControl")) {
                                                                                                                                                                                    return ControlType.TxtStyleControl;
                                                                                                                                                                                }
                                                                                                                                                                                else {
                                                                                                                                                                                    if ((value == "TblStyleControl")) {
                                                                                                                                                                                        return ControlType.TblStyleControl;
                                                                                                                                                                                    }
                                                                                                                                                                                    else {
                                                                                                                                                                                        if ((value == "NamedViewControl")) {
                                                                                                                                                                                            return ControlType.NamedViewControl;
                                                                                                                                                                                        }
                                                                                                                                                                                        else {
                                                                                                                                                                                            if ((value == "WorkspacesControl")) {
                                                                                                                                                                                                return ControlType.WorkspacesControl;
                                                                                                                                                                                            }
                                                                                                                                                                                            else {
                                                                                                                                                                                                if ((value == "MldStyleControl")) {
                                                                                                                                                                                                    return ControlType.MldStyleControl;
                                                                                                                                                                                                }
                                                                                                                                                                                                else {
                                                                                                                                                                                                    if ((value == "FindTextControl")) {
                                                                                                                                                                                                        return ControlType.FindTextControl;
                                                                                                                                                                                                    }
                                                                                                                                                                                                    else {
                                                                                                                                                                                                        // This is the last recognised name in the panel
                                                                                                                                                                                                        // list; anything reaching the else below is treated
                                                                                                                                                                                                        // as custom.
                                                                                                                                                                                                        if ((value == "ContentSearchControl")) {
                                                                                                                                                                                                            return ControlType.ContentSearchControl;
                                                                                                                                                                                                        }
                                                                                                                                                                                                        else {
                                                                                                                                                                                                            // A null s matches none of the comparisons and lands
                                                                                                                                                                                                            // here too, giving CustomControl with a null name.
                                                                                                                                                                                                            customControlName = s;
                                                                                                                                                                                                            return ControlType.CustomControl;
                                                                                                                                                                                                        }
                                                                                                                                                                                                    }
                                                                                                                                                                                                }
                                                                                                                                                                                            }
                                                                                                                                                                                        }
                                                                                                                                                                                    }
                                                                                                                                                                                }
                                                                                                                                                                            }
                                                                                                                                                                        }
                                                                                                                                                                    }
                                                                                                                                                                }
                                                                                                                                                            }
                                                                                                                                                        }
                                                                                                                                                    }
                                                                                                                                                }
                                                                                                                                            }
                                                                                                                                        }
                                                                                                                                    }
                                                                                                                                }
                                                                                                                            }
                                                                                                                        }
                                                                                                                    }
                                                                                                                }
                                                                                                            }
                                                                                                        }
                                                                                                    }
                                                                                                }
                                                                                            }
                                                                                        }
                                                                                    }
                                                                                }
                                                                            }
                                                                        }
                                                                    }
                                                                }
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            else {
                // This is the toolbar branch, which knows only these names. For example,
                // "3DNavZoomSliderControl" does not match here and returns CustomControl with
                // customControlName "3DNavZoomSliderControl".
                string value = s;
                if ((value == "LayerControl")) {
                    return ControlType.LayerControl;
                }
                else {
                    if ((value == "LineTypeControl")) {
                        return ControlType.LineTypeControl;
                    }
                    else {
                        if ((value == "OPTColorControl")) {
                            return ControlType.OPTColorControl;
                        }
                        else {
                            if ((value == "LineWeightControl")) {
                                return ControlType.LineWeightControl;
                            }
                            else {
                                if ((value == "RefblknameControl")) {
                                    return ControlType.RefblknameControl;
                                }
                                else {
                                    if ((value == "ViewportScaleControl")) {
                                        return ControlType.ViewportScaleControl;
                                    }
                                    else {
                                        if ((value == "ViewControl")) {
                                            return ControlType.ViewControl;
                                        }
                                        else {
                                            if ((value == "PlotStyleControl")) {
                                                return ControlType.PlotStyleControl;
                                            }
                                            else {
                                                if ((value == "UCSControl")) {
                                                    return ControlType.UCSControl;
                                                }
                                                else {
                                                    if ((value == "DimStyleControl")) {
                                                        return ControlType.DimStyleControl;
                                                    }
                                                    else {
                                                        if ((value == "UndoSkinnyButtonControl")) {
                                                            return ControlType.UndoSkinnyButtonControl;
                                                        }
                                                        else {
                                                            if ((value == "RedoSkinnyButtonControl")) {
                                                                return ControlType.RedoSkinnyButtonControl;
                                                            }
                                                            else {
                                                                if ((value == "TxtStyleControl")) {
                                                                    return ControlType.TxtStyleControl;
                                                                }
                                                                else {
                                                                    if ((value == "TblStyleControl")) {
                                                                        return ControlType.TblStyleControl;
                                                                    }
                                                                    else {
                                                                        if ((value == "NamedViewControl")) {
                                                                            return ControlType.NamedViewControl;
                                                                        }
                                                                        else {
                                                                            if ((value == "WorkspacesControl")) {
                                                                                return ControlType.WorkspacesControl;
                                                                            }
                                                                            else {
                                                                                if ((value == "MldStyleControl")) {
                                                                                    return ControlType.MldStyleControl;
                                                                                }
                                                                                else {
                                                                                    if ((value == "FindTextControl")) {
                                                                                        return ControlType.FindTextControl;
                                                                                    }
                                                                                    else {
                                                                                        if ((value == "ContentSearchControl")) {
                                                                                            return ControlType.ContentSearchControl;
                                                                                        }
                                                                                        else {
                                                                                            // The fallback keeps the original text, case
                                                                                            // included, so the control can still be identified
                                                                                            // by name later.
                                                                                            customControlName = s;
                                                                                            return ControlType.CustomControl;
                                                                                        }
                                                                                    }
                                                                                }
                                                                            }
                                                                        }
                                                                    }
                                                                }
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
        
        /// <summary>
        /// Reads one ToolbarFlyout element. Its attributes supply UseOwnIcon, ToolbarReference
        /// (from pTargetAlias), ElementID and Loader. Its children supply revisions, the flyout
        /// name, description and the two images.
        /// </summary>
        private Autodesk.AutoCAD.Customization.ToolbarFlyout Read52_ToolbarFlyout(bool isNullable, bool checkType) {
            global::Autodesk.AutoCAD.Customization.ToolbarFlyout result;
            System.Xml.XmlQualifiedName xsiType;
            // As elsewhere, isNullable is false in the calls shown, so a flyout is never returned
            // as null from them.
            if ((isNullable && this.ReadNull())) {
                return null;
            }
            // A flyout whose xsi:type names anything other than id17_ToolbarFlyout throws here,
            // which aborts the enclosing Toolbar or ToolPanel read as well.
            if (checkType) {
                xsiType = this.GetXsiType();
                if (((xsiType == null) 
                            || ((object)xsiType.Name == (object)(this.id17_ToolbarFlyout)))) {
                    this.NullStatement();
                }
                else {
                    throw this.CreateUnknownTypeException(xsiType);
                }
            }
            result = new global::Autodesk.AutoCAD.Customization.ToolbarFlyout();
            // Slot map: 0 Revision, 1 FlyoutName, 2 SmallImage, 3 LargeImage, 4 UseOwnIcon, 5
            // Description, 7 pTargetAlias, 8 UID, 9 Loader.
            bool[] paramsRead = new bool[10];
            while (this.Reader.MoveToNextAttribute()) {
                if (((!paramsRead[4] 
                            && ((object)Reader.LocalName == (object)(this.id132_UseOwnIcon)))
                            && ((object)Reader.NamespaceURI == (object)(this.id54_Item)))) {
                    // XmlConvert.ToBoolean accepts "true", "false", "1" and "0". "True" or "yes"
                    // throws FormatException and ends the read.
                    result.UseOwnIcon = System.Xml.XmlConvert.ToBoolean(this.Reader.Value);
                    paramsRead[4] = true;
                }
                else {
                    if (((!paramsRead[7] 
                                && ((object)Reader.LocalName == (object)(this.id134_pTargetAlias)))
                                && ((object)Reader.NamespaceURI == (object)(this.id54_Item)))) {
                        // The pTargetAlias text goes into ToolbarReference unchanged; no lookup of
                        // the referenced toolbar happens while reading.
                        result.ToolbarReference = this.Reader.Value;
                        paramsRead[7] = true;
                    }
                    else {
                        if (((!paramsRead[8] 
                                    && ((object)Reader.LocalName == (object)(this.id71_UID)))
                                    && ((object)Reader.NamespaceURI == (object)(this.id54_Item)))) {
                            // The UID becomes ElementID, independently of ToolbarReference.
                            result.ElementID = this.Reader.Value;
                            paramsRead[8] = true;
                        }
                        else {
                            if (((!paramsRead[9] 
                                        && ((object)Reader.LocalName == (object)(this.id_Loader)))
                                        && ((object)Reader.NamespaceURI == (object)(this.id54_Item)))) {
                                // Loader is copied verbatim when present.
                                result.Loader = this.Reader.Value;
                                paramsRead[9] = true;
                            }
                            else {
                                // Namespace declarations are ignored; other unmatched attributes
                                // are reported with the flyout as context.
                                if ((this.IsXmlnsAttribute(this.Reader.Name) == false)) {
                                    this.UnknownNode(result);
                                }
                            }
                        }
                    }
                }
            }
            this.Reader.MoveToElement();
            // A self-closing flyout keeps only attribute values: no name, description, images or
            // revisions.
            if (this.Reader.IsEmptyElement) {
                this.Reader.Skip();
                return result;
            }
            this.Reader.ReadStartElement();
            this.Reader.MoveToContent();
            while ((this.Reader.NodeType != System.Xml.XmlNodeType.EndElement)) {
                if ((this.Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                    if ((!paramsRead[0] 
                                && ((object)Reader.LocalName == (object)(this.id3_Revision)))) {
                        Autodesk.AutoCAD.Customization.FileVersion compatibleVersion = new FileVersion(0, 3, 2, 0);
						// This uses the same version threshold as the other item readers, so a
						// flyout in an older file stores its Revision as SerializedRevision.
						if (CUIParser.currentFileVersion < compatibleVersion)
                        {
							result.SerializedRevision = this.Read3_Revision(false, true);
							paramsRead[0] = true;
						}
                        else
                        {
							result.CompatibilityRevision = this.Read3_Revision(false, true);
							paramsRead[0] = true;
						}
                    }
                    else {
                        // Repeated ModifiedRev children overwrite one another; the last one read
                        // is kept.
                        if (((object)Reader.LocalName == (object)(this.id3_ModifiedRev))) {
                            result.SerializedRevision = this.Read3_Revision(false, true);
                        }
                        else {
                            if (((!paramsRead[1] 
                                        && ((object)Reader.LocalName == (object)(this.id135_FlyoutName))))) {
                                // FlyoutName is read through Read11_XlateString into
                                // SerializedFlyoutName; only the first one counts.
                                result.SerializedFlyoutName = this.Read11_XlateString(false, true);
                                paramsRead[1] = true;
                            }
                            else {
                                if (((!paramsRead[5] 
                                            && ((object)Reader.LocalName == (object)(this.id80_Description))))) {
                                    // Description fills SerializedDescription once; a second
                                    // Description is reported as unknown.
                                    result.SerializedDescription = this.Read11_XlateString(false, true);
                                    paramsRead[5] = true;
                                }
                                else {
                                    if (((!paramsRead[2] 
                                                && ((object)Reader.LocalName == (object)(this.id108_SmallImage))))) {
                                        // SmallImage and LargeImage are each read once through
                                        // ReadImage. A second SmallImage finds its slot set, fails
                                        // the LargeImage test as well, and goes to UnknownNode.
                                        result.SmallImage = this.ReadImage(false, true);
                                        paramsRead[2] = true;
                                    }
                                    else {
                                        if (((!paramsRead[3] 
                                                    && ((object)Reader.LocalName == (object)(this.id109_LargeImage))))) {
                                            result.LargeImage = this.ReadImage(false, true);
                                            paramsRead[3] = true;
                                        }
                                        else {
                                            // Anything else inside a flyout is unknown, including
                                            // an item child; a flyout does not contain nested
                                            // items here.
                                            this.UnknownNode(result);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                else {
                    this.UnknownNode(result);
                }
                this.Reader.MoveToContent();
            }
            // Consumes the flyout's end tag so the parent's loop sees the next item.
            this.ReadEndElement();
            return result;
        }
        
        /// <summary>
        /// Reads one ToolbarButton element. Its command comes from a MenuItem child, read by
        /// ReadMacroID into MacroID; its label comes from a Name child; and row break, separator,
        /// UID and Loader come from attributes.
        /// </summary>
        private Autodesk.AutoCAD.Customization.ToolbarButton Read53_ToolbarButton(bool isNullable, bool checkType) {
            global::Autodesk.AutoCAD.Customization.ToolbarButton result;
            System.Xml.XmlQualifiedName xsiType;
            if ((isNullable && this.ReadNull())) {
                return null;
            }
            // An xsi:type other than id16_ToolbarButton throws before the button is built.
            if (checkType) {
                xsiType = this.GetXsiType();
                if (((xsiType == null) 
                            || ((object)xsiType.Name == (object)(this.id16_ToolbarButton)))) {
                    this.NullStatement();
                }
                else {
                    throw this.CreateUnknownTypeException(xsiType);
                }
            }
            result = new global::Autodesk.AutoCAD.Customization.ToolbarButton();
            // Slot map: 0 Revision, 1 MenuItem, 2 Name, 3 UID, 4 IsRowBreak, 5 Loader, 6
            // DrawSeparator.
            bool[] paramsRead = new bool[7];
            while (this.Reader.MoveToNextAttribute()) {
                if (((!paramsRead[4] 
                            && ((object)Reader.LocalName == (object)(this.id_IsRowBreak)))
                            && ((object)Reader.NamespaceURI == (object)(this.id54_Item)))) {
                    // IsRowBreak uses XmlConvert.ToBoolean, so only "true", "false", "1" or "0"
                    // are accepted; without the attribute the constructor default stands.
                    result.IsRowBreak = System.Xml.XmlConvert.ToBoolean(this.Reader.Value);
                    paramsRead[4] = true;
                }
                else {
                    if (((!paramsRead[3] 
                                && ((object)Reader.LocalName == (object)(this.id71_UID)))
                                && ((object)Reader.NamespaceURI == (object)(this.id54_Item)))) {
                        // The UID text becomes ElementID unchanged.
                        result.ElementID = this.Reader.Value;
                        paramsRead[3] = true;
                    }
                    else {
                        if (((!paramsRead[5] 
                                    && ((object)Reader.LocalName == (object)(this.id_Loader)))
                                    && ((object)Reader.NamespaceURI == (object)(this.id54_Item)))) {
                            // Loader is copied verbatim, the same as for flyouts and controls.
                            result.Loader = this.Reader.Value;
                            paramsRead[5] = true;
                        }
                        else {
                            if (((!paramsRead[6] 
                                        && ((object)Reader.LocalName == (object)(this.id_DrawSeparator)))
                                        && ((object)Reader.NamespaceURI == (object)(this.id54_Item)))) {
                                // DrawSeparator is parsed the same way as IsRowBreak, and an
                                // invalid value throws rather than defaulting to false.
                                result.DrawSeparator = System.Xml.XmlConvert.ToBoolean(this.Reader.Value);
                                paramsRead[6] = true;
                            }
                            else {
                                // Namespace declarations are ignored; other unmatched attributes
                                // are reported with the button as context.
                                if ((this.IsXmlnsAttribute(this.Reader.Name) == false)) {
                                    this.UnknownNode(result);
                                }
                            }
                        }
                    }
                }
            }
            this.Reader.MoveToElement();
            // A self-closing button has no MacroID, name or revision; only its attributes are
            // applied.
            if (this.Reader.IsEmptyElement) {
                this.Reader.Skip();
                return result;
            }
            this.Reader.ReadStartElement();
            this.Reader.MoveToContent();
            while ((this.Reader.NodeType != System.Xml.XmlNodeType.EndElement)) {
                if ((this.Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                    if ((!paramsRead[0] 
                                && ((object)Reader.LocalName == (object)(this.id3_Revision)))) {
                        Autodesk.AutoCAD.Customization.FileVersion compatibleVersion = new FileVersion(0, 3, 2, 0);
						// The version split decides whether the button's Revision child is its own
						// revision or a compatibility revision.
						if (CUIParser.currentFileVersion < compatibleVersion)
                        {
							result.SerializedRevision = this.Read3_Revision(false, true);
							paramsRead[0] = true;
						}
                        else
                        {
							result.CompatibilityRevision = this.Read3_Revision(false, true);
							paramsRead[0] = true;
						}
                    }
                    else {
                        // The last ModifiedRev child sets SerializedRevision.
                        if (((object)Reader.LocalName == (object)(this.id3_ModifiedRev))) {
                            result.SerializedRevision = this.Read3_Revision(false, true);
                        }
                        else {
                            if (((!paramsRead[1] 
                                        && ((object)Reader.LocalName == (object)(this.id33_MenuItem))))) {
                                // Only the first MenuItem child sets MacroID; a second one is
                                // reported as unknown rather than replacing it.
                                result.MacroID = this.ReadMacroID(false, true);
                                paramsRead[1] = true;
                            }
                            else {
                                if (((!paramsRead[2] 
                                            && ((object)Reader.LocalName == (object)(this.id75_Name))))) {
                                    // The button's Name is read with checkType false, unlike every
                                    // other Read11_XlateString call shown here, which pass true.
                                    result.SerializedName = this.Read11_XlateString(false, false);
                                    paramsRead[2] = true;
                                }
                                else {
                                    // Any other child element inside a button is unknown.
                                    this.UnknownNode(result);
                                }
                            }
                        }
                    }
                }
                else {
                    this.UnknownNode(result);
                }
                this.Reader.MoveToContent();
            }
            // Consumes the button's end tag and returns it to the item loop, which applies the
            // compatibility filter.
            this.ReadEndElement();
            return result;
        }
        
        /// <summary>
        /// Converts a ToolbarVisible attribute value to the enum. Only the exact lowercase strings
        /// "hide" and "show" are accepted; anything else throws from
        /// CreateUnknownConstantException, which names the ToolbarVisible type.
        /// </summary>
        private Autodesk.AutoCAD.Customization.ToolbarVisible Read54_ToolbarVisible(string s) {
            string value = s;
            // A null s skips both comparisons and reaches the throw, the same as an unknown word.
            if ((value != null)) {
                if ((value == "hide")) {
                    return ToolbarVisible.hide;
                }
                if ((value == "show")) {
                    return ToolbarVisible.show;
                }
            }
            throw this.CreateUnknownConstantException(s, typeof(ToolbarVisible));
        }
        
        /// <summary>
        /// Reads a ScreenMenuRoot element into screenMenus, which the caller owns. It returns
        /// nothing and only adds to the collection, so menus already in it stay ahead of the new
        /// ones.
        /// </summary>
        private void Read55_ScreenMenuRoot(bool isNullable, bool checkType, Autodesk.AutoCAD.Customization.ScreenMenuCollection screenMenus) {
            System.Xml.XmlQualifiedName xsiType;
            // When isNullable is true and the root is nil, the method returns without touching
            // screenMenus.
            if ((isNullable && this.ReadNull())) {
                return;
            }
            // An xsi:type naming anything but id15_ScreenMenuRoot throws before the collection is
            // changed.
            if (checkType) {
                xsiType = this.GetXsiType();
                if (((xsiType == null) 
                            || ((object)xsiType.Name == (object)(this.id15_ScreenMenuRoot)))) {
                    this.NullStatement();
                }
                else {
                    throw this.CreateUnknownTypeException(xsiType);
                }
            }
            // The root has no attributes of its own. Any non-namespace attribute is reported
            // through UnknownNode with the collection as context.
            while (this.Reader.MoveToNextAttribute()) {
                if ((this.IsXmlnsAttribute(this.Reader.Name) == false)) {
                    this.UnknownNode(screenMenus);
                }
            }
            this.Reader.MoveToElement();
            // A self-closing root adds nothing and leaves screenMenus unchanged.
            if (this.Reader.IsEmptyElement) {
                this.Reader.Skip();
                return;
            }
            this.Reader.ReadStartElement();
            this.Reader.MoveToContent();
            // Children are walked until the root's end tag; every branch consumes its child fully
            // before MoveToContent.
            while ((this.Reader.NodeType != System.Xml.XmlNodeType.EndElement)) {
                if ((this.Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                    if (((object)Reader.LocalName == (object)(this.id14_ScreenMenu))) {
                        // With a null collection, each ScreenMenu child is skipped whole, so the
                        // document is still consumed correctly but nothing is built.
                        if ((screenMenus == null)) {
                            this.Reader.Skip();
                        }
                        else {
                            // Each ScreenMenu is read completely, with checkType true, before
                            // being tested for compatibility.
                            Autodesk.AutoCAD.Customization.ScreenMenu screenMenu = this.Read56_ScreenMenu(false, true);
                            // Incompatible screen menus are dropped; compatible ones are appended
                            // in document order.
                            if ((screenMenu.IsCompatible == true)) {
                                screenMenus.Add(screenMenu);
                            }
                        }
                    }
                    else {
                        // Any other child element is unknown under this root.
                        this.UnknownNode(screenMenus);
                    }
                }
                else {
                    this.UnknownNode(screenMenus);
                }
                this.Reader.MoveToContent();
            }
            // Consumes the root's end tag, leaving the reader on the root's next sibling.
            this.ReadEndElement();
        }
        
        /// <summary>
        /// Reads one ScreenMenu element: the StartLine and UID attributes, then revisions, aliases,
        /// name, description and ScreenMenuItem children.
        /// </summary>
        private Autodesk.AutoCAD.Customization.ScreenMenu Read56_ScreenMenu(bool isNullable, bool checkType) {
            global::Autodesk.AutoCAD.Customization.ScreenMenu result;
            System.Xml.XmlQualifiedName xsiType;
            if ((isNullable && this.ReadNull())) {
                return null;
            }
            // An xsi:type other than id14_ScreenMenu throws before the menu is built.
            if (checkType) {
                xsiType = this.GetXsiType();
                if (((xsiType == null) 
                            || ((object)xsiType.Name == (object)(this.id14_ScreenMenu)))) {
                    this.NullStatement();
                }
                else {
                    throw this.CreateUnknownTypeException(xsiType);
                }
            }
            result = new global::Autodesk.AutoCAD.Customization.ScreenMenu();
            // Slot map: 0 Revision, 2 Name, 3 Description, 5 StartLine, 6 UID.
            bool[] paramsRead = new bool[7];
            while (this.Reader.MoveToNextAttribute()) {
                if (((!paramsRead[5] 
                            && ((object)Reader.LocalName == (object)(this.id136_StartLine)))
                            && ((object)Reader.NamespaceURI == (object)(this.id54_Item)))) {
                    // StartLine is parsed as an Int32, so "0" gives 0 and "abc" throws
                    // FormatException. No range is enforced here.
                    result.StartLine = System.Xml.XmlConvert.ToInt32(this.Reader.Value);
                    paramsRead[5] = true;
                }
                else {
                    if (((!paramsRead[6] 
                                && ((object)Reader.LocalName == (object)(this.id71_UID)))
                                && ((object)Reader.NamespaceURI == (object)(this.id54_Item)))) {
                        // The UID becomes ElementID unchanged.
                        result.ElementID = this.Reader.Value;
                        paramsRead[6] = true;
                    }
                    else {
                        // Namespace declarations are ignored; other unmatched attributes are
                        // reported with the menu as context.
                        if ((this.IsXmlnsAttribute(this.Reader.Name) == false)) {
                            this.UnknownNode(result);
                        }
                    }
                }
            }
            this.Reader.MoveToElement();
            // A self-closing ScreenMenu keeps only StartLine and UID.
            if (this.Reader.IsEmptyElement) {
                this.Reader.Skip();
                return result;
            }
            this.Reader.ReadStartElement();
            this.Reader.MoveToContent();
            while ((this.Reader.NodeType != System.Xml.XmlNodeType.EndElement)) {
                if ((this.Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                    if ((!paramsRead[0] 
                                && ((object)Reader.LocalName == (object)(this.id3_Revision)))) {
                        Autodesk.AutoCAD.Customization.FileVersion compatibleVersion = new FileVersion(0, 3, 2, 0);
						// This uses the same version threshold as the toolbar readers for deciding
						// where the Revision child is stored.
						if (CUIParser.currentFileVersion < compatibleVersion)
                        {
							result.SerializedRevision = this.Read3_Revision(false, true);
							paramsRead[0] = true;
						}
                        else
                        {
							result.CompatibilityRevision = this.Read3_Revision(false, true);
							paramsRead[0] = true;
						}
                    }
                    else {
                        // Repeated ModifiedRev children overwrite SerializedRevision; the last one
                        // wins.
                        if (((object)Reader.LocalName == (object)(this.id3_ModifiedRev))) {
                            result.SerializedRevision = this.Read3_Revision(false, true);
                        }
                        else {
                            if (((object)Reader.LocalName == (object)(this.id123_Alias))) {
                                // Every Alias is appended in order, and duplicates are kept.
                                result.Aliases.Add(this.Reader.ReadElementString());
                            }
                            else {
                                if (((!paramsRead[2] 
                                            && ((object)Reader.LocalName == (object)(this.id75_Name))))) {
                                    // Name is taken once into SerializedName.
                                    result.SerializedName = this.Read11_XlateString(false, true);
                                    paramsRead[2] = true;
                                }
                                else {
                                    if (((!paramsRead[3] 
                                                && ((object)Reader.LocalName == (object)(this.id80_Description))))) {
                                        // Description is taken once into SerializedDescription.
                                        result.SerializedDescription = this.Read11_XlateString(false, true);
                                        paramsRead[3] = true;
                                    }
                                    else {
                                        if (((object)Reader.LocalName == (object)(this.id13_ScreenMenuItem))) {
                                            // Unlike Read49_Toolbar, ScreenMenuItems is looked up
                                            // on the result at each child rather than cached. If
                                            // it is null, the item is skipped whole.
                                            if ((result.ScreenMenuItems == null)) {
                                                this.Reader.Skip();
                                            }
                                            else {
                                                // Each item is read in full and then appended only
                                                // when compatible, so item order follows the
                                                // document, minus dropped items.
                                                Autodesk.AutoCAD.Customization.ScreenMenuItem screenMenuItem = this.Read57_ScreenMenuItem(false, true);
                                                if ((screenMenuItem.IsCompatible == true)) {
                                                    result.ScreenMenuItems.Add(screenMenuItem);
                                                }
                                            }
                                        }
                                        else {
                                            // Any other child element is unknown inside a screen
                                            // menu.
                                            this.UnknownNode(result);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                else {
                    this.UnknownNode(result);
                }
                this.Reader.MoveToContent();
            }
            // Consumes the menu's end tag for Read55_ScreenMenuRoot's loop.
            this.ReadEndElement();
            return result;
        }
        
        /// <summary>
        /// Reads one ScreenMenuItem element: a UID attribute, revisions, a DisplayName child stored
        /// as SerializedName, and a MenuItem child read into MacroID.
        /// </summary>
        private Autodesk.AutoCAD.Customization.ScreenMenuItem Read57_ScreenMenuItem(bool isNullable, bool checkType) {
            global::Autodesk.AutoCAD.Customization.ScreenMenuItem result;
            System.Xml.XmlQualifiedName xsiType;
            if ((isNullable && this.ReadNull())) {
                return null;
            }
            // An xsi:type other than id13_ScreenMenuItem throws here.
            if (checkType) {
                xsiType = this.GetXsiType();
                if (((xsiType == null) 
                            || ((object)xsiType.Name == (object)(this.id13_ScreenMenuItem)))) {
                    this.NullStatement();
                }
                else {
                    throw this.CreateUnknownTypeException(xsiType);
                }
            }
            result = new global::Autodesk.AutoCAD.Customization.ScreenMenuItem();
            // Slot map: 0 Revision, 1 MenuItem, 3 UID, 4 DisplayName.
            bool[] paramsRead = new bool[5];
            while (this.Reader.MoveToNextAttribute()) {
                if (((!paramsRead[3] 
                            && ((object)Reader.LocalName == (object)(this.id71_UID)))
                            && ((object)Reader.NamespaceURI == (object)(this.id54_Item)))) {
                    // The UID becomes ElementID.
                    result.ElementID = this.Reader.Value;
                    paramsRead[3] = true;
                }
                else {
                    // An item takes no other attributes; anything but a namespace declaration is
                    // reported as unknown.
                    if ((this.IsXmlnsAttribute(this.Reader.Name) == false)) {
                        this.UnknownNode(result);
                    }
                }
            }
            this.Reader.MoveToElement();
            // A self-closing item has only its UID and no MacroID.
            if (this.Reader.IsEmptyElement) {
                this.Reader.Skip();
                return result;
            }
            this.Reader.ReadStartElement();
            this.Reader.MoveToContent();
            while ((this.Reader.NodeType != System.Xml.XmlNodeType.EndElement)) {
                if ((this.Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                    if ((!paramsRead[0] 
                                && ((object)Reader.LocalName == (object)(this.id3_Revision)))) {
                        Autodesk.AutoCAD.Customization.FileVersion compatibleVersion = new FileVersion(0, 3, 2, 0);
						// The version split works as in the other readers: an older file stores
						// Revision as the item's own revision.
						if (CUIParser.currentFileVersion < compatibleVersion)
                        {
							result.SerializedRevision = this.Read3_Revision(false, true);
							paramsRead[0] = true;
						}
                        else
                        {
							result.CompatibilityRevision = this.Read3_Revision(false, true);
							paramsRead[0] = true;
						}
                    }
                    else {
                        // The last ModifiedRev child decides SerializedRevision.
                        if (((object)Reader.LocalName == (object)(this.id3_ModifiedRev))) {
                            result.SerializedRevision = this.Read3_Revision(false, true);
                        }
                        else {
                            if (((!paramsRead[4] 
                                        && ((object)Reader.LocalName == (object)(this.id_DisplayName))))) {
                                // This child is named DisplayName in the XML but is stored in
                                // SerializedName; only the first one is used.
                                result.SerializedName = this.Read11_XlateString(false, true);
                                paramsRead[4] = true;
                            }
                            else {
                                if (((!paramsRead[1] 
                                            && ((object)Reader.LocalName == (object)(this.id33_MenuItem))))) {
                                    // Only the first MenuItem sets MacroID; a repeat is reported
                                    // as unknown.
                                    result.MacroID = this.ReadMacroID(false, true);
                                    paramsRead[1] = true;
                                }
                                else {
                                    // Any other child is unknown inside a screen menu item.
                                    this.UnknownNode(result);
                                }
                            }
                        }
                    }
                }
                else {
                    this.UnknownNode(result);
                }
                this.Reader.MoveToContent();
            }
            // Consumes the item's end tag for the enclosing ScreenMenu's loop.
            this.ReadEndElement();
            return result;
        }
        
        /// <summary>
        /// Reads an ImageMenuRoot element into the caller's imageMenus collection, adding each
        /// compatible ImageMenu after any already there.
        /// </summary>
        private void Read58_ImageMenuRoot(bool isNullable, bool checkType, Autodesk.AutoCAD.Customization.ImageMenuCollection imageMenus) {
            System.Xml.XmlQualifiedName xsiType;
            if ((isNullable && this.ReadNull())) {
                return;
            }
            // An xsi:type other than id12_ImageMenuRoot throws before anything is added.
            if (checkType) {
                xsiType = this.GetXsiType();
                if (((xsiType == null) 
                            || ((object)xsiType.Name == (object)(this.id12_ImageMenuRoot)))) {
                    this.NullStatement();
                }
                else {
                    throw this.CreateUnknownTypeException(xsiType);
                }
            }
            // The root has no attributes of its own; stray ones are reported with the collection
            // as context.
            while (this.Reader.MoveToNextAttribute()) {
                if ((this.IsXmlnsAttribute(this.Reader.Name) == false)) {
                    this.UnknownNode(imageMenus);
                }
            }
            this.Reader.MoveToElement();
            // An empty root leaves imageMenus unchanged.
            if (this.Reader.IsEmptyElement) {
                this.Reader.Skip();
                return;
            }
            this.Reader.ReadStartElement();
            this.Reader.MoveToContent();
            while ((this.Reader.NodeType != System.Xml.XmlNodeType.EndElement)) {
                if ((this.Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                    if (((object)Reader.LocalName == (object)(this.id11_ImageMenu))) {
                        // A null collection makes each ImageMenu child be skipped rather than
                        // read.
                        if ((imageMenus == null)) {
                            this.Reader.Skip();
                        }
                        else {
                            // The menu is read in full, then kept only when IsCompatible is true.
                            Autodesk.AutoCAD.Customization.ImageMenu imageMenu = this.Read59_ImageMenu(false, true);
                            if ((imageMenu.IsCompatible == true)) {
                                imageMenus.Add(imageMenu);
                            }
                        }
                    }
                    else {
                        // Other child elements are unknown under this root.
                        this.UnknownNode(imageMenus);
                    }
                }
                else {
                    this.UnknownNode(imageMenus);
                }
                this.Reader.MoveToContent();
            }
            // Consumes the root's end tag.
            this.ReadEndElement();
        }
        
        /// <summary>
        /// Reads one ImageMenu element: a UID attribute, revisions, aliases, DialogTitle,
        /// Description and ImageMenuItem children read by Read60_ImageMenuItem.
        /// </summary>
        private Autodesk.AutoCAD.Customization.ImageMenu Read59_ImageMenu(bool isNullable, bool checkType) {
            global::Autodesk.AutoCAD.Customization.ImageMenu result;
            System.Xml.XmlQualifiedName xsiType;
            if ((isNullable && this.ReadNull())) {
                return null;
            }
            // An xsi:type other than id11_ImageMenu throws here.
            if (checkType) {
                xsiType = this.GetXsiType();
                if (((xsiType == null) 
                            || ((object)xsiType.Name == (object)(this.id11_ImageMenu)))) {
                    this.NullStatement();
                }
                else {
                    throw this.CreateUnknownTypeException(xsiType);
                }
            }
            result = new global::Autodesk.AutoCAD.Customization.ImageMenu();
            // Slot map: 0 Revision, 2 DialogTitle, 3 Description, 5 UID.
            bool[] paramsRead = new bool[6];
            while (this.Reader.MoveToNextAttribute()) {
                if (((!paramsRead[5] 
                            && ((object)Reader.LocalName == (object)(this.id71_UID)))
                            && ((object)Reader.NamespaceURI == (object)(this.id54_Item)))) {
                    // The UID becomes ElementID.
                    result.ElementID = this.Reader.Value;
                    paramsRead[5] = true;
                }
                else {
                    if ((this.IsXmlnsAttribute(this.Reader.Name) == false)) {
                        this.UnknownNode(result);
                    }
                }
            }
            this.Reader.MoveToElement();
            // A self-closing ImageMenu keeps only its UID.
            if (this.Reader.IsEmptyElement) {
                this.Reader.Skip();
                return result;
            }
            this.Reader.ReadStartElement();
            this.Reader.MoveToContent();
            while ((this.Reader.NodeType != System.Xml.XmlNodeType.EndElement)) {
                if ((this.Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                    if ((!paramsRead[0] 
                                && ((object)Reader.LocalName == (object)(this.id3_Revision)))) {
                        Autodesk.AutoCAD.Customization.FileVersion compatibleVersion = new FileVersion(0, 3, 2, 0);
						if (CUIParser.currentFileVersion < compatibleVersion)
                        {
							result.SerializedRevision = this.Read3_Revision(false, true);
							paramsRead[0] = true;
						}
                        else
                        {
							result.CompatibilityRevision = this.Read3_Revision(false, true);
							paramsRead[0] = true;
						}
                    }
                    else {
                        // Each ModifiedRev overwrites SerializedRevision.
                        if (((object)Reader.LocalName == (object)(this.id3_ModifiedRev))) {
                            result.SerializedRevision = this.Read3_Revision(false, true);
                        }
                        else {
                            if (((object)Reader.LocalName == (object)(this.id123_Alias))) {
                                // Aliases accumulate in document order, and duplicates are kept.
                                result.Aliases.Add(this.Reader.ReadElementString());
                            }
                            else {
                                if (((!paramsRead[2] 
                                            && ((object)Reader.LocalName == (object)(this.id137_DialogTitle))))) {
                                    // Only the first DialogTitle sets SerializedDialogTitle; a
                                    // second one is reported as unknown.
                                    result.SerializedDialogTitle = this.Read11_XlateString(false, true);
                                    paramsRead[2] = true;
                                }
                                else {
                                    if (((!paramsRead[3] 
                                                && ((object)Reader.LocalName == (object)(this.id80_Description))))) {
                                        // Only the first Description is kept.
                                        result.SerializedDescription = this.Read11_XlateString(false, true);
                                        paramsRead[3] = true;
                                    }
                                    else {
                                        if (((object)Reader.LocalName == (object)(this.id10_ImageMenuItem))) {
                                            // ImageMenuItems is checked on the result at each
                                            // child; if it is null, the child is skipped whole.
                                            if ((result.ImageMenuItems == null)) {
                                                this.Reader.Skip();
                                            }
                                            else {
                                                Autodesk.AutoCAD.Customization.ImageMenuItem imageMenuItem = this.Read60_ImageMenuItem(false, true);
                                                // Incompatible image menu items are read and then
                                                // dropped.
                                                if ((imageMenuItem.IsCompatible == true)) {
                                                    result.ImageMenuItems.Add(imageMenuItem);
                                                }
                                            }
                                        }
                                        else {
                                            // Any other child element is unknown inside an image
                                            // menu.
                                            this.UnknownNode(result);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                else {
                    this.UnknownNode(result);
                }
                this.Reader.MoveToContent();
            }
            // Consumes the image menu's end tag.
            this.ReadEndElement();
            return result;
        }
        
        /// <summary>
        /// Reads a ToolbarRoot straight into the caller's collection. The root carries no
        /// attributes of its own; each Toolbar child is read in full and added when compatible.
        /// </summary>
        private void Read48_ToolbarRoot(bool isNullable, bool checkType, Autodesk.AutoCAD.Customization.ToolbarCollection toolbars) {
            System.Xml.XmlQualifiedName xsiType;
            // A nil root leaves toolbars untouched when isNullable is true; the calls shown in
            // this class never pass true for element readers.
            if ((isNullable && this.ReadNull())) {
                return;
            }
            // An xsi:type naming anything but id20_ToolbarRoot throws before the collection
            // changes.
            if (checkType) {
                xsiType = this.GetXsiType();
                if (((xsiType == null) 
                            || ((object)xsiType.Name == (object)(this.id20_ToolbarRoot)))) {
                    this.NullStatement();
                }
                else {
                    throw this.CreateUnknownTypeException(xsiType);
                }
            }
            // Every attribute other than a namespace declaration is reported through UnknownNode
            // with the collection as context.
            while (this.Reader.MoveToNextAttribute()) {
                if ((this.IsXmlnsAttribute(this.Reader.Name) == false)) {
                    this.UnknownNode(toolbars);
                }
            }
            this.Reader.MoveToElement();
            // A self-closing ToolbarRoot adds no toolbars.
            if (this.Reader.IsEmptyElement) {
                this.Reader.Skip();
                return;
            }
            this.Reader.ReadStartElement();
            this.Reader.MoveToContent();
            while ((this.Reader.NodeType != System.Xml.XmlNodeType.EndElement)) {
                if ((this.Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                    if (((object)Reader.LocalName == (object)(this.id19_Toolbar))) {
                        // With no collection, each Toolbar is skipped whole instead of read.
                        if ((toolbars == null)) {
                            this.Reader.Skip();
                        }
                        else {
                            // Read49_Toolbar consumes the whole Toolbar element, items included,
                            // before the compatibility test.
                            Autodesk.AutoCAD.Customization.Toolbar toolbar = this.Read49_Toolbar(false, true);
                            // Toolbars that are not compatible are discarded; the others are
                            // appended in document order.
                            if ((toolbar.IsCompatible == true)) {
                                toolbars.Add(toolbar);
                            }
                        }
                    }
                    else {
                        // Any child other than Toolbar is unknown here.
                        this.UnknownNode(toolbars);
                    }
                }
                else {
                    this.UnknownNode(toolbars);
                }
                this.Reader.MoveToContent();
            }
            // Consumes the root's end tag, leaving the reader on the next section.
            this.ReadEndElement();
        }
        
        /// <summary>
        /// Reads a ToolPanelRoot straight into the caller's collection, adding each compatible
        /// ToolPanel.
        /// </summary>
        private void Read_ToolPanelRoot(bool isNullable, bool checkType, Autodesk.AutoCAD.Customization.ToolPanelCollection toolPanels) {
            System.Xml.XmlQualifiedName xsiType;
            // As in the other roots, a nil root returns with the collection unchanged.
            if ((isNullable && this.ReadNull())) {
                return;
            }
            // An xsi:type other than id_ToolPanelRoot throws before anything is added.
            if (checkType) {
                xsiType = this.GetXsiType();
                if (((xsiType == null) 
                            || ((object)xsiType.Name == (object)(this.id_ToolPanelRoot)))) {
                    this.NullStatement();
                }
                else {
                    throw this.CreateUnknownTypeException(xsiType);
                }
            }
            // Stray attributes on the root are reported with the collection as context.
            while (this.Reader.MoveToNextAttribute()) {
                if ((this.IsXmlnsAttribute(this.Reader.Name) == false)) {
                    this.UnknownNode(toolPanels);
                }
            }
            this.Reader.MoveToElement();
            // An empty root adds no tool panels.
            if (this.Reader.IsEmptyElement) {
                this.Reader.Skip();
                return;
            }
            this.Reader.ReadStartElement();
            this.Reader.MoveToContent();
            while ((this.Reader.NodeType != System.Xml.XmlNodeType.EndElement)) {
                if ((this.Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                    if (((object)Reader.LocalName == (object)(this.id144_ToolPanel))) {
                        // A null collection makes each ToolPanel child be skipped whole.
                        if ((toolPanels == null)) {
                            this.Reader.Skip();
                        }
                        else {
                            // The panel is read in full, including its items, before it is
                            // filtered.
                            Autodesk.AutoCAD.Customization.ToolPanel toolPanel = this.Read_ToolPanel(false, true);
                            // Only compatible tool panels are appended, in document order.
                            if ((toolPanel.IsCompatible == true)) {
                                toolPanels.Add(toolPanel);
                            }
                        }
                    }
                    else {
                        // Other child elements are unknown under this root.
                        this.UnknownNode(toolPanels);
                    }
                }
                else {
                    this.UnknownNode(toolPanels);
                }
                this.Reader.MoveToContent();
            }
            // Consumes the root's end tag.
            this.ReadEndElement();
        }
        
        /// <summary>
        /// Reads one ToolPanel element, as Write_ToolPanel writes it: the UID attribute, then
        /// revisions, aliases, description, name and the items. Controls are read with the tool
        /// panel list of control names.
        /// </summary>
        private Autodesk.AutoCAD.Customization.ToolPanel Read_ToolPanel(bool isNullable, bool checkType) {
            global::Autodesk.AutoCAD.Customization.ToolPanel result;
            System.Xml.XmlQualifiedName xsiType;
            if ((isNullable && this.ReadNull())) {
                return null;
            }
            // An xsi:type other than id144_ToolPanel throws before the panel is built.
            if (checkType) {
                xsiType = this.GetXsiType();
                if (((xsiType == null) 
                            || ((object)xsiType.Name == (object)(this.id144_ToolPanel)))) {
                    this.NullStatement();
                }
                else {
                    throw this.CreateUnknownTypeException(xsiType);
                }
            }
            // The panel starts from constructor defaults, so any part missing from the XML keeps
            // its default value.
            result = new global::Autodesk.AutoCAD.Customization.ToolPanel();
            // ToolbarItems is cached once, as in Read49_Toolbar; if it is null, every item child
            // is skipped whole.
            Autodesk.AutoCAD.Customization.ToolbarItemCollection toolbarItems = result.ToolbarItems;
            // Indices 0, 2 and 3 are child elements, and 4 is the UID attribute.
            bool[] paramsRead = new bool[5];
            while (this.Reader.MoveToNextAttribute()) {
                if (((!paramsRead[4] 
                            && ((object)Reader.LocalName == (object)(this.id71_UID)))
                            && ((object)Reader.NamespaceURI == (object)(this.id54_Item)))) {
                    // The UID becomes ElementID; a second UID attribute finds slot 4 set and goes
                    // to UnknownNode.
                    result.ElementID = this.Reader.Value;
                    paramsRead[4] = true;
                }
                else {
                    // Namespace declarations are ignored; other attributes are unknown on a tool
                    // panel.
                    if ((this.IsXmlnsAttribute(this.Reader.Name) == false)) {
                        this.UnknownNode(result);
                    }
                }
            }
            this.Reader.MoveToElement();
            // A self-closing tool panel has only its UID.
            if (this.Reader.IsEmptyElement) {
                this.Reader.Skip();
                return result;
            }
            this.Reader.ReadStartElement();
            this.Reader.MoveToContent();
            while ((this.Reader.NodeType != System.Xml.XmlNodeType.EndElement)) {
                if ((this.Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                    if ((!paramsRead[0] 
                                && ((object)Reader.LocalName == (object)(this.id3_Revision)))) {
                        Autodesk.AutoCAD.Customization.FileVersion compatibleVersion = new FileVersion(0, 3, 2, 0);
						// The Revision child follows the same file-version split as toolbars and
						// their items.
						if (CUIParser.currentFileVersion < compatibleVersion)
                        {
							result.SerializedRevision = this.Read3_Revision(false, true);
							paramsRead[0] = true;
						}
                        else
                        {
							result.CompatibilityRevision = this.Read3_Revision(false, true);
							paramsRead[0] = true;
						}
                    }
                    else {
                        // The last ModifiedRev wins.
                        if (((object)Reader.LocalName == (object)(this.id3_ModifiedRev))) {
                            result.SerializedRevision = this.Read3_Revision(false, true);
                        }
                        else {
                            if (((object)Reader.LocalName == (object)(this.id123_Alias))) {
                                // Aliases are appended in order, and duplicates are kept.
                                result.Aliases.Add(this.Reader.ReadElementString());
                            }
                            else {
                                if (((!paramsRead[2] 
                                            && ((object)Reader.LocalName == (object)(this.id80_Description))))) {
                                    // The first Description is used; later ones are unknown.
                                    result.SerializedDescription = this.Read11_XlateString(false, true);
                                    paramsRead[2] = true;
                                }
                                else {
                                    if (((!paramsRead[3] 
                                                && ((object)Reader.LocalName == (object)(this.id75_Name))))) {
                                        // The first Name is used; later ones are unknown.
                                        result.SerializedName = this.Read11_XlateString(false, true);
                                        paramsRead[3] = true;
                                    }
                                    else {
                                        // Items keep document order, mixing flyouts, buttons and
                                        // controls just as a Toolbar does.
                                        if (((object)Reader.LocalName == (object)(this.id17_ToolbarFlyout))) {
                                            if ((toolbarItems == null)) {
                                                this.Reader.Skip();
                                            }
                                            else {
                                                // The flyout is read in full and kept only when
                                                // compatible.
                                                Autodesk.AutoCAD.Customization.ToolbarItemBase flyout = this.Read52_ToolbarFlyout(false, true);
                                                if ((flyout.IsCompatible == true)) {
                                                    toolbarItems.Add(flyout);
                                                }
                                            }
                                        }
                                        else {
                                            if (((object)Reader.LocalName == (object)(this.id16_ToolbarButton))) {
                                                if ((toolbarItems == null)) {
                                                    this.Reader.Skip();
                                                }
                                                else {
                                                    // The button is read in full and kept only when
                                                    // compatible.
                                                    Autodesk.AutoCAD.Customization.ToolbarItemBase button = this.Read53_ToolbarButton(false, true);
                                                    if ((button.IsCompatible == true)) {
                                                        toolbarItems.Add(button);
                                                    }
                                                }
                                            }
                                            else {
                                                if (((object)Reader.LocalName == (object)(this.id18_ToolbarControl))) {
                                                    if ((toolbarItems == null)) {
                                                        this.Reader.Skip();
                                                    }
                                                    else {
                                                        // Tool panels pass isToolPanel true, so the
                                                        // panel-only control names are recognised too.
                                                        Autodesk.AutoCAD.Customization.ToolbarItemBase control = this.Read50_ToolbarControl(false, true, true);
                                                        if ((control.IsCompatible == true)) {
                                                            toolbarItems.Add(control);
                                                        }
                                                    }
                                                }
                                                else {
                                                    // Unrecognised or repeated single-valued children
                                                    // are reported with the panel as context.
                                                    this.UnknownNode(result);
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                else {
                    this.UnknownNode(result);
                }
                this.Reader.MoveToContent();
            }
            // Consumes the tool panel's end tag.
            this.ReadEndElement();
            return result;
        }
        
        /// <summary>
        /// Reads a PanelSetRoot straight into the caller's collection, adding each compatible
        /// PanelSet after the sets already there.
        /// </summary>
        private void Read_PanelSetRoot(bool isNullable, bool checkType, Autodesk.AutoCAD.Customization.PanelSetCollection panelSets) {
            System.Xml.XmlQualifiedName xsiType;
            // A nil root returns with panelSets unchanged.
            if ((isNullable && this.ReadNull())) {
                return;
            }
            // An xsi:type other than id143_PanelSetRoot throws here.
            if (checkType) {
                xsiType = this.GetXsiType();
                if (((xsiType == null) 
                            || ((object)xsiType.Name == (object)(this.id143_PanelSetRoot)))) {
                    this.NullStatement();
                }
                else {
                    throw this.CreateUnknownTypeException(xsiType);
                }
            }
            // Stray attributes on the root are reported with the collection as context.
            while (this.Reader.MoveToNextAttribute()) {
                if ((this.IsXmlnsAttribute(this.Reader.Name) == false)) {
                    this.UnknownNode(panelSets);
                }
            }
            this.Reader.MoveToElement();
            // An empty root adds no panel sets.
            if (this.Reader.IsEmptyElement) {
                this.Reader.Skip();
                return;
            }
            this.Reader.ReadStartElement();
            this.Reader.MoveToContent();
            while ((this.Reader.NodeType != System.Xml.XmlNodeType.EndElement)) {
                if ((this.Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                    if (((object)Reader.LocalName == (object)(this.id_PanelSet))) {
                        // A null collection makes each PanelSet child be skipped whole.
                        if ((panelSets == null)) {
                            this.Reader.Skip();
                        }
                        else {
                            // The set is read with all its panels before the compatibility test.
                            Autodesk.AutoCAD.Customization.PanelSet panelSet = this.Read_PanelSet(false, true);
                            // Incompatible sets are discarded; compatible ones are appended after
                            // those already in the collection.
                            if ((panelSet.IsCompatible == true)) {
                                panelSets.Add(panelSet);
                            }
                        }
                    }
                    else {
                        // Other child elements are unknown under this root.
                        this.UnknownNode(panelSets);
                    }
                }
                else {
                    this.UnknownNode(panelSets);
                }
                this.Reader.MoveToContent();
            }
            // Consumes the root's end tag.
            this.ReadEndElement();
        }
        
        /// <summary>
        /// Reads one PanelSet element: its UID attribute and its Panel children, each added to
        /// the set when compatible.
        /// </summary>
        private Autodesk.AutoCAD.Customization.PanelSet Read_PanelSet(bool isNullable, bool checkType) {
            global::Autodesk.AutoCAD.Customization.PanelSet result;
            System.Xml.XmlQualifiedName xsiType;
            if ((isNullable && this.ReadNull())) {
                return null;
            }
            // An xsi:type other than id_PanelSet throws before the set is built.
            if (checkType) {
                xsiType = this.GetXsiType();
                if (((xsiType == null) 
                            || ((object)xsiType.Name == (object)(this.id_PanelSet)))) {
                    this.NullStatement();
                }
                else {
                    throw this.CreateUnknownTypeException(xsiType);
                }
            }
            result = new global::Autodesk.AutoCAD.Customization.PanelSet();
            // Index 0 is the UID attribute.
            bool[] paramsRead = new bool[1];
            while (this.Reader.MoveToNextAttribute()) {
                if (((!paramsRead[0] 
                            && ((object)Reader.LocalName == (object)(this.id71_UID)))
                            && ((object)Reader.NamespaceURI == (object)(this.id54_Item)))) {
                    // The UID becomes ElementID; a repeated UID attribute is reported as unknown.
                    result.ElementID = this.Reader.Value;
                    paramsRead[0] = true;
                }
                else {
                    if ((this.IsXmlnsAttribute(this.Reader.Name) == false)) {
                        this.UnknownNode(result);
                    }
                }
            }
            this.Reader.MoveToElement();
            // A self-closing PanelSet has no panels.
            if (this.Reader.IsEmptyElement) {
                this.Reader.Skip();
                return result;
            }
            this.Reader.ReadStartElement();
            this.Reader.MoveToContent();
            while ((this.Reader.NodeType != System.Xml.XmlNodeType.EndElement)) {
                if ((this.Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                    // A PanelSet has no revision or name children here; Panel is the only child it
                    // recognises.
                    if (((object)Reader.LocalName == (object)(this.id_Panel))) {
                        // Each Panel is read in full, then appended to result.Panels only when
                        // compatible, preserving document order.
                        Autodesk.AutoCAD.Customization.Panel panel = this.Read_Panel(false, true);
                        if ((panel.IsCompatible == true)) {
                            result.Panels.Add(panel);
                        }
                    }
                    else {
                        // Any other child element is unknown inside a panel set.
                        this.UnknownNode(result);
                    }
                }
                else {
                    this.UnknownNode(result);
                }
                this.Reader.MoveToContent();
            }
            // Consumes the set's end tag.
            this.ReadEndElement();
            return result;
        }
        
        /// <summary>
        /// Reads one Panel element, as Write_Panel writes it. Of the PanelItemRef children the
        /// first is the upper tool panel and the second the lower one; any further one is unknown.
        /// </summary>
        private Autodesk.AutoCAD.Customization.Panel Read_Panel(bool isNullable, bool checkType) {
            global::Autodesk.AutoCAD.Customization.Panel result;
            System.Xml.XmlQualifiedName xsiType;
            if ((isNullable && this.ReadNull())) {
                return null;
            }
            // An xsi:type other than id_Panel throws here.
            if (checkType) {
                xsiType = this.GetXsiType();
                if (((xsiType == null) 
                            || ((object)xsiType.Name == (object)(this.id_Panel)))) {
                    this.NullStatement();
                }
                else {
                    throw this.CreateUnknownTypeException(xsiType);
                }
            }
            result = new global::Autodesk.AutoCAD.Customization.Panel();
            // Indices 0 to 6 are child elements, and 7 is the UID attribute.
            bool[] paramsRead = new bool[8];
            while (this.Reader.MoveToNextAttribute()) {
                if (((!paramsRead[7] 
                            && ((object)Reader.LocalName == (object)(this.id71_UID)))
                            && ((object)Reader.NamespaceURI == (object)(this.id54_Item)))) {
                    // The UID becomes ElementID.
                    result.ElementID = this.Reader.Value;
                    paramsRead[7] = true;
                }
                else {
                    if ((this.IsXmlnsAttribute(this.Reader.Name) == false)) {
                        this.UnknownNode(result);
                    }
                }
            }
            this.Reader.MoveToElement();
            // A self-closing Panel has no name, images or panel references.
            if (this.Reader.IsEmptyElement) {
                this.Reader.Skip();
                return result;
            }
            this.Reader.ReadStartElement();
            this.Reader.MoveToContent();
            while ((this.Reader.NodeType != System.Xml.XmlNodeType.EndElement)) {
                if ((this.Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                    if ((!paramsRead[0] 
                                && ((object)Reader.LocalName == (object)(this.id3_Revision)))) {
                        Autodesk.AutoCAD.Customization.FileVersion compatibleVersion = new FileVersion(0, 3, 2, 0);
						// The Revision child uses the same version threshold as every other reader
						// here.
						if (CUIParser.currentFileVersion < compatibleVersion)
                        {
							result.SerializedRevision = this.Read3_Revision(false, true);
							paramsRead[0] = true;
						}
                        else
                        {
							result.CompatibilityRevision = this.Read3_Revision(false, true);
							paramsRead[0] = true;
						}
                    }
                    else {
                        // Repeated ModifiedRev children overwrite each other.
                        if (((object)Reader.LocalName == (object)(this.id3_ModifiedRev))) {
                            result.SerializedRevision = this.Read3_Revision(false, true);
                        }
                        else {
                            if (((!paramsRead[1] 
                                        && ((object)Reader.LocalName == (object)(this.id75_Name))))) {
                                // The first Name is stored in SerializedName.
                                result.SerializedName = this.Read11_XlateString(false, true);
                                paramsRead[1] = true;
                            }
                            else {
                                if (((!paramsRead[2] 
                                            && ((object)Reader.LocalName == (object)(this.id80_Description))))) {
                                    // The first Description is stored in SerializedDescription.
                                    result.SerializedDescription = this.Read11_XlateString(false, true);
                                    paramsRead[2] = true;
                                }
                                else {
                                    if (((object)Reader.LocalName == (object)(this.id123_Alias))) {
                                        // Aliases accumulate, and duplicates are kept.
                                        result.Aliases.Add(this.Reader.ReadElementString());
                                    }
                                    else {
                                        if (((!paramsRead[3] 
                                                    && ((object)Reader.LocalName == (object)(this.id108_SmallImage))))) {
                                            // SmallImage and LargeImage are each read once through
                                            // ReadImage.
                                            result.SmallImage = this.ReadImage(false, true);
                                            paramsRead[3] = true;
                                        }
                                        else {
                                            if (((!paramsRead[4] 
                                                        && ((object)Reader.LocalName == (object)(this.id109_LargeImage))))) {
                                                result.LargeImage = this.ReadImage(false, true);
                                                paramsRead[4] = true;
                                            }
                                            else {
                                                // Both this test and the next match the same element
                                                // name, so the order of the tests decides the role.
                                                // The first such child sets UpperPanel and marks
                                                // slot 5. The second fails this test and sets
                                                // LowerPanel. A third fails both and goes to
                                                // UnknownNode. A Panel with only one reference
                                                // leaves LowerPanel at its constructor default.
                                                if (((!paramsRead[5] 
                                                            && ((object)Reader.LocalName == (object)(this.id_ToolPanelRef))))) {
                                                    result.UpperPanel = this.Read_ToolPanelRef(false, true);
                                                    paramsRead[5] = true;
                                                }
                                                else {
                                                    if (((!paramsRead[6] 
                                                                && ((object)Reader.LocalName == (object)(this.id_ToolPanelRef))))) {
                                                        result.LowerPanel = this.Read_ToolPanelRef(false, true);
                                                        paramsRead[6] = true;
                                                    }
                                                    else {
                                                        // Any other child is unknown inside a panel.
                                                        this.UnknownNode(result);
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                else {
                    this.UnknownNode(result);
                }
                this.Reader.MoveToContent();
            }
            // Consumes the panel's end tag for Read_PanelSet's loop.
            this.ReadEndElement();
            return result;
        }
        
        /// <summary>
        /// Reads one PanelItemRef element: the UID attribute names the tool panel.
        /// </summary>
        private Autodesk.AutoCAD.Customization.ToolPanelRef Read_ToolPanelRef(bool isNullable, bool checkType) {
            global::Autodesk.AutoCAD.Customization.ToolPanelRef result;
            System.Xml.XmlQualifiedName xsiType;
            if ((isNullable && this.ReadNull())) {
                return null;
            }
            // An xsi:type other than id_ToolPanelRef throws here.
            if (checkType) {
                xsiType = this.GetXsiType();
                if (((xsiType == null) 
                            || ((object)xsiType.Name == (object)(this.id_ToolPanelRef)))) {
                    this.NullStatement();
                }
                else {
                    throw this.CreateUnknownTypeException(xsiType);
                }
            }
            result = new global::Autodesk.AutoCAD.Customization.ToolPanelRef();
            // Index 0 is the Revision child element, and 1 the UID attribute.
            bool[] paramsRead = new bool[2];
            while (this.Reader.MoveToNextAttribute()) {
                if (((!paramsRead[1] 
                            && ((object)Reader.LocalName == (object)(this.id71_UID)))
                            && ((object)Reader.NamespaceURI == (object)(this.id54_Item)))) {
                    // Here the UID attribute is stored in PanelReference rather than ElementID,
                    // unlike every other reader in this class.
                    result.PanelReference = this.Reader.Value;
                    paramsRead[1] = true;
                }
                else {
                    // Any other attribute except a namespace declaration is reported as unknown.
                    if ((this.IsXmlnsAttribute(this.Reader.Name) == false)) {
                        this.UnknownNode(result);
                    }
                }
            }
            this.Reader.MoveToElement();
            // The usual form is self-closing, which returns with only PanelReference set.
            if (this.Reader.IsEmptyElement) {
                this.Reader.Skip();
                return result;
            }
            this.Reader.ReadStartElement();
            this.Reader.MoveToContent();
            while ((this.Reader.NodeType != System.Xml.XmlNodeType.EndElement)) {
                if ((this.Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                    if ((!paramsRead[0] 
                                && ((object)Reader.LocalName == (object)(this.id3_Revision)))) {
                        Autodesk.AutoCAD.Customization.FileVersion compatibleVersion = new FileVersion(0, 3, 2, 0);
						// A reference may still carry a Revision child, interpreted with the same
						// version split.
						if (CUIParser.currentFileVersion < compatibleVersion)
                        {
							result.SerializedRevision = this.Read3_Revision(false, true);
							paramsRead[0] = true;
						}
                        else
                        {
							result.CompatibilityRevision = this.Read3_Revision(false, true);
							paramsRead[0] = true;
						}
                    }
                    else {
                        // The last ModifiedRev sets SerializedRevision.
                        if (((object)Reader.LocalName == (object)(this.id3_ModifiedRev))) {
                            result.SerializedRevision = this.Read3_Revision(false, true);
                        }
                        else {
                            // Any other child element is unknown inside a panel reference.
                            this.UnknownNode(result);
                        }
                    }
                }
                else {
                    this.UnknownNode(result);
                }
                this.Reader.MoveToContent();
            }
            // Consumes the reference's end tag so Read_Panel can read the next child.
            this.ReadEndElement();
            return result;
        }
    }
}
