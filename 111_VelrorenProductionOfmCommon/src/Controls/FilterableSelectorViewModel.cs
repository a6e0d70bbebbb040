// Written for this build: the first commit uses this view model of the Ofm common assembly (behind
// its filterable combo boxes) but no part holds it. Only the members that its callers use.
using System;
using System.Collections.Generic;
using System.Linq;
using Velroren.Production.Ofm.Common.ViewModels;

namespace Velroren.Production.Ofm.Common.Controls
{
    /// <summary>
    /// The items of a combo box that can be filtered: ItemsSource holds the items whose display
    /// text (the DisplayMemberPath property, else the item's text) contains FilterText, ignoring
    /// case. SelectedValue is the SelectedValuePath property of the selected item (the item's text
    /// without a path); setting it selects the first item of that value.
    /// </summary>
    public class FilterableSelectorViewModel<T> : ViewModelBase
    {
        private readonly IList<T> allItems;

        private IEnumerable<T> itemsSource;

        private string filterText = string.Empty;

        private string displayMemberPath;

        private string selectedValuePath;

        private T selectedItem;

        private string emptyText = string.Empty;

        public FilterableSelectorViewModel(IEnumerable<T> itemsSource, string displayMemberPath, string selectedValuePath, T selectedItem)
        {
            allItems = (itemsSource ?? Enumerable.Empty<T>()).ToList();
            this.itemsSource = allItems;
            this.displayMemberPath = displayMemberPath;
            this.selectedValuePath = selectedValuePath;
            this.selectedItem = selectedItem;
        }

        public IEnumerable<T> ItemsSource
        {
            get { return itemsSource; }
            private set { Set(ref itemsSource, value); }
        }

        public string FilterText
        {
            get { return filterText; }
            set
            {
                if (Set(ref filterText, value ?? string.Empty))
                {
                    ItemsSource = allItems.Where(i => GetText(i, this.displayMemberPath).IndexOf(filterText, StringComparison.OrdinalIgnoreCase) >= 0).ToList();
                }
            }
        }

        public string DisplayMemberPath
        {
            get { return displayMemberPath; }
            set { Set(ref displayMemberPath, value); }
        }

        public string SelectedValuePath
        {
            get { return selectedValuePath; }
            set
            {
                if (Set(ref selectedValuePath, value))
                {
                    OnPropertyChanged(nameof(SelectedValue));
                }
            }
        }

        public T SelectedItem
        {
            get { return selectedItem; }
            set
            {
                if (Set(ref selectedItem, value))
                {
                    OnPropertyChanged(nameof(SelectedValue));
                }
            }
        }

        public string SelectedValue
        {
            get { return selectedItem == null ? null : GetText(selectedItem, selectedValuePath); }
            set
            {
                if (value != SelectedValue)
                {
                    SelectedItem = allItems.FirstOrDefault(i => GetText(i, selectedValuePath) == value);
                }
            }
        }

        /// <summary>
        /// The text the combo box shows while nothing is selected.
        /// </summary>
        public string EmptyText
        {
            get { return emptyText; }
            private set { Set(ref emptyText, value); }
        }

        public void SetEmptyText(string text)
        {
            EmptyText = text ?? string.Empty;
        }

        private static string GetText(T item, string path)
        {
            if (item == null)
            {
                return string.Empty;
            }

            var property = string.IsNullOrEmpty(path) ? null : item.GetType().GetProperty(path);
            return (property == null ? item : property.GetValue(item))?.ToString() ?? string.Empty;
        }
    }
}
