/*
 * Collects the stored simulation output of one task execution and turns it into SimulationResult
 * records, plus the branch and case resources that callers read through the public properties.
 * Populate picks a pipeline by operation type. Each pipeline first builds branch identities
 * (PopulateBranchIds) and, where it has cases, case identities (PopulateCaseIds) into shared maps.
 * The value steps that follow look those maps up through GetInvolvedEntity and GetCaseEntity, so
 * the identity steps must run first. Scalar values are read through two lookup tables keyed by XML
 * Schema type URIs. Failures are logged, their message and stack trace are kept in
 * PopulateMessages, and the exception is rethrown.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Web;
using Velroren.Production.Common.Diagnostics;
using Velroren.Production.Common.Radix;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.System;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Results;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Results.ModelCalibration;
using Velroren.Production.Engineering.WebApi.Controllers.Interfaces;
using Velroren.Production.Engineering.WebApi.Encoding;
using Velroren.Production.Engineering.WebApi.Metadata.Resources;
using Velroren.Production.Engineering.WebApi.Stingray.Interfaces;
using Velroren.Production.Engineering.WebApi.Stingray.Variables;
using System.IO;
using System.Threading;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;
using System.Diagnostics;
using VariableType = Velroren.Production.Engineering.WebApi.Stingray.Variables.VariableType;

namespace Velroren.Production.Engineering.WebApi.Stingray.Simulation {
  /// <summary>
  /// Results and resources are only ever appended, and the identity maps are filled once. A second
  /// Populate on the same instance therefore adds to the earlier output and reuses the first call's
  /// branch and case ids.
  /// </summary>
  public class PopulateResults : IPopulateResults {
    /// <summary>
    /// Identifies the run whose results every query reads. It is passed to the result service and
    /// to each helper populator.
    /// </summary>
    protected readonly TaskExecution _taskExecution;
    /// <summary>
    /// Holds resources only for branches that PopulateBranchIds could not match in the operation's
    /// keyword map. Matched branches reuse their existing ids and get no new resource here.
    /// </summary>
    private readonly List<BranchResource> _branchResourcess = new List<BranchResource>();
    private readonly List<CaseResource> _caseResourcess = new List<CaseResource>();
    /// <summary>
    /// Filled only on the nodal analysis path, from the PopulateNodalResults helper.
    /// </summary>
    private readonly List<CaseResource> _PlotCaseResourcess = new List<CaseResource>();
    /// <summary>
    /// Also handed to the spot report populator, which may add its own entries to this list.
    /// </summary>
    private readonly List<string> _populateMessages = new List<string>();
    /// <summary>
    /// Maps each profile key to a map from equipment name to that name's position in the profile's
    /// BranchEquipmentNames list. FindEquipmentIndexes fills it once per key.
    /// </summary>
    private readonly Dictionary<string, Dictionary<string, int>> _equipmentIndexesMap = new Dictionary<string, Dictionary<string, int>>();
    protected readonly List<ISimulationResult> _branchSimulationResults = new List<ISimulationResult>();
    private readonly List<ISimulationResult> _plotSimulationResults = new List<ISimulationResult>();
    private readonly List<ISimulationResult> _optimizerInitialSimulationResults = new List<ISimulationResult>();
    private readonly Dictionary<string, Dictionary<string, object>> _involvedEntitiesMap = new Dictionary<string, Dictionary<string, object>>();
    protected Dictionary<string, Dictionary<string, object>> _casesMap = new Dictionary<string, Dictionary<string, object>>();
    /// <summary>
    /// Lets GetCaseEntityFromCaseNumber go from a case number back to a name, and from the name to
    /// the entity in _casesMap.
    /// </summary>
    protected Dictionary<string, CaseNameAndNumber> _caseNameAndNumberMap = new Dictionary<string, CaseNameAndNumber>();
    /// <summary>
    /// Indexed by VariableInfo.DataType to read a value from a ResultCase. A data type outside
    /// these four keys makes the lookup throw KeyNotFoundException. Boolean and integer share one
    /// reader that only rejects null.
    /// </summary>
    protected readonly Dictionary<string, Func<ResultCase, string, IStrictOption<object>>> _primitiveCaseTypeToValue = new Dictionary<string, Func<ResultCase, string, IStrictOption<object>>> {
      { "http://www.w3.org/2001/XMLSchema#string", CaseValueString },
      { "http://www.w3.org/2001/XMLSchema#double", CaseValueDouble },
      { "http://www.w3.org/2001/XMLSchema#boolean", CaseValueBoolAndInteger },
      { "http://www.w3.org/2001/XMLSchema#integer", CaseValueBoolAndInteger }
    };

    /// <summary>
    /// Reads a named value from a set of scalar data items, keyed the same way. Double rejects NaN
    /// and string rejects null. Boolean and integer accept any item that is found, so a missing
    /// name is the only way those two yield nothing.
    /// </summary>
    private readonly Dictionary<string, Func<IEnumerable<ScalarDataItem>, string, IStrictOption<object>>> _primitiveTypeToValue = new Dictionary<string, Func<IEnumerable<ScalarDataItem>, string, IStrictOption<object>>> {
      { "http://www.w3.org/2001/XMLSchema#string", FindValueString },
      { "http://www.w3.org/2001/XMLSchema#double", FindValueDouble },
      { "http://www.w3.org/2001/XMLSchema#boolean", FindValueBoolean },
      { "http://www.w3.org/2001/XMLSchema#integer", FindValueInteger }
    };
    /// <summary>
    /// Result type names passed to the result service. The three fields select network branch
    /// results, branch-set system results and node results.
    /// </summary>
    private static readonly ResultAccessor.QueryCriteria _networkBranchResultCriteria;
    private static readonly ResultAccessor.QueryCriteria _systemBranchResultCriteria;
    private static readonly ResultAccessor.QueryCriteria _nNodeResultCriteria;
    /// <summary>
    /// Operation types for which profile population also runs the spot report step. It is assigned
    /// only in the static constructor.
    /// </summary>
    private static List<OperationTypeEnum> supportTypesForSpotReport;
    /// <summary>
    /// Lazily filled by BranchResults. _systemBranchResults below works the same way through
    /// SystemBranchResults.
    /// </summary>
    private ICollection<Result> _branchResults;
    private ICollection<Result> _systemBranchResults;
    /// <summary>
    /// Starts as an empty list, so the first GetNodeResults call always runs the query.
    /// </summary>
    private ICollection<Result> nodeResults = new List<Result>();
    /// <summary>
    /// Supplies unit measurements to the spot report and nodal helpers. When it is null, the spot
    /// report step is skipped and the nodal helper receives null units.
    /// </summary>
    private IVariablesResponse _variablesResponse;

    static PopulateResults() {
      _networkBranchResultCriteria = new ResultAccessor.QueryCriteria {
        ResultType = "NetworkSimulationBranchResult"
      };
      _systemBranchResultCriteria = new ResultAccessor.QueryCriteria {
        ResultType = "NetworkSimulationBranchSetSystemResult"
      };
      _nNodeResultCriteria = new ResultAccessor.QueryCriteria {
        ResultType = "NetworkSimulationNodeResult"
      };
      supportTypesForSpotReport = new List<OperationTypeEnum> { OperationTypeEnum.PressureTempProfileOperation, OperationTypeEnum.NodalAnalysis, OperationTypeEnum.SystemAnalysis, OperationTypeEnum.NetworkSimOperation, OperationTypeEnum.SystemPerformance };
    }

    public PopulateResults(TaskExecution taskExecution, IVariablesResponse variablesResponse) {
      _taskExecution = taskExecution;
      _variablesResponse = variablesResponse;
    }

    public IEnumerable<BranchResource> BranchResources { get { return _branchResourcess; } }

    public IEnumerable<CaseResource> CaseResources { get { return _caseResourcess; } }

    public IEnumerable<CaseResource> PlotCaseResources { get { return _PlotCaseResourcess; } }

    public Dictionary<string, Dictionary<string, int>> EquipmentIndexesMap { get { return _equipmentIndexesMap; } }

    public IEnumerable<ISimulationResult> BranchSimulationResults { get { return _branchSimulationResults; } }

    public IEnumerable<ISimulationResult> PlotSimulationResults { get { return _plotSimulationResults; } }

    public IEnumerable<string> PopulateMessages { get { return _populateMessages; } }

    public IEnumerable<ISimulationResult> OptimizerInitialSimulationResults { get { return _optimizerInitialSimulationResults; } }

    /// <summary>
    /// Network simulation and system performance share one pipeline. Every operation type not named
    /// here, such as data matching, well performance curves or pressure-temperature profiles, goes
    /// to PopulateSystemAndProfileResults. The bare throw keeps the original stack trace after the
    /// message has been recorded.
    /// </summary>
    public void Populate(IRunOperation runOperation, IStatus status, IEnumerable<VariableInfo> variables, IDomainObjectMetadataProvider provider, IUrlHelper urlHelper) {
      try {
        switch (runOperation.OperationType) {
          case OperationTypeEnum.NetworkSimOperation:
          case OperationTypeEnum.SystemPerformance:
            PopulateNetworkSimulationResults(runOperation, status, variables, provider, urlHelper);
            break;
          case OperationTypeEnum.NetworkOptimizerOperation:
            PopulateOptimizerResults(runOperation, status, variables, provider, urlHelper);
            break;
          case OperationTypeEnum.NodalAnalysis:
            PopulateNodalAnalysisResults(runOperation, status, variables, provider, urlHelper);
            break;
          case OperationTypeEnum.VFPTables:
            PopulateVfpTablesResults(runOperation, status, variables, provider, urlHelper);
            break;
          default:
            PopulateSystemAndProfileResults(runOperation, status, variables, provider, urlHelper);
            break;
        }
      } catch (System.Exception e) {
        NuLogger.Error("Failed to populate results");
        _populateMessages.Add(e.Message);
        _populateMessages.Add(e.StackTrace);
        throw;
      }
    }

    /// <summary>
    /// The cached collection is reused only when it is non-empty, so an empty query result causes a
    /// fresh query on every access. When no result service is registered, a new empty list is
    /// returned and nothing is cached.
    /// </summary>
    private ICollection<Result> BranchResults {
      get {
        if (_branchResults != null && _branchResults.Count > 0)
          return _branchResults;
        var service = ServiceDirectory.GetService<IResultService>();
        if (service == null)
          return new List<Result>();
        var qc = new UnstructureDataItemAccessor.QueryCriteria();
        _branchResults = service.Query(_taskExecution, _networkBranchResultCriteria, qc, null, null);
        return _branchResults;
      }
    }

    /// <summary>
    /// Same caching rules as BranchResults, but for branch-set system results. GetBranchNames uses
    /// these for operations that are not network simulation or system performance.
    /// </summary>
    private ICollection<Result> SystemBranchResults {
      get {
        if (_systemBranchResults != null && _systemBranchResults.Count > 0)
          return _systemBranchResults;
        var service = ServiceDirectory.GetService<IResultService>();
        if (service == null)
          return new List<Result>();
        var qc = new UnstructureDataItemAccessor.QueryCriteria();
        _systemBranchResults = service.Query(_taskExecution, _systemBranchResultCriteria, qc, null, null);
        return _systemBranchResults;
      }
    }

    /// <summary>
    /// Uses the same lazy pattern for node results. It is virtual so a subclass can supply node
    /// results from another source.
    /// </summary>
    protected virtual ICollection<Result> GetNodeResults() {
      if (nodeResults == null || nodeResults.Count == 0) {
        var service = ServiceDirectory.GetService<IResultService>();
        var qc = new UnstructureDataItemAccessor.QueryCriteria();
        nodeResults = service.Query(_taskExecution, _nNodeResultCriteria, qc, null, null);
      }
      return nodeResults;
    }

    /// <summary>
    /// Binds the static overload to this instance's task execution. Subclasses can override it to
    /// substitute the analysis object every pipeline reads from.
    /// </summary>
    protected virtual IAnalysisResult GetAnalysisResult(IRunOperation runOperation) {
      return GetAnalysisResult(runOperation, _taskExecution);
    }

    /// <summary>
    /// Network simulation and system performance get a NetworkSimulationResultSync. Every other
    /// operation gets a SystemAnalysisResultSync. Callers that need system data cast the result to
    /// SystemAnalysisResultSync, so on the network path that cast yields null. Callers own the
    /// returned object and dispose it.
    /// </summary>
    public static IAnalysisResult GetAnalysisResult(IRunOperation runOperation, TaskExecution taskExecution) {
      if (runOperation.IsNetWorkSimulationOrSystemPerformance) {
        return new NetworkSimulationResultSync(taskExecution, 
          ServiceDirectory.GetService<IResultService>(), ServiceDirectory.GetService<IOutputVariableCatalogService>(), 3);
      }
      return new SystemAnalysisResultSync(taskExecution, ServiceDirectory.GetService<IResultService>(), ServiceDirectory.GetService<IOutputVariableCatalogService>(), 3, DefaultProfilePlot.Default, unchecked((ESPSubOperationType)(-1)));
    }

    /// <summary>
    /// First() runs before the branch check, so an empty map throws InvalidOperationException even
    /// on the network path. For other operations every result attaches to the first branch entity,
    /// and the key is ignored, which is why those callers pass "". For network operations the key
    /// must be a branch name already in the map, or the indexer throws KeyNotFoundException.
    /// </summary>
    protected Dictionary<string, object> GetInvolvedEntity(IRunOperation runOperation, string key) {
      var involvedEntity = _involvedEntitiesMap.Values.First();
      if (runOperation.IsNetWorkSimulationOrSystemPerformance)
        involvedEntity = _involvedEntitiesMap[key];
      return involvedEntity;
    }

    /// <summary>
    /// Registers the profile keys as branch names, then emits one result per profile and per
    /// Profile-type variable that has values. The analysis object is cleared and disposed before
    /// the optional spot report step, which reads its own data.
    /// </summary>
    protected void PopulateProfileResults(IRunOperation runOperation, IStatus status, IEnumerable<VariableInfo> variables, Dictionary<int, KeywordInfo> keywordInfoMap) {
      status.SignalMessage("Populating profile Results");
      var variableInfos = variables.Where(v => v.VariableType == VariableType.Profile).ToList();
      using (var analysisResult = GetAnalysisResult(runOperation)) {
        var operationId = runOperation.OperationId.ToString();
        // can be performance profiles or data matchings profiles...
        var profilePlots = analysisResult.ResultProfileMap.ToList();
        // Profile keys double as branch names. PopulateBranchIds ignores them when branch ids were
        // already built earlier in the same pipeline.
        var branchNames = profilePlots.Select(profileResult => profileResult.Key).ToList();

        PopulateBranchIds(keywordInfoMap, operationId, branchNames);

        // profiles for a branch
        foreach (var profile in profilePlots.Where(kvp => !kvp.Key.StartsWith("spot", StringComparison.CurrentCultureIgnoreCase))) {
          var involvedEntity = GetInvolvedEntity(runOperation, profile.Key);
          // GetCaseEntity cuts the key at its first semicolon, so a profile key such as "Case1;2"
          // resolves to the case named "Case1". A key with no matching case gives a null case
          // entity.
          var caseEntity = GetCaseEntity(profile.Key);
          FindEquipmentIndexes(profile);
          foreach (var variableInfo in variableInfos) {
            // In this class FindProfileValues always returns Some. The IsNone check only matters
            // for an override that can report a missing variable.
            var values = FindProfileValues(profile.Value, variableInfo.EngineName);
            if (values.IsNone) continue;
            var simulationResult = new SimulationResult(values.Value, true, involvedEntity, caseEntity, variableInfo);
            _branchSimulationResults.Add(simulationResult);
          }
        }
        analysisResult.Clear();
      }
      // Runs after the using block, so the spot report populator does not depend on the disposed
      // analysis object.
      if (CanPopulateSpotReportResults(runOperation)) {
        PopulateSpotReportResults(runOperation, status);
      }
      status.SignalMessage("Profile results populated");
    }

    /// <summary>
    /// Builds the name-to-position map once per profile key, and the first profile seen for a key
    /// wins. Empty names are skipped, and a repeated name keeps its first position. For example,
    /// names ["Choke", "", "Pump", "Choke"] give {Choke: 0, Pump: 2}.
    /// </summary>
    private void FindEquipmentIndexes(KeyValuePair<string, ResultProfile> keyValuePair) {
      var branchEquipmentNames = FindProfileValues(keyValuePair.Value, "BranchEquipmentNames");
      if (!branchEquipmentNames.IsSome)
        return;
      var caseBranchId = keyValuePair.Key;
      if (_equipmentIndexesMap.ContainsKey(caseBranchId)) return;
      var equipmentIndexMap = new Dictionary<string, int>();
      _equipmentIndexesMap.Add(caseBranchId, equipmentIndexMap);
      var equipmentNames = branchEquipmentNames.Value.OfType<string>().ToList();
      for (var i = 0; i < equipmentNames.Count; i++) {
        var name = equipmentNames[i];
        if (!string.IsNullOrEmpty(name) && !equipmentIndexMap.ContainsKey(name))
          equipmentIndexMap.Add(name, i);
      }
    }

    /// <summary>
    /// A semicolon at position 0 is not treated as a separator, because the check needs a position
    /// greater than zero, so a key like ";x" is looked up whole. For example, "High Rate;3" becomes
    /// "High Rate". Unknown names return null, and callers pass that null on as the case entity.
    /// </summary>
    protected Dictionary<string, object> GetCaseEntity(string key) {
      var semiColon = key.IndexOf(";", StringComparison.InvariantCulture);
      if (semiColon > 0)
        key = key.Substring(0, semiColon);
      if (_casesMap.ContainsKey(key)) {
        return _casesMap[key];
      }
      return null;
    }

    /// <summary>
    /// Runs only while the case map is empty, unless forceIt is set. The counter advances only for
    /// names that are actually added, so a repeated name does not use up an index. For example,
    /// with operation id 42 and names ["Base", "High Rate"], the ids are "&lt;resource
    /// name&gt;?id=42#Cases#0#Base" and "...#Cases#1#High+Rate", because UrlEncode turns the space
    /// into '+'.
    /// </summary>
    protected void PopulateCaseIds(string operationId, IEnumerable<CaseNameAndNumber> caseNames, bool forceIt = false) {
      if (_casesMap.Any() && forceIt == false)
        return;

      var count = 0;
      foreach (var caseInfo in caseNames) {
        if (!_casesMap.ContainsKey(caseInfo.Name)) {
          var id = $"{SimulationResultsResource.MetaData.Name}?id={operationId}#Cases#{count++}#{HttpUtility.UrlEncode(caseInfo.Name)}";
          var caseResource = new CaseResource(caseInfo.Name, id, caseInfo.Number);
          _caseResourcess.Add(caseResource);
          var caseEntity = new Dictionary<string, object> {
            { "@id", id },
            { "@type", CaseResource.MetaData.ClassStingrayMetaName}
          };
          _casesMap.Add(caseInfo.Name, caseEntity);
          _caseNameAndNumberMap[caseInfo.Name] = caseInfo;
        }
      }
    }

    /// <summary>
    /// Picks the first case registered with that number. It returns null when no case has the
    /// number or when the name has no entity in _casesMap, which can happen after the nodal path
    /// has replaced that map.
    /// </summary>
    protected Dictionary<string,object> GetCaseEntityFromCaseNumber(int caseNumber) {
      var caseInfo = _caseNameAndNumberMap.Values.FirstOrDefault(c => c.Number == caseNumber);
      if (caseInfo == null)
        return null;
      Dictionary<string, object> caseEntity;
      _casesMap.TryGetValue(caseInfo.Name, out caseEntity);
      return caseEntity;
    }

    /// <summary>
    /// Branch names must be distinct, because Dictionary.Add throws on a repeated name. Generated
    /// indexes start at the number of distinct BranchId values in the keyword map, so they follow
    /// the keyword branches. For example, with two distinct keyword branch ids, operation 7 and an
    /// unmatched branch "Well A", the branch id is "7#Branches#2#Well+A".
    /// </summary>
    protected void PopulateBranchIds(Dictionary<int, KeywordInfo> keywordInfoMap, string operationId, IEnumerable<string> branchNames) {
      // already has been populated
      if (_involvedEntitiesMap.Any()) {
        return;
      }
      var networkBranchNames = keywordInfoMap.Values.Select((k) => k.BranchId).Distinct();
      var count = networkBranchNames.Count();
      foreach (var branchName in branchNames) {
        var networkBranch = keywordInfoMap.FirstOrDefault(k => k.Value.BranchName == branchName);
        string id;
        // FirstOrDefault on a dictionary yields a default pair (key 0, null value) when no keyword
        // entry has this branch name. Comparing with that default pair is how "not found" is
        // detected.
        if (networkBranch.Equals(default(KeyValuePair<int, KeywordInfo>))) {
          var branchNameEncoded = HttpUtility.UrlEncode(branchName);
          var branchId = $"{operationId}#Branches#{count++}#{branchNameEncoded}";
          id = $"{SimulationResultsResource.MetaData.Name}?id={branchId}";
          var branchResource = new BranchResource(Enumerable.Empty<BranchEquipmentResource>(), branchName, branchId);
          _branchResourcess.Add(branchResource);
        } else {
          // A branch found in the keyword map reuses that entry's BranchId, and no BranchResource
          // is created for it.
          id = SimulationResultsResource.MetaData.Name + "?id=" + networkBranch.Value.BranchId;
        }
        var involvedEntity = new Dictionary<string, object> {
            { "@id", id },
            { "@type", BranchResource.MetaData.ClassStingrayMetaName}
          };
        _involvedEntitiesMap.Add(branchName, involvedEntity);
      }
    }

    /// <summary>
    /// Picks network branch results or branch-set system results by operation kind. Only results
    /// that carry at least one item contribute a branch name.
    /// </summary>
    private IEnumerable<string> GetBranchNames(IRunOperation runOperation) {

      var branchResults = runOperation.IsNetWorkSimulationOrSystemPerformance ? BranchResults : SystemBranchResults;
      return branchResults.Where(branchResult => branchResult.ResultItems.Any()).Select(branchResult => branchResult.Name);
    }

    /// <summary>
    /// Data matching reads case names from profile keys instead of result groups. Otherwise a name
    /// found in several groups keeps only its last group's key as its number and moves to the end
    /// of the list. For example, group 1 holds A and B and group 2 holds A, which gives [B(1),
    /// A(2)].
    /// </summary>
    private IEnumerable<CaseNameAndNumber> GetCaseNameAndNumbers(SystemAnalysisResultSync systemAnalysisResultSync, IRunOperation runOperation) {
      var res = new List<CaseNameAndNumber>();
      if (runOperation.OperationType == OperationTypeEnum.DataMatchingOperation) {
        return GetDataMatchingCaseNameAndNumbers(systemAnalysisResultSync);
      }
      var groupMap = systemAnalysisResultSync.GroupMap.ToList();

      foreach (var caseGroup in groupMap) {
        foreach (var resultCase in caseGroup.Value.Cases) {
          var existing = res.FirstOrDefault(n => n.Name.Equals(resultCase.Name));
          if (existing != null)
            res.Remove(existing);

          var catchName = new CaseNameAndNumber(resultCase.Name, caseGroup.Key);
          res.Add(catchName);
        }
      }
      return res;
    }

    /// <summary>
    /// Each profile key must have the form "name;number". A key without a semicolon throws
    /// IndexOutOfRangeException, and a non-numeric number throws FormatException. Removing before
    /// adding lets the later key replace any entry the set treats as equal.
    /// </summary>
    private static IEnumerable<CaseNameAndNumber> GetDataMatchingCaseNameAndNumbers(SystemAnalysisResultSync systemAnalysisResultSync) {
      var res = new HashSet<CaseNameAndNumber>();
      var caseNames = systemAnalysisResultSync.ResultProfileMap.Select(kvp => kvp.Key).ToList();
      foreach (var caseName in caseNames) {
        var caseBranch = caseName.Split(';');
        var branchName = caseBranch[0];
        var caseNumber = Convert.ToInt32(caseBranch[1]);
        var catchName = new CaseNameAndNumber(branchName, caseNumber);
        res.Remove(catchName);
        res.Add(catchName);
      }
      return res;
    }

    /// <summary>
    /// Emits one result per System-type variable for every case whose Id equals its group key. The
    /// value is read through _primitiveCaseTypeToValue, and variables with no value for a case are
    /// skipped. All results share the single involved entity passed in.
    /// </summary>
    protected void PopulateSystemVariableResults(SystemAnalysisResultSync systemAnalysisResultSync,
        List<VariableInfo> variables, Dictionary<string, object> involvedEntity) {

      var resultGroups = systemAnalysisResultSync.GroupMap.ToList();
      var variableInfos = variables.Where(v => v.VariableType == VariableType.System).ToList();

      foreach (var caseGroup in resultGroups) {
        // Only the group's own case is taken, so cases listed in a group under another id are not
        // reported twice.
        var resultCases = caseGroup.Value.Cases.Where(c => c.Id == caseGroup.Key);

        foreach (var resultCase in resultCases) {
          var caseName = resultCase.Name;
          var caseEntity = GetCaseEntity(caseName);

          foreach (var variableInfo in variableInfos) {
            var result = _primitiveCaseTypeToValue[variableInfo.DataType].Invoke(resultCase, variableInfo.EngineName);
            if (result.IsNone) continue;

            var simulationResult = new SimulationResult(new List<object>() { result.Value }, true, involvedEntity, caseEntity, variableInfo);
            _branchSimulationResults.Add(simulationResult);
          }
        }
      }
    }
    
    /// <summary>
    /// The steps run in a fixed order. Branch ids come first, then case ids, because the data
    /// matching step looks case entities up by number in the maps PopulateCaseIds builds. System
    /// variables, equipment and boosters follow, then the optional profile, ESP and well curve
    /// steps, all of which read those same maps.
    /// </summary>
    private void PopulateSystemAndProfileResults(IRunOperation runOperation, IStatus status, IEnumerable<VariableInfo> vars, IDomainObjectMetadataProvider provider, IUrlHelper urlHelper) {

      var variables = vars.ToList();
      
      var keywordInfoMap = runOperation.OperationInput.KeywordInfoMap;
      var operationId = runOperation.OperationId.ToString();
      var branchNames = keywordInfoMap.Values.Select(k => k.BranchName).Distinct();
      PopulateBranchIds(keywordInfoMap, operationId, branchNames);
      // Non-network operations attach everything to the first branch entity, so the key is left
      // empty.
      var involvedEntity = GetInvolvedEntity(runOperation, "");

      using (var analysisResult = GetAnalysisResult(runOperation)) {
        var systemResultSync = analysisResult as SystemAnalysisResultSync;
        // When the analysis object is not a SystemAnalysisResultSync, nothing after this point
        // runs, including the profile, ESP and well curve steps.
        if (systemResultSync == null) return;

        var caseNames = GetCaseNameAndNumbers(systemResultSync, runOperation).ToList();

        PopulateCaseIds(operationId, caseNames);

        if (CanPopulateDataMatchingResults(runOperation)) {
          // Called for its side effect of adding data matching results. The returned case entities
          // are not used here.
          var _ = PopulateDataMatchingResults(runOperation, involvedEntity).ToList();
        }
        PopulateSystemVariableResults(systemResultSync, variables, involvedEntity);
        PopulateSystemEquipmentResults(systemResultSync, status, variables, provider, urlHelper);
        var accessMode = string.Empty;
        // An empty item type means every scalar item is considered. isSingleBranch makes booster
        // results carry the case entity named by each item.
        PopulateMultiPhaseBoosterResults(status, provider, urlHelper, accessMode, true);
        if (CanPopulateProfileResults(runOperation)) {
          PopulateProfileResults(runOperation, status, variables, keywordInfoMap);
        }
        if (CanPopulateEspCurves(runOperation)) {
          PopulateEspCurves(runOperation, status, provider, urlHelper, caseNames);
        }
        if (CanPopulateWellCurvesResults(runOperation)) {
          PopulateWellCurvesResults(runOperation, status, caseNames);
        }
      }
    }
    
    private static bool CanPopulateDataMatchingResults(IRunOperation runOperation) {
      return runOperation.OperationType == OperationTypeEnum.DataMatchingOperation;
    }

    private static bool CanPopulateWellCurvesResults(IRunOperation runOperation) {
      return runOperation.OperationType == OperationTypeEnum.WellPerformanceCurvesOperation;
    }

    private static bool CanPopulateEspCurves(IRunOperation runOperation) {
      return runOperation.OperationType == OperationTypeEnum.PressureTempProfileOperation;
    }

    /// <summary>
    /// Profiles are populated for every operation that reaches this pipeline except well
    /// performance curves.
    /// </summary>
    private static bool CanPopulateProfileResults(IRunOperation runOperation) {
      return runOperation.OperationType != OperationTypeEnum.WellPerformanceCurvesOperation;
    }

    private static bool CanPopulateSpotReportResults(IRunOperation runOperation) {
      return supportTypesForSpotReport.Contains(runOperation.OperationType);
    }

    /// <summary>
    /// Passing GetCaseEntity as a delegate lets the helper resolve case entities against this
    /// instance's current case map. Only SingleBranchOperation runs produce ESP curve results, and
    /// other operations return without adding anything.
    /// </summary>
    private void PopulateEspCurves(IRunOperation runOperation, IStatus status, IDomainObjectMetadataProvider provider, IUrlHelper urlHelper, IEnumerable<CaseNameAndNumber> caseData) {

      var populateEspPump = new PopulateEspCurvesResults(_taskExecution, caseData, GetCaseEntity) {
        UrlHelper = urlHelper,
        Status = status,
        Provider = provider
      };
      var operation = runOperation.Operation as SingleBranchOperation;
      if (operation == null) return;
      populateEspPump.Populate(operation);
      _branchSimulationResults.AddRange(populateEspPump.SimulationResults);
    }


    private void PopulateSpotReportResults(IRunOperation runOperation, IStatus status) {
      if (_variablesResponse == null)
        return;
      // The helper gets GetCaseEntity and GetInvolvedEntity as delegates and shares
      // _populateMessages, so its entries appear in PopulateMessages.
      var populateResults = new PopulateSpotReportResults(_taskExecution, GetCaseEntity, _variablesResponse.UnitMeasurements, GetInvolvedEntity, _populateMessages);
      populateResults.Populate(runOperation);
      _branchSimulationResults.AddRange(populateResults.SimulationResults);
    }

    /// <summary>
    /// Opens a fresh analysis object to find the first group's own case, then attaches the PWI file
    /// text to that case. Calling PopulateBranchIds again changes nothing once the branch map is
    /// filled.
    /// </summary>
    private void PopulateWellCurvesResults(IRunOperation runOperation, IStatus status, List<CaseNameAndNumber> caseNames) {

      var keywordInfoMap = runOperation.OperationInput.KeywordInfoMap;
      var operationId = runOperation.OperationId.ToString();
      var branchNames = keywordInfoMap.Values.Select(k => k.BranchName).Distinct();
      PopulateBranchIds(keywordInfoMap, operationId, branchNames);
      var involvedEntity = GetInvolvedEntity(runOperation, "");

      using (var analysisResult = GetAnalysisResult(runOperation)) {
        var systemResultSync = analysisResult as SystemAnalysisResultSync;
        var resultGroups = systemResultSync.GroupMap.ToList();

        // Registers only the first case name. When this is reached from
        // PopulateSystemAndProfileResults, the case map is already filled, so this call adds
        // nothing.
        PopulateCaseIds(operationId, new []{ caseNames.First() });
        
        var caseGroup = resultGroups.FirstOrDefault();
        // An empty group map makes FirstOrDefault return the default pair, which is how "no cases"
        // is detected.
        if (caseGroup.Equals(default(KeyValuePair<int, ResultGroup>))) {
          status.SignalError("Well curves operation: No cases found");
          return;
        }
        var resultCase = caseGroup.Value.Cases.First(c => c.Id == caseGroup.Key);
        if (resultCase == null) {
          status.SignalError("Well curves operation: No cases found");
          return;
        }
        var caseName = resultCase.Name;
        var caseEntity = GetCaseEntity(caseName);
        AddWellCurvePwiFile(runOperation, involvedEntity, caseEntity, status);
      }
    }

    /// <summary>
    /// The whole file is read into one string and stored as a single value. A missing file signals
    /// an error on the status and adds no result.
    /// </summary>
    private void AddWellCurvePwiFile(IRunOperation runOperation, Dictionary<string, object> involvedEntity, Dictionary<string, object> caseEntity, IStatus status) {
      var operation = runOperation.Operation as WellCurvesOperation;
      if (operation == null) return;
      var pwiFileName = operation.GetPwiFileName("");
      pwiFileName = Path.Combine(runOperation.OutputDirectory, pwiFileName);
      if (!File.Exists(pwiFileName)) {
        status.SignalError("Well Curve operation: cannot find pwi file : " + pwiFileName);
        return;
      }
      var varInfo = VariablesApiFacade.WellCurvesPwiVariable;
      var text = File.ReadAllText(pwiFileName);
      var simulationResult = new SimulationResult(new List<object> { text }, true, involvedEntity, caseEntity, varInfo);
      _branchSimulationResults.Add(simulationResult);
    }

    /// <summary>
    /// Reads the plain and temperature-including VFP table files from
    /// "SimulationOutputFileResultType" results. Each file that is absent is skipped. These results
    /// carry no case entity.
    /// </summary>
    private void PopulateVfpTablesResults(IRunOperation runOperation, IStatus status, IEnumerable<VariableInfo> vars, IDomainObjectMetadataProvider provider, IUrlHelper urlHelper) {

      var variables = vars.ToList();

      var keywordInfoMap = runOperation.OperationInput.KeywordInfoMap;
      var operationId = runOperation.OperationId.ToString();
      var branchNames = keywordInfoMap.Values.Select(k => k.BranchName).Distinct();
      PopulateBranchIds(keywordInfoMap, operationId, branchNames);
      var involvedEntity = GetInvolvedEntity(runOperation, "");

      var resultService = ServiceDirectory.GetService<IResultService>();
      var results = resultService.GetResults(_taskExecution).ToList();
      var fileResults = results.Where(res => res.ResultType == "SimulationOutputFileResultType");
      var vfpDataItem = fileResults.SelectMany(f => f.ResultItems.Where(ff => ff.Name == "VFPTableResultFile")).FirstOrDefault() as BinaryDataItem;
      var vfpWithTemperatureDataItem = fileResults.SelectMany(f => f.ResultItems.Where(ff => ff.Name == "VFPTableIncludeTemperatureResultFile")).FirstOrDefault() as BinaryDataItem;
      AddVfpSimulationResult(vfpDataItem, involvedEntity, VariablesApiFacade.VfpTablesVariable);
      AddVfpSimulationResult(vfpWithTemperatureDataItem, involvedEntity, VariablesApiFacade.VfpTablesWithTemperatureVariable);
    }

    /// <summary>
    /// Reading line by line and writing with AppendLine turns every line ending into
    /// Environment.NewLine and ends the text with one. For example, "a\nb" becomes "a", newline,
    /// "b", newline. Disposing the reader also closes BulkData.
    /// </summary>
    private void AddVfpSimulationResult(BinaryDataItem dataItem, Dictionary<string, object> involvedEntity, VariableInfo varInfo) {
      if (dataItem == null)
        return;
      var output = new StringBuilder();
      using (var reader = new StreamReader(dataItem.BulkData)) {
        string line;
        while ((line = reader.ReadLine()) != null) {
          output.AppendLine(line);
        }
      }
      var simulationResult = new SimulationResult(new List<object> { output.ToString() }, true, involvedEntity, null, varInfo);
      _branchSimulationResults.Add(simulationResult);
    }

    /// <summary>
    /// PopulateNodalResults does the main work while it is being constructed. Its case map then
    /// replaces _casesMap before the equipment, profile and ESP steps run, so those steps resolve
    /// cases to the nodal helper's ids.
    /// </summary>
    private void PopulateNodalAnalysisResults(IRunOperation runOperation, IStatus status,
        IEnumerable<VariableInfo> vars, IDomainObjectMetadataProvider provider, IUrlHelper urlHelper) {

      var variables = vars.ToList();
      var keywordInfoMap = runOperation.OperationInput.KeywordInfoMap;
      var operationId = runOperation.OperationId.ToString();
      var branchNames = keywordInfoMap.Values.Select(k => k.BranchName).Distinct();
      PopulateBranchIds(keywordInfoMap, operationId, branchNames);
      var involvedEntity = GetInvolvedEntity(runOperation, "");
      using (var analysisResult = GetAnalysisResult(runOperation)) {
        var populateNodalResults = new PopulateNodalResults(_taskExecution, variables, involvedEntity,
          analysisResult as SystemAnalysisResultSync, runOperation, status, _variablesResponse?.UnitMeasurements);
        _branchSimulationResults.AddRange(populateNodalResults.SimulationResults);
        _plotSimulationResults.AddRange(populateNodalResults.PlotSimulationResults);
        _caseResourcess.AddRange(populateNodalResults.CaseResources);
        _PlotCaseResourcess.AddRange(populateNodalResults.PlotCaseResources);
        _casesMap = populateNodalResults.CasesMap;
        var systemResultSync = analysisResult as SystemAnalysisResultSync;
        PopulateSystemEquipmentResults(systemResultSync, status, variables, provider, urlHelper);
        PopulateProfileResults(runOperation, status, variables, keywordInfoMap);
        PopulateEspCurves(runOperation, status, provider, urlHelper, populateNodalResults.CaseNamesMap);
      }
    }

    private void PopulateOptimizerResults(IRunOperation runOperation, IStatus status,
        IEnumerable<VariableInfo> vars, IDomainObjectMetadataProvider provider, IUrlHelper urlHelper) {


      var variables = vars.ToList();
      var keywordInfoMap = runOperation.OperationInput.KeywordInfoMap;
      var operationId = runOperation.OperationId.ToString();
      // Null branch names are removed because PopulateBranchIds uses them as dictionary keys, and
      // Dictionary.Add throws on a null key.
      var branchNames = keywordInfoMap.Values.Select(k => k.BranchName).Distinct().Where(b => b != null);
      PopulateBranchIds(keywordInfoMap, operationId, branchNames);
      var involvedEntity = GetInvolvedEntity(runOperation, "");
      var analysisResult = new SystemAnalysisResult(_taskExecution,
        ServiceDirectory.GetService<IResultService>(),
        ServiceDirectory.GetService<IOutputVariableCatalogService>(), 4);
      // Blocks the calling thread, spinning until the analysis result has finished loading. There
      // is no timeout.
      while (analysisResult.IsLoading)
        Thread.SpinWait(5);
      var optimizerResults = new PopulateOptimizerResults(_taskExecution, variables, involvedEntity, runOperation, status, provider, urlHelper);
      _branchSimulationResults.AddRange(optimizerResults.SimulationResults);
    }

    private void PopulateNetworkSimulationResults(IRunOperation runOperation, IStatus status, IEnumerable<VariableInfo> variables, IDomainObjectMetadataProvider provider, IUrlHelper urlHelper) {
      try {
        var keywordInfoMap = runOperation.OperationInput.KeywordInfoMap;
        var operationId = runOperation.OperationId.ToString();
        // Branch names come from branch results that carry items, so branches with no output get
        // no id. PopulateBranchResults later looks each such name up with GetInvolvedEntity.
        PopulateBranchIds(keywordInfoMap, operationId, GetBranchNames(runOperation));

        PopulateBranchResults(runOperation, variables);
        // Limits booster matching to items of this item type, plus items whose names are known
        // booster variables.
        const string accessMode = "NetworkSimulationBranchResultItemCumulatives";
        PopulateMultiPhaseBoosterResults(status, provider, urlHelper, accessMode);
        PopulateEquipmentResults(runOperation, status, variables, provider, urlHelper);
        PopulateProfileResults(runOperation, status, variables, keywordInfoMap);
      } catch (System.Exception e) {
        NuLogger.Error("Failed to populate network simulation results", e);
        _populateMessages.Add(e.Message);
        _populateMessages.Add(e.StackTrace);
        throw;
      }
    }

    /// <summary>
    /// Emits one case-less result per System-type variable for each branch result with items. The
    /// flow direction variable is tried first. When that yields nothing, the variable falls through
    /// to the generic scalar lookup by EngineName.
    /// </summary>
    private void PopulateBranchResults(IRunOperation runOperation, IEnumerable<VariableInfo> variables) {
      var systemVariableInfos = variables.Where(v => v.VariableType == VariableType.System).ToList();
      
      foreach (var branchResult in BranchResults) {
        if (!branchResult.ResultItems.Any())
          continue;
        
        var branchName = branchResult.Name;
        var involvedEntity = GetInvolvedEntity(runOperation, branchName);

        foreach (var variableInfo in systemVariableInfos) {
          var simulationResult = GetFlowDirectionResult(variableInfo, branchResult, involvedEntity);
          if (simulationResult != null) {
            _branchSimulationResults.Add(simulationResult);
            continue;
          }

          var result = _primitiveTypeToValue[variableInfo.DataType].Invoke(branchResult.ResultItems.OfType<ScalarDataItem>(), variableInfo.EngineName);
          if (result.IsNone) continue;

          var newSimulationResult = new SimulationResult(new List<object>() { result.Value }, true, involvedEntity, null, variableInfo);
          _branchSimulationResults.Add(newSimulationResult);
        }
      }
    }

    /// <summary>
    /// Returns a result only for the flow direction variable with a usable description. For
    /// example, "Op1;CaseA;x" loses its first segment to become "CaseA;x", and "CaseA" is stored as
    /// the value. If no semicolon remains, or it is at position 0, the method returns null.
    /// </summary>
    private static SimulationResult GetFlowDirectionResult(VariableInfo varInfo, Result branchResult, Dictionary<string, object> involvedEntity) {
      if (varInfo.Name != "FlowDirectionVariable")
        return null;
      if (string.IsNullOrEmpty(branchResult.Description))
        return null;
      var shortDescription = RemoveOperationNameFromDescription(branchResult.Description);
      var semiColonPosition = shortDescription.IndexOf(';');
      if (semiColonPosition < 1)
        return null;
      var caseName = shortDescription.Substring(0, semiColonPosition);
      var simulationResult = new SimulationResult(new List<object> { caseName }, true, involvedEntity, null, varInfo);
      return simulationResult;
    }

    /// <summary>
    /// Drops everything up to and including the first semicolon. For example, "Op;A;B" becomes
    /// "A;B", and a description without a semicolon becomes "".
    /// </summary>
    private static string RemoveOperationNameFromDescription(string description) {
      var split = description.Split(';').Skip(1);
      return string.Join(";", split);
    }

    /// <summary>
    /// Each node result with items must resolve to a model item and encode successfully, or an
    /// ArgumentNullException is thrown. Values are matched by variableInfo.Name, not EngineName.
    /// Results carry no case entity, only an optional item id.
    /// </summary>
    private void PopulateEquipmentResults(IRunOperation runOperation, IStatus status, IEnumerable<VariableInfo> variables, IDomainObjectMetadataProvider provider, IUrlHelper urlHelper) {
      var equipmentVariableInfos = variables.Where(v => v.VariableType == VariableType.Equipment).ToList();
      
      foreach (var equipmentResult in GetNodeResults()) {
        if (!equipmentResult.ResultItems.Any())
          continue;
        var equipment = GetNamedItemFromResult(equipmentResult);
        if (equipment == null)
          throw new ArgumentNullException("Equipment cannot be null");
        Trace.WriteLine(equipment.Name);

        var itemId = string.Empty;
        // Only system performance runs set an item id, to separate results of one piece of
        // equipment. A distributed-completion perforation uses the result name. A tubing section
        // whose result is named "T1" with description "Op;Case1" gets "Case1#T1".
        if (runOperation.OperationType == OperationTypeEnum.SystemPerformance) {
          var perforation = equipment as Perforation;
          if (perforation != null && perforation.IsDistributedCompletion()) {
            itemId = equipmentResult.Name;
          } else if (equipment is TubingSection) {
            itemId = $"{RemoveOperationNameFromDescription(equipmentResult.Description)}#{equipmentResult.Name}";
          }
        }

        var basicEncoder = new BasicEncoder();
        var itemModel = basicEncoder.Encode(equipment, urlHelper, status, provider);
        if (itemModel.IsNone)
          throw new ArgumentNullException("Encoded equipment cannot be null");
        var involvedEntity = itemModel.Value;
          
        foreach (var variableInfo in equipmentVariableInfos) {
          var result = _primitiveTypeToValue[variableInfo.DataType].Invoke(equipmentResult.ResultItems.OfType<ScalarDataItem>(), variableInfo.Name);
          if (result.IsNone) continue;

          var simulationResult = new SimulationResult(new List<object> { result.Value }, true, involvedEntity, null, variableInfo, itemId);
          _branchSimulationResults.Add(simulationResult);
        }
      }
    }

    /// <summary>
    /// The set removes repeated boosters using MultiphaseBooster's equality. Each item name is
    /// split on the booster name, and the last piece selects the booster variable. For example,
    /// "Pump1Power" split on "Pump1" gives ["", "Power"], and "Power" is looked up. A name that
    /// does not contain the booster name is looked up whole. A name that does contain it but whose
    /// last piece is unknown is not looked up again.
    /// </summary>
    private void PopulateMultiPhaseBoosterResults(IStatus status, IDomainObjectMetadataProvider provider,
      IUrlHelper urlHelper, string resultItemType, bool isSingleBranch = false) {
      var resultService = ServiceDirectory.GetService<IResultService>();
      if (resultService == null) return;
      var results = resultService.GetResults(_taskExecution);

      foreach (var result in results) {
        var resultItems = !string.IsNullOrEmpty(resultItemType)
          ? result.ResultItems.OfType<ScalarDataItem>().Where(r => r.ItemType == resultItemType || VariablesApiFacade.IsBoosterResultVariable(r.Name)).ToList()
          : result.ResultItems.OfType<ScalarDataItem>().ToList();
        if (!resultItems.Any())
          continue;
        var multiPhaseBoosters = GetNamedItemsFromResult(result).OfType<MultiphaseBooster>().ToList();
        var distincted = new HashSet<MultiphaseBooster>(multiPhaseBoosters);
        foreach (var equipment in distincted) {
          foreach (var resultItem in resultItems) {
            var split = resultItem.Name.Split(new[] { equipment.Name }, StringSplitOptions.None);
            VariableInfo boosterVariableInfo = null;
            if (split.Length >= 2) {
              boosterVariableInfo = VariablesApiFacade.GetBoosterVariableInfo(split[split.Length - 1]);
            }
            if (boosterVariableInfo == null && split.Length < 2) {
              boosterVariableInfo = VariablesApiFacade.GetBoosterVariableInfo(resultItem.Name);
            }
            if (boosterVariableInfo != null) {
              var basicEncoder = new BasicEncoder();
              var itemModel = basicEncoder.Encode(equipment, urlHelper, status, provider);
              if (itemModel.IsNone)
                throw new ArgumentNullException("Encoded equipment cannot be null");
              var involvedEntity = itemModel.Value;
              var caseEntity = default(Dictionary<string, object>);
              if (isSingleBranch) {
                var caseName = resultItem.GetCaseName();
                if (caseName != null)
                  caseEntity = GetCaseEntity(caseName);
              }
              var simulationResult = new SimulationResult(new List<object> { resultItem.Value }, true, involvedEntity, caseEntity, boosterVariableInfo, string.Empty);
              _branchSimulationResults.Add(simulationResult);
            }
          }
        }
      }
    }

    /// <summary>
    /// Only when a variable has a value is the node resolved and encoded, and a failure at either
    /// step throws. The case comes from the node's ProfileKey, or from the first part of the node
    /// key when ProfileKey matches no case.
    /// </summary>
    protected void PopulateSystemEquipmentResults(SystemAnalysisResultSync systemResultSync, IStatus status, IEnumerable<VariableInfo> variables, IDomainObjectMetadataProvider provider, IUrlHelper urlHelper) {
      var equipmentVariableInfos = variables.Where(v => v.VariableType == VariableType.Equipment).ToList();
      foreach (var profileNode in systemResultSync.NodeMap) {
        if (!profileNode.Value.DataItems.Any())
          continue;
        foreach (var equipmentVariableInfo in equipmentVariableInfos) {
          var result = _primitiveTypeToValue[equipmentVariableInfo.DataType].Invoke(profileNode.Value.DataItems, equipmentVariableInfo.Name);
          if (result.IsNone) continue;

          var equipment = GetModelItem(profileNode.Value.NodeKey);
          if (equipment == null)
            throw new ArgumentNullException("Equipment cannot be null");
          var basicEncoder = new BasicEncoder();
          var itemModel = basicEncoder.Encode(equipment, urlHelper, status, provider);
          if (itemModel.IsNone)
            throw new ArgumentNullException("Encoded equipment cannot be null");
          var involvedEntity = itemModel.Value;

          var caseEntity = GetCaseEntity(profileNode.Value.ProfileKey);
          if (caseEntity == null)
            caseEntity = GetCaseEntity(profileNode.Key.Item1);
          var simulationResult = new SimulationResult(new List<object> { result.Value }, true, involvedEntity, caseEntity, equipmentVariableInfo);
          _branchSimulationResults.Add(simulationResult);
        }
      }
    }

    /// <summary>
    /// SingleOrDefault throws when a result has more than one involved entity. No entity, or an id
    /// that cannot be resolved, gives null.
    /// </summary>
    private static NamedItem GetNamedItemFromResult(Result equipmentResult) {
      NamedItem equipment = null;
      var singleOrDefault = equipmentResult.InvolvedEntities.SingleOrDefault();
      if (singleOrDefault != null)
        equipment = GetModelItem(singleOrDefault.EntityId);
      return equipment;
    }

    /// <summary>
    /// The sequence is lazy, so each enumeration resolves every entity id again through
    /// GetModelItem.
    /// </summary>
    private static IEnumerable<NamedItem> GetNamedItemsFromResult(Result equipmentResult) {
      return equipmentResult.InvolvedEntities.Where(e => e != null)
        .Select(entity => GetModelItem(entity.EntityId)).Where(equipment => equipment != null);
    }

    /// <summary>
    /// The id is tried first as a durable id in the current workspace model, built into a facade
    /// when it resolves to a dictionary object. Failing that, a non-blank id is tried as an
    /// equipment name in the default network, then as a measurement point name whose connection
    /// point lies in that network. Any exception makes the method return null.
    /// </summary>
    private static NamedItem GetModelItem(string entityId) {
      try {
        NamedItem equipment = null;
        var modelService = DataHelper.GetCurrentWorkspaceModel();
        var durableId = new DurableId(modelService.DurableId.Source, entityId);
        var idResolver = ((DomainObjectBase) modelService).DataSource.Resolve(durableId);

        var dictionaryObject = idResolver as IDictionaryObjectEx;
        if (dictionaryObject != null) {
          var host = ServiceDirectory.GetService<IDomainObjectHost>();
          var namedItemSeabedImplAccessor = (NamedItemSeabedImplAccessor)host.Admin.GetImplAccessor(modelService.DataSource, typeof(NamedItemSeabedImpl));
          var impl = namedItemSeabedImplAccessor.CreateImpl(dictionaryObject);
          if (impl != null) {
            equipment = host.Admin.ToFacade<NamedItem>((IDomainObjectImpl)impl);
            return equipment;
          }
        }
        if (!string.IsNullOrWhiteSpace(entityId)) {
          var defaultNetwork = modelService.DefaultNetwork;
          // try equipment
          var equipmentCriteria = new EquipmentAccessor.QueryCriteria {Name = entityId, Network = defaultNetwork as Network};
          equipment = FacadeAccessor.Query<Equipment>(modelService.DataSource, equipmentCriteria).FirstOrDefault();
          // try measurement points
          if (equipment == null) {
            var mpCriteria = new MeasurementPointAccessor.QueryCriteria { Name = entityId };
            var measurementPoints = FacadeAccessor.Query<MeasurementPoint>(modelService.DataSource, mpCriteria);
            equipment = measurementPoints.FirstOrDefault(x => x.ConnectionPoint != null && x.ConnectionPoint.Network == defaultNetwork);
          }
        }
        return equipment;
      } catch (System.Exception) {
        return null;
      }
    }

    /// <summary>
    /// Always returns Some, and the method is virtual so overrides can report a missing variable.
    /// Cast is deferred, so the profile values are read only when the sequence is enumerated.
    /// </summary>
    protected virtual IStrictOption<IEnumerable<object>> FindProfileValues(ResultProfile result, string valueName) {
      var value = result[valueName];
      var res = value.Cast<object>();
      return StrictOption.Some(res);
    }

    /// <summary>
    /// Matches the item name with an exact, case-sensitive comparison and takes the first match. A
    /// missing item gives None, and otherwise the selector decides.
    /// </summary>
    private static IStrictOption<TValue> FindValue<TValue>(IEnumerable<ScalarDataItem> items,
                                                           string valueName,
                                                           Func<ScalarDataItem, IStrictOption<TValue>> selector) {
      var dataItem = items.FirstOrDefault(x => x.Name == valueName);
      if (dataItem == null) return StrictOption.None<TValue>();
      return selector.Invoke(dataItem);
    }

    private static IStrictOption<object> FindValueDouble(IEnumerable<ScalarDataItem> result, string valueName) {
      return FindValue(result, valueName, x => DataHelper.IsNaN(x.DoubleValue) ? StrictOption.None<object>() : StrictOption.Some<object>(x.DoubleValue));
    }

    private static IStrictOption<object> FindValueString(IEnumerable<ScalarDataItem> result, string valueName) {
      return FindValue(result, valueName, x => x.StringValue == null ? StrictOption.None<object>() : StrictOption.Some<object>(x.StringValue));
    }

    private static IStrictOption<object> FindValueBoolean(IEnumerable<ScalarDataItem> result, string valueName) {
      return FindValue(result, valueName, x => StrictOption.Some<object>(x.BooleanValue));
    }

    private static IStrictOption<object> FindValueInteger(IEnumerable<ScalarDataItem> result, string valueName) {
      return FindValue(result, valueName, x => StrictOption.Some<object>(x.IntegerValue));
    }

    /// <summary>
    /// The stored value must be a boxed double, because the unboxing cast throws
    /// InvalidCastException for any other numeric type. NaN is reported as None, and the original
    /// boxed value is returned.
    /// </summary>
    private static IStrictOption<object> CaseValueDouble(ResultCase resultCase, string valueName) {
      var value = resultCase[valueName];
      if (value == null) {
        return StrictOption.None<object>();
      }
      var result = (double)value;
      if (DataHelper.IsNaN(result)) {
        return StrictOption.None<object>();
      }
      return StrictOption.Some<object>(value);
    }

    /// <summary>
    /// Unlike FindValueString, an empty string also counts as no value here.
    /// </summary>
    private static IStrictOption<object> CaseValueString(ResultCase resultCase, string valueName) {
      var value = resultCase[valueName];
      if (value == null) {
        return StrictOption.None<object>();
      }
      var result = (string)value;
      if (string.IsNullOrEmpty(result)) {
        return StrictOption.None<object>();
      }
      return StrictOption.Some<object>(value);
    }
    private static IStrictOption<object> CaseValueBoolAndInteger(ResultCase resultCase, string valueName) {
      var value = resultCase[valueName];
      if (value == null) {
        return StrictOption.None<object>();
      }
      return StrictOption.Some<object>(value);
    }

    /// <summary>
    /// Wraps every calibration result and orders the results by the integer value of their status.
    /// Results sharing a vertical-plus-horizontal name key are merged into one row. The first
    /// result in that order creates the row and fixes its calibrated flag, which needs a converged
    /// status and measured data, and later results only update the row.
    /// </summary>
    private IEnumerable<Dictionary<string, object>> PopulateDataMatchingResults(IRunOperation runOperation, Dictionary<string, object> involvedEntity) {
      var resultService = ServiceDirectory.GetService<IResultService>();
      var results = resultService.GetResults(_taskExecution, "FCMatchingSimulationResult");
      var orderedCalibrationResults = results.Select(r => new ModelCalibrationCaseResult(r, runOperation.Operation as ModelCalibrationOperation)).OrderBy(c => (int)c.Status);
      var caseDictionary = new Dictionary<string, ModelCalibrationResultRowModel>();

      foreach (var caseResult in orderedCalibrationResults) {
        var key = caseResult.VerticalName + caseResult.HorizontalName;
        ModelCalibrationResultRowModel rowModel;
        if (caseDictionary.TryGetValue(key, out rowModel)) {
          rowModel.Update(caseResult);
        }
        else {
          var isCalibratedResult = caseResult.Status == ModelCalibrationResultStatus.Converged && caseResult.ModelCalibrationDataRow.HasMeassuredData;
          rowModel = new ModelCalibrationResultRowModel(caseResult, isCalibratedResult);
          caseDictionary[key] = rowModel;
        }
      }

      return PopulateDataMatchingResults(involvedEntity, caseDictionary);
    }

    /// <summary>
    /// Each row is attached to the case numbered 3 when calibrated and to case 2 otherwise. It then
    /// adds the same 16 correlation and RMS results. If no case has that number, the results carry
    /// a null case entity and a null is added to the returned list.
    /// </summary>
    private IEnumerable<Dictionary<string, object>> PopulateDataMatchingResults(Dictionary<string, object> involvedEntity, Dictionary<string, ModelCalibrationResultRowModel> allResults) {
      var caseEntities = new List<Dictionary<string, object>>();
      foreach (var value in allResults.Values) {
        var caseNumber = value.IsCalibratedResult ? 3 : 2;
        var caseEntity = GetCaseEntityFromCaseNumber(caseNumber);
        caseEntities.Add(caseEntity);
        AddResult(involvedEntity, caseEntity, value.HorizontalCorrelationName, FlowCorrelationVariablesMapping.HorizontalCorrelationName);
        AddResult(involvedEntity, caseEntity, value.VerticalCorrelationName, FlowCorrelationVariablesMapping.VerticalCorrelationName);
        AddResult(involvedEntity, caseEntity, value.CalibratedVerticalFrictionFactor, FlowCorrelationVariablesMapping.CalibratedVerticalFrictionFactor);
        AddResult(involvedEntity, caseEntity, value.CalibratedVerticalHoldupFactor, FlowCorrelationVariablesMapping.CalibratedVerticalHoldupFactor);
        AddResult(involvedEntity, caseEntity, value.CalibratedHorizontalFrictionFactor, FlowCorrelationVariablesMapping.CalibratedHorizontalFrictionFactor);
        AddResult(involvedEntity, caseEntity, value.CalibratedHorizontalHoldupFactor, FlowCorrelationVariablesMapping.CalibratedHorizontalHoldupFactor);
        AddResult(involvedEntity, caseEntity, value.CalibratedUValueMultiplier, FlowCorrelationVariablesMapping.CalibratedUValueMultiplier);
        AddResult(involvedEntity, caseEntity, value.CalibratedPressureRMS, FlowCorrelationVariablesMapping.CalibratedPressureRMS);
        AddResult(involvedEntity, caseEntity, value.CalibratedTemperatureRMS, FlowCorrelationVariablesMapping.CalibratedTemperatureRMS);
        AddResult(involvedEntity, caseEntity, value.CalibratedHoldupRMS, FlowCorrelationVariablesMapping.CalibratedHoldupRMS);
        AddResult(involvedEntity, caseEntity, value.CalibratedTotalRMS, FlowCorrelationVariablesMapping.CalibratedTotalRMS);
        AddResult(involvedEntity, caseEntity, value.InitialPressureRMS, FlowCorrelationVariablesMapping.InitialPressureRMS);
        AddResult(involvedEntity, caseEntity, value.InitialTemperatureRMS, FlowCorrelationVariablesMapping.InitialTemperatureRMS);
        AddResult(involvedEntity, caseEntity, value.InitialHoldupRMS, FlowCorrelationVariablesMapping.InitialHoldupRMS);
        AddResult(involvedEntity, caseEntity, value.InitialTotalRMS, FlowCorrelationVariablesMapping.InitialTotalRMS);
        AddResult(involvedEntity, caseEntity, value.Status, FlowCorrelationVariablesMapping.Status);
      }

      return caseEntities;
    }

    /// <summary>
    /// Wraps the value in a one-element array without checking it, so a null value still produces a
    /// result.
    /// </summary>
    private void AddResult(Dictionary<string, object> involvedEntity, Dictionary<string, object> caseEntity, object obj, VariableInfo varInfo) {
      var simulationResult = new SimulationResult(new[] { obj }, true, involvedEntity, caseEntity, varInfo);
      _branchSimulationResults.Add(simulationResult);
    }

  }
}
