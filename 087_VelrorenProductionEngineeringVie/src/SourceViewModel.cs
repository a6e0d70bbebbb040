/*
 * Presents a Source domain object for editing, combining its own properties with a PQ curve
 * editor, a fluid source editor and validation results. The constructor used decides the wiring.
 * The model-only constructor enables the PQ curve and source change handling. The well-string
 * constructor watches the well head and, when gas is injected through that string, each gas lift
 * injection and the downhole equipment lists of non-casing strings. These subscriptions feed
 * RefreshFieldsVisibility, which re-raises the properties that hide, lock or list flow-rate
 * fields. Validation issues arrive through ValidationService_ValidationCompleted, are cached per
 * property name and are served by GetPropertyError.
 */
using Velroren.Production.Engineering.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Subscription;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.UI;
using Velroren.Production.Engineering.Views.Fluid;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Reflection;
using System.Windows.Media;
using System.Collections.Specialized;

namespace Velroren.Production.Engineering.Views
{
    public class SourceViewModel : DomainObjectPropertyBagViewModel<Velroren.Production.Engineering.Model.StandardDomain.Source>
    {
        private readonly ISubscription _dataChangedSubscription;
        /// <summary>
        /// Holds one message per property name. It is rebuilt from scratch on each completed
        /// validation run and read by ValidationPropertyError.
        /// </summary>
        internal readonly Dictionary<string, string> _propertyErrors = new Dictionary<string, string>();
        /// <summary>
        /// Holds one subscription per watched GasLiftInjection. Removal finds entries by comparing
        /// their Publisher with the removed injection.
        /// </summary>
        private readonly Collection<ISubscription> _gasLiftInjectionSubscriptions = new Collection<ISubscription>();
        /// <summary>
        /// Holds one subscription per DownholeEquipment list of a non-casing well string. It is
        /// always replaced as a whole by SubscribeEquipmentCollection.
        /// </summary>
        private readonly Collection<ISubscription> _equipmentCollectionSubscriptions = new Collection<ISubscription>();

        // static class used to resolve Source - JunctionViewModel property names
        private static readonly Dictionary<string, PropertyInfo> _domainObjectProperties = new Dictionary<string, PropertyInfo>();
        /// <summary>
        /// Holds the public property names of JunctionViewModel, filled once in the static
        /// constructor.
        /// </summary>
        protected static HashSet<string> _viewModelProperties;

        private readonly Velroren.Production.Engineering.Model.StandardDomain.WellHead _wellHead;
        private readonly Velroren.Production.Engineering.Model.StandardDomain.WellString _wellString;

        /// <summary>
        /// Maps each public property name of Source to its PropertyInfo. TriggerValidationErrors
        /// walks these keys so that every Source property re-queries its error.
        /// </summary>
        static SourceViewModel()
        {
            var domainObjectProperties = typeof(Velroren.Production.Engineering.Model.StandardDomain.Source).GetProperties();
            foreach (PropertyInfo prop in domainObjectProperties)
            {
                _domainObjectProperties[prop.Name] = prop;
            }
            _viewModelProperties = new HashSet<string>(typeof(JunctionViewModel).GetProperties().Select(p => p.Name));
        }
        /// <summary>
        /// Reads datasource.Network.Model before the chained constructor's null check, so both
        /// datasource and its Network must be non-null here. Passing true enables the PQ curve
        /// editor and the source change subscription.
        /// </summary>
        public SourceViewModel(Velroren.Production.Engineering.Model.StandardDomain.Source datasource)
        : this(datasource, datasource.Network.Model, true)
        {
        }

        /// <summary>
        /// Chains with supportsPQCurve false, so the chained constructor creates no PQ curve view
        /// model and no change subscription. If the well string, its borehole or the well head is
        /// missing, it returns early. That leaves _wellString and _wellHead null, and the flow-rate
        /// properties then take their null branches.
        /// </summary>
        public SourceViewModel(Velroren.Production.Engineering.Model.StandardDomain.Source source, Velroren.Production.Engineering.Model.StandardDomain.Model model, Velroren.Production.Engineering.Model.StandardDomain.WellString wellString)
        : this(source, model, false, wellString)
        {
            if(wellString == null || wellString.Borehole == null || wellString.Borehole.WellHead == null)
                return;

            _wellString = wellString;
            _wellHead = wellString.Borehole.WellHead;
            _dataChangedSubscription = RegisterSubscription(new DomainObjectChangedSubscription(source, DataSource_Changed));
            RegisterSubscription(new DomainObjectChangedSubscription(_wellHead, WellHead_Changed));
            // Injection and equipment subscriptions are taken only when gas goes through this
            // string. WellHead_Changed can still add equipment subscriptions later.
            if (IsInjectionThroughWellString)
            {
                SubscribeGasLiftInjectionSubscriptionsCollection();
                SubscribeEquipmentCollection();
            }
        }

        public SourceViewModel(Velroren.Production.Engineering.Model.StandardDomain.Source source, Velroren.Production.Engineering.Model.StandardDomain.Model model, bool supportsPQCurve, Velroren.Production.Engineering.Model.StandardDomain.WellString wellString = null)
        : base(source)
        {
            if (source == null)
            {
                throw new ArgumentNullException(nameof(source));
            }

            // validationService is used below for subscriptions and queuing, so construction fails
            // early with ApplicationException without it.
            if (validationService == null)
            {
                throw new ApplicationException("Validation service cannot be null");
            }

            if (supportsPQCurve)
            {
                PQCurveViewModel = RegisterContent(new PQCurveViewModel(source.PQCurve));
                _dataChangedSubscription = RegisterSubscription(new DomainObjectChangedSubscription(source, DataSource_Changed));
            }

            if (source.Network != null)
            {
                var stateSvc = ServiceDirectory.GetService<IStateService>();
                // Queues the source for validation only when the state service's active context
                // equals this source's durable id.
                if (stateSvc.ActiveContext != null && stateSvc.ActiveContext == source.DurableId)
                {
                    RegisterContent(validationService.QueueInActiveRootItemList(source));
                }
            }

            FluidSourceViewModel = RegisterContent(new EquipmentFluidSourceViewModel(source, model, wellString));

            RegisterSubscription(new ValidationCompletedSubscription(validationService, ValidationService_ValidationCompleted));
            // Runs for every source, whether or not the conditional queuing above happened.
            RegisterContent(validationService.QueueInActiveRootItemList(DataSource));
        }

        public override ImageSource Image => ImageKey.Source.ToImageSource();

        public PQCurveViewModel PQCurveViewModel { get; }

        public FluidSourceViewModel FluidSourceViewModel { get; }

        public FlowRateType SelectedFlowrate
        {
            // Falls back to the first entry of FlowRateTypes: GasFlowRate when FixedFlowrate is
            // true, otherwise LiquidFlowRate.
            get { return DataHelper.IsNullObject(DataSource) ? FlowRateTypes[0] : DataSource.SelectedRateType; }
            set
            {
                if (!DataHelper.IsNullObject(DataSource) && value != SelectedFlowrate)
                {
                    SetValue(nameof(Source.SelectedRateType), value);
                    OnPropertyChanged(nameof(SelectedFlowrate));
                }
            }
        }

        /// <summary>
        /// A casing string carries injection unless the well head has concentric tubing and injects
        /// through the outer tubing. An outer string carries it only when injecting through outer
        /// tubing. For example, with concentric tubing and outer-tubing injection, the casing
        /// string gives false and the outer string gives true. Both fields must be non-null.
        /// </summary>
        private bool IsInjectionThroughWellString
        {
            get
            {
                return ((_wellString.IsCasingString && (!_wellHead.IsConcentricTubing() || !_wellHead.IsInjectionThroughOuterTubing))
                        || (_wellString.IsOuterString && _wellHead.IsInjectionThroughOuterTubing));
            }
        }

        /// <summary>
        /// Hidden in two cases. The first is a non-advanced or absent well head with the source on
        /// a PQ curve. The second is an advanced well head injecting through this string with no
        /// gas lift valve in use and at least one injection. The null check on _wellHead precedes
        /// IsInjectionThroughWellString.
        /// </summary>
        public bool HidePressureAndFlowrate
        {
            get
            {
                return ((_wellHead == null || !_wellHead.IsAdvancedType()) && DataSource.UsePQCurve)
                       || (_wellHead != null && _wellHead.IsAdvancedType() &&
                           IsInjectionThroughWellString && !_wellHead.UseGasliftValve && _wellHead.GasliftInjections.Any());
            }
        }

        /// <summary>
        /// Uses the same conditions as the second hidden case of HidePressureAndFlowrate, but with
        /// the gas lift valve in use. It narrows FlowRateTypes to gas only.
        /// </summary>
        public bool FixedFlowrate
        {
            get
            {
                return _wellHead != null && _wellHead.IsAdvancedType() &&
                       IsInjectionThroughWellString && _wellHead.UseGasliftValve && _wellHead.GasliftInjections.Any();
            }
        }


        /// <summary>
        /// Builds a new collection on every read. RefreshFieldsVisibility raises this name so the
        /// combo box rebinds to the current choice set.
        /// </summary>
        public ObservableCollection<FlowRateType> FlowRateTypes
        {
            get
            {
                return FixedFlowrate ? new ObservableCollection<FlowRateType> { Velroren.Production.Engineering.Model.StandardDomain.FlowRateType.GasFlowRate } : new ObservableCollection<FlowRateType>
                {
                    FlowRateType.LiquidFlowRate, FlowRateType.GasFlowRate, FlowRateType.MassFlowRate
                };
            }
        }


        /// <summary>
        /// Checks run in order. With no data source there is no error. A networked source with NaN
        /// temperature reports it as required. Then the base error is used, and only if that is
        /// blank, the message cached from the validation service.
        /// </summary>
        protected override string GetPropertyError(string propertyName)
        {
            if (DataSource == null)
            {
                return string.Empty;
            }

            // temperature is never a model error we don't validate this - validation is shown on source level 
            if (DataSource.Network != null && propertyName.Equals(nameof(DataSource.Temperature)) && double.IsNaN(DataSource.Temperature))
            {
                return CoreResourceStrings.Validation_MustBeSpecified;
            }

            string result = base.GetPropertyError(propertyName);
            return string.IsNullOrWhiteSpace(result) ? ValidationPropertyError(propertyName) : result;
        }

        /// <summary>
        /// Called after well head, gas lift injection and equipment list changes, and by Refresh.
        /// </summary>
        private void RefreshFieldsVisibility()
        {
            OnPropertyChanged("HidePressureAndFlowrate"); // for being hidden
            OnPropertyChanged("FixedFlowrate"); // for readonly flowrate
            OnPropertyChanged("SelectedFlowrate"); // for showing flowrate text 
            OnPropertyChanged("FlowRateTypes"); // for combo box items source
        }

        /// <summary>
        /// On Add, subscribes each new GasLiftInjection and refreshes the flow-rate fields, but
        /// only if at least one added item is an injection. On Remove, unregisters the
        /// subscriptions whose publisher is a removed injection. Other actions such as Reset,
        /// Replace or Move are ignored.
        /// </summary>
        private void WellHeadGasLiftInjectionCollection_ModelCollectionChanged(object obj, NotifyCollectionChangedEventArgs e)
        {
            if (e.Action == NotifyCollectionChangedAction.Add && e.NewItems != null && e.NewItems.OfType<GasLiftInjection>().Any())
            {
                foreach (var model in e.NewItems.OfType<GasLiftInjection>())
                {
                    this._gasLiftInjectionSubscriptions.Add(RegisterSubscription(new DomainObjectChangedSubscription(model, (s, args) => { RefreshFieldsVisibility(); })));
                }

                RefreshFieldsVisibility();
            }

            if (e.Action == NotifyCollectionChangedAction.Remove)
            {
                foreach (var model in e.OldItems.OfType<GasLiftInjection>())
                {
                    // ToList takes a snapshot of the matches before any are unregistered.
                    foreach (var subscription in _gasLiftInjectionSubscriptions.Where(x => ((GasLiftInjection)x.Publisher) == model).ToList())
                    {
                        UnregisterSubscription(subscription);
                    }
                }
            }
        }

        /// <summary>
        /// Raising every Source property name makes bindings call GetPropertyError again and pick
        /// up the new cache.
        /// </summary>
        private void TriggerValidationErrors()
        {
            foreach (string name in _domainObjectProperties.Keys)
            {
                OnPropertyChanged(name);
            }
        }

        /// <summary>
        /// Returns the cached validation message, or an empty string when the property has none.
        /// </summary>
        private string ValidationPropertyError(string propertyName)
        {
            if (!_propertyErrors.ContainsKey(propertyName))
            {
                return string.Empty;
            }

            return _propertyErrors[propertyName];
        }

        /// <summary>
        /// Always refreshes the flow-rate fields. Equipment subscriptions are rebuilt only when
        /// TubingConfig or IsInjectionThroughOuterTubing is among the changed names.
        /// </summary>
        private void WellHead_Changed(Object sender, DomainObjectChangeEventArgs e)
        {
            RefreshFieldsVisibility();
            if (e.PropertyNames.Contains(nameof(_wellHead.TubingConfig)) || e.PropertyNames.Contains(nameof(_wellHead.IsInjectionThroughOuterTubing)))
            {
                SubscribeEquipmentCollection();
            }
        }

        /// <summary>
        /// Drops existing subscriptions first so none are doubled. It then watches the
        /// DownholeEquipment of every non-casing string of the well head's DefaultBorehole.
        /// </summary>
        private void SubscribeEquipmentCollection()
        {
            if (_wellHead == null)
            {
                return;
            }

            UnSubscribeEquipmentCollection();
            foreach (var ws in _wellHead.DefaultBorehole.WellStrings.Where(w => !w.IsCasingString))
            {
                this._equipmentCollectionSubscriptions.Add(RegisterSubscription(new CollectionChangedSubscription(ws.DownholeEquipment, WellHeadGasLiftInjectionCollection_ModelCollectionChanged)));
            }
        }

        private void UnSubscribeEquipmentCollection()
        {
            foreach (var subs in _equipmentCollectionSubscriptions)
            {
                UnregisterSubscription(subs);
            }
            // Clearing after unregistering keeps the list limited to live subscriptions.
            _equipmentCollectionSubscriptions.Clear();
        }

        private void UnSubscribeGasLiftInjectionSubscriptionsCollection()
        {
            foreach (var subs in _gasLiftInjectionSubscriptions)
            {
                UnregisterSubscription(subs);
            }
            _gasLiftInjectionSubscriptions.Clear();
        }
        /// <summary>
        /// Replaces all injection subscriptions with one per entry in AllGasliftInjections. Any
        /// change to one of them refreshes the flow-rate fields.
        /// </summary>
        private void SubscribeGasLiftInjectionSubscriptionsCollection()
        {
            if (_wellHead == null)
            {
                return;
            }
            UnSubscribeGasLiftInjectionSubscriptionsCollection();
            foreach (var model in _wellHead.AllGasliftInjections)
            {
                this._gasLiftInjectionSubscriptions.Add(RegisterSubscription(new DomainObjectChangedSubscription(model, (s, args) => { RefreshFieldsVisibility(); })));
            }
        }

        // Raised by validation service when validation is completed
        // Required due to ValidationCompletedEvent (not a DomainObjectChangedEvent) 
        protected virtual void ValidationService_ValidationCompleted(object sender, ValidateArgs e)
        {
            _propertyErrors.Clear();
            Errors.Clear();

            if (e.Issues == null)
            {
                return;
            }

            var issuesForThis = e.Issues.Where(x => x.PropertyOwner == DataSource);

            foreach (var item in issuesForThis)
            {
                var key = item.Property;
                _propertyErrors[key] = item.Message;
            }

            this.BeginInvoke(TriggerValidationErrors, System.Windows.Threading.DispatcherPriority.Background);
        }

        private void DataSource_Changed(object sender, DomainObjectChangeEventArgs e)
        {
            // Dirty fix to avoid calling OnPropertyChanged() recursively
            using (_dataChangedSubscription.Suspend())
            {
                foreach (string prop in e.PropertyNames)
                {
                    switch (prop)
                    {
                        // A rate type change also re-raises the three flow-rate values, since
                        // which one is shown depends on the type.
                        case nameof(Source.SelectedRateType):
                            OnPropertyChanged(nameof(Source.SelectedRateType));
                            OnPropertyChanged(nameof(SelectedFlowrate));
                            OnPropertyChanged(nameof(Source.LiquidFlowRate));
                            OnPropertyChanged(nameof(Source.MassFlowRate));
                            OnPropertyChanged(nameof(Source.GasFlowRate));
                            break;
                        // Raises only HidePressureAndFlowrate, not UsePQCurve itself.
                        case nameof(Source.UsePQCurve):
                            OnPropertyChanged(nameof(HidePressureAndFlowrate));
                            break;
                        default:
                            OnPropertyChanged(prop);
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Rebuilds injection subscriptions and refreshes the flow-rate fields. The rebuild returns
        /// early when there is no well head, and does not check IsInjectionThroughWellString.
        /// </summary>
        public void Refresh()
        {
            SubscribeGasLiftInjectionSubscriptionsCollection();
            RefreshFieldsVisibility();
        }
    }
}
