namespace Velroren.Production.Engineering.CommonInterfaces
{
    /// <summary>
    /// Shows a value of a measurement in the current display units: the value's text and its unit's
    /// symbol. Callers ask the service directory for it and do without when none is registered.
    /// </summary>
    public interface IMeasurementValueConverterService
    {
        /// <summary>The text of an SI value of the measurement in the display unit, and that unit's symbol.</summary>
        (string valueStr, string measurementUnitStr) ConvertToString(double value, string measurement);
    }
}
