using System;
using System.Collections.Generic;
using System.Linq;
using Velroren.Production.Engineering.Common;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.UI;
using Velroren.Production.Engineering.UI.Infrastructure;

namespace Velroren.Production.Engineering.Simulation.Controls
{
    /// <summary>
    /// Handles nonverifiable BoundaryPair ViewModel properties for Rate Viewmodel.
    /// </summary>
    public class RateRatioViewModel : DomainObjectPropertyBagViewModel<BoundaryPair>
    {
        /// <summary>
        /// Each map holds one property view model per option; the public getters pick the entry
        /// that matches the option currently chosen on the boundary pair.
        /// </summary>
        private readonly Dictionary<FlowRateType, PropertyViewModel> _flowrateTypesViewModels = new Dictionary<FlowRateType, PropertyViewModel>();
        private readonly Dictionary<GasOilRatioType, PropertyViewModel> _gasOilRatioTypesViewModels = new Dictionary<GasOilRatioType, PropertyViewModel>();
        private readonly Dictionary<GasWaterRatioType, PropertyViewModel> _gasWaterRatioTypesViewModels = new Dictionary<GasWaterRatioType, PropertyViewModel>();
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="domainObject">Boundary Pair for which view model will be created.</param>
        public RateRatioViewModel(BoundaryPair domainObject) : base(domainObject){}

        /// <summary>
        /// This yields the property names of every view model in all three maps, not only the
        /// active ones.
        /// </summary>
        protected IEnumerable<string> PropertyNames => _gasWaterRatioTypesViewModels.Values.Select(v => v.PropertyName)
            .Concat(_flowrateTypesViewModels.Values.Select(v => v.PropertyName))
            .Concat(_gasOilRatioTypesViewModels.Values.Select(v => v.PropertyName));

        /// <summary>
        /// Gets the view model for the current flowrate.
        /// </summary>
        public PropertyViewModel FlowRate => _flowrateTypesViewModels[DataSource.FlowRateType];

        /// <summary>
        /// Gets the view model for the current gas ratio.
        /// </summary>
        public PropertyViewModel GasRatio => _gasOilRatioTypesViewModels[DataSource.UseGasRatio];

        /// <summary>
        /// Gets the view model for the current water ratio.
        /// </summary>
        public PropertyViewModel WaterRatio => _gasWaterRatioTypesViewModels[DataSource.UseWaterRatio];

        /// <summary>
        /// Fills the three maps: for each rate and ratio option, the factory's view model of the
        /// pair's property that holds that option's value.
        /// </summary>
        protected void PopulateCompositeViewModels(IPropertyViewModelFactory propertyViewModelFactory)
        {
            PropertyViewModel Create(string propertyName) => RegisterContent(propertyViewModelFactory.Create(DataSource, GetPropertyError, true, propertyName));
            _flowrateTypesViewModels[FlowRateType.LiquidFlowRate] = Create(nameof(BoundaryPair.LiquidFlowRate));
            _flowrateTypesViewModels[FlowRateType.GasFlowRate] = Create(nameof(BoundaryPair.GasFlowRate));
            _flowrateTypesViewModels[FlowRateType.MassFlowRate] = Create(nameof(BoundaryPair.MassFlowRate));
            foreach (GasOilRatioType type in Enum.GetValues(typeof(GasOilRatioType)))
                _gasOilRatioTypesViewModels[type] = Create(type.ToString());
            foreach (GasWaterRatioType type in Enum.GetValues(typeof(GasWaterRatioType)))
                _gasWaterRatioTypesViewModels[type] = Create(type.ToString());
        }
    }
}
