/*
 * Wraps a RibbonTabSource and exposes its name, its display title, description, alias and image as
 * property-editor rows. It works like the workspace tab wrapper but reads the source object
 * directly. Name and Title reject blank values, and Name, Title and Description call
 * UpdateRevision when they change. GetImage caches the image string in msImage at construction,
 * and the cache is replaced only when SetImage completes without throwing.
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
    public class CUIRibbonTabSource : CUIRibbonElement
    {
        /// <summary>
        /// Cached image string, returned by Image without reading the source again.
        /// </summary>
        string msImage = null;
        /// <summary>
        /// Public constructor.
        /// </summary>
        /// <param name="ribbonContentObj">A value to wrap.</param>
        /// <param name="menuGroup">Owning menu group.</param>
        public CUIRibbonTabSource(DependencyObject ribbonContentObj, MenuGroup menuGroup)
            : base(ribbonContentObj, menuGroup)
        {
            // GetImage reads RibbonTab.Image straight away, so the wrapped object must be a
            // RibbonTabSource or construction throws a NullReferenceException.
            msImage = GetImage();
        }

        /// <summary>
        /// Wrapped RibbonTab.
        /// </summary>
        public RibbonTabSource RibbonTab
        {
            get
            {
                // The as-cast gives null when the wrapped object is not a RibbonTabSource.
                return RibbonContentObject as RibbonTabSource;
            }
        }

        #region Customization properties.

        /// <summary>
        /// The user short name for this tab.
        /// </summary>
        public string Name
        {
            get
            {
                // Name and Title are separate fields of the source: Name appears as the Name row,
                // and Title appears as the display text row.
                return RibbonTab.Name;
            }
            set
            {
                // A blank name throws before anything is written, and the message is formatted
                // with "Name".
                if (Util.IsEmpty(value))
                {
                    string template = LocalAPIResources.GetString("ERROR_value_cannot_be_blank");
                    string message = string.Format(template, "Name");
                    throw new ArgumentOutOfRangeException("Name", message);
                }

                if (Name != value)
                {
                    RibbonTab.Name = value;
                    UpdateRevision();
                }
            }
        }

        /// <summary>
        /// The display text of this tab.
        /// </summary>
        public string Title
        {
            get
            {
                return RibbonTab.Title;
            }
            set
            {


                // A blank title throws in the same way, with the message formatted with "Title",
                // and the stored title is kept.
                if (Util.IsEmpty(value))
                {
                    string template = LocalAPIResources.GetString("ERROR_value_cannot_be_blank");
                    string message = string.Format(template, "Title");
                    throw new ArgumentOutOfRangeException("Title", message);
                }

                if (Title != value)
                {
                    RibbonTab.Title = value;
                    UpdateRevision();
                }
            }
        }

        public string Description
        {
            get
            {
                return RibbonTab.Description;
            }
            set
            {
                // Unlike Name and Title, a blank or null description is accepted.
                if (Description != value)
                {
                    RibbonTab.Description = value;
                    UpdateRevision();
                }
            }
        }

        public string Aliases
        {
            get
            {
                return RibbonTab.Alias;
            }
            set
            {
                // An alias change is written without calling UpdateRevision.
                if (Aliases != value)
                {
                    RibbonTab.Alias = value;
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
                // string.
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
            string desc = LocalAPIResources.GetString("PROP_Description_RibbonTab_Name");
            bag.AddProperty(this, "Name", LocalAPIResources.GetString("PROP_Name_Name"),
                typeof(string), Util.PROP_CAT_General,
                desc, this.Name);

            desc = LocalAPIResources.GetString("PROP_Description_RibbonTab_Title");
            bag.AddProperty(this, "Title",
                LocalAPIResources.GetString("PROP_Name_DisplayText"),
                typeof(string), Util.PROP_CAT_General,
                desc, this.Title);
            string name = LocalAPIResources.GetString("NAME_RibbonTab");
            // The localized tab name is formatted into the descriptions of the Description,
            // Aliases and ElementID rows.
            desc = String.Format(LocalAPIResources.GetString("PROP_DESC_Description"), name);
            bag.AddProperty(this, "Description",
                LocalAPIResources.GetString("PROP_Name_Description"),
                typeof(string), Util.PROP_CAT_General,
                desc, this.Description);
            desc = String.Format(LocalAPIResources.GetString("PROP_Description_Aliases"), name);
            // Aliases is edited through LongStringEditor, which is named by its type string, with
            // no converter.
            bag.AddProperty(this, "Aliases",
                LocalAPIResources.GetString("PROP_Name_Aliases"),
                typeof(string[]), Util.PROP_CAT_Advanced,
                desc, this.Aliases, "Autodesk.AutoCAD.Customization.LongStringEditor", PropertyConverters.NOCONVERTER);
            desc = String.Format(LocalAPIResources.GetString("PROP_Description_UID"), name);
            // This row shows the source's own Id.
            bag.AddProperty(this, "ElementID",
                LocalAPIResources.GetString("PROP_Name_UID"),
                typeof(string), Util.PROP_CAT_Advanced,
                desc, this.RibbonTab.Id, true);
            bag.AddProperty(this, "Image",
                LocalAPIResources.GetString("PROP_Name_Image"),
                typeof(string),
                LocalAPIResources.GetString("PROP_Category_Image"),
                LocalAPIResources.GetString("PROP_Description_Image"),
                this.Image, "Autodesk.AutoCAD.Customization.ImageFileNameEditor", PropertyConverters.NOCONVERTER);
        }

        private string GetImage()
        {
            string sImage = null;
            // A BitmapImage's file path is preferred; any other image kind, or no image at all,
            // falls through to the resource id.
            if (null != RibbonTab.Image)
            {
                BitmapImage tabImage = RibbonTab.Image as BitmapImage;
                if (null != tabImage)
                {
                    sImage = tabImage.UriSource.LocalPath;
                }
            }

            if (String.IsNullOrEmpty(sImage))
            {
                sImage = ResourceImage.GetImageResourceId(RibbonTab);
            }
            return sImage;
        }

        private void SetImage(string sImage)
        {
            // For an existing file, the bitmap is loaded onto the source; for any other string,
            // the image is left as it was.
            if (File.Exists(sImage))
            {
                BitmapImage buttonImage = new BitmapImage(new Uri(sImage));
                RibbonTab.Image = buttonImage;
            }
            // This runs in both cases, so after a file is chosen its path is also stored as the
            // resource id; CUIRibbonTab clears the id instead.
            ResourceImage.SetImageResourceId(RibbonTab, sImage);
        }

        #endregion
    }
}
