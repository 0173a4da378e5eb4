// Stand-in for the host program's ribbon tab definition (namespace Autodesk.AutoCAD.Ribbon): a tab
// source with its names, image and the items it holds, read from and written to the ribbon content
// XML.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;
using System.Xml;
using Autodesk.Windows;

namespace Autodesk.AutoCAD.Ribbon
{
    public class RibbonTabSource : DependencyObject
    {
        internal const string ElementName = "RibbonTabSource";

        private readonly Collection<RibbonItem> _items = new Collection<RibbonItem>();
        private List<XmlElement> _kept = new List<XmlElement>();

        /// <summary>A new tab source with a fresh unique Id.</summary>
        public RibbonTabSource()
        {
            Id = "ID_" + Guid.NewGuid().ToString("N");
        }

        public string Id { get; private set; }
        public string Name { get; set; }
        public string Title { get; set; }
        public string Description { get; set; }
        public string Alias { get; set; }

        /// <summary>The tab image (callers store a WPF bitmap here); kept in memory only, not in the XML.</summary>
        public object Image { get; set; }

        /// <summary>The items on the tab, e.g. command buttons.</summary>
        public Collection<RibbonItem> Items { get { return _items; } }

        /// <summary>The content whose TabSources hold this tab source.</summary>
        internal RibbonContent Content { get; set; }

        internal RibbonTabSource Clone()
        {
            RibbonTabSource copy = new RibbonTabSource();
            copy.Id = Id;
            copy.Name = Name;
            copy.Title = Title;
            copy.Description = Description;
            copy.Alias = Alias;
            copy.Image = Image;
            ResourceImage.SetImageResourceId(copy, ResourceImage.GetImageResourceId(this));
            foreach (RibbonItem item in _items)
                copy._items.Add(item == null ? null : item.Clone());
            copy._kept = RibbonXml.CopyKept(_kept);
            return copy;
        }

        /// <summary>The MenuMacroIds of the command buttons on the tab.</summary>
        internal IEnumerable<string> MacroIds()
        {
            foreach (RibbonItem item in _items)
            {
                RibbonCommandButton button = item as RibbonCommandButton;
                if (button != null && !string.IsNullOrEmpty(button.MenuMacroId))
                    yield return button.MenuMacroId;
            }
        }

        internal static RibbonTabSource FromXml(XmlElement e)
        {
            RibbonTabSource tab = new RibbonTabSource();
            string id = RibbonXml.Get(e, "Id");
            if (id != null)
                tab.Id = id;
            tab.Name = RibbonXml.Get(e, "Name");
            tab.Title = RibbonXml.Get(e, "Title");
            tab.Description = RibbonXml.Get(e, "Description");
            tab.Alias = RibbonXml.Get(e, "Alias");
            ResourceImage.SetImageResourceId(tab, RibbonXml.Get(e, "ImageResourceId"));
            foreach (XmlElement child in RibbonXml.Children(e))
            {
                RibbonItem item = ItemFromXml(child);
                if (item != null)
                    tab._items.Add(item);
                else
                    tab._kept.Add(child);
            }
            return tab;
        }

        internal XmlElement ToXml(XmlDocument doc)
        {
            XmlElement e = doc.CreateElement(ElementName);
            RibbonXml.Set(e, "Id", Id);
            RibbonXml.Set(e, "Name", Name);
            RibbonXml.Set(e, "Title", Title);
            RibbonXml.Set(e, "Description", Description);
            RibbonXml.Set(e, "Alias", Alias);
            RibbonXml.Set(e, "ImageResourceId", ResourceImage.GetImageResourceId(this));
            foreach (RibbonItem item in _items)
                if (item != null)
                    e.AppendChild(ItemToXml(doc, item));
            RibbonXml.AppendKept(e, _kept);
            return e;
        }

        /// <summary>
        /// Builds a command button or a plain item from its element; returns null for any other
        /// element, which the tab source then keeps as XML.
        /// </summary>
        private static RibbonItem ItemFromXml(XmlElement e)
        {
            RibbonItem item;
            if (e.LocalName == "RibbonCommandButton")
                item = new RibbonCommandButton { MenuMacroId = RibbonXml.Get(e, "MenuMacroId") };
            else if (e.LocalName == "RibbonItem")
                item = new RibbonItem();
            else
                return null;
            item.Name = RibbonXml.Get(e, "Name");
            item.Text = RibbonXml.Get(e, "Text");
            item.Description = RibbonXml.Get(e, "Description");
            item.Size = RibbonXml.GetEnum(e, "Size", RibbonItemSize.Standard);
            item.ShowText = RibbonXml.GetBool(e, "ShowText", true);
            item.ShowAsButton = RibbonXml.GetBool(e, "ShowAsButton", false);
            return item;
        }

        /// <summary>Writes an item as an element named after its type with its RibbonItem values.</summary>
        private static XmlElement ItemToXml(XmlDocument doc, RibbonItem item)
        {
            XmlElement e = doc.CreateElement(item.GetType().Name);
            RibbonXml.Set(e, "Name", item.Name);
            RibbonXml.Set(e, "Text", item.Text);
            RibbonXml.Set(e, "Description", item.Description);
            RibbonXml.Set(e, "Size", item.Size.ToString());
            RibbonXml.SetBool(e, "ShowText", item.ShowText);
            RibbonXml.SetBool(e, "ShowAsButton", item.ShowAsButton);
            RibbonCommandButton button = item as RibbonCommandButton;
            if (button != null)
                RibbonXml.Set(e, "MenuMacroId", button.MenuMacroId);
            return e;
        }
    }
}
