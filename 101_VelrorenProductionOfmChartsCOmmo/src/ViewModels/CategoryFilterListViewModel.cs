/*
 * Builds the check list for a category filter: an "All" entry followed by one entry per given
 * category, with those named in selectedItems checked. SelectedCategories reports the checked
 * categories back without the "All" entry.
 */
namespace Velroren.Production.Ofm.Charts.Common.ViewModels
{    
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Linq;

    using Velroren.Production.Ofm.Common.ViewModels;
    public class CategoryFilterListViewModel : ViewModelBase
    {
        private ObservableCollection<CategoryFilterViewModel> _categoryFilterViewModels;

        /// <summary>
        /// categoryFilters is enumerated and must not be null; selectedItems may be. Each selected
        /// value checks the first entry with an equal string, so selecting "All" checks the added
        /// entry, and unknown values are ignored.
        /// </summary>
        public CategoryFilterListViewModel(IEnumerable<string> categoryFilters, IEnumerable<string> selectedItems = null)
        {
            _categoryFilterViewModels = new ObservableCollection<CategoryFilterViewModel>
                                            {
                                                new CategoryFilterViewModel
                                                    {
                                                        CategoryFilterValue = "All",
                                                        IsChecked = false,
                                                    },
                                            };

            foreach (var lineChartFilter in categoryFilters)
            {
                _categoryFilterViewModels.Add(
                    new CategoryFilterViewModel
                        {
                            CategoryFilterValue = lineChartFilter,
                            IsChecked = false,
                        });
            }

            if (selectedItems == null)
            {
                return;
            }

            foreach (var selectedItem in selectedItems)
            {
                var x = _categoryFilterViewModels.FirstOrDefault(s => s.CategoryFilterValue == selectedItem);
                if (x != null)
                {
                    x.IsChecked = true;
                }
            }
        }

        public ObservableCollection<CategoryFilterViewModel> CategoryFilterViewModels
        {
            get => _categoryFilterViewModels;
            set => _categoryFilterViewModels = value;
        }

        /// <summary>
        /// Recomputed on every read from the current check states, in list order. "All" is excluded
        /// even when checked, so checking All and Oil gives just Oil.
        /// </summary>
        public List<string> SelectedCategories => _categoryFilterViewModels.Where(p => p.IsChecked && !p.CategoryFilterValue.Equals("All"))
                                                                            .Select(q => q.CategoryFilterValue)
                                                                            .ToList();
    }
}
