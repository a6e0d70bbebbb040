using System.Windows;

namespace Velroren.Production.Ofm.Common.Inspection.ViewModels
{
    /// <summary>
    /// Holds a font's family, bold and italic settings for the inspector and forwards each change
    /// to its save action before storing it.
    /// </summary>
    public class FontValueItem : BaseItem
    {
        private string _selectedFontFamily;
        private bool _isBold;
        private bool _isItalic;

        public FontValueItem(string propertyName, string selectedFontFamily, bool isBold, bool isItalic)
            : base(propertyName)
        {
            _selectedFontFamily = selectedFontFamily;
            _isBold = isBold;
            _isItalic = isItalic;
        }

        /// <summary>
        /// This property holds the selected font family name
        /// </summary>
        public string SelectedFontFamily
        {
            get { return _selectedFontFamily; }
            set
            {
                // Unchanged values return early, so no save call or change notification fires when
                // the binding writes back the same name.
                if (value == _selectedFontFamily)
                {
                    return;
                }

                // Save the changed value to service by invoking the action
                if (IsEditable)
                {
                    // The save runs before the field is updated; if the action throws, the stored
                    // value and the view stay on the old name.
                    SaveSelectedFontFamily(value);
                }

                _selectedFontFamily = value;
                OnPropertyChanged("SelectedFontFamily");
            }
        }

        public bool IsBold
        {
            get { return _isBold; }
            set
            {
                if (_isBold == value)
                {
                    return;
                }

                // Save the changed value to service by invoking the action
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
                if (_isItalic == value)
                {
                    return;
                }

                // Save the changed value to service by invoking the action
                if (SaveItalicPropertyValue != null)
                {
                    SaveItalicPropertyValue(value);
                }

                _isItalic = value;
                OnPropertyChanged("IsItalic");
            }
        }

        /// <summary>
        /// Indicates if the value of this item is editable.
        /// </summary>
        public bool IsEditable
        {
            get
            {
                // Editability depends only on the family save action, so an item with just bold or
                // italic actions still reports false.
                return SaveSelectedFontFamily != null;
            }
        }

        /// <summary>
        /// This action is invoked to save the changed value permanently using the service.
        /// </summary>
        public System.Action<string> SaveSelectedFontFamily { get; set; }

        /// <summary>
        /// This action is invoked to save the changed Bold value permanently using the service
        /// </summary>
        public System.Action<bool> SaveBoldPropertyValue { get; set; }

        /// <summary>
        /// This action is invoked to save the changed Italic value permanently using the service
        /// </summary>
        public System.Action<bool> SaveItalicPropertyValue { get; set; }
    }
}
