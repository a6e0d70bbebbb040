/*
 * Represents one system performance case as a list of sensitivity descriptions. It supplies input
 * values by domain object and property, creates scalar result items for the case, forwards result
 * events to the system performance result service, and stores the operation's branch maps. A
 * normal instance takes its case from an index, while GetEmpty builds one with no descriptions,
 * index 0 and the Empty case. Lookups scan the list and match on the item's Id and the property
 * name, so if several descriptions share a key the first one wins.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Engine;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Results;

namespace Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.SystemPerformance
{
    [DebuggerDisplay("{ToDebugString()}")]
    public class SystemPerformanceSensitivityValueAndCaseResultProvider : List<SystemPerformanceSensitivityDescription>,
        ISystemPerformanceCaseResult, IBranchEquipmentAndTopology, ISystemPerformanceSensitivityValueProvider
    {
        private const string EmptyLabel = "EmptyLabel";
        private const string SystemPerformanceCaseName = "SystemPerformanceCaseName";

        private readonly int m_index;
        private readonly bool m_isEmpty;
        private readonly SystemPerformanceOperation m_operation;
        private IResultService m_resultService;
        /// <summary>
        /// Resolved once at construction; the calls below use ?. so a null service turns them into
        /// no-ops.
        /// </summary>
        private readonly ISystemPerformanceResultService m_systemPerformanceResultService = ServiceDirectory.GetService<ISystemPerformanceResultService>();

        public SystemPerformanceSensitivityValueAndCaseResultProvider(SystemPerformanceOperation operation, IEnumerable<SystemPerformanceSensitivityDescription> cases, int index)
            : base(cases)
        {
            m_operation = operation;
            m_index = index;
            SystemPerformanceCase = SystemPerformanceCaseHelper.GetCaseFromCaseIndex(Index);
        }

        /// <summary>
        /// Used only by GetEmpty, which leaves Index at 0 and the list without descriptions.
        /// </summary>
        private SystemPerformanceSensitivityValueAndCaseResultProvider(SystemPerformanceOperation operation)
        {
            m_operation = operation;
            m_isEmpty = true;
            SystemPerformanceCase = SystemPerformanceCase.Empty;
        }

        public static SystemPerformanceSensitivityValueAndCaseResultProvider GetEmpty(SystemPerformanceOperation operation)
        {
            return new SystemPerformanceSensitivityValueAndCaseResultProvider(operation);
        }

        public string ToDebugString()
        {
            if (IsEmpty)
                return CaseId;

            // Shows the case id followed by the description count, for example " (3)" after the id
            // for three descriptions.
            return string.Format("{0} ({1})", CaseId, Count);
        }

        public int Index => m_index;
        public bool IsEmpty => m_isEmpty;
        public SystemPerformanceCase SystemPerformanceCase { get; private set; }

        public string CaseId => IsEmpty ? "Empty" : SystemPerformanceCaseHelper.GenerateCaseId(Index);

        public SystemPerformanceOperation Operation => m_operation;

        /// <summary>
        /// Yields one scalar item for each description whose value is a double or an int and skips
        /// other value types. A final Case item then carries CaseId, the full description count as
        /// text, and a flag that is false for the empty case. For example, values 1.5, 2 and "x"
        /// yield two items plus a Case item with count "3".
        /// </summary>
        public IEnumerable<ScalarDataItem> CreateResults()
        {
            foreach (var description in this)
            {
                if (description.Value is double doubleValue)
                {
                    yield return ResultService.CreateScalarDataItem(description.PropertyName, description.NamedItem.Name, string.Empty,
                                                                    description.Name, description.Measurement, doubleValue);
                }
                else if (description.Value is int intValue)
                {
                    yield return ResultService.CreateScalarDataItem(description.PropertyName, description.NamedItem.Name, string.Empty,
                                                                    description.Name, description.Measurement, intValue);
                }
            }

            var count = Convert.ToString(Count);
            yield return ResultService.CreateScalarDataItem(CaseId, "Case", count, string.Empty, string.Empty, !IsEmpty);
        }

        public void ResultCreated(Result result, TaskExecution taskExecution, SystemPerformanceResultTypes resultType)
        {
            m_systemPerformanceResultService?.ResultCreated(result, taskExecution, SystemPerformanceCase, resultType);
        }

        public void AllResultsCreated(TaskExecution taskExecution, SystemPerformanceResultTypes resultType)
        {
            // Only node results signal completion to the service; other result types are ignored
            // here.
            if (resultType == SystemPerformanceResultTypes.NodeResult)
            {
                m_systemPerformanceResultService?.AllResultsParsed(taskExecution, CaseId, resultType);
            }
        }

        public void SetBranchEquipmentMap(object operationId,
                                          Dictionary<string, IList<INamedExtension>> branchEquipmentMap,
                                          Dictionary<string, Tuple<INamedExtension, INamedExtension>> branchTopologyMap,
                                          Dictionary<string, NetworkBranchInfoForResults> branchInfoMap)
        {
            OperationId = operationId;

            // Builds a new map rather than changing the caller's. Each branch keeps its equipment
            // except items whose exact runtime type is CheckValve, so subclasses of CheckValve are
            // kept. The topology and info maps are stored as given.
            var equipmentMap = new Dictionary<string, IList<INamedExtension>>();
            foreach (var branch in branchEquipmentMap)
            {
                equipmentMap[branch.Key] = branch.Value.Where(x => x.GetType() != typeof(CheckValve)).ToList();
            }

            OperationBranchEquipmentMap = equipmentMap;
            OperationBranchTopologyMap = branchTopologyMap;
            OperationBranchInfoMap = branchInfoMap;
        }

        public object OperationId { get; private set; }
        public Dictionary<string, IList<INamedExtension>> OperationBranchEquipmentMap { get; private set; }
        public Dictionary<string, Tuple<INamedExtension, INamedExtension>> OperationBranchTopologyMap { get; private set; }
        public Dictionary<string, NetworkBranchInfoForResults> OperationBranchInfoMap { get; private set; }

        public bool HasDataForDomainObjectAndProperty(NamedItem domainObject, string propertyName)
        {
            return this.Any(s => s.NamedItem.Id == domainObject.Id && s.PropertyName == propertyName);
        }

        public object GetValue(NamedItem domainObject, string propertyName)
        {
            var description = this.FirstOrDefault(s => s.NamedItem.Id == domainObject.Id && s.PropertyName == propertyName);
            return description?.Value;
        }

        /// <summary>
        /// The flag separates a missing entry from one whose Value is null, which GetValue cannot
        /// do. A miss returns false, null and an empty measurement.
        /// </summary>
        public (bool, object, string) GetValueAndData(NamedItem domainObject, string propertyName)
        {
            var description = this.FirstOrDefault(s => s.NamedItem.Id == domainObject.Id && s.PropertyName == propertyName);
            if (description != null)
                return (true, description.Value, description.Measurement);

            return (false, null, string.Empty);
        }

        /// <summary>
        /// Resolved on first use and cached.
        /// </summary>
        private IResultService ResultService => m_resultService ?? (m_resultService = ServiceDirectory.GetService<IResultService>());
    }
}
