using Velroren.Production.Ofm.Common.ViewModels;

namespace Velroren.Production.Ofm.Common.Controls.ViewModels
{
    /// <summary>
    /// ViewModel for SeachTextBoxView for selecting entities
    /// </summary>
    public class SearchTextBoxViewModel : ViewModelBase
    {
        /// <summary>
        /// Gets Text Property Name
        /// </summary>
        public const string TextPropertyName = "Text";

        /// <summary>
        /// Gets or sets Text
        /// </summary>
        private string _text = "";
        /// <summary>
        /// Assigning null stores an empty string, so the getter never returns null. A notification
        /// is raised even when the value has not changed.
        /// </summary>
        public string Text
        {
            get
            {
                return _text;
            }

            set
            {
                _text = value ?? string.Empty;
                OnPropertyChanged(TextPropertyName);
            }
        }
    }
}
