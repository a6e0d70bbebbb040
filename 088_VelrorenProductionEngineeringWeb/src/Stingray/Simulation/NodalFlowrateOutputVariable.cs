/*
 * Keeps static, lazily filled caches of VariableInfo descriptors taken from an IVariablesApiFacade
 * and uses them to add nodal-analysis and operating-line variables to a caller's selection list.
 * AddNodalAnalysisVariables merges the descriptor of each ExpectedVariables entry into the list,
 * and AddLineVariables merges the descriptors of six operating lines plus a fluid base variable.
 * UpdateNodalOperatingVariables loads the line descriptors once, sets the public properties and
 * fills one dictionary per line that pairs a flowrate descriptor with its pressure descriptor. The
 * Get*Variables lookups read those dictionaries, so they only succeed after
 * UpdateNodalOperatingVariables or AddLineVariables has run. All caches are static, shared by
 * every caller, filled at most once and never cleared.
 */
using System.Collections.Generic;
using System.Linq;
using Velroren.Ocean.Units;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.OceanServices;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Results;
using Velroren.Production.Engineering.Model.StandardDomain.Units;
using Velroren.Production.Engineering.WebApi.Stingray.Interfaces;
using Velroren.Production.Engineering.WebApi.Stingray.Variables;

namespace Velroren.Production.Engineering.WebApi.Stingray.Simulation {
  public static class NodalFlowrateOutputVariable {

    /// <summary>
    /// Filled once by PopulateNodalVars with one descriptor per ExpectedVariables entry, in the
    /// same order; AddNodalAnalysisVariables searches it by EngineName.
    /// </summary>
    private static readonly List<VariableInfo>
        NodalOutputVaiables = new List<VariableInfo>();

    private static readonly List<VariableInfo>
        NodalLineVaiables = new List<VariableInfo>();

    /// <summary>
    /// Max drawdown pairs keyed by the gas, oil, liquid and mass NA-point outputs; Item1 is the
    /// flowrate descriptor and Item2 the matching pressure descriptor. Empty until
    /// UpdateNodalOperatingVariables runs.
    /// </summary>
    private static readonly
        Dictionary<IOutputVariable, System.Tuple<VariableInfo, VariableInfo>>
        _maxDrawdownMap = new Dictionary
        <IOutputVariable, System.Tuple<VariableInfo, VariableInfo>>();

    /// <summary>
    /// Erosional velocity pairs, keyed and shaped like the max drawdown map.
    /// </summary>
    private static readonly
        Dictionary<IOutputVariable, System.Tuple<VariableInfo, VariableInfo>>
        _erosionalVelocityMap = new Dictionary
        <IOutputVariable, System.Tuple<VariableInfo, VariableInfo>>();

    /// <summary>
    /// Inversion point pairs, keyed and shaped like the max drawdown map.
    /// </summary>
    private static readonly
        Dictionary<IOutputVariable, System.Tuple<VariableInfo, VariableInfo>>
        _inversionPointMap = new Dictionary
        <IOutputVariable, System.Tuple<VariableInfo, VariableInfo>>();

    /// <summary>
    /// Liquid loading pairs, keyed and shaped like the max drawdown map.
    /// </summary>
    private static readonly
        Dictionary<IOutputVariable, System.Tuple<VariableInfo, VariableInfo>>
        _liquidLoadingMap = new Dictionary
        <IOutputVariable, System.Tuple<VariableInfo, VariableInfo>>();

    /// <summary>
    /// AOFP pairs; unlike the other lines, these descriptors are not also exposed as public
    /// properties.
    /// </summary>
    private static readonly
        Dictionary<IOutputVariable, System.Tuple<VariableInfo, VariableInfo>>
        _aofpMap = new Dictionary
        <IOutputVariable, System.Tuple<VariableInfo, VariableInfo>>();

    /// <summary>
    /// Reservoir pressure pairs; like AOFP, held only in this map.
    /// </summary>
    private static readonly
        Dictionary<IOutputVariable, System.Tuple<VariableInfo, VariableInfo>>
        _reservoirPressureMap = new Dictionary
        <IOutputVariable, System.Tuple<VariableInfo, VariableInfo>>();

    /// <summary>
    /// The maximum drawdown pressure result
    /// </summary>
    public static VariableInfo MaxDrawdownPressure { get; private set; }

    /// <summary>
    /// The maximum drawdown gas flowrate tag
    /// </summary>
    public static VariableInfo MaxDrawdownGasFlowrate { get; private set; }

    /// <summary>
    /// THe maximum drawdown gas flowrate pressure tag
    /// </summary>
    public static VariableInfo MaxDrawdownGasFlowrateP { get; private set; }

    /// <summary>
    /// The maximum drawdown liquid flowrate tag
    /// </summary>
    public static VariableInfo MaxDrawdownLiquidFlowrate { get; private set; }

    /// <summary>
    /// THe maximum drawdown liquid flowrate pressure tag
    /// </summary>
    public static VariableInfo MaxDrawdownLiquidFlowrateP { get; private set; }

    /// <summary>
    /// The maximum drawdown mass flowrate tag
    /// </summary>
    public static VariableInfo MaxDrawdownMassFlowrate { get; private set; }

    /// <summary>
    /// THe maximum drawdown mass flowrate pressure tag
    /// </summary>
    public static VariableInfo MaxDrawdownMassFlowrateP { get; private set; }

    /// <summary>
    /// The maximum drawdown oil flowrate tag
    /// </summary>
    public static VariableInfo MaxDrawdownOilFlowrate { get; private set; }

    /// <summary>
    /// THe maximum drawdown oil flowrate pressure tag
    /// </summary>
    public static VariableInfo MaxDrawdownOilFlowrateP { get; private set; }

    /// <summary>
    /// The erosional velocity pressure result
    /// </summary>
    public static VariableInfo ErosionalVelocityPressure { get; private set; }

    /// <summary>
    /// The erosional velocity gas flowrate tag
    /// </summary>
    public static VariableInfo ErosionalVelocityGasFlowrate { get; private set; }

    /// <summary>
    /// THe erosional velocity gas flowrate pressure tag
    /// </summary>
    public static VariableInfo ErosionalVelocityGasFlowrateP { get; private set; }

    /// <summary>
    /// The erosional velocity liquid flowrate tag
    /// </summary>
    public static VariableInfo ErosionalVelocityLiquidFlowrate { get; private set; }

    /// <summary>
    /// THe erosional velocity liquid flowrate pressure tag
    /// </summary>
    public static VariableInfo ErosionalVelocityLiquidFlowrateP { get; private set; }

    /// <summary>
    /// The erosional velocity mass flowrate tag
    /// </summary>
    public static VariableInfo ErosionalVelocityMassFlowrate { get; private set; }

    /// <summary>
    /// THe erosional velocity mass flowrate pressure tag
    /// </summary>
    public static VariableInfo ErosionalVelocityMassFlowrateP { get; private set; }

    /// <summary>
    /// The erosional velocity oil flowrate tag
    /// </summary>
    public static VariableInfo ErosionalVelocityOilFlowrate { get; private set; }

    /// <summary>
    /// THe erosional velocity oil flowrate pressure tag
    /// </summary>
    public static VariableInfo ErosionalVelocityOilFlowrateP { get; private set; }

    /// <summary>
    /// The inversion point pressure result
    /// </summary>
    public static VariableInfo InversionPointPressure { get; private set; }

    /// <summary>
    /// The inversion point gas flowrate tag
    /// </summary>
    public static VariableInfo InversionPointGasFlowrate { get; private set; }

    /// <summary>
    /// THe inversion point gas flowrate pressure tag
    /// </summary>
    public static VariableInfo InversionPointGasFlowrateP { get; private set; }

    /// <summary>
    /// The inversion point liquid flowrate tag
    /// </summary>
    public static VariableInfo InversionPointLiquidFlowrate { get; private set; }

    /// <summary>
    /// THe inversion point liquid flowrate pressure tag
    /// </summary>
    public static VariableInfo InversionPointLiquidFlowrateP { get; private set; }

    /// <summary>
    /// The inversion point mass flowrate tag
    /// </summary>
    public static VariableInfo InversionPointMassFlowrate { get; private set; }

    /// <summary>
    /// THe inversion point mass flowrate pressure tag
    /// </summary>
    public static VariableInfo InversionPointMassFlowrateP { get; private set; }

    /// <summary>
    /// The inversion point oil flowrate tag
    /// </summary>
    public static VariableInfo InversionPointOilFlowrate { get; private set; }

    /// <summary>
    /// THe inversion point oil flowrate pressure tag
    /// </summary>
    public static VariableInfo InversionPointOilFlowrateP { get; private set; }

    /// <summary>
    /// The liquid loading point pressure tag
    /// </summary>
    public static VariableInfo LiquidLoadingPressure { get; private set; }

    /// <summary>
    /// The liquid loading flowrate tag
    /// </summary>
    public static VariableInfo LiquidLoadingGasFlowrate { get; private set; }

    /// <summary>
    /// THe liquid loading flowrate pressure tag
    /// </summary>
    public static VariableInfo LiquidLoadingGasFlowrateP { get; private set; }

    /// <summary>
    /// The liquid loading liquid flowrate tag
    /// </summary>
    public static VariableInfo LiquidLoadingLiquidFlowrate { get; private set; }

    /// <summary>
    /// THe liquid loading liquid flowrate pressure tag
    /// </summary>
    public static VariableInfo LiquidLoadingLiquidFlowrateP { get; private set; }

    /// <summary>
    /// The liquid loading mass flowrate tag
    /// </summary>
    public static VariableInfo LiquidLoadingMassFlowrate { get; private set; }

    /// <summary>
    /// THe liquid loading mass flowrate pressure tag
    /// </summary>
    public static VariableInfo LiquidLoadingMassFlowrateP { get; private set; }

    /// <summary>
    /// The liquid loading oil flowrate tag
    /// </summary>
    public static VariableInfo LiquidLoadingOilFlowrate { get; private set; }

    /// <summary>
    /// THe liquid loading oil flowrate pressure tag
    /// </summary>
    public static VariableInfo LiquidLoadingOilFlowrateP { get; private set; }

    /// <summary>
    /// Line descriptors in the order GetLineVariables yields them; filled once by
    /// PopulateLineVariables, and FluidBaseVariable plus UpdateNodalOperatingVariables read from
    /// it.
    /// </summary>
    private static List<VariableInfo> OperatingLinesVariables = new List<VariableInfo>();

    /// <summary>
    /// List of expected nodal engine output results
    /// </summary>
    public static readonly IOutputVariable[] ExpectedVariables = new IOutputVariable[] {
        OutputVariables.StocktankGasatNApoint,
        OutputVariables.StocktankLiquidatNApoint,
        OutputVariables.PressureatNApoint,
        OutputVariables.BubblepointPressureatNApoint,
        OutputVariables.GasFlowrateatNApoint,
        OutputVariables.LiquidFlowrateatNApoint,
        OutputVariables.MassFlowrateatNApoint,
        OutputVariables.StocktankGLRAtNAPoint,
        OutputVariables.StocktankOilatNApoint,
        OutputVariables.ErosionalVelocityRatiomaximum,
        OutputVariables.TemperatureatWellhead,
        OutputVariables.PressureatWellhead
    };

    /// <summary>
    /// Extension on the operation, so it can be called as operation.AddNodalAnalysisVariables(...).
    /// The caller's list is modified in place rather than a new list being returned.
    /// </summary>
    public static void AddNodalAnalysisVariables(this INodalAnalysisOperation operation, List<VariableInfo> selectedVariables, IVariablesApiFacade variablesApiFacade) {

      // With no operation the selection is left exactly as passed in, and no descriptors are
      // loaded.
      if (operation == null)
        return;

      // Loads the cache on first use; the lookup below needs it to be filled, or First would throw
      // on an empty list.
      PopulateNodalVars(variablesApiFacade);

      // The set drops entries that are already selected, so calling this twice does not add the
      // same descriptor twice.
      HashSet<VariableInfo> toSelect = new HashSet<VariableInfo>(selectedVariables);

      // Maps each expected output to its cached descriptor by engine name. Each expected entry
      // must have a cached match or First throws InvalidOperationException. The twelve entries
      // give twelve Add calls, and those already present are skipped by the set.
      foreach (VariableInfo info in ExpectedVariables.Select(expectedVariable => NodalOutputVaiables.First(v => v.EngineName == expectedVariable.Name)))
        toSelect.Add(info);

      // The list is rebuilt from the set, so its order follows the set's enumeration and may
      // differ from the order the caller passed in.
      selectedVariables.Clear();
      selectedVariables.AddRange(toSelect);
    }

    /// <summary>
    /// Resolves an engine key to its IOutputVariable with an ordinal string comparison. A key that
    /// matches no ExpectedVariables name makes First throw InvalidOperationException.
    /// </summary>
    private static IOutputVariable EnginKeyToOutputVar(string engineKey) {
      return ExpectedVariables.First(o => o.Name.Equals(engineKey));
    }
    /// <summary>
    /// Returns the (flowrate, pressure) pair for the max drawdown line. Only the gas, oil and
    /// liquid stock-tank keys and the mass flowrate key exist in the map. A key such as the name of
    /// OutputVariables.PressureatNApoint resolves in EnginKeyToOutputVar but then throws
    /// KeyNotFoundException here. The same applies before UpdateNodalOperatingVariables has filled
    /// the map.
    /// </summary>
    public static System.Tuple<VariableInfo, VariableInfo> GetMaxDrawdownVariables(string engineKey) {
      return _maxDrawdownMap[EnginKeyToOutputVar(engineKey)];
    }
    /// <summary>
    /// Same lookup rules as GetMaxDrawdownVariables, applied to the erosional velocity map.
    /// </summary>
    public static System.Tuple<VariableInfo, VariableInfo> GetErosionVelocityVariables(string engineKey) {
      return _erosionalVelocityMap[EnginKeyToOutputVar(engineKey)];
    }

    /// <summary>
    /// Same lookup rules as GetMaxDrawdownVariables, applied to the inversion point map.
    /// </summary>
    public static System.Tuple<VariableInfo, VariableInfo> GetInversionPointVariables(string engineKey) {
        return _inversionPointMap[EnginKeyToOutputVar(engineKey)];
    }
    /// <summary>
    /// Same lookup rules as GetMaxDrawdownVariables, applied to the liquid loading map.
    /// </summary>
    public static System.Tuple<VariableInfo, VariableInfo> GetLiquidLoadingVariables(string engineKey) {
        return _liquidLoadingMap[EnginKeyToOutputVar(engineKey)];
    }

    /// <summary>
    /// Same lookup rules as GetMaxDrawdownVariables, applied to the reservoir pressure map.
    /// </summary>
    public static System.Tuple<VariableInfo, VariableInfo> GetReseroirPressureVariables(string engineKey) {
        return _reservoirPressureMap[EnginKeyToOutputVar(engineKey)];
    }
    /// <summary>
    /// Same lookup rules as GetMaxDrawdownVariables, applied to the AOFP map.
    /// </summary>
    public static System.Tuple<VariableInfo, VariableInfo> GetAofpVariables(string engineKey) {
      return _aofpMap[EnginKeyToOutputVar(engineKey)];
    }

    /// <summary>
    /// Found in the line cache, which GetLineVariables ends with this descriptor. Before that cache
    /// is filled, First throws InvalidOperationException.
    /// </summary>
    public static VariableInfo FluidBaseVariable {
      get {
        return OperatingLinesVariables.First(v => v.EngineName.Equals(ResultMapping.FluidBaseVAriable.Name));
      }
    }

    /// <summary>
    /// Becomes true after the first complete run of UpdateNodalOperatingVariables and is never
    /// reset, so descriptors from the first facade stay in use for the life of the process.
    /// </summary>
    private static bool LineVariablesUpToDate = false;
    /// <summary>
    /// Unlike AddNodalAnalysisVariables, this has no operation argument and always loads the line
    /// descriptors, then merges every one of them into the caller's list in place.
    /// </summary>
    public static void AddLineVariables(List<VariableInfo> selectedVariables, IVariablesApiFacade variablesApiFacade) {

      HashSet<VariableInfo> toSelect = new HashSet<VariableInfo>(selectedVariables);

      // Fills the line cache and the maps before the loop reads OperatingLinesVariables. Without
      // it, the first call would add nothing.
      UpdateNodalOperatingVariables(variablesApiFacade);

      // The set collapses entries equal to ones already present, so the list may grow by fewer
      // items than the cache holds.
      foreach (VariableInfo info in OperatingLinesVariables)
        toSelect.Add(info);

      // As in AddNodalAnalysisVariables, the list's final order follows the set's enumeration.
      selectedVariables.Clear();
      selectedVariables.AddRange(toSelect);
    }

    /// <summary>
    /// Must run before any Get*Variables call, because it is the only code that fills the six maps
    /// and assigns the public line properties.
    /// </summary>
    public static void UpdateNodalOperatingVariables(IVariablesApiFacade variablesApiFacade)
    {
      // Once a full run has finished, later calls return at once and ignore the facade passed in.
      if (LineVariablesUpToDate)
        return;
      // The line cache has its own Count guard, so on a repeat run after an earlier throw it keeps
      // what it already holds.
      PopulateLineVariables(variablesApiFacade);
      // Searches a copy of the cache, taken once for all the lookups below.
      var variables = OperatingLinesVariables.ToList();
      // Each descriptor is looked up by the engine name ResultMapping gives for that line and
      // quantity. A name missing from the cache makes First throw, which leaves
      // LineVariablesUpToDate false.
      MaxDrawdownGasFlowrate = variables.First(v => v.EngineName.Equals(ResultMapping.MaxDrawdownLine.GasFlowrate));
      MaxDrawdownGasFlowrateP = variables.First(v => v.EngineName.Equals(ResultMapping.MaxDrawdownLine.GasFlowrateP));

      MaxDrawdownOilFlowrate = variables.First(v => v.EngineName.Equals(ResultMapping.MaxDrawdownLine.OilFlowrate));
      MaxDrawdownOilFlowrateP = variables.First(v => v.EngineName.Equals(ResultMapping.MaxDrawdownLine.OilFlowrateP));

      MaxDrawdownLiquidFlowrate = variables.First(v => v.EngineName.Equals(ResultMapping.MaxDrawdownLine.LiquidFlowrate));
      MaxDrawdownLiquidFlowrateP = variables.First(v => v.EngineName.Equals(ResultMapping.MaxDrawdownLine.LiquidFlowrateP));

      MaxDrawdownMassFlowrate = variables.First(v => v.EngineName.Equals(ResultMapping.MaxDrawdownLine.MassFlowrate));
      MaxDrawdownMassFlowrateP = variables.First(v => v.EngineName.Equals(ResultMapping.MaxDrawdownLine.MassFlowrateP));
      // The NA-point output decides which pair is returned. For example, StocktankOilatNApoint
      // maps to the oil flowrate and oil pressure descriptors. Indexer assignment replaces any
      // existing entry, so a repeat run does not throw on duplicate keys.
      _maxDrawdownMap[OutputVariables.StocktankGasatNApoint] = new System.Tuple<VariableInfo, VariableInfo>(MaxDrawdownGasFlowrate, MaxDrawdownGasFlowrateP);
      _maxDrawdownMap[OutputVariables.StocktankOilatNApoint] = new System.Tuple<VariableInfo, VariableInfo>(MaxDrawdownOilFlowrate, MaxDrawdownOilFlowrateP);
      _maxDrawdownMap[OutputVariables.StocktankLiquidatNApoint] = new System.Tuple<VariableInfo, VariableInfo>(MaxDrawdownLiquidFlowrate, MaxDrawdownLiquidFlowrateP);
      _maxDrawdownMap[OutputVariables.MassFlowrateatNApoint] = new System.Tuple<VariableInfo, VariableInfo>(MaxDrawdownMassFlowrate, MaxDrawdownMassFlowrateP);

      // Erosional velocity descriptors, found the same way and stored under the same four keys.
      ErosionalVelocityGasFlowrate = variables.First(v => v.EngineName.Equals(ResultMapping.ErosionalVelocityLine.GasFlowrate));
      ErosionalVelocityGasFlowrateP = variables.First(v => v.EngineName.Equals(ResultMapping.ErosionalVelocityLine.GasFlowrateP));
      ErosionalVelocityOilFlowrate = variables.First(v => v.EngineName.Equals(ResultMapping.ErosionalVelocityLine.OilFlowrate));
      ErosionalVelocityOilFlowrateP = variables.First(v => v.EngineName.Equals(ResultMapping.ErosionalVelocityLine.OilFlowrateP));
      ErosionalVelocityLiquidFlowrate = variables.First(v => v.EngineName.Equals(ResultMapping.ErosionalVelocityLine.LiquidFlowrate));
      ErosionalVelocityLiquidFlowrateP = variables.First(v => v.EngineName.Equals(ResultMapping.ErosionalVelocityLine.LiquidFlowrateP));
      ErosionalVelocityMassFlowrate = variables.First(v => v.EngineName.Equals(ResultMapping.ErosionalVelocityLine.MassFlowrate));
      ErosionalVelocityMassFlowrateP = variables.First(v => v.EngineName.Equals(ResultMapping.ErosionalVelocityLine.MassFlowrateP));
      ErosionalVelocityOilFlowrate = variables.First(v => v.EngineName.Equals(ResultMapping.ErosionalVelocityLine.OilFlowrate));
      ErosionalVelocityOilFlowrateP = variables.First(v => v.EngineName.Equals(ResultMapping.ErosionalVelocityLine.OilFlowrateP));
      _erosionalVelocityMap[OutputVariables.StocktankGasatNApoint] = new System.Tuple<VariableInfo, VariableInfo>(ErosionalVelocityGasFlowrate, ErosionalVelocityGasFlowrateP);
      _erosionalVelocityMap[OutputVariables.StocktankOilatNApoint] = new System.Tuple<VariableInfo, VariableInfo>(ErosionalVelocityOilFlowrate, ErosionalVelocityOilFlowrateP);
      _erosionalVelocityMap[OutputVariables.StocktankLiquidatNApoint] = new System.Tuple<VariableInfo, VariableInfo>(ErosionalVelocityLiquidFlowrate, ErosionalVelocityLiquidFlowrateP);
      _erosionalVelocityMap[OutputVariables.MassFlowrateatNApoint] = new System.Tuple<VariableInfo, VariableInfo>(ErosionalVelocityMassFlowrate, ErosionalVelocityMassFlowrateP);

      // AOFP descriptors stay in locals and reach callers only through the map and
      // GetAofpVariables.
      VariableInfo aofpGasFlowrate = variables.First(v => v.EngineName.Equals(ResultMapping.AofpLine.GasFlowrate));
      VariableInfo aofpGasFlowrateP = variables.First(v => v.EngineName.Equals(ResultMapping.AofpLine.GasFlowrateP));
      VariableInfo aofpOilFlowrate = variables.First(v => v.EngineName.Equals(ResultMapping.AofpLine.OilFlowrate));
      VariableInfo aofpOilFlowrateP = variables.First(v => v.EngineName.Equals(ResultMapping.AofpLine.OilFlowrateP));
      VariableInfo aofpLiquidFlowrate = variables.First(v => v.EngineName.Equals(ResultMapping.AofpLine.LiquidFlowrate));
      VariableInfo aofpLiquidFlowrateP = variables.First(v => v.EngineName.Equals(ResultMapping.AofpLine.LiquidFlowrateP));
      VariableInfo aofpMassFlowrate = variables.First(v => v.EngineName.Equals(ResultMapping.AofpLine.MassFlowrate));
      VariableInfo aofpMassFlowrateP = variables.First(v => v.EngineName.Equals(ResultMapping.AofpLine.MassFlowrateP));
      _aofpMap[OutputVariables.StocktankGasatNApoint] = new System.Tuple<VariableInfo, VariableInfo>(aofpGasFlowrate, aofpGasFlowrateP);
      _aofpMap[OutputVariables.StocktankLiquidatNApoint] = new System.Tuple<VariableInfo, VariableInfo>(aofpLiquidFlowrate, aofpLiquidFlowrateP);
      _aofpMap[OutputVariables.StocktankOilatNApoint] = new System.Tuple<VariableInfo, VariableInfo>(aofpOilFlowrate, aofpOilFlowrateP);
      _aofpMap[OutputVariables.MassFlowrateatNApoint] = new System.Tuple<VariableInfo, VariableInfo>(aofpMassFlowrate, aofpMassFlowrateP);

      // Reservoir pressure descriptors, handled like AOFP and read only through
      // GetReseroirPressureVariables.
      VariableInfo reservoirPressureGasFlowrate = variables.First(v => v.EngineName.Equals(ResultMapping.ReservoirPressureLine.GasFlowrate));
      VariableInfo reservoirPressureGasFlowrateP = variables.First(v => v.EngineName.Equals(ResultMapping.ReservoirPressureLine.GasFlowrateP));
      VariableInfo reservoirPressureOilFlowrate = variables.First(v => v.EngineName.Equals(ResultMapping.ReservoirPressureLine.OilFlowrate));
      VariableInfo reservoirPressureOilFlowrateP = variables.First(v => v.EngineName.Equals(ResultMapping.ReservoirPressureLine.OilFlowrateP));
      VariableInfo reservoirPressureLiquidFlowrate = variables.First(v => v.EngineName.Equals(ResultMapping.ReservoirPressureLine.LiquidFlowrate));
      VariableInfo reservoirPressureLiquidFlowrateP = variables.First(v => v.EngineName.Equals(ResultMapping.ReservoirPressureLine.LiquidFlowrateP));
      VariableInfo reservoirPressureMassFlowrate = variables.First(v => v.EngineName.Equals(ResultMapping.ReservoirPressureLine.MassFlowrate));
      VariableInfo reservoirPressureMassFlowrateP = variables.First(v => v.EngineName.Equals(ResultMapping.ReservoirPressureLine.MassFlowrateP));
      _reservoirPressureMap[OutputVariables.StocktankGasatNApoint] = new System.Tuple<VariableInfo, VariableInfo>(reservoirPressureGasFlowrate, reservoirPressureGasFlowrateP);
      _reservoirPressureMap[OutputVariables.StocktankOilatNApoint] = new System.Tuple<VariableInfo, VariableInfo>(reservoirPressureOilFlowrate, reservoirPressureOilFlowrateP);
      _reservoirPressureMap[OutputVariables.StocktankLiquidatNApoint] = new System.Tuple<VariableInfo, VariableInfo>(reservoirPressureLiquidFlowrate, reservoirPressureLiquidFlowrateP);
      _reservoirPressureMap[OutputVariables.MassFlowrateatNApoint] = new System.Tuple<VariableInfo, VariableInfo>(reservoirPressureMassFlowrate, reservoirPressureMassFlowrateP);

      // Inversion point descriptors fill both their public properties and their map.
      InversionPointGasFlowrate = variables.First(v => v.EngineName.Equals(ResultMapping.InversionPointLine.GasFlowrate));
      InversionPointGasFlowrateP = variables.First(v => v.EngineName.Equals(ResultMapping.InversionPointLine.GasFlowrateP));
      InversionPointOilFlowrate = variables.First(v => v.EngineName.Equals(ResultMapping.InversionPointLine.OilFlowrate));
      InversionPointOilFlowrateP = variables.First(v => v.EngineName.Equals(ResultMapping.InversionPointLine.OilFlowrateP));
      InversionPointLiquidFlowrate = variables.First(v => v.EngineName.Equals(ResultMapping.InversionPointLine.LiquidFlowrate));
      InversionPointLiquidFlowrateP = variables.First(v => v.EngineName.Equals(ResultMapping.InversionPointLine.LiquidFlowrateP));
      InversionPointMassFlowrate = variables.First(v => v.EngineName.Equals(ResultMapping.InversionPointLine.MassFlowrate));
      InversionPointMassFlowrateP = variables.First(v => v.EngineName.Equals(ResultMapping.InversionPointLine.MassFlowrateP));
      _inversionPointMap[OutputVariables.StocktankGasatNApoint] = new System.Tuple<VariableInfo, VariableInfo>(InversionPointGasFlowrate, InversionPointGasFlowrateP);
      _inversionPointMap[OutputVariables.StocktankOilatNApoint] = new System.Tuple<VariableInfo, VariableInfo>(InversionPointOilFlowrate, InversionPointOilFlowrateP);
      _inversionPointMap[OutputVariables.StocktankLiquidatNApoint] = new System.Tuple<VariableInfo, VariableInfo>(InversionPointLiquidFlowrate, InversionPointLiquidFlowrateP);
      _inversionPointMap[OutputVariables.MassFlowrateatNApoint] = new System.Tuple<VariableInfo, VariableInfo>(InversionPointMassFlowrate, InversionPointMassFlowrateP);

      // Liquid loading descriptors fill both their public properties and their map.
      LiquidLoadingGasFlowrate = variables.First(v => v.EngineName.Equals(ResultMapping.LiquidLoadingLine.GasFlowrate));
      LiquidLoadingGasFlowrateP = variables.First(v => v.EngineName.Equals(ResultMapping.LiquidLoadingLine.GasFlowrateP));
      LiquidLoadingOilFlowrate = variables.First(v => v.EngineName.Equals(ResultMapping.LiquidLoadingLine.OilFlowrate));
      LiquidLoadingOilFlowrateP = variables.First(v => v.EngineName.Equals(ResultMapping.LiquidLoadingLine.OilFlowrateP));
      LiquidLoadingLiquidFlowrate = variables.First(v => v.EngineName.Equals(ResultMapping.LiquidLoadingLine.LiquidFlowrate));
      LiquidLoadingLiquidFlowrateP = variables.First(v => v.EngineName.Equals(ResultMapping.LiquidLoadingLine.LiquidFlowrateP));
      LiquidLoadingMassFlowrate = variables.First(v => v.EngineName.Equals(ResultMapping.LiquidLoadingLine.MassFlowrate));
      LiquidLoadingMassFlowrateP = variables.First(v => v.EngineName.Equals(ResultMapping.LiquidLoadingLine.MassFlowrateP));
      _liquidLoadingMap[OutputVariables.StocktankGasatNApoint] = new System.Tuple<VariableInfo, VariableInfo>(LiquidLoadingGasFlowrate, LiquidLoadingGasFlowrateP);
      _liquidLoadingMap[OutputVariables.StocktankOilatNApoint] = new System.Tuple<VariableInfo, VariableInfo>(LiquidLoadingOilFlowrate, LiquidLoadingOilFlowrateP);
      _liquidLoadingMap[OutputVariables.StocktankLiquidatNApoint] = new System.Tuple<VariableInfo, VariableInfo>(LiquidLoadingLiquidFlowrate, LiquidLoadingLiquidFlowrateP);
      _liquidLoadingMap[OutputVariables.MassFlowrateatNApoint] = new System.Tuple<VariableInfo, VariableInfo>(LiquidLoadingMassFlowrate, LiquidLoadingMassFlowrateP);
      // Set only after all six maps are filled, so a throw anywhere above leaves the flag false
      // and the next call runs the whole method again.
      LineVariablesUpToDate = true;
    }

    /// <summary>
    /// Loads the descriptors for ExpectedVariables from the facade the first time only.
    /// </summary>
    private static void PopulateNodalVars(IVariablesApiFacade variablesApiFacade) {
      // A non-empty cache means an earlier call already loaded it, so the facade is not read
      // again.
      if (NodalOutputVaiables.Count > 0)
        return;
      // Read once here, so every lookup below uses the same variable set.
      Variables.Variables allVars = variablesApiFacade.Variables;
      // Looks for the first facade entry whose EngineName equals each expected output's Name. If
      // any expected name is absent, First throws partway through the loop, and the entries
      // already added stay in the cache.
      foreach (VariableInfo info in ExpectedVariables.Select(expectedVariable => allVars.VariablesInfo.First(v => v.EngineName == expectedVariable.Name)))
        NodalOutputVaiables.Add(info);
    }

    /// <summary>
    /// Fills the line cache from GetLineVariables, but only while it is still empty.
    /// </summary>
    private static void PopulateLineVariables(IVariablesApiFacade variablesApiFacade) {

      if (OperatingLinesVariables.Count > 0)
        return;


      // GetLineVariables is an iterator, so the facade is read and the dictionary is built only
      // when AddRange enumerates it.
      OperatingLinesVariables.AddRange(GetLineVariables(variablesApiFacade));
    }

    /// <summary>
    /// Yields the line descriptors in a fixed order: for each of the six lines, the flowrate and
    /// pressure entries for gas, oil, liquid and mass, then the fluid base variable last.
    /// </summary>
    private static IEnumerable<VariableInfo> GetLineVariables(IVariablesApiFacade variablesApiFacade) {
      Variables.Variables allVars = variablesApiFacade.Variables;
      // An index by engine name, so each lookup below is a single dictionary access rather than a
      // scan.
      Dictionary<string, VariableInfo> res = new Dictionary<string, VariableInfo>();
      foreach (VariableInfo info in allVars.VariablesInfo) {
        // Indexer assignment means that when two entries share an EngineName, the later one wins
        // instead of throwing.
        res[info.EngineName] = info;
      }

      // This array sets the order in which the lines' descriptors appear in
      // OperatingLinesVariables.
      ResultMapping.NodalOperatingLine[] lines = new ResultMapping.NodalOperatingLine[] {
        ResultMapping.MaxDrawdownLine,
        ResultMapping.ErosionalVelocityLine,
        ResultMapping.InversionPointLine,
        ResultMapping.LiquidLoadingLine,
        ResultMapping.AofpLine,
        ResultMapping.ReservoirPressureLine
      };

      // Each line yields ten lookups, so six lines plus the fluid base give 61 items. An engine
      // name missing from the index throws KeyNotFoundException during enumeration.
      foreach (ResultMapping.NodalOperatingLine line in lines) {
        yield return res[line.GasFlowrate];
        yield return res[line.GasFlowrateP];
        yield return res[line.OilFlowrate];
        yield return res[line.OilFlowrateP];
        yield return res[line.LiquidFlowrate];
        yield return res[line.LiquidFlowrateP];
        yield return res[line.MassFlowrate];
        yield return res[line.MassFlowrateP];
        yield return res[line.MassFlowrate];
        yield return res[line.MassFlowrateP];
      }
      // Yielded last, and the only descriptor here that does not belong to a line;
      // FluidBaseVariable later finds it by name.
      yield return res[ResultMapping.FluidBaseVAriable.Name];
    }
  }

}
