// Part of the stand-in for the host program's ribbon content (namespace Autodesk.AutoCAD.Ribbon):
// small helpers that read and write the attributes of the ribbon content XML, and a collection that
// tells its items which object owns them.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Xml;

namespace Autodesk.AutoCAD.Ribbon
{
    internal static class RibbonXml
    {
        /// <summary>The attribute's value, or null when the element does not have it.</summary>
        public static string Get(XmlElement e, string name)
        {
            return e.HasAttribute(name) ? e.GetAttribute(name) : null;
        }

        /// <summary>Reads true/false/1/0 (any case); throws FormatException for other text.</summary>
        public static bool GetBool(XmlElement e, string name, bool missing)
        {
            string s = Get(e, name);
            return s == null ? missing : XmlConvert.ToBoolean(s.Trim().ToLowerInvariant());
        }

        /// <summary>Reads a named enum value; throws FormatException for an unknown name.</summary>
        public static T GetEnum<T>(XmlElement e, string name, T missing) where T : struct
        {
            string s = Get(e, name);
            if (s == null)
                return missing;
            T value;
            if (!Enum.TryParse(s.Trim(), true, out value) || !Enum.IsDefined(typeof(T), value))
                throw new FormatException(string.Format("'{0}' is not a {1}.", s, typeof(T).Name));
            return value;
        }

        /// <summary>Writes the attribute unless the value is null.</summary>
        public static void Set(XmlElement e, string name, string value)
        {
            if (value != null)
                e.SetAttribute(name, value);
        }

        public static void SetBool(XmlElement e, string name, bool value)
        {
            e.SetAttribute(name, XmlConvert.ToString(value));
        }

        /// <summary>The child elements, skipping text, whitespace and comments.</summary>
        public static IEnumerable<XmlElement> Children(XmlNode e)
        {
            foreach (XmlNode n in e.ChildNodes)
            {
                XmlElement child = n as XmlElement;
                if (child != null)
                    yield return child;
            }
        }

        /// <summary>Copies kept elements (ones Load does not turn into objects) into an output element.</summary>
        public static void AppendKept(XmlElement parent, List<XmlElement> kept)
        {
            foreach (XmlElement k in kept)
                parent.AppendChild(parent.OwnerDocument.ImportNode(k, true));
        }

        public static List<XmlElement> CopyKept(List<XmlElement> kept)
        {
            List<XmlElement> copy = new List<XmlElement>();
            foreach (XmlElement k in kept)
                copy.Add((XmlElement)k.CloneNode(true));
            return copy;
        }
    }

    /// <summary>A collection that calls back when an item enters (true) or leaves (false) it.</summary>
    internal sealed class OwnedCollection<T> : Collection<T> where T : class
    {
        private readonly Action<T, bool> _attach;

        public OwnedCollection(Action<T, bool> attach)
        {
            _attach = attach;
        }

        protected override void InsertItem(int index, T item)
        {
            base.InsertItem(index, item);
            if (item != null)
                _attach(item, true);
        }

        protected override void SetItem(int index, T item)
        {
            T old = this[index];
            base.SetItem(index, item);
            if (old != null)
                _attach(old, false);
            if (item != null)
                _attach(item, true);
        }

        protected override void RemoveItem(int index)
        {
            T old = this[index];
            base.RemoveItem(index);
            if (old != null)
                _attach(old, false);
        }

        protected override void ClearItems()
        {
            List<T> old = new List<T>(this);
            base.ClearItems();
            foreach (T item in old)
                if (item != null)
                    _attach(item, false);
        }
    }
}
