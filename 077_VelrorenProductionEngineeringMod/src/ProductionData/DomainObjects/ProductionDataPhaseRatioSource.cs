using System.Collections.Generic;
using Velroren.Production.Engineering.Model.Cloud.ProductionData;
using Velroren.Production.Engineering.Model.StandardDomain.Properties;

namespace Velroren.Production.Engineering.Model.StandardDomain.Ext.Delfi.ProductionData.DomainObjects
{
    /// <summary>
    /// Written for the build: the base of the generators whose items carry phase ratios (sources and
    /// completions). Each item gets a water cut request (a value in percent is read as a fraction)
    /// and a gas/oil ratio request, written to the item's own ratios.
    /// </summary>
    public abstract class ProductionDataPhaseRatioSource : BasePropertyGenerator
    {
        public const string WaterCut = "WaterCut";
        public const string Gor = "GOR";

        protected ProductionDataPhaseRatioSource(ProductionDataCoordinator coordinator) : base(coordinator)
        {
            AddConversionAction(WaterCut, ConvertWatercutValue);
            _measurementsMap[WaterCut] = "Water_Cut";
            _propertyPathMap[WaterCut] = CoreStrings.WaterCut;
            _propertyPathMap[Gor] = CoreStrings.GOR;
        }

        /// <summary>The item kind the requests name (source, completion, ...).</summary>
        public abstract string TypeName { get; }

        protected IEnumerable<ProductionDataPropertyRequest> AddPhaseRatios(ModelItem item, int id, string name)
        {
            foreach (var ratio in new[] { WaterCut, Gor })
            {
                yield return new ProductionDataPropertyRequest((o, t) => SetDoubleValue(t, item, ratio, name, o))
                { Id = id, Equipment = name, Type = TypeName, Property = ratio, DisplayName = _propertyPathMap[ratio] };
            }
        }
    }
}
