/*
 * Holds bold and italic flags for a named font property, each with its own optional save callback.
 * Each setter ignores an unchanged value, calls its callback when one is assigned, then stores the
 * flag and raises change notification. The callback therefore runs while the getter still returns
 * the old value.
 */
using System;

namespace Velroren.Production.Ofm.Common.Inspection.ViewModels
{
    /// <summary>
    ///     This class allows to modify the font boldness
    /// </summary>
    public class FontBoldItalicValueItem : BaseItem
    {
        private bool _isBold;
        private bool _isItalic;

        public FontBoldItalicValueItem(string propertyName, bool isBold, bool isItalic):base(propertyName)
        {
            _isBold = isBold;
            _isItalic = isItalic;
        }

        public bool IsBold
        {
            get { return _isBold; }
            set
            {
                if (_isBold == value) return;
                // With no callback assigned the flag still changes locally and notifies, but
                // nothing is saved.
                if (SaveBoldPropertyValue != null)
                {
                    SaveBoldPropertyValue(value);
                }
                _isBold = value;
                OnPropertyChanged("IsBold");
            }
        }

        public bool IsItalic
        {
            get { return _isItalic; }
            set
            {
                if (_isItalic == value) return;
                if (SaveItalicPropertyValue != null)
                {
                    SaveItalicPropertyValue(value);
                }
                _isItalic = value;
                OnPropertyChanged("IsItalic");
            }
        }

        /// <summary>
        /// Always true, whether or not any save callback is set.
        /// </summary>
        public bool IsEditable
        {
            get { return true; }
        }

        /// <summary>
        ///     Command endpoint for setting the bold value.
        /// </summary>
        public Action<bool> SaveBoldPropertyValue { get; set; }

        /// <summary>
        ///     Command endpoint for setting the Italic value.
        /// </summary>
        public Action<bool> SaveItalicPropertyValue { get; set; }
    }
}
