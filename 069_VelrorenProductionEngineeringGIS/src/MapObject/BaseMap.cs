/*
 * Holds the descriptive and style settings of one base map, as the catalog loader fills them in,
 * and turns its image path into a WPF image for display. Every setting is a plain string or bool
 * behind a get/set pair, with no validation or change notification. Image builds a new bitmap from
 * ImageName on each read. IsStyleChanged compares two instances only over a fixed list of property
 * names and reads each value by reflection.
 */
using Velroren.Production.Engineering.Model.Infrastructure;
using System.Xml.Serialization;
using Velroren.Production.Engineering.UI;
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using Velroren.Production.Engineering.Model.Infrastructure.System;
using Velroren.Production.Engineering.GeographicalNetwork.Views;

namespace Velroren.Production.Engineering.GISNetwork.MapObject
{
    public class BaseMap
    {
        private string category;
        private bool isReadonly;
        private string imageName;
        private string id;
        private string name;
        private string toolTip;
        private string displayName;
        private string url;

        private string backgroundColor;
        private string labelColor;
        private string annotationBackgroundColor;
        private string commentBorderColor;

        public string Category
        {
            get
            {
                return this.category;
            }
            set
            {
                this.category = value;
            }
        }

        /// <summary>
        /// Marked XmlIgnore because it is computed from ImageName on every read rather than stored,
        /// so each access decodes the file again.
        /// </summary>
        [XmlIgnore]
        public ImageSource Image
        {
            get
            {
                // A null, empty or whitespace path, or one that names no existing file, returns
                // the warning icon without trying to load anything.
                if (string.IsNullOrWhiteSpace(this.ImageName) || !File.Exists(this.ImageName))
                {
                    return ImageKey.Warning.ToImageSource();
                }
                var uriSource = this.ImageName;
                try
                {
                    var bitmap = new BitmapImage();
                    bitmap.BeginInit();
                    // The Uri constructor needs an absolute path here. A relative path that
                    // File.Exists accepted makes it throw, and that exception is handled by the
                    // catch below.
                    bitmap.UriSource = new Uri(uriSource);
                    bitmap.EndInit();

                    return bitmap;
                }
                catch (Exception e)
                {
                    // Any failure while building the bitmap is only logged as a warning. The
                    // getter then falls through to the same warning icon used for a missing file.
                    NuLogger.Warn(e.ToString());
                }
                return ImageKey.Warning.ToImageSource();
            }
        }

        public string ImageName
        {
            get
            {
                return this.imageName;
            }
            set
            {
                this.imageName = value;
            }
        }

        public string Id
        {
            get
            {
                return this.id;
            }
            set
            {
                this.id = value;
            }
        }

        public string Name
        {
            get
            {
                return this.name;
            }
            set
            {
                this.name = value;
            }
        }

        public bool IsReadOnly
        {
            get
            {
                return this.isReadonly;
            }
            set
            {
                this.isReadonly = value;
            }
        }

        public string DisplayName
        {
            get
            {
                return this.displayName;
            }
            
            set
            {
                this.displayName = value;
            }
        }

        public string ToolTip
        {
            get
            {
                return this.toolTip;
            }
            set
            {
                this.toolTip = value;
            }
        }

        public string Url
        {
            get
            {
                return this.url;
            }
            set
            {
                this.url = value;
            }
        }


        public string BackgroundColor
        {
            get
            {
                return this.backgroundColor;
            }
            set
            {
                this.backgroundColor = value;
            }
        }

        public string LabelColor
        {
            get
            {
                return this.labelColor;
            }
            set
            {
                this.labelColor = value;
            }
        }

        public string AnnotationBackgroundColor
        {
            get
            {
                return this.annotationBackgroundColor;
            }
            set
            {
                this.annotationBackgroundColor = value;
            }
        }

        public string CommentBorderColor
        {
            get
            {
                return this.commentBorderColor;
            }
            set
            {
                this.commentBorderColor = value;
            }
        }

        /// <summary>
        /// Looks up a public property by name on the runtime type of baseMap and returns its boxed
        /// value. An unknown name gives null instead of throwing.
        /// </summary>
        private static object GetValueByPropertyName(BaseMap baseMap, string propertyName)
        {
            var property = baseMap.GetType().GetProperty(propertyName);
            return property?.GetValue(baseMap, null);
        }

        /// <summary>
        /// Returns true as soon as any listed style property differs between the two instances.
        /// Values are compared with object.Equals, so two nulls count as equal and strings compare
        /// ordinally and case-sensitively. theOther must not be null.
        /// </summary>
        public bool IsStyleChanged(BaseMap theOther)
        {
            return styleProperties.Any(styleProperty => !Equals(GetValueByPropertyName(this, styleProperty), GetValueByPropertyName(theOther, styleProperty)));
        }

        /// <summary>
        /// Lists the property names that IsStyleChanged compares. A name that matches no property
        /// reads as null on both instances, so it never reports a change.
        /// </summary>
        private readonly List<string> styleProperties = new List<string>
            {XorTextHelper.ApplyXor("0tgW9C9xcUbNOgbN763atxKq", 57230), XorTextHelper.ApplyXor("jX3IcQ6eLkm0dPNFT5Pkv9KF", 30640), XorTextHelper.ApplyXor("t9DJfGIRWkmOzRXw5_rSviyR", 51136)};
    }
}
