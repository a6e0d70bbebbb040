/*
 * Base view model for a highlight dialog. It holds the ConditionalData being edited, provides OK
 * and Cancel commands that act on a ToolWindow, and turns context-menu clicks on a criteria grid
 * into edits of the criteria in the active row. A menu click goes through RunCriteriaMenuItemClick
 * to the Name, Operator or Value step. Choosing a name opens the operator submenu, choosing an
 * operator opens the value submenu, and choosing a value finishes the criteria through
 * ConditionalData.AddNewClickCriteria. Derived classes supply UpdateTableHighlight,
 * RestoreCondition and PresenterBase, and must call PrepareCommand before the commands are bound.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows.Controls;
using System.Windows.Input;
using Infragistics.Windows.Controls;
using Infragistics.Windows.DataPresenter;
using Velroren.Production.Ofm.Api.PlugIn;
using Velroren.Production.Ofm.Charts.Report.Model;
using Velroren.Production.Ofm.Common.Annotations;
using Velroren.Production.Ofm.Common.Extensions;
using Velroren.Production.Ofm.Common.Utilities;

namespace Velroren.Production.Ofm.Charts.Report.ViewModel
{
    public abstract class HighlightBaseViewModel: INotifyPropertyChanged
    {
        /// <summary>
        /// Starts as an empty collection and is replaced only through the VariableList setter.
        /// </summary>
        protected ObservableCollection<HighlightCriteria> _variableListBackingField = new ObservableCollection<HighlightCriteria>();
        protected ConditionalData _conditionalBackingField;
        protected ConditionalData _originalConditionalData;
        public event PropertyChangedEventHandler PropertyChanged;
        public ICommand CancelCommand { get; set; }
        public ICommand OkCommand { get; set; }
        public bool IsDirty => false;
        public abstract void UpdateTableHighlight();
        public abstract void RestoreCondition();
        public abstract DataPresenterBase PresenterBase { get; }

        /// <summary>
        /// Reads false while no conditional is set, and a write is dropped in that case rather than
        /// stored.
        /// </summary>
        public bool IsHighlight
        {
            get { return _conditionalBackingField == null ? false : _conditionalBackingField.IsHighlight; }
            set { if (_conditionalBackingField != null) _conditionalBackingField.IsHighlight = value; }
        }

        /// <summary>
        /// Both commands expect the ToolWindow itself as the command parameter; any other parameter
        /// does nothing. OK runs UpdateTableHighlight synchronously through the window's dispatcher
        /// before setting DialogResult, so the highlight is applied before the dialog closes.
        /// </summary>
        protected void PrepareCommand()
        {
            CancelCommand = new RelayCommand(x =>
            {
                if (!(x is ToolWindow window))
                    return;
                window.Close();
            });

            OkCommand = new RelayCommand(x =>
            {
                if (!(x is ToolWindow window))
                    return;
                window.Dispatcher.Invoke(() => UpdateTableHighlight());
                (window as ToolWindow).DialogResult = true;
            });
        }

        /// <summary>
        /// Builds a new ConditionalData with the same SearchName and passes each criteria entry to
        /// CriteriaListAdd. An entry that is not CriteriaData reaches CriteriaListAdd as null
        /// because of the as cast. A null data argument throws.
        /// </summary>
        protected ConditionalData DeepCopyConditionalData(ConditionalData data)
        {
            var newData = new ConditionalData(data.SearchName);
            foreach (OfmType criteria in data.CriteriaList)
                newData.CriteriaListAdd(criteria as CriteriaData);

            return newData;
        }

        public ObservableCollection<HighlightCriteria> VariableList
        {
            get => _variableListBackingField;
            set
            {
                // Assigning the collection already held raises no PropertyChanged.
                if (Equals(value, _variableListBackingField)) return;
                _variableListBackingField = value;
                OnPropertyChanged();
            }
        }
        public ConditionalData Conditional
        {
            get { return _conditionalBackingField; }
            // Only this class can replace the conditional, and every assignment raises
            // PropertyChanged, even when the value is the same.
            private set
            {
                _conditionalBackingField = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// The active record's index is used directly as an index into CriteriaList, so grid rows
        /// must follow CriteriaList order one to one. A menu string other than Name, Operator or
        /// Value does nothing.
        /// </summary>
        public void RunCriteriaMenuItemClick(DataPresenterBase grid, ConditionalData conditional, HeaderedItemsControl menuItem,
            string menu)
        {
            int gridMenuItemIndex = grid.ActiveRecord.Index;

            switch (menu)
            {
                case "Name":
                    AddNewCriteriaName(grid, conditional.CriteriaList[gridMenuItemIndex] as CriteriaData, menuItem);
                    break;
                case "Operator":
                    AddNewOperator(grid, conditional.CriteriaList[gridMenuItemIndex] as CriteriaData, menuItem);
                    break;
                case "Value":
                    AddNewCriteriaValue(conditional, conditional.CriteriaList[gridMenuItemIndex] as CriteriaData, menuItem);
                    break;
            }
        }

        private void AddNewCriteriaName(DataPresenterBase grid, CriteriaData criteria, HeaderedItemsControl menuitem)
        {
            // A header that is not a HighlightCriteria leaves the criteria unchanged and opens no
            // operator menu.
            if (!(menuitem.Header is HighlightCriteria criteriaObject)) return;

            criteria.Name = criteriaObject.Name;
            criteria.VariableName = criteriaObject.Name;
            criteria.ValueType = criteriaObject.ValueType.ToString();

            // Stays -1 when no row is active, and OpenOperatorMenu then falls back to the last
            // row.
            int index = -1;
            if (grid.ActiveRecord != null) index = grid.ActiveRecord.Index;

            CriteriaData.AddOperatorMenuType(criteria);

            OpenOperatorMenu(grid, criteria, index);
        }
        private void AddNewCriteriaValue(ConditionalData conditional, CriteriaData criteria, HeaderedItemsControl menuitem)
        {
            // A StackPanel header means a typed value. Otherwise an empty Tag means the header is
            // a Field to compare against, and a non-empty Tag is used as the literal value string.
            if (menuitem.Header is StackPanel)
                AddNewCriteriaValueFromTextbox(criteria, menuitem);
            else
            {
                if (String.IsNullOrEmpty((string)menuitem.Tag))
                    criteria.Value.ValueCompareField = (Field)menuitem.Header;
                else
                    criteria.Value.ValueString = (string)menuitem.Tag;
            }

            // Runs after every value choice, whichever branch set the value.
            ConditionalData.AddNewClickCriteria(conditional);
        }
        private void AddNewCriteriaValueFromTextbox(CriteriaData criteria, HeaderedItemsControl menuitem)
        {
            if (!(menuitem.Header is StackPanel spanel)) return;

            foreach (var obj in spanel.Children)
            {
                // The exact-type check skips TextBox subclasses. If the panel has several plain
                // TextBoxes, the text of the last one is kept.
                if (obj.GetType() != typeof(TextBox))
                    continue;

                if (!(obj is TextBox customvalue)) continue;
                criteria.Value.ValueString = customvalue.Text;
            }
        }
        private void AddNewOperator(DataPresenterBase grid, CriteriaData criteria, HeaderedItemsControl menuitem)
        {
            // The header must be a string, or the cast throws.
            criteria.Operator.OperatorName = (string)menuitem.Header;

            var searchtype = (string)menuitem.Tag;

            // A null or empty Tag gives SearchTypes.None, and None is also what ParseEnum is given
            // as its fallback.
            var operatorType = String.IsNullOrEmpty(searchtype) ? SearchTypes.None : searchtype.ParseEnum(SearchTypes.None);
            criteria.Operator.OperatorType = operatorType.ToString();

            OpenValueMenu(grid, criteria);
        }
        private void OpenValueMenu(DataPresenterBase grid, CriteriaData criteria)
        {
            // Focuses cell index 4 of the active row and enters edit mode before the value submenu
            // is opened.
            var record = grid.Records[grid.ActiveRecord.Index] as DataRecord;
            if (record == null) return;

            grid.ActiveCell = record.Cells[4];
            grid.ExecuteCommand(DataPresenterCommands.StartEditMode);
            criteria.Value.IsSubmenuOpen = true;
        }
        private void OpenOperatorMenu(DataPresenterBase grid, CriteriaData criteria, int gridIndex)
        {
            // With no active row the last row is used. When the grid is also empty the index stays
            // -1 and nothing opens.
            if (gridIndex == -1) gridIndex = grid.Records.Count - 1;
            if (gridIndex == -1) return;

            var record = grid.Records[gridIndex] as DataRecord;
            if (record == null) return;

            grid.ActiveCell = record.Cells[4];
            grid.ExecuteCommand(DataPresenterCommands.StartEditMode);
            // The operator submenu opens only when OperatorMenuType is 0 or greater.
            if (criteria.Operator.OperatorMenuType >= 0)
                criteria.Operator.IsSubmenuOpen = true;
        }
        [NotifyPropertyChangedInvocator]
        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
