namespace Velroren.Production.Engineering.Simulation.SystemPerformance
{
    /// <summary>
    /// Enumerated type for holding SystemPerformanceEquipment types 
    /// </summary>
    public enum SystemPerformanceEquipmentEnumType
    {
        /// <summary>
        /// Perforation type
        /// </summary>
        Perforation,
        /// <summary>
        /// Injection Point
        /// </summary>
        InjectionPoint,

        /// <summary>
        /// Well String Type.
        /// </summary>
        WellString,

        /// <summary>
        /// Zone Type.
        /// </summary>
        Zone
    }
}
