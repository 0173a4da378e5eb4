namespace Autodesk.AutoCAD.Customization {
    using System.Collections;
    using System;
    using System.Collections.Specialized;
    using System.Xml.Serialization;
    using System.Xml;
    using Autodesk.AutoCAD.Internal;
    using Autodesk.AutoCAD.Ribbon;
    using System.IO;
    using AcRibbon;
    using System.Windows.Forms;    

    internal class XmlSerializationWriter1 : System.Xml.Serialization.XmlSerializationWriter {

        internal bool _writingObjectTypeWithSubtypes;
        const string WARNING_COMMENT =
            "Warning! Do not edit the contents of this file.\n" +
            "If you attempt to edit this file using an XML editor, you could lose customization and migration functionality.\n" +
            "If you need to change information in the customization file, use the Customize User Interface dialog box in the product.\n" +
            "To access the Customize User Interface dialog box, click the Tools menu &gt; Customize &gt; Interface, or enter CUI on the command line. ";
        void NullStatement() {
        }

        private void Write1_CustSection(string n, string ns, Autodesk.AutoCAD.Customization.CustomizationSection  o, bool isNullable, bool needType) {
            if (o == null) {
                if (isNullable) WriteNullTagLiteral(n, ns);
                return;
            }
            if (!needType) {
                System.Type t = o.GetType();
                if (t == typeof(Autodesk.AutoCAD.Customization.CustomizationSection)) {
                }
                else
                    throw CreateUnknownTypeException(o);
            }
            
    WriteStartElement(n, ns, o);
            if (needType) WriteXsiType(@"CustSection", null);
    Write3_FileVersion(@"FileVersion", null, o.AcFileVersion, false, false);
    Write5_Header(@"Header", null, o.HeaderSection, false, false);
    Write23_MenuGroup(@"MenuGroup", null, o.MenuGroup, false, false);
            WriteEndElement(o);
        }

        private void Write2_AcCustElement(string n, string ns, Autodesk.AutoCAD.Customization.CustomizationElement  o, bool isNullable, bool needType) {
            if (o == null) {
                if (isNullable) WriteNullTagLiteral(n, ns);
                return;
            }
            if (!needType) {
                System.Type t = o.GetType();
                if (t == typeof(Autodesk.AutoCAD.Customization.CustomizationElement)) {
                }
                else if (t == typeof(Autodesk.AutoCAD.Customization.TabletMenuItem)) {
                    Write63_TabletMenuItem(n, ns, (Autodesk.AutoCAD.Customization.TabletMenuItem)o, isNullable, true);
                    return;
                }
                else if (t == typeof(Autodesk.AutoCAD.Customization.TabletMenu)) {
                    Write62_TabletMenu(n, ns, (Autodesk.AutoCAD.Customization.TabletMenu)o, isNullable, true);
                    return;
                }
                else if (t == typeof(Autodesk.AutoCAD.Customization.ImageMenuItem)) {
                    Write60_ImageMenuItem(n, ns, (Autodesk.AutoCAD.Customization.ImageMenuItem)o, isNullable, true);
                    return;
                }
                else if (t == typeof(Autodesk.AutoCAD.Customization.ImageMenu)) {
                    Write59_ImageMenu(n, ns, (Autodesk.AutoCAD.Customization.ImageMenu)o, isNullable, true);
                    return;
                }
                else if (t == typeof(Autodesk.AutoCAD.Customization.ScreenMenuItem)) {
                    Write57_ScreenMenuItem(n, ns, (Autodesk.AutoCAD.Customization.ScreenMenuItem)o, isNullable, true);
                    return;
                }
                else if (t == typeof(Autodesk.AutoCAD.Customization.ScreenMenu)) {
                    Write56_ScreenMenu(n, ns, (Autodesk.AutoCAD.Customization.ScreenMenu)o, isNullable, true);
                    return;
                }
                else if (t == typeof(Autodesk.AutoCAD.Customization.ToolbarButton)) {
                    Write53_ToolbarButton(n, ns, (Autodesk.AutoCAD.Customization.ToolbarButton)o, isNullable, true);
                    return;
                }
                else if (t == typeof(Autodesk.AutoCAD.Customization.ToolbarFlyout)) {
                    Write52_ToolbarFlyout(n, ns, (Autodesk.AutoCAD.Customization.ToolbarFlyout)o, isNullable, true);
                    return;
                }
                else if (t == typeof(Autodesk.AutoCAD.Customization.ToolbarControl)) {
                    Write50_ToolbarControl(n, ns, (Autodesk.AutoCAD.Customization.ToolbarControl)o, isNullable, true);
                    return;
                }
                else if (t == typeof(Autodesk.AutoCAD.Customization.Toolbar)) {
                    Write49_Toolbar(n, ns, (Autodesk.AutoCAD.Customization.Toolbar)o, isNullable, true);
                    return;
                }
                else if (t == typeof(Autodesk.AutoCAD.Customization.PopMenuRef)) {
                    Write47_PopMenuRef(n, ns, (Autodesk.AutoCAD.Customization.PopMenuRef)o, isNullable, true);
                    return;
                }
                else if (t == typeof(Autodesk.AutoCAD.Customization.PopMenuItem)) {
                    Write46_PopMenuItem(n, ns, (Autodesk.AutoCAD.Customization.PopMenuItem)o, isNullable, true);
                    return;
                }
                else if (t == typeof(Autodesk.AutoCAD.Customization.PopMenu)) {
                    Write45_PopMenu(n, ns, (Autodesk.AutoCAD.Customization.PopMenu)o, isNullable, true);
                    return;
                }
                else if (t == typeof(Autodesk.AutoCAD.Customization.ButtonItem)) {
                    Write43_ButtonItem(n, ns, (Autodesk.AutoCAD.Customization.ButtonItem)o, isNullable, true);
                    return;
                }
                else if (t == typeof(Autodesk.AutoCAD.Customization.ButtonGroup)) {
                    Write42_ButtonGroup(n, ns, (Autodesk.AutoCAD.Customization.ButtonGroup)o, isNullable, true);
                    return;
                }
                else if (t == typeof(Autodesk.AutoCAD.Customization.TemporaryOverride)) {
                    Write38_Override(n, ns, (Autodesk.AutoCAD.Customization.TemporaryOverride)o, isNullable, true);
                    return;
                }
                else if (t == typeof(Autodesk.AutoCAD.Customization.MenuAccelerator)) {
                    Write31_MenuAccelerator(n, ns, (Autodesk.AutoCAD.Customization.MenuAccelerator)o, isNullable, true);
                    return;
                }
                else if (t == typeof(Autodesk.AutoCAD.Customization.MenuMacro)) {
                    Write25_MenuMacro(n, ns, (Autodesk.AutoCAD.Customization.MenuMacro)o, isNullable, true);
                    return;
                }
                else if (t == typeof(Autodesk.AutoCAD.Customization.WorkspaceDockableWindow)) {
                    Write19_WSESW(n, ns, (Autodesk.AutoCAD.Customization.WorkspaceDockableWindow)o, isNullable, true);
                    return;
                }
                else if (t == typeof(Autodesk.AutoCAD.Customization.WorkspaceToolbar)) {
                    Write16_WSToolbar(n, ns, (Autodesk.AutoCAD.Customization.WorkspaceToolbar)o, isNullable, true);
                    return;
                }
                else if (t == typeof(Autodesk.AutoCAD.Customization.WorkspacePopMenu)) {
                    Write14_WSPop(n, ns, (Autodesk.AutoCAD.Customization.WorkspacePopMenu)o, isNullable, true);
                    return;
                }
                else if (t == typeof(Autodesk.AutoCAD.Customization.Workspace)) {
                    Write12_Workspace(n, ns, (Autodesk.AutoCAD.Customization.Workspace)o, isNullable, true);
                    return;
                }
                else if (t == typeof(Autodesk.AutoCAD.Customization.WorkspaceConfig)) {
                    Write10_WorkspaceConfig(n, ns, (Autodesk.AutoCAD.Customization.WorkspaceConfig)o, isNullable, true);
                    return;
                }
                else if (t == typeof(Autodesk.AutoCAD.Customization.CommonItems)) {
                    Write7_CommonItems(n, ns, (Autodesk.AutoCAD.Customization.CommonItems)o, isNullable, true);
                    return;
                }
                else
                    throw CreateUnknownTypeException(o);
            }
            
    WriteStartElement(n, ns, o);
            if (needType) WriteXsiType(@"AcCustElement", null);
    Write3_Revision(@"Revision", null, o.CompatibilityRevision, false, false);
    Write3_Revision(@"ModifiedRev", null, o.Revision, false, false);
            WriteEndElement(o);
        }

        private void Write3_Revision(string n, string ns, Autodesk.AutoCAD.Customization.Revision  o, bool isNullable, bool needType) {
            if ((object) o == null) {
                if (isNullable) WriteNullTagLiteral(n, ns);
                return;
            }
            if (!needType) {
                System.Type t = o.GetType();
                if (t == typeof(Autodesk.AutoCAD.Customization.Revision)) {
                }
                else
                    throw CreateUnknownTypeException(o);
            }
            
    WriteStartElement(n, ns, o);
            if (needType) WriteXsiType(@"ModifiedRev", null);
            WriteAttribute(@"MajorVersion", @"", System.Xml.XmlConvert.ToString((ulong)o.SerializedMajorVersion));
            WriteAttribute(@"MinorVersion", @"", System.Xml.XmlConvert.ToString((uint)o.SerializedMinorVersion));
            WriteAttribute(@"UserVersion", @"", System.Xml.XmlConvert.ToString((short)o.SerializedUserVersion));
            WriteEndElement(o);
        }

        private void Write3_FileVersion(string n, string ns, Autodesk.AutoCAD.Customization.FileVersion  o, bool isNullable, bool needType) {
            if ((object) o == null) {
                if (isNullable) WriteNullTagLiteral(n, ns);
                return;
            }
            if (!needType) {
                System.Type t = o.GetType();
                if (t == typeof(Autodesk.AutoCAD.Customization.FileVersion)) {
                }
                else
                    throw CreateUnknownTypeException(o);
            }
            
    WriteStartElement(n, ns, o);
            if (needType) WriteXsiType(@"FileVersion", null);
            WriteAttribute(@"MajorVersion", @"", System.Xml.XmlConvert.ToString((ulong)o.SerializedMajorVersion));
            WriteAttribute(@"MinorVersion", @"", System.Xml.XmlConvert.ToString((uint)o.SerializedMinorVersion));
            WriteAttribute(@"IncrementalVersion", @"", System.Xml.XmlConvert.ToString((uint)o.SerializedIncrementalVersion));
            WriteAttribute(@"UserVersion", @"", System.Xml.XmlConvert.ToString((short)o.SerializedUserVersion));
            WriteEndElement(o);
        }

        private void Write5_Header(string n, string ns, Autodesk.AutoCAD.Customization.HeaderSection  o, bool isNullable, bool needType) {
            if (o == null) {
                if (isNullable) WriteNullTagLiteral(n, ns);
                return;
            }
            if (!needType) {
                System.Type t = o.GetType();
                if (t == typeof(Autodesk.AutoCAD.Customization.HeaderSection)) {
                }
                else
                    throw CreateUnknownTypeException(o);
            }
            
    WriteStartElement(n, ns, o);
            if (needType) WriteXsiType(@"Header", null);
            if (o.FileReferences != null) {
                Write_FileReferences(@"FileReferences", null, o.FileReferences, false, false);
            }
            Write6_CommonConfiguration(@"CommonConfiguration", null, o.CommonConfiguration, false, false);
    Write8_WorkspaceRoot(@"WorkspaceRoot", null, o.Workspaces, false, false);
            WriteEndElement(o);
        }

        private void Write_FileReferences(string n, string ns, Autodesk.AutoCAD.Customization.FileReferences  o, bool isNullable, bool needType) {
            if (o == null) {
                if (isNullable) WriteNullTagLiteral(n, ns);
                return;
            }
            if (!needType) {
                System.Type t = o.GetType();
                if (t == typeof(Autodesk.AutoCAD.Customization.FileReferences)) {
                }
                else
                    throw CreateUnknownTypeException(o);
            }
            
    WriteStartElement(n, ns, o);
            if (needType) WriteXsiType(@"FileReferences", null);
            if (o.ToolTipFileReferences != null) {
                Write_ToolTipFileReferences(@"ToolTipFileReferences", null, o.ToolTipFileReferences, false, false);
            }
            WriteEndElement(o);
        }

        private void Write_ToolTipFileReferences(string n, string ns, Autodesk.AutoCAD.Customization.ToolTipFileReferences  o, bool isNullable, bool needType) {
            if (o == null) {
                if (isNullable) WriteNullTagLiteral(n, ns);
                return;
            }
            if (!needType) {
                System.Type t = o.GetType();
                if (t == typeof(Autodesk.AutoCAD.Customization.ToolTipFileReferences)) {
                }
                else
                    throw CreateUnknownTypeException(o);
            }
            
    WriteStartElement(n, ns, o);
            if (needType) WriteXsiType(@"ToolTipFileReferences", null);
            if (o.ContentSources != null) {
                WriteToolTipDefaultContentSources(@"ContentSources", null, o.ContentSources, false, false);
            }
            WriteEndElement(o);
        }

        private void WriteToolTipDefaultContentSources(string n, string ns, Autodesk.AutoCAD.Customization.ToolTipDefaultContentSources  o, bool isNullable, bool needType) {
            if (o == null) {
                if (isNullable) WriteNullTagLiteral(n, ns);
                return;
            }
            if (!needType) {
                System.Type t = o.GetType();
                if (t == typeof(Autodesk.AutoCAD.Customization.ToolTipDefaultContentSources)) {
                }
                else
                    throw CreateUnknownTypeException(o);
            }
            
    WriteStartElement(n, ns, o);
            if (needType) WriteXsiType(@"ContentSources", null);
            
    foreach(string source in o.ContentSources) {
        WriteElementString(@"ContentSource", null, source);
    }
            WriteEndElement(o);
        }

        private void Write6_CommonConfiguration(string n, string ns, Autodesk.AutoCAD.Customization.CommonConfiguration  o, bool isNullable, bool needType) {
            if (o == null) {
                if (isNullable) WriteNullTagLiteral(n, ns);
                return;
            }
            if (!needType) {
                System.Type t = o.GetType();
                if (t == typeof(Autodesk.AutoCAD.Customization.CommonConfiguration)) {
                }
                else
                    throw CreateUnknownTypeException(o);
            }
            
    WriteStartElement(n, ns, o);
            if (needType) WriteXsiType(@"CommonConfiguration", null);
            Write7_CommonItems(@"CommonItems", null, o.CommonItems, false, false);
            WriteEndElement(o);
        }

        private void Write7_CommonItems(string n, string ns, Autodesk.AutoCAD.Customization.CommonItems  o, bool isNullable, bool needType) {
            if (o == null) {
                if (isNullable) WriteNullTagLiteral(n, ns);
                return;
            }
            if (!needType) {
                System.Type t = o.GetType();
                if (t == typeof(Autodesk.AutoCAD.Customization.CommonItems)) {
                }
                else
                    throw CreateUnknownTypeException(o);
            }
            
    WriteStartElement(n, ns, o);
            if (needType) WriteXsiType(@"CommonItems", null);
    Write3_Revision(@"Revision", null, o.CompatibilityRevision, false, false);
    Write3_Revision(@"ModifiedRev", null, o.Revision, false, false);
    PartialCuiFileCollection partialFiles = o.PartialMenuFiles;
    if (partialFiles != null) {
        for (int ia = 0; ia < partialFiles.Count; ia ++) {
            string partialFile = partialFiles[ia];
            string strFileName = System.IO.Path.GetFileName(partialFile);
            string strResult = null;
            if (CustomizationSection.HostServices != null)
                strResult = CustomizationSection.HostServices.FindFile(strFileName);
            
            if (strResult != null)
                partialFile = strFileName ;
            
            WriteElementString(@"PartialMenuFile", null, partialFile.ToLower());
        }
    }
            WriteEndElement(o);
        }

        private void Write8_WorkspaceRoot(string n, string ns, Autodesk.AutoCAD.Customization.WorkspaceCollection  o, bool isNullable, bool needType) {
            if (o == null) {
                if (isNullable) WriteNullTagLiteral(n, ns);
                return;
            }
            if (!needType) {
                System.Type t = o.GetType();
                if (t == typeof(Autodesk.AutoCAD.Customization.WorkspaceCollection)) {
                }
                else
                    throw CreateUnknownTypeException(o);
            }
            
    WriteStartElement(n, ns, o);
            if (needType) WriteXsiType(@"WorkspaceRoot", null);
            Write9_WorkspaceConfigRoot(@"WorkspaceConfigRoot", null, o.WorkspaceConfigurations, false, false);
    foreach(Autodesk.AutoCAD.Customization.Workspace workspace in o) {
        Write12_Workspace(@"Workspace", null, workspace, false, false);
    }
            WriteEndElement(o);
        }

        private void Write9_WorkspaceConfigRoot(string n, string ns, Autodesk.AutoCAD.Customization.WorkspaceConfigurationCollection  o, bool isNullable, bool needType) {
            if (o == null) {
                if (isNullable) WriteNullTagLiteral(n, ns);
                return;
            }
            if (!needType) {
                System.Type t = o.GetType();
                if (t == typeof(Autodesk.AutoCAD.Customization.WorkspaceConfigurationCollection)) {
                }
                else
                    throw CreateUnknownTypeException(o);
            }
            
    WriteStartElement(n, ns, o);
            if (needType) WriteXsiType(@"WorkspaceConfigRoot", null);
    System.Collections.ArrayList configs = o.WorkspaceConfigs;
    if (configs != null) {
        for (int ia = 0; ia < configs.Count; ia ++) {
            object config = configs[ia];
            Write10_WorkspaceConfig(@"WorkspaceConfig", null, ((Autodesk.AutoCAD.Customization.WorkspaceConfig)config), false, false);
               }
    }
            WriteEndElement(o);
        }

        private void Write10_WorkspaceConfig(string n, string ns, Autodesk.AutoCAD.Customization.WorkspaceConfig  o, bool isNullable, bool needType) {
            if (o == null) {
                if (isNullable) WriteNullTagLiteral(n, ns);
                return;
            }
            if (!needType) {
                System.Type t = o.GetType();
                if (t == typeof(Autodesk.AutoCAD.Customization.WorkspaceConfig)) {
                }
                else
                    throw CreateUnknownTypeException(o);
            }
            
    WriteStartElement(n, ns, o);
            if (needType) WriteXsiType(@"WorkspaceConfig", null);
            WriteAttribute(@"Display", @"", System.Xml.XmlConvert.ToString(o.Display));
            WriteAttribute(@"myWorkspace", @"", System.Xml.XmlConvert.ToString(o.myWorkspace));
            WriteAttribute(@"UID", @"", o.ElementID);
            Write3_Revision(@"Revision", null, o.CompatibilityRevision, false, false);
            Write3_Revision(@"ModifiedRev", null, o.Revision, false, false);
            Write11_XlateString(@"Name", null, o.SerializedName, false, false);
            WriteEndElement(o);
        }

        private void Write11_XlateString(string n, string ns, Autodesk.AutoCAD.Customization.XlateString  o, bool isNullable, bool needType) {
            if (o == null) {
                if (isNullable) WriteNullTagLiteral(n, ns);
                return;
            }
            if (!needType) {
                System.Type t = o.GetType();
                if (t == typeof(Autodesk.AutoCAD.Customization.XlateString)) {
                }
                else
                    throw CreateUnknownTypeException(o);
            }
            
    WriteStartElement(n, ns, o);
            if (needType) WriteXsiType(@"XlateString", null);
            WriteAttribute(@"xlate", @"", System.Xml.XmlConvert.ToString(o.xlate));
            WriteAttribute(@"UID", @"", o.UID);
    WriteValue(o.Text);
            WriteEndElement(o);
        }

        private void Write12_Workspace(string n, string ns, Autodesk.AutoCAD.Customization.Workspace  o, bool isNullable, bool needType) {
            if (o == null) {
                if (isNullable) WriteNullTagLiteral(n, ns);
                return;
            }
            if (!needType) {
                System.Type t = o.GetType();
                if (t == typeof(Autodesk.AutoCAD.Customization.Workspace)) {
                }
                else
                    throw CreateUnknownTypeException(o);
            }
            
    WriteStartElement(n, ns, o);
            if (needType) WriteXsiType(@"Workspace", null);
            WriteAttribute(@"StartOn", @"", Write65_ModelLayoutIgnoreToggle(o.StartOn));
            WriteAttribute(@"ScrollBars", @"", Write22_OnOffIgnoreToggle(o.ScrollBars));
            WriteAttribute(@"ScreenMenus", @"", Write22_OnOffIgnoreToggle(o.ScreenMenus));
            WriteAttribute(@"StatusBar", @"", Write_ApplicationAndDrawingStatusBarsToggle(o.StatusBar));
            WriteAttribute(@"MenuBar", @"", Write_MenuBarToggle(o.MenuBar));
            WriteAttribute(@"LayoutModelTabs", @"", Write22_OnOffIgnoreToggle(o.LayoutModelTabs));
    if (o.SerializedDefaultWorkspace) {
            WriteAttribute(@"DefaultWorkspace", @"", System.Xml.XmlConvert.ToString(o.SerializedDefaultWorkspace));
    }
            WriteAttribute(@"UID", @"", o.ElementID);
            WriteAttribute(@"Script", @"", o.Script);
            Write3_Revision(@"Revision", null, o.CompatibilityRevision, false, false);
            Write3_Revision(@"ModifiedRev", null, o.Revision, false, false);
            Write11_XlateString(@"Name", null, o.SerializedName, false, false);
            Write11_XlateString(@"Description", null, o.SerializedDescription, false, false);
            Write13_WSPopRoot(@"WSPopRoot", null, o.WorkspacePopMenus, false, false);
            Write15_WSToolbarRoot(@"WSToolbarRoot", null, o.WorkspaceToolbars, false, false);
    Write18_WSESWRoot(@"WSESWRoot", null, o.DockableWindows, false, false);
    Write_WSPanelRoot(@"WSPanelRoot", null, o.WorkspacePanels, false, false);
            WriteEndElement(o);
        }

        private void Write13_WSPopRoot(string n, string ns, Autodesk.AutoCAD.Customization.WorkspacePopMenuCollection  o, bool isNullable, bool needType) {
            if (o == null) {
                if (isNullable) WriteNullTagLiteral(n, ns);
                return;
            }
            if (!needType) {
                System.Type t = o.GetType();
                if (t == typeof(Autodesk.AutoCAD.Customization.WorkspacePopMenuCollection)) {
                }
                else
                    throw CreateUnknownTypeException(o);
            }
            
    WriteStartElement(n, ns, o);
            if (needType) WriteXsiType(@"WSPopRoot", null);
    foreach(Autodesk.AutoCAD.Customization.WorkspacePopMenu popMenu in o) {
        Write14_WSPop(@"WSPop", null, popMenu, false, false);
    }
            WriteEndElement(o);
        }

        private void Write14_WSPop(string n, string ns, Autodesk.AutoCAD.Customization.WorkspacePopMenu  o, bool isNullable, bool needType) {
            if (o == null) {
                if (isNullable) WriteNullTagLiteral(n, ns);
                return;
            }
            if (!needType) {
                System.Type t = o.GetType();
                if (t == typeof(Autodesk.AutoCAD.Customization.WorkspacePopMenu)) {
                }
                else
                    throw CreateUnknownTypeException(o);
            }
            
    WriteStartElement(n, ns, o);
            if (needType) WriteXsiType(@"WSPop", null);
            WriteAttribute(@"MenuGroup", @"", o.MenuGroup);
            WriteAttribute(@"pUID", @"", o.PopMenuID);
            WriteAttribute(@"RevisionLabel", @"", o.RevisionLabel);
            WriteAttribute(@"Display", @"", System.Xml.XmlConvert.ToString(o.Display));
            WriteAttribute(@"UID", @"", o.ElementID);
            Write3_Revision(@"Revision", null, o.CompatibilityRevision, false, false);
            Write3_Revision(@"ModifiedRev", null, o.Revision, false, false);
            WriteEndElement(o);
        }

        private void Write15_WSToolbarRoot(string n, string ns, Autodesk.AutoCAD.Customization.WorkspaceToolbarCollection  o, bool isNullable, bool needType) {
            if (o == null) {
                if (isNullable) WriteNullTagLiteral(n, ns);
                return;
            }
            if (!needType) {
                System.Type t = o.GetType();
                if (t == typeof(Autodesk.AutoCAD.Customization.WorkspaceToolbarCollection)) {
                }
                else
                    throw CreateUnknownTypeException(o);
            }
            
    WriteStartElement(n, ns, o);
            if (needType) WriteXsiType(@"WSToolbarRoot", null);
    foreach(Autodesk.AutoCAD.Customization.WorkspaceToolbar toolbar in o) {
        Write16_WSToolbar(@"WSToolbar", null, toolbar, false, false);
    }
            WriteEndElement(o);
        }

        private void Write16_WSToolbar(string n, string ns, Autodesk.AutoCAD.Customization.WorkspaceToolbar  o, bool isNullable, bool needType) {
            if (o == null) {
                if (isNullable) WriteNullTagLiteral(n, ns);
                return;
            }
            if (!needType) {
                System.Type t = o.GetType();
                if (t == typeof(Autodesk.AutoCAD.Customization.WorkspaceToolbar)) {
                }
                else
                    throw CreateUnknownTypeException(o);
            }
            
    WriteStartElement(n, ns, o);
            if (needType) WriteXsiType(@"WSToolbar", null);
            WriteAttribute(@"MenuGroup", @"", o.MenuGroup);
            WriteAttribute(@"pUID", @"", o.ToolbarId);
            WriteAttribute(@"RevisionLabel", @"", o.RevisionLabel);
            WriteAttribute(@"Display", @"", System.Xml.XmlConvert.ToString(o.Display));
            WriteAttribute(@"ToolbarOrient", @"", Write17_ToolbarOrient(o.ToolbarOrient));
            WriteAttribute(@"xval", @"", System.Xml.XmlConvert.ToString(o.XCoordinate));
            WriteAttribute(@"yval", @"", System.Xml.XmlConvert.ToString(o.YCoordinate));
            WriteAttribute(@"rows", @"", System.Xml.XmlConvert.ToString(o.Rows));
            WriteAttribute(@"dockrow", @"", System.Xml.XmlConvert.ToString(o.DockRow));
            WriteAttribute(@"dockcolumn", @"", System.Xml.XmlConvert.ToString(o.DockColumn));
            WriteAttribute(@"UID", @"", o.ElementID);
            Write3_Revision(@"Revision", null, o.CompatibilityRevision, false, false);
            Write3_Revision(@"ModifiedRev", null, o.Revision, false, false);
            WriteEndElement(o);
        }

        private string Write17_ToolbarOrient(Autodesk.AutoCAD.Customization.ToolbarOrient  v) {
            string s;
            switch (v) {
                case Autodesk.AutoCAD.Customization.ToolbarOrient.floating: s = @"floating"; break;
                case Autodesk.AutoCAD.Customization.ToolbarOrient.top: s = @"top"; break;
                case Autodesk.AutoCAD.Customization.ToolbarOrient.bottom: s = @"bottom"; break;
                case Autodesk.AutoCAD.Customization.ToolbarOrient.left: s = @"left"; break;
                case Autodesk.AutoCAD.Customization.ToolbarOrient.right: s = @"right"; break;
                default: s = ((long)v).ToString(); break;
            }
            return s;
        }
        private string Write17_ESWOrient1(Autodesk.AutoCAD.Customization.DockableWindowOrient v) {
            string s = null;
            switch (v) {
                case Autodesk.AutoCAD.Customization.DockableWindowOrient.floating: s = @"floating"; break;
                case Autodesk.AutoCAD.Customization.DockableWindowOrient.top: s = @"top"; break;
                case Autodesk.AutoCAD.Customization.DockableWindowOrient.bottom: s = @"bottom"; break;
                case Autodesk.AutoCAD.Customization.DockableWindowOrient.left: s = @"left"; break;
                case Autodesk.AutoCAD.Customization.DockableWindowOrient.right: s = @"right"; break;
                case Autodesk.AutoCAD.Customization.DockableWindowOrient.ignore: s = @"ignore"; break;
                default: s = ((long)v).ToString(); break;
            }
            return s;
        }

        private void Write18_WSESWRoot(string n, string ns, Autodesk.AutoCAD.Customization.WorkspaceDockableWindowCollection  o, bool isNullable, bool needType) {
            if (o == null) {
                if (isNullable) WriteNullTagLiteral(n, ns);
                return;
            }
            if (!needType) {
                System.Type t = o.GetType();
                if (t == typeof(Autodesk.AutoCAD.Customization.WorkspaceDockableWindowCollection)) {
                }
                else
                    throw CreateUnknownTypeException(o);
            }
            
    WriteStartElement(n, ns, o);
            if (needType) WriteXsiType(@"WSESWRoot", null);
            WriteAttribute(@"Name", @"", o.Name);
    foreach(Autodesk.AutoCAD.Customization.WorkspaceDockableWindow window in o) {
        Write19_WSESW(@"WSESW", null, window, false, false);
    }
            WriteEndElement(o);
        }

        private void Write19_WSESW(string n, string ns, Autodesk.AutoCAD.Customization.WorkspaceDockableWindow  o, bool isNullable, bool needType) {
            if (o == null) {
                if (isNullable) WriteNullTagLiteral(n, ns);
                return;
            }
            if (!needType) {
                System.Type t = o.GetType();
                if (t == typeof(Autodesk.AutoCAD.Customization.WorkspaceDockableWindow)) {
                }
                else
                    throw CreateUnknownTypeException(o);
            }
            
    WriteStartElement(n, ns, o);
            if (needType) WriteXsiType(@"WSESW", null);
            WriteAttribute(@"Display", @"", Write21_YesNoIgnoreToggle(o.Display));
            WriteAttribute(@"DockFloat", @"", Write20_DockedFloatingIgnoreToggle(o.DockFloat));
            WriteAttribute(@"Orientation", @"", Write17_ESWOrient1(o.Orientation));
            WriteAttribute(@"AllowDock", @"", Write21_YesNoIgnoreToggle(o.AllowDock));
            WriteAttribute(@"AutoHide", @"", Write22_OnOffIgnoreToggle(o.AutoHide));
            WriteAttribute(@"UseTransparency", @"", Write21_YesNoIgnoreToggle(o.UseTransparency));
    if (o.TransparencyAmount != 0) {
            WriteAttribute(@"TransparencyAmount", @"", System.Xml.XmlConvert.ToString(o.TransparencyAmount));
    }
            WriteAttribute(@"xval", @"", System.Xml.XmlConvert.ToString(o.XCoordinate));
            WriteAttribute(@"yval", @"", System.Xml.XmlConvert.ToString(o.YCoordinate));
            WriteAttribute(@"Height", @"", System.Xml.XmlConvert.ToString(o.Height));
            WriteAttribute(@"Width", @"", System.Xml.XmlConvert.ToString(o.Width));
            WriteAttribute(@"dockxval", @"", System.Xml.XmlConvert.ToString(o.DockColumn));
            WriteAttribute(@"dockyval", @"", System.Xml.XmlConvert.ToString(o.DockRow));
            WriteAttribute(@"dockwidth", @"", System.Xml.XmlConvert.ToString(o.DockWidth));
            WriteAttribute(@"dockheight", @"", System.Xml.XmlConvert.ToString(o.DockHeight));
            WriteAttribute(@"DefaultGroup", @"", o.DefaultGroup);
            WriteAttribute(@"ClassName", @"", o.ClassName);
            WriteAttribute(@"CommandName", @"", o.CommandName);
            WriteAttribute(@"CommandPosition", @"", System.Xml.XmlConvert.ToString((double)o.CommandPosition));
            WriteAttribute(@"UID", @"", o.ElementID);
            Write3_Revision(@"Revision", null, o.CompatibilityRevision, false, false);
            Write3_Revision(@"ModifiedRev", null, o.Revision, false, false);
            Write11_XlateString(@"Name", null, o.SerializedName, false, false);
            WriteEndElement(o);
        }

        private void Write_WSPanelRoot(string n, string ns, Autodesk.AutoCAD.Customization.WorkspacePanelCollection  o, bool isNullable, bool needType) {
            if (o == null) {
                if (isNullable) WriteNullTagLiteral(n, ns);
                return;
            }
            if (!needType) {
                System.Type t = o.GetType();
                if (t == typeof(Autodesk.AutoCAD.Customization.WorkspacePanelCollection)) {
                }
                else
                    throw CreateUnknownTypeException(o);
            }
            
    WriteStartElement(n, ns, o);
            if (needType) WriteXsiType(@"WSPanelRoot", null);
    foreach(Autodesk.AutoCAD.Customization.WorkspacePanel panel in o) {
        Write_WSPanel(@"WSPanel", null, panel, false, false);
    }
            WriteEndElement(o);
        }

        private void Write_WSPanel(string n, string ns, Autodesk.AutoCAD.Customization.WorkspacePanel  o, bool isNullable, bool needType) {
            if (o == null) {
                if (isNullable) WriteNullTagLiteral(n, ns);
                return;
            }
            if (!needType) {
                System.Type t = o.GetType();
                if (t == typeof(Autodesk.AutoCAD.Customization.WorkspacePanel)) {
                }
                else
                    throw CreateUnknownTypeException(o);
            }
            
    WriteStartElement(n, ns, o);
            if (needType) WriteXsiType(@"WSPanel", null);
            WriteAttribute(@"MenuGroup", @"", o.MenuGroup);
            WriteAttribute(@"pUID", @"", o.PanelID);
            WriteAttribute(@"UID", @"", o.ElementID);
            Write3_Revision(@"Revision", null, o.CompatibilityRevision, false, false);
            Write3_Revision(@"ModifiedRev", null, o.Revision, false, false);
            WriteEndElement(o);
        }

        private string Write20_DockedFloatingIgnoreToggle(Autodesk.AutoCAD.Customization.DockedFloatingIgnoreToggle  v) {
            string s ;
            switch (v) {
                case Autodesk.AutoCAD.Customization.DockedFloatingIgnoreToggle.docked: s = @"docked"; break;
                case Autodesk.AutoCAD.Customization.DockedFloatingIgnoreToggle.floating: s = @"floating"; break;
                case Autodesk.AutoCAD.Customization.DockedFloatingIgnoreToggle.ignore: s = @"ignore"; break;
                default: s = ((long)v).ToString(); break;
            }
            return s;
        }

        private string Write21_YesNoIgnoreToggle(Autodesk.AutoCAD.Customization.YesNoIgnoreToggle  v) {
            string s;
            switch (v) {
                case Autodesk.AutoCAD.Customization.YesNoIgnoreToggle.yes: s = @"yes"; break;
                case Autodesk.AutoCAD.Customization.YesNoIgnoreToggle.no: s = @"no"; break;
                case Autodesk.AutoCAD.Customization.YesNoIgnoreToggle.ignore: s = @"ignore"; break;
                default: s = ((long)v).ToString(); break;
            }
            return s;
        }

        private string Write22_OnOffIgnoreToggle(Autodesk.AutoCAD.Customization.OnOffIgnoreToggle  v) {
            string s ;
            switch (v) {
                case Autodesk.AutoCAD.Customization.OnOffIgnoreToggle.on: s = @"on"; break;
                case Autodesk.AutoCAD.Customization.OnOffIgnoreToggle.off: s = @"off"; break;
                case Autodesk.AutoCAD.Customization.OnOffIgnoreToggle.ignore: s = @"ignore"; break;
                default: s = ((long)v).ToString(); break;
            }
            return s;
        }

        private string Write_ApplicationAndDrawingStatusBarsToggle(Autodesk.AutoCAD.Customization.ApplicationAndDrawingStatusBarsToggle  v) {
            string s;
            switch (v) {
                case Autodesk.AutoCAD.Customization.ApplicationAndDrawingStatusBarsToggle.AllOff: s = @"AllOff"; break;
                case Autodesk.AutoCAD.Customization.ApplicationAndDrawingStatusBarsToggle.ApplicationOnly: s = @"ApplicationOnly"; break;
                case Autodesk.AutoCAD.Customization.ApplicationAndDrawingStatusBarsToggle.AllOn: s = @"AllOn"; break;
                case Autodesk.AutoCAD.Customization.ApplicationAndDrawingStatusBarsToggle.DrawingStatusBarOnly: s = @"DrawingStatusBarOnly"; break;
                default: s = ((long)v).ToString(); break;
            }
            return s;
        }

        private string Write_MenuBarToggle(Autodesk.AutoCAD.Customization.MenuBarToggle  v) {
            string s;
            switch (v) {
                case Autodesk.AutoCAD.Customization.MenuBarToggle.on: s = @"on"; break;
                case Autodesk.AutoCAD.Customization.MenuBarToggle.off: s = @"off"; break;
                default: s = ((long)v).ToString(); break;
            }
            return s;
        }

        private void Write23_MenuGroup(string n, string ns, Autodesk.AutoCAD.Customization.MenuGroup  o, bool isNullable, bool needType) {
            if (o == null) {
                if (isNullable) WriteNullTagLiteral(n, ns);
                return;
            }
            if (!needType) {
                System.Type t = o.GetType();
                if (t == typeof(Autodesk.AutoCAD.Customization.MenuGroup)) {
                }
                else
                    throw CreateUnknownTypeException(o);
            }
            
    WriteStartElement(n, ns, o);
            if (needType) WriteXsiType(@"MenuGroup", null);
            WriteAttribute(@"Name", @"", o.Name);
            if (o.DisplayName != null) {
            WriteAttribute(@"DisplayName", @"", o.DisplayName);
            }
    MacroGroupCollection macroGroups = o.MacroGroups;
    if (macroGroups != null) {
        for (int ia = 0; ia < macroGroups.Count; ia ++) {
            Autodesk.AutoCAD.Customization.MacroGroup macroGroup = macroGroups[ia];
            Write24_MacroGroup(@"MacroGroup", null, macroGroup, false, false);
               }
    }
    Write29_MenuRoot(@"MenuRoot", null, o, false, false);
            WriteEndElement(o);
        }

        private void Write24_MacroGroup(string n, string ns, Autodesk.AutoCAD.Customization.MacroGroup  o, bool isNullable, bool needType) {
            if (o == null) {
                if (isNullable) WriteNullTagLiteral(n, ns);
                return;
            }
            if (!needType) {
                System.Type t = o.GetType();
                if (t == typeof(Autodesk.AutoCAD.Customization.MacroGroup)) {
                }
                else
                    throw CreateUnknownTypeException(o);
            }
            
    WriteStartElement(n, ns, o);
            if (needType) WriteXsiType(@"MacroGroup", null);
            WriteAttribute(@"Name", @"", o.Name);
            WriteAttribute(@"Citizen", @"", o.Citizen);
    MenuMacroCollection menuMacros = o.MenuMacros;
    if (menuMacros != null) {
        for (int ia = 0; ia < menuMacros.Count; ia ++) {
            Autodesk.AutoCAD.Customization.MenuMacro menuMacro = menuMacros[ia];
            Write25_MenuMacro(@"MenuMacro", null, menuMacro, false, false);
               }
    }
            WriteEndElement(o);
        }

        private void Write25_MenuMacro(string n, string ns, Autodesk.AutoCAD.Customization.MenuMacro  o, bool isNullable, bool needType) {
            if (o == null) {
                if (isNullable) WriteNullTagLiteral(n, ns);
                return;
            }
            if (!needType) {
                System.Type t = o.GetType();
                if (t == typeof(Autodesk.AutoCAD.Customization.MenuMacro)) {
                }
                else
                    throw CreateUnknownTypeException(o);
            }
            
    WriteStartElement(n, ns, o);
            if (needType) WriteXsiType(@"MenuMacro", null);
            WriteAttribute(@"UID", @"", o.ElementID);
            Write3_Revision(@"Revision", null, o.CompatibilityRevision, false, false);
            Write3_Revision(@"ModifiedRev", null, o.Revision, false, false);
    MacroCollection macros = o.Macros;
    if (macros != null) {
        for (int ia = 0; ia < macros.Count; ia ++) {
            Autodesk.AutoCAD.Customization.Macro macro = macros[ia];
            Write26_Macro(@"Macro", null, macro, false, false);
               }
    }
            WriteEndElement(o);
        }

        private void Write26_Macro(string n, string ns, Autodesk.AutoCAD.Customization.Macro  o, bool isNullable, bool needType) {
            if (o == null) {
                if (isNullable) WriteNullTagLiteral(n, ns);
                return;
            }
            if (!needType) {
                System.Type t = o.GetType();
                if (t == typeof(Autodesk.AutoCAD.Customization.Macro)) {
                }
                else
                    throw CreateUnknownTypeException(o);
            }
            
    WriteStartElement(n, ns, o);
            if (needType) WriteXsiType(@"Macro", null);
            WriteAttribute(@"type", @"", Write28_MacroType(o.type));
            Write3_Revision(@"Revision", null, o.CompatibilityRevision, false, false);
            Write3_Revision(@"ModifiedRev", null, o.Revision, false, false);
    System.Collections.Specialized.StringCollection tags = o.Tags;
    if (tags != null) {
        for (int ia = 0; ia < tags.Count; ia ++) {
            string tag = tags[ia];
            WriteElementString(@"Tags", null, tag);
               }
    }
            Write11_XlateString(@"Name", null, o.SerializedName, false, false);
            WriteElementString(@"Command", null, o.Command);
            Write11_XlateString(@"HelpString", null, o.SerializedHelpString, false, false);

            WriteImage("SmallImage", null, o.SmallImage, false, false);
            WriteImage("LargeImage", null, o.LargeImage, false, false);

            Write11_XlateString(@"CLICommand", null, o.SerializedCLICommand, false, false);
            Write_ToolTip(@"ToolTip", null, o.ToolTip, false, false);
            WriteEndElement(o);
        }

        private void WriteImage(string n, string ns, string imageName, bool isNullable, bool needType) {
            if (imageName == null) {
                if (isNullable) WriteNullTagLiteral(n, ns);
                return;
            }
            WriteStartElement(n, ns);
            if (needType) WriteXsiType(@"Image", null);
            WriteAttribute(@"Name", @"", imageName);
            WriteEndElement();
        }

        private void Write_ToolTip(string n, string ns, Autodesk.AutoCAD.Customization.ToolTip  tooltip, bool isNullable, bool needType) {
            if (tooltip == null) {
                if (isNullable) WriteNullTagLiteral(n, ns);
                return;
            }
            if (!needType) {
                System.Type t = tooltip.GetType();
                if (t == typeof(Autodesk.AutoCAD.Customization.ToolTip)) {
                }
                else
                    throw CreateUnknownTypeException(tooltip);
            }

            if (!tooltip.HasContent) {
                return; // don't even bother. Will also omit rest of tt if nothing in here
            }
            
    WriteStartElement(n, ns, tooltip);
            if (needType) WriteXsiType(@"ToolTip", null);
            if (tooltip.HasCommandName) {
                WriteAttribute(@"CommandName", @"", tooltip.CommandName);
            }
            if (tooltip.HasEnableHelp) {
                WriteAttribute(@"EnableHelp", @"", System.Xml.XmlConvert.ToString(tooltip.EnableHelp));
            }
            if (tooltip.HasHelpSource) {
                WriteAttribute(@"HelpSource", @"", tooltip.HelpSource);
            }
            if (tooltip.HasHelpTopic) {
                WriteAttribute(@"HelpTopic", @"", tooltip.HelpTopic);
            }
            if (tooltip.HasBasicContent) {
                Write11_XlateString("BasicContent", "", tooltip.SerializedBasicContent, false, false);
            }
            Write_ExtendedContent("ExtendedContent", "", tooltip.ExtendedContent, false, false);
            WriteEndElement(tooltip);
        }

        private void Write_ExtendedContent(string n, string ns, Autodesk.AutoCAD.Customization.ToolTipContent  o, bool isNullable, bool needType) {
            if (o == null) {
                if (isNullable) WriteNullTagLiteral(n, ns);
                return;
            }
            if (!needType) {
                System.Type t = o.GetType();
                if (t == typeof(Autodesk.AutoCAD.Customization.ToolTipContent)) {
                }
                else
                    throw CreateUnknownTypeException(o);
            }
            
    WriteStartElement(n, ns);
            if (needType) WriteXsiType(@"ExtendedContent", null);
            WriteAttribute(@"UriSource", @"", o.UriSource);
            WriteAttribute(@"SourceKey", @"", o.SourceKey);         
            WriteEndElement();
        }

        private string Write28_MacroType(Autodesk.AutoCAD.Customization.MacroType  v) {
            string s;
            switch (v) {
                case Autodesk.AutoCAD.Customization.MacroType.Any: s = @"Any"; break;
                case Autodesk.AutoCAD.Customization.MacroType.File: s = @"File"; break;
                case Autodesk.AutoCAD.Customization.MacroType.Edit: s = @"Edit"; break;
                case Autodesk.AutoCAD.Customization.MacroType.View: s = @"View"; break;
                case Autodesk.AutoCAD.Customization.MacroType.Insert: s = @"Insert"; break;
                case Autodesk.AutoCAD.Customization.MacroType.Format: s = @"Format"; break;
                case Autodesk.AutoCAD.Customization.MacroType.Tools: s = @"Tools"; break;
                case Autodesk.AutoCAD.Customization.MacroType.Draw: s = @"Draw"; break;
                case Autodesk.AutoCAD.Customization.MacroType.Dimension: s = @"Dimension"; break;
                case Autodesk.AutoCAD.Customization.MacroType.Modify: s = @"Modify"; break;
                case Autodesk.AutoCAD.Customization.MacroType.Window: s = @"Window"; break;
                case Autodesk.AutoCAD.Customization.MacroType.Help: s = @"Help"; break;
                case Autodesk.AutoCAD.Customization.MacroType.Overrides: s = @"Overrides"; break;
                case Autodesk.AutoCAD.Customization.MacroType.Legacy: s = @"Legacy"; break;
                default: s = ((long)v).ToString(); break;
            }
            return s;
        }

        private void Write29_MenuRoot(string n, string ns, Autodesk.AutoCAD.Customization.MenuGroup  o, bool isNullable, bool needType) {
            if (o == null) {
                if (isNullable) WriteNullTagLiteral(n, ns);
                return;
            }
            if (!needType) {
                System.Type t = o.GetType();
                if (t == typeof(Autodesk.AutoCAD.Customization.MenuGroup)) {
                }
                else
                    throw CreateUnknownTypeException(o);
            }
            
    WriteStartElement(n, ns);
            if (needType) WriteXsiType(@"MenuRoot", null);
    Write30_AcceleratorRoot(@"AcceleratorRoot", null, o.Accelerators, false, false);
    Write37_OverrideRoot(@"OverrideRoot", null, o.TemporaryOverrides, false, false);
    Write41_ButtonRoot(@"MouseButtonRoot", null, o.MouseButtons, false, false);
    Write41_ButtonRoot(@"DigitizerButtonRoot", null, o.DigitizerButtons, false, false);
    Write44_PopMenuRoot(@"PopMenuRoot", null, o.PopMenus, false, false);
    Write48_ToolbarRoot(@"ToolbarRoot", null, o.Toolbars, false, false);
    Write55_ScreenMenuRoot(@"ScreenMenuRoot", null, o.ScreenMenus, false, false);
    Write58_ImageMenuRoot(@"ImageMenuRoot", null, o.ImageMenus, false, false);
    Write61_TabletMenuRoot(@"TabletMenuRoot", null, o.TabletMenus, false, false);
    Write_DoubleClickRoot(@"DoubleClickRoot", null, o.DoubleClickActions, false, false);
    Write_ToolPanelRoot(@"ToolPanelRoot", null, o.ToolPanels, false, false);
    Write_PanelSetRoot(@"PanelSetRoot", null, o.PanelSets, false, false);
    Write_QuickPropertiesRoot(@"QuickPropertiesRoot", null, o.ObjectTypes, false, false);
    Write_QuickPropertiesRoot(@"RolloverTooltipRoot", null, o.RolloverTooltipObjectTypes, false, false);

    Write_Ribbon(o);

    if (o.LspFiles != null) {
        foreach(string lspFile in o.LspFiles) {
            WriteElementString(@"LSPFile", null, lspFile);
        }
    }
            WriteEndElement();
        }

        private void Write30_AcceleratorRoot(string n, string ns, Autodesk.AutoCAD.Customization.AcceleratorCollection  o, bool isNullable, bool needType) {
            if (o == null) {
                if (isNullable) WriteNullTagLiteral(n, ns);
                return;
            }
            if (!needType) {
                System.Type t = o.GetType();
                if (t == typeof(Autodesk.AutoCAD.Customization.AcceleratorCollection)) {
                }
                else
                    throw CreateUnknownTypeException(o);
            }
            
    WriteStartElement(n, ns, o);
            if (needType) WriteXsiType(@"AcceleratorRoot", null);
    if (o != null) {
        foreach(Autodesk.AutoCAD.Customization.MenuAccelerator accelerator in o) {
            Write31_MenuAccelerator(@"MenuAccelerator", null, accelerator, false, false);
                        }
    }
            WriteEndElement(o);
        }

        private void Write31_MenuAccelerator(string n, string ns, Autodesk.AutoCAD.Customization.MenuAccelerator  o, bool isNullable, bool needType) {
            if (o == null) {
                if (isNullable) WriteNullTagLiteral(n, ns);
                return;
            }
            if (!needType) {
                System.Type t = o.GetType();
                if (t == typeof(Autodesk.AutoCAD.Customization.MenuAccelerator)) {
                }
                else
                    throw CreateUnknownTypeException(o);
            }
            
    WriteStartElement(n, ns, o);
            if (needType) WriteXsiType(@"MenuAccelerator", null);
            WriteAttribute(@"UID", @"", o.ElementID);
            Write3_Revision(@"Revision", null, o.CompatibilityRevision, false, false);
            Write3_Revision(@"ModifiedRev", null, o.Revision, false, false);
    Write32_Accelerator(@"Accelerator", null, o, false, false);
            WriteEndElement(o);
        }

        private void Write32_Accelerator(string n, string ns, Autodesk.AutoCAD.Customization.MenuAccelerator  o, bool isNullable, bool needType) {
            if (o == null) {
                if (isNullable) WriteNullTagLiteral(n, ns);
                return;
            }
            if (!needType) {
                System.Type t = o.GetType();
                if (t == typeof(Autodesk.AutoCAD.Customization.MenuAccelerator)) {
                }
                else
                    throw CreateUnknownTypeException(o);
            }
            
    WriteStartElement(n, ns);
            if (needType) WriteXsiType(@"Accelerator", null);
            Write33_AccelKeyCombo(@"KeyCombo", null, o.KeyCombo, false, false);
    WriteMacroID(o.MacroID);
            WriteEndElement();
        }

        private void Write33_AccelKeyCombo(string n, string ns, Autodesk.AutoCAD.Customization.AcceleratorKeyCombo  o, bool isNullable, bool needType) {
            if (o == null) {
                if (isNullable) WriteNullTagLiteral(n, ns);
                return;
            }
            if (!needType) {
                System.Type t = o.GetType();
                if (t == typeof(Autodesk.AutoCAD.Customization.AcceleratorKeyCombo)) {
                }
                else
                    throw CreateUnknownTypeException(o);
            }
            
    WriteStartElement(n, ns, o);
            if (needType) WriteXsiType(@"AccelKeyCombo", null);
            WriteAttribute(@"accKeys", @"", Write34_AccelKeys(o.ModifierKey));
            WriteAttribute(@"AccelChar", @"", o.AcceleratorCharacter);
            WriteAttribute(@"VirtualChar", @"", o.VirtualCharacter);
            WriteAttribute(@"bUseVirtual", @"", System.Xml.XmlConvert.ToString(o.bUseVirtual));
            WriteEndElement(o);
        }

        private string Write34_AccelKeys(Autodesk.AutoCAD.Customization.AcceleratorKey  v) {
            string s ;
            switch (v) {
                case Autodesk.AutoCAD.Customization.AcceleratorKey.NONE: s = @"NONE"; break;
                case Autodesk.AutoCAD.Customization.AcceleratorKey.SHIFT: s = @"SHIFT"; break;
                case Autodesk.AutoCAD.Customization.AcceleratorKey.CTRL: s = @"CTRL"; break;
                case Autodesk.AutoCAD.Customization.AcceleratorKey.ALT: s = @"ALT"; break;
                case Autodesk.AutoCAD.Customization.AcceleratorKey.SHIFTCTRL: s = @"SHIFT+CTRL"; break;
                case Autodesk.AutoCAD.Customization.AcceleratorKey.SHIFTALT: s = @"SHIFT+ALT"; break;
                case Autodesk.AutoCAD.Customization.AcceleratorKey.CTRLALT: s = @"CTRL+ALT"; break;
                case Autodesk.AutoCAD.Customization.AcceleratorKey.SHIFTCTRLALT: s = @"SHIFT+CTRL+ALT"; break;
                default: s = ((long)v).ToString(); break;
            }
            return s;
        }

        private void WriteMacroID(string macroID) {
            if (!Util.IsEmpty(macroID)) {

                // <Accelerator>
                // <MenuItem>
                // <MacroRef MenuMacroID='FE36FE9DAB586E8C' />
                // </MenuItem>
                // </Accelerator>

                WriteStartElement("MenuItem");
                WriteStartElement("MacroRef");
                WriteAttribute("MenuMacroID", "", macroID);
                WriteEndElement();
                WriteEndElement();
            }
        }

        private void Write37_OverrideRoot(string n, string ns, Autodesk.AutoCAD.Customization.TemporaryOverrideCollection  o, bool isNullable, bool needType) {
            if (o == null) {
                if (isNullable) WriteNullTagLiteral(n, ns);
                return;
            }
            if (!needType) {
                System.Type t = o.GetType();
                if (t == typeof(Autodesk.AutoCAD.Customization.TemporaryOverrideCollection)) {
                }
                else
                    throw CreateUnknownTypeException(o);
            }
            
    WriteStartElement(n, ns, o);
            if (needType) WriteXsiType(@"OverrideRoot", null);
    if (o != null) {
        foreach(Autodesk.AutoCAD.Customization.TemporaryOverride tempOverride in o) {
            Write38_Override(@"Override", null, tempOverride, false, false);
                        }
    }
            WriteEndElement(o);
        }

        private void Write38_Override(string n, string ns, Autodesk.AutoCAD.Customization.TemporaryOverride  o, bool isNullable, bool needType) {
            if (o == null) {
                if (isNullable) WriteNullTagLiteral(n, ns);
                return;
            }
            if (!needType) {
                System.Type t = o.GetType();
                if (t == typeof(Autodesk.AutoCAD.Customization.TemporaryOverride)) {
                }
                else
                    throw CreateUnknownTypeException(o);
            }
            
    WriteStartElement(n, ns, o);
            if (needType) WriteXsiType(@"Override", null);
            WriteAttribute(@"UID", @"", o.ElementID);
            Write3_Revision(@"Revision", null, o.CompatibilityRevision, false, false);
            Write3_Revision(@"ModifiedRev", null, o.Revision, false, false);
            Write39_OverrideKey(@"Key", null, o.Key, false, false);
            Write11_XlateString(@"Name", null, o.SerializedName, false, false);
            Write11_XlateString(@"Description", null, o.SerializedDescription, false, false);
            Write40_OverrideItem(@"OverrideItem", null, o.DownOverride, false, false);
            Write40_OverrideItem(@"OverrideItem", null, o.UpOverride, false, false);
            WriteEndElement(o);
        }

        private void Write39_OverrideKey(string n, string ns, Autodesk.AutoCAD.Customization.OverrideKey  o, bool isNullable, bool needType) {
            if (o == null) {
                if (isNullable) WriteNullTagLiteral(n, ns);
                return;
            }
            if (!needType) {
                System.Type t = o.GetType();
                if (t == typeof(Autodesk.AutoCAD.Customization.OverrideKey)) {
                }
                else
                    throw CreateUnknownTypeException(o);
            }
            
    WriteStartElement(n, ns, o);
            if (needType) WriteXsiType(@"OverrideKey", null);
            WriteAttribute(@"Code", @"", o.Code);
            WriteEndElement(o);
        }

        private void Write40_OverrideItem(string n, string ns, Autodesk.AutoCAD.Customization.OverrideItem  o, bool isNullable, bool needType) {
            if (o == null) {
                if (isNullable) WriteNullTagLiteral(n, ns);
                return;
            }
            if (!needType) {
                System.Type t = o.GetType();
                if (t == typeof(Autodesk.AutoCAD.Customization.OverrideItem)) {
                }
                else
                    throw CreateUnknownTypeException(o);
            }
            
    WriteStartElement(n, ns, o);
            if (needType) WriteXsiType(@"OverrideItem", null);
            WriteAttribute(@"KeyState", @"", o.SerializedKeyState);
    WriteMacroID(o.MacroID);
            WriteEndElement(o);
        }

        private void Write41_ButtonRoot(string n, string ns, Autodesk.AutoCAD.Customization.ButtonGroupCollection  o, bool isNullable, bool needType) {
            if (o == null) {
                if (isNullable) WriteNullTagLiteral(n, ns);
                return;
            }
            if (!needType) {
                System.Type t = o.GetType();
                if (t.IsSubclassOf(typeof(Autodesk.AutoCAD.Customization.ButtonGroupCollection))) {
                }
                else
                    throw CreateUnknownTypeException(o);
            }
            
    WriteStartElement(n, ns, o);
            if (needType) WriteXsiType(@"ButtonRoot", null);
    if (o != null) {
        foreach(Autodesk.AutoCAD.Customization.ButtonGroup buttonGroup in o) {
            Write42_ButtonGroup(@"ButtonGroup", null, buttonGroup, false, false);
                        }
    }
            WriteEndElement(o);
        }

        private void Write42_ButtonGroup(string n, string ns, Autodesk.AutoCAD.Customization.ButtonGroup  o, bool isNullable, bool needType) {
            if (o == null) {
                if (isNullable) WriteNullTagLiteral(n, ns);
                return;
            }
            if (!needType) {
                System.Type t = o.GetType();
                if (t == typeof(Autodesk.AutoCAD.Customization.ButtonGroup)) {
                }
                else
                    throw CreateUnknownTypeException(o);
            }
            
    WriteStartElement(n, ns, o);
            if (needType) WriteXsiType(@"ButtonGroup", null);
            WriteAttribute(@"UID", @"", o.ElementID);
            Write3_Revision(@"Revision", null, o.CompatibilityRevision, false, false);
            Write3_Revision(@"ModifiedRev", null, o.Revision, false, false);
    if (o.Aliases != null) {
        foreach(string alias in o.Aliases) {
            WriteElementString(@"Alias", null, alias);
        }
    }
    if (o.ButtonItems != null) {
        foreach(Autodesk.AutoCAD.Customization.ButtonItem buttonItem in o.ButtonItems) {
            Write43_ButtonItem(@"ButtonItem", null, buttonItem, false, false);
        }
    }
            WriteEndElement(o);
        }

        private void Write43_ButtonItem(string n, string ns, Autodesk.AutoCAD.Customization.ButtonItem  o, bool isNullable, bool needType) {
            if (o == null) {
                if (isNullable) WriteNullTagLiteral(n, ns);
                return;
            }
            if (!needType) {
                System.Type t = o.GetType();
                if (t == typeof(Autodesk.AutoCAD.Customization.ButtonItem)) {
                }
                else
                    throw CreateUnknownTypeException(o);
            }
            
    WriteStartElement(n, ns, o);
            if (needType) WriteXsiType(@"ButtonItem", null);
            WriteAttribute(@"BlankLine", @"", System.Xml.XmlConvert.ToString(o.BlankLine));
            WriteAttribute(@"UID", @"", o.ElementID);
            Write3_Revision(@"Revision", null, o.CompatibilityRevision, false, false);
            Write3_Revision(@"ModifiedRev", null, o.Revision, false, false);
    WriteMacroID(o.MacroID);
            WriteEndElement(o);
        }

        private void Write44_PopMenuRoot(string n, string ns, Autodesk.AutoCAD.Customization.PopMenuCollection  o, bool isNullable, bool needType) {
            if (o == null) {
                if (isNullable) WriteNullTagLiteral(n, ns);
                return;
            }
            if (!needType) {
                System.Type t = o.GetType();
                if (t == typeof(Autodesk.AutoCAD.Customization.PopMenuCollection)) {
                }
                else
                    throw CreateUnknownTypeException(o);
            }
            
    WriteStartElement(n, ns, o);
            if (needType) WriteXsiType(@"PopMenuRoot", null);
    foreach(Autodesk.AutoCAD.Customization.PopMenu popMenu in o) {
        Write45_PopMenu(@"PopMenu", null, popMenu, false, false);
    }
            WriteEndElement(o);
        }

        private void Write45_PopMenu(string n, string ns, Autodesk.AutoCAD.Customization.PopMenu  o, bool isNullable, bool needType) {
            if (o == null) {
                if (isNullable) WriteNullTagLiteral(n, ns);
                return;
            }
            if (!needType) {
                System.Type t = o.GetType();
                if (t == typeof(Autodesk.AutoCAD.Customization.PopMenu)) {
                }
                else
                    throw CreateUnknownTypeException(o);
            }
            
    WriteStartElement(n, ns, o);
            if (needType) WriteXsiType(@"PopMenu", null);
            WriteAttribute(@"hasDiesel", @"", System.Xml.XmlConvert.ToString(o.HasDiesel));
            WriteAttribute(@"UID", @"", o.ElementID);
            Write3_Revision(@"Revision", null, o.CompatibilityRevision, false, false);
            Write3_Revision(@"ModifiedRev", null, o.Revision, false, false);
    AliasCollection aliases = o.Aliases;
    if (aliases != null) {
        for (int ia = 0; ia < aliases.Count; ia ++) {
            string alias = aliases[ia];
            WriteElementString(@"Alias", null, alias);
               }
    }
            Write11_XlateString(@"Name", null, o.SerializedName, false, false);
            Write11_XlateString(@"Description", null, o.SerializedDescription, false, false);
    PopMenuItemCollection items = o.PopMenuItems;
    if (items != null) {
        for (int ia = 0; ia < items.Count; ia ++) {
            object item = items[ia];
            if (item is Autodesk.AutoCAD.Customization.PopMenuItem) {
                Write46_PopMenuItem(@"PopMenuItem", null, ((Autodesk.AutoCAD.Customization.PopMenuItem)item), false, false);
                    continue;
            }
            
            if (item is Autodesk.AutoCAD.Customization.PopMenuRef) {
                Write47_PopMenuRef(@"PopMenuRef", null, ((Autodesk.AutoCAD.Customization.PopMenuRef)item), false, false);
                    continue;
            }
            if (item != null) throw CreateUnknownTypeException(item);
               }
    }
            WriteEndElement(o);
        }

        private void Write46_PopMenuItem(string n, string ns, Autodesk.AutoCAD.Customization.PopMenuItem  o, bool isNullable, bool needType) {
            if (o == null) {
                if (isNullable) WriteNullTagLiteral(n, ns);
                return;
            }
            if (!needType) {
                System.Type t = o.GetType();
                if (t == typeof(Autodesk.AutoCAD.Customization.PopMenuItem)) {
                }
                else
                    throw CreateUnknownTypeException(o);
            }
            
    WriteStartElement(n, ns, o);
            if (needType) WriteXsiType(@"PopMenuItem", null);
            WriteAttribute(@"IsSeparator", @"", System.Xml.XmlConvert.ToString(o.IsSeparator));
            WriteAttribute(@"hasDiesel", @"", System.Xml.XmlConvert.ToString(o.HasDiesel));
            WriteAttribute(@"UID", @"", o.ElementID);
            WriteAttribute(@"Loader", @"", o.Loader);
            Write3_Revision(@"Revision", null, o.CompatibilityRevision, false, false);
            Write3_Revision(@"ModifiedRev", null, o.Revision, false, false);
            WriteMM_XlateStringRef(@"NameRef", null, o.SerializedNameRef, false, false);
    WriteMacroID(o.MacroID);
            WriteEndElement(o);
        }

        private void WriteMM_XlateStringRef(string n, string ns, Autodesk.AutoCAD.Customization.XlateStringRef  o, bool isNullable, bool needType) {
            if (o == null) {
                if (isNullable) WriteNullTagLiteral(n, ns);
                return;
            }
            if (!needType) {
                System.Type t = o.GetType();
                if (t == typeof(Autodesk.AutoCAD.Customization.XlateStringRef)) {
                }
                else
                    throw CreateUnknownTypeException(o);
            }
            
    WriteStartElement(n, ns, o);
            if (needType) WriteXsiType(@"XlateStringRef", null);
            WriteAttribute(@"UID", @"", o.UID);
            WriteAttribute(@"xlate", @"", System.Xml.XmlConvert.ToString(o.xlate));
    WriteValue(o.Text);
            WriteEndElement(o);
        }

        private void Write47_PopMenuRef(string n, string ns, Autodesk.AutoCAD.Customization.PopMenuRef  o, bool isNullable, bool needType) {
            if (o == null) {
                if (isNullable) WriteNullTagLiteral(n, ns);
                return;
            }
            if (!needType) {
                System.Type t = o.GetType();
                if (t == typeof(Autodesk.AutoCAD.Customization.PopMenuRef)) {
                }
                else
                    throw CreateUnknownTypeException(o);
            }
            
    WriteStartElement(n, ns, o);
            if (needType) WriteXsiType(@"PopMenuRef", null);
            WriteAttribute(@"pUID", @"", o.MenuReference);
            WriteAttribute(@"UID", @"", o.ElementID);
            Write3_Revision(@"Revision", null, o.CompatibilityRevision, false, false);
            Write3_Revision(@"ModifiedRev", null, o.Revision, false, false);
            WriteEndElement(o);
        }

        private void Write_ToolPanelRoot(string n, string ns, Autodesk.AutoCAD.Customization.ToolPanelCollection  o, bool isNullable, bool needType) {
            if (o == null) {
                if (isNullable) WriteNullTagLiteral(n, ns);
                return;
            }
            if (!needType) {
                System.Type t = o.GetType();
                if (t == typeof(Autodesk.AutoCAD.Customization.ToolPanelCollection)) {
                }
                else
                    throw CreateUnknownTypeException(o);
            }
            
    WriteStartElement(n, ns, o);
            if (needType) WriteXsiType(@"ToolPanelRoot", null);
    foreach(Autodesk.AutoCAD.Customization.ToolPanel toolPanel in o) {
        Write_ToolPanel(@"ToolPanel", null, toolPanel, false, false);
    }
            WriteEndElement(o);
        }

        private void Write_PanelSetRoot(string n, string ns, Autodesk.AutoCAD.Customization.PanelSetCollection  o, bool isNullable, bool needType) {
            if (o == null) {
                if (isNullable) WriteNullTagLiteral(n, ns);
                return;
            }
            if (!needType) {
                System.Type t = o.GetType();
                if (t == typeof(Autodesk.AutoCAD.Customization.PanelSetCollection)) {
                }
                else
                    throw CreateUnknownTypeException(o);
            }
            
    WriteStartElement(n, ns, o);
            if (needType) WriteXsiType(@"PanelSetRoot", null);
    foreach(Autodesk.AutoCAD.Customization.PanelSet panelSet in o) {
        Write_PanelSet(@"PanelSet", null, panelSet, false, false);
    }
            WriteEndElement(o);
        }

        private void Write_PanelSet(string n, string ns, Autodesk.AutoCAD.Customization.PanelSet  o, bool isNullable, bool needType) {
            if (o == null) {
                if (isNullable) WriteNullTagLiteral(n, ns);
                return;
            }
            if (!needType) {
                System.Type t = o.GetType();
                if (t == typeof(Autodesk.AutoCAD.Customization.PanelSet)) {
                }
                else
                    throw CreateUnknownTypeException(o);
            }
            
    WriteStartElement(n, ns, o);
            if (needType) WriteXsiType(@"PanelSet", null);
            WriteAttribute(@"UID", @"", o.ElementID);
    foreach(Autodesk.AutoCAD.Customization.Panel panel in o.Panels) {
        Write_Panel(@"Panel", null, panel, false, false);
    }
            WriteEndElement(o);
        }

        private void Write_Panel(string n, string ns, Autodesk.AutoCAD.Customization.Panel  o, bool isNullable, bool needType) {
            if (o == null) {
                if (isNullable) WriteNullTagLiteral(n, ns);
                return;
            }
            if (!needType) {
                System.Type t = o.GetType();
                if (t == typeof(Autodesk.AutoCAD.Customization.Panel)) {
                }
                else
                    throw CreateUnknownTypeException(o);
            }
            
    WriteStartElement(n, ns, o);
            if (needType) WriteXsiType(@"Panel", null);
            WriteAttribute(@"UID", @"", o.ElementID);
            Write3_Revision(@"Revision", null, o.CompatibilityRevision, false, false);
            Write3_Revision(@"ModifiedRev", null, o.Revision, false, false);
            Write11_XlateString(@"Name", null, o.SerializedName, false, false);
            Write11_XlateString(@"Description", null, o.SerializedDescription, false, false);
    if (o.Aliases != null) {
        for (ulong ia = 0; ia < (ulong)o.Aliases.Count; ia ++) {
            WriteElementString(@"Alias", null, o.Aliases[((int)(ia))]);
               }
    }
    WriteImage("SmallImage", null, o.SmallImage, false, false);
    WriteImage("LargeImage", null, o.LargeImage, false, false);

    Write_PanelRef(@"PanelItemRef", null, o.UpperPanel, false, false);
    Write_PanelRef(@"PanelItemRef", null, o.LowerPanel, false, false);
            WriteEndElement(o);
        }

        private void Write_PanelRef(string n, string ns, Autodesk.AutoCAD.Customization.ToolPanelRef  o, bool isNullable, bool needType) {
            if (o == null) {
                if (isNullable) WriteNullTagLiteral(n, ns);
                return;
            }
            if (!needType) {
                System.Type t = o.GetType();
                if (t == typeof(Autodesk.AutoCAD.Customization.ToolPanelRef)) {
                }
                else
                    throw CreateUnknownTypeException(o);
            }
            
    WriteStartElement(n, ns, o);
            if (needType) WriteXsiType(@"PanelItemRef", null);
            WriteAttribute(@"UID", @"", o.PanelReference);
            Write3_Revision(@"Revision", null, o.CompatibilityRevision, false, false);
            Write3_Revision(@"ModifiedRev", null, o.Revision, false, false);
            WriteEndElement(o);
        }

        private void Write_ToolPanel(string n, string ns, Autodesk.AutoCAD.Customization.ToolPanel  o, bool isNullable, bool needType) {
            if (o == null) {
                if (isNullable) WriteNullTagLiteral(n, ns);
                return;
            }
            if (!needType) {
                System.Type t = o.GetType();
                if (t == typeof(Autodesk.AutoCAD.Customization.ToolPanel)) {
                }
                else
                    throw CreateUnknownTypeException(o);
            }
            
    WriteStartElement(n, ns, o);
            if (needType) WriteXsiType(@"ToolPanel", null);
            WriteAttribute(@"UID", @"", o.ElementID);
            Write3_Revision(@"Revision", null, o.CompatibilityRevision, false, false);
            Write3_Revision(@"ModifiedRev", null, o.Revision, false, false);
    if (o.Aliases != null) {
        for (ulong ia = 0; ia < (ulong)o.Aliases.Count; ia ++) {
            WriteElementString(@"Alias", null, o.Aliases[((int)(ia))]);
               }
    }
            Write11_XlateString(@"Description", null, o.SerializedDescription, false, false);
            Write11_XlateString(@"Name", null, o.SerializedName, false, false);
    ToolbarItemCollection toolbarItems = o.ToolbarItems;
    if (toolbarItems != null) {
        for (int ia = 0; ia < toolbarItems.Count; ia ++) {
            object item = toolbarItems[ia];
            if (item is Autodesk.AutoCAD.Customization.ToolbarFlyout) {
                Write52_ToolbarFlyout(@"ToolbarFlyout", null, ((Autodesk.AutoCAD.Customization.ToolbarFlyout)item), false, false);
                    continue;
            }
            
            if (item is Autodesk.AutoCAD.Customization.ToolbarButton) {
                Write53_ToolbarButton(@"ToolbarButton", null, ((Autodesk.AutoCAD.Customization.ToolbarButton)item), false, false);
                    continue;
            }
            
            if (item is Autodesk.AutoCAD.Customization.ToolbarControl) {
                Write50_ToolbarControl(@"ToolbarControl", null, ((Autodesk.AutoCAD.Customization.ToolbarControl)item), false, false);
                    continue;
            }
            if (item != null) throw CreateUnknownTypeException(item);
               }
    }
            WriteEndElement(o);
        }

        private void Write48_ToolbarRoot(string n, string ns, Autodesk.AutoCAD.Customization.ToolbarCollection  o, bool isNullable, bool needType) {
            if (o == null) {
                if (isNullable) WriteNullTagLiteral(n, ns);
                return;
            }
            if (!needType) {
                System.Type t = o.GetType();
                if (t == typeof(Autodesk.AutoCAD.Customization.ToolbarCollection)) {
                }
                else
                    throw CreateUnknownTypeException(o);
            }
            
    WriteStartElement(n, ns, o);
            if (needType) WriteXsiType(@"ToolbarRoot", null);
    foreach(Autodesk.AutoCAD.Customization.Toolbar toolbar in o) {
        Write49_Toolbar(@"Toolbar", null, toolbar, false, false);
    }
            WriteEndElement(o);
        }

        private void Write49_Toolbar(string n, string ns, Autodesk.AutoCAD.Customization.Toolbar  o, bool isNullable, bool needType) {
            if (o == null) {
                if (isNullable) WriteNullTagLiteral(n, ns);
                return;
            }
            if (!needType) {
                System.Type t = o.GetType();
                if (t == typeof(Autodesk.AutoCAD.Customization.Toolbar)) {
                }
                else
                    throw CreateUnknownTypeException(o);
            }
            
    WriteStartElement(n, ns, o);
            if (needType) WriteXsiType(@"Toolbar", null);
            WriteAttribute(@"ToolbarOrient", @"", Write17_ToolbarOrient(o.ToolbarOrient));
            WriteAttribute(@"ToolbarVisible", @"", Write54_ToolbarVisible(o.ToolbarVisible));
            WriteAttribute(@"xval", @"", System.Xml.XmlConvert.ToString(o.XCoordinate));
            WriteAttribute(@"yval", @"", System.Xml.XmlConvert.ToString(o.YCoordinate));
            WriteAttribute(@"rows", @"", System.Xml.XmlConvert.ToString(o.Rows));
            WriteAttribute(@"UID", @"", o.ElementID);
            Write3_Revision(@"Revision", null, o.CompatibilityRevision, false, false);
            Write3_Revision(@"ModifiedRev", null, o.Revision, false, false);
    if (o.Aliases != null) {
        for (ulong ia = 0; ia < (ulong)o.Aliases.Count; ia ++) {
            WriteElementString(@"Alias", null, o.Aliases[((int)(ia))]);
               }
    }
            Write11_XlateString(@"Description", null, o.SerializedDescription, false, false);
            Write11_XlateString(@"Name", null, o.SerializedName, false, false);
    ToolbarItemCollection toolbarItems = o.ToolbarItems;
    if (toolbarItems != null) {
        for (int ia = 0; ia < toolbarItems.Count; ia ++) {
            object item = toolbarItems[ia];
            if (item is Autodesk.AutoCAD.Customization.ToolbarFlyout) {
                Write52_ToolbarFlyout(@"ToolbarFlyout", null, ((Autodesk.AutoCAD.Customization.ToolbarFlyout)item), false, false);
                    continue;
            }
            
            if (item is Autodesk.AutoCAD.Customization.ToolbarButton) {
                Write53_ToolbarButton(@"ToolbarButton", null, ((Autodesk.AutoCAD.Customization.ToolbarButton)item), false, false);
                    continue;
            }
            
            if (item is Autodesk.AutoCAD.Customization.ToolbarControl) {
                Write50_ToolbarControl(@"ToolbarControl", null, ((Autodesk.AutoCAD.Customization.ToolbarControl)item), false, false);
                    continue;
            }
            if (item != null) throw CreateUnknownTypeException(item);
               }
    }
            WriteEndElement(o);
        }

        private void Write50_ToolbarControl(string n, string ns, Autodesk.AutoCAD.Customization.ToolbarControl  o, bool isNullable, bool needType) {
            if (o == null) {
                if (isNullable) WriteNullTagLiteral(n, ns);
                return;
            }
            if (!needType) {
                System.Type t = o.GetType();
                if (t == typeof(Autodesk.AutoCAD.Customization.ToolbarControl)) {
                }
                else
                    throw CreateUnknownTypeException(o);
            }
            
    WriteStartElement(n, ns, o);
            if (needType) WriteXsiType(@"ToolbarControl", null);
            WriteAttribute(@"Control", @"", Write51_ControlType(o.ControlType, o.CustomControlName));
            WriteAttribute(@"UID", @"", o.ElementID);
            WriteAttribute(@"Loader", @"", o.Loader);
            Write3_Revision(@"Revision", null, o.CompatibilityRevision, false, false);
            Write3_Revision(@"ModifiedRev", null, o.Revision, false, false);
            WriteEndElement(o);
        }

        private string Write51_ControlType(Autodesk.AutoCAD.Customization.ControlType  v, string customControlName) {
            string s;
            switch (v) {
                case Autodesk.AutoCAD.Customization.ControlType.LayerControl: s = @"LayerControl"; break;
                case Autodesk.AutoCAD.Customization.ControlType.LineTypeControl: s = @"LineTypeControl"; break;
                case Autodesk.AutoCAD.Customization.ControlType.OPTColorControl: s = @"OPTColorControl"; break;
                case Autodesk.AutoCAD.Customization.ControlType.LineWeightControl: s = @"LineWeightControl"; break;
                case Autodesk.AutoCAD.Customization.ControlType.RefblknameControl: s = @"RefblknameControl"; break;
                case Autodesk.AutoCAD.Customization.ControlType.ViewportScaleControl: s = @"ViewportScaleControl"; break;
                case Autodesk.AutoCAD.Customization.ControlType.ViewControl: s = @"ViewControl"; break;
                case Autodesk.AutoCAD.Customization.ControlType.PlotStyleControl: s = @"PlotStyleControl"; break;
                case Autodesk.AutoCAD.Customization.ControlType.UCSControl: s = @"UCSControl"; break;
                case Autodesk.AutoCAD.Customization.ControlType.DimStyleControl: s = @"DimStyleControl"; break;
                case Autodesk.AutoCAD.Customization.ControlType.UndoSkinnyButtonControl: s = @"UndoSkinnyButtonControl"; break;
                case Autodesk.AutoCAD.Customization.ControlType.RedoSkinnyButtonControl: s = @"RedoSkinnyButtonControl"; break;
                case Autodesk.AutoCAD.Customization.ControlType.TxtStyleControl: s = @"TxtStyleControl"; break;
                case Autodesk.AutoCAD.Customization.ControlType.TblStyleControl: s = @"TblStyleControl"; break;
                case Autodesk.AutoCAD.Customization.ControlType.NamedViewControl: s = @"NamedViewControl"; break;
                case Autodesk.AutoCAD.Customization.ControlType.WorkspacesControl: s = @"WorkspacesControl"; break;
                case Autodesk.AutoCAD.Customization.ControlType.MldStyleControl: s = @"MldStyleControl"; break;
                case Autodesk.AutoCAD.Customization.ControlType.FindTextControl: s = @"FindTextControl"; break;
                case Autodesk.AutoCAD.Customization.ControlType.ContentSearchControl: s = @"ContentSearchControl"; break;
                case Autodesk.AutoCAD.Customization.ControlType._3DNavViewComboCtrl: s = @"3DNavViewComboCtrl"; break;
                case Autodesk.AutoCAD.Customization.ControlType._3DNavZoomSliderControl: s = @"3DNavZoomSliderControl"; break;
                case Autodesk.AutoCAD.Customization.ControlType._3DNavStepSizeSliderControl: s = @"3DNavStepSizeSliderControl"; break;
                case Autodesk.AutoCAD.Customization.ControlType._3DNavStepsPerSecSliderControl: s = @"3DNavStepsPerSecSliderControl"; break;
                case Autodesk.AutoCAD.Customization.ControlType._3DNavPointTriplet1: s = @"3DNavPointTriplet1"; break;
                case Autodesk.AutoCAD.Customization.ControlType._3DNavPointTriplet2: s = @"3DNavPointTriplet2"; break;
                case Autodesk.AutoCAD.Customization.ControlType.LightSliderControl1: s = @"LightSliderControl1"; break;
                case Autodesk.AutoCAD.Customization.ControlType.LightSliderControl2: s = @"LightSliderControl2"; break;
                case Autodesk.AutoCAD.Customization.ControlType.LightSliderControl3: s = @"LightSliderControl3"; break;
                case Autodesk.AutoCAD.Customization.ControlType.LightSliderControl4: s = @"LightSliderControl4"; break;
                case Autodesk.AutoCAD.Customization.ControlType.LightSliderControl5: s = @"LightSliderControl5"; break;
                case Autodesk.AutoCAD.Customization.ControlType.LightColorCorrectCtrl: s = @"LightColorCorrectCtrl"; break;
                case Autodesk.AutoCAD.Customization.ControlType.RenderStyleControl: s = @"RenderStyleControl"; break;
                case Autodesk.AutoCAD.Customization.ControlType.RenderProgressControl: s = @"RenderProgressControl"; break;
                case Autodesk.AutoCAD.Customization.ControlType.RenderImageQualityControl: s = @"RenderImageQualityControl"; break;
                case Autodesk.AutoCAD.Customization.ControlType.RenderOutputFileControl: s = @"RenderOutputFileControl"; break;
                case Autodesk.AutoCAD.Customization.ControlType.RenderOutputSizeControl: s = @"RenderOutputSizeControl"; break;
                case Autodesk.AutoCAD.Customization.ControlType.VSStylesComboControl: s = @"VSStylesComboControl"; break;
                case Autodesk.AutoCAD.Customization.ControlType.VSEdgeColorControl: s = @"VSEdgeColorControl"; break;
                case Autodesk.AutoCAD.Customization.ControlType.VSEdgeOverhangSliderControl: s = @"VSEdgeOverhangSliderControl"; break;
                case Autodesk.AutoCAD.Customization.ControlType.VSJitterEdgeSliderControl: s = @"VSJitterEdgeSliderControl"; break;
                case Autodesk.AutoCAD.Customization.ControlType.VSSilhouetteEdgeWidthSliderControl: s = @"VSSilhouetteEdgeWidthSliderControl"; break;
                case Autodesk.AutoCAD.Customization.ControlType.VSObscuredEdgeColorControl: s = @"VSObscuredEdgeColorControl"; break;
                case Autodesk.AutoCAD.Customization.ControlType.VSIntersectionEdgeColorControl: s = @"VSIntersectionEdgeColorControl"; break;
                case Autodesk.AutoCAD.Customization.ControlType.LayerStateComboControl: s = @"LayerStateComboControl"; break;
                case Autodesk.AutoCAD.Customization.ControlType.LayerLockTransparencySliderControl: s = @"LayerLockTransparencySliderControl"; break;
                case Autodesk.AutoCAD.Customization.ControlType.LayerFilterComboControl: s = @"LayerFilterComboControl"; break;
                case Autodesk.AutoCAD.Customization.ControlType.TextHeightComboControl: s = @"TextHeightComboControl"; break;
                case Autodesk.AutoCAD.Customization.ControlType.CustomControl: s = customControlName; break;
                default: s = ((long)v).ToString(); break;
            }
            return s;
        }

        private void Write52_ToolbarFlyout(string n, string ns, Autodesk.AutoCAD.Customization.ToolbarFlyout  o, bool isNullable, bool needType) {
            if (o == null) {
                if (isNullable) WriteNullTagLiteral(n, ns);
                return;
            }
            if (!needType) {
                System.Type t = o.GetType();
                if (t == typeof(Autodesk.AutoCAD.Customization.ToolbarFlyout)) {
                }
                else
                    throw CreateUnknownTypeException(o);
            }
            
    WriteStartElement(n, ns, o);
            if (needType) WriteXsiType(@"ToolbarFlyout", null);
            WriteAttribute(@"UseOwnIcon", @"", System.Xml.XmlConvert.ToString(o.UseOwnIcon));
            WriteAttribute(@"pTargetAlias", @"", o.ToolbarReference);
            WriteAttribute(@"UID", @"", o.ElementID);
            WriteAttribute(@"Loader", @"", o.Loader);
            Write3_Revision(@"Revision", null, o.CompatibilityRevision, false, false);
            Write3_Revision(@"ModifiedRev", null, o.Revision, false, false);
            Write11_XlateString(@"FlyoutName", null, o.SerializedFlyoutName, false, false);
            Write11_XlateString(@"Description", null, o.SerializedDescription, false, false);
    WriteImage("SmallImage", null, o.SmallImage, false, false);
    WriteImage("LargeImage", null, o.LargeImage, false, false);
            WriteEndElement(o);
        }

        private void Write53_ToolbarButton(string n, string ns, Autodesk.AutoCAD.Customization.ToolbarButton  o, bool isNullable, bool needType) {
            if (o == null) {
                if (isNullable) WriteNullTagLiteral(n, ns);
                return;
            }
            if (!needType) {
                System.Type t = o.GetType();
                if (t == typeof(Autodesk.AutoCAD.Customization.ToolbarButton)) {
                }
                else
                    throw CreateUnknownTypeException(o);
            }
            
    WriteStartElement(n, ns, o);
            if (needType) WriteXsiType(@"ToolbarButton", null);
    if (o.IsRowBreak) {
            WriteAttribute(@"IsRowBreak", @"", System.Xml.XmlConvert.ToString(o.IsRowBreak));
    } else {
            WriteAttribute(@"IsSeparator", @"", System.Xml.XmlConvert.ToString(o.IsSeparator));
            if (o.IsSeparator && !o.DrawSeparator) {
            WriteAttribute(@"DrawSeparator", @"", System.Xml.XmlConvert.ToString(o.DrawSeparator));
            }
    }
            WriteAttribute(@"UID", @"", o.ElementID);
            WriteAttribute(@"Loader", @"", o.Loader);
            Write3_Revision(@"Revision", null, o.CompatibilityRevision, false, false);
            Write3_Revision(@"ModifiedRev", null, o.Revision, false, false);
            Write11_XlateString(@"Name", null, o.SerializedName, false, false);
    WriteMacroID(o.MacroID);
            WriteEndElement(o);
        }

        private string Write54_ToolbarVisible(Autodesk.AutoCAD.Customization.ToolbarVisible  v) {
            string s;
            switch (v) {
                case Autodesk.AutoCAD.Customization.ToolbarVisible.hide: s = @"hide"; break;
                case Autodesk.AutoCAD.Customization.ToolbarVisible.show: s = @"show"; break;
                default: s = ((long)v).ToString(); break;
            }
            return s;
        }

        private void Write55_ScreenMenuRoot(string n, string ns, Autodesk.AutoCAD.Customization.ScreenMenuCollection  o, bool isNullable, bool needType) {
            if (o == null) {
                if (isNullable) WriteNullTagLiteral(n, ns);
                return;
            }
            if (!needType) {
                System.Type t = o.GetType();
                if (t == typeof(Autodesk.AutoCAD.Customization.ScreenMenuCollection)) {
                }
                else
                    throw CreateUnknownTypeException(o);
            }
            
    WriteStartElement(n, ns, o);
            if (needType) WriteXsiType(@"ScreenMenuRoot", null);
    foreach(Autodesk.AutoCAD.Customization.ScreenMenu screenMenu in o) {
        Write56_ScreenMenu(@"ScreenMenu", null, screenMenu, false, false);
    }
            WriteEndElement(o);
        }

        private void Write56_ScreenMenu(string n, string ns, Autodesk.AutoCAD.Customization.ScreenMenu  o, bool isNullable, bool needType) {
            if (o == null) {
                if (isNullable) WriteNullTagLiteral(n, ns);
                return;
            }
            if (!needType) {
                System.Type t = o.GetType();
                if (t == typeof(Autodesk.AutoCAD.Customization.ScreenMenu)) {
                }
                else
                    throw CreateUnknownTypeException(o);
            }
            
    WriteStartElement(n, ns, o);
            if (needType) WriteXsiType(@"ScreenMenu", null);
            WriteAttribute(@"StartLine", @"", System.Xml.XmlConvert.ToString((uint)o.StartLine));
            WriteAttribute(@"UID", @"", o.ElementID);
            Write3_Revision(@"Revision", null, o.CompatibilityRevision, false, false);
            Write3_Revision(@"ModifiedRev", null, o.Revision, false, false);
    AliasCollection aliases = o.Aliases;
    if (aliases != null) {
        for (int ia = 0; ia < aliases.Count; ia ++) {
            string alias = aliases[ia];
            WriteElementString(@"Alias", null, alias);
               }
    }
            Write11_XlateString(@"Name", null, o.SerializedName, false, false);
            Write11_XlateString(@"Description", null, o.SerializedDescription, false, false);
    ScreenMenuItemCollection items = o.ScreenMenuItems;
    if (items != null) {
        for (int ia = 0; ia < items.Count; ia ++) {
            Autodesk.AutoCAD.Customization.ScreenMenuItem item = (Autodesk.AutoCAD.Customization.ScreenMenuItem)items[ia];
            Write57_ScreenMenuItem(@"ScreenMenuItem", null, item, false, false);
               }
    }
            WriteEndElement(o);
        }

        private void Write57_ScreenMenuItem(string n, string ns, Autodesk.AutoCAD.Customization.ScreenMenuItem  o, bool isNullable, bool needType) {
            if (o == null) {
                if (isNullable) WriteNullTagLiteral(n, ns);
                return;
            }
            if (!needType) {
                System.Type t = o.GetType();
                if (t == typeof(Autodesk.AutoCAD.Customization.ScreenMenuItem)) {
                }
                else
                    throw CreateUnknownTypeException(o);
            }
            
    WriteStartElement(n, ns, o);
            if (needType) WriteXsiType(@"ScreenMenuItem", null);
            WriteAttribute(@"BlankLine", @"", System.Xml.XmlConvert.ToString(o.BlankLine));
            WriteAttribute(@"UID", @"", o.ElementID);
            Write3_Revision(@"Revision", null, o.CompatibilityRevision, false, false);
            Write3_Revision(@"ModifiedRev", null, o.Revision, false, false);
            Write11_XlateString(@"DisplayName", null, o.SerializedName, false, false);
    WriteMacroID(o.MacroID);
            WriteEndElement(o);
        }

        private void Write58_ImageMenuRoot(string n, string ns, Autodesk.AutoCAD.Customization.ImageMenuCollection  o, bool isNullable, bool needType) {
            if (o == null) {
                if (isNullable) WriteNullTagLiteral(n, ns);
                return;
            }
            if (!needType) {
                System.Type t = o.GetType();
                if (t == typeof(Autodesk.AutoCAD.Customization.ImageMenuCollection)) {
                }
                else
                    throw CreateUnknownTypeException(o);
            }
            
    WriteStartElement(n, ns, o);
            if (needType) WriteXsiType(@"ImageMenuRoot", null);
    if (o != null) {
        foreach(Autodesk.AutoCAD.Customization.ImageMenu imageMenu in o) {
            Write59_ImageMenu(@"ImageMenu", null, imageMenu, false, false);
                        }
    }
            WriteEndElement(o);
        }

        private void Write59_ImageMenu(string n, string ns, Autodesk.AutoCAD.Customization.ImageMenu  o, bool isNullable, bool needType) {
            if (o == null) {
                if (isNullable) WriteNullTagLiteral(n, ns);
                return;
            }
            if (!needType) {
                System.Type t = o.GetType();
                if (t == typeof(Autodesk.AutoCAD.Customization.ImageMenu)) {
                }
                else
                    throw CreateUnknownTypeException(o);
            }
            
    WriteStartElement(n, ns, o);
            if (needType) WriteXsiType(@"ImageMenu", null);
            WriteAttribute(@"UID", @"", o.ElementID);
            Write3_Revision(@"Revision", null, o.CompatibilityRevision, false, false);
            Write3_Revision(@"ModifiedRev", null, o.Revision, false, false);
    AliasCollection aliases = o.Aliases;
    if (aliases != null) {
        for (int ia = 0; ia < aliases.Count; ia ++) {
            string alias = aliases[ia];
            WriteElementString(@"Alias", null, alias);
               }
    }
            Write11_XlateString(@"DialogTitle", null, o.SerializedDialogTitle, false, false);
            Write11_XlateString(@"Description", null, o.SerializedDescription, false, false);
    ImageMenuItemCollection items = o.ImageMenuItems;
    if (items != null) {
        for (int ia = 0; ia < items.Count; ia ++) {
            Autodesk.AutoCAD.Customization.ImageMenuItem item = (Autodesk.AutoCAD.Customization.ImageMenuItem)items[ia];
            Write60_ImageMenuItem(@"ImageMenuItem", null, item, false, false);
               }
    }
            WriteEndElement(o);
        }

        private void Write60_ImageMenuItem(string n, string ns, Autodesk.AutoCAD.Customization.ImageMenuItem  o, bool isNullable, bool needType) {
            if (o == null) {
                if (isNullable) WriteNullTagLiteral(n, ns);
                return;
            }
            if (!needType) {
                System.Type t = o.GetType();
                if (t == typeof(Autodesk.AutoCAD.Customization.ImageMenuItem)) {
                }
                else
                    throw CreateUnknownTypeException(o);
            }
            
    WriteStartElement(n, ns, o);
            if (needType) WriteXsiType(@"ImageMenuItem", null);
            WriteAttribute(@"BlankLine", @"", System.Xml.XmlConvert.ToString(o.BlankLine));

            WriteAttribute(@"SlideLibrary", @"", o.SlideLibrary);
            WriteAttribute(@"SlideName", @"", o.SlideName);

            WriteAttribute(@"UID", @"", o.ElementID);
            Write3_Revision(@"Revision", null, o.CompatibilityRevision, false, false);
            Write3_Revision(@"ModifiedRev", null, o.Revision, false, false);
            Write11_XlateString(@"DisplayName", null, o.SerializedName, false, false);
    WriteMacroID(o.MacroID);
            WriteEndElement(o);
        }

        private void Write61_TabletMenuRoot(string n, string ns, Autodesk.AutoCAD.Customization.TabletMenuCollection  o, bool isNullable, bool needType) {
            if (o == null) {
                if (isNullable) WriteNullTagLiteral(n, ns);
                return;
            }
            if (!needType) {
                System.Type t = o.GetType();
                if (t == typeof(Autodesk.AutoCAD.Customization.TabletMenuCollection)) {
                }
                else
                    throw CreateUnknownTypeException(o);
            }
            
    WriteStartElement(n, ns, o);
            if (needType) WriteXsiType(@"TabletMenuRoot", null);
    if (o != null) {
        foreach(Autodesk.AutoCAD.Customization.TabletMenu tabletMenu in o) {
            Write62_TabletMenu(@"TabletMenu", null, tabletMenu, false, false);
                        }
    }
            WriteEndElement(o);
        }

        private void Write62_TabletMenu(string n, string ns, Autodesk.AutoCAD.Customization.TabletMenu  o, bool isNullable, bool needType) {
            if (o == null) {
                if (isNullable) WriteNullTagLiteral(n, ns);
                return;
            }
            if (!needType) {
                System.Type t = o.GetType();
                if (t == typeof(Autodesk.AutoCAD.Customization.TabletMenu)) {
                }
                else
                    throw CreateUnknownTypeException(o);
            }
            
    WriteStartElement(n, ns, o);
            if (needType) WriteXsiType(@"TabletMenu", null);
            WriteAttribute(@"TabletArea", @"", System.Xml.XmlConvert.ToString(o.TabletArea));
            WriteAttribute(@"Rows", @"", System.Xml.XmlConvert.ToString(o.Rows));
            WriteAttribute(@"Columns", @"", System.Xml.XmlConvert.ToString(o.Columns));
            WriteAttribute(@"UID", @"", o.ElementID);
            Write3_Revision(@"Revision", null, o.CompatibilityRevision, false, false);
            Write3_Revision(@"ModifiedRev", null, o.Revision, false, false);
    if (o.Aliases != null) {
        foreach(string alias in o.Aliases) {
            WriteElementString(@"Alias", null, alias);
        }
    }
    {
        TabletMenuItemCollection items = o.TabletMenuItems;
        if (items != null) {
            int count = (o.TabletMenuItems.Count < o.TabletArea) ? o.TabletMenuItems.Count : o.TabletArea;
            for (int ia = 0; ia < count; ia ++) {
                Autodesk.AutoCAD.Customization.TabletMenuItem item = (Autodesk.AutoCAD.Customization.TabletMenuItem)items[ia];
                Write63_TabletMenuItem(@"TabletMenuItem", null, item, false, false);
                       }
        }
            WriteEndElement(o);
        }
    }
        private void Write63_TabletMenuItem(string n, string ns, Autodesk.AutoCAD.Customization.TabletMenuItem  o, bool isNullable, bool needType) {
            if (o == null) {
                if (isNullable) WriteNullTagLiteral(n, ns);
                return;
            }
            if (!needType) {
                System.Type t = o.GetType();
                if (t == typeof(Autodesk.AutoCAD.Customization.TabletMenuItem)) {
                }
                else
                    throw CreateUnknownTypeException(o);
            }
            
    WriteStartElement(n, ns, o);
            if (needType) WriteXsiType(@"TabletMenuItem", null);
            WriteAttribute(@"BlankLine", @"", System.Xml.XmlConvert.ToString(o.BlankLine));
            WriteAttribute(@"UID", @"", o.ElementID);
            Write3_Revision(@"Revision", null, o.CompatibilityRevision, false, false);
            Write3_Revision(@"ModifiedRev", null, o.Revision, false, false);
    WriteMacroID(o.MacroID);
            WriteEndElement(o);
        }

        private void Write_DoubleClickRoot(string n, string ns, Autodesk.AutoCAD.Customization.DoubleClickCollection  o, bool isNullable, bool needType) {
            if (o == null) {
                if (isNullable) WriteNullTagLiteral(n, ns);
                return;
            }
            if (!needType) {
                System.Type t = o.GetType();
                if (t == typeof(Autodesk.AutoCAD.Customization.DoubleClickCollection)) {
                }
                else
                    throw CreateUnknownTypeException(o);
            }
            
    WriteStartElement(n, ns, o);
            if (needType) WriteXsiType(@"DoubleClickRoot", null);
    if (o != null) {
        foreach(Autodesk.AutoCAD.Customization.DoubleClickAction action in o) {
            Write_DoubleClickAction(@"DoubleClickAction", null, action, false, false);
                        }
    }
            WriteEndElement(o);
        }

        private void Write_DoubleClickAction(string n, string ns, Autodesk.AutoCAD.Customization.DoubleClickAction  o, bool isNullable, bool needType) {
            if (o == null) {
                if (isNullable) WriteNullTagLiteral(n, ns);
                return;
            }
            if (!needType) {
                System.Type t = o.GetType();
                if (t == typeof(Autodesk.AutoCAD.Customization.DoubleClickAction)) {
                }
                else
                    throw CreateUnknownTypeException(o);
            }
            
    WriteStartElement(n, ns, o);
            if (needType) WriteXsiType(@"DoubleClickAction", null);
            WriteAttribute(@"DxfName", @"", o.DxfName);
            WriteAttribute(@"UID", @"", o.ElementID);
            Write3_Revision(@"Revision", null, o.CompatibilityRevision, false, false);
            Write3_Revision(@"ModifiedRev", null, o.Revision, false, false);
            Write11_XlateString(@"Name", null, o.SerializedName, false, false);
            Write11_XlateString(@"Description", null, o.SerializedDescription, false, false);
    if (o.DoubleClickCmd != null) {
        WriteMacroID(o.DoubleClickCmd.MacroID);
    }
            WriteEndElement(o);
        }

        private void Write_QuickPropertiesRoot(string n, string ns, Autodesk.AutoCAD.Customization.ObjectTypeCollection  o, bool isNullable, bool needType) {
            if (o == null) {
                if (isNullable) WriteNullTagLiteral(n, ns);
                return;
            }
            if (!needType) {
                System.Type t = o.GetType();
                if (t == typeof(Autodesk.AutoCAD.Customization.ObjectTypeCollection)) {
                }
                else
                    throw CreateUnknownTypeException(o);
            }
            
    WriteStartElement(n, ns, o);
            if (needType) WriteXsiType(@"QuickPropertiesRoot", null);
    foreach(Autodesk.AutoCAD.Customization.ObjectType objectType in o) {
        if ((objectType._propCollection != null && VerifyObjectHasProperties(objectType._propCollection)) || objectType.SubtypeList.Count > 0) {
            Write_ObjectType(@"QuickObjectType", null, objectType, false, false);
        }
    }
            WriteEndElement(o);
        }

        private void Write_Ribbon(MenuGroup o) {
            XmlDocument xmlDoc = new XmlDocument();
            if (o.RibbonCollection.HasRibbonContent) {
                XmlNode node;
                if (o.RibbonCollection.HasRibbonContentMaterialized){
                    // ribbon accessor
                    string str = o.RibbonCollection.RibbonContents.Save(true);
                    xmlDoc.LoadXml(str);
                    node = xmlDoc.DocumentElement;
                }
                else
                    node = o.RibbonCollection.RibbonContentsNode;

                this.Writer.WriteStartElement("Ribbon");
                if (node != null) {
                    node.WriteTo(this.Writer);
                }
                this.Writer.WriteEndElement();
            }
        }

        private bool VerifyObjectHasProperties(PropertyCollection prop) {
            foreach (ObjectPropertyBase objPropBase in prop) {
                if (objPropBase is ObjectProperty) {
                    if (objPropBase.state == ePropertyState.Use) {
                        return true;
                    }
                }
                else if (objPropBase is ObjectPropertyCategory) {
                    ObjectPropertyCategory propCategory = objPropBase as ObjectPropertyCategory;
                    if (propCategory.PropertyList != null) {
                        if (VerifyObjectHasProperties(propCategory.PropertyList)) {
                            return true;
                        }
                    }
                }
            }
            return false;
        }

        private void Write_ObjectType(string n, string ns, Autodesk.AutoCAD.Customization.ObjectType  o, bool isNullable, bool needType) {
            if (o == null) {
                if (isNullable) WriteNullTagLiteral(n, ns);
                return;
            }
            if (!needType) {
                System.Type t = o.GetType();
                if (t == typeof(Autodesk.AutoCAD.Customization.ObjectType) || t == typeof(Autodesk.AutoCAD.Customization.ObjectSubtype)) {
                }
                else
                    throw CreateUnknownTypeException(o);
            }
    
            bool outputSubclassable = false;
            if (o.SubtypeList.Count > 0) {
                foreach (ObjectSubtype objSubtype in o.SubtypeList) {
                    outputSubclassable = true;
                    if (objSubtype._propCollection != null  && VerifyObjectHasProperties(objSubtype._propCollection)) {
                        outputSubclassable = false;
                        break;
                    }
                }
            }
            if (outputSubclassable) {
                return;
            }

            ObjectSubtype subtype = o as ObjectSubtype;
            if (subtype != null && !_writingObjectTypeWithSubtypes) {
                return;
            }

            WriteStartElement(n, ns, o);
            if (needType) WriteXsiType(@"QuickObjectType", null); 
            // className & custom type are never in the dialog
            if (subtype != null) {
                WriteAttribute(@"SubtypeGUID", @"", subtype.GUID);
            } else if (o.SubtypeList.Count > 0) {
                WriteAttribute(@"HasSubtypes", @"", "Yes");
            }

            if (!o.IsEntityType) {
                WriteAttribute(@"CustomType", @"", "Yes");
            }

            Write3_Revision("ModifiedRev", null, o.Revision, false, false);
            WriteElementString(@"Name", null, o.DisplayName);
            WriteElementString(@"QuickClassName", null, o.ClassName);

            if (o.SubtypeList.Count == 0) {
                // only save the properties if there are no subtypes
                if (o._propCollection != null && VerifyObjectHasProperties(o._propCollection)) {
                    Write_PropertyCollection("QuickProperties", null, o._propCollection, false, false);
                }
            }
            else {
                    // save the subtypes
                bool writingSubtype = false;
                foreach (ObjectSubtype subtype2 in o.SubtypeList) {
                    if (subtype2._propCollection != null && VerifyObjectHasProperties(subtype2._propCollection)) {
                        if (!writingSubtype) {
                            WriteStartElement("Subtypes");
                            _writingObjectTypeWithSubtypes = true;
                            writingSubtype = true;
                        }
                        Write_ObjectType("QuickObjectType", null, subtype2, false, false);
                    }
                }
                if (writingSubtype) {
                    _writingObjectTypeWithSubtypes = false;
                    this.WriteEndElement();
                }
            }
            WriteEndElement(o);
        }

        private void Write_PropertyCollection(string n, string ns, Autodesk.AutoCAD.Customization.PropertyCollection  o, bool isNullable, bool needType) {
            if (o == null) {
                if (isNullable) WriteNullTagLiteral(n, ns);
                return;
            }
            if (!needType) {
                System.Type t = o.GetType();
                if (t == typeof(Autodesk.AutoCAD.Customization.PropertyCollection)) {
                }
                else
                    throw CreateUnknownTypeException(o);
            }
            
    WriteStartElement(n, ns, o);
            if (needType) WriteXsiType(@"QuickProperties", null);
    if (o != null) {
        for (ulong ia = 0; ia < (ulong)o.Count; ia ++) {
            object item = o[((int)(ia))];
            if (item is Autodesk.AutoCAD.Customization.ObjectProperty) {
                ObjectProperty prop = item as ObjectProperty;
                if (prop.state == ePropertyState.Use) {
                    Write_ObjectProperty(@"QuickObjectProperty", null, ((Autodesk.AutoCAD.Customization.ObjectProperty)item), false, false);
                }
                continue;
            }
            if (item is Autodesk.AutoCAD.Customization.ObjectPropertyCategory) {
                Write_ObjectPropertyCategory(@"QuickObjectPropertyCategory", null, ((Autodesk.AutoCAD.Customization.ObjectPropertyCategory)item), false, false);
                continue;
            }
            if (item != null) throw CreateUnknownTypeException(item);
               }
    }
            WriteEndElement(o);
        }

        private void Write_ObjectProperty(string n, string ns, Autodesk.AutoCAD.Customization.ObjectProperty  o, bool isNullable, bool needType) {
            if (o == null) {
                if (isNullable) WriteNullTagLiteral(n, ns);
                return;
            }
            if (!needType) {
                System.Type t = o.GetType();
                if (t == typeof(Autodesk.AutoCAD.Customization.ObjectProperty)) {
                }
                else
                    throw CreateUnknownTypeException(o);
            }
            
    WriteStartElement(n, ns, o);
            if (needType) WriteXsiType(@"QuickObjectProperty", null);
    if (o.dispid != -23) {
            WriteAttribute(@"Dispid", @"", System.Xml.XmlConvert.ToString(o.dispid));
    }
            if (o.guid != null && o.guid.CompareTo("") != 0) {
            WriteAttribute(@"Guid", @"", o.guid);
            }
            WriteAttribute(@"CompareByGuid", @"", System.Xml.XmlConvert.ToString(o.compareByGuid));
            Write3_Revision(@"ModifiedRev", null, o.Revision, false, false);
            Write11_XlateString(@"Name", null, o.SerializedName, false, false);
            WriteEndElement(o);
        }

        private void Write_ObjectPropertyCategory(string n, string ns, Autodesk.AutoCAD.Customization.ObjectPropertyCategory  o, bool isNullable, bool needType) {
            if (o == null) {
                if (isNullable) WriteNullTagLiteral(n, ns);
                return;
            }
            if (!needType) {
                System.Type t = o.GetType();
                if (t == typeof(Autodesk.AutoCAD.Customization.ObjectPropertyCategory)) {
                }
                else
                    throw CreateUnknownTypeException(o);
            }
            
    WriteStartElement(n, ns, o);
            if (needType) WriteXsiType(@"QuickObjectPropertyCategory", null);
            WriteAttribute(@"CategoryId", @"", System.Xml.XmlConvert.ToString(o.categoryId));
            Write3_Revision(@"ModifiedRev", null, o.Revision, false, false);
            Write11_XlateString(@"Name", null, o.SerializedName, false, false);
            if (o.PropertyList != null && VerifyObjectHasProperties(o.PropertyList)) {
                Write_PropertyCollection(@"QuickProperties", null, o.PropertyList, false, false);
            }
            WriteEndElement(o);
        }


        protected override void InitCallbacks() {
        }
        
        public void Write64_CustSection(object o) {
            base.WriteStartDocument();
            try
            {
                Writer.WriteComment(LocalAPIResources.GetString("Cui_edit_warning"));
            }
            catch (IOException) //File exceeding max size
            {
                Writer.WriteComment(WARNING_COMMENT);
            }

            if (o == null) {
                WriteEmptyTag(@"CustSection", null);
                return;
            }
            TopLevelElement();
            Write1_CustSection(@"CustSection", null, ((Autodesk.AutoCAD.Customization.CustomizationSection)o), false, false);
        }

        private string Write65_ModelLayoutIgnoreToggle(Autodesk.AutoCAD.Customization.ModelLayoutIgnoreToggle  v) {
            string s ;
            switch (v) {
                case Autodesk.AutoCAD.Customization.ModelLayoutIgnoreToggle.Model: s = @"Model"; break;
                case Autodesk.AutoCAD.Customization.ModelLayoutIgnoreToggle.Layout: s = @"Layout"; break;
                case Autodesk.AutoCAD.Customization.ModelLayoutIgnoreToggle.ignore: s = @"ignore"; break;
                default: s = ((long)v).ToString(); break;
            }
            return s;
        }
    }
}
