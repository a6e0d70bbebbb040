/*
 * Backs an environmental settings editor bound to a domain Model. Scalar properties read straight
 * from the model and write back through SetValue. Seawater gradient rows are shown one of two
 * ways: as editable survey records when the gradient is UserDefined, or as read-only copies of a
 * predefined profile otherwise. Changing the gradient type rebuilds the matching collection
 * through InitializeUserDefinedSeawaterGradientData. Each survey row has a change subscription
 * kept in a shared list, so it can be released on rebuild, delete or dispose. Creating and
 * deleting surveys run in transactions that lock the model and its survey table, and removals from
 * that table flow back into the grid through a collection-changed subscription.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using System.Threading;
using System.Windows.Input;
using Velroren.Ocean.Core;
using Velroren.Ocean.Units;
using Velroren.Production.Common.Diagnostics;
using Velroren.Production.Engineering.Common;
using Velroren.Production.Engineering.Common.Primitives;
using Velroren.Production.Engineering.Common.Services;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.OceanServices;
using Velroren.Production.Engineering.Model.Infrastructure.Subscription;
using Velroren.Production.Engineering.Model.Infrastructure.Transaction;
using Velroren.Production.Engineering.Model.StandardDomain;

namespace Velroren.Production.Engineering.Simulation.Settings.ViewModels
{
    using Velroren.Production.Engineering.Model.StandardDomain.Properties;

    using Velroren.Production.Engineering.UI;
    /// <summary>
    /// Property-bag view model whose DataSource is the environmental model; survey edits are
    /// validated at the model level, not per row.
    /// </summary>
    public class EnvironmentalSettingsViewModel : DomainObjectPropertyBagViewModel<Model.StandardDomain.Model>
    {

        /// <summary>
        /// Default conductivity per soil type, consulted only when the soil type changes; a type
        /// missing from it yields NaN.
        /// </summary>
        private readonly Dictionary<SoilType, double> _soilConductivities;

        /// <summary>
        /// Creates and deletes survey records in the host's data.
        /// </summary>
        private readonly SeawaterGeothermalSurveyAccessor seawaterGeothermalSurveyAcessor;

        private readonly IViewService _viewService;
        private readonly IDomainObjectHost _domainObjectHost;
        private readonly IUnitServiceSettings _unitServiceSettings;

        /// <summary>
        /// Re-entrancy flag for the AtmosphericPressure setter: 1 while the confirmation prompt is
        /// open, 0 otherwise, swapped with Interlocked.
        /// </summary>
        private int _atmosphericPressureUpdating;
        /// <summary>
        /// One subscription per displayed survey row; emptied whenever the rows are rebuilt and
        /// trimmed one entry at a time on delete.
        /// </summary>
        private readonly List<ISubscription> _geothermalSurveySubscriptions = new List<ISubscription>();

        /// <summary>
        /// The unit settings service is cast with as, so a service of another type arrives as null,
        /// which the other constructor accepts.
        /// </summary>
        public EnvironmentalSettingsViewModel(Model.StandardDomain.Model model)
            : this(model, ServiceDirectory.GetService<IViewService>(), ServiceDirectory.GetService<IDomainObjectHost>(),
            ServiceDirectory.GetService<IUnitServiceSettings>() as OceanUnitServiceSettings)
        {
        }

        public EnvironmentalSettingsViewModel(Model.StandardDomain.Model model, IViewService viewService, IDomainObjectHost domainObjectHost, IUnitServiceSettings unitServiceSettings)
            : base(model)
        {
            // The view service and host are required; unitServiceSettings may be null because it
            // is only used after an as-cast in Model_PropertyChanged.
            if (viewService == null)
            {
                throw new ArgumentNullException("viewService");
            }
            if (domainObjectHost == null)
            {
                throw new ArgumentNullException("domainObjectHost");
            }
            _unitServiceSettings = unitServiceSettings;
            _viewService = viewService;
            _domainObjectHost = domainObjectHost;
            _soilConductivities = Utilities.GetDefaultSoilConductivities();
            seawaterGeothermalSurveyAcessor = SeawaterGeothermalSurveyAccessor.GetFacadeAccessor(_domainObjectHost);

            // The grid is given InitializeSelectedSeawaterGradientDataEntry, which attaches a
            // newly created survey record and view model to a row item.
            UserDefinedSeawaterGradientData = new GridItemCollection<ViewModelGridItem<SeawaterGeothermalSurvey>>(CurrentDispatcher, InitializeSelectedSeawaterGradientDataEntry);
            DeleteSelectedItemsCommand = new RelayCommand(DeleteSelectedItems, CanDeleteSelectedItems);
            SelectedSeawaterGradientData = new ObservableCollection<SeawaterGradientData>();

            // Both collections must already exist here, since this call fills one of them.
            InitializeUserDefinedSeawaterGradientData();

            // Keeps the grid in step when surveys leave the model table, including those deleted
            // by DeleteSelectedItems.
            RegisterSubscription(new CollectionChangedSubscription(DataSource.SeawaterGeothermalTable, SeawaterGeothermalSurvey_CollectionChanged));

            // Forwards model changes to Model_PropertyChanged for pressure and soil type handling.
            RegisterSubscription(new DomainObjectChangedSubscription(model, Model_PropertyChanged));
        }

        public SeaWaterGradient SeawaterGradientType
        {
            get { return DataSource.SeaWaterGradientType; }
            set
            {
                // Only a real change rebuilds the gradient rows and tells the view that
                // IsUserDefined may have flipped.
                if (value != SeawaterGradientType)
                {
                    SetValue("SeaWaterGradientType", value);
                    InitializeUserDefinedSeawaterGradientData();
                    OnPropertyChanged("IsUserDefined");
                }
            }
        }

        [DefaultValue(101325d)]
        public double AtmosphericPressure
        {
            get { return DataSource.AtmosphericPressure; }
            set
            {
                // Equal values within tolerance return early, so rebinding the same pressure never
                // triggers the prompt.
                if (DataHelper.AlmostEqual(DataSource.AtmosphericPressure, value))
                {
                    return;
                }

                // A second set that arrives while the first is still awaiting the user's answer is
                // dropped rather than opening another prompt.
                if (Interlocked.Exchange(ref _atmosphericPressureUpdating, 1) == 1)
                {
                    return;
                }

                // The value is stored and announced only if the user confirms; on decline the
                // model keeps its old value and no notification is raised.
                var result = _viewService.Warn(Model.StandardDomain.Properties.CoreStrings.AtmosphericPressureWarningHeader, Model.StandardDomain.Properties.CoreStrings.AtmosphericPressureWarningHeader + " " + Model.StandardDomain.Properties.CoreStrings.AtmosphericPressureWarningMsg);
                if (result)
                {
                    SetValue("AtmosphericPressure", value);
                    OnPropertyChanged("AtmosphericPressure");
                }
                // Releases the flag so the next edit can prompt again.
                Interlocked.Exchange(ref _atmosphericPressureUpdating, 0);
            }
        }

        [DefaultValue(0.02734)]
        public double GeothermalGradient
        {
            get { return DataSource.GeothermalGradient; }
            set
            {
                SetValue("GeothermalGradient", value);
            }
        }

        [DefaultValue(288.7055556)]
        public double SeaWaterSurfaceTemperature
        {
            get { return DataSource.SeawaterSurfaceTemperature; }
            set
            {
                SetValue("SeawaterSurfaceTemperature", value);
            }
        }

        public bool IsUserDefined
        {
            get { return SeawaterGradientType == SeaWaterGradient.UserDefined; }
        }

        public bool OffShore
        {
            get
            {
                // Stored as a named bool option on the model rather than a typed property, then
                // converted to bool.
                var result = DataSource.GetBoolOption("Offshore");
                return Convert.ToBoolean(result);
            }
            set
            {
                DataSource.SetBoolOption("Offshore", value);
            }
        }

        public SoilType SelectedSoilType
        {
            get { return DataSource.SoilType; }
            set
            {
                // SoilType must be stored first, because GetSoilConductivity reads
                // DataSource.SoilType; the conductivity is then reset to that type's default,
                // overwriting any manual value.
                SetValue("SoilType", value);
                SetValue("SoilConductivity", GetSoilConductivity());
            }
        }

        [DefaultValue(0.77469397761)]
        public double SoilConductivity
        {
            get { return DataSource.SoilConductivity; }
            set
            {
                SetValue("SoilConductivity", value);
            }
        }

        [DefaultValue(288.7055556)]
        public double AirTemperature
        {
            get { return DataSource.AirTemperature; }
            set
            {
                SetValue("AirTemperature", value);
            }
        }

        [DefaultValue(2.57222)]
        public double WindSpeed
        {
            get { return DataSource.WindSpeed; }
            set
            {
                SetValue("WindSpeed", value);
            }
        }

        public ObservableCollection<SeawaterGradientData> SelectedSeawaterGradientData { get; private set; }

        public GridItemCollection<ViewModelGridItem<SeawaterGeothermalSurvey>> UserDefinedSeawaterGradientData { get; private set; }

        /// <summary>
        /// Empty title; the view supplies its own heading.
        /// </summary>
        public override string Title
        {
            get { return string.Empty; }
        }

        public ICommand DeleteSelectedItemsCommand { get; private set; }

        protected override string GetPropertyError(string propertyName)
        {
            string result = base.GetPropertyError(propertyName);
            if (!string.IsNullOrEmpty(result))
            {
                result = base.GetPropertyError(propertyName);
            }
            return result;
        }

        protected override void Dispose(bool disposing)
        {
            // The grid collection is disposed, not just emptied, and the survey subscriptions are
            // released before the base class disposes.
            if (disposing)
            {
                ClearUserDefinedSeawaterGradientData(true);
                ClearSelectedSeawaterGradientData();
            }

            base.Dispose(disposing);
        }

        private void ClearGeothermalSubscriptions()
        {
            // Unregisters each row subscription from the base class, then empties the list so no
            // stale entries remain.
            if (_geothermalSurveySubscriptions == null)
            {
                return;
            }
            foreach (ISubscription subscription in _geothermalSurveySubscriptions)
            {
                UnregisterSubscription(subscription);
            }
            _geothermalSurveySubscriptions.Clear();
        }

        /// <summary>
        /// Gets a list of selected seawater gradient data (depth, temperature, velocity) entries bound to the input seawater geothermal survey.
        /// </summary>
        private void InitializeUserDefinedSeawaterGradientData()
        {
            // User-defined gradient: rows are rebuilt from the model's survey table, each with its
            // own change subscription. Any other gradient type fills the read-only profile list
            // instead.
            if (IsUserDefined)
            {
                ClearUserDefinedSeawaterGradientData();
                // Rows are sorted by horizontal distance, so surveys at 500, 0 and 250 appear as
                // 0, 250, 500.
                var seawaterGeothermalSurveyData = DataSource.SeawaterGeothermalTable.OrderBy(x => x.HorizontalDistance);
                foreach (var geothermalSurvey in seawaterGeothermalSurveyData)
                {
                    _geothermalSurveySubscriptions.Add(RegisterSubscription(new DomainObjectChangedSubscription(geothermalSurvey, OnGeothermalSurveyChanged)));
                    UserDefinedSeawaterGradientData.Add(new ViewModelGridItem<SeawaterGeothermalSurvey>(new DomainObjectPropertyBagViewModel<SeawaterGeothermalSurvey>(geothermalSurvey)));
                }
            }
            else
            {
                ClearSelectedSeawaterGradientData();
                // The predefined profile for the current gradient type; each entry is copied field
                // by field into a new SeawaterGradientData.
                var data = DataSource.GetReadOnlySelectedSeawaterGradientData(SeawaterGradientType);
                foreach (var item in data)
                {
                    SelectedSeawaterGradientData.Add(new SeawaterGradientData()
                    {
                        DepthMSL = item.DepthMSL,
                        SeawaterTemperature = item.SeawaterTemperature,
                        CurrentVelocity = item.CurrentVelocity
                    });
                }
            }
            // Raised in both branches so the view rereads the profile list.
            OnPropertyChanged("SelectedSeawaterGradientData");
        }

        private void OnGeothermalSurveyChanged(object sender, DomainObjectChangeEventArgs e)
        {
            // Any edit to a survey row queues the whole model, not the row, for validation.
            validationService.QueueInToBeValidatedItem(DataSource);
        }

        /// <summary>
        /// With isDisposing true the grid collection is disposed; otherwise it is only emptied so
        /// it can be refilled.
        /// </summary>
        private void ClearUserDefinedSeawaterGradientData(bool isDisposing = false)
        {
            ClearGeothermalSubscriptions();
            if (UserDefinedSeawaterGradientData != null)
            {
                if (isDisposing)
                {
                    UserDefinedSeawaterGradientData.Dispose();
                }
                else
                {
                    UserDefinedSeawaterGradientData.Clear();
                }
            }
        }

        private void ClearSelectedSeawaterGradientData()
        {
            if (SelectedSeawaterGradientData != null)
            {
                SelectedSeawaterGradientData.Clear();
            }
        }

        void InitializeSelectedSeawaterGradientDataEntry(ViewModelGridItem<SeawaterGeothermalSurvey> item)
        {
            // In one transaction: create a survey in the model's data source, lock the model and
            // its table, link the survey to the model, wrap it for the row, subscribe to its
            // changes, then commit.
            using (INuTransaction transaction = NuDataManager.NewTransaction())
            {
                var selectedSeawaterGeoThermalData = seawaterGeothermalSurveyAcessor.Create(DataSource.DataSource);
                transaction.Lock(DataSource, DataSource.SeawaterGeothermalTable);
                selectedSeawaterGeoThermalData.Model = DataSource;
                var seawaterGeoThermalSurveyViewModel = new DomainObjectPropertyBagViewModel<SeawaterGeothermalSurvey>(selectedSeawaterGeoThermalData);
                item.ViewModel = seawaterGeoThermalSurveyViewModel;
                _geothermalSurveySubscriptions.Add(RegisterSubscription(new DomainObjectChangedSubscription(selectedSeawaterGeoThermalData, OnGeothermalSurveyChanged)));
                transaction.Commit();
            }
        }

        private double GetSoilConductivity()
        {
            double soilConductivity;
            // A soil type missing from the defaults gives NaN rather than throwing.
            if (_soilConductivities.TryGetValue(DataSource.SoilType, out soilConductivity))
            {
                return soilConductivity;
            }
            return double.NaN;
        }

        private bool CanDeleteSelectedItems(object parameter)
        {
            // Enabled only when the parameter is a list holding at least one survey row; items of
            // other types are ignored.
            var selectedItems = parameter as IList;
            return selectedItems != null && selectedItems.OfType<ViewModelGridItem<SeawaterGeothermalSurvey>>().Any();
        }

        private void DeleteSelectedItems(object parameter)
        {
            // The selection is copied to a list so the count in the prompt and the loop below use
            // the same fixed set.
            List<ViewModelGridItem<SeawaterGeothermalSurvey>> selectedItems = ((IList)parameter).OfType<ViewModelGridItem<SeawaterGeothermalSurvey>>().ToList();

            // The prompt states how many rows will go, e.g. three selected rows give a count of 3.
            string message = string.Format(CoreStrings.DeleteItemsCount, selectedItems.Count);
            var result = _viewService.Warn(CoreStrings.Delete, message);
            if (result)
            {
                using (INuTransaction trans = NuDataManager.NewTransaction())
                {
                    foreach (ViewModelGridItem<SeawaterGeothermalSurvey> selectedItem in selectedItems)
                    {
                        if (selectedItem != null)
                        {
                            SeawaterGeothermalSurvey survey = selectedItem.Data;
                            if (survey != null)
                            {
                                // The row's subscription is found by its publisher and disposed
                                // before the record is deleted, so its change handler stops firing
                                // for that survey.
                                var selectedSubscription = _geothermalSurveySubscriptions.FirstOrDefault(s => s.Publisher.Equals(survey));
                                if (selectedSubscription != null)
                                {
                                    _geothermalSurveySubscriptions.Remove(selectedSubscription);
                                    selectedSubscription.Dispose();
                                }
                                // Each deletion locks the model, the table and the survey itself;
                                // all deletions are committed together.
                                trans.Lock(DataSource, DataSource.SeawaterGeothermalTable, survey);
                                seawaterGeothermalSurveyAcessor.Delete(survey);
                            }
                        }
                    }
                    trans.Commit();
                }
            }
        }

        private void Model_PropertyChanged(object sender, DomainObjectChangeEventArgs e)
        {
            // A pressure change in the model, from this view or elsewhere, makes the unit settings
            // refresh their pressure value.
            if (e.PropertyNames.Contains("AtmosphericPressure"))
            {
                OceanUnitServiceSettings unitSettings = _unitServiceSettings as OceanUnitServiceSettings;
                if (unitSettings != null)
                {
                    unitSettings.UpdateAtomsphericPressure();
                }
            }

            if (e.PropertyNames.Contains("SoilType"))
            {
                // Re-announces the soil type however it changed, so the bound selector stays
                // current.
                OnPropertyChanged("SelectedSoilType");
            }
        }

        void SeawaterGeothermalSurvey_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // Only removals are mirrored here; other actions leave the grid unchanged.
            if (e.Action == NotifyCollectionChangedAction.Remove)
            {
                if (e.OldItems != null)
                {
                    foreach (var deletedPQData in e.OldItems.OfType<SeawaterGeothermalSurvey>())
                    {
                        // Rows are matched by DurableId, not by reference; each row's view model
                        // is unregistered before the row is removed.
                        var targetViewModel = UserDefinedSeawaterGradientData.FirstOrDefault(x => (x.Data).DurableId == (deletedPQData).DurableId);
                        if (targetViewModel != null)
                        {
                            UnregisterContent(targetViewModel.ViewModel);
                            UserDefinedSeawaterGradientData.Remove(targetViewModel);
                        }
                    }
                }
            }
        }
    }
}
