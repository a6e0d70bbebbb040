
/*
 * Declares choke inputs: bean size, upstream pipe ID, discharge and flow coefficients, critical
 * and subcritical correlation choices, a critical pressure ratio with a flag to calculate it, and
 * per-phase and mass flow rate limits. Four Use…ForCriticalFlow flags name checks on flow rate,
 * pressure ratio and upstream or downstream sonic velocity.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain
{
    public interface IChoke
    {
        bool AdjustSubcriticalCorrelation { get; set; }
        double BeanSize { get; set; }
        double BothPhasesFlowCoefficient { get; set; }
        bool CalculateCriticalPressureRatio { get; set; }
        ChokeCriticalCorrelation CriticalCorrelation { get; set; }
        double CriticalPressureRatio { get; set; }
        double DischargeCoefficient { get; set; }
        /// <summary>
        /// FlowRateLimitType is a FlowRateType, the same enum IBoundaryPair uses for its flow rate
        /// choice.
        /// </summary>
        FlowRateType FlowRateLimitType { get; set; }
        double GasExpansionFactor { get; set; }
        double GasFlowRateLimit { get; set; }
        double GasPhaseFlowCoefficient { get; set; }
        double HeatCapacityRatio { get; set; }
        double LiquidFlowRateLimit { get; set; }
        double LiquidPhaseFlowCoefficient { get; set; }
        double MassFlowRateLimit { get; set; }
        double OilFlowRateLimit { get; set; }
        bool PrintDetailedCalculations { get; set; }
        ChokeSubCriticalCorrelation SubCriticalCorrelation { get; set; }
        double Tolerance { get; set; }
        double UpstreamPipeID { get; set; }
        bool UseFlowrateForCriticalFlow { get; set; }
        bool UsePressureRatioForCriticalFlow { get; set; }
        bool UseSonicDownstreamVelocityForCriticalFlow { get; set; }
        bool UseSonicUpstreamVelocityForCriticalFlow { get; set; }
        double WaterFlowRateLimit { get; set; }
    }
}
