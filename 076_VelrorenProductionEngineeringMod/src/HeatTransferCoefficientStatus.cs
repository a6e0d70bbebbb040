// Written for the build: the borehole's heat transfer coefficient status as its readers name it.
// Borehole.HeatTransferCoefficientStatus is a CalculateSpecifyTypes; the coefficient is managed by
// the model (from the borehole, cement and annulus) when it is calculated rather than specified.
namespace Velroren.Production.Engineering.Model.StandardDomain
{
    public static class HeatTransferCoefficientStatus
    {
        public const CalculateSpecifyTypes Managed = CalculateSpecifyTypes.Calculate;

        public const CalculateSpecifyTypes ActivePipeDeckCoefficient = CalculateSpecifyTypes.Calculate;
    }
}
