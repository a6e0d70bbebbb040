using System;
using System.ComponentModel;
using Velroren.Production.Gis.Data;

namespace Velroren.Production.Gis.Symbol
{
    /// <summary>
    /// Gallery Point Symbol extend PointSymbol and implement IGallery interface
    /// </summary>
    public class GalleryPointSymbol : PointSymbol, IGallerySymbol
    {
        /// <summary>
        /// Name, Category and Custom are plain storage. Setting them raises no symbol or property
        /// change notification.
        /// </summary>
        private string _name;
        private string _category;
        private object _custom;

        /// <summary>
        /// Initializes a new instance of the <see cref="GalleryPointSymbol" /> class.
        /// </summary>
        public GalleryPointSymbol()
        {
            // Every new instance starts typed as a gallery point symbol. Type stays settable
            // through the base property, so a later assignment can replace it.
            Type = PointSymbolType.GALLERY;
        }


        /// <summary>
        /// Gets or sets the name.
        /// </summary>
        /// <value>
        /// The name.
        /// </value>
        public string Name
        {
            get { return _name; }
            set
            {
                _name = value;
            }

        }

        /// <summary>
        /// Gets or sets the category.
        /// </summary>
        /// <value>
        /// The category.
        /// </value>
        public string Category
        {
            get { return _category; }
            set { _category = value; }
        }

        /// <summary>
        /// Gets or sets the custom.
        /// Placeholder for more info
        /// </summary>
        /// <value>
        /// The custom.
        /// </value>
        public Object Custom
        {
            get { return _custom; }
            set { _custom = value; }
        }

    }

    /// <summary>
    /// Gallery Line Symbol extend Line Symbol and implement IGalleryInterface
    /// </summary>
    public class GalleryLineSymbol : LineSymbol, IGallerySymbol, ICloneable
    {
        private string _name;
        private string _category;
        private object _custom;

        /// <summary>
        /// Initializes a new instance of the <see cref="GalleryLineSymbol" /> class.
        /// </summary>
        public GalleryLineSymbol()
        {
            Type = LineSymbolType.GALLERY;
        }


        /// <summary>
        /// Gets or sets the name.
        /// </summary>
        /// <value>
        /// The name.
        /// </value>
        public string Name
        {
            get { return _name; }
            set
            {
                _name = value;
            }
        }

        /// <summary>
        /// Gets or sets the category.
        /// </summary>
        /// <value>
        /// The category.
        /// </value>
        public string Category
        {
            get { return _category; }
            set { _category = value; }
        }

        /// <summary>
        /// Gets or sets the custom.
        /// Placeholder for more info
        /// </summary>
        /// <value>
        /// The custom.
        /// </value>
        public Object Custom
        {
            get { return _custom; }
            set { _custom = value; }
        }


        /// <summary>
        /// Clone this instance.
        /// </summary>
        /// <returns></returns>
        public object Clone()
        {
            // The initializer runs after the constructor, so Type = Type overwrites GALLERY with
            // whatever Type the source holds now. Custom is shared with the source, not copied, so
            // changes made through that object show in both symbols.
            return new GalleryLineSymbol() { Category = Category, Color = Color, Custom = Custom, Name = Name, OverlayedSymbols = OverlayedSymbols, Size = Size, Transparency = Transparency, Type = Type };
        }
    }
}
