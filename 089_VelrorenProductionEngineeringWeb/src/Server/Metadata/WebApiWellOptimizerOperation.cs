/*
 * Exposes the well optimizer operation metadata type through a long list of getters over
 * WebApiType, each fetching one named property with the inherited GetProperty on every read. The
 * keys cover ObjectiveFunction and the choke, gas lift, ESP and PCP control values, then solver
 * tolerances and iteration limits, search settings, per-well bounds, and curve, injection, power
 * and rate types. After those come Maximum/Minimum limits, the model, study, context and options
 * entries, and flow rate condition settings. The class keeps no state and makes no checks, and the
 * constructor only forwards its arguments to the base.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using Velroren.Production.Engineering.WebApiClient.DataModels.Public.TypeSystem;
using Velroren.Production.Engineering.WebApiClient.Server.TypeSystemImpl;

namespace Velroren.Production.Engineering.WebApiClient.Server.Metadata
{

    [ExcludeFromCodeCoverage] // generated code for low-level type represenation
    internal class WebApiWellOptimizerOperation : WebApiType, IWebApiWellOptimizerOperation
    {
         /// <summary>
         /// Since it is const, code that references this string gets the literal built in at
         /// compile time, so changing it requires rebuilding those callers.
         /// </summary>
         public const string ClassName = "metadata#WellOptimizerOperation_2018.1";

         /// <summary>
         /// ChokeBeanSize, GasliftRate, ESPFrequency and PCPSpeed follow ObjectiveFunction as
         /// separate keys; choosing one does not hide the others at this level.
         /// </summary>
         public IWebApiProperty ObjectiveFunction { get { return GetProperty("ObjectiveFunction"); } }

         public IWebApiProperty ChokeBeanSize { get { return GetProperty("ChokeBeanSize"); } }

         public IWebApiProperty GasliftRate { get { return GetProperty("GasliftRate"); } }

         public IWebApiProperty ESPFrequency { get { return GetProperty("ESPFrequency"); } }

         public IWebApiProperty PCPSpeed { get { return GetProperty("PCPSpeed"); } }

         /// <summary>
         /// These switches and InitialWellheadPressure are read independently; nothing here makes
         /// InitialWellheadPressure depend on UseLastKnownWellheadPressures.
         /// </summary>
         public IWebApiProperty UseLastKnownWellheadPressures { get { return GetProperty("UseLastKnownWellheadPressures"); } }

         public IWebApiProperty InitialWellheadPressure { get { return GetProperty("InitialWellheadPressure"); } }

         public IWebApiProperty UseCurrentControlParameters { get { return GetProperty("UseCurrentControlParameters"); } }

         /// <summary>
         /// Keys such as IgnoreLocalConstrains are passed exactly as written, because the literal,
         /// not the member name, selects the property.
         /// </summary>
         public IWebApiProperty IgnoreLocalConstrains { get { return GetProperty("IgnoreLocalConstrains"); } }

         public IWebApiProperty IgnoreGlobalConstrains { get { return GetProperty("IgnoreGlobalConstrains"); } }

         public IWebApiProperty CompareToOriginalSettings { get { return GetProperty("CompareToOriginalSettings"); } }

         public IWebApiProperty NetworkSolveOnly { get { return GetProperty("NetworkSolveOnly"); } }

         /// <summary>
         /// Constraint and pressure each have their own tolerance and iteration-limit keys, so the
         /// two pairs are read separately.
         /// </summary>
         public IWebApiProperty ToleranceConstraint { get { return GetProperty("ToleranceConstraint"); } }

         public IWebApiProperty TolerancePressure { get { return GetProperty("TolerancePressure"); } }

         public IWebApiProperty MaxIterationsConstraint { get { return GetProperty("MaxIterationsConstraint"); } }

         public IWebApiProperty MaxIterationsPressure { get { return GetProperty("MaxIterationsPressure"); } }

         public IWebApiProperty DampingThreshold { get { return GetProperty("DampingThreshold"); } }

         public IWebApiProperty DampingFactor { get { return GetProperty("DampingFactor"); } }

         public IWebApiProperty StableFlowMargin { get { return GetProperty("StableFlowMargin"); } }

         public IWebApiProperty AccelerateBranchConstraints { get { return GetProperty("AccelerateBranchConstraints"); } }

         public IWebApiProperty MaximumRestarts { get { return GetProperty("MaximumRestarts"); } }

         public IWebApiProperty VerboseMessages { get { return GetProperty("VerboseMessages"); } }

         /// <summary>
         /// The Optimizer keys are distinct from MaxIterationsConstraint and MaxIterationsPressure
         /// above, and reading one set says nothing about the other.
         /// </summary>
         public IWebApiProperty OptimizerMaxIterations { get { return GetProperty("OptimizerMaxIterations"); } }

         public IWebApiProperty OptimizerMaxFunction { get { return GetProperty("OptimizerMaxFunction"); } }

         public IWebApiProperty OptimizerMaxNoProgress { get { return GetProperty("OptimizerMaxNoProgress"); } }

         public IWebApiProperty SolverTolerance { get { return GetProperty("SolverTolerance"); } }

         public IWebApiProperty LinkToTolerance { get { return GetProperty("LinkToTolerance"); } }

         public IWebApiProperty FailureTolerance { get { return GetProperty("FailureTolerance"); } }

         public IWebApiProperty UseRestartFiles { get { return GetProperty("UseRestartFiles"); } }

         public IWebApiProperty FullTraverse { get { return GetProperty("FullTraverse"); } }

         /// <summary>
         /// The Search keys form their own group, and SearchConverganceTolerance is looked up with
         /// its string exactly as written.
         /// </summary>
         public IWebApiProperty SearchConverganceTolerance { get { return GetProperty("SearchConverganceTolerance"); } }

         public IWebApiProperty SearchMinGasRate { get { return GetProperty("SearchMinGasRate"); } }

         public IWebApiProperty SearchMarginGradient { get { return GetProperty("SearchMarginGradient"); } }

         public IWebApiProperty SearchMinPower { get { return GetProperty("SearchMinPower"); } }

         public IWebApiProperty SearchPowerMarginGradient { get { return GetProperty("SearchPowerMarginGradient"); } }

         /// <summary>
         /// Curve and per-well sizing keys: each Min/Max pair is two lookups, with no ordering
         /// enforced between them here.
         /// </summary>
         public IWebApiProperty ControlValuesPerCurve { get { return GetProperty("ControlValuesPerCurve"); } }

         public IWebApiProperty PressureValuesPerWell { get { return GetProperty("PressureValuesPerWell"); } }

         public IWebApiProperty MinBeanSizePerWell { get { return GetProperty("MinBeanSizePerWell"); } }

         public IWebApiProperty MaxBeanSizePerWell { get { return GetProperty("MaxBeanSizePerWell"); } }

         public IWebApiProperty MinFrequencyPerWell { get { return GetProperty("MinFrequencyPerWell"); } }

         public IWebApiProperty MaxFrequencyPerWell { get { return GetProperty("MaxFrequencyPerWell"); } }

         public IWebApiProperty MinSpeedPerWell { get { return GetProperty("MinSpeedPerWell"); } }

         public IWebApiProperty MaxSpeedPerWell { get { return GetProperty("MaxSpeedPerWell"); } }

         public IWebApiProperty MinGasliftPerWell { get { return GetProperty("MinGasliftPerWell"); } }

         public IWebApiProperty MaxGasliftPerWell { get { return GetProperty("MaxGasliftPerWell"); } }

         public IWebApiProperty ForceIntoLowestValve { get { return GetProperty("ForceIntoLowestValve"); } }

         /// <summary>
         /// GenerateCurvesType, InjectionType, PowerType and RateType are read the same way as the
         /// value keys that follow them. Which of those values applies is left to the caller.
         /// </summary>
         public IWebApiProperty GenerateCurvesType { get { return GetProperty("GenerateCurvesType"); } }

         public IWebApiProperty InjectionType { get { return GetProperty("InjectionType"); } }

         public IWebApiProperty PowerType { get { return GetProperty("PowerType"); } }

         public IWebApiProperty RateType { get { return GetProperty("RateType"); } }

         public IWebApiProperty InjectionGasRate { get { return GetProperty("InjectionGasRate"); } }

         public IWebApiProperty Power { get { return GetProperty("Power"); } }

         public IWebApiProperty LiquidRate { get { return GetProperty("LiquidRate"); } }

         /// <summary>
         /// These Maximum/Minimum keys differ from the Max/Min keys on the local constraint item,
         /// for example MaximumTotalGOR here against MaxGor there. Code shared between the two
         /// types cannot reuse one key string.
         /// </summary>
         public IWebApiProperty MaximumTotalGasRate { get { return GetProperty("MaximumTotalGasRate"); } }

         public IWebApiProperty MinimumTotalGasRate { get { return GetProperty("MinimumTotalGasRate"); } }

         public IWebApiProperty MaximumProducedGasRate { get { return GetProperty("MaximumProducedGasRate"); } }

         public IWebApiProperty MaximumWaterRate { get { return GetProperty("MaximumWaterRate"); } }

         public IWebApiProperty MaximumLiquidRate { get { return GetProperty("MaximumLiquidRate"); } }

         public IWebApiProperty MaximumOilRate { get { return GetProperty("MaximumOilRate"); } }

         public IWebApiProperty MaximumTotalGOR { get { return GetProperty("MaximumTotalGOR"); } }

         public IWebApiProperty MaximumCO2 { get { return GetProperty("MaximumCO2"); } }

         public IWebApiProperty MaximumH2S { get { return GetProperty("MaximumH2S"); } }

         /// <summary>
         /// Model, OperationID, Name, Description, Context, Study and Options are plain lookups
         /// like the rest, and nothing further is resolved from them here.
         /// </summary>
         public IWebApiProperty Model { get { return GetProperty("Model"); } }

         public IWebApiProperty OperationID { get { return GetProperty("OperationID"); } }
        
         public IWebApiProperty Name { get { return GetProperty("Name"); } }
        
         public IWebApiProperty Description { get { return GetProperty("Description"); } }
        
         public IWebApiProperty Context { get { return GetProperty("Context"); } }
        
         public IWebApiProperty Study { get { return GetProperty("Study"); } }
        
         public IWebApiProperty Options { get { return GetProperty("Options"); } }

         /// <summary>
         /// UsePhaseRatio and the FlowRateCondition keys end the list. The temperature and pressure
         /// keys are read independently of FlowRateCondition.
         /// </summary>
         public IWebApiProperty UsePhaseRatio { get { return GetProperty("UsePhaseRatio"); } }

         public IWebApiProperty FlowRateCondition { get { return GetProperty("FlowRateCondition"); } }

         public IWebApiProperty FlowRateConditionTemperature { get { return GetProperty("FlowRateConditionTemperature"); } }

         public IWebApiProperty FlowRateConditionPressure { get { return GetProperty("FlowRateConditionPressure"); } }

        /// <summary>
        /// Passes the five arguments to WebApiType in the order received and does nothing else.
        /// </summary>
        public WebApiWellOptimizerOperation(ITypeStore typeStore, IRdfTriples globalMetadata, Uri absoluteNodeType, Uri id, DataModels.Public.DiscriminatedValueTag tag)
            : base(typeStore, globalMetadata, absoluteNodeType, id, tag)
        {
        }
    }
}
