/*
 * Edits a sensitivity variable in a WPF DataGrid column: the user picks an object and one of its
 * properties, then enters one numeric value per grid row. Each row is an ExpandoObject whose entry
 * under the column key holds a view model wrapping one stored DoubleValue, and _valueViewModels
 * keeps those view models in row order. OnPropertyChanged receives every property change and
 * writes selections through to TargetOperationVariable inside NuDataManager transactions. Choosing
 * a new object or property discards entered values, rebuilds the view models and refreshes the
 * choice lists of the grid's sensitivity columns. Grid row events attach view models to new rows
 * and dispose and delete them for removed rows.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Dynamic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Threading;
using Velroren.Production.Engineering.Common;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.System;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.Model.StandardDomain.Sensitivity;
using SensitivityVariableDisplay = Velroren.Production.Engineering.Model.StandardDomain.SensitivityVariableDisplay;
using Velroren.Production.Engineering.Common.Services;
using Velroren.Production.Engineering.CommonInterfaces.Enums;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;

namespace Velroren.Production.Engineering.UI.Grid
{
    /// <summary>
    /// Builds on CustomDataGridUnitColumn, whose inherited UnitMeasurement, Binding, IsReadOnly and
    /// DataGridOwner members this column reads and sets. Setting UnitMeasurement here is also how a
    /// unit choice reaches TargetOperationVariable, through the UnitMeasurementProperty branch of
    /// OnPropertyChanged.
    /// </summary>
    [ExcludeFromCodeCoverage]
    public class CustomDataGridSensitivityVariableColumn : CustomDataGridUnitColumn, ICustomDataGridSensitivityVariableColumn
    {
        /// <summary>
        /// Acts as a one-shot trigger. Setting it to true calls ResetAll and then puts it back to
        /// false, so a later true fires again. That inner SetReset(false) re-enters this callback,
        /// but the callback returns at once on false, so there is no loop.
        /// </summary>
        public static readonly DependencyProperty ResetProperty = DependencyProperty
            .Register("Reset", typeof(bool), typeof(CustomDataGridSensitivityVariableColumn), new PropertyMetadata(false,
                (d, e) =>
                {
                  // Ignores targets of another type and every change to false.
                  if (!(d is CustomDataGridSensitivityVariableColumn column) || !(bool)e.NewValue) return;
                  column.ResetAll();
                  SetReset(d, false);
                }));

        /// <summary>
        /// A value of 0, the default, means GetMinimumRows falls back to MinimumItemCount.
        /// </summary>
        public static readonly DependencyProperty MinimumRowsProperty =
            DependencyProperty.Register(
                "MinimumRows",
                typeof(int),
                typeof(CustomDataGridSensitivityVariableColumn),
                new PropertyMetadata(0));




        public static readonly DependencyProperty DisplayActiveCheckBoxProperty = DependencyProperty.Register(
            "DisplayActiveCheckBox",
            typeof(bool),
            typeof(CustomDataGridSensitivityVariableColumn),
            new PropertyMetadata(true));

        public static readonly DependencyProperty CollapseActiveCheckBoxSpaceProperty = DependencyProperty.Register(
            "CollapseActiveCheckBoxSpace",
            typeof(bool),
            typeof(CustomDataGridSensitivityVariableColumn),
            new UIPropertyMetadata(false));

        /// <summary>
        /// Changes run two handlers: OnActiveChanged commits pending grid edits and raises
        /// IsActiveChanged, and OnPropertyChanged recomputes the availability flags and stores the
        /// flag on TargetOperationVariable.
        /// </summary>
        public static readonly DependencyProperty IsActiveProperty = DependencyProperty.Register(
            "IsActive",
            typeof(bool),
            typeof(CustomDataGridSensitivityVariableColumn),
            new PropertyMetadata(true, OnActiveChanged));

        /// <summary>
        /// Registered under the name "IsVariableAvailable" and read and written through the
        /// IsVariableAvailable property, so bindings must use that name. It becomes true once an
        /// active column has a non-blank ActiveObject.
        /// </summary>
        public static readonly DependencyProperty IsVariableSelectableProperty = DependencyProperty.Register(
            "IsVariableAvailable",
            typeof(bool),
            typeof(CustomDataGridSensitivityVariableColumn),
            new PropertyMetadata(false));

        /// <summary>
        /// Registered as "IsUnitAvailable". It becomes true only when the column is active and a
        /// variable is selected.
        /// </summary>
        public static readonly DependencyProperty IsUnitSelectableProperty = DependencyProperty.Register(
            "IsUnitAvailable",
            typeof(bool),
            typeof(CustomDataGridSensitivityVariableColumn),
            new PropertyMetadata(false));

        public static readonly DependencyProperty ApplyAllProperty =
            DependencyProperty.Register(
                "ApplyAll",
                typeof(bool),
                typeof(CustomDataGridSensitivityVariableColumn),
                new PropertyMetadata(false));

        /// <summary>
        /// Nullable, unlike ApplyAll, so a binding can leave it undecided. It defaults to false.
        /// </summary>
        public static readonly DependencyProperty ApplyAllVisibleProperty =
            DependencyProperty.Register(
                "ApplyAllVisible",
                typeof(bool?),
                typeof(CustomDataGridSensitivityVariableColumn),
                new PropertyMetadata(false));

        /// <summary>
        /// The persisted sensitivity variable whose object, property, unit, active flag and value
        /// list this column edits. Setting it drops every value view model and rebuilds rows and
        /// view models in the default branch of OnPropertyChanged.
        /// </summary>
        public static readonly DependencyProperty TargetOperationVariableProperty =
            DependencyProperty.Register(
                "TargetOperationVariable",
                typeof(SensitivityVariable),
                typeof(CustomDataGridSensitivityVariableColumn));

        /// <summary>
        /// The selected entry of Variables. Changing it writes its property name and unit into
        /// TargetOperationVariable, or retargets the column when the entry carries its own
        /// SensitivityVariable.
        /// </summary>
        public static readonly DependencyProperty ActiveVariableProperty = DependencyProperty.Register(
            "ActiveVariable",
            typeof(SensitivityVariableDisplay),
            typeof(CustomDataGridSensitivityVariableColumn));

        /// <summary>
        /// A property name, not a display object. It is matched against the PropertyName of each
        /// entry in Variables to choose ActiveVariable.
        /// </summary>
        public static readonly DependencyProperty ActiveVariableFromModelProperty = DependencyProperty
            .Register("ActiveVariableFromModel", typeof(string), typeof(CustomDataGridSensitivityVariableColumn));

        /// <summary>
        /// Acts only when the column is read-only, where it grows the grid to at least this many
        /// rows.
        /// </summary>
        public static readonly DependencyProperty ValuesCountFromModelProperty = DependencyProperty
            .Register("ValuesCountFromModel", typeof(int), typeof(CustomDataGridSensitivityVariableColumn));

        /// <summary>
        /// The property choices for the current object. When nothing binds it, PopulateVariables
        /// replaces it wholesale; HandleSensitivitySelection also edits it in place through
        /// PopulateValidVariables and RemoveInvalidVariables.
        /// </summary>
        public static readonly DependencyProperty VariablesProperty = DependencyProperty.Register(
            "Variables",
            typeof(System.Collections.ObjectModel.ObservableCollection<SensitivityVariableDisplay>),
            typeof(CustomDataGridSensitivityVariableColumn));

        public static readonly DependencyProperty ActiveObjectProperty = DependencyProperty.Register(
            "ActiveObject",
            typeof(object),
            typeof(CustomDataGridSensitivityVariableColumn));

        /// <summary>
        /// Mapped onto ActiveObject only if the same instance is in Objects; values outside Objects
        /// are ignored.
        /// </summary>
        public static readonly DependencyProperty ActiveObjectFromModelProperty = DependencyProperty
            .Register("ActiveObjectFromModel", typeof(object), typeof(CustomDataGridSensitivityVariableColumn));

        /// <summary>
        /// Candidate objects. When ActiveObject has no binding, a new Objects list selects the
        /// entry that is TargetOperationVariable's BaseObject.
        /// </summary>
        public static readonly DependencyProperty ObjectsProperty = DependencyProperty.Register(
            "Objects",
            typeof(IList<object>),
            typeof(CustomDataGridSensitivityVariableColumn));

        /// <summary>
        /// Used when CalculatedVariableType is calcCustom. Its property is dropped from the choice
        /// list, and a column that picks it on the matching object has its ActiveObject cleared.
        /// </summary>
        public static readonly DependencyProperty CustomSensitivityVariableProperty =
            DependencyProperty
                .Register(
                    "CustomSensitivityVariable",
                    typeof(SensitivityVariableDisplay),
                    typeof(CustomDataGridSensitivityVariableColumn));

        public static readonly DependencyProperty CalculatedVariableTypeProperty = DependencyProperty.Register(
            "CalculatedVariableType",
            typeof(CalcVariableType),
            typeof(CustomDataGridSensitivityVariableColumn));

        /// <summary>
        /// Created once in each constructor. The setter is private, so outside code can only bind
        /// to it.
        /// </summary>
        public static readonly DependencyProperty ShowRangeEditorCommandProperty = DependencyProperty.Register(
            "ShowRangeEditorCommand",
            typeof(ICommand),
            typeof(CustomDataGridSensitivityVariableColumn));

        /// <summary>
        /// Passed unchanged to DisplaySensitivitiesHelper.GenerateDisplaySensitivityList whenever
        /// choice lists are built.
        /// </summary>
        public static readonly DependencyProperty ExcludeSensitivitesProperty = DependencyProperty
            .Register(
                "ExcludeSensitivities",
                typeof(IDictionary<string, IList<string>>),
                typeof(CustomDataGridSensitivityVariableColumn));

        /// <summary>
        /// Wraps one DoubleValue in a row view model. While it is null, no view models are created
        /// and PopulateGridWithEmptyValuesAfterCleanup does nothing.
        /// </summary>
        public static readonly DependencyProperty ValueViewModelFactoryProperty =
            DependencyProperty.Register(
                "ValueViewModelFactory",
                typeof(Func<DoubleValue, DomainObjectPropertyBagViewModel<DoubleValue>>),
                typeof(CustomDataGridSensitivityVariableColumn));

        public static readonly DependencyProperty CanAddNewProperty = DependencyProperty.Register(
            "CanAddNew",
            typeof(bool),
            typeof(CustomDataGridSensitivityVariableColumn),
            new PropertyMetadata(false));

        public static readonly DependencyProperty NameProperty =
            DependencyProperty.Register("Name", typeof(string), typeof(CustomDataGridSensitivityVariableColumn),
                new PropertyMetadata(null));

        /// <summary>
        /// Row count used when MinimumRows is left at 0.
        /// </summary>
        private const int MinimumItemCount = 10;
        /// <summary>
        /// Value view models in Id order of the target's stored values. GetOrCreateValueViewModel
        /// returns entries by position, so position i is meant for row i. Entries are disposed
        /// whenever the list is cleared or a row is removed.
        /// </summary>
        private readonly List<DomainObjectPropertyBagViewModel<DoubleValue>> _valueViewModels = new List<DomainObjectPropertyBagViewModel<DoubleValue>>();

        /// <summary>
        /// Set once LoadingRow and CollectionChanged handlers are attached, so a second
        /// TargetOperationVariable change does not subscribe them twice.
        /// </summary>
        private bool _listeningToRowLoading;
        /// <summary>
        /// When true, ActiveObject handling and PopulateVariables are posted to the dispatcher at
        /// ApplicationIdle. When false they run at once, as in the test constructor and during
        /// DataContext initialization.
        /// </summary>
        private bool _runInBackground = true;

        /// <summary>
        /// Key of this column's entry in every row ExpandoObject, in the form "Column{index}". It
        /// is set at most once by SetColumnKey.
        /// </summary>
        private string _columnKey;

        /// <summary>
        /// Only the public constructor creates it, and its sole tick handler is ScrollToTop.
        /// </summary>
        private readonly DispatcherTimer _dispatcherTimer;

        /// <summary>
        /// True while a DataContext initializer loads values. ClearValues and DeleteTargetVariable
        /// return early then, so the loaded values are not wiped.
        /// </summary>
        private bool IsInitializing;

        public static bool GetReset(DependencyObject obj)
        {
            return (bool)obj.GetValue(ResetProperty);
        }

        public static void SetReset(DependencyObject obj, bool value)
        {
            obj.SetValue(ResetProperty, value);
        }

        public int MinimumRows
        {
            get { return (int) GetValue(MinimumRowsProperty); }
            set { SetValue(MinimumRowsProperty, value); }
        }

        public bool DisplayActiveCheckBox {
            get => (bool) GetValue(DisplayActiveCheckBoxProperty);
            set => SetValue(DisplayActiveCheckBoxProperty, value);
        }


        public bool CollapseActiveCheckBoxSpace {
            get => (bool) GetValue(CollapseActiveCheckBoxSpaceProperty);
            set => SetValue(CollapseActiveCheckBoxSpaceProperty, value);
        }

        public bool IsActive {
            get => (bool) GetValue(IsActiveProperty);
            set => SetValue(IsActiveProperty, value);
        }

        public bool IsVariableAvailable
        {
            get => (bool)GetValue(IsVariableSelectableProperty);
            set => SetValue(IsVariableSelectableProperty, value);
        }

        public bool IsUnitAvailable
        {
            get => (bool)GetValue(IsUnitSelectableProperty);
            set => SetValue(IsUnitSelectableProperty, value);
        }

        public SensitivityVariable TargetOperationVariable {
            get => (SensitivityVariable) GetValue(TargetOperationVariableProperty);
            set => SetValue(TargetOperationVariableProperty, value);
        }

        public bool ApplyAll {
            get => (bool)GetValue(ApplyAllProperty);
            set => SetValue(ApplyAllProperty, value);
        }

        public bool? ApplyAllVisible
        {
            get => (bool?)GetValue(ApplyAllVisibleProperty);
            set => SetValue(ApplyAllVisibleProperty, value);
        }

        public SensitivityVariableDisplay ActiveVariable {
            get => (SensitivityVariableDisplay) GetValue(ActiveVariableProperty);
            set => SetValue(ActiveVariableProperty, value);
        }

        public string ActiveVariableFromModel {
            get => (string)GetValue(ActiveVariableFromModelProperty);
            set => SetValue(ActiveVariableFromModelProperty, value);
        }

        public int ValuesCountFromModel
        {
            get => (int)GetValue(ValuesCountFromModelProperty);
            set => SetValue(ValuesCountFromModelProperty, value);
        }

        public System.Collections.ObjectModel.ObservableCollection<SensitivityVariableDisplay> Variables {
            get => (System.Collections.ObjectModel.ObservableCollection<SensitivityVariableDisplay>) GetValue(VariablesProperty);
            set => SetValue(VariablesProperty, value);
        }

        public object ActiveObject {
            get => GetValue(ActiveObjectProperty);
            set => SetValue(ActiveObjectProperty, value);
        }

        public object ActiveObjectFromModel {
            get => GetValue(ActiveObjectFromModelProperty);
            set => SetValue(ActiveObjectFromModelProperty, value);
        }

        public IList<object> Objects {
            get => (IList<object>) GetValue(ObjectsProperty);
            set => SetValue(ObjectsProperty, value);
        }

        public SensitivityVariableDisplay CustomSensitivityVariable {
            get => (SensitivityVariableDisplay) GetValue(CustomSensitivityVariableProperty);
            set => SetValue(CustomSensitivityVariableProperty, value);
        }

        public CalcVariableType CalculatedVariableType {
            get => (CalcVariableType) GetValue(CalculatedVariableTypeProperty);
            set => SetValue(CalculatedVariableTypeProperty, value);
        }

        public ICommand ShowRangeEditorCommand
        {
            get => (ICommand) GetValue(ShowRangeEditorCommandProperty);
            private set => SetValue(ShowRangeEditorCommandProperty, value);
        }

        public IDictionary<string, IList<string>> ExcludeSensitivities
        {
            get => (IDictionary<string, IList<string>>) GetValue(ExcludeSensitivitesProperty);
            set => SetValue(ExcludeSensitivitesProperty, value);
        }

        public Func<DoubleValue, DomainObjectPropertyBagViewModel<DoubleValue>> ValueViewModelFactory
        {
            get => (Func<DoubleValue, DomainObjectPropertyBagViewModel<DoubleValue>>)GetValue(ValueViewModelFactoryProperty);
            set => SetValue(ValueViewModelFactoryProperty, value);
        }

        /// <summary>
        /// Gets or sets the column name.
        /// </summary>
        /// <value>The column name.</value>
        public string Name
        {
            get => (string)GetValue(NameProperty);
            set => SetValue(NameProperty, value);
        }

        /// <summary>
        /// IsActive has changed.
        /// </summary>
        public event DependencyPropertyChangedEventHandler IsActiveChanged;

        /// <summary>
        /// Needs a running Application, because the timer is tied to
        /// Application.Current.Dispatcher.
        /// </summary>
        public CustomDataGridSensitivityVariableColumn()
        {
            // The command parameter is ignored; both delegates always act on this column.
            ShowRangeEditorCommand = new RelayCommand(param => OnShowRangeEditor(this), param => OnCanShowRangeEditor(this));
            // This DispatcherTimer overload starts the timer. With a zero interval at
            // ApplicationIdle priority, ScrollToTop runs once the dispatcher is idle and then
            // stops the timer.
            _dispatcherTimer = new DispatcherTimer(TimeSpan.Zero, DispatcherPriority.ApplicationIdle, ScrollToTop,
                System.Windows.Application.Current.Dispatcher);
        }

        /// <summary>
        /// Constructor for testing
        /// </summary>
        internal CustomDataGridSensitivityVariableColumn(bool runInBackground)
        {
            ShowRangeEditorCommand = new RelayCommand(param => OnShowRangeEditor(this), param => OnCanShowRangeEditor(this));
            _runInBackground = runInBackground;
        }

        /// <summary>
        /// Clearing ActiveObject leads OnActiveObjectChanged into its empty branch. That branch
        /// removes the object and property from TargetOperationVariable if one was stored.
        /// </summary>
        public void ResetAll()
        {
            ActiveObject = null;
            ActiveVariable = null;
        }

        /// <summary>
        /// Deselects any row and scrolls to the first one. The timer is stopped even when the owner
        /// is not a CustomDataGrid, so the tick happens once.
        /// </summary>
        private void ScrollToTop(object sender, EventArgs eventArgs)
        {
          if (this.DataGridOwner is CustomDataGrid dataGrid)
          {
            dataGrid.SelectedItem = null;
            dataGrid.ScrollToFirstRow();
          }

          _dispatcherTimer.Stop();
        }

        /// <summary>
        /// For example, MinimumRows 0 gives 10 and MinimumRows 25 gives 25. Any other non-zero
        /// value, including a negative one, is returned as it is.
        /// </summary>
        private int GetMinimumRows()
        {
            if (MinimumRows != 0)
            {
                return MinimumRows;
            }

            return MinimumItemCount;
        }

        /// <summary>
        /// Static so that both RelayCommand delegates can pass the column in. The row limit comes
        /// from the owning CustomDataGrid, or is 50 without one. Values are written only when the
        /// modal dialog returns true, and the dialog view model is disposed either way.
        /// </summary>
        private static void OnShowRangeEditor(object parameter)
        {
          if (parameter is CustomDataGridSensitivityVariableColumn column)
          {
            CustomDataGrid dataGrid = column.DataGridOwner as CustomDataGrid;

            int maxSensitivityValueRows = 50;
            if (dataGrid != null)
              maxSensitivityValueRows = dataGrid.MaxSensitivityValueRows;

            using (CustomDataGridSensitivityRangeViewModel vm = new CustomDataGridSensitivityRangeViewModel(column, maxSensitivityValueRows))
            {
              Common.Services.IViewService viewService = ServiceDirectory.GetService<IViewService>();
              if (viewService.ShowDialog<CustomDataGridSensitivityRangeView>(vm, DialogMode.Modal))
              {
                using (Utilities.NewWaitCursorScope())
                {
                  // The wait cursor covers the transactions and view model rebuilds that
                  // SetRangeValues causes.
                  column.SetRangeValues(vm.RangeValues.ToArray());
                }
              }
            }
          }
        }

        /// <summary>
        /// The range editor is offered only for an active, editable column.
        /// </summary>
        private static bool OnCanShowRangeEditor(object parameter)
        {
            return parameter is CustomDataGridSensitivityVariableColumn column &&
                   column.IsActive &&
                   column.IsReadOnly == false;
        }

        /// <summary>
        /// Binds each generated cell's IsEnabled two-way to this column's IsActive, so turning the
        /// column off disables its cells at once.
        /// </summary>
        private void ProcessBinding(DataGridCell cell)
        {
            Binding enabledBinding = new Binding
                {
                    Path = new PropertyPath("IsActive"),
                    Mode = BindingMode.TwoWay,
                    Source = this,
                    UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged
                };

            CustomDataGridTextColumn.ApplyBinding(enabledBinding, cell, UIElement.IsEnabledProperty);
        }

        /// <summary>
        /// Does nothing without TargetOperationVariable or a CustomDataGrid owner. When users may
        /// add rows, Items includes the new-item placeholder, so one is subtracted. Example:
        /// desired 10 and Items.Count 4 with a placeholder gives 3 real rows and
        /// CreateEmptyRows(7). The difference is passed on even when it is zero or negative.
        /// </summary>
        private void AddValueListRowsIfNecessary(int desiredItemsCount)
        {
            if (TargetOperationVariable != null)
            {
                var dataGrid = DataGridOwner as CustomDataGrid;
                if (dataGrid != null)
                {
                    var gridPlaceholder = IsReadOnly || !dataGrid.CanUserAddRows;
                    var itemCount = gridPlaceholder ? dataGrid.Items.Count : dataGrid.Items.Count - 1;
                    var difference = desiredItemsCount - itemCount;
                    dataGrid.CreateEmptyRows(difference);
                }
            }
        }

        /// <summary>
        /// Replaces the value list with the given numbers. ClearValues runs first, which may
        /// rebuild empty view models. Rows are then added to fit the count, the target is marked as
        /// a list, and values are written in order. UpdateItemViewModels finally reattaches view
        /// models to rows, even when values is null or empty.
        /// </summary>
        private void SetRangeValues(double[] values)
        {
            ClearValues();

            if (values != null && values.Length > 0)
            {
                AddValueListRowsIfNecessary(values.Length);

                if (TargetOperationVariable != null)
                {
                    using (var transaction = NuDataManager.NewTransaction())
                    {
                        transaction.Lock(TargetOperationVariable);
                        TargetOperationVariable.ValuesType = SensValuesType.sensList;
                        transaction.Commit();
                    }

                    for (int i = 0; i < values.Length; i++)
                    {
                        // When the list is exactly one short, GetOrCreateValueViewModel appends
                        // the view model for this index before it is read.
                        if (i == _valueViewModels.Count)
                        {
                            GetOrCreateValueViewModel(i);
                        }

                        DomainObjectPropertyBagViewModel<DoubleValue> viewModel = _valueViewModels[i];
                        viewModel.SetValue("Value", values[i]);
                    }
                }
            }

            UpdateItemViewModels();
        }

        /// <summary>
        /// The ItemsSource is expected to be an ObservableCollection of ExpandoObject. Each row
        /// gets the view model at its index, found with IndexOf on a snapshot. The grid then
        /// scrolls to its last item, so after a range edit the end of the list is visible.
        /// </summary>
        private void UpdateItemViewModels()
        {
            var itemsSource = (System.Collections.ObjectModel.ObservableCollection<ExpandoObject>)DataGridOwner?.ItemsSource;

            if (itemsSource != null)
            {
                var items = itemsSource.ToList();

                if (items.Any())
                {
                    foreach (var expando in items)
                    {
                        InitializeViewModelIfNecessary(items.IndexOf(expando), expando);
                    }
                }
            }

            if (DataGridOwner?.Items != null && DataGridOwner?.Items.Count > 0)
            {
                DataGridOwner.ScrollIntoView(DataGridOwner.Items[DataGridOwner.Items.Count - 1]);
            }
        }

        private void ClearValues()
        {
            ClearValues(TargetOperationVariable);
        }

        /// <summary>
        /// Rebuilds the value list from scratch: disposes every view model, deletes and recreates
        /// the stored values, then commits any pending row edit and refreshes the grid. It does
        /// nothing during initialization.
        /// </summary>
        private void ClearValues(SensitivityVariable sensitivityVariable)
        {
            if(IsInitializing)
                return;

            // Rebuilding happens only when some view model holds a number. If every value is NaN,
            // the existing values and view models are kept as they are.
            if (!_valueViewModels.Any(v => v.DataSource != null && v.DataSource.Value.IsNotNaN()))
            {
                return;
            }

            foreach (DomainObjectPropertyBagViewModel<DoubleValue> viewModel in _valueViewModels)
            {
                viewModel.Dispose();
            }

            _valueViewModels.Clear();

            // Gives every existing row a new empty stored value and a fresh view model, in row
            // order.
            PopulateGridWithEmptyValuesAfterCleanup();

            if (DataGridOwner?.Items != null && DataGridOwner.Items.Count > 0)
            {
                try
                {
                    // WPF refuses to Refresh an ItemCollection while an edit is open, so the
                    // pending edit is committed first. A failure here is logged and not rethrown.
                    var editView = DataGridOwner.Items as IEditableCollectionView;

                    editView?.CommitEdit();

                    DataGridOwner.Items.Refresh();
                }
                catch (Exception e)
                {
                    NuLogger.Error(@"Error cleanup sensitivity data", e);
                }
            }
        }

        /// <summary>
        /// Deletes all of the target's stored values in one transaction, then creates one new
        /// DoubleValue per row, each in its own transaction. Each value is wrapped by the factory,
        /// added to _valueViewModels and stored in the row under the column key. Returns early
        /// without rows, factory, column key or target.
        /// </summary>
        private void PopulateGridWithEmptyValuesAfterCleanup()
        {
            var itemsSource = (ObservableCollection<ExpandoObject>)DataGridOwner?.ItemsSource;

            if (itemsSource == null || ValueViewModelFactory == null || string.IsNullOrEmpty(_columnKey) || TargetOperationVariable == null)
            {
                return;
            }

            if (TargetOperationVariable.ValuesList.Any())
            {
                TargetOperationVariable.InsideTransaction((transaction) =>
                    FacadeAccessor.DeleteAll(this.TargetOperationVariable.ValuesList)
                );
            }

            foreach (IDictionary<string, object> expando in (itemsSource))
            {
                DoubleValue doubleValue;

                using (var transaction = NuDataManager.NewTransaction())
                {
                    doubleValue = TargetOperationVariable.CreateValue();
                    transaction.Commit();
                }

                var bagViewModel = ValueViewModelFactory(doubleValue);

                _valueViewModels.Add(bagViewModel);

                expando[_columnKey] = bagViewModel;
            }
        }

        /// <summary>
        /// Picks the index-th stored value by ascending Id; for example, index 2 with Ids 5, 7 and
        /// 9 picks Id 9. If too few values exist, a new one is created. A view model is made only
        /// when none wraps that value. The result is read by position from _valueViewModels, and it
        /// is null for a negative index or when the list is too short.
        /// </summary>
        private DomainObjectPropertyBagViewModel<DoubleValue> GetOrCreateValueViewModel(int index)
        {

            if (index < 0)
            {
                return null;
            }

            if (TargetOperationVariable != null)
            {
                var doubleValue =
                    TargetOperationVariable.ValuesList.OrderBy(x => x.Id).Skip(index).FirstOrDefault();

                if (doubleValue == null)
                {
                    using (var transaction = NuDataManager.NewTransaction())
                    {
                        doubleValue = TargetOperationVariable.CreateValue();
                        transaction.Commit();
                    }
                }

                var viewModel =
                    _valueViewModels.FirstOrDefault(item => item.DataSource == doubleValue);

                if (viewModel == null)
                {
                    if (ValueViewModelFactory != null)
                    {
                        viewModel = ValueViewModelFactory(doubleValue);

                        _valueViewModels.Add(viewModel);
                    }
                }
            }

            if (_valueViewModels.Count <= index)
            {
                return null;
            }

            return _valueViewModels[index];
        }

        /// <summary>
        /// Does nothing until the column key is set. Otherwise it overwrites the row's entry each
        /// time, possibly with null when no view model exists for that index.
        /// </summary>
        private void InitializeViewModelIfNecessary(int index, ExpandoObject expando)
        {
            if (_columnKey == null)
            {
                return;
            }

            var expandoAsDictionary = expando as IDictionary<string, object>;

            if (expando != null)
            {
                expandoAsDictionary[_columnKey] = GetOrCreateValueViewModel(index);
            }
        }

        /// <summary>
        /// Enabled only for an IList selection containing at least one ExpandoObject row.
        /// </summary>
        private bool CanDeleteSelectedItems(object parameter)
        {
            IList objects = parameter as IList;

            if (objects == null)
            {
                return false;
            }

            return objects.OfType<ExpandoObject>().Any();
        }

        /// <summary>
        /// The selection is copied first because removing rows changes the grid's selection while
        /// it is being walked. Each removal raises CollectionChanged, whose handler deletes the
        /// row's stored value. Example: with a minimum of 10, deleting 3 of 10 rows leaves 7, so
        /// rows are added back to 10.
        /// </summary>
        private void DeleteSelectedItems(object parameter)
        {
            IEnumerable<ExpandoObject> objects = ((IList) parameter).OfType<ExpandoObject>().ToList();
            var dataGrid = DataGridOwner as CustomDataGrid;
            if (dataGrid != null)
              if (dataGrid.ItemsSource is System.Collections.ObjectModel.ObservableCollection<ExpandoObject> collection)
              {
                foreach (var expando in objects)
                {
                  collection.Remove(expando);
                }

                if (collection.Count < GetMinimumRows())
                {
                  AddValueListRowsIfNecessary(GetMinimumRows());
                }
              }
        }

        /// <summary>
        /// Writes the new property only when the name or owner differs from the stored one. The
        /// writes cover display name, property name, owner, unit and list type, then entered values
        /// are discarded. Setting UnitMeasurement afterwards finds the stored unit already equal,
        /// so no second write happens.
        /// </summary>
        private void UpdateSensitivityVariableProperties(string propertyName, string unitMeasurement)
        {
            var activeObject = ActiveVariable?.PropertyOwner;

            if (TargetOperationVariable != null)
            {
                if (TargetOperationVariable.PropertyName != propertyName ||
                    (activeObject != null && TargetOperationVariable.PropertyOwner != activeObject))
                {
                    using (var transaction = NuDataManager.NewTransaction())
                    {
                        transaction.Lock(TargetOperationVariable);
                        TargetOperationVariable.DisplayName = ActiveVariable?.DisplayName;
                        TargetOperationVariable.PropertyName = propertyName;
                        TargetOperationVariable.PropertyOwner = ActiveVariable?.PropertyOwner;
                        TargetOperationVariable.UnitMeasurementName = unitMeasurement;
                        TargetOperationVariable.ValuesType = SensValuesType.sensList;
                        transaction.Commit();
                    }

                    ClearValues();

                    UnitMeasurement = unitMeasurement;

                    // The BackPressureEquation unit needs the property owner as converter
                    // parameter, so the cell binding is rebuilt.
                    if (UnitMeasurement == "BackPressureEquation")
                    {
                        UpdateConverterParameter();
                    }

                    //Refresh the view only if sensitivity is selected
                    HandleSensitivitySelection();
                }
            }
        }

        /// <summary>
        /// A WPF Binding cannot be changed once in use, so a new one is built with the old path and
        /// mode, PropertyChanged updates and the target's PropertyOwner as converter parameter.
        /// Callers check that TargetOperationVariable is set first.
        /// </summary>
        private void UpdateConverterParameter()
        {
            var binding = Binding as Binding;
            if (binding != null)
            {
              PropertyPath path = binding.Path;
              BindingMode mode = binding.Mode;
              var updatedBinding = new Binding
                  {
                    Path = path,
                    Mode = mode,
                    UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged,
                    ConverterParameter = TargetOperationVariable.PropertyOwner
                  };
              Binding = updatedBinding;
            }
        }

        /// <summary>
        /// Refreshes the choice lists of every sensitivity column in the owning CustomDataGrid, or
        /// only this column otherwise. Each column is checked against this column's
        /// TargetOperationVariable, calculated type and custom variable. Columns without Variables
        /// or without a NamedItem ActiveObject are skipped.
        /// </summary>
        private void HandleSensitivitySelection()
        {
            IEnumerable<DataGridColumn> columns;

            if (DataGridOwner is CustomDataGrid)
            {
                columns = DataGridOwner.Columns;
            }
            else
            {
                columns = new[] {this};
            }

            foreach (var col in columns)
            {
                if (col is CustomDataGridSensitivityVariableColumn sensVarCol)
                {
                    if (sensVarCol.Variables != null)
                    {
                        if (!(sensVarCol.ActiveObject is NamedItem activeObject)) continue;
                        if (TargetOperationVariable == null || TargetOperationVariable.Operation == null) continue;

                        // In calcCustom mode, a column pointing at the custom variable's own
                        // object and property is cleared. The method then returns, so the
                        // remaining columns are not refreshed in this pass.
                        if (CalculatedVariableType == CalcVariableType.calcCustom &&
                            CustomSensitivityVariable != null &&
                            CustomSensitivityVariable.BaseObject != null &&
                            CustomSensitivityVariable.BaseObject.Name == activeObject.Name)
                        {
                            var activeVariableStr = sensVarCol.ActiveVariable == null
                                ? string.Empty : sensVarCol.ActiveVariable.PropertyName;
                            if (activeVariableStr == CustomSensitivityVariable.PropertyName)
                            {
                                sensVarCol.ActiveObject = null;
                                return;
                            }
                        }


                        PopulateValidVariables(sensVarCol, TargetOperationVariable.Operation);

                        // A single choice is selected automatically.
                        if (sensVarCol.Variables.Count == 1)
                        {
                            sensVarCol.ActiveVariable = sensVarCol.Variables.First();
                        }

                        // With nothing selected and no property name stored on that column's
                        // target, any entered values are discarded.
                        if (sensVarCol.ActiveVariable == null)
                        {

                            var isTargetVariableSet =
                                sensVarCol.TargetOperationVariable != null &&
                                !string.IsNullOrEmpty(sensVarCol.TargetOperationVariable.PropertyName);

                            if (!isTargetVariableSet)
                            {
                                sensVarCol.ClearValues();
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Removes choices the operation rejects for the column's calculated type. They are
        /// collected first because the collection cannot be edited while being enumerated. Values
        /// are cleared and the selection dropped when the selected entry was removed, or when
        /// nothing is selected and no property name is stored.
        /// </summary>
        private static void RemoveInvalidVariables(
            CustomDataGridSensitivityVariableColumn sensVarCol,
            Operation op)
        {
            if (sensVarCol.Variables == null)
            {
                return;
            }

            var invalidVariables = sensVarCol.Variables
                .Where(display => !op.CanAddSensitivityVariableToList(
                    display,
                    sensVarCol.CalculatedVariableType))
                .ToList();

            foreach (var variable in invalidVariables)
            {
                sensVarCol.Variables.Remove(variable);
            }

            var shouldClearValue = false;
            if (invalidVariables.Contains(sensVarCol.ActiveVariable))
            {
                shouldClearValue = true;
            }
            else if (sensVarCol.ActiveVariable == null)
            {
                var isTargetVariableSet =
                    sensVarCol.TargetOperationVariable != null &&
                    !string.IsNullOrEmpty(sensVarCol.TargetOperationVariable.PropertyName);

                if (!isTargetVariableSet)
                {
                    shouldClearValue = true;
                }
            }

            if (shouldClearValue)
            {
                sensVarCol.ClearValues();
                sensVarCol.ActiveVariable = null;
            }
        }


        /// <summary>
        /// Merges rather than replaces: entries are built for the column's ActiveObject, allowed
        /// ones whose PropertyName is missing are inserted in sorted position, and rejected ones
        /// are then removed. The missing check runs lazily, so of two built entries with the same
        /// PropertyName only the first allowed one is added.
        /// </summary>
        private void PopulateValidVariables(CustomDataGridSensitivityVariableColumn sensVarCol, Operation op)
        {
            var validVariables = DisplaySensitivitiesHelper.GenerateDisplaySensitivityList(
                sensVarCol.ActiveObject as NamedItem,
                SensitivityVariableType.varSensitivity,
                op.Model,
                op,
                false,
                ExcludeSensitivities);

            var missingVariables = validVariables
                .Where(display =>
                    sensVarCol.Variables.All(x => x.PropertyName != display.PropertyName));

            foreach (var missingVariable in missingVariables)
            {
                if (op.CanAddSensitivityVariableToList(missingVariable, CalculatedVariableType))
                {
                    InsertVariable(sensVarCol, missingVariable);
                }
            }

            RemoveInvalidVariables(sensVarCol, op);
        }

        /// <summary>
        /// Assumes Variables is sorted by DisplayName under the default string comparer. A negative
        /// BinarySearch result is the complement of the insertion point: for Alpha and Delta, Beta
        /// gives -2 and is inserted at index 1. An equal name is inserted at the position found.
        /// </summary>
        private static void InsertVariable(
            CustomDataGridSensitivityVariableColumn sensVarCol,
            SensitivityVariableDisplay display)
        {
            var displayNames =
                new List<string>(sensVarCol.Variables.Select(v => v.DisplayName));
            var index = displayNames.BinarySearch(display.DisplayName);

            if (index < 0)
            {
                index = ~index;
            }

            sensVarCol.Variables.Insert(index, display);
        }

        /// <summary>
        /// Each arm is a condition tested in order, and the first match runs. Every change, handled
        /// or not, is finally passed to the base column.
        /// </summary>
        protected override void OnPropertyChanged(DependencyPropertyChangedEventArgs e)
        {
            switch (e.Property)
            {
                // The first display index fixes the column key. Without a binding, cells bind to
                // the Value of the view model stored under that key; DisplayIndex 3, for example,
                // binds "Column3.Value".
                case var _ when e.Property == DisplayIndexProperty:
                    SetColumnKey(DisplayIndex);

                    if (Binding == null)
                    {
                        var binding = new Binding
                        {
                            Path = new PropertyPath($"{_columnKey}.Value"),
                            Mode = BindingMode.TwoWay,
                            UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged,
                        };

                        if (TargetOperationVariable != null)
                        {
                            binding.ConverterParameter = TargetOperationVariable.PropertyOwner;
                        }

                        Binding = binding;

                        UpdateItemViewModels();
                    }

                    break;
                // The token's first action turns off deferral and sets IsInitializing, and its
                // second restores both. Handlers therefore run synchronously and leave the
                // initializer's values intact. The column key is taken from the initializer only
                // if DisplayIndex has not set it already.
                case var _ when e.Property.Name == "DataContext" && e.NewValue is ISensitivityColumnInitializer columnInitializer:
                  var currentRunInBackGround = _runInBackground;
                  using (new DisposableToken(
                    () =>
                    {
                      _runInBackground = false;
                      IsInitializing = true;
                    },
                    () =>
                    {
                      _runInBackground = currentRunInBackGround;
                      IsInitializing = false;
                    },
                    true))
                  {
                    if (string.IsNullOrEmpty(_columnKey))
                    {
                      SetColumnKey(columnInitializer.GetColumnIndex(this));
                    }

                    columnInitializer.InitializeValues(this);
                  }

                  // After loading, the choice list is merged against the target's operation.
                  PopulateValidVariables(this, TargetOperationVariable.Operation);
                  break;
                // The match uses reference equality with the target's BaseObject. If there is no
                // target, no base object or no match, ActiveObject is set to null.
                case var _ when e.Property == ObjectsProperty:
                    if (Objects != null)
                    {
                        if (BindingOperations.GetBinding(this, ActiveObjectProperty) == null)
                        {
                            var result =
                                (TargetOperationVariable != null && TargetOperationVariable.BaseObject != null)
                                    ? Objects.OfType<ModelItem>().FirstOrDefault(item => item as NamedItem ==
                                                                                        TargetOperationVariable
                                                                                            .BaseObject)
                                    : null;
                            ActiveObject = result;
                        }
                    }

                    break;
                case var _ when e.Property == CustomSensitivityVariableProperty ||
                                e.Property == CalculatedVariableTypeProperty:
                    if (TargetOperationVariable != null)
                    {
                        HandleSensitivitySelection();
                    }

                    break;
                // Handling is deferred to ApplicationIdle unless _runInBackground is false; the
                // event args are passed along for the later call.
                case var _ when e.Property == ActiveObjectProperty:
                    if (_runInBackground)
                        Dispatcher.BeginInvoke(new Action<DependencyPropertyChangedEventArgs>(OnActiveObjectChanged), DispatcherPriority.ApplicationIdle, e);
                    else
                        OnActiveObjectChanged(e);
                    break;
                // Null clears ActiveObject. A value not in Objects leaves ActiveObject unchanged,
                // and an equal current value is not set again, which avoids rerunning
                // OnActiveObjectChanged.
                case var _ when e.Property == ActiveObjectFromModelProperty:

                    if (e.NewValue == null)
                    {
                        ActiveObject = null;
                    }
                    else
                    {
                        if (Objects != null && Objects.Any())
                        {
                            if (Objects.Contains(e.NewValue))
                            {
                                var toInstance = Objects.FirstOrDefault(x => x == e.NewValue);
                                if (ActiveObject == null || ActiveObject != toInstance)
                                {
                                    ActiveObject = toInstance;
                                }
                            }
                        }
                    }
                    break;
                // A blank unit becomes Dimensionless and a blank property becomes empty. An entry
                // carrying its own SensitivityVariable retargets the column to that variable when
                // the property names differ. SetCurrentValue keeps any binding on
                // TargetOperationVariable. Other entries are written into the current target.
                case var _ when e.Property == ActiveVariableProperty:

                    if (ActiveVariable != null)
                    {
                        IsUnitAvailable = IsActive;

                        var unitMeasurementName = string.IsNullOrWhiteSpace(ActiveVariable.UnitMeasurementName)
                                ? "Dimensionless"
                                : ActiveVariable.UnitMeasurementName;

                        var propertyName = string.IsNullOrWhiteSpace(ActiveVariable.PropertyName)
                                ? string.Empty
                                : ActiveVariable.PropertyName;

                        if (ActiveVariable.SensitivityVariable != null)
                        {
                            // If custom calc variable case
                            if (TargetOperationVariable != null && TargetOperationVariable.PropertyName != propertyName)
                            {
                                ClearValues();
                                ClearValues(ActiveVariable.SensitivityVariable);
                                UnitMeasurement = unitMeasurementName;
                                this.SetCurrentValue(TargetOperationVariableProperty, ActiveVariable.SensitivityVariable);
                            }
                        }
                        else
                        {
                            UpdateSensitivityVariableProperties(propertyName, unitMeasurementName);
                        }
                    }
                    else
                    {
                        IsUnitAvailable = false;
                    }

                    break;
                // Matching uses object Equals, so a name with no match yields null and clears an
                // existing selection. SetCurrentValue keeps bindings and runs the ActiveVariable
                // branch before the unit is set here. Nothing happens while Variables is null or
                // empty.
                case var _ when e.Property == ActiveVariableFromModelProperty:
                    if (Variables != null && Variables.Any())
                    {
                        var activeVariable = Variables.FirstOrDefault(x => Equals(x.PropertyName, e.NewValue));
                        if (ActiveVariable == null || ActiveVariable != activeVariable)
                        {
                            this.SetCurrentValue(ActiveVariableProperty, activeVariable);
                            IsUnitAvailable = IsVariableAvailable && ActiveVariable != null;
                            ClearValues();
                            if(ActiveVariable != null)
                                UnitMeasurement = string.IsNullOrWhiteSpace(ActiveVariable.UnitMeasurementName) ? "Dimensionless" : ActiveVariable.UnitMeasurementName;
                            else
                                UnitMeasurement = "Dimensionless";
                        }
                    }
                    break;
                // Expects DataGridOwner to be set. Example: a read-only grid with 6 rows and a new
                // count of 8 grows to 8 rows; with 8 rows the difference is 0.
                case var _ when e.Property == ValuesCountFromModelProperty:
                    if (IsReadOnly)
                    {

                        if (DataGridOwner.Items.Count <= (int)e.NewValue)
                        {
                            AddValueListRowsIfNecessary((int)e.NewValue);
                        }
                    }

                    break;

                default:
                {
                    // A new target invalidates every view model, so all are disposed. Rows, event
                    // handlers, selection and row count are then rebuilt for it.
                    if (e.Property == TargetOperationVariableProperty)
                    {
                        foreach (DomainObjectPropertyBagViewModel<DoubleValue> viewModel in _valueViewModels)
                        {
                            viewModel.Dispose();
                        }

                        _valueViewModels.Clear();

                        if (TargetOperationVariable != null)
                        {
                            if (UnitMeasurement == "BackPressureEquation")
                            {
                                UpdateConverterParameter();
                            }

                            if (DataGridOwner is CustomDataGrid dataGrid)
                            {
                                // A grid without items gets a fresh row collection and, if it has
                                // none, the delete command.
                                if (dataGrid.ItemsSource == null)
                                {
                                    dataGrid.ItemsSource =
                                        new ObservableCollection<ExpandoObject>();
                                    if (dataGrid.DeleteSelectedItemsCommand == null)
                                        dataGrid.DeleteSelectedItemsCommand =
                                            new RelayCommand(DeleteSelectedItems,
                                                CanDeleteSelectedItems);
                                }
                                else if(ActiveVariable !=null && ActiveVariable.SensitivityVariable !=null 
                                && TargetOperationVariable.PropertyName!= ActiveVariable.SensitivityVariable.PropertyName)
                                {
                                    dataGrid.LoadingRow -= Grid_LoadingRow;
                                    ((ObservableCollection<ExpandoObject>)dataGrid.ItemsSource)
                                        .CollectionChanged -= GridItems_CollectionChanged;
                                    dataGrid.ItemsSource =new ObservableCollection<ExpandoObject>();
                                    _listeningToRowLoading =false;                                   
                                }

                                if (!_listeningToRowLoading)
                                {
                                    dataGrid.LoadingRow += Grid_LoadingRow;
                                    ((ObservableCollection<ExpandoObject>)dataGrid.ItemsSource).CollectionChanged +=
                                        GridItems_CollectionChanged;
                                    _listeningToRowLoading = true;
                                }

                                // Copies the stored flag; the IsActive branch then finds it equal
                                // and writes nothing back.
                                IsActive = TargetOperationVariable.IsActive;

                                if (!DataHelper.IsNullObject(TargetOperationVariable.BaseObject))
                                {
                                    ActiveObject = TargetOperationVariable.BaseObject;
                                }

                                if (Variables != null)
                                {
                                    var variable =
                                        Variables.FirstOrDefault(item =>
                                            item.PropertyName == TargetOperationVariable.PropertyName);

                                    if (variable != null)
                                    {
                                        if (ActiveVariable == null || ActiveVariable != variable)
                                        {
                                            this.SetCurrentValue(ActiveVariableProperty, variable);
                                        }
                                    }
                                }

                                // Rows must fit the longest value list among the grid's
                                // sensitivity columns. Example: with a minimum of 10 and lists of
                                // 4 and 15, the grid gets 15 rows.
                                var maxItemsCount = 0;

                                if (dataGrid.Columns != null)
                                {
                                    foreach (var col in dataGrid.Columns)
                                    {
                                        if (col is CustomDataGridSensitivityVariableColumn sensCol)
                                        {
                                            var val = sensCol.TargetOperationVariable;

                                            if (val != null && val.ValuesList.Count > maxItemsCount)
                                            {
                                                maxItemsCount = val.ValuesList.Count;
                                            }
                                        }
                                    }
                                }

                                AddValueListRowsIfNecessary(Math.Max(GetMinimumRows(), maxItemsCount));

                                UnitMeasurement = string.IsNullOrWhiteSpace(TargetOperationVariable.UnitMeasurementName) ? "Dimensionless" : TargetOperationVariable.UnitMeasurementName;

                                UpdateItemViewModels();
                            }
                        }
                    }
                    else if (e.Property == UnitMeasurementProperty)
                    {
                        if (TargetOperationVariable != null)
                        {
                            if (TargetOperationVariable.UnitMeasurementName != UnitMeasurement)
                            {
                                using (var transaction = NuDataManager.NewTransaction())
                                {
                                    transaction.Lock(TargetOperationVariable);
                                    TargetOperationVariable.UnitMeasurementName = UnitMeasurement;
                                    transaction.Commit();
                                }
                            }
                        }
                    }
                    else if (e.Property == IsActiveProperty)
                    {
                        IsVariableAvailable = IsActive && ActiveObject != null && !string.IsNullOrWhiteSpace(ActiveObject.ToString());
                        IsUnitAvailable = IsActive && IsVariableAvailable && ActiveVariable != null;

                        if (TargetOperationVariable != null)
                        {
                            if (TargetOperationVariable.IsActive != IsActive)
                            {
                                using (var transaction = NuDataManager.NewTransaction())
                                {
                                    transaction.Lock(TargetOperationVariable);
                                    TargetOperationVariable.IsActive = IsActive;
                                    transaction.Commit();
                                }
                            }
                        }
                    }

                    break;
                }
            }

            base.OnPropertyChanged(e);
        }

        /// <summary>
        /// The first caller wins, so later display index moves do not rename the key and existing
        /// row entries stay reachable.
        /// </summary>
        private void SetColumnKey(int index)
        {
            if (string.IsNullOrEmpty(_columnKey))
            {
                _columnKey = $"Column{index}";
            }
        }

        /// <summary>
        /// The current ActiveObject decides the branch, while e.NewValue becomes the new base
        /// object; a value that is not a NamedItem is stored as null. A changed object resets the
        /// target's property data, clears values and marks the list for refresh. An empty object
        /// disables choices and removes the object from the target.
        /// </summary>
        private void OnActiveObjectChanged(DependencyPropertyChangedEventArgs e)
        {
          var shouldReloadVariableList = false;
          if ((ActiveObject != null) && !string.IsNullOrWhiteSpace(ActiveObject.ToString()))
          {
            var newObject = e.NewValue as NamedItem;
            IsVariableAvailable = IsActive;
            if ((TargetOperationVariable != null) && TargetOperationVariable.BaseObject != newObject)
            {
              using (var transaction = NuDataManager.NewTransaction())
              {
                transaction.Lock(TargetOperationVariable);
                TargetOperationVariable.DisplayName = null;
                TargetOperationVariable.PropertyName = null;
                TargetOperationVariable.UnitMeasurementName = null;
                TargetOperationVariable.ValuesType = SensValuesType.sensList;
                TargetOperationVariable.BaseObject = newObject;
                TargetOperationVariable.PropertyOwner = newObject;

                transaction.Commit();

                shouldReloadVariableList = true;
              }

              ClearValues();

              UnitMeasurement = "Dimensionless";
            }

            // Variables are only filled here when no binding supplies them.
            if (BindingOperations.GetBinding(this, VariablesProperty) == null)
            {
              if (_runInBackground)
                Dispatcher.BeginInvoke(new Action(PopulateVariables), DispatcherPriority.ApplicationIdle);
              else
                PopulateVariables();
            }
          }
          else
          {
            IsVariableAvailable = false;
            IsUnitAvailable = false;

            if ((TargetOperationVariable != null) && (TargetOperationVariable.BaseObject != null))
            {
              using (var transaction = NuDataManager.NewTransaction())
              {
                transaction.Lock(TargetOperationVariable);
                TargetOperationVariable.PropertyOwner = null;
                TargetOperationVariable.BaseObject = null;
                TargetOperationVariable.DisplayName = null;
                TargetOperationVariable.PropertyName = null;
                TargetOperationVariable.UnitMeasurementName = null;
                transaction.Commit();

                shouldReloadVariableList = true;
              }

              ClearValues();
              // Removes the local ActiveVariable value so the selection goes empty.
              ClearValue(ActiveVariableProperty);

              UnitMeasurement = "Dimensionless";
            }
          }

          if (shouldReloadVariableList)
            HandleSensitivitySelection();
        }

        /// <summary>
        /// Builds the choice list from the target's operation and model, and returns without an
        /// operation. In calcCustom mode only the custom variable's entry is removed; otherwise
        /// entries are filtered by the operation. An empty or null list leaves Variables and the
        /// selection unchanged.
        /// </summary>
        private void PopulateVariables()
        {
            Velroren.Production.Engineering.Model.StandardDomain.Model model = null;
            Operation operation = null;

            if (TargetOperationVariable != null)
            {
                operation = TargetOperationVariable.Operation;
                model = TargetOperationVariable.Operation?.Model;
            }

            if (operation == null)
            {
                return;
            }

            var variables =
                DisplaySensitivitiesHelper.GenerateDisplaySensitivityList(
                    ActiveObject as NamedItem,
                    SensitivityVariableType.varSensitivity,
                    model,
                    operation,
                    false,
                    ExcludeSensitivities);

            if (variables != null && variables.Any())
            {
                if (CalculatedVariableType == CalcVariableType.calcCustom)
                {
                    if (CustomSensitivityVariable != null)
                    {
                        var custom =
                            variables.FirstOrDefault(
                                sensitivityVariable => sensitivityVariable.PropertyName == CustomSensitivityVariable.PropertyName);
                        if (custom != null)
                        {
                            variables.Remove(custom);
                        }
                    }
                }
                else
                {
                    variables = variables.Where(sensitivityVariable =>
                            operation.CanAddSensitivityVariableToList(
                                sensitivityVariable,
                                CalculatedVariableType))
                        .ToList();
                }

                // For user readability sort these from A to Z
                variables = variables.OrderBy(s => s.ToString()).ToList();
                Variables = new System.Collections.ObjectModel.ObservableCollection<SensitivityVariableDisplay>(variables);

                SensitivityVariableDisplay selectedVariable = null;
                if (TargetOperationVariable != null && 
                    !string.IsNullOrWhiteSpace(TargetOperationVariable.PropertyName))
                {
                    selectedVariable = variables
                        .FirstOrDefault(item => item.PropertyName ==
                                                TargetOperationVariable.PropertyName);

                    // A stored property no longer offered is wiped from the target.
                    if (selectedVariable == null)
                    {
                        DeleteTargetVariable();
                    }
                }

                // SetCurrentValue keeps any binding on ActiveVariable and may set null when
                // nothing matches.
                this.SetCurrentValue(ActiveVariableProperty, selectedVariable);

                IsUnitAvailable = IsVariableAvailable && ActiveVariable != null;

                HandleSensitivitySelection();
            }
        }

        /// <summary>
        /// Clears the target's property fields but keeps BaseObject, and sets every stored value
        /// that holds a number to NaN in its own transaction. Example: 1.5, NaN, 3 become NaN, NaN,
        /// NaN, with the middle one untouched. Skipped during initialization.
        /// </summary>
        private void DeleteTargetVariable()
        {
            if (IsInitializing)
                return;

            using (var transaction = NuDataManager.NewTransaction())
            {
                transaction.Lock(TargetOperationVariable);

                TargetOperationVariable.DisplayName = null;
                TargetOperationVariable.PropertyName = null;
                TargetOperationVariable.UnitMeasurementName = null;
                TargetOperationVariable.PropertyOwner = null;

                foreach (var dv in TargetOperationVariable.ValuesList.Where(dv => dv.Value.IsNotNaN()))
                {
                    using (var t = NuDataManager.NewTransaction())
                    {
                        t.Lock(dv);
                        dv.Value = double.NaN;
                        t.Commit();
                    }
                }

                transaction.Commit();
            }
        }

        /// <summary>
        /// Every generated cell gets the IsActive binding on IsEnabled.
        /// </summary>
        protected override FrameworkElement GenerateElement(DataGridCell cell, object dataItem)
        {
            FrameworkElement element = base.GenerateElement(cell, dataItem);

            ProcessBinding(cell);

            return element;
        }

        /// <summary>
        /// Reports the column as numeric to the base column.
        /// </summary>
        protected override bool IsNumeric()
        {
            return true;
        }

        /// <summary>
        /// An inactive column copies nothing to the clipboard.
        /// </summary>
        public override object OnCopyingCellClipboardContent(object item)
        {
            if (!IsActive)
            {
                return null;
            }

            return base.OnCopyingCellClipboardContent(item);
        }

        /// <summary>
        /// Pending grid edits are committed before IsActiveChanged listeners run.
        /// </summary>
        private static void OnActiveChanged(DependencyObject d,
            DependencyPropertyChangedEventArgs e)
        {
            if (!(d is CustomDataGridSensitivityVariableColumn col))
            {
                return;
            }

            col.DataGridOwner?.BindingGroup?.CommitEdit();


            col.IsActiveChanged?.Invoke(col, e);

        }

        /// <summary>
        /// Removed rows have their view model disposed and dropped, and their stored DoubleValue
        /// locked and deleted. All removals share one transaction committed after the loop. Added
        /// rows get the view model matching their index in Items.
        /// </summary>
        private void GridItems_CollectionChanged(
            object sender,
            NotifyCollectionChangedEventArgs e)
        {
            if (e.OldItems != null)
            {
                var oldItems = e.OldItems.OfType<ExpandoObject>().ToArray();

                using (var transaction = NuDataManager.NewTransaction())
                {
                    foreach (IDictionary<string, object> expando in oldItems)
                    {
                        var viewModel = expando?[_columnKey]
                            as DomainObjectPropertyBagViewModel<DoubleValue>;

                        if (viewModel != null)
                        {
                            viewModel.Dispose();
                            _valueViewModels.Remove(viewModel);

                            transaction.Lock(viewModel.DataSource);
                          
                            var accessor = DoubleValueAccessor.GetFacadeAccessor(ServiceDirectory.GetService<IDomainObjectHost>());
                            accessor.Delete(viewModel.DataSource);
                        }
                    }

                  transaction.Commit();
                }
            }

            if (e.NewItems != null)
            {
                var newItems = e.NewItems.OfType<ExpandoObject>().ToArray();

                foreach (var expando in newItems)
                {
                    InitializeViewModelIfNecessary(
DataGridOwner.Items.IndexOf(expando), expando);
                }
            }
        }

        /// <summary>
        /// Row containers load again when virtualized rows are reused, so each load reattaches the
        /// view model for the row's index. A row whose item is not an ExpandoObject, such as the
        /// new-item placeholder, passes null and is left alone.
        /// </summary>
        private void Grid_LoadingRow(object sender, DataGridRowEventArgs e)
        {
            InitializeViewModelIfNecessary(
                e.Row.GetIndex(), e.Row.Item as ExpandoObject);
        }
    }
}
