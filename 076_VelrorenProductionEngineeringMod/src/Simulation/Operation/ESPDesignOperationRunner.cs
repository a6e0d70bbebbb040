using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Threading;
using System.Threading.Tasks;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Logger;
using Velroren.Production.Engineering.Model.Infrastructure.Subscription;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.MemoryResidentEngine;
using Velroren.Production.Engineering.Model.StandardDomain.Validators;
using Expressions = Velroren.Production.Engineering.Model.Infrastructure.Expressions;

namespace Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation
{
    /// <summary>
    /// Wraps aggregate event arguments to report property changes of the ESP design operation.
    /// </summary>
    internal class ESPDesignOperationEventArgs : IImplESPDesignOperationEventArgs
    {
        readonly AggregateEventArgs m_aggregateEventArgs;

        ESPDesignOperationEventArgs(AggregateEventArgs aggregateEventArgs)
        {
            m_aggregateEventArgs = aggregateEventArgs;
        }

        public static IImplESPDesignOperationEventArgs Create(AggregateEventArgs aggregateEventArgs)
        {
            return new ESPDesignOperationEventArgs(aggregateEventArgs);
        }

        public bool HasPropertyChanged(Expression<Func<object>> propertyExpression)
        {
            string propertyName = Expressions.GetPropertyName(propertyExpression);
            return m_aggregateEventArgs.EventArgs.OfType<DomainObjectChangeEventArgs>()
                .Any(x => x.PropertyNames.Contains(propertyName));
        }
    }

    /// <summary>
    /// A concrete implementation of the artificial lift logic base for the SIM UI.
    /// </summary>
    class ESPDesignOperationLogic : ESPDesignOperationLogicBase
    {
        /// <summary>
        /// <para>For detailed information about predicting and validating the artificial lift system
        /// during pre-nodal and pre-pt calculation, see the underlying base class.</para>
        /// <p>
        /// This operation is the specific implementation of the pre-nodal artificial lift logic that is used
        /// by the SIM UI during pre-nodal simulation.</p>
        /// </summary>
        /// <param name="espDesignOperation">Reference to the default artificial lift model</param>
        /// <param name="operationRunner">Usually the well head.</param>
        /// <param name="engineSettings">For the calculations to be performed.</param>
        /// <param name="cancellationToken">Task cancellation.</param>
        public override Task PerformPreNodalOperation(
            ESPDesignOperation espDesignOperation,
            IImplESPDesignOperationRunner operationRunner,
            EngineSettings engineSettings,
            CancellationToken cancellationToken)
        {
            var operation = new ESPDesignOperationPreNodal(espDesignOperation, operationRunner, engineSettings);
            return operation.PerformOperationsAsync(cancellationToken);
        }

        /// <summary>
        /// <para>For detailed information about predicting and validating the artificial lift system
        /// during pre-nodal and pre-pt calculation, see the underlying base class.</para>
        /// <p>
        /// This operation is the specific implementation of the pre-PT artificial lift logic that is used
        /// by the SIM UI during pre-PT simulation.</p>
        /// </summary>
        /// <param name="espDesignOperation">Reference to the default artificial lift model</param>
        /// <param name="operationRunner">Usually the well head.</param>
        /// <param name="engineSettings">For the calculations to be performed.</param>
        /// <param name="cancellationToken">Task cancellation.</param>
        public override Task PerformPrePTOperation(
            ESPDesignOperation espDesignOperation,
            IImplESPDesignOperationRunner operationRunner,
            EngineSettings engineSettings,
            CancellationToken cancellationToken)
        {
            var operation = new ESPDesignOperationPrePT(espDesignOperation, operationRunner, engineSettings);
            return operation.PerformOperationsAsync(cancellationToken);
        }

        /// <summary>Used by the base class to log a message to the message center.</summary>
        protected override void LogToMessageCenter(string message)
        {
            ContextCoreLogger.Info(
                message,
                CoreResourceStrings.Validation_BoundaryConditions,
                LogCategories.Diagnostic);
        }
    }

    /// <summary>
    /// Holds the state of a single ESP design sub-operation.
    /// </summary>
    internal class ESPDesignOperationSingleOperation
    {
        internal WellHead WellHead => ESPDesignOperation.Context as WellHead;

        internal ESPDesignOperation ESPDesignOperation { get; set; }
        internal ESPSubOperationType ESPOperationType { get; set; }
        internal IEnumerable<UserDefinedFlowPathNode> UserDefinedFlowPathNodes { get; set; }
        internal IImplESPDescription ImplESPDescription { get; set; }
        internal ESPDesignEngineInput EngineInput { get; set; }
        internal string UserFunctionResult { get; set; }
        internal ESPDesignResult ESPDesignResult { get; set; }
    }

    /// <summary>
    /// <para>See base class for details. </para>
    /// <para>This concrete implementation is used by the artificial lift UI in the SIM UV15 dialog. This instance
    /// requests calculation based on the nodal operation through the WellHead</para>
    /// </summary>
    internal class ESPDesignOperationPrePT : ESPDesignSingleOperationBase
    {
        public ESPDesignOperationPrePT(
            ESPDesignOperation espDesignOperation,
            IImplESPDesignOperationRunner operationRunner,
            EngineSettings engineSettings) : base(espDesignOperation, operationRunner, engineSettings)
        {
            this.EngineSettings = engineSettings;
        }
                
        /// <summary>
        /// OnPrePTResults raised in the Operation Runner.
        /// </summary>
        protected override void OnResults(ESPDesignResult espDesignResult)
        {
            OperationRunner.OnPrePTResults(espDesignResult);
        }

        /// <summary>
        /// OnPrePTResultsPending raised in the Operation Runner.
        /// </summary>
        protected override void OnResultsPending()
        {
            OperationRunner.OnPrePTResultsPending();
        }

        /// <summary>
        /// Calls RunPTWithoutESPAsync on the run.
        /// </summary>
        /// <param name="cancellationToken">Cancellation support.</param>
        protected override Task<ESPDesignResult> RunOperationAsync(CancellationToken cancellationToken)
        {
            return OperationRunner.RunPTWithoutESPAsync(
                this.ESPDesignOperation,
                this.EngineSettings,
                cancellationToken);
        }
    }

    /// <summary>
    /// The pre-nodal operation of the ESP design, as the pre-PT one: the nodal analysis without the
    /// designed ESP, its results raised as the pre-nodal ones on the operation runner.
    /// </summary>
    internal class ESPDesignOperationPreNodal : ESPDesignSingleOperationBase
    {
        public ESPDesignOperationPreNodal(
            ESPDesignOperation espDesignOperation,
            IImplESPDesignOperationRunner operationRunner,
            EngineSettings engineSettings) : base(espDesignOperation, operationRunner, engineSettings)
        {
        }

        protected override void OnResults(ESPDesignResult espDesignResult)
        {
            OperationRunner.OnPreNodalResults(espDesignResult);
        }

        protected override void OnResultsPending()
        {
            OperationRunner.OnPreNodalResultsPending();
        }

        protected override Task<ESPDesignResult> RunOperationAsync(CancellationToken cancellationToken)
        {
            return OperationRunner.RunNodalAnalysisWithoutESPAsync(this.ESPDesignOperation, this.EngineSettings, cancellationToken);
        }
    }

    /// <summary>
    /// Abstraction base for pre-nodal and pre-PT operations in design OP.
    /// </summary>
    internal abstract class ESPDesignSingleOperationBase
    {
        /// <summary>Performs base class defined operations returning when results complete.</summary>
        /// <param name="cancellationToken">For cancelling the operation.</param> 
        public Task PerformOperationsAsync(CancellationToken cancellationToken)
        {
            OnResultsPending();

            Task<ESPDesignResult> espResultAsync = RunOperationAsync(cancellationToken);

            return espResultAsync.ContinueWith(
                r =>
                {
                    OnResults(r.Result);
                });
        }

        /// <summary>
        /// Called when the operations begin.
        /// </summary>
        protected abstract void OnResultsPending();

        /// <summary>
        /// Called on operation results. 
        /// </summary>
        protected abstract void OnResults(ESPDesignResult espDesignResult);

        /// <summary>
        /// Initiates the artificial lift operations.
        /// </summary>
        /// <param name="cancellationTokenSource">For cancelling the operation.</param>
        protected abstract Task<ESPDesignResult> RunOperationAsync(
            CancellationToken cancellationTokenSource);

        /// <summary>
        /// Creates a single operation object.
        /// </summary>
        /// <param name="espDesignOperation">The high level operation.</param>
        /// <param name="operationRunner">Stateful object.</param>
        /// <param name="engineSettings">Engine settings to perform the operation.</param>
        protected ESPDesignSingleOperationBase(
            ESPDesignOperation espDesignOperation,
            IImplESPDesignOperationRunner operationRunner,
            EngineSettings engineSettings)
        {
            ESPDesignOperation = espDesignOperation;
            this.OperationRunner = operationRunner;
            EngineSettings = engineSettings;
        }

        /// <summary>
        /// Operation
        /// </summary>
        protected internal  ESPDesignOperation ESPDesignOperation { get; private set; }
        
        /// <summary>
        /// Operation runner.
        /// </summary>
        protected internal IImplESPDesignOperationRunner OperationRunner { get; private set; }
        
        /// <summary>
        /// Engine settings.
        /// </summary>
        protected EngineSettings EngineSettings { get; set; }
    }
}
