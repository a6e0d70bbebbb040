/*
 * Shows a collection of calculated and input variables in a WPF data grid and lets the user
 * filter, edit, copy and delete them. When the control loads with Variables already assigned, it
 * binds the grid to the view of a data model and wires the grid, context menu and filter-tree
 * events. Filtering works by attaching and detaching FilterEventHandler delegates on the model's
 * view source: one by dictionary facets through the parameter catalog, one by variable kind and
 * locality, and one by typed text, delayed through a timer. Each of these handlers sets flags on
 * the variable's ActiveFilter, so later handlers can tell why a row was hidden. The host supplies
 * delegates that switch its add, copy and delete buttons, and the control calls them as the
 * selection and filters change.
 */
using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Collections;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Threading;
using System.Threading;
using System.Timers;
using Velroren.Production.Ofm.UI.Controls;
using Velroren.Production.Ofm.UI.Properties;
using Velroren.Production.Types;

namespace Velroren.Production.Ofm.UI
{
    /// <summary>
    /// Interaction logic for CalcVarView.xaml
    /// </summary>
    public partial class CalcVarView : UserControl
    {
        /// <summary>
        /// Delegates the host assigns so this control can switch the host's delete, add and copy
        /// buttons. SelectNewlyAddedVar, AddVariablesFilter and DeleteVariable invoke them without
        /// a null check, and calling a null delegate throws, so they must be set before those paths
        /// run.
        /// </summary>
        public EnableDeleteCalcVarBtnHandler EnableDeleteCalcVarBtn;
        public EnableAddCalcVarBtnHandler EnableAddCalcVarBtn;
        /// <summary>
        /// The copy button reuses the add button's handler type, because both take a single bool
        /// that enables or disables the button.
        /// </summary>
        public EnableAddCalcVarBtnHandler EnableCopyCalcVarBtn;
        /// <summary>
        /// The collection shown in the grid. It must be assigned through Variables before the
        /// control loads, because CalcVarView_Loaded wires nothing while it is null.
        /// </summary>
        private CalculatedVariableCollection _variables;
        /// <summary>
        /// Holds the variables and exposes the ViewSource whose View is the grid's ItemsSource.
        /// Every row filter in this control is attached to that ViewSource's Filter event.
        /// </summary>
        private CalcVarDataModel _dataModel = new CalcVarDataModel();
        private CalculatedVariable _currentVariable;
        /// <summary>
        /// Both context menu items are created once with the control; their Click handlers and the
        /// menu itself are attached in CalcVarView_Loaded.
        /// </summary>
        private MenuItem deleteMenuItem = new MenuItem() { Header = Properties.Resources.IDS_DELETE_VARIABLE };
        private MenuItem copyMenuItem = new MenuItem() { Header = Properties.Resources.IDS_COPY_VARIABLE };
        /// <summary>
        /// Set by the Loaded handlers of the two filter button images and null until then, so the
        /// image setters skip their work before the images exist.
        /// </summary>
        private Image _filterParameterImage;
        private Image _filterBtnImage;
        /// <summary>
        /// Chooses the group filter that Loaded applies: calculated only, input only, or no group
        /// filter for all.
        /// </summary>
        private VariableEditorType _variableEditorType = VariableEditorType.all;

        /// <summary>
        /// Delays type-ahead filtering. Its Elapsed event runs on a thread-pool thread, which is
        /// why OnTimedEvent goes through the Dispatcher.
        /// </summary>
        private System.Timers.Timer keypressTimer;
        /// <summary>
        /// Pause in milliseconds after the last keystroke before the text filter runs; 0 or less
        /// filters on every keystroke.
        /// </summary>
        private int delayTime = 250;
        /// <summary>
        /// Result of the latest catalog query, read by FilterParameters for each row. Both the main
        /// filter tree and the parameter filter tree overwrite it, so the most recent query from
        /// either tree decides which rows pass.
        /// </summary>
        private System.Collections.Generic.IEnumerable<IParameter> _filteredParameters;
        /// <summary>
        /// The subset of the last parameter-tree query whose parameters are not temporary.
        /// </summary>
        private System.Collections.Generic.IEnumerable<IParameter> _filteredParametersOnly;
        /// <summary>
        /// Text matched by FilterTypeAhead. It is non-empty whenever that handler is attached.
        /// </summary>
        private string _filterText;

        /// <summary>
        /// Dictionary facets checked in the main filter tree, kept without duplicates and passed as
        /// a whole to the catalog query.
        /// </summary>
        private List<IFacet> _filterFacets = new List<IFacet>();
        /// <summary>
        /// Facets checked in the parameter filter tree. They drive both the ParameterSource
        /// predicate and the catalog query for grid rows.
        /// </summary>
        private List<IFacet> _filterParameterFacets = new List<IFacet>();
        /// <summary>
        /// Group filters (calculated, input, local, shared) currently checked, kept without
        /// duplicates and read by FilterVariables for each row.
        /// </summary>
        private List<eFilterType> _filterTypes = new List<eFilterType>();

        public CalculatedVariable CurrentVariable
        {
            get { return _currentVariable; }
            set { _currentVariable = value; }
        }

        public string SelectedCellText { get; set; }

        /// <summary>
        /// Delay in milliseconds used by FilterBoxTextChanged; setting it to 0 makes filtering
        /// immediate.
        /// </summary>
        public int DelayTime
        {
            get { return delayTime; }
            set { delayTime = value; }
        }

        /// <summary>
        /// Read only in CalcVarView_Loaded, so it has to be set before the control loads to have an
        /// effect.
        /// </summary>
        public VariableEditorType VariableEditorType
        {
            get { return _variableEditorType; }
            set { _variableEditorType = value; }
        }

        public bool PlotLineColorGroupIsChecked
        {
            get { return (bool)GetValue(PlotLineColorGroupIsCheckedProperty); }
            set { SetValue(PlotLineColorGroupIsCheckedProperty, value); }
        }

        public CalculatedVariableCollection Variables
        {
            get { return _variables; }
            set { _variables = value; }
        }

        /// <summary>
        /// Exposes the grid declared in XAML so callers and SelectNewlyAddedVar can scroll, select
        /// and begin edits on it.
        /// </summary>
        public DataGrid OfmDataGrid
        {
            get { return _ofmDataGrid; }
        }

        public static readonly DependencyProperty PlotLineColorGroupIsCheckedProperty =
            DependencyProperty.Register("AggregationGroupIsChecked", typeof(bool), typeof(CalcVarView));

        public CalcVarView()
        {
            try
            {
                // Assigned before InitializeComponent, so the value is already in place when the
                // XAML content is created.
                VariablesGrid.UseShortName = false;
                InitializeComponent();
                keypressTimer = new System.Timers.Timer();
                keypressTimer.Elapsed += new ElapsedEventHandler(OnTimedEvent);

            }
            catch (Exception excep)
            {
                // Any exception during setup is caught and its message discarded; the Loaded
                // handler below is still attached.
                string location = excep.Message;
            }
            this.Loaded += new RoutedEventHandler(CalcVarView_Loaded);
        }

        /// <summary>
        /// Runs only when Variables was set beforehand. The model receives the collection before it
        /// becomes the DataContext and before its view becomes the ItemsSource, so the grid binds
        /// to a populated view.
        /// </summary>
        private void CalcVarView_Loaded(object sender, RoutedEventArgs e)
        {
            if (_variables != null)
            {
                _dataModel.Variables = _variables;
                this.DataContext = _dataModel;
                _ofmDataGrid.ItemsSource = _dataModel.ViewSource.View;

                // Starts with only the Define tab checked; TabPageMode is set on the grid together
                // with these tab states.
                _defineBtn.IsChecked = true;
                _reportBtn.IsChecked = false;
                _unitsBtn.IsChecked = false;
                _plotBtn.IsChecked = false;
                _ofmDataGrid.TabPageMode = true;
                _filterTree.FilterChanged += new FilterActionEventHandler(MyFilterTree_FilterChanged);
                _filterParameterTree.FilterChanged += new FilterActionEventHandler(MyFilterTreeParamters_FilterChanged);
                _ofmDataGrid.LoadingRow += new EventHandler<DataGridRowEventArgs>(_ofmDataGrid_LoadingRow);

                _ofmDataGrid.ContextMenu = new ContextMenu();
                _ofmDataGrid.PreviewMouseRightButtonDown += _ofmDataGrid_PreviewMouseRightButtonDown;
                deleteMenuItem.Click += DeleteCellClick;
                // Feeds edits made in one row into Variables_PropertyValueChanged, which copies
                // the value to the other selected cells.
                Variables.PropertyValueChanged += new PropertyValueChangedHandler(Variables_PropertyValueChanged);
                copyMenuItem.Click += copyMenuItem_Click;
                copyMenuItem.ToolTip = Properties.Resources.IDS_CREATE_NEW_CALCULATED_VAR_USING_EXISTING;
                _ofmDataGrid.ContextMenu.Items.Add(deleteMenuItem);
                _ofmDataGrid.ContextMenu.Items.Add(copyMenuItem);
                _ofmDataGrid.PreviewKeyUp +=new KeyEventHandler(_ofmDataGrid_PreviewKeyUp);
                _ofmDataGrid.PreviewMouseUp += new MouseButtonEventHandler(_ofmDataGrid_PreviewMouseUp);
                // VariableEditorType.all matches neither branch, so the grid opens with no group
                // filter.
                if(_variableEditorType == VariableEditorType.calculated)
                    ShowCalcVarsOnly();
                else
                {
                    if(_variableEditorType == VariableEditorType.input)
                        ShowInputVarsOnly();
                }
            }
        }

        /// <summary>
        /// Marks the row as selected and has its variable re-run CheckError, so error state is
        /// current whenever a row becomes selected.
        /// </summary>
        private void DataGridRow_Selected(object sender, RoutedEventArgs e)
        {
            DataGridRow selectedRow = sender as DataGridRow;
            if (selectedRow != null)
            {
                selectedRow.IsSelected = true;
                CalculatedVariable cv = selectedRow.Item as CalculatedVariable;
                if (cv != null)
                {
                    cv.CheckError();
                }
            }
        }
        /// <summary>
        /// After a mouse or key release the selection may have changed, so the copy and delete
        /// buttons are refreshed from the selected item.
        /// </summary>
        void _ofmDataGrid_PreviewMouseUp(object sender, MouseButtonEventArgs e)
        {
            CalculatedVariable cv = this._ofmDataGrid.SelectedItem as CalculatedVariable;
            this.EnableCopyAndDeleteButtons(cv);
        }

        void _ofmDataGrid_PreviewKeyUp(object sender, KeyEventArgs e)
        {
            this.EnableCopyAndDeleteButtons(this._ofmDataGrid.SelectedItem as CalculatedVariable);
        }

        /// <summary>
        /// Decides whether the context menu may appear for the clicked cell. It walks up the visual
        /// tree from the parent of the clicked element and stops at the first cell whose column is
        /// an IOfmColumn, or at a column header, where the menu's visibility is left unchanged.
        /// </summary>
        void _ofmDataGrid_PreviewMouseRightButtonDown(object sender, MouseButtonEventArgs e)
        {
            DependencyObject currentSource = (DependencyObject)e.OriginalSource;

            while (currentSource != null && !(currentSource is DataGridColumnHeader))
            {
                currentSource = VisualTreeHelper.GetParent(currentSource);
                DataGridCell cell = currentSource as DataGridCell;
                if (currentSource is DataGridCell)
                {
                    IOfmColumn ofmColumn = cell.Column as IOfmColumn;
                    if (ofmColumn != null)
                    {
                        // The menu is hidden over the None, DefineDisplayName and PlotName columns
                        // and shown over every other IOfmColumn.
                        if (ofmColumn.ColumnType == eGridHeadersEnum.None
                            || ofmColumn.ColumnType == eGridHeadersEnum.DefineDisplayName
                            || ofmColumn.ColumnType == eGridHeadersEnum.PlotName)
                        {
                            this._ofmDataGrid.ContextMenu.Visibility = Visibility.Collapsed;
                        }
                        else
                        {
                            this._ofmDataGrid.ContextMenu.Visibility = Visibility.Visible;
                        }
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// On double-click in a None or DefineEquation column, opens the equation editor, but only
        /// for a variable that is both calculated and local.
        /// </summary>
        private void DataGridCell_PreviewMouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            DataGridCell cell = sender as DataGridCell;
            if (cell != null)
            {
                DataGridCellInfo currentCellInfo = this._ofmDataGrid.CurrentCell;
                IOfmColumn ofmColumn = cell.Column as IOfmColumn;
                if (ofmColumn != null && ofmColumn.ColumnType == eGridHeadersEnum.None 
                    || ofmColumn.ColumnType == eGridHeadersEnum.DefineEquation)
                {
                    CalculatedVariable var = this._ofmDataGrid.CurrentCell.Item as CalculatedVariable;
                    if (var != null && var.IsCalculated && var.IsLocal)
                    {
                        RoutedEventArgs ra = new RoutedEventArgs();

                        // EditCalcVarClick ignores its sender and reads the grid's current cell
                        // again, so the variable passed here is not what it edits from.
                        this.EditCalcVarClick(var, ra);
                    }
                }
            }
        }

        /// <summary>
        /// Copies a variable only when exactly one row is selected.
        /// </summary>
        void copyMenuItem_Click(object sender, RoutedEventArgs e)
        {
            if (_ofmDataGrid.SelectedItem != null && _ofmDataGrid.SelectedItems.Count == 1)
            {
                // Commits any pending edit first, so the copy takes the equation as last typed.
                this.OfmDataGrid.CommitEdit();
                CalculatedVariable currentVar = this._ofmDataGrid.CurrentItem as CalculatedVariable;
                if (currentVar != null)
                {
                    // The filter is reset to calculated variables before adding, so the new copy
                    // is not hidden by an active filter.
                    ShowAllCalcVars();
                    // The new variable gets a fresh name from NewCalcVariableName and the source's
                    // equation; the source itself is also passed to AddCalcVar.
                    CalculatedVariable newVar = Variables.AddCalcVar(Variables.NewCalcVariableName, currentVar.Equation, currentVar);
                    SelectNewlyAddedVar(newVar);
                }
            }
        }

        /// <summary>
        /// Make all calculated variables visible in the grid.
        /// This function is called before adding a new variable or copying an existing one.
        /// </summary>
        public void ShowAllCalcVars()
        {
            // Resets the tree and then checks the calculated node. UpdateLayout lets the grid
            // regenerate its rows before a caller scrolls to a new item.
            this._filterTree.Reset();
            this.ShowCalcVarsOnly();
            this.UpdateLayout();
        }

        /// <summary>
        /// Makes a just-added variable the focus of editing. It disables copy and delete, selects
        /// the first-column cell of the new row and, if that cell's template is an enabled TextBox,
        /// starts editing with all its text selected, so typing replaces the generated name.
        /// </summary>
        public void SelectNewlyAddedVar(CalculatedVariable newVar)
        {
            this.EnableDeleteCalcVarBtn(false);
            this.EnableCopyCalcVarBtn(false);

            if (newVar != null)
            {
                this.OfmDataGrid.SelectedCells.Clear();
                this.OfmDataGrid.SelectedItems.Clear();
                this.OfmDataGrid.ScrollIntoView(newVar);
                // Forces layout after scrolling so the row container exists; without it
                // Helpers.GetCell could find no cell for a row that was off-screen.
                this.OfmDataGrid.UpdateLayout();

                DataGridCellInfo cellInfo = new DataGridCellInfo(newVar, this.OfmDataGrid.Columns[0]);
                this.OfmDataGrid.SelectedCells.Add(cellInfo);

                DataGridCell theCell = Helpers.GetCell(cellInfo);
                if (theCell != null)
                {
                    FrameworkElement cell = Helpers.GetCellTemplate(theCell);
                    if (cell != null && cell is TextBox && cell.IsEnabled)
                    {
                        this.OfmDataGrid.BeginEdit();
                        TextBox editableCell = cell as TextBox;
                        if (!editableCell.IsKeyboardFocusWithin)
                            editableCell.Focus();
                        editableCell.SelectAll();
                    }
                }
            }
        }

        /// <summary>
        /// Enables the context menu items for the variable under the mouse. It walks up from the
        /// clicked element to the first cell, which supplies its DataContext, or to the first row,
        /// which supplies its Item.
        /// </summary>
        private void ContextMenu_ContextMenuOpening(object sender, ContextMenuEventArgs e)
        {
            bool allowDelete = false;
            bool allowCopy = false;
            CalculatedVariable var = null;

            DependencyObject currentSource = (DependencyObject)e.OriginalSource;

            while (currentSource != null)
            {
                currentSource = VisualTreeHelper.GetParent(currentSource);
                if (currentSource is DataGridCell)
                {
                    var = (currentSource as DataGridCell).DataContext as CalculatedVariable;
                    break;
                }

                if (currentSource is DataGridRow)
                {
                    DataGridRow row = currentSource as DataGridRow;
                    int index = row.GetIndex();
                    // A row whose index is 0 or not below Variables.Count yields no variable,
                    // which leaves both items disabled.
                    if (index <= 0 || index >= Variables.Count)
                        break;

                    var = row.Item as CalculatedVariable;
                    break;
                }
            }

            // When VariableInteractions is null, both items stay disabled even if a variable was
            // found.
            if (var != null && Variables.VariableInteractions != null)
            {
                // Selecting the variable and making it current means DeleteCellClick and
                // copyMenuItem_Click act on the row that was right-clicked.
                _ofmDataGrid.SelectedItem = var;
                _ofmDataGrid.CurrentItem = var;

                // Delete needs a calculated, local variable; copy needs only a calculated one. For
                // example, a shared calculated variable can be copied but not deleted.
                if (var.IsCalculated && var.IsLocal)
                {
                    allowDelete = true;
                }
                if (var.IsCalculated)
                {
                    allowCopy = true;
                }
            }
            deleteMenuItem.IsEnabled = allowDelete;
            copyMenuItem.IsEnabled = allowCopy;
        }

        /// <summary>
        /// Deletes the variable of the grid's current cell, which ContextMenu_ContextMenuOpening
        /// set to the right-clicked row.
        /// </summary>
        private void DeleteCellClick(object sender, RoutedEventArgs e)
        {
            DataGridCellInfo currentCell = this._ofmDataGrid.CurrentCell;
            CalculatedVariable var = this._ofmDataGrid.CurrentCell.Item as CalculatedVariable;
            if (var != null)
                this.DeleteVariable(var);
        }

        /// <summary>
        /// Applies one edit to many rows. When more than one cell is selected, the changed
        /// property's new value is read by reflection from the edited variable and written to each
        /// other selected, enabled, local variable. Display-name and curve-name changes are never
        /// spread, so names stay unique per row.
        /// </summary>
        private void Variables_PropertyValueChanged(CalculatedVariable var, string propertyName)
        {
            if (_ofmDataGrid.SelectedCells.Count > 1 && !propertyName.ToLower().Contains("displayname")
                && !propertyName.ToLower().Contains("curvename"))
            {
                Type calcVarType = typeof(CalculatedVariable);
                PropertyInfo theType = calcVarType.GetProperty(propertyName);
                Object theValue = theType.GetValue(var, null);
                foreach (DataGridCellInfo cellInfo in this._ofmDataGrid.SelectedCells)
                {
                    CalculatedVariable target = cellInfo.Item as CalculatedVariable;
                    IOfmColumn ofmColumn = cellInfo.Column as IOfmColumn;
                    // The target != var test skips the edited row itself. For example, if two
                    // cells of the same row are selected, nothing is copied, while cells in three
                    // rows give the other two rows the new value.
                    if (ofmColumn != null && target != null && target != var && target.IsEnabled && target.IsLocal)
                    {
                        // The value is written while IsBeingPopulated is true, and IsDirty is set
                        // afterwards, so each target is marked as changed.
                        target.IsBeingPopulated = true;
                        theType.SetValue(target, theValue, null);
                        target.IsDirty = true;
                        target.IsBeingPopulated = false;
                    }
                }
            }
        }

        /// <summary>
        /// Numbers row headers from 1 (row index 0 shows "1") and stores the row on its variable.
        /// </summary>
        void _ofmDataGrid_LoadingRow(object sender, DataGridRowEventArgs e)
        {
            e.Row.Header = (e.Row.GetIndex() + 1).ToString();
            CalculatedVariable item = e.Row.Item as CalculatedVariable;
            if (item != null)
            {
                item.GridRow = e.Row;
            }
        }


        /// <summary>
        /// Call this to set the group data filter for Calc Vars only.
        /// </summary>
        public void ShowCalcVarsOnly()
        {
            // Rebuilds the filter tree and then checks only the calculated-variables node.
            _filterTree.Populate();
            _filterTree.Items.CalcVarNode.IsChecked = true;
        }

        /// <summary>
        /// Call this to set the group data filter for Input Vars only.
        /// </summary>
        public void ShowInputVarsOnly()
        {
            // Rebuilds the filter tree and then checks only the input-variables node.
            _filterTree.Populate();
            _filterTree.Items.InputVarNode.IsChecked = true;
        }


        #region filter
        /// <summary>
        /// Toggles the group filter popup at the mouse position; a second click closes it.
        /// </summary>
        private void FilterButtonClick(object sender, RoutedEventArgs e)
        {
            this._filterPopup.Placement = PlacementMode.Mouse;
            this._filterPopup.IsOpen = !this._filterPopup.IsOpen;
        }

        /// <summary>
        /// Toggles the parameter filter popup at the mouse position.
        /// </summary>
        private void FilterParametersButtonClick(object sender, RoutedEventArgs e)
        {
            this._filterParameterPopup.Placement = PlacementMode.Mouse;
            this._filterParameterPopup.IsOpen = !this._filterParameterPopup.IsOpen;
        }

        /// <summary>
        /// This event raised only when the timer is enabled
        /// </summary>
        private void OnTimedEvent(Object source, ElapsedEventArgs e)
        {
            // Stopping here makes the timer fire once per pause in typing. BeginInvoke is needed
            // because this runs on a thread-pool thread, while TextChanged reads a UI control.
            keypressTimer.Stop();
            this.Dispatcher.BeginInvoke(DispatcherPriority.Normal, new TextChangedCallback(this.TextChanged));
        }

        /// <summary>
        /// Each keystroke sets Interval on the timer, which restarts its countdown. For example,
        /// with a 250 ms delay and keys pressed at 0, 100 and 200 ms, filtering runs at about 450
        /// ms.
        /// </summary>
        private void FilterBoxTextChanged(object sender, TextChangedEventArgs e)
        {
            if (this.delayTime > 0)
            {
                // delayed filtering
                this.keypressTimer.Interval = this.delayTime;
                this.keypressTimer.Start();
            }
            else
                this.TextChanged();
        }

        /// <summary>
        /// Copies the box text into FilterText, whose setter attaches or detaches the type-ahead
        /// filter.
        /// </summary>
        private void TextChanged()
        {
            FilterText = _filterBox.Text;
        }

        /// <summary>
        /// Return is marked handled so pressing it in the filter box goes no further than the box.
        /// </summary>
        private void _filterBox_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return)
                e.Handled = true;
        }

        /// <summary>
        /// Empty or null text detaches FilterTypeAhead. Any other text attaches it after clearing
        /// every variable's type-ahead flag, so the flags are rebuilt by the new filtering pass.
        /// </summary>
        public string FilterText
        {
            get { return _filterText; }
            set
            {
                try
                {
                    _filterText = value;

                    if (String.IsNullOrEmpty(value))
                    {
                        this._dataModel.ViewSource.Filter -= new FilterEventHandler(FilterTypeAhead);
                    }
                    else
                    {
                        this._dataModel.ViewSource.Filter += new FilterEventHandler(FilterTypeAhead);
                        Variables.ToList().ForEach(v => v.ActiveFilter.IsFilteredByTypeAhead = false);
                    }
                }
                catch (Exception e)
                {
                    string location = e.Message;
                }
            }
        }

        /// <summary>
        /// Keeps _filterFacets in step with the main tree's dictionary nodes. When the tree asks
        /// for immediate execution, it re-queries the catalog with all current facets and
        /// reattaches FilterParameters.
        /// </summary>
        private void AddDictionaryFilter(FilterEventArguments filterArguments)
        {
            if (filterArguments.FilterAction == eFilterAction.Add)
            {
                if (!this._filterFacets.Contains(filterArguments.Facet))
                    this._filterFacets.Add(filterArguments.Facet);
            }
            else
            {
                this._filterFacets.Remove(filterArguments.Facet);
            }
            if (filterArguments.ExcecuteFilterNow)
            {
                IParameterCatalog _catalog = Helpers.ParameterCatalog;
                _filteredParameters = _catalog.QueryParameters(_filterFacets);
                // On removal, the parameter flags are cleared first and the filter is reattached
                // only if facets remain, so removing the last facet leaves the rows unfiltered by
                // parameter.
                if (filterArguments.FilterAction == eFilterAction.Add)
                    AddFilter(AddRemoveFilterType.Parameters);
                else
                {
                    RemoveFilter(AddRemoveFilterType.Parameters);
                    Variables.ToList().ForEach(v => v.ActiveFilter.IsFilteredByParameter = false);
                    if (this._filterFacets.Count > 0)
                        AddFilter(AddRemoveFilterType.Parameters);
                }
            }
        }

        /// <summary>
        /// Keeps _filterTypes in step with the group nodes and updates the host's add button.
        /// </summary>
        private void AddVariablesFilter(FilterEventArguments filterArguments)
        {
            if (filterArguments.FilterAction == eFilterAction.Add)
            {
                if (!this._filterTypes.Contains(filterArguments.FilterType))
                    this._filterTypes.Add(filterArguments.FilterType);
            }
            else
            {
                this._filterTypes.Remove(filterArguments.FilterType);
            }

            // Allow Dragging new calculated variables to the grid row
            if (_filterTypes.Contains(eFilterType.CalcVars))
                this.EnableAddCalcVarBtn(true);
            else if (!_filterTypes.Contains(eFilterType.CalcVars) && !_filterTypes.Contains(eFilterType.InputVars))
                EnableAddCalcVarBtn(true);
            else
                this.EnableAddCalcVarBtn(false);

            // With any group type left, FilterVariables is reattached so it sees the new list;
            // with none left, it is detached and every workspace flag is cleared.
            if (filterArguments.ExcecuteFilterNow)
            {
                if (this._filterTypes.Count > 0)
                    AddFilter(AddRemoveFilterType.Variables);
                else
                {
                    RemoveFilter(AddRemoveFilterType.Variables);
                    Variables.ToList().ForEach(v => v.ActiveFilter.IsFilteredByWorkspace = false);
                    if (this._filterTypes.Count > 0)
                        AddFilter(AddRemoveFilterType.Variables);
                }
            }
        }

        /// <summary>
        /// Removes the handler before adding it, so each filter is attached at most once; two
        /// delegates for the same method on the same instance compare equal, so -= removes the
        /// earlier one.
        /// </summary>
        private void AddFilter(AddRemoveFilterType eType)
        {
            if (eType== AddRemoveFilterType.Parameters)
            {
                RemoveFilter(AddRemoveFilterType.Parameters);
                this._dataModel.ViewSource.Filter += new FilterEventHandler(FilterParameters);
                return;
            }
            if (eType == AddRemoveFilterType.Variables)
            {
                RemoveFilter(AddRemoveFilterType.Variables);
                this._dataModel.ViewSource.Filter += new FilterEventHandler(FilterVariables);
                return;
            }
        }

        /// <summary>
        /// Detaches the chosen handler from the ViewSource's Filter event; changing the event's
        /// handlers makes the view filter its rows again.
        /// </summary>
        private void RemoveFilter(AddRemoveFilterType eType)
        {
            if (eType == AddRemoveFilterType.Parameters)
            {
                this._dataModel.ViewSource.Filter -= new FilterEventHandler(FilterParameters);
                return;
            }

            if (eType == AddRemoveFilterType.Variables)
            {
                this._dataModel.ViewSource.Filter -= new FilterEventHandler(FilterVariables);
                return;
            }
        }
        /// <summary>
        /// Clears both group and dictionary filters, resets their flags on every variable and
        /// empties the filter box. Facets from the parameter tree are left as they are.
        /// </summary>
        public void ClearFilter()
        {
            RemoveFilter(AddRemoveFilterType.Variables);
            RemoveFilter(AddRemoveFilterType.Parameters);
            this._filterTypes.Clear();
            _filterFacets.Clear();

            Variables.ToList().ForEach(v => v.ActiveFilter.IsFilteredByWorkspace = false);
            Variables.ToList().ForEach(v => v.ActiveFilter.IsFilteredByParameter = false);

            _filterBox.Text = "";
        }

        /// <summary>
        /// This event handler handle all events from the filter tree.
        /// It adds or removes filters from the collection of groups objects
        /// the user has selected in the filter
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="filterArguments"></param>
        private void MyFilterTree_FilterChanged(Object sender, FilterEventArguments filterArguments)
        {
            if (filterArguments.FilterAction == eFilterAction.ClearAll)
            {
                ClearFilter();
            }
            else if(filterArguments.FilterType == eFilterType.Dictionary)
            {
                AddDictionaryFilter(filterArguments);
            }

            else // it's a group. Parameters etc
            {
                AddVariablesFilter(filterArguments);
            }
            this.SetFilterBtnImage();
        }

        /// <summary>
        /// This event handler handle all events from the filter tree.
        /// It adds or removes filters from the collection of groups objects
        /// the user has selected in the filter
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="filterArguments"></param>
        private void MyFilterTreeParamters_FilterChanged(Object sender, FilterEventArguments filterArguments)
        {
            if (filterArguments.FilterAction == eFilterAction.ClearAll)
            {
                // ClearAll removes the predicate and the grid's parameter filter and empties the
                // facet list.
                Variables.ParameterSource.Filter = null;
                RemoveFilter(AddRemoveFilterType.Parameters);
                _filterParameterFacets.Clear();
            }
            else
            {
                if (filterArguments.FilterAction == eFilterAction.Add)
                {
                    if (!this._filterParameterFacets.Contains(filterArguments.Facet))
                        this._filterParameterFacets.Add(filterArguments.Facet);
                }
                else
                {
                    this._filterParameterFacets.Remove(filterArguments.Facet);
                }
                if (filterArguments.ExcecuteFilterNow)
                {
                    IParameterCatalog _catalog = Helpers.ParameterCatalog;
                    // This overwrites the same _filteredParameters that the main tree's dictionary
                    // filter uses.
                    _filteredParameters = _catalog.QueryParameters(_filterParameterFacets);
                    _filteredParametersOnly = _filteredParameters.Where(p => p.IsTemporary == false);

                    // The predicate is kept while any facet remains, and it is also installed on
                    // every Add; removing the last facet sets the filter to null.
                    if (filterArguments.FilterAction == eFilterAction.Add || _filterParameterFacets.Count > 0)
                    {
                        // A parameter passes if any of its facets equals any selected facet. For
                        // example, with facets A and B selected, a parameter tagged {B, C} passes
                        // and one tagged {C} does not.
                        _variables.ParameterSource.Filter =
                             delegate(object o)
                             {
                                 IParameter param = o as IParameter;
                                 if (param != null)
                                 {
                                     foreach (IFacet parameterFacet in _filterParameterFacets)
                                     {
                                         foreach (IFacet facet in param.Facets)
                                         {
                                             if (facet == parameterFacet)
                                                 return true;
                                         }
                                     }
                                 }
                                 return false;
                             };
                    }
                    else
                    {
                        _variables.ParameterSource.Filter = null;
                    }
                    // The grid's parameter filter is reattached even after a removal, so grid rows
                    // are re-filtered against the new query result.
                    this.AddFilter(AddRemoveFilterType.Parameters);
                }
            }

            this.SetParametersFilterBtnImage();
        }

        /// <summary>
        /// This event handler implements the logic for filtering out
        /// unwanted CalculatedVariables
        /// </summary>
        /// <param name="sender">not used</param>
        /// <param name="e">filter event arguments</param>
        private void FilterParameters(object sender, FilterEventArgs e)
        {
            if (e.Accepted)
            {
                bool accept = false;
                CalculatedVariable v = e.Item as CalculatedVariable;
                foreach (IParameter param in _filteredParameters)
                {
                    if (v.Parameter == param)
                    {
                        accept = true;
                        break;
                    }
                }

                e.Accepted = accept;
                v.ActiveFilter.IsFilteredByParameter = !e.Accepted;
            }
        }

        /// <summary>
        /// This event handler implements the logic for filtering out
        /// unwanted CalculatedVariables
        /// </summary>
        /// <param name="sender">not used</param>
        /// <param name="e">filter event arguments</param>
        private void FilterVariables(object sender, FilterEventArgs e)
        {
            if (e.Accepted)
            {
                bool localAndShared = this._filterTypes.Contains(eFilterType.Local)
                    && this._filterTypes.Contains(eFilterType.Shared);
                bool inputAndCalc = this._filterTypes.Contains(eFilterType.CalcVars)
                    && this._filterTypes.Contains(eFilterType.InputVars);
                bool passed = true;
                CalculatedVariable v = e.Item as CalculatedVariable;

                foreach (eFilterType filterType in this._filterTypes)
                {
                    switch (filterType)
                    {
                        case eFilterType.CalcVars:
                            if (!inputAndCalc)
                                passed = !v.IsInputVariable;
                            break;
                        case eFilterType.InputVars:
                            if (!inputAndCalc)
                                passed = v.IsInputVariable;
                            break;
                        case eFilterType.Local:
                            if (!localAndShared)
                                passed = !v.IsShared;
                            break;
                        case eFilterType.Shared:
                            if (!localAndShared)
                                passed = v.IsShared;
                            break;
                    }

                    // The first failed test rejects the row and sets its workspace flag; this
                    // handler never clears the flag, which AddVariablesFilter and ClearFilter do.
                    if (!passed)
                    {
                        e.Accepted = false;
                        v.ActiveFilter.IsFilteredByWorkspace = true;
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// This event handler implements the logic for filtering out
        /// unwanted CalculatedVariables
        /// </summary>
        /// <param name="sender">not used</param>
        /// <param name="e">filter event arguments</param>
        private void FilterTypeAhead(object sender, FilterEventArgs e)
        {
            CalculatedVariable v = e.Item as CalculatedVariable;

            // if it's being accepted OR it's not being filtered by another filter
            // then it's ok to accept
            if (e.Accepted || (!v.ActiveFilter.IsFilteredByParameter && !v.ActiveFilter.IsFilteredByWorkspace))
            {
                // if it doesn't match typeahead, then filter it out
                if (v.Name.IndexOf(this.FilterText, System.StringComparison.OrdinalIgnoreCase) < 0)
                {
                    e.Accepted = false;
                    v.ActiveFilter.IsFilteredByTypeAhead = true;
                }
                else // otherwise it passes filter
                {
                    e.Accepted = true;
                    v.ActiveFilter.IsFilteredByTypeAhead = false;
                }
            }
        }
        #endregion

        /// <summary>
        /// Double-clicking a column header runs the grid's custom sort on that column.
        /// </summary>
        private void DataGridHeaderDoubleClick(object sender, MouseButtonEventArgs e)
          {
            DataGridColumnHeader dgHeader = sender as DataGridColumnHeader;
            if (dgHeader != null && dgHeader.Column != null)
                this._ofmDataGrid.PerformCustomSort(dgHeader.Column);
        }

        /// <summary>
        /// Releasing the left button on a header selects that whole column.
        /// </summary>
        private void DataGridHeader_PreviewMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            DataGridColumnHeader dgHeader = sender as DataGridColumnHeader;
            if (dgHeader != null && dgHeader.Column != null)
                this._ofmDataGrid.SelectColumn(dgHeader.Column);
        }

        /// <summary>
        /// Keeps CurrentVariable on the variable of the last selected cell.
        /// </summary>
        private void DataGridCell_Selected(object sender, RoutedEventArgs e)
        {
            DataGridCell cell = sender as DataGridCell;
            if (cell != null)
            {
                this.CurrentVariable = cell.DataContext as CalculatedVariable;
            }
        }

        /// <summary>
        /// Does nothing until the host has set both button delegates. Several selected rows or no
        /// variable disable both buttons. Otherwise delete needs an enabled, calculated, local
        /// variable and copy needs a calculated one.
        /// </summary>
        private void EnableCopyAndDeleteButtons(CalculatedVariable var)
        {
            if (this.EnableDeleteCalcVarBtn == null || this.EnableCopyCalcVarBtn == null)
                return;
            if (this._ofmDataGrid.SelectedItems.Count > 1 || var == null)
            {
                this.EnableCopyCalcVarBtn(false);
                this.EnableDeleteCalcVarBtn(false);
                return;
            }
            else if (var != null)
            {
                this.CurrentVariable = var;
                bool editable = CurrentVariable.IsEnabled && CurrentVariable.IsCalculated && CurrentVariable.IsLocal;
                EnableDeleteCalcVarBtn(editable);
                EnableCopyCalcVarBtn(var.IsCalculated);
            }
        }

        /// <summary>
        /// Lets one click select and focus an editable cell. In full-row mode the click selects the
        /// row instead; cells holding a CheckBox are skipped, so the box receives the click.
        /// </summary>
        private void DataGridCell_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            DataGridCell cell = sender as DataGridCell;
            this.CurrentVariable = cell.DataContext as CalculatedVariable;

            if (cell != null && !cell.IsEditing && !cell.IsReadOnly)
            {
                DataGrid grid = FindVisualParent<DataGrid>(cell);
                if (grid != null)
                {
                    if (grid.SelectionUnit != DataGridSelectionUnit.FullRow)
                    {
                        if (!cell.IsSelected && Helpers.GetVisualChild<CheckBox>(cell) == null)
                        {
                            if (!cell.IsFocused)
                            {
                                cell.Focus();
                            }
                            cell.IsSelected = true;
                        }
                    }
                    else
                    {
                        DataGridRow row = FindVisualParent<DataGridRow>(cell);
                        if (row != null && !row.IsSelected)
                        {
                            row.IsSelected = true;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns the element itself if it is a T; otherwise climbs parents. It returns null at
        /// the root or when a parent is not a UIElement.
        /// </summary>
        private static T FindVisualParent<T>(UIElement element) where T : UIElement
        {
            UIElement parent = element;
            while (parent != null)
            {
                T correctlyTyped = parent as T;
                if (correctlyTyped != null)
                {
                    return correctlyTyped;
                }
                parent = VisualTreeHelper.GetParent(parent) as UIElement;
            }
            return null;
        }

        /// <summary>
        /// Searches the visual tree depth-first by Name. The first element with that name ends the
        /// search; if that element is not a T, the result is null.
        /// </summary>
        private static T FindVisualChildByName<T>(DependencyObject parent, string name) where T : DependencyObject
        {
            for (int i = 0; i < VisualTreeHelper.GetChildrenCount(parent); i++)
            {
                var child = VisualTreeHelper.GetChild(parent, i);
                string controlName = child.GetValue(Control.NameProperty) as string;
                if (controlName == name)
                {
                    return child as T;
                }
                else
                {
                    T result = FindVisualChildByName<T>(child, name);
                    if (result != null)
                        return result;
                }
            }
            return null;
        }

        /// <summary>
        /// Each tab button's Tag holds its eTabPages value; checking the button adds that page's
        /// columns and unchecking removes them.
        /// </summary>
        private void TabToggleButtonPressed(object sender, RoutedEventArgs e)
        {
            ToggleButton tab = sender as ToggleButton;
            if (tab != null)
            {
                eTabPages page = (eTabPages)tab.Tag;
                this._ofmDataGrid.AddRemoveColumns(page, tab.IsChecked.Value);
            }
        }

        private void GroupClick(object sender, RoutedEventArgs e)
        {
        }

        /// <summary>
        /// Ignores sender and e and edits the variable in the grid's current cell.
        /// </summary>
        private void EditCalcVarClick(object sender, RoutedEventArgs e)
        {
            DataGridCellInfo currentCell = this._ofmDataGrid.CurrentCell;
            CalculatedVariable var = this._ofmDataGrid.CurrentCell.Item as CalculatedVariable;
            if (var != null)
            {
                Variables.EditCalcVar(var);
            }
        }

        /// <summary>
        /// Deletes only when one row is selected. A row that is not a local, calculated variable
        /// disables the delete button, and selecting several rows shows a message asking for one
        /// deletion at a time.
        /// </summary>
        private void DeleteVariableRows()
        {
            if (this._ofmDataGrid.SelectedItems.Count == 1)
            {
                CalculatedVariable var = this._ofmDataGrid.SelectedItems[0] as CalculatedVariable;
                if (var != null && var.IsCalculated && var.IsLocal)
                {
                    DeleteVariable(var);
                }
                else
                    EnableDeleteCalcVarBtn(false);
            }
            else if (this._ofmDataGrid.SelectedItems.Count > 1)
            {
                MessageBox.Show(Properties.Resources.IDS_DELETE_ONE_AT_A_TIME);
            }
        }

        /// <summary>
        /// Delete is ignored while the grid reports typing, so editing text is not interrupted.
        /// With rows selected it deletes a variable; otherwise it clears the field that each
        /// selected cell's column names on each enabled variable.
        /// </summary>
        private void OnGridKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Delete)
            {
                if (this._ofmDataGrid.IsTyping())
                    return;

                if (this._ofmDataGrid.SelectedItems.Count > 0)
                {
                    DeleteVariableRows();
                }
                else if (this._ofmDataGrid.SelectedCells.Count > 0)
                {
                    foreach (DataGridCellInfo cellInfo in this._ofmDataGrid.SelectedCells)
                    {
                        CalculatedVariable target = cellInfo.Item as CalculatedVariable;
                        IOfmColumn ofmColumn = cellInfo.Column as IOfmColumn;
                        if (ofmColumn != null && target != null && target.IsEnabled)
                        {
                            switch (ofmColumn.ColumnType)
                            {
                                case eGridHeadersEnum.DictionaryName: target.Parameter = null;
                                    break;
                                case eGridHeadersEnum.DictionaryAggregation: target.Aggregation = null;
                                    break;
                                case eGridHeadersEnum.DictionaryFrequency: target.Frequency = null;
                                    break;
                                case eGridHeadersEnum.DictionaryProperty: target.Property = null;
                                    break;
                                case eGridHeadersEnum.DictionaryCondition: target.Condition = null;
                                    break;
                                case eGridHeadersEnum.DictionaryProduct: target.Product = null;
                                    break;
                                case eGridHeadersEnum.DictionaryMeasure: target.Meassurement = null;
                                    break;
                            }
                        }
                    }
                }
            }

            // Ctrl+C copies the selection together with the column headers.
            if (e.Key == Key.C && (e.KeyboardDevice.Modifiers & ModifierKeys.Control) == ModifierKeys.Control)
            {
                _ofmDataGrid.ClipboardCopyMode = DataGridClipboardCopyMode.IncludeHeader;
                ApplicationCommands.Copy.Execute(null, _ofmDataGrid);
            }
        }

        /// <summary>
        /// Deletes only a local, calculated variable that is in the collection, with
        /// VariableInteractions present. The host must allow the deletion, the user must confirm
        /// it, and the host's delete must return true before the variable leaves the collection.
        /// </summary>
        public void DeleteVariable(CalculatedVariable var)
        {
            if (var != null && Variables.VariableInteractions != null && var.IsLocal && var.IsCalculated
                && this._variables.ToList().Contains(var))
            {
                if (Variables.VariableInteractions.CanDeleteVariable(var))
                {
                    if (MessageBox.Show(String.Format(Properties.Resources.IDS_DELETE_VARIABLE_YES_NO,
                        var.Name), Properties.Resources.IDS_CONFIRM_DELETION,
                        MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.Yes)
                    {
                        if (Variables.VariableInteractions.DeleteVariable(var))
                        {
                            this.EnableDeleteCalcVarBtn(false);
                            this.EnableCopyCalcVarBtn(false);
                            Variables.Remove(var);
                        }
                    }
                }
            }
            else
            {
                EnableDeleteCalcVarBtn(false);
                DeleteVariableRows();
            }
        }
        /// <summary>
        /// Clears the Parameter of the variable in the grid's current cell.
        /// </summary>
        private void OnDeleteParameter(object sender, RoutedEventArgs e)
        {
            DataGridCellInfo currentCell = this._ofmDataGrid.CurrentCell;
            CalculatedVariable var = this._ofmDataGrid.CurrentCell.Item as CalculatedVariable;
            if (var != null)
                var.Parameter = null;
        }

        #region Filter Images

        /// <summary>
        /// Shows the "on" image while any dictionary facet or group type is active. The image is
        /// null until it has loaded.
        /// </summary>
        private void SetFilterBtnImage()
        {
            bool isFilterApplied = this._filterFacets.Count > 0 || this._filterTypes.Count > 0;

            if (this._filterBtnImage != null)
            {
                string uriString = "pack://application:,,,/Velroren.Production.Ofm.UI;component/Images/FilterOn.png";

                if (!isFilterApplied)
                    uriString = "pack://application:,,,/Velroren.Production.Ofm.UI;component/Images/FilterOff.png";

                this._filterBtnImage.Source = new ImageSourceConverter().ConvertFromString(uriString) as ImageSource;
            }
        }

        /// <summary>
        /// Reflects only whether the ParameterSource predicate is set, not whether the grid's
        /// parameter filter is attached.
        /// </summary>
        private void SetParametersFilterBtnImage()
        {
            bool isFilterApplied = this.Variables != null && Variables.ParameterSource != null
                && Variables.ParameterSource.Filter != null;

           

            if (this._filterParameterImage != null)
            {
                string uriString = "pack://application:,,,/Velroren.Production.Ofm.UI;component/Images/FilterOn.png";

                if (!isFilterApplied)
                    uriString = "pack://application:,,,/Velroren.Production.Ofm.UI;component/Images/FilterOff.png";

                this._filterParameterImage.Source = new ImageSourceConverter().ConvertFromString(uriString) as ImageSource;
            }
        }

        /// <summary>
        /// Keeps the image once it exists and sets its picture straight away, since filters may
        /// already be in place.
        /// </summary>
        private void _filterParameterBtn_Loaded(object sender, RoutedEventArgs e)
        {
            this._filterParameterImage = sender as Image;
            this.SetParametersFilterBtnImage();
        }
        private void _filterBtnImage_Loaded(object sender, RoutedEventArgs e)
        {
            this._filterBtnImage = sender as Image;
            this.SetFilterBtnImage();
        }

        #endregion

        private void CopyCellMenuItem_Click(object sender, System.Windows.RoutedEventArgs e)
        {
        }

        /// <summary>
        /// Selects which ViewSource handler AddFilter and RemoveFilter act on.
        /// </summary>
        private enum AddRemoveFilterType
        {
            Parameters,
            Variables
        }

        /// <summary>
        /// Signature used to marshal TextChanged onto the UI thread through Dispatcher.BeginInvoke.
        /// </summary>
        private delegate void TextChangedCallback();

    }
}
