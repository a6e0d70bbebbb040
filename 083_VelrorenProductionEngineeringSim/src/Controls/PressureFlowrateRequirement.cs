namespace Velroren.Production.Engineering.Simulation.Controls
{
    /// <summary>
    /// Defines requirements of Pressure nad Flowrate for boundary pair
    /// </summary>
    public enum PressureFlowrateRequirement
    {
        /// <summary>
        /// Neither are required
        /// </summary>
        RequireNone,

        /// <summary>
        /// Require Pressure
        /// </summary>
        RequirePressure,

        /// <summary>
        /// Requrie Flowrate
        /// </summary>
        RequireFlowrate,

        /// <summary>
        /// Require either Pressure or Flowrate
        /// </summary>
        RequirePressureOrFlowrate,

        /// <summary>
        /// Require either Pressure or Flowrate or PQ Table
        /// </summary>
        RequirePressureOrFlowrateOrPQTable
    }
}
