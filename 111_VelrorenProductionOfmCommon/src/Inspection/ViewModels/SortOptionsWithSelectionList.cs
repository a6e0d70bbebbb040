// Written for this build: the first commit uses this class of the Ofm common inspector but no part
// holds it. Only the members that its callers use.
using System;
using System.Collections.Generic;
using Velroren.Production.Ofm.Common.Interfaces;

namespace Velroren.Production.Ofm.Common.Inspection.ViewModels
{
    /// <summary>
    /// The sort order of a chart together with the item it sorts by: the option is the chart's
    /// SortBy, the item one of the given items shown by its DisplayMemberPath property. Each new
    /// choice is handed to its Save action, when there is one, and kept.
    /// </summary>
    public class SortOptionsWithSelectionList : BaseItem
    {
        private string selectedOption;

        private object selectedItem;

        public SortOptionsWithSelectionList(string propertyName, ISortBy sortBy, IList<object> items, object selectedItem, string displayMemberPath)
            : base(propertyName)
        {
            selectedOption = sortBy?.SortBy;
            Items = items ?? new List<object>();
            this.selectedItem = selectedItem;
            DisplayMemberPath = displayMemberPath;
        }

        public IList<object> Items { get; }

        public string DisplayMemberPath { get; }

        public string SelectedOption
        {
            get { return selectedOption; }
            set
            {
                if (value == selectedOption)
                {
                    return;
                }

                SaveSelectedOption?.Invoke(value);
                selectedOption = value;
                OnPropertyChanged(nameof(SelectedOption));
            }
        }

        public object SelectedItem
        {
            get { return selectedItem; }
            set
            {
                if (Equals(value, selectedItem))
                {
                    return;
                }

                SaveSelection?.Invoke(value);
                selectedItem = value;
                OnPropertyChanged(nameof(SelectedItem));
            }
        }

        public Action<string> SaveSelectedOption { get; set; }

        public Action<object> SaveSelection { get; set; }
    }
}
