using System;
using System.Xml;
using System.Xml.Serialization;
using Autodesk.AutoCAD.Customization.CollectionHelpers;

namespace Autodesk.AutoCAD.Customization
{
    /// <summary>
    /// A button entry whose macro is found through MacroID. A null MacroID marks a blank line.
    /// </summary>
    [XmlType()]
    public class ButtonItem : CustomizationReference
    {
        // This constructor is provided as part of the XmlSerializer
        // contract.  It is not part of the public API.
        internal ButtonItem() : base( null )
        {
        }

        public ButtonItem(ButtonGroup parent) : this(parent, null)
        {
        }

        public ButtonItem(ButtonGroup parent, MenuMacro menuMacro) : this(parent, menuMacro, -1)
        {
        }

        public ButtonItem(ButtonGroup parent, MenuMacro menuMacro, int index)
            : base(parent, (menuMacro == null ? null : menuMacro.ElementID))
        {
            if (index > -1 &&
                index < this.Parent.ButtonItems.Count)
            {
                this.Parent.ButtonItems.Insert(index, this);
            }
            else
                this.Parent.ButtonItems.Add(this);
        }

        /// <summary>
        /// Copy constructor for a ButtonItem
        /// </summary>
        /// <param name="buttonItem"></param>
        public ButtonItem(ButtonGroup parent, ButtonItem buttonItem, int index)
            : base(parent)
        {
            // With a null source the item is never added to the parent.
            if (buttonItem == null)
                return;

            if (index > -1 && index < this.Parent.ButtonItems.Count)
                this.Parent.ButtonItems.Insert(index, this);
            else
                this.Parent.ButtonItems.Add(this);

            if (!buttonItem.BlankLine)
            {
                // If ButtonItem is pointing at MenuMacro, Clone referenced Macro
                MenuMacro macro = CustomizationSection.CloneMenuMacro(buttonItem.MenuMacroReference, false);
                this.MacroID = macro.ElementID;
            }
        }

        [XmlAttribute()]
        public bool BlankLine
        {
            get { return MacroID == null; }
        }

        [XmlIgnore()]
        public new ButtonGroup Parent
        {
            set
            {
                base.Parent = value;
            }
            get
            {
                return ((ButtonGroup)base.Parent);
            }
        }

        internal override void PostProcess(ElementBase obj)
        {
            base.PostProcess((CustomizationElement)obj);
        }

        public override void Replace(CustomizationElement item)
        {
            ButtonItem bi = item as ButtonItem;
            if (bi == null)
                throw new InvalidCastException(LocalAPIResources.GetString("API_Invalid_Type"));

            MacroID = bi.MacroID;

            if (!Util.IsEqualNoCase(this.ElementID, bi.ElementID))
                this.ElementID = bi.ElementID;
        }

        internal override string GetUIDPrefix()
        {
            /* Unique within a menu group or cuix file, but is not unique across files.
             * For example, it is common to see UIDs like "WS1" and "WorkspaceHistory"
             * being reused across cuix and/or cui menu files.  A variety of prefixes
             * are needed to avoid these common UIDs from being in conflict with one
             * another.
             */ 
            return "BI" + UserPrefix();
        }

        public override void FillPropertyBag(IPropertyBag bag)
        {
            // Blank lines have no macro, so they show only the flags that exist in the build
            // environment.
            if (!this.BlankLine)
                addProperties(bag, false/* do not include images */, true/* include name*/);

            if (CustomizationSection.IsAcadBldEnv())
            {
                bag.AddProperty(
                    this,
                    "OEMSupport",
                    "Supported by OEM",
                    typeof(bool),
                    Util.PROP_CAT_Internal,
                    "Is this Button Item available in OEM products?",
                    this.OEMSupport,
                    "",	// Pass the empty string so the default parse/output functions are used on this.
                    PropertyConverters.LocalizedBooleanConverter);

                bag.AddProperty(
                    this,
                    "LTSupport",
                    "Supported by LT",
                    typeof(bool),
                    Util.PROP_CAT_Internal,
                    "Is this Button Item available in AutoCAD LT?",
                    this.LTSupport,
                    "",	// Pass the empty string so the default parse/output functions are used on this.
                    PropertyConverters.LocalizedBooleanConverter);
            }
        }
    }
}
