/*
 * Names the formulas UnitOfMeasure uses between internal and display values.
 */
namespace NORVOTOR.Data.Display
{
    public enum ConversionType
    {
        None,
        Normal,
        Temperature,
        GaugePressure,
        API,
        User,
        SG,
        StdGasFlow,
        InverseStdGasVol,
        SUS
    }
}
