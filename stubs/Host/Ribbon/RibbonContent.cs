// Stand-in for the host program's ribbon content of one menu group (namespace
// Autodesk.AutoCAD.Ribbon): its tab sources and ribbon workspaces, loaded from the XML the
// customization file keeps under its Ribbon element and saved back to it, plus the collection of
// several contents. No rendering.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Text;
using System.Windows;
using System.Xml;
using HostMacro = Autodesk.AutoCAD.Windows.MenuMacro;

namespace Autodesk.AutoCAD.Ribbon
{
    /// <summary>
    /// The ribbon content of a menu group. XML shape (Save writes it, Load reads it):
    /// <code>
    /// &lt;RibbonContent MenuGroupName="ACAD"&gt;
    ///   &lt;RibbonTabSource Id="ID_TabHome" Name="Home" Title="Home" Description="..." Alias="..." ImageResourceId="..."&gt;
    ///     &lt;RibbonCommandButton Text="Line" MenuMacroId="ID_Line" Size="Standard" ShowText="true" ShowAsButton="false" /&gt;
    ///   &lt;/RibbonTabSource&gt;
    ///   &lt;RibbonWorkspace Id="WS_1" Title="Drafting" ShowPanelTitleInHorizontalOrientation="true"&gt;
    ///     &lt;RibbonWorkspaceTab TabSourceId="ID_TabHome" /&gt;
    ///     &lt;RibbonWorkspaceTab TabSourceId="ID_TabX" MenuGroupName="OTHER" /&gt;
    ///   &lt;/RibbonWorkspace&gt;
    /// &lt;/RibbonContent&gt;
    /// </code>
    /// Absent attributes read as null; other child elements are kept as XML and written back.
    /// </summary>
    public class RibbonContent : DependencyObject
    {
        internal const string ElementName = "RibbonContent";
        internal const string RibbonElementName = "Ribbon";

        private readonly Collection<RibbonTabSource> _tabSources;
        private readonly Collection<RibbonWorkspace> _workspaces;
        private readonly List<XmlElement> _kept = new List<XmlElement>();

        public RibbonContent()
        {
            _tabSources = new OwnedCollection<RibbonTabSource>((tab, added) =>
            {
                if (added)
                    tab.Content = this;
                else if (tab.Content == this)
                    tab.Content = null;
            });
            _workspaces = new OwnedCollection<RibbonWorkspace>((ws, added) =>
            {
                if (added)
                    ws.Content = this;
                else if (ws.Content == this)
                    ws.Content = null;
            });
        }

        public string MenuGroupName { get; private set; }
        public Collection<RibbonTabSource> TabSources { get { return _tabSources; } }
        public Collection<RibbonWorkspace> Workspaces { get { return _workspaces; } }

        /// <summary>
        /// Builds the content from a RibbonContent element (also accepted: the Ribbon element that
        /// holds it, or a document whose root is either). Returns null for a null node, for any other
        /// node and for a value that cannot be read.
        /// </summary>
        public static RibbonContent Load(XmlNode node)
        {
            XmlElement e = ContentElement(node);
            if (e == null)
                return null;
            try
            {
                return FromXml(e);
            }
            catch (FormatException)
            {
                return null;
            }
        }

        private static XmlElement ContentElement(XmlNode node)
        {
            XmlDocument doc = node as XmlDocument;
            XmlElement e = doc != null ? doc.DocumentElement : node as XmlElement;
            if (e != null && e.LocalName == RibbonElementName)
            {
                foreach (XmlElement child in RibbonXml.Children(e))
                    if (child.LocalName == ElementName)
                        return child;
                return null;
            }
            return e != null && e.LocalName == ElementName ? e : null;
        }

        private static RibbonContent FromXml(XmlElement e)
        {
            RibbonContent content = new RibbonContent();
            content.MenuGroupName = RibbonXml.Get(e, "MenuGroupName");
            foreach (XmlElement child in RibbonXml.Children(e))
            {
                if (child.LocalName == RibbonTabSource.ElementName)
                    content._tabSources.Add(RibbonTabSource.FromXml(child));
                else if (child.LocalName == RibbonWorkspace.ElementName)
                    content._workspaces.Add(RibbonWorkspace.FromXml(child));
                else
                    content._kept.Add(child);
            }
            return content;
        }

        /// <summary>The RibbonContent element as XML text (no declaration), indented if asked.</summary>
        public string Save(bool indent)
        {
            XmlDocument doc = new XmlDocument();
            XmlElement e = doc.CreateElement(ElementName);
            doc.AppendChild(e);
            RibbonXml.Set(e, "MenuGroupName", MenuGroupName);
            foreach (RibbonTabSource tab in _tabSources)
                if (tab != null)
                    e.AppendChild(tab.ToXml(doc));
            foreach (RibbonWorkspace ws in _workspaces)
                if (ws != null)
                    e.AppendChild(ws.ToXml(doc, this));
            RibbonXml.AppendKept(e, _kept);

            StringBuilder text = new StringBuilder();
            XmlWriterSettings settings = new XmlWriterSettings();
            settings.Indent = indent;
            settings.OmitXmlDeclaration = true;
            using (XmlWriter writer = XmlWriter.Create(text, settings))
                e.WriteTo(writer);
            return text.ToString();
        }

        /// <summary>
        /// Copies a workspace for the content dest: returns a new workspace (not added to dest) with
        /// src's values and tabs; each tab source those tabs show is copied into dest.TabSources unless
        /// dest already has one with that Id, which the copy then uses. The MenuMacroIds of the command
        /// buttons on those tab sources are added to macroIds (each once).
        /// </summary>
        public RibbonWorkspace DeepClone(RibbonWorkspace src, RibbonContent dest, Collection<string> macroIds)
        {
            if (src == null)
                throw new ArgumentNullException("src");
            if (dest == null)
                throw new ArgumentNullException("dest");
            RibbonWorkspace copy = src.CloneHeader();
            foreach (RibbonWorkspaceTab tab in src.Tabs)
            {
                if (tab == null)
                    continue;
                RibbonTabSource source = tab.Tab;
                RibbonWorkspaceTab tabCopy;
                if (source == null)
                {
                    // Not found anywhere: keep the reference as it is.
                    tabCopy = new RibbonWorkspaceTab(null);
                    tabCopy.TabSourceId = tab.TabSourceId;
                    tabCopy.MenuGroupName = tab.MenuGroupName;
                }
                else
                {
                    RibbonTabSource target = dest.FindTabSource(source.Id, null);
                    if (target == null)
                    {
                        target = source.Clone();
                        dest.TabSources.Add(target);
                    }
                    tabCopy = new RibbonWorkspaceTab(target);
                    if (macroIds != null)
                        foreach (string id in source.MacroIds())
                            if (!macroIds.Contains(id))
                                macroIds.Add(id);
                }
                copy.Tabs.Add(tabCopy);
            }
            return copy;
        }

        /// <summary>
        /// Links what the content refers to: each command button on its tab sources gets the macro
        /// (MenuMacro) whose Id is its MenuMacroId, looked up in menuGroups (first match wins), and
        /// each workspace tab whose tab source is not in this content is linked to the tab source of
        /// that Id in the content of partials with its menu group.
        /// </summary>
        public void ResolveReferences(List<MenuGroupData> menuGroups, RibbonContentCollection partials)
        {
            Dictionary<string, HostMacro> macros = new Dictionary<string, HostMacro>(StringComparer.Ordinal);
            if (menuGroups != null)
            {
                foreach (MenuGroupData group in menuGroups)
                {
                    if (group == null)
                        continue;
                    foreach (HostMacro macro in group.MenuMacros.Values)
                        if (macro != null && macro.Id != null && !macros.ContainsKey(macro.Id))
                            macros.Add(macro.Id, macro);
                }
            }
            foreach (RibbonTabSource tab in _tabSources)
            {
                if (tab == null)
                    continue;
                foreach (Autodesk.Windows.RibbonItem item in tab.Items)
                {
                    RibbonCommandButton button = item as RibbonCommandButton;
                    HostMacro macro;
                    if (button != null && button.MenuMacroId != null && macros.TryGetValue(button.MenuMacroId, out macro))
                        button.MenuMacro = macro;
                }
            }
            foreach (RibbonWorkspace ws in _workspaces)
                if (ws != null)
                    foreach (RibbonWorkspaceTab tab in ws.Tabs)
                        if (tab != null)
                            tab.ResolveIn(partials);
        }

        /// <summary>
        /// The tab source with that Id, when menuGroupName is null or names this content's menu
        /// group; otherwise null.
        /// </summary>
        internal RibbonTabSource FindTabSource(string id, string menuGroupName)
        {
            if (id == null || (menuGroupName != null && menuGroupName != MenuGroupName))
                return null;
            foreach (RibbonTabSource tab in _tabSources)
                if (tab != null && string.Equals(tab.Id, id, StringComparison.Ordinal))
                    return tab;
            return null;
        }
    }

    /// <summary>Several ribbon contents, e.g. those of a file's partial files.</summary>
    public class RibbonContentCollection : Collection<RibbonContent>
    {
    }
}
