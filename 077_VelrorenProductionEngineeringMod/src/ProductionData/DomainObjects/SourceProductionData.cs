/*
 * Builds production-data property requests for every source in the workspace's default network
 * and, once responses are applied, reconciles pressure against flowrate on each source.
 * GetProperties lazily yields requests for temperature, phase ratios, API, rate and pressure, and
 * records each source in a private map. The rate and pressure callbacks write the response onto
 * the source and note in that map whether the value was set. FinalizeUpdate then reads those flags
 * to clear the value that conflicts, so GetProperties must be enumerated and its callbacks run
 * before FinalizeUpdate.
 */
using Velroren.Production.Engineering.Model.Cloud.ProductionData;
using Velroren.Production.Engineering.Model.Infrastructure.Transaction;
using Velroren.Production.Engineering.Model.StandardDomain.Properties;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Velroren.Production.Engineering.Model.StandardDomain.Ext.Delfi.ProductionData.DomainObjects
{
	public class SourceProductionData : ProductionDataPhaseRatioSource
	{
		public const string SourceTypeName = "source";
		public const string Temperature = "Temperature";
		public const string LiquidRate = "LiquidFlowrate";
		public const string GasRate = "GasFlowrate";
		public const string MassRate = "MassFlowrate";
		public const string Pressure = "Pressure";
		public const string Api = "API";
		public override string TypeName { get { return SourceTypeName; } }

		/// <summary>
		/// Per-source flags for the current update; rebuilt on each enumeration of GetProperties
		/// and read by FinalizeUpdate.
		/// </summary>
		private Dictionary<Source, SourceParameters> _sourceParametersMap = new Dictionary<Source, SourceParameters>();

		public SourceProductionData(ProductionDataCoordinator idProvider) : base(idProvider)
		{
			// Water-cut responses are routed through ConvertWatercutValue before being stored.
			AddConversionAction(WaterCut, ConvertWatercutValue);

            // Keys are domain property names. The rate keys spell "FlowRate", while the request
            // constants such as LiquidRate spell "Flowrate".
            _measurementsMap[Pressure] = Pressure;
            _measurementsMap["Temperature"] = Temperature;
            _measurementsMap["LiquidFlowRate"] = "Liquid_Flowrate";
            _measurementsMap["MassFlowRate"] = "Mass_Flowrate";
            _measurementsMap["GasFlowRate"] = "Gas_Flowrate";
            _measurementsMap[Api] = "API_Oil_Gravity";

            // The request builders index this map by the same domain keys, so each key they use
            // must be present here or the indexer throws.
            _propertyPathMap["LiquidFlowRate"] = CoreStrings.FlowRateType_LiquidFlowRate;
            _propertyPathMap["GasFlowRate"] = CoreStrings.FlowRateType_GasFlowRate;
            _propertyPathMap["MassFlowRate"] = CoreStrings.FlowRateType_MassFlowRate;
            _propertyPathMap["Temperature"] = CoreStrings.Temperature;
            _propertyPathMap["Pressure"] = CoreStrings.Pressure;
            _propertyPathMap["API"] = CoreStrings.APIandDODEnum_API;

        }

        /// <summary>
        /// If both pressure and a rate were set in this update, only the rate is kept. If only
        /// pressure was set, the selected rate is cleared. Sources with neither flag are left
        /// unchanged apart from the lock.
        /// </summary>
        public override void FinalizeUpdate(INuTransaction t)
        {
            foreach (var k in _sourceParametersMap)
            {
                var item = k.Key;
                // Every source from the last enumeration is locked, including sources that
                // received no response.
                LockItem(t, item);
                if (k.Value.PressureOrFlowrateAssigned)
                {
                    // If both pressure and rate responses were applied, this branch runs and
                    // pressure is cleared.
                    if (k.Value.FlowrateAssigned)
                    {
                        var currentPressure = item.Pressure;
                        item.Pressure = double.NaN;
                        // The deletion message reports the value held before it was set to NaN.
                        GenerateDeletedMessage(item, Pressure, item.Name, currentPressure);
                    }
                    else
                    {
                        if (k.Value.PressureAssigned)
                        {
                            // Only the rate matching SelectedRateType is cleared, and only when it
                            // holds a number, so an already empty rate produces no message.
                            switch (item.SelectedRateType)
                            {
                                case FlowRateType.LiquidFlowRate:
                                    if (DataHelper.IsNotNaN(item.LiquidFlowRate))
                                    {
                                        var currentRate = item.LiquidFlowRate;
										item.LiquidFlowRate = double.NaN;
										GenerateDeletedMessage(item, "LiquidFlowRate", item.Name, currentRate);
                                    }
                                    break;
                                case FlowRateType.GasFlowRate:
                                    if (DataHelper.IsNotNaN(item.GasFlowRate))
                                    {
                                        var currentRate = item.GasFlowRate;
										item.GasFlowRate = double.NaN;
										GenerateDeletedMessage(item, "GasFlowRate", item.Name, currentRate);
                                    }
                                    break;
                                case FlowRateType.MassFlowRate:
                                    if (DataHelper.IsNotNaN(item.MassFlowRate))
                                    {
                                        var currentRate = item.MassFlowRate;
										item.MassFlowRate = double.NaN;
										GenerateDeletedMessage(item, "MassFlowRate", item.Name, currentRate);
                                    }
                                    break;
                            }
                        }
                    }
                }
            }
            // The base finalization runs after every source has been reconciled.
            base.FinalizeUpdate(t);
        }



        private ProductionDataPropertyRequest GetPressureRequest(Source item)
        {
            // A source driven by a PQ curve gets no pressure request.
            if (item.UsePQCurve)
                return null;

            var req = new ProductionDataPropertyRequest((o, t) =>
            {
                // The indexer throws if the map has no entry for this source. The callback
                // therefore relies on GetProperties having added the entry and not cleared the map
                // since.
                _sourceParametersMap[item].Response = o;
                _sourceParametersMap[item].PressureAssigned = SetDoubleValue(t, item, Pressure, item.Name, o);
            })
            { Id = item.Id, Equipment = item.Name, Type = TypeName, Property = Pressure, DisplayName = _propertyPathMap[Pressure] };

            return req;
        }

        private ProductionDataPropertyRequest GetApiRequest(Source item)
        {
            // API is requested only for a source on a black-oil network that has an associated
            // black-oil fluid. Otherwise null is returned and GetProperties skips the request.
            if (item.Network == null)
                return null;

            if (item.Network.Model.FluidType != FluidMode.fluidBlackOil)
                return null;

            if (item.AssociatedBlackOilFluid == null)
                return null;

            var req = new ProductionDataPropertyRequest((o, t) =>
            {
                // The value is written to the fluid, not the source, so the fluid is the object
                // that is locked.
                LockItem(t, item.AssociatedBlackOilFluid);
                SetApiValue(t, item.AssociatedBlackOilFluid, item.Name, o);
            })
            { Id = item.Id, Equipment = item.Name, Type = TypeName, Property = Api, DisplayName = _propertyPathMap[Api] };

            return req;
        }

        private ProductionDataPropertyRequest GetRateRequest(Source item)
        {
            if (item.UsePQCurve)
                return null;
            string propertyName;
            string rateProp;
            // propertyName is the domain key used for SetDoubleValue and the display-name lookup,
            // and rateProp is sent as the request's Property. Any other rate type yields no
            // request.
            switch (item.SelectedRateType)
            {
                case FlowRateType.LiquidFlowRate:
                    propertyName = "LiquidFlowRate";
                    rateProp = LiquidRate;
                    break;
                case FlowRateType.GasFlowRate:
                    propertyName = "GasFlowRate";
                    rateProp = GasRate;
                    break;
                case FlowRateType.MassFlowRate:
                    propertyName = "MassFlowRate";
                    rateProp = MassRate;
                    break;
                default:
                    return null;
            }
            var req = new ProductionDataPropertyRequest((o, t) =>
            {
                _sourceParametersMap[item].Response = o;
                _sourceParametersMap[item].FlowrateAssigned = SetDoubleValue(t, item, propertyName, item.Name, o);
            })
            { Id = item.Id, Equipment = item.Name, Type = TypeName, Property = rateProp, DisplayName = _propertyPathMap[propertyName] };

            return req;
        }

        /// <summary>
        /// Stores the response and whether SetDoubleValue reported success for pressure and for
        /// rate.
        /// </summary>
        private class SourceParameters
        {
            public bool PressureAssigned { get; set; }
            public bool FlowrateAssigned { get; set; }
            public bool PressureOrFlowrateAssigned { get { return PressureAssigned || FlowrateAssigned; } }
			public ProductionDataPropertyResponse Response { get; set; }
        }

        public override IEnumerable<ProductionDataPropertyRequest> GetProperties()
        {
            // Only equipment of the default network is considered, and sources whose Network is
            // null are skipped.
            Network activeNetwork = WorkspaceDataRoot.Current.Model.DefaultNetwork;
            var sources = activeNetwork.Equipment.OfType<Source>().Where(s => s.Network != null);
            // Because this is an iterator, the clear happens when enumeration starts, not when the
            // method is called.
            _sourceParametersMap.Clear();
            foreach (var item in sources)
            {
                // The entry is created before any request for this source is yielded, so its
                // callbacks can find it.
                _sourceParametersMap[item] = new SourceParameters();

                var tempReq = new ProductionDataPropertyRequest((o, t) => SetDoubleValue(t, item, Temperature, item.Name, o))
                { Id = item.Id, Equipment = item.Name, Type = TypeName, Property = Temperature, DisplayName = _propertyPathMap[Temperature] };
                yield return tempReq;

                foreach (var r in AddPhaseRatios(item, item.Id, item.Name))
                    yield return r;
                var apiReq = GetApiRequest(item);
                if (apiReq != null)
                    yield return apiReq;

                var rateReq = GetRateRequest(item);
                if (rateReq != null)
                    yield return rateReq;

                var pReq = GetPressureRequest(item);
                if (pReq != null)
                    yield return pReq;
            }

        }

        private void SetApiValue(INuTransaction t, BlackOilFluid item, string name, ProductionDataPropertyResponse response)
        {
            // Dead-oil density is switched off while API is set and is then restored, so the flag
            // ends up as it was before the call.
            var useDeadOilDensity = item.UseDeadOilDensity;
            if (useDeadOilDensity)
                item.UseDeadOilDensity = false;

            SetDoubleValue(t, item, Api, name, response);

            if (useDeadOilDensity)
                item.UseDeadOilDensity = true;
        }
    }
}
