/*
 * Holds a MAOPValue together with a yield strength, two factors and a CalculateRatio flag, all
 * settable independently.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain
{
    public interface IMAOPModel
    {
        bool CalculateRatio { get; set; }

        double ConstructionDesignTypeFactor { get; set; }

        double LongitudinalJointFactor { get; set; }

        double MAOPValue { get; set; }

        double MinimumPipeYieldStrength { get; set; }
    }
}
