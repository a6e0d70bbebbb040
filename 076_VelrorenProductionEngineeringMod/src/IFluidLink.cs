/*
 * Connects fluids to a completion: three associated fluids by kind, a completion model and inflow
 * models, a gravel pack, reservoir pressure and temperature, test and coning point collections,
 * and gas and water ratio settings. The ratio members repeat those on IFluidRatios, but this
 * interface does not extend it.
 */
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
    public interface IFluidLink
    {
        BlackOilFluid AssociatedBlackOilFluid { get; set; }

        CompositionalFluid AssociatedCompositionalFluid { get; set; }

        MFLFluid AssociatedMFLFluid { get; set; }

        CompletionTestType CompletionTestType { get; set; }

        CompletionModel CompModel { get; set; }

        double ConedGasSG { get; set; }

        IDomainObjectCollection<CompletionConingPoint> ConingData { get; }

        IDomainObjectCollection<Fluid> Fluids { get; }

        double GLR { get; set; }

        double GOR { get; set; }

        GravelPack Gravel { get; set; }

        double GWR { get; set; }

        IDomainObjectCollection<CompletionModel> InflowModels { get; }

        double LGR { get; set; }

        double OGR { get; set; }

        bool OverridesInitialized { get; set; }

        double ReservoirPressure { get; set; }

        double ReservoirTemperature { get; set; }

        IDomainObjectCollection<CompletionTestPoint> TestData { get; }

        /// <summary>
        /// UseTestData and UseConingData are flags beside the TestData and ConingData collections;
        /// setting them does not empty or fill those collections through this interface.
        /// </summary>
        bool UseConingData { get; set; }

        bool UseFluidOverrides { get; set; }

        GasOilRatioType UseGasRatio { get; set; }

        bool UseTestData { get; set; }

        GasWaterRatioType UseWaterRatio { get; set; }

        double WaterCut { get; set; }

        double WGR { get; set; }
    }
}
