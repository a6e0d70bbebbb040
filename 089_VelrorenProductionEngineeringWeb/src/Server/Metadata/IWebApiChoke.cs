using System;
using Velroren.Production.Engineering.WebApiClient.DataModels.Public.TypeSystem;

namespace Velroren.Production.Engineering.WebApiClient.Server.Metadata
{
    /// <summary>
    /// Metadata for the WebApiChoke Web API Type
    /// </summary>
    public interface IWebApiChoke : IWebApiType
    {
        /// <summary>
        /// Gets the AdjustSubcriticalCorrelation property.
        /// </summary>
        IWebApiProperty AdjustSubcriticalCorrelation { get; }

        /// <summary>
        /// Gets the BeanSize property.
        /// </summary>
        IWebApiProperty BeanSize { get; }

        /// <summary>
        /// Gets the BothPhasesFlowCoefficient property.
        /// </summary>
        IWebApiProperty BothPhasesFlowCoefficient { get; }

        /// <summary>
        /// Gets the CalculateCriticalPressureRatio property.
        /// </summary>
        IWebApiProperty CalculateCriticalPressureRatio { get; }

        /// <summary>
        /// Gets the GasExpansionFactor property.
        /// </summary>
        IWebApiProperty GasExpansionFactor { get; }

        /// <summary>
        /// Gets the CriticalCorrelation property.
        /// </summary>
        IWebApiProperty CriticalCorrelation { get; }

        /// <summary>
        /// Gets the CriticalPressureRatio property.
        /// </summary>
        IWebApiProperty CriticalPressureRatio { get; }

        /// <summary>
        /// Gets the DischargeCoefficient property.
        /// </summary>
        IWebApiProperty DischargeCoefficient { get; }

        /// <summary>
        /// Gets the GasPhaseFlowCoefficient property.
        /// </summary>
        IWebApiProperty GasPhaseFlowCoefficient { get; }

        /// <summary>
        /// Gets the HeatCapacityRatio property.
        /// </summary>
        IWebApiProperty HeatCapacityRatio { get; }

        /// <summary>
        /// Gets the UseFlowrateForCriticalFlow property.
        /// </summary>
        IWebApiProperty UseFlowrateForCriticalFlow { get; }

        /// <summary>
        /// Gets the UsePressureRatioForCriticalFlow property.
        /// </summary>
        IWebApiProperty UsePressureRatioForCriticalFlow { get; }

        /// <summary>
        /// Gets the UseSonicDownstreamVelocityForCriticalFlow property.
        /// </summary>
        IWebApiProperty UseSonicDownstreamVelocityForCriticalFlow { get; }

        /// <summary>
        /// Gets the UseSonicUpstreamVelocityForCriticalFlow property.
        /// </summary>
        IWebApiProperty UseSonicUpstreamVelocityForCriticalFlow { get; }

        /// <summary>
        /// Gets the LiquidPhaseFlowCoefficient property.
        /// </summary>
        IWebApiProperty LiquidPhaseFlowCoefficient { get; }

        /// <summary>
        /// Gets the SubCriticalCorrelation property.
        /// </summary>
        IWebApiProperty SubCriticalCorrelation { get; }

        /// <summary>
        /// Gets the Tolerance property.
        /// </summary>
        IWebApiProperty Tolerance { get; }

        /// <summary>
        /// Gets the UpstreamPipeID property.
        /// </summary>
        IWebApiProperty UpstreamPipeID { get; }

        /// <summary>
        /// Gets the PrintDetailedCalculations property.
        /// </summary>
        IWebApiProperty PrintDetailedCalculations { get; }

        /// <summary>
        /// Gets the GasFlowRateLimit property.
        /// </summary>
        IWebApiProperty GasFlowRateLimit { get; }

        /// <summary>
        /// Gets the LiquidFlowRateLimit property.
        /// </summary>
        IWebApiProperty LiquidFlowRateLimit { get; }

        /// <summary>
        /// Gets the MassFlowRateLimit property.
        /// </summary>
        IWebApiProperty MassFlowRateLimit { get; }

        /// <summary>
        /// Gets the WaterFlowRateLimit property.
        /// </summary>
        IWebApiProperty WaterFlowRateLimit { get; }

        /// <summary>
        /// Gets the OilFlowRateLimit property.
        /// </summary>
        IWebApiProperty OilFlowRateLimit { get; }

        /// <summary>
        /// Gets the FlowRateLimitType property.
        /// </summary>
        IWebApiProperty FlowRateLimitType { get; }

        /// <summary>
        /// Gets the Name property.
        /// </summary>
        IWebApiProperty Name { get; }

        /// <summary>
        /// Gets the IsActive property.
        /// </summary>
        IWebApiProperty IsActive { get; }

        /// <summary>
        /// Gets the WellString property.
        /// </summary>
        IWebApiProperty WellString { get; }

        /// <summary>
        /// Gets the Location property.
        /// </summary>
        IWebApiProperty Location { get; }

        /// <summary>
        /// Gets the Network property.
        /// </summary>
        IWebApiProperty Network { get; }

    }
}
