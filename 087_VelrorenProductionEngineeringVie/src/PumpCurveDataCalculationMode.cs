/*
 * Three modes, None, CalculatePower and CalculateEfficiency, numbered from zero.
 */
namespace Velroren.Production.Engineering.Views
{
    public enum PumpCurveDataCalculationMode
    {
        None,
        CalculatePower,
        CalculateEfficiency
    }
}
