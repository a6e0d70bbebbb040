/*
 * Builds the context that result processing reads. It records the operation, the requested case
 * IDs, the result sets and the sensitivities, plus an output-variable list merged with the
 * operation's extra variables. Type tests on Operation report which operation kind is running.
 * ImplResultsContextFactory chooses how the context is built: an ESPDesignOperation goes through
 * ilo83blg2bbdtjofi9qdh1w, which builds it from the ESP design context's DesignOperation and then
 * replaces UserDefinedFlowPathNodes, and every other operation goes straight to
 * ImplResultsContext.Create. The extension methods reach the well head and its boosters only when
 * the operation is a SingleBranchOperation.
 */
using System.Collections.Generic;
using System.Linq;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Results;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation;
using System.Runtime.CompilerServices;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.MemoryResidentEngine;
using Velroren.Production.Engineering.Model.Infrastructure;

namespace Velroren.Production.Engineering.Model.StandardDomain.Simulation.Results
{
    class ImplResultsContext : IImplResultsContext
    {
        public IOperationExtension Operation { get; private set; }
        public int[] RequestedCaseIDs { get; private set; }
        public IDictionary<string, Result> ResultSets { get; private set; }
        public IEnumerable<IOutputVariable> OutputVariables { get; private set; }

        // Specialization checks
        public bool IsNodalAnalysisOperation { get { return Operation is NodalAnalysisOperation; } }
        public bool IsPressureTemperatureProfileOperation { get { return Operation is PressureTempProfileOperation; } }
        public bool IsVFPTablesOperation { get { return Operation is VFPTablesOperation; } }
        public bool IsNetworkSimOperation { get { return Operation is NetworkSimOperation; } }
        public bool IsSystemAnalysisOperation { get { return Operation is SystemAnalysisOperation; } }
        /// <summary>
        /// True only when Operation is a ModelCalibrationOperation.
        /// </summary>
        public bool IsFCMatchingOperation { get { return Operation is ModelCalibrationOperation; } }
        /// <summary>
        /// The setter is internal so the ESP design path can replace the empty list that Create
        /// assigns.
        /// </summary>
        public IEnumerable<UserDefinedFlowPathNode> UserDefinedFlowPathNodes { get; internal set; }
        public string OnCaseFinishedEventArgContext { get { return string.Empty; } }
        public string GetDescription(string description)
        {
            return description;
        }
        public IEnumerable<ISensitivityVariableExtension> Sensitivities { get; private set; }
        /// <summary>
        /// outputVariables and operation.AdditionalOutputVariables are both enumerated without null
        /// checks, so either being null throws.
        /// </summary>
        public static IImplResultsContext Create(IOperationExtension operation, int[] requestedCaseIDs, IDictionary<string, Result> resultSets,
            IEnumerable<IOutputVariable> outputVariables, IEnumerable<ISensitivityVariableExtension> sensitivities)
        {
            var outputVars = outputVariables.ToList();
            // An extra variable is appended only if no caller variable has the same Code and
            // VariableType, and caller variables keep their order at the front. For example,
            // caller (P, Node) with extras (P, Node) and (T, Node) gives [(P, Node), (T, Node)].
            var additionalOutputVars = operation.AdditionalOutputVariables.Where(variable => !outputVars.Any(o => o.Code == variable.Code && o.VariableType == variable.VariableType)).ToList();
            outputVars.AddRange(additionalOutputVars);

            // UserDefinedFlowPathNodes starts as an empty list, so it is never null on a freshly
            // created context.
            return new ImplResultsContext
            {
                Operation = operation,
                RequestedCaseIDs = requestedCaseIDs,
                ResultSets = resultSets,
                OutputVariables = outputVars,
                UserDefinedFlowPathNodes = new List<UserDefinedFlowPathNode>(),
                Sensitivities = sensitivities
            };
        }
    }

    static class ImplResultsContextExtensions
    {
        public static bool IsMultiPointing(this IImplResultsContext context)
        {
            // A null Operation or any operation that is not a SingleBranchOperation gives false.
            var wellOp = context.Operation as SingleBranchOperation;
            return wellOp != null && wellOp.IsWellMultiPointing;
        }

        /// <summary>The boosters of the context's well that the enabled branches name among their equipment.</summary>
        public static IEnumerable<MultiphaseBooster> GetPumpResults(this IImplResultsContext context, IEngine engine, Engine.BranchData[] branches)
        {
            // Null branches and branches with null EquipmentNames are skipped. The set removes
            // duplicate names and matches them with the default case-sensitive string comparison.
            var names = new HashSet<string>(branches.Where(b => b?.EquipmentNames != null).SelectMany(b => b.EquipmentNames));
            var wellHead = context.WellHead();
            // Returns an empty sequence rather than null when the context has no well head.
            return wellHead == null ? Enumerable.Empty<MultiphaseBooster>() : wellHead.AllEquipments<MultiphaseBooster>().Where(b => names.Contains(b.Name));
        }

        public static WellHead WellHead(this IImplResultsContext context)
        {
            var wellOp = context.Operation as SingleBranchOperation;
            // Null both when the operation is not single-branch and when its Context is not a
            // WellHead.
            return wellOp != null ? wellOp.Context as WellHead : null;
        }
    }

    /// <summary>The results context of an ESP design sub-operation: its design operation, with the user-defined nodes added to the well's flow path.</summary>
    static class ilo83blg2bbdtjofi9qdh1w
    {
        public static IImplResultsContext Create(Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.ESPDesignContext espDesignOperationContext,
            int[] requestedCaseIDs, IDictionary<string, Result> resultSets, IEnumerable<IOutputVariable> outputVariables)
        {
            // The cast is needed because the UserDefinedFlowPathNodes setter exists only on the
            // class, not on the interface. Sensitivities are always empty on this path.
            var context = (ImplResultsContext)ImplResultsContext.Create(espDesignOperationContext.DesignOperation, requestedCaseIDs, resultSets, outputVariables, Enumerable.Empty<ISensitivityVariableExtension>());
            // A null node list from the design context becomes an empty array, so consumers can
            // enumerate without checking.
            context.UserDefinedFlowPathNodes = espDesignOperationContext.UserDefinedFlowPathNodes ?? new UserDefinedFlowPathNode[0];
            return context;
        }
    }

    static class ImplResultsContextFactory
    {
        public static IImplResultsContext Create(IOperationExtension operation, Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.ESPDesignContext espDesignOperationContext,
            int[] requestedCaseIDs, IDictionary<string, Result> resultSets, IEnumerable<IOutputVariable> outputVariables, IEnumerable<ISensitivityVariableExtension> sensitivities)
        {
            // Only the operation's runtime type decides the path.
            if (operation is ESPDesignOperation)
            {
                // On this path the operation argument and the sensitivities are not passed on; the
                // context's Operation becomes espDesignOperationContext.DesignOperation instead.
                return ilo83blg2bbdtjofi9qdh1w.Create(espDesignOperationContext, requestedCaseIDs, resultSets, outputVariables);
            }
            else
            {
                return ImplResultsContext.Create(operation, requestedCaseIDs, resultSets, outputVariables, sensitivities);
            }
        }
    }
}
