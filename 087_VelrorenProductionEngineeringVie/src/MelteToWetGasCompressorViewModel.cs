/*
 * Exposes a compressor parameter bag to a bound view and keeps the view in step with it. String
 * selections for the pump and the two coolers are written back to the bag inside transactions.
 * Pump display names are loaded on a registered task from a data provider. Model change
 * notifications are raised again under the view-model names that alias them, so bindings on either
 * name refresh. When validation completes, messages are stored under view-model property names for
 * GetPropertyError to read, and a notification for every tracked property is then posted so
 * bindings re-read their errors.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using System.Windows.Threading;
using Velroren.Production.Engineering.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.System;
using Velroren.Production.Engineering.Model.Infrastructure.Subscription;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.Model.StandardDomain.Properties;

namespace Velroren.Production.Engineering.Views
{
    public class MelteToWetGasCompressorViewModel : DomainObjectPropertyBagViewModel<MelteToWetGasCompressorParameterBag>
    {
        /// <summary>
        /// Public parameter bag properties keyed by name, minus those RejectPropertyName excludes;
        /// in this class it only supplies names for TriggerValidationErrors.
        /// </summary>
        private static readonly Dictionary<string, PropertyInfo> _wetGasCopressorProperties;
        /// <summary>
        /// Names of the public properties of this exact type, not of derived types, captured once
        /// by reflection in the static constructor.
        /// </summary>
        protected static HashSet<string> _viewModelProperties;

        static MelteToWetGasCompressorViewModel()
        {
            _wetGasCopressorProperties = new Dictionary<string, PropertyInfo>();
            var propertyInfos = typeof(MelteToWetGasCompressorParameterBag).GetProperties();
            foreach (var property in propertyInfos)
            {
                if (!RejectPropertyName(property.Name))
                {
                    _wetGasCopressorProperties[property.Name] = property;
                }
            }
            _viewModelProperties = new HashSet<string>(typeof(MelteToWetGasCompressorViewModel).GetProperties().Select(p => p.Name));
        }

        /// <summary>
        /// Excludes six bag property names from the notification set; the comparison is ordinal and
        /// case-sensitive, so only exact matches are rejected.
        /// </summary>
        private static bool RejectPropertyName(string name)
        {
            if (name.Equals("IsUpstreamCoolerUserSpecified")) return true;
            if (name.Equals("IsUpstreamCoolerNone")) return true;
            if (name.Equals("IsDownstreamCoolerUserSpecified")) return true;
            if (name.Equals("IsDownstreamCoolerNone")) return true;
            if (name.Equals("PossibleCoolerModels")) return true;
            if (name.Equals("PossiblePumpModels")) return true;
            return false;
        }

        /// <summary>
        /// If the service directory yields no provider, SetPumpDataList returns early and both pump
        /// lists stay null.
        /// </summary>
        public MelteToWetGasCompressorViewModel(MelteToWetGasCompressorParameterBag model)
            : this(model, ServiceDirectory.GetService<IMultiphaseBoosterPumpDataProvider>())
        {
        }

        /// <summary>
        /// Validation messages keyed by view-model property name, rebuilt on each
        /// ValidationCompleted and read by GetPropertyError.
        /// </summary>
        protected readonly Dictionary<string, string> _propertyErrors = new Dictionary<string, string>();
        public MelteToWetGasCompressorViewModel(MelteToWetGasCompressorParameterBag model, IMultiphaseBoosterPumpDataProvider multiphaseBoosterPumpDataProvider)
            : base(model)
        {
            // Pump loading is queued first, then the subscriptions, and finally the DataSource is
            // queued for validation so errors can appear before any user edit.
            RunPumpDataInitializationTask(multiphaseBoosterPumpDataProvider);

            RegisterSubscription(new DomainObjectChangedSubscription(DataSource, DataSource_Changed, false));
            RegisterSubscription(new ValidationCompletedSubscription(validationService, ValidationService_ValidationCompleted, false));
            validationService.QueueInToBeValidatedItem(DataSource);
        }

        /// <summary>
        /// Null until loading succeeds; a load that throws leaves it null, because the catch resets
        /// only pumpDataList.
        /// </summary>
        public List<string> PumpDisplayNameList { get; private set; }

        /// <summary>
        /// Pump data sorted by display model name; replaced by an empty list when loading throws,
        /// so SetSelectedPumpData still raises its notification.
        /// </summary>
        private List<MultiphaseBoosterPumpData> pumpDataList;

        /// <summary>
        /// Gets the selected pump data
        /// </summary>
        public string SelectedPumpData
        {
            // Shares PumpModel with SelectedPumpModel, but unlike that setter this one also writes
            // null.
            get => DataSource.PumpModel;

            set
            {
                TransactionHelper.InsideTransaction(this.DataSource, t =>
                {
                    DataSource.PumpModel = value;
                });
            }
        }

        public IEnumerable<string> CoolerModels => MelteToWetGasCompressorParameterBag.PossibleCoolerModelFiles;

        public IEnumerable<string> PumpModels => MelteToWetGasCompressorParameterBag.PossiblePumpModelFiles;

        /// <summary>
        /// Gets or sets the selected pump model.
        /// </summary>
        public string SelectedPumpModel
        {
            get => DataSource.PumpModel;
            set
            {
                // A null coming from the binding is ignored, so clearing the selection in the view
                // leaves PumpModel unchanged.
                if (value == null) return;

                TransactionHelper.InsideTransaction(this.DataSource, t =>
                {
                    DataSource.PumpModel = value;
                });
            }
        }

        /// <summary>
        /// Gets or sets the selected downstream cooler.
        /// </summary>
        public string DownstreamCooler
        {
            get => DataSource.DownstreamCoolerModel;
            set
            {
                // Same null guard as SelectedPumpModel; the model keeps its previous downstream
                // cooler.
                if (value == null) return;

                TransactionHelper.InsideTransaction(this.DataSource, t =>
                {
                    DataSource.DownstreamCoolerModel = value;
                });
            }
        }

        /// <summary>
        /// Gets or sets the selected upstream cooler.
        /// </summary>
        public string UpstreamCooler
        {
            get => DataSource.UpstreamCoolerModel;
            set
            {
                // Same null guard; the model keeps its previous upstream cooler.
                if (value == null) return;

                TransactionHelper.InsideTransaction(this.DataSource, t =>
                {
                    DataSource.UpstreamCoolerModel = value;
                });
            }
        }

        public override string Title => string.Empty;

        protected override string GetPropertyError(string propertyName)
        {
            // Until validation has stored an error for SelectedPumpModel, a null or empty pump
            // model gives the pump-required message; once validation stores one, that message
            // takes precedence.
            if (propertyName.Equals("SelectedPumpModel") && !_propertyErrors.ContainsKey("SelectedPumpModel"))
            {
                return string.IsNullOrEmpty(SelectedPumpData) ? CoreStrings.UIValidation_PumpRequired : string.Empty;
            }
            return _propertyErrors.ContainsKey(propertyName) ? _propertyErrors[propertyName] : string.Empty;
        }

        private void RunPumpDataInitializationTask(IMultiphaseBoosterPumpDataProvider multiphaseBoosterPumpDataProvider)
        {
            // Runs as a task registered with the base class, so PumpDisplayNameList may still be
            // null when the view first binds.
            RegisterNewTask(delegate
            {
                SetPumpDataList(multiphaseBoosterPumpDataProvider);
                SetSelectedPumpData();
            });
        }

        private void SetPumpDataList(IMultiphaseBoosterPumpDataProvider provider)
        {
            try
            {
                if (provider == null) return;
                pumpDataList = provider.GetPumpData().OrderBy(x => x.DisplayPumpModel).ToList();
                PumpDisplayNameList = pumpDataList.Select(x => x.DisplayPumpModel).ToList();
            }
            catch (Exception ex)
            {
                pumpDataList = Enumerable.Empty<MultiphaseBoosterPumpData>().ToList();
                NuLogger.Error(ex.Message);
            }

            // Raised after success or a caught exception; the early return on a null provider
            // inside the try skips it.
            OnPropertyChanged(ViewModel.GetPropertyName(() => this.PumpDisplayNameList));
        }

        private void SetSelectedPumpData()
        {
            // Skipped when no provider was available; otherwise bindings re-read SelectedPumpData
            // once the pump list is ready.
            if (pumpDataList == null) return;
            OnPropertyChanged(() => this.SelectedPumpData);
        }

        private void DataSource_Changed(object sender, Velroren.Production.Engineering.Model.Infrastructure.Hosting.DomainObjectChangeEventArgs e)
        {
            // Each changed model name is raised as is, and the three names with view-model aliases
            // also raise the alias; for example, a change to PumpModel raises both PumpModel and
            // SelectedPumpModel.
            foreach (var name in e.PropertyNames)
            {
                OnPropertyChanged(name);

                if (name.Equals("DownstreamCoolerModel"))
                {
                    OnPropertyChanged("IsDownstreamCoolerUserSpecified");
                    OnPropertyChanged("DownstreamCooler");
                }
                if (name.Equals("UpstreamCoolerModel"))
                {
                    OnPropertyChanged("IsUpstreamCoolerUserSpecified");
                    OnPropertyChanged("UpstreamCooler");
                }
                if (name.Equals("PumpModel"))
                {
                    OnPropertyChanged("SelectedPumpModel");
                }
            }
        }

        /// <summary>
        /// OnPropertyChanged is called for each of the properties in the individual parameter bag.
        /// </summary>
        protected void TriggerValidationErrors()
        {
            // Bag names come first, then view-model names; Concat keeps duplicates, so a name
            // present in both sets is raised twice.
            foreach (var property in _wetGasCopressorProperties.Keys.Concat(_viewModelProperties))
            {
                OnPropertyChanged(property);
            }
        }

        /// <summary>
        /// Handles the ValidationCompleted event for the MelteToWetGasCompressorViewModel.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The validation event arguments.</param>
        protected virtual void ValidationService_ValidationCompleted(object sender, ValidateArgs e)
        {
            // Clearing before the null check means a result with no issues wipes every earlier
            // error.
            _propertyErrors.Clear();
            if (e.Issues == null) return;

            // Only issues owned by the DataSource itself or by its Booster are kept; issues on
            // other objects are ignored.
            var parameterBagErrors = e.Issues.Where(x => x.PropertyOwner == DataSource);
            var boosterErrors = e.Issues.Where(x => x.PropertyOwner == DataSource.Booster);
            var errorMessages = parameterBagErrors.Concat(boosterErrors).ToList();

            foreach (var issue in errorMessages)
            {
                var newProperty = issue.Property;

                // Model property names are mapped to the view-model properties the view binds, so
                // GetPropertyError finds them; for example, an issue on UpstreamCoolerModel is
                // stored under UpstreamCooler.
                if (newProperty.Equals("PumpModel")) newProperty = "SelectedPumpModel";
                if (newProperty.Equals("UpstreamCoolerModel")) newProperty = "UpstreamCooler";
                if (newProperty.Equals("DownstreamCoolerModel")) newProperty = "DownstreamCooler";

                // When several issues target the same property, the last message written wins.
                _propertyErrors[newProperty] = issue.Message;
            }

            // Notifications are posted through the dispatcher at Background priority instead of
            // being raised inline.
            this.BeginInvoke(TriggerValidationErrors, DispatcherPriority.Background);
        }
    }
}
