/*
 * Holds the font settings of a chart element (family, size, color, bold, italic, underline and
 * whether each style toggle is shown) and raises a property change for each edit. Defaults come
 * from the system caption font, black and size 8, set once in the static constructor. The list of
 * selectable families lives in a static cache shared by all instances; it starts with just the
 * default family, and new instances queue a background load that replaces it with the installed
 * families. The sizes offered are rebuilt on every read and always include the current size.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using Velroren.Production.Engineering.Common;
using Velroren.Production.Engineering.Model.Infrastructure;

using Color = System.Windows.Media.Color;
using FontFamily = System.Drawing.FontFamily;
using Colors = System.Windows.Media.Colors;
using FontStyle = System.Drawing.FontStyle;
using System.Reflection;

namespace Velroren.Production.Engineering.UI.Chart
{
    [Obfuscation(ApplyToMembers = false, Exclude = true, Feature = "renaming", StripAfterObfuscation = true)]
    public class FontViewModel : ViewModel
    {
        #region Defaults

        /// <summary>
        /// Fallbacks used when a null family or an out-of-range size is assigned.
        /// </summary>
        private static readonly FontFamily DefaultFontFamily;
        private static readonly Color DefaultFontColor;
        private static readonly double DefaultFontSize;

        #endregion Defaults

        #region Caches

        /// <summary>
        /// Shared across instances: a finished load writes its result here, so later instances
        /// start with the full list and skip the load.
        /// </summary>
        private static FontFamily[] _fontFamilies;

        #endregion Caches

        #region Static Constructor

        static FontViewModel()
        {
            DefaultFontFamily = System.Drawing.SystemFonts.CaptionFont.FontFamily;
            DefaultFontColor = Colors.Black;
            DefaultFontSize = 8;

            _fontFamilies = new[] { DefaultFontFamily };
        }

        #endregion

        #region Properties

        public override string Title
        {
            get { return string.Empty; }
        }

        private FontFamily _fontFamily = DefaultFontFamily;
        public FontFamily FontFamily
        {
            get { return _fontFamily; }
            set
            {
                if (_fontFamily != value)
                {
                    // A null value is replaced by the default family; because the check above
                    // compares against null, assigning null still raises a change even when the
                    // default is already set.
                    _fontFamily = value ?? DefaultFontFamily;
                    OnPropertyChanged("FontFamily");
                }
            }
        }

        public FontFamily[] FontFamilies
        {
            get { return _fontFamilies; }
            private set
            {
                // Writes the static cache rather than an instance field, so the new array is seen
                // by every instance, while the change notice is raised only on this one.
                _fontFamilies = value;
                OnPropertyChanged("FontFamilies");
            }
        } 

        private double _fontSize = DefaultFontSize;
        public double FontSize
        {
            get { return _fontSize; }
            set
            {
                if(!_fontSize.Equals(value))
                {
                    // The equality test runs before clamping, so NaN, values below 1 and values
                    // above 37500 all end as 8; setting 0.5 on a size of 8 still raises FontSize
                    // although the stored value stays 8.
                    if(double.IsNaN(value) || value < 1 || value > 37500)
                    {
                        _fontSize = DefaultFontSize;
                    }
                    else
                    {
                        _fontSize = value;
                    }
                    OnPropertyChanged("FontSize");
                }
            }
        }

        public double[] FontSizes
        {
            get
            {
                var list = new List<double>();
                // Builds 6, 8, ... 28 (twelve steps of 2), then adds 36 and 72, fourteen entries
                // in all.
                for (var i = 6.0; i <= 28; i += 2)
                {
                    list.Add(i);
                }
                list.Add(36);
                list.Add(72);

                // A custom size such as 11 is appended after 72, so the array is not sorted; the
                // FontSize setter raises no notice for FontSizes.
                if (!list.Contains(_fontSize))
                {
                    list.Add(_fontSize);
                }

                return list.ToArray();
            }
        }

        private Color _fontColor = DefaultFontColor;
        public Color FontColor
        {
            get { return _fontColor; }
            set
            {
                if (_fontColor != value)
                {
                    _fontColor = value;
                    OnPropertyChanged("FontColor");
                }
            }
        }

        private bool _isBold;
        public bool IsBold
        {
            get { return _isBold; }
            set
            {
                if (_isBold != value)
                {
                    _isBold = value;
                    OnPropertyChanged("IsBold");
                }
            }
        }

        private bool _isItalic;
        public bool IsItalic
        {
            get { return _isItalic; }
            set
            {
                if (_isItalic != value)
                {
                    _isItalic = value;
                    OnPropertyChanged("IsItalic");
                }
            }
        }

        private bool _isUnderlined;
        public bool IsUnderlined
        {
            get { return _isUnderlined; }
            set
            {
                if (_isUnderlined != value)
                {
                    _isUnderlined = value;
                    OnPropertyChanged("IsUnderlined");
                }
            }
        }

        private bool _isBoldVisible = true;
        public bool IsBoldVisible
        {
            get { return _isBoldVisible; }
            set
            {
                if (_isBoldVisible != value)
                {
                    _isBoldVisible = value;
                    OnPropertyChanged("IsBoldVisible");
                }
            }
        }

        private bool _isItalicVisible = true;
        public bool IsItalicVisible
        {
            get { return _isItalicVisible; }
            set
            {
                if (_isItalicVisible != value)
                {
                    _isItalicVisible = value;
                    OnPropertyChanged("IsItalicVisible");
                }
            }
        }

        private bool _isUnderlinedVisible = true;
        public bool IsUnderlinedVisible
        {
            get { return _isUnderlinedVisible; }
            set
            {
                if (_isUnderlinedVisible != value)
                {
                    _isUnderlinedVisible = value;
                    OnPropertyChanged("IsUnderlinedVisible");
                }
            }
        }

        #endregion Properties

        #region Construction

        public FontViewModel()
        {
            FontFamily = DefaultFontFamily;
            FontSize = DefaultFontSize;

            FontFamilies = _fontFamilies;
            // Until a load has replaced the one-entry cache, every new instance queues its own
            // background load.
            if (FontFamilies.Length <= 1)
            {
                // Runs on a thread-pool thread, so the FontFamilies notice from the load is raised
                // off the calling thread.
                ThreadPool.QueueUserWorkItem(o => LoadSystemFontFamilies());
            }
        }

        #endregion Construction

        #region Methods

        protected void LoadSystemFontFamilies()
        {
            var fontFamilies = new List<FontFamily>();
            foreach (var fontFamily in FontFamily.Families)
            {
                // Keeps families whose neutral-language name does not start with ESRI and that
                // support the regular style.
                if (!fontFamily.GetName(0).StartsWith("ESRI") &&
                    fontFamily.IsStyleAvailable(FontStyle.Regular))
                {
                    fontFamilies.Add(fontFamily);
                }
            }
            FontFamilies = fontFamilies.ToArray();
        }

        #endregion Methods
    }
}
