/*
 * Presents the optimization control settings of a well optimizer operation as a property-bag view
 * model. Changes on the domain object raise change notifications for the two derived properties
 * that depend on them: the rate measurement and the global power flag. When validation completes,
 * messages for issues owned by this data source are stored per property name. Change notifications
 * for a fixed set of property names are then queued on the dispatcher, so bindings query
 * GetPropertyError again. Static maps link each selector value to the property it drives.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Threading;
using Velroren.Production.Engineering.Common;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.Model.StandardDomain.Properties;
using Velroren.Production.Engineering.UI.Converters;

namespace Velroren.Production.Engineering.Simulation.WellOptimizer
{
    public class OptimizationControlViewModel : DomainObjectPropertyBagViewModel<WellOptimizerOperation>
    {
        /// <summary>
        /// Only these names are re-notified after validation, so a property missing here will not
        /// show a new error until something else raises its change notification.
        /// </summary>
        private static readonly HashSet<string> _viewModelProperties = new HashSet<string>
        {
            "InjectionGasRate",
            "Power",
            "LiquidRate",
            "MaximumTotalGasRate",
            "MinimumTotalGasRate",
            "MaximumProducedGasRate",
            "MaximumWaterRate",
            "MaximumLiquidRate",
            "MaximumOilRate",
            "MaximumTotalGOR",
            "MaximumCO2",
            "MaximumH2S"
        };

        public OptimizationControlViewModel(WellOptimizerOperation domainObject) : base(domainObject)
        {
            // Routes changes on DataSource to OptimizerChanged, so derived properties refresh
            // without polling.
            RegisterSubscription(new Model.Infrastructure.Subscription.DomainObjectChangedSubscription(DataSource, OptimizerChanged));
            // Routes validation results to ValidationCompleted, which fills _propertyErrors.
            RegisterSubscription(new ValidationCompletedSubscription(validationService, ValidationCompleted));
        }

        private void OptimizerChanged(object sender, DomainObjectChangeEventArgs e)
        {
            // RateType decides LiquidRateMeasurement. For example, switching to FixedGasrate
            // changes the unit from Liquid_Flowrate to Gas_Flowrate.
            if (e.PropertyNames.Contains(nameof(WellOptimizerOperation.RateType)))
            {
                OnPropertyChanged(nameof(LiquidRateMeasurement));
            }

            // GlobalPowerEnabled is derived from both flags, so a change to either one must
            // re-notify it.
            if (e.PropertyNames.Contains(nameof(WellOptimizerOperation.ESPFrequency)) || e.PropertyNames.Contains(nameof(WellOptimizerOperation.PCPSpeed)))
            {
                OnPropertyChanged(nameof(GlobalPowerEnabled));
            }
        }

        /// <summary>
        /// Maps a property name to its current validation message. It is rebuilt from scratch on
        /// every completed validation.
        /// </summary>
        internal readonly Dictionary<string, string> _propertyErrors = new Dictionary<string, string>();

        private void ValidationCompleted(object sender, ValidateArgs e)
        {
            // Both stores are cleared before the null check, so messages from an earlier
            // validation never outlive a run that returns no issues.
            _propertyErrors.Clear();
            Errors.Clear();

            if (e.Issues == null)
            {
                return;
            }

            // To avoid unknown properties because the domain object can be different between the main node and sub-nodes.
            var issues = e.Issues.Where(x => x.PropertyOwner == DataSource);
            foreach (var issue in issues)
            {
                string property = issue.Property;
                // Assigning through the indexer means a second issue on the same property
                // overwrites the first message instead of throwing on a duplicate key.
                _propertyErrors[property] = issue.Message;
            }

            // The notifications are queued at Background priority instead of being raised inline,
            // so they run after the current dispatcher work.
            BeginInvoke(TriggerValidationErrors, DispatcherPriority.Background);
        }

        protected void TriggerValidationErrors()
        {
            foreach (var property in _viewModelProperties)
            {
                OnPropertyChanged(property);
            }
        }

        protected override string GetPropertyError(string propertyName)
        {
            // Returns an empty string when no issue is recorded for the property.
            return _propertyErrors.ContainsKey(propertyName) ? _propertyErrors[propertyName] : string.Empty;
        }

        public override string Title => CoreStrings.WellOptimizerOptimizationControl;

        /// <summary>
        /// The field is static, so the map is built on the first get and then shared by every
        /// instance. Both injection selector values map to the same InjectionGasRate property.
        /// </summary>
        private static Dictionary<object, string> _propNamesGasInjectionMapCollection = null;
        public Dictionary<object, string> PropNamesGasInjectionMapCollection
        {
            get
            {
                if (_propNamesGasInjectionMapCollection != null) return _propNamesGasInjectionMapCollection;

                _propNamesGasInjectionMapCollection = new Dictionary<object, string>();
                _propNamesGasInjectionMapCollection.Add(OptimizerInjectionGasrateTypes.FixedInjectionGasrate, nameof(WellOptimizerOperation.InjectionGasRate));
                _propNamesGasInjectionMapCollection.Add(OptimizerInjectionGasrateTypes.MaximumInjectionGasrate, nameof(WellOptimizerOperation.InjectionGasRate));
                return _propNamesGasInjectionMapCollection;
            }
        }

        private static Dictionary<object, string> _propNamesRateMapCollection = null;
        public Dictionary<object, string> PropNamesRateMapCollection
        {
            get
            {
                if (_propNamesRateMapCollection != null) return _propNamesRateMapCollection;

                _propNamesRateMapCollection = new Dictionary<object, string>();
                // All three rate types edit the single LiquidRate property. Only its unit changes,
                // through LiquidRateMeasurement.
                _propNamesRateMapCollection.Add(OptimizerRateTypes.FixedLiquidrate, nameof(WellOptimizerOperation.LiquidRate));
                _propNamesRateMapCollection.Add(OptimizerRateTypes.FixedOilrate, nameof(WellOptimizerOperation.LiquidRate));
                _propNamesRateMapCollection.Add(OptimizerRateTypes.FixedGasrate, nameof(WellOptimizerOperation.LiquidRate));
                return _propNamesRateMapCollection;
            }
        }

        private static Dictionary<object, string> _propNamesPowerMapCollection = null;
        public Dictionary<object, string> PropNamesPowerMapCollection
        {
            get
            {
                if (_propNamesPowerMapCollection != null) return _propNamesPowerMapCollection;

                _propNamesPowerMapCollection = new Dictionary<object, string>();
                // Both power selector values map to the single Power property.
                _propNamesPowerMapCollection.Add(OptimizerPowerTypes.Unlimited, nameof(WellOptimizerOperation.Power));
                _propNamesPowerMapCollection.Add(OptimizerPowerTypes.FixedPower, nameof(WellOptimizerOperation.Power));
                return _propNamesPowerMapCollection;
            }
        }

        /// <summary>
        /// These are measurement names given as strings. They are fixed here, unlike
        /// LiquidRateMeasurement, which follows RateType.
        /// </summary>
        public string InjectionGasMeasurement => "Gas_Flowrate";
        public string PowerMeasurement => "Power";

        public string LiquidRateMeasurement => DataSource.RateType == OptimizerRateTypes.FixedGasrate ? "Gas_Flowrate" : "Liquid_Flowrate";

        /// <summary>
        /// True when either ESPFrequency or PCPSpeed is set.
        /// </summary>
        public bool GlobalPowerEnabled => DataSource.ESPFrequency || DataSource.PCPSpeed;

        public IEnumerable<EnumResource> SupportedObjectiveFunctions
        {
            get
            {
                var items = new EnumResource[]
                {
                    new EnumResource(OptimizerObjectiveFunction.GLR),
                    new EnumResource(OptimizerObjectiveFunction.GOR),
                    new EnumResource(OptimizerObjectiveFunction.ISPF),
                    new EnumResource(OptimizerObjectiveFunction.ProducingCasingHead),
                    new EnumResource(OptimizerObjectiveFunction.CasingHeadSplit),
                    new EnumResource(OptimizerObjectiveFunction.CasingHeadGasSplit),
                    new EnumResource(OptimizerObjectiveFunction.Power),
                    new EnumResource(OptimizerObjectiveFunction.GasLift)
                };

                // A new array is built and sorted by DisplayValue on each get, so the list order
                // follows the display text rather than the declaration order.
                return items.OrderBy(r => r.DisplayValue);
            }
        }
    }
}
