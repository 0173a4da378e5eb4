#if !ONLY_NAMESPACE_DECLARATION
namespace Autodesk.AutoCAD.Customization
{
    using System;

    public class ToolbarItemCollection : CustomizationCollection
    {
        // Constructor
        public ToolbarItemCollection(CustomizationElement owner) : base(owner)
        {
        }

        // Methods (to support CustomizationCollection)
        protected override void OnValidate(object value)
        {
            base.OnValidate(value);
            if (!(value is ToolbarItemBase))
            {
                throw new InvalidCastException(LocalAPIResources.GetString("API_Invalid_Type"));
            }
        }

        // Methods (AutoCAD. public)
        public void Add(ToolbarItemBase toolbarItem)
        {
            if (!CustomizationSection.IsParsing && List.Contains(toolbarItem))
                return;
            OnInsert(List.Count, toolbarItem);
            List.Add(toolbarItem);
        }

        public void Remove(int index)
        {
            List.RemoveAt(index);
        }

        public void Remove(ToolbarItemBase element)
        {
            if (List.Contains(element))
                List.Remove(element);
        }

        // The Indexer
        public ToolbarItemBase this[int index]
        {
            get { return (ToolbarItemBase)List[index]; }
            set { List[index] = value; }
        }

        public void Insert(int index, ToolbarItemBase value)
        {
            List.Insert(index, value);
        }

        public Int32 IndexOf(ToolbarItemBase value)
        {
            return List.IndexOf(value);
        }

        public Boolean Contains(ToolbarItemBase value)
        {
            return List.Contains(value);
        }

        public void CopyTo(ToolbarItemBase[] array, Int32 index)
        {
            List.CopyTo(array, index);
        }

        public ToolbarItemBase Clone(ToolbarItemBase sourceMenuItem, ToolbarItemBase insertBefore)
        {
            int index = -1;
            ToolbarItemBase tmpMenuItem = null;
            if (insertBefore != null)
            {
                index = IndexOf(insertBefore);
            }
            if (sourceMenuItem is ToolbarButton)
            {
                tmpMenuItem = new ToolbarButton((ToolbarButton)sourceMenuItem, (Toolbar)Owner, index);
            }
            else if (sourceMenuItem is ToolbarFlyout)
            {
                tmpMenuItem = new ToolbarFlyout((ToolbarFlyout)sourceMenuItem, (Toolbar)Owner, index);
            }
            else if (sourceMenuItem is ToolbarControl)
            {
                tmpMenuItem = new ToolbarControl((ToolbarControl)sourceMenuItem, (Toolbar)Owner, index);
            }

            if (tmpMenuItem != null)
            {
                OnModified();
            }
            return tmpMenuItem;
        }
    }

} // namespace Autodesk.AutoCAD.Customization

#endif // !ONLY_NAMESPACE_DECLARATION
