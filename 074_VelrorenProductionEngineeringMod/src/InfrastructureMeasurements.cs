namespace Velroren.Production.Engineering.Model.Infrastructure
{
    /// <summary>
    /// Provides some constant values that represent measurement names
    /// </summary>
    public static class InfrastructureMeasurements
    {
        /// <summary>
        /// const string for dimensionless measurements
        /// </summary>
        public const string Dimensionless = "Dimensionless";
    }
}
