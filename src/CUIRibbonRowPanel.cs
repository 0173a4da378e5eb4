/*
 * Wraps a RibbonRowPanel for the property editor. It exposes the panel's text as Name, its
 * description, a large-image collapse flag kept as one bit of ResizeStyle, and a row count. The
 * Name and Description setters write to the wrapped panel only when the value changes, and only
 * then call UpdateRevision. FillPropertyBag lists these values together with the element ID.
 */
using System;
using System.Windows;
using System.ComponentModel;
using System.Text;
using System.Xml; // needed for XmlNode
using System.Xml.Serialization;
using Autodesk.AutoCAD.Internal;
using Autodesk.Windows;
using Autodesk.AutoCAD.Ribbon;

namespace Autodesk.AutoCAD.Customization
{
    public class CUIRibbonRowPanel : CUIRibbonItem
    {
        public CUIRibbonRowPanel(DependencyObject ribbonContentObj, MenuGroup menuGroup)
            : base(ribbonContentObj, menuGroup)
        {
        }

        public RibbonRowPanel RibbonRowPanel
        {
            get
            {
                // The as-cast gives null when the wrapped object is not a RibbonRowPanel, and
                // every member below then throws.
                return RibbonContentObject as RibbonRowPanel;
            }
        }

        /// <summary>
        /// The user short name for this row panel.
        /// </summary>
        public string Name
        {
            get
            {
                return RibbonRowPanel.Text;
            }
            set
            {
                // A blank name is rejected before anything is written, so the panel keeps its old
                // text. The localized message is formatted with the property name.
                if (Util.IsEmpty(value))
                {
                    string template = LocalAPIResources.GetString("ERROR_value_cannot_be_blank");
                    string message = string.Format(template, "Name");
                    throw new ArgumentOutOfRangeException("Name", message);
                }

                // If the name is the same, nothing is written and UpdateRevision is not called.
                if (Name != value)
                {
                    RibbonRowPanel.Text = value;
                    UpdateRevision();
                }
            }
        }
        /// <summary>
        /// The description for this property.
        /// </summary>
        public string Description
        {
            get
            {
                return RibbonRowPanel.Description;
            }
            set
            {
                // Unlike Name, a blank or null description is accepted.
                if (Description != value)
                {
                    RibbonRowPanel.Description = value;
                    UpdateRevision();
                }
            }
        }

        public bool CollapseLargeImages
        {
            get
            {
                // Only the CollapseLargeImages bit is tested, so other resize flags on the panel
                // do not affect the result.
                return (RibbonRowPanel.ResizeStyle & RibbonItemResizeStyle.CollapseLargeImages) == RibbonItemResizeStyle.CollapseLargeImages;
            }
            set
            {
                if (value == true)
                {
                    // OR sets only this bit, and AND with its complement clears only this bit, so
                    // any other ResizeStyle flags survive. Neither branch calls UpdateRevision.
                    RibbonRowPanel.ResizeStyle |= RibbonItemResizeStyle.CollapseLargeImages;
                }
                else
                {
                    RibbonRowPanel.ResizeStyle &= ~RibbonItemResizeStyle.CollapseLargeImages;
                }
            }


        }

        /// <summary>
        /// Private, yet listed in the bag by name; it counts the entries in the wrapped panel's
        /// Rows collection.
        /// </summary>
        private int Rows
        {
            get
            {
                RibbonRowCollection rows = this.RibbonRowPanel.Rows;
                return rows.Count;
            }
        }

        /// <summary>
        /// Send properties to the property editor.
        /// </summary>
        /// <param name="bag">The property bag to use.</param>
        public override void FillPropertyBag(IPropertyBag bag)
        {
            bag.AddProperty(this, "Name",
                LocalAPIResources.GetString("PROP_Name_Name"),
                typeof(string), Util.PROP_CAT_General,
                LocalAPIResources.GetString("PROP_Description_RibbonRowPanel_Name"), this.Name, true);

            string name = LocalAPIResources.GetString("NAME_Ribbon");
            // The localized ribbon name is formatted into the description template and reused
            // below in the element ID description.
            string desc = String.Format(LocalAPIResources.GetString("PROP_DESC_Description"), name);
            bag.AddProperty(this, "Description",
                LocalAPIResources.GetString("PROP_Name_Description"),
                typeof(string), Util.PROP_CAT_General,
                desc, this.Description);
            bag.AddProperty(this, "Rows",
                LocalAPIResources.GetString("PROP_Name_Rows"),
                typeof(int), Util.PROP_CAT_Appearance,
                LocalAPIResources.GetString("PROP_DESC_RowsOfPanel"), this.Rows, true);
            // The description of this row is a fixed English string.
            bag.AddProperty(this, "CollapseLargeImages",
                LocalAPIResources.GetString("PROP_Name_Resize"),
                typeof(bool), Util.PROP_CAT_Resize,
                "Automatically collapses large images when resizing the sub-panel", this.CollapseLargeImages, "", PropertyConverters.LocalizedBooleanConverter);
            desc = String.Format(LocalAPIResources.GetString("PROP_Description_UID"), name);
            // The ElementID shown here comes from the base element.
            bag.AddProperty(this, "ElementID",
                LocalAPIResources.GetString("PROP_Name_UID"),
                typeof(string), Util.PROP_CAT_Advanced,
                desc, this.ElementID, true);
        }



    }
}
