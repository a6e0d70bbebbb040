namespace Velroren.Production.Engineering.Simulation.ModelCalibration.WellCalibration
{
    /// <summary>
    /// This interface is defined for converting Domain Object data into special double SI value
    /// which include:
    /// 1. Perforation.CompletionAPIGravity to Perforation.CompletionSpecificGravity
    /// 2. Perforation.CompletionGORatio to Perforation.CompletionGLRatio
    /// </summary>
    public interface IValueConverter
    {
        /// <summary>
        /// Special interface to convert Domain Object data into SI value
        /// </summary>
        /// <param name="displayValue">The display value in client</param>
        /// <returns>Converted SI value</returns>
        object ToSi(object displayValue);

        /// <summary>
        ///  Special interface to convert Domain Object data into display value 
        /// </summary>
        /// <param name="domainObjectValue">Special domain object data</param>
        /// <returns>Converted display value</returns>
        object ToDisplay(object domainObjectValue);
    }
}
