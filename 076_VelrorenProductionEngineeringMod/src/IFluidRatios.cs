/*
 * Gas and water ratio settings: GasOilRatioType and GasWaterRatioType selectors, a watercut, and
 * GLR, GOR, LGR, OGR, GWR and WGR values, all stored independently.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain
{
    public interface IFluidRatios
    {
        GasWaterRatioType UseWaterRatio { get; set; }

        double WaterCut { get; set; }

        double GWR { get; set; }

        double WGR { get; set; }

        GasOilRatioType UseGasRatio { get; set; }

        double GLR { get; set; }

        double GOR { get; set; }

        double LGR { get; set; }

        double OGR { get; set; }
    }
}
