/*
 * Manages a pool of engine instances for ESP design operations on top of an EngineFactory.
 * GetOrCrateEngineInstance takes an idle pooled instance under a lock, then on a background task
 * either reconfigures it or builds a new one by writing the input file, starting the engine client
 * and configuring it, and adds the result to the pool. CreateAndInitializeEngineInstances warms
 * the pool synchronously with the same steps. ConfigureEngineInstance attaches the result record
 * and, when stage counts are being calculated, deletes the operation's other stored "ESP Design"
 * results. CreateNewResult creates the running TaskExecution record that such configuration can be
 * given.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain.Simulation.MemoryResidentEngine
{
    using Velroren.Production.Engineering.Model.Infrastructure.System;
    using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation;
    using System;
    using System.Collections.Generic;
    using System.Threading;
    using System.Threading.Tasks;
    using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Engine;
    using Infrastructure.Basics;
    using Infrastructure.Data;
    using Infrastructure.Hosting;
    using Infrastructure.Toolkit.Common;
    using Infrastructure.Transaction;

    internal class ESPDesignEngineFactory : IDisposable
    {
        /// <summary>
        /// Looked up by the operation's exact runtime type, so a type not listed here, including a
        /// subclass of a listed one, gets an empty result type string.
        /// </summary>
        private static readonly IDictionary<Type, string> ResultTypeMap =
            new Dictionary<Type, string>
                {
                    {typeof (NetworkSimOperation), "Network Simulation"},
                    {typeof (NodalAnalysisOperation), "Nodal Analysis"},
                    {typeof (PressureTempProfileOperation), "Pressure Temperature Profile"},
                    {typeof (VFPTablesOperation), "VFPTables"},
                    {typeof (SystemAnalysisOperation), "System Analysis"},
                    {typeof (DataMatchingOperation), "Data Matching"},
                    {typeof (ESPDesignOperation), "ESP Design"},
                    {typeof (DataComparisonOperation), "Data Comparison"},
                    {typeof (WellCurvesOperation), "Well Curve"}
                };

        private readonly EngineSettings engineSettings;
        private EngineFactory engineFactory;
        /// <summary>
        /// Serialises the idle-instance lookup and instance creation on engineFactory; AddToPool
        /// calls are made outside this lock.
        /// </summary>
        private readonly object threadLock = new object();

        public ESPDesignEngineFactory(ESPDesignOperation espDesignOperation, EngineSettings engineSettings)
        {
            ArgumentValidation.CheckForNullReference(espDesignOperation, "operation");
            this.engineSettings = engineSettings;
            engineFactory = new EngineFactory(espDesignOperation, engineSettings);
        }

        /// <summary>
        /// Convenience overload that passes no result record, so the engine's Results end up null.
        /// </summary>
        public Task<EngineInstanceItem> GetOrCrateEngineInstance(
            OperationContext context,
            IESPDesignOperationService espDesignOperationService,
            Action<Task> taskRegistrator)
        {
            return GetOrCrateEngineInstance(context, espDesignOperationService, null, taskRegistrator);
        }

        public Task<EngineInstanceItem> GetOrCrateEngineInstance(
            OperationContext context,
            IESPDesignOperationService espDesignOperationService,
            TaskExecution taskExecution,
            Action<Task> taskRegistrator)
        {
            EngineInstanceItem engineInstanceItem;
            // The lock covers only the pool lookup; creating or reconfiguring the instance runs
            // later on the task, outside the lock.
            lock (threadLock)
            {
                engineInstanceItem = engineFactory.GetIdleEngineInstance(
                    context.Operation, context.SubOperationType, taskRegistrator, engineSettings);
            }

            // The task reassigns the captured variable: a null lookup leads to a freshly created
            // instance, otherwise the pooled one is reconfigured for the new sub-operation and
            // result record.
            var task = Task.Factory.StartNew(() =>
            {
                if (engineInstanceItem == null)
                {
                    engineInstanceItem = CreateAndInitialize(context, espDesignOperationService, taskExecution);
                }
                else
                {
                    ConfigureEngineInstance(
                        context.Operation, context.SubOperationType, engineInstanceItem.Engine, taskExecution);
                }

                // Both paths add the item to the pool, including one that was just taken from it
                // as idle.
                engineFactory.AddToPool(engineInstanceItem);

                return engineInstanceItem;
            });

            // The registrator receives the task after it has been started, so the task may already
            // be running or finished by then.
            taskRegistrator(task);

            return task;
        }

        public void CreateAndInitializeEngineInstances(
            int numberOfEngineInstances,
            OperationContext context,
            IESPDesignOperationService espDesignOperationService)
        {
            int remaining = numberOfEngineInstances;
            // The post-decrement runs the body exactly numberOfEngineInstances times, for example
            // 3 iterations for 3, and none for zero or a negative count.
            while (remaining-- > 0)
            {
                EngineInstanceItem engineInstanceItem = CreateEngineInstanceItem(context, espDesignOperationService);
                InitializeEngineInstance(context, engineInstanceItem.Engine, null);
                // Warm-up instances are marked available before pooling, and are configured with
                // no result record.
                engineInstanceItem.MarkAvailable();
                engineFactory.AddToPool(engineInstanceItem);
            }
        }

        private static void ConfigureEngineInstance(
            StandardDomain.Operation operation, ESPSubOperationType espSubOperationType, EngineInstance engineInstance,
            TaskExecution taskExecution)
        {
            // The result record is attached for every sub-operation type, before any
            // stage-specific cleanup.
            engineInstance.Results = taskExecution;
            if (espSubOperationType == ESPSubOperationType.CalculateNumberOfStages)
            {
                Study study = operation.Study;
                string dId = operation.DurableId.ToString();
                // Matches what CreateNewResult stores for an ESPDesignOperation: the same study,
                // the "ESP Design" type and the operation's durable id as configuration reference.
                var stagesresult = new TaskExecutionAccessor.QueryCriteria
                {
                    Study = new QueryConstraint<Study>(study),
                    Type = new QueryConstraint<string>("ESP Design"),
                    ConfigurationReference = new QueryConstraint<string>(dId),
                };
                var resultSvc = ServiceDirectory.GetService<IResultService>();
                IList<TaskExecution> list = FacadeAccessor.Query<TaskExecution>(operation.DataSource, stagesresult);
                foreach (var result in list)
                {
                    // delete stageresult result
                    if (result != taskExecution)
                    {
                        // Each deletion gets its own event scope and transaction: the record is
                        // locked, its stored results are deleted, then the record itself.
                        using (resultSvc.NewEventScope())
                        {
                            using (var transaction = NuDataManager.NewTransaction())
                            {
                                if (result != null)
                                {
                                    transaction.Lock(result);
                                    resultSvc.DeleteResults(result);
                                    TaskExecutionAccessor.GetFacadeAccessor(ServiceDirectory.GetService<IDomainObjectHost>()).Delete(result);
                                }
                                // The transaction is committed even when the queried entry was
                                // null and nothing was changed.
                                transaction.Commit();
                            }
                        }
                    }
                }
            }
        }

        public static TaskExecution CreateNewResult(StandardDomain.Operation operation)
        {
            var study = operation.Study;

            if (study == null)
            {
                // A missing study is reported as a null argument named operation.
                throw new ArgumentNullException("operation");
            }

            string type;
            if (!ResultTypeMap.TryGetValue(operation.GetType(), out type))
            {
                type = string.Empty;
            }
            var configRef = operation.DurableId.ToString();

            // start a transaction
            TaskExecution result;
            using (var transaction = NuDataManager.NewTransaction())
            {
                // The operation's context is passed as the single identifiable linked to the new
                // record.
                result = study.CreateTaskExecution(operation.Name, type, operation.Description, new INuIdentifiable[] { operation.Context });
                result.ConfigurationReference = configRef;
                // Insert and update dates are given the same local time.
                result.InsertDate = result.UpdateDate = DateTime.Now;
                result.Status = ResultStatus.statusRunning.ToString();

                transaction.Commit();
            }
            return result;
        }

        /// <summary>
        /// If creation or initialization throws, any partially built item is disposed before the
        /// exception is rethrown; the sub-operation type is stored only after initialization
        /// succeeds.
        /// </summary>
        private EngineInstanceItem CreateAndInitialize(OperationContext context, IESPDesignOperationService espDesignOperationService, TaskExecution taskExecution)
        {
            EngineInstanceItem engineInstanceItem = null;
            try
            {
                engineInstanceItem = CreateEngineInstanceItem(context, espDesignOperationService);
                InitializeEngineInstance(context, engineInstanceItem.Engine, taskExecution);
                engineInstanceItem.SubOperationType = context.SubOperationType;
            }
            catch
            {
                engineInstanceItem?.Dispose();

                throw;
            }

            return engineInstanceItem;
        }

        private EngineInstanceItem CreateEngineInstanceItem(OperationContext context, IESPDesignOperationService espDesignOperationService)
        {
            EngineInstanceItem engineInstanceItem;
            try
            {
                lock (threadLock)
                {
                    engineInstanceItem = engineFactory.CreateEngineInstanceItem(
                        context.Operation, engineSettings, espDesignOperationService);
                }
            }
            catch (Exception ex)
            {
                NuLogger.Error(ex.Message, ex);
                engineInstanceItem = null;
            }
            if (engineInstanceItem == null)
            {
                return null;
            }

            return engineInstanceItem;
        }

        private void InitializeEngineInstance(OperationContext context,
            ManagedEngineInstance engineInstance, TaskExecution taskExecution)
        {
            // The input file is written and its path stored before the engine client is started,
            // and configuration comes last.
            engineInstance.Operation = context.Operation;
            WriteOperationInputFile(context, engineInstance);
            engineInstance.StartEngineClient();
            ConfigureEngineInstance(context.Operation, context.SubOperationType, engineInstance, taskExecution);
        }

        private void WriteOperationInputFile(OperationContext context, EngineInstance engineInstance)
        {
            var writer = new ESPDesignSubOperationInputWriter(context, engineSettings);
            // The writer produces the input file in the configured working directory and returns
            // its path, which the engine instance keeps.
            string inputfile = writer.WriteInputFile(engineSettings.WorkingDirectory);
            engineInstance.OperationInputFile = inputfile;
        }

        public void Dispose()
        {
            // The field is cleared after disposal, so any later use of this object fails with a
            // NullReferenceException.
            engineFactory.Dispose();
            engineFactory = null;
        }
    }
}
