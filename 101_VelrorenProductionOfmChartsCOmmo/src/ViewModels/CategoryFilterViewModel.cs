/*
 * One entry of a category filter list, holding a label plus checked and enabled flags. Every
 * assignment raises a change notification, even when the value is unchanged, so bound controls
 * always refresh.
 */
namespace Velroren.Production.Ofm.Charts.Common.ViewModels
{
    using Velroren.Production.Ofm.Common.ViewModels;
    public class CategoryFilterViewModel : ViewModelBase
    {
        private bool _isChecked;
        private string _categoryFilterValue;
        private bool _isEnabled;

        public bool IsEnabled
        {
            get => _isEnabled;
            set
            {
                _isEnabled = value;
                OnPropertyChanged();
            }
        }

        public bool IsChecked
        {
            get => _isChecked;
            set
            {
                _isChecked = value;
                OnPropertyChanged();
            }
        }

        public string CategoryFilterValue
        {
            get => _categoryFilterValue;
            set
            {
                _categoryFilterValue = value;
                OnPropertyChanged();
            }
        }
    }
}
