// Stand-in for the host program's ribbon workspace (namespace Autodesk.AutoCAD.Ribbon): which tabs a
// workspace shows, each tab referring to a tab source by id (and by menu group when the tab source
// lives in another file's ribbon content), read from and written to the ribbon content XML.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;
using System.Xml;

namespace Autodesk.AutoCAD.Ribbon
{
    public class RibbonWorkspace
    {
        internal const string ElementName = "RibbonWorkspace";

        private readonly Collection<RibbonWorkspaceTab> _tabs;
        private List<XmlElement> _kept = new List<XmlElement>();

        public RibbonWorkspace()
        {
            _tabs = new OwnedCollection<RibbonWorkspaceTab>((tab, added) =>
            {
                if (added)
                    tab.Workspace = this;
                else if (tab.Workspace == this)
                    tab.Workspace = null;
            });
        }

        public string Id { get; set; }
        public string Title { get; set; }
        public bool ShowPanelTitleInHorizontalOrientation { get; set; }
        public Collection<RibbonWorkspaceTab> Tabs { get { return _tabs; } }

        /// <summary>The content whose Workspaces hold this workspace.</summary>
        internal RibbonContent Content { get; set; }

        /// <summary>
        /// Reads one workspace from its XML (a RibbonWorkspace element, as RibbonContent.Save writes
        /// it). Returns null when the text is empty, is not well-formed XML, has another root element
        /// or holds a value that cannot be read.
        /// </summary>
        public static RibbonWorkspace Load(string xml)
        {
            if (string.IsNullOrEmpty(xml))
                return null;
            XmlDocument doc = new XmlDocument();
            try
            {
                doc.LoadXml(xml);
            }
            catch (XmlException)
            {
                return null;
            }
            if (doc.DocumentElement == null || doc.DocumentElement.LocalName != ElementName)
                return null;
            try
            {
                return FromXml(doc.DocumentElement);
            }
            catch (FormatException)
            {
                return null;
            }
        }

        internal static RibbonWorkspace FromXml(XmlElement e)
        {
            RibbonWorkspace ws = new RibbonWorkspace();
            ws.Id = RibbonXml.Get(e, "Id");
            ws.Title = RibbonXml.Get(e, "Title");
            ws.ShowPanelTitleInHorizontalOrientation = RibbonXml.GetBool(e, "ShowPanelTitleInHorizontalOrientation", false);
            foreach (XmlElement child in RibbonXml.Children(e))
            {
                if (child.LocalName == RibbonWorkspaceTab.ElementName)
                {
                    RibbonWorkspaceTab tab = new RibbonWorkspaceTab(null);
                    tab.TabSourceId = RibbonXml.Get(child, "TabSourceId");
                    tab.MenuGroupName = RibbonXml.Get(child, "MenuGroupName");
                    ws._tabs.Add(tab);
                }
                else
                    ws._kept.Add(child);
            }
            return ws;
        }

        /// <summary>Writes the workspace; owner is the content being saved (it decides which tabs name their menu group).</summary>
        internal XmlElement ToXml(XmlDocument doc, RibbonContent owner)
        {
            XmlElement e = doc.CreateElement(ElementName);
            RibbonXml.Set(e, "Id", Id);
            RibbonXml.Set(e, "Title", Title);
            RibbonXml.SetBool(e, "ShowPanelTitleInHorizontalOrientation", ShowPanelTitleInHorizontalOrientation);
            foreach (RibbonWorkspaceTab tab in _tabs)
            {
                if (tab == null)
                    continue;
                XmlElement t = doc.CreateElement(RibbonWorkspaceTab.ElementName);
                RibbonXml.Set(t, "TabSourceId", tab.LinkedId);
                string group = tab.MenuGroupName;
                if (group != null && (owner == null || group != owner.MenuGroupName))
                    t.SetAttribute("MenuGroupName", group);
                e.AppendChild(t);
            }
            RibbonXml.AppendKept(e, _kept);
            return e;
        }

        /// <summary>A copy with the same values whose tabs are not yet linked to anything.</summary>
        internal RibbonWorkspace CloneHeader()
        {
            RibbonWorkspace copy = new RibbonWorkspace();
            copy.Id = Id;
            copy.Title = Title;
            copy.ShowPanelTitleInHorizontalOrientation = ShowPanelTitleInHorizontalOrientation;
            copy._kept = RibbonXml.CopyKept(_kept);
            return copy;
        }
    }

    /// <summary>
    /// A tab of a ribbon workspace. It refers to its tab source by TabSourceId; a tab read from XML
    /// finds the tab source in its workspace's content (or, for another menu group, through
    /// RibbonContent.ResolveReferences) the first time Tab is read.
    /// </summary>
    public class RibbonWorkspaceTab : DependencyObject
    {
        internal const string ElementName = "RibbonWorkspaceTab";

        private RibbonTabSource _tab;
        private string _tabSourceId;
        private string _menuGroupName;

        public RibbonWorkspaceTab(RibbonTabSource tab)
        {
            _tab = tab;
            if (tab != null)
                _tabSourceId = tab.Id;
        }

        /// <summary>The tab source shown, or null while it cannot be found.</summary>
        public RibbonTabSource Tab
        {
            get
            {
                if (_tab == null && Workspace != null && Workspace.Content != null)
                    _tab = Workspace.Content.FindTabSource(_tabSourceId, _menuGroupName);
                return _tab;
            }
        }

        /// <summary>The Id of the tab source; setting another id drops the link to the current one.</summary>
        public string TabSourceId
        {
            get { return _tabSourceId; }
            set
            {
                _tabSourceId = value;
                if (_tab != null && _tab.Id != value)
                    _tab = null;
            }
        }

        /// <summary>
        /// The menu group of the tab source: that of its content once linked, else the name read from
        /// the XML (null meaning the workspace's own menu group).
        /// </summary>
        internal string MenuGroupName
        {
            get
            {
                RibbonTabSource tab = Tab;
                return tab != null && tab.Content != null ? tab.Content.MenuGroupName : _menuGroupName;
            }
            set { _menuGroupName = value; }
        }

        internal RibbonWorkspace Workspace { get; set; }

        /// <summary>The id to write: the linked tab source's id, else TabSourceId.</summary>
        internal string LinkedId
        {
            get { return _tab != null ? _tab.Id : _tabSourceId; }
        }

        /// <summary>Links the tab to a tab source of the given ribbon contents when it has none yet.</summary>
        internal void ResolveIn(IEnumerable<RibbonContent> contents)
        {
            if (Tab != null || _tabSourceId == null || contents == null)
                return;
            foreach (RibbonContent content in contents)
            {
                if (content == null || (_menuGroupName != null && content.MenuGroupName != _menuGroupName))
                    continue;
                _tab = content.FindTabSource(_tabSourceId, null);
                if (_tab != null)
                    return;
            }
        }
    }
}
