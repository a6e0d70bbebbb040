namespace Velroren.Production.Engineering.Simulation.ModelCalibration.WellCalibration
{
    /// <summary>Converts a stored (SI) value into the value shown in the current display unit.</summary>
    public interface IDisplayValueConverter
    {
        object ToDisplay(object value);
    }
}
