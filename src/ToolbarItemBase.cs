namespace Autodesk.AutoCAD.Customization
{
    /// <summary>
    /// Common base for the entries of a toolbar or tool panel: buttons, flyouts and controls. It
    /// gives access to the parent as a Toolbar.
    /// </summary>
    public abstract class ToolbarItemBase : CustomizationElement
    {
        protected ToolbarItemBase(ElementBase parent) : base(parent)
        {
        }

        public new Toolbar Parent
        {
            get
            {
                return ((Toolbar)base.Parent);
            }
            set
            {
                base.Parent = value;
            }
        }

        /// <summary>
        /// Puts the new item into its parent's items at index; -1 or an index past the end
        /// appends.
        /// </summary>
        internal void InsertInParent(int index)
        {
            if (index > -1 &&
                index < Parent.ToolbarItems.Count)
            {
                Parent.ToolbarItems.Insert(index, this);
            }
            else
                Parent.ToolbarItems.Add(this);
        }
    }
}
