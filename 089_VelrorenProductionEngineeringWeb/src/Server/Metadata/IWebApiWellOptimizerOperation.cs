/*
 * Describes the metadata of the well optimizer operation as an IWebApiType reached through
 * IWebApiWellKnownTypes.WellOptimizerOperation. Each get-only member is an IWebApiProperty handle
 * for one setting. The handles are grouped by comment into constraints, initial values, tolerances
 * and iteration limits, robust solver options, bean search bounds, curve generation, capacity
 * limits and base operation data. The interface holds no state and sets no call order.
 */
using Velroren.Production.Engineering.WebApiClient.DataModels.Public.TypeSystem;

namespace Velroren.Production.Engineering.WebApiClient.Server.Metadata
{
    /// <summary>
    /// Because it inherits IWebApiType, any code that accepts a general type descriptor can take
    /// this one, while optimizer-aware code can also read the handles declared below.
    /// </summary>
    public interface IWebApiWellOptimizerOperation : IWebApiType
    {
        // Constraints
        IWebApiProperty ObjectiveFunction { get; }
        IWebApiProperty ChokeBeanSize { get; }
        IWebApiProperty GasliftRate { get; }
        IWebApiProperty ESPFrequency { get; }
        IWebApiProperty PCPSpeed { get; }

        // Initial Values
        IWebApiProperty UseLastKnownWellheadPressures { get; }
        IWebApiProperty InitialWellheadPressure { get; }
        IWebApiProperty UseCurrentControlParameters { get; }

        // Optimize
        IWebApiProperty IgnoreLocalConstrains { get; }
        IWebApiProperty IgnoreGlobalConstrains { get; }
        IWebApiProperty CompareToOriginalSettings { get; }
        IWebApiProperty NetworkSolveOnly { get; }
        /// <summary>
        /// Tolerance and iteration limits come in a constraint pair and a pressure pair:
        /// ToleranceConstraint goes with MaxIterationsConstraint, and TolerancePressure goes with
        /// MaxIterationsPressure. Each is its own handle, so setting one does not reach the other.
        /// </summary>
        IWebApiProperty ToleranceConstraint { get; }
        IWebApiProperty TolerancePressure { get; }
        IWebApiProperty MaxIterationsConstraint { get; }
        IWebApiProperty MaxIterationsPressure { get; }
        IWebApiProperty DampingThreshold { get; }
        IWebApiProperty DampingFactor { get; }
        IWebApiProperty StableFlowMargin { get; }
        IWebApiProperty AccelerateBranchConstraints { get; }
        IWebApiProperty MaximumRestarts { get; }

        // Robust
        IWebApiProperty VerboseMessages { get; }
        IWebApiProperty OptimizerMaxIterations { get; }
        IWebApiProperty OptimizerMaxFunction { get; }
        IWebApiProperty OptimizerMaxNoProgress { get; }
        IWebApiProperty SolverTolerance { get; }
        IWebApiProperty LinkToTolerance { get; }
        IWebApiProperty FailureTolerance { get; }
        IWebApiProperty UseRestartFiles { get; }
        IWebApiProperty FullTraverse { get; }

        // Bean Search
        IWebApiProperty SearchConverganceTolerance { get; }
        IWebApiProperty SearchMinGasRate { get; }
        IWebApiProperty SearchMarginGradient { get; }
        IWebApiProperty SearchMinPower { get; }
        IWebApiProperty SearchPowerMarginGradient { get; }
        IWebApiProperty ControlValuesPerCurve { get; }
        IWebApiProperty PressureValuesPerWell { get; }
        /// <summary>
        /// Per-well bounds come as Min/Max pairs for bean size, frequency, speed and gas lift. They
        /// are named after the same four controls as the ChokeBeanSize, ESPFrequency, PCPSpeed and
        /// GasliftRate handles at the top.
        /// </summary>
        IWebApiProperty MinBeanSizePerWell { get; }
        IWebApiProperty MaxBeanSizePerWell { get; }
        IWebApiProperty MinFrequencyPerWell { get; }
        IWebApiProperty MaxFrequencyPerWell { get; }
        IWebApiProperty MinSpeedPerWell { get; }
        IWebApiProperty MaxSpeedPerWell { get; }
        IWebApiProperty MinGasliftPerWell { get; }
        IWebApiProperty MaxGasliftPerWell { get; }
        IWebApiProperty ForceIntoLowestValve { get; }

        // Generate Curves
        IWebApiProperty GenerateCurvesType { get; }
        IWebApiProperty InjectionType { get; }
        IWebApiProperty PowerType { get; }
        IWebApiProperty RateType { get; }
        IWebApiProperty InjectionGasRate { get; }
        IWebApiProperty Power { get; }
        IWebApiProperty LiquidRate { get; }

        // Capacity Constraints
        IWebApiProperty MaximumTotalGasRate { get; }
        IWebApiProperty MinimumTotalGasRate { get; }
        IWebApiProperty MaximumProducedGasRate { get; }
        IWebApiProperty MaximumWaterRate { get; }
        IWebApiProperty MaximumLiquidRate { get; }
        IWebApiProperty MaximumOilRate { get; }
        IWebApiProperty MaximumTotalGOR { get; }
        IWebApiProperty MaximumCO2 { get; }
        IWebApiProperty MaximumH2S { get; }

        // Base data
        IWebApiProperty Model { get; }
        IWebApiProperty OperationID { get; }
        IWebApiProperty Name { get; }
        IWebApiProperty Description { get; }
        IWebApiProperty Context { get; }
        IWebApiProperty Study { get; }
        IWebApiProperty Options { get; }
        IWebApiProperty UsePhaseRatio { get; }
        IWebApiProperty FlowRateCondition { get; }
        IWebApiProperty FlowRateConditionTemperature { get; }
        IWebApiProperty FlowRateConditionPressure { get; }
    }
}
