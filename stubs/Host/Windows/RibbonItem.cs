// Stand-in for the host program's ribbon item types (namespace Autodesk.Windows): the base ribbon
// item with its plain display values, its source item and its metadata. Plain data, no rendering.
using System;
using System.Windows;

namespace Autodesk.Windows
{
    /// <summary>Size of a ribbon item.</summary>
    public enum RibbonItemSize
    {
        Standard,
        Large
    }

    /// <summary>How an item may shrink when its panel is resized (flags).</summary>
    [Flags]
    public enum RibbonItemResizeStyle
    {
        None = 0,
        CollapseLargeImages = 1
    }

    /// <summary>Descriptive data about an item's kind.</summary>
    public class RibbonItemMetaData
    {
        public RibbonItemMetaData(string displayName)
        {
            DisplayName = displayName;
        }

        public string DisplayName { get; private set; }
    }

    /// <summary>A ribbon item: holds the values set on it.</summary>
    public class RibbonItem : DependencyObject
    {
        public RibbonItem()
        {
            Size = RibbonItemSize.Standard;
            ShowText = true;
        }

        public string Name { get; set; }
        public string Text { get; set; }
        public string Description { get; set; }
        public RibbonItemSize Size { get; set; }
        public bool ShowText { get; set; }
        public bool ShowAsButton { get; set; }

        /// <summary>The item this one was made from; null until CreateSourceItem is called.</summary>
        public RibbonItem SourceItem { get; private set; }

        /// <summary>Makes SourceItem a new item of the same type holding a copy of this item's values.</summary>
        public void CreateSourceItem()
        {
            SourceItem = Clone();
        }

        /// <summary>Metadata whose display name is the item's type name.</summary>
        public RibbonItemMetaData GetMetaData()
        {
            return new RibbonItemMetaData(GetType().Name);
        }

        /// <summary>A new item of the same type with this item's values (not its source item).</summary>
        internal RibbonItem Clone()
        {
            RibbonItem copy = (RibbonItem)Activator.CreateInstance(GetType());
            CopyTo(copy);
            return copy;
        }

        internal virtual void CopyTo(RibbonItem target)
        {
            target.Name = Name;
            target.Text = Text;
            target.Description = Description;
            target.Size = Size;
            target.ShowText = ShowText;
            target.ShowAsButton = ShowAsButton;
        }
    }
}
