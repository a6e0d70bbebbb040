namespace Velroren.Production.Engineering.Model.StandardDomain.Extension
{
    /// <summary>
    /// Adds the gas injection design inputs to the outlet pressure it inherits.
    /// </summary>
    public interface IDipOperation : IOperationOutletPressure
    {
        /// <summary>
        /// .Obtains the Operative gas injection pressure
        /// </summary>
        double OperatingInjPressure { get; }
        /// <summary>
        /// .Injection gas: Gas specific gravity for design
        /// </summary>
        double SG { get; }
        /// <summary>
        /// Gets SurfaceGasTemperature for injection gas to be used in network modeling
        /// </summary>
        double SurfaceGasTemperature { get; }
        /// <summary>
        /// .Kickoff pressure to use in system model (PAGE)
        /// </summary>
        double KickoffPressure { get; }
        /// <summary>
        /// .Target injection rate
        /// </summary>
        double TargetInjectionRate { get; }
        /// <summary>
        /// .Maximum injection point TVD for user specified valve placement
        /// </summary>
        double MaxInjectonTVD { get; }
        /// <summary>
        /// .Minimum pressure drop across gas lift valves
        /// </summary>
        double MinValveInjectionDP { get; }
        /// <summary>
        /// .Production pressure curve option to use in pressure gradient calculations
        /// </summary>
        ProdPressureCurveType ProdPressCurveType
        {
            get;
        }

        SolutionPointType SolutionPointType { get; }
        PressureGradientType PressureGradientType { get; }
        DesignSpacingType DesignSpacingType { get; }
        /// <summary>
        /// .Obtains the Liquid production rate for the platform outlet
        /// </summary>
        double LiquidProdRate { get; }

        /// <summary>
        /// .Shallowest depth to place valve for user specified valve placement 
        /// </summary>
        double WellheadDepth { get; }
    }
}
