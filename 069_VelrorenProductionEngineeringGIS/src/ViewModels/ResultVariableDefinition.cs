/*
 * Backs a ribbon element that lets the user pick a result variable and a display unit for it,
 * gated by a checkbox. Result variables arrive in a ResultVariableCollection fed by the
 * observable. Each collection change enables the checkbox only while items exist and switches the
 * selection fields accordingly, while changes to the checkbox's IsChecked drive
 * EnableSelectionFields directly. When unit settings change, SelectedUnit is reset to the current
 * UI system's unit for the selected variable's measurement. Choosing a variable clears the unit
 * first, so bindings see SelectedVariable change before SelectedUnit.
 */
namespace Velroren.Production.Engineering.GISNetwork.ViewModels
{
    using System;
    using System.ComponentModel;
    using System.Linq;
    using System.Windows.Data;
    using System.Windows.Threading;

    using Velroren.Ocean.Units;
    using Velroren.Production.Engineering.Common;
    using Velroren.Production.Engineering.Common.Subscription;
    using Velroren.Production.Engineering.Model.Infrastructure;
    using Velroren.Production.Engineering.Model.Infrastructure.Basics;
    using Velroren.Production.Engineering.Model.StandardDomain.Simulation;
    using Velroren.Production.Engineering.Model.Infrastructure.Subscription;
    using Velroren.Production.Engineering.UI;
    using Velroren.Production.Engineering.UI.Ribbon;

    public class ResultVariableDefinition : ElementDefinition
    {
        /// <summary>
        /// Holds the IsChecked property name, computed once in the static constructor and compared
        /// case-insensitively in CheckBoxDefinition_PropertyChanged.
        /// </summary>
        private static readonly string isResultVisibisCheckedFieldName;

        private readonly CheckboxDefinition checkBoxDefinition;
        private readonly ResultVariableCollection resultVariableDefinitions;
        private readonly IUnitServiceSettings unitServiceSettings;

        private bool enableSelectionFields;
        /// <summary>
        /// Created lazily on first access to ResultVariablesView.
        /// </summary>
        private ICollectionView resultVariablesView;
        private string currentSelectedUnit;
        private ResultVariableViewModel currentSelectedVariable;

        /// <summary>
        /// Initializes a new instance of the <see cref="ResultVariableDefinition"/> class.
        /// </summary>
        /// <param name="resultCheckBoxDefinition">The result variable definition.</param>
        public ResultVariableDefinition(IThreadLockedScheduler scheduler, IObservable<ICollectionEvent<ResultVariableInfo>> observable, CheckboxDefinition resultCheckBoxDefinition)
            : this(scheduler, observable, ServiceDirectory.GetService<IUnitServiceSettings>(), resultCheckBoxDefinition)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ResultVariableDefinition"/> class.
        /// </summary>
        /// <param name="resultCheckBoxDefinition">The result variable definition.</param>
        public ResultVariableDefinition(System.IObservable<ICollectionEvent<ResultVariableInfo>> observable, CheckboxDefinition resultCheckBoxDefinition)
            : this(new ThreadLockedScheduler(ViewModel.CurrentDispatcher, DispatcherPriority.Normal), observable, ServiceDirectory.GetService<IUnitServiceSettings>(), resultCheckBoxDefinition)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ResultVariableDefinition"/> class.
        /// </summary>
        /// <param name="resultCheckBoxDefinition">The result variable definition.</param>
        public ResultVariableDefinition(IThreadLockedScheduler scheduler, IObservable<ICollectionEvent<ResultVariableInfo>> observable, IUnitServiceSettings unitServiceSettings, CheckboxDefinition resultCheckBoxDefinition)
            : base(string.Empty)
        {
            this.checkBoxDefinition = resultCheckBoxDefinition;
            // The collection uses the scheduler passed in; the current dispatcher is supplied
            // alongside it.
            this.resultVariableDefinitions = new ResultVariableCollection(scheduler, observable, ViewModel.CurrentDispatcher);
            this.unitServiceSettings = unitServiceSettings;

            // Unit-setting changes re-pick the default unit for the selected variable.
            this.RegisterSubscription(new UnitSettingsChangedSubscription(
                this.unitServiceSettings, this.UnitSettingsService_UnitSettingsChanged));

            // Checkbox property changes feed EnableSelectionFields.
            this.RegisterSubscription(new NotifyPropertyChangedSubscription(
                this.checkBoxDefinition, this.CheckBoxDefinition_PropertyChanged));

            // No handler runs until the first collection change, so the checkbox's IsEnabled is
            // not set during construction.
            this.RegisterSubscription(new CollectionChangedSubscription(this.resultVariableDefinitions, ResultVariableCollection_CollectionChanged));
        }

        static ResultVariableDefinition()
        {
            isResultVisibisCheckedFieldName = Expressions.GetPropertyName((CheckboxDefinition x) => x.IsChecked);
        }

        public bool EnableSelectionFields
        {
            get
            {
                return this.enableSelectionFields;
            }

            set
            {
                // Notifies only on an actual change.
                if (this.enableSelectionFields != value)
                {
                    this.enableSelectionFields = value;
                    this.OnPropertyChanged(() => this.EnableSelectionFields);
                }
            }
        }

        public ResultVariableCollection ResultVariableCollection
        {
            get
            {
                return this.resultVariableDefinitions;
            }
        }

        public ICollectionView ResultVariablesView
        {
            get
            {
                if (this.resultVariablesView == null)
                {
                    // GetDefaultView returns the shared default view for this collection, so the
                    // ascending DisplayName sort also applies to any other binding on it. The sort
                    // is added only when the view is first created.
                    this.resultVariablesView = CollectionViewSource.GetDefaultView(this.resultVariableDefinitions);
                    this.resultVariablesView.SortDescriptions.Add(new SortDescription(Expressions.GetPropertyName((ResultVariableViewModel x) => x.DisplayName), ListSortDirection.Ascending));
                }

                return this.resultVariablesView;
            }
        }

        public string SelectedUnit
        {
            get
            {
                return this.currentSelectedUnit;
            }

            set
            {
                // Notifies only on an actual change.
                if (this.currentSelectedUnit != value)
                {
                    this.currentSelectedUnit = value;
                    this.OnPropertyChanged(() => this.SelectedUnit);
                }
            }
        }

        public ResultVariableViewModel SelectedVariable
        {
            get
            {
                return this.currentSelectedVariable;
            }
            set
            {
                // Uses ResultVariableViewModel.Equals, so a different instance with the same key
                // and measurement (ignoring case) is treated as already selected and skipped.
                // While nothing is selected, any value, including null, passes.
                if (this.currentSelectedVariable == null || !currentSelectedVariable.Equals(value))
                {
                    this.currentSelectedVariable = value;
                    this.currentSelectedUnit = null;
                    string defaultUnit = null;
                    if (this.currentSelectedVariable != null)
                    {
                        // Default unit lookup runs from the catalog's measurement, to the UI
                        // system's unit, to its display symbol. An unknown measurement or no
                        // variable leaves defaultUnit null.
                        var unitMeasurement = unitServiceSettings.CurrentCatalog.GetUnitMeasurement(this.currentSelectedVariable.UnitMeasurement);
                        if (unitMeasurement != null)
                        {
                            var defaultUnitFronCatalog = unitServiceSettings.CurrentUISystem.GetUnit(unitMeasurement);
                            defaultUnit = defaultUnitFronCatalog.DisplaySymbol;
                        }
                    }

                    // Clearing the field makes the SelectedUnit setter below see a change. For
                    // example, with a previous unit of m and a new default of m, null differs from
                    // m, so the notification still fires. A null default raises no SelectedUnit
                    // notification.
                    this.currentSelectedUnit = null;

                    this.OnPropertyChanged(() => this.SelectedVariable);
                    this.SelectedUnit = defaultUnit;
                }
            }
        }

        /// <summary>
        /// The SafeBeginInvoke will be sure to set the Selected Variable and Unit at the end of the method.
        /// </summary>
        /// <param name="viewModel">The view model.</param>
        /// <param name="selectedUnit">The selected unit.</param>
        public void SafeSetSelectedVariableAndUnit(ResultVariableViewModel viewModel, string selectedUnit)
        {
            // Queued on the current dispatcher. The fields are written directly, bypassing the
            // SelectedVariable setter, so no default-unit lookup happens and the given unit wins.
            // Both notifications fire even if nothing changed.
            ViewModel.CurrentDispatcher.SafeBeginInvoke(() =>
                                                            {
                                                                this.currentSelectedUnit = null;
                                                                this.currentSelectedVariable = viewModel;
                                                                this.OnPropertyChanged(() => this.SelectedVariable);
                                                                this.currentSelectedUnit = selectedUnit;
                                                                this.OnPropertyChanged(() => this.SelectedUnit);
                                                            });
        }

        /// <summary>
        /// The SafeBeginInvoke method will make sure to set the Selected Variable at the end of the method.
        /// </summary>
        /// <param name="viewModel">The view model.</param>
        public void SafeSetSelectedVariable(ResultVariableViewModel viewModel)
        {
            // Queued as well, but this one goes through the setter, so the default unit for the
            // variable is applied.
            ViewModel.CurrentDispatcher.SafeBeginInvoke(() =>
                                                        {
                                                            this.SelectedVariable = viewModel;
                                                        });
        }

        private void ResultVariableCollection_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            // The checkbox is usable only while the collection holds at least one variable;
            // emptying it also turns the selection fields off.
            this.checkBoxDefinition.IsEnabled = this.resultVariableDefinitions.Any();

            if (!this.checkBoxDefinition.IsEnabled)
            {
                this.EnableSelectionFields = false;
                return;
            }

            // An unchecked box leaves EnableSelectionFields at its current value.
            if (this.checkBoxDefinition.IsChecked)
            {
                this.EnableSelectionFields = true;
            }
        }

        private void CheckBoxDefinition_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (e.PropertyName.Equals(isResultVisibisCheckedFieldName, System.StringComparison.InvariantCultureIgnoreCase))
            {
                this.EnableSelectionFields = this.checkBoxDefinition.IsChecked;
            }
        }


        private void UnitSettingsService_UnitSettingsChanged(object sender, UnitSettingsEventArgs e)
        {
            // With no selection, or a variable whose measurement offers no unit symbols, the
            // current SelectedUnit is kept.
            if (this.SelectedVariable == null || !SelectedVariable.Units.Any())
            {
                return;
            }

            var unitMeasurement = unitServiceSettings.CurrentCatalog.GetUnitMeasurement(SelectedVariable.UnitMeasurement);
            if (unitMeasurement == null)
            {
                return;
            }

            var unitFromCatalog = unitServiceSettings.CurrentUISystem.GetUnit(unitMeasurement);
            // Goes through the setter, so a notification fires only if the display symbol differs.
            this.SelectedUnit = unitFromCatalog.DisplaySymbol;
        }
    }
}
