namespace Velroren.Production.Engineering.WebApiClient.Resources.Validation
{
    /// <summary>
    /// Unit system types.
    /// </summary>
    public enum UnitSystemTypes
    {
        /// <summary>
        /// Default unit system
        /// </summary>
        Default,

        /// <summary>
        /// Unit System is SI
        /// </summary>
        Si,

        /// <summary>
        /// Unit System is Field
        /// </summary>
        Field,

        /// <summary>
        /// Unit System is Metric
        /// </summary>
        Metric
    }
}
