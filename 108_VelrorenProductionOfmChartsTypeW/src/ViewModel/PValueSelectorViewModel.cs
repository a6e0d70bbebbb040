/*
 * Builds the P-values P1 to P99 that a user can pick from and keeps the picked ones in a list. The
 * list leaves out P10, P50 and P90, so it holds 96 items. Every item is given the same command,
 * and when it runs, the command adds the item to the selected list or removes it, depending on the
 * item's IsSelected state.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Velroren.Production.Ofm.Charts.TypeWell.Model;
using Velroren.Production.Ofm.Common.Interfaces;
using Velroren.Production.Ofm.Common.Utilities;
using Velroren.Production.Ofm.Common.ViewModels;

namespace Velroren.Production.Ofm.Charts.TypeWell.ViewModel
{
    public class PValueSelectorViewModel : ViewModelBase
    {
        #region Public Properties

        /// <summary>
        /// Takes the clicked item as its parameter and changes the selected list in place without
        /// raising a change notification.
        /// </summary>
        public System.Windows.Input.ICommand AddOrRemoveFromSelectedPValuesCommand { get; }

        /// <summary>
        /// Gets/sets list of P-Value which are selected by the user
        /// </summary>
        public IList<ISelectableItem> SelectedPValues
        {
            get { return _selectedPValues; }
            set
            {
                // The command reads the field each time it runs, so after this assignment it
                // updates the new list.
                _selectedPValues = value;
                OnPropertyChanged("SelectedPValues");
            }
        }

        /// <summary>
        /// Gets/sets list of P-Value which are available for selection
        /// </summary>
        public IEnumerable<ISelectableItem> PValueList
        {
            get { return _pvalueList; }
            set
            {
                _pvalueList = value;
                OnPropertyChanged("PValueList");
            }
        }

        #endregion
        #region Private Fieds

        private IEnumerable<ISelectableItem> _pvalueList;
        private IList<ISelectableItem> _selectedPValues = new List<ISelectableItem>();

        #endregion
        #region Constructor
        /// <summary>
        /// Constructor
        /// </summary>
        public PValueSelectorViewModel()
        {
            AddOrRemoveFromSelectedPValuesCommand = new RelayCommand(x =>
            {

                // Any parameter that is not a P-value item is ignored.
                if (x is SelectableItemViewModel<PValue> item)
                {
                    // A null IsSelected counts as not selected, so the item is removed.
                    if ( item.IsSelected.HasValue && item.IsSelected.Value)
                    {
                        _selectedPValues.Add(item);
                    }
                    else
                    {
                        _selectedPValues.Remove(item);
                    }
                }

            });
            // Must follow the command's creation, because each item is built holding a reference
            // to that command.
            InitializePValueList();
        }

        /// <summary>
        /// Initializes list of P-Value available for selection
        /// </summary>
        private void InitializePValueList()
        {
            List<ISelectableItem> pvalueList = new List<ISelectableItem>();
            List<int> predefinedPValues = new List<int>() { 10, 50, 90 };

            // The range is 1 to 99, so P0 and P100 are never offered.
            for (int index = 1; index < 100; index++)
            {
                if (!predefinedPValues.Contains(index))
                {
                    // For example, index 25 gives an item named "P25" whose value is 25.
                    var name = "P" + index;
                    var pvalueItem = new SelectableItemViewModel<PValue>(new PValue() { Name = name, DisplayName = name, Value = index, IsVisible = true }, name, false, AddOrRemoveFromSelectedPValuesCommand);
                    pvalueList.Add(pvalueItem);
                }
            }
            // Sets the field directly, so no PropertyChanged is raised for the list built here.
            _pvalueList = pvalueList;
        }
        #endregion
    }
}
