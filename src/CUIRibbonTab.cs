/*
 * Wraps a workspace ribbon tab for the property editor and exposes the inner tab's title as Name,
 * along with its description, alias and image. The image is held as a string in msImage. The
 * constructor reads it once from the tab, as either a bitmap's local path or a resource id. A
 * later set goes through SetImage and updates msImage only if SetImage returns without throwing.
 * Name and Description changes call UpdateRevision, while Aliases and Image changes do not.
 */
using System;
using System.Windows;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Xml; // needed for XmlNode
using System.Xml.Serialization;
using Autodesk.Windows;
using Autodesk.AutoCAD.Ribbon;
using Autodesk.AutoCAD.Internal;
using System.Windows.Media.Imaging;
using System.IO;

namespace Autodesk.AutoCAD.Customization
{
    public class CUIRibbonTab : CUIRibbonElement
    {
        /// <summary>
        /// Cached image string. Image returns it without reading the tab again, so a change made to
        /// the tab's image by another route after construction does not show here.
        /// </summary>
        string msImage = null;
        /// <summary>
        /// Public constructor.
        /// </summary>
        /// <param name="ribbonContentObj">A value to wrap.</param>
        /// <param name="menuGroup">Owning menu group.</param>
        public CUIRibbonTab(DependencyObject ribbonContentObj, MenuGroup menuGroup)
            : base(ribbonContentObj, menuGroup)
        {
            // Read once at construction; GetImage returns an empty string when the wrapped tab or
            // its inner Tab is null.
            msImage = GetImage();
        }

        /// <summary>
        /// Wrapped RibbonTab.
        /// </summary>
        public RibbonWorkspaceTab RibbonTab
        {
            get
            {
                // The as-cast gives null when the wrapped object is not a RibbonWorkspaceTab.
                return RibbonContentObject as RibbonWorkspaceTab;
            }
        }

        #region Customization properties.

        /// <summary>
        /// The user short name for this tab.
        /// </summary>
        [XmlIgnore()]
        public string Name
        {
            get
            {
                // Name is the Title of the inner tab, reached through the workspace tab's Tab.
                return RibbonTab.Tab.Title;
            }
            set
            {
                

                // A blank name throws before anything is written, and the title stays as it was.
                if (Util.IsEmpty(value))
                {
                    string template = LocalAPIResources.GetString("ERROR_value_cannot_be_blank");
                    string message = string.Format(template, "Name");
                    throw new ArgumentOutOfRangeException("Name", message);
                }
                
                if (Name != value)
                { 
                    RibbonTab.Tab.Title = value;
                    UpdateRevision();
                }
            }
        }

        /// <summary>
        /// The description for this control.
        /// </summary>
        [XmlIgnore()]
        public string Description
        {
            get
            {
                return RibbonTab.Tab.Description;
            }
            set
            {
                if (Description != value)
                {
                    RibbonTab.Tab.Description = value;
                    UpdateRevision();
                }
            }
        }

        public string Aliases
        {
            get
            {
                return RibbonTab.Tab.Alias;
            }
            set
            {
                // An alias change is written without calling UpdateRevision.
                if (Aliases != value)
                {
                    RibbonTab.Tab.Alias = value;
                }
            }
        }

        /// <summary>
        /// Source image for this control.
        /// </summary>
        public string Image
        {
            get
            {
                return msImage;
            }
            set
            {
                // If SetImage throws, the exception is swallowed and msImage keeps its previous
                // string, so the editor goes on showing the old image value.
                try
                {
                    SetImage(value);
                    msImage = value;
                }
                catch (Exception exp)
                {
                    exp.GetHashCode();
                }
            }
        }

        #endregion

        #region Overides

        /// <summary>
        /// Send properties to the property editor.
        /// </summary>
        /// <param name="bag">The property bag to use.</param>
        public override void FillPropertyBag(IPropertyBag bag)
        {
            string desc = LocalAPIResources.GetString("WS_PROP_Description_RibbonTab");
            // The last argument is true only when IsBldEnv is false and the element has not been
            // user modified.
            bag.AddProperty(this, "Name", LocalAPIResources.GetString("PROP_Name_Name"),
                typeof(string), Util.PROP_CAT_General,
                desc, this.Name, !Autodesk.AutoCAD.Customization.CustomizationSection.IsBldEnv() && !this.UserModified());
            // The same localized tab description is used for the Name and Description rows, and it
            // is formatted into the element ID description below.
            bag.AddProperty(this, "Description",
                LocalAPIResources.GetString("PROP_Name_Description"),
                typeof(string), Util.PROP_CAT_General,
                desc, this.Description);
            bag.AddProperty(this, "Aliases",
                LocalAPIResources.GetString("PROP_Name_Aliases"),
                typeof(string), Util.PROP_CAT_Advanced,
                LocalAPIResources.GetString("PROP_Description_Aliases"), this.Aliases);
            string sDesc = String.Format(LocalAPIResources.GetString("PROP_Description_UID"), desc);
            // This row shows the inner tab's Id, not the base ElementID.
            bag.AddProperty(this, "ElementID",
                LocalAPIResources.GetString("PROP_Name_UID"),
                typeof(string), Util.PROP_CAT_Advanced,
                sDesc, this.RibbonTab.Tab.Id, true);
            // The Image row names ImageFileNameEditor by its type string, and no converter is
            // used.
            bag.AddProperty(this, "Image",
                LocalAPIResources.GetString("PROP_Name_Image"),
                typeof(string),
                LocalAPIResources.GetString("PROP_Category_Image"),
                LocalAPIResources.GetString("PROP_Description_Image"),
                this.Image, "Autodesk.AutoCAD.Customization.ImageFileNameEditor", PropertyConverters.NOCONVERTER);
        }

        private string GetImage()
        {
            string sImage = "";
            // With no wrapped tab or no inner Tab, the result is an empty string, not null.
            if ((null == RibbonTab ) || (null == RibbonTab.Tab))
            {
                return sImage;
            }
            if (null != RibbonTab.Tab.Image)
            {
                // Only a BitmapImage source yields a path; any other image kind falls through to
                // the resource id lookup.
                BitmapImage tabImage = RibbonTab.Tab.Image as BitmapImage;
                if (null != tabImage)
                {
                    sImage = tabImage.UriSource.LocalPath;
                }
            }

            // If no file path was found because there is no image, the image is not a bitmap, or
            // the path is empty, the tab's image resource id is used instead.
            if (String.IsNullOrEmpty(sImage))
            {
                sImage = Autodesk.AutoCAD.Ribbon.ResourceImage.GetImageResourceId(RibbonTab.Tab);
            }
            return sImage;
        }

        private void SetImage(string sImage)
        {
            // For an existing file, the bitmap is loaded and the resource id is cleared, which
            // leaves the file bitmap as the only image source recorded on the tab.
            if (File.Exists(sImage))
            {
                BitmapImage buttonImage = new BitmapImage(new Uri(sImage));
                RibbonTab.Tab.Image = buttonImage;
                ResourceImage.SetImageResourceId(RibbonTab.Tab, null);
            }
            else
            {
                // Any other string is stored as a resource id, and Tab.Image is left as it was.
                ResourceImage.SetImageResourceId(RibbonTab.Tab, sImage);
            }
        }

        #endregion
    }
}
