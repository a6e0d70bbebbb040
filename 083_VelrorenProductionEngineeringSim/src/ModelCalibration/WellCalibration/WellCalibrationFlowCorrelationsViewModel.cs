/*
 * Binds a well calibration operation's flow correlation settings to a view. The constructor builds
 * the horizontal list from pressure entry points and the vertical list from temperature entry
 * points, taken from the built-in plugin service and the general plugin service. It then selects
 * the entries whose names match the source and correlation stored on the operation. Setting a
 * correlation or the swap angle writes back to the operation inside a data transaction. Both
 * correlations are validated against the model's fluid type, and a fluid type change clears and
 * then restores both selections so their errors are evaluated again.
 */
using Velroren.Production.Engineering.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Plugins;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Subscription;
using Velroren.Production.Engineering.Model.Infrastructure.Transaction;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.Model.StandardDomain.PublicInterfaces;
using Velroren.Production.Engineering.Model.StandardDomain.Validators;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows.Threading;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;

namespace Velroren.Production.Engineering.Simulation.ModelCalibration.WellCalibration
{
    public class WellCalibrationFlowCorrelationsViewModel : ViewModel
    {

        /// <summary>
        /// Selections backing the two correlation properties. Either can be null when no list entry
        /// matches the names stored on the operation.
        /// </summary>
        private WellCalibrationFlowCorrelationInfo _horizontalFlowCorrelation;
        private WellCalibrationFlowCorrelationInfo _verticalFlowCorrelation;
        private WellCalibrationOperation Operation { get; }

        /// <summary>
        /// Names of the properties whose validation issues this view model shows. GetRelevantIssues
        /// filters the incoming issues against this list.
        /// </summary>
        private readonly IReadOnlyList<string> viewModelProperties = new List<string>
        {
            nameof(SwapAngle),
            nameof(VerticalFlowCorrelation),
            nameof(HorizontalFlowCorrelation),
        };

        public WellCalibrationFlowCorrelationsViewModel(WellCalibrationOperation operation)
        {
            Operation = operation;
            var flowCorrelationPluginService = new IPluginService[]
            {
                ServiceDirectory.GetService<BuiltinPluginService>(),
                ServiceDirectory.GetService<IPluginService>()
            };
            // The lists must be built before the two lookups below, because GetSelectedCorrelation
            // searches them.
            HorizontalFlowCorrelations = GetModelCalibrationFlowCorrelations(flowCorrelationPluginService, FlowCorrelationEntryPointType.Pressure);
            VerticalFlowCorrelations = GetModelCalibrationFlowCorrelations(flowCorrelationPluginService, FlowCorrelationEntryPointType.Temperature);
            _horizontalFlowCorrelation = GetSelectedCorrelation(true);
            _verticalFlowCorrelation = GetSelectedCorrelation(false);

            // The subscription is made only when a model exists. GetPropertyError likewise returns
            // no error when there is no model.
            if (Operation.Model != null)
                RegisterSubscription(new DomainObjectChangedSubscription(Operation.Model, Model_PropertyChanged, false));
        }

        /// <summary>
        /// Finds the list entry matching the stored correlation. The stored CorrelationSource is
        /// compared with the plugin display name mapped through the display service, and the stored
        /// Correlation with the entry point's display name. Returns the first entry where both
        /// match, or null.
        /// </summary>
        private WellCalibrationFlowCorrelationInfo GetSelectedCorrelation(bool isHorizontal)
        {
            var service = ServiceDirectory.GetService<IFlowCorrelationsDisplayService>();
            var correlation = isHorizontal ? Operation.FlowCorrelation.HorizontalFlowCorrelation : Operation.FlowCorrelation.VerticalFlowCorrelation;
            string currentFluidEngineName = correlation.CorrelationSource;
            string currentCorrelationEngineName = correlation.Correlation;
            var collection = isHorizontal ? HorizontalFlowCorrelations : VerticalFlowCorrelations;
            foreach (var item in collection)
            {
                // This is the same mapping GetCorrelationSourceFromCorrelationInfo uses when
                // writing, so a source saved by a setter matches here again on the next load.
                string displayName = service.GetInternalDisplayName(item.FlowCorrelation.Plugin.DisplayName, isHorizontal);
                string correlationName = item.FlowCorrelation.DisplayName;
                if (currentFluidEngineName.Equals(displayName) && currentCorrelationEngineName.Equals(correlationName))
                    return item;
            }
            return null;
        }

        public ObservableCollection<WellCalibrationFlowCorrelationInfo> HorizontalFlowCorrelations { get; }
        public ObservableCollection<WellCalibrationFlowCorrelationInfo> VerticalFlowCorrelations { get; }

        public override string Title { get; }

        /// <summary>
        /// Wraps each entry point of the given type. Its Name is the display name looked up by the
        /// entry point's name in the provider's dictionary, and the result is sorted by that
        /// display name.
        /// </summary>
        public ObservableCollection<WellCalibrationFlowCorrelationInfo> GetModelCalibrationFlowCorrelations(IEnumerable<IPluginService> pluginServices, FlowCorrelationEntryPointType type)
        {
            var fluidProvider = new FlowCorrelationsProvider();
            var correlationNameDictionary = fluidProvider.GetEngineNameToDisplayNameDictionary(type);
            var infos = MultiPhaseFlowCorrelation.GetFlowCorrelationEntryPoints(pluginServices, type)
                .Select(flowCorrelation => new WellCalibrationFlowCorrelationInfo
                {
                    Name = correlationNameDictionary[flowCorrelation.Name],
                    Type = type,
                    FlowCorrelation = flowCorrelation
                }).OrderBy(flowCorrelation => flowCorrelation.Name);
            return new ObservableCollection<WellCalibrationFlowCorrelationInfo>(infos);
        }

        [UnitMeasurement("Plane_Angle")]
        [DefaultValue(0.785398163)]
        public double SwapAngle
        {
            get => Operation.FlowCorrelation.SwapAngle;
            set
            {
                // The angle is written inside a transaction on the flow correlation object, and
                // change notification follows the write.
                Operation.FlowCorrelation.InsideTransaction(t => Operation.FlowCorrelation.SwapAngle = value);
                OnPropertyChanged(nameof(SwapAngle));
            }
        }

        public WellCalibrationFlowCorrelationInfo HorizontalFlowCorrelation
        {
            get => _horizontalFlowCorrelation;
            set
            {
                // The field is updated first, so the getter returns the new selection.
                _horizontalFlowCorrelation = value;
                // The correlation object is locked, and its source and name are both written
                // before a single commit, so the two values change together.
                using var t = NuDataManager.NewTransaction();
                t.Lock(Operation.FlowCorrelation.HorizontalFlowCorrelation);
                Operation.FlowCorrelation.HorizontalFlowCorrelation.CorrelationSource = GetCorrelationSourceFromCorrelationInfo(value, true);
                Operation.FlowCorrelation.HorizontalFlowCorrelation.Correlation = value.FlowCorrelation.DisplayName;
                t.Commit();
                OnPropertyChanged(nameof(HorizontalFlowCorrelation));
            }
        }

        public WellCalibrationFlowCorrelationInfo VerticalFlowCorrelation
        {
            get => _verticalFlowCorrelation;
            set
            {
                _verticalFlowCorrelation = value;
                using var t = NuDataManager.NewTransaction();
                t.Lock(Operation.FlowCorrelation.VerticalFlowCorrelation);
                Operation.FlowCorrelation.VerticalFlowCorrelation.CorrelationSource = GetCorrelationSourceFromCorrelationInfo(value, false);
                Operation.FlowCorrelation.VerticalFlowCorrelation.Correlation = value.FlowCorrelation.DisplayName;
                t.Commit();
                OnPropertyChanged(nameof(VerticalFlowCorrelation));
            }
        }

        /// <summary>
        /// Implies sole usage of the validation issues
        /// provided by the <see cref="ValidateArgs"/>
        /// </summary>
        protected override bool SupportsValidationSystemErrors => true;

        protected override IEnumerable<string> ViewModelProperties => viewModelProperties;

        /// <summary>
        /// Keeps only issues owned by the operation's FlowCorrelation that name one of the
        /// properties in viewModelProperties.
        /// </summary>
        protected override IEnumerable<ValidationIssue> GetRelevantIssues(ValidateArgs e)
        {
            var relevantIssues = e.Issues
                .Where(x => x.PropertyOwner == Operation.FlowCorrelation && ViewModelProperties.Contains(x.Property))
                .ToList();
            return relevantIssues;
        }

        /// <summary>
        /// Without a model no error is reported. The two correlation properties get the CO2 fluid
        /// check against the model's fluid type, with a null result shown as no error. Any other
        /// property falls back to the propertyErrors lookup.
        /// </summary>
        protected override string GetPropertyError(string propertyName)
        {
            if (Operation.Model == null) 
                return string.Empty;

            switch (propertyName)
            {
                case nameof(VerticalFlowCorrelation):
                    return MultiPhaseFlowCorrelationValidator.GetCO2CorrelationFluidError(Operation.FlowCorrelation.VerticalFlowCorrelation.Correlation, Operation.Model.FluidType) ?? string.Empty;

                case nameof(HorizontalFlowCorrelation):
                    return MultiPhaseFlowCorrelationValidator.GetCO2CorrelationFluidError(Operation.FlowCorrelation.HorizontalFlowCorrelation.Correlation, Operation.Model.FluidType) ?? string.Empty;
            }

            return propertyErrors.TryGetValue(propertyName, out var error) ? error : string.Empty;
        }

        private void Model_PropertyChanged(object sender, DomainObjectChangeEventArgs e)
        {
            // Only fluid type changes matter here, since the correlation errors depend on the
            // fluid type.
            if (e.PropertyNames.Contains(nameof(Model.StandardDomain.Model.FluidType)))
            {
                ForceCorrelationValidationRefresh();
            }
        }

        private void ForceCorrelationValidationRefresh()
        {
            // Temporarily null + restore both properties so their errors are evaluated again.

            var savedVertical = _verticalFlowCorrelation;
            var savedHorizontal = _horizontalFlowCorrelation;

            _verticalFlowCorrelation = null;
            _horizontalFlowCorrelation = null;
            OnPropertyChanged(nameof(VerticalFlowCorrelation));
            OnPropertyChanged(nameof(HorizontalFlowCorrelation));

            // The restore runs later at ApplicationIdle priority, so the null notifications are
            // handled before the values come back. The fields are set directly, bypassing the
            // setters, so the operation's stored correlations are left untouched.
            BeginInvoke(() =>
            {
                _verticalFlowCorrelation = savedVertical;
                _horizontalFlowCorrelation = savedHorizontal;
                OnPropertyChanged(nameof(VerticalFlowCorrelation));
                OnPropertyChanged(nameof(HorizontalFlowCorrelation));
            }, DispatcherPriority.ApplicationIdle);
        }

        /// <summary>
        /// Maps the plugin's display name through the display service to the source name stored on
        /// the operation. GetSelectedCorrelation compares against the same mapping.
        /// </summary>
        private string GetCorrelationSourceFromCorrelationInfo(WellCalibrationFlowCorrelationInfo value, bool isHorizontal)
        {
            var service = ServiceDirectory.GetService<IFlowCorrelationsDisplayService>();
            return service.GetInternalDisplayName(value.FlowCorrelation.Plugin.DisplayName, isHorizontal);
        }
    }
}
