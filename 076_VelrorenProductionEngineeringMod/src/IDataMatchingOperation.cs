/*
 * Declares data matching inputs: measured liquid rate and production pressure, weight factors for
 * pressure, temperature and liquid holdup, and five CalculationVariable entries for horizontal and
 * vertical friction and holdup and the U value.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain
{
    public interface IDataMatchingOperation
    {
        CalculationVariable HorizontalFrictionFactor { get; set; }
        CalculationVariable HorizontalHoldupFactor { get; set; }
        double LiquidHoldupWeightFactor { get; set; }
        double MeasuredLiquidFlowRate { get; set; }
        double MeasuredProductionPressure { get; set; }
        double PressureWeightFactor { get; set; }
        double TemperatureWeightFactor { get; set; }
        CalculationVariable UValue { get; set; }
        CalculationVariable VerticalFrictionFactor { get; set; }
        CalculationVariable VerticalHoldupFactor { get; set; }



    }
}
