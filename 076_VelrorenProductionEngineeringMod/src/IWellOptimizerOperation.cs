/*
 * Declares the settings of a well optimizer. Bool toggles name the controls it may vary: choke
 * bean size, ESP frequency, gas-lift rate and PCP speed. Each control has per-well minimum and
 * maximum limits. It also declares overall maxima on rates, gas, GOR, CO2 and H2S, iteration
 * counts and tolerances for the constraint and pressure loops, search and damping parameters,
 * objective, rate and power choices, and group and local constraint collections.
 */
using System;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;

namespace Velroren.Production.Engineering.Model.StandardDomain {

  public interface IWellOptimizerOperation {
    bool AccelerateBranchConstraints { get; set; }
    /// <summary>
    /// A bool, like ESPFrequency, GasliftRate and PCPSpeed; the numeric bounds for each sit in the
    /// matching Min and Max PerWell properties.
    /// </summary>
    bool ChokeBeanSize { get; set; }
    bool CompareToOriginalSettings { get; set; }
    int ControlValuesPerCurve { get; set; }
    double DampingFactor { get; set; }
    double DampingThreshold { get; set; }
    bool ESPFrequency { get; set; }
    double FailureTolerance { get; set; }
    bool ForceIntoLowestValve { get; set; }
    bool FullTraverse { get; set; }
    bool GasliftRate { get; set; }
    OptimizerGenerateCurvesTypes GenerateCurvesType { get; set; }
    /// <summary>
    /// Only getters are declared for this and LocalConstraints, so the collection objects cannot be
    /// replaced through this interface.
    /// </summary>
    IDomainObjectCollection<GroupEntity> GroupEntities { get; }
    bool IgnoreGlobalConstrains { get; set; }
    bool IgnoreLocalConstrains { get; set; }
    double InitialWellheadPressure { get; set; }
    double InjectionGasRate { get; set; }
    OptimizerInjectionGasrateTypes InjectionType { get; set; }
    DateTime LastPwiSaved { get; set; }
    bool LinkToTolerance { get; set; }
    double LiquidRate { get; set; }
    IDomainObjectCollection<LocalConstraintItem> LocalConstraints { get; }
    double MaxBeanSizePerWell { get; set; }
    double MaxFrequencyPerWell { get; set; }
    double MaxGasliftPerWell { get; set; }
    double MaximumCO2 { get; set; }
    double MaximumH2S { get; set; }
    double MaximumLiquidRate { get; set; }
    double MaximumOilRate { get; set; }
    double MaximumProducedGasRate { get; set; }
    int MaximumRestarts { get; set; }
    double MaximumTotalGasRate { get; set; }
    double MaximumTotalGOR { get; set; }
    double MaximumWaterRate { get; set; }
    /// <summary>
    /// Iteration limits for the constraint and pressure loops, which pair by name with
    /// ToleranceConstraint and TolerancePressure.
    /// </summary>
    int MaxIterationsConstraint { get; set; }
    int MaxIterationsPressure { get; set; }
    double MaxSpeedPerWell { get; set; }
    double MinBeanSizePerWell { get; set; }
    double MinFrequencyPerWell { get; set; }
    double MinGasliftPerWell { get; set; }
    double MinimumTotalGasRate { get; set; }
    double MinSpeedPerWell { get; set; }
    bool NetworkSolveOnly { get; set; }
    OptimizerObjectiveFunction ObjectiveFunction { get; set; }
    int OptimizerMaxFunction { get; set; }
    int OptimizerMaxIterations { get; set; }
    int OptimizerMaxNoProgress { get; set; }
    bool PCPSpeed { get; set; }
    double Power { get; set; }
    OptimizerPowerTypes PowerType { get; set; }
    int PressureValuesPerWell { get; set; }
    OptimizerRateTypes RateType { get; set; }
    double SearchConverganceTolerance { get; set; }
    double SearchMarginGradient { get; set; }
    double SearchMinGasRate { get; set; }
    double SearchMinPower { get; set; }
    double SearchPowerMarginGradient { get; set; }
    double SolverTolerance { get; set; }
    double StableFlowMargin { get; set; }
    double ToleranceConstraint { get; set; }
    double TolerancePressure { get; set; }
    bool UseCurrentControlParameters { get; set; }
    bool UseLastKnownWellheadPressures { get; set; }
    bool UseRestartFiles { get; set; }
    bool VerboseMessages { get; set; }
  }
}
