/*
 * Describes one simulation run: its identity, input parameters, status, operation type and wrapped
 * operation, plus its results, messages and output directory. Nothing in the interface sets a call
 * order; OperationInput, ResultSource and SequenceNumber are the only members callers can
 * reassign.
 */
namespace Velroren.Production.Engineering.WebApi.Stingray.Interfaces
{
    using System;
    using System.Collections.Generic;
    using Velroren.Production.Common.Radix;
    using Model.Infrastructure.Data;
    using Model.StandardDomain;
    using Model.StandardDomain.Simulation.Operation;

    public interface IRunOperation
    {
        Guid OperationId { get; }

        ISimulationInputParameters SimulationInputParameters { get; }

        RunOperationStatus RunOperationStatus { get; }

        OperationInput OperationInput { get; set; }

        TaskExecution ResultSource { get; set; }

        bool Success { get; }

        IEnumerable<ISimulationResult> Results { get; }

        IPopulateResults PopulateResults { get; }

        /// <summary>
        /// Looks up a domain object by its durable id and returns it as an INuIdentifiable.
        /// </summary>
        INuIdentifiable Resolve(DurableId id);

        OperationTypeEnum OperationType { get; }

        List<SimulationMessageInfo> GetSimulationMessagesList();

        /// <summary>
        /// Has a setter, so a run's place in a sequence can be set after the run exists.
        /// </summary>
        int SequenceNumber { get; set; }

        string OutputDirectory { get; }

        IOperationExtension Operation { get; }

        bool IsNetWorkSimulationOrSystemPerformance { get; }
    }
}
