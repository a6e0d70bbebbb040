/*
 * Validates the engineering model in two ways: a background worker thread that keeps revalidating
 * items as they change, and a synchronous Validate call that checks a given set of items in one
 * pass. Changed items come from transaction buffers, state-service messages and the public queue
 * methods. Both paths group items by runtime type, let the first matching scope provider expand
 * them into ValidationItems, and route each item to every group validator registered for its
 * target type. The worker keeps issues in a shared concurrent dictionary keyed by root, owner,
 * property and validator, and drops stale keys before each batch is revalidated. Property rules
 * are read once, at construction, from an embedded CSV resource and are used by the
 * ValidateProperty overloads.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows;
using JetBrains.Annotations;
using Velroren.Production.Common.Diagnostics;
using Velroren.Production.Common.Radix;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Subscription;
using Velroren.Production.Engineering.Model.Infrastructure.System;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Transaction;
using Velroren.Production.Engineering.Model.StandardDomain.Helpers;
using Velroren.Production.Engineering.Model.StandardDomain.Properties;
using Velroren.Production.Engineering.Model.StandardDomain.Validators;

// ReSharper disable once CheckNamespace
namespace Velroren.Production.Engineering.Model.StandardDomain
{
    /// <summary>
    /// Validation service
    /// </summary>
    public class ValidationService: IValidationService, IDisposable, ILegacyValidationCruft, IValidationScopeFinder
    {
        #region Fields
        /// <summary>
        /// Join timeout, in milliseconds, used by the parameterless Stop. If the worker has not
        /// exited within it, m_validatingThread stays set, and a later Reset joins it without a
        /// limit.
        /// </summary>
        private const int c_defaultMillisecondsTimeout = 500;

        /// <summary>
        /// Running total of milliseconds spent in DoValidation batches. It grows only when
        /// instrumentation is enabled and is set back to zero by the ClearProgressFlag state
        /// message.
        /// </summary>
        private long m_validationCumulativeTime;
        /// <summary>
        /// Worker created by Reset. Stop clears it only once the thread has ended or the join
        /// succeeded.
        /// </summary>
        private Thread m_validatingThread;
        /// <summary>
        /// Set by the ClearProgressFlag and ApplicationQuittingFlag messages and cleared only by
        /// Reset. While it is true, ShouldValidate is false, so Enqueue, TryPeekNextValidationItem
        /// and TransactionCompleted do no work. It is volatile so the worker reads writes made on
        /// other threads without a lock.
        /// </summary>
        private volatile bool suspendValidation;
        /// <summary>
        /// Exit request for the worker loop and for DoValidation. Stop and Reset set it and then
        /// signal m_updateEvent, so a worker blocked in WaitOne wakes up and sees it.
        /// </summary>
        private volatile bool m_terminateLoop;
        /// <summary>
        /// Progress entry shown during a background pass. GetOrCreateValidationProgress replaces it
        /// on each pass, and Dispose or the workspace-close message disposes it.
        /// </summary>
        private IProgressEntry m_validationProgress;
        /// <summary>
        /// Created only when a state service exists. Dispose and StopSubscriptions set it to null,
        /// so SuspendValidation then skips it through the null-conditional call.
        /// </summary>
        private ISubscription m_startSubscription;
        private ISubscription m_completedSubscription;
        /// <summary>
        /// Readonly, so StopSubscriptions and Dispose do not null this reference, even though they
        /// dispose the subscription through m_subscriptions.
        /// </summary>
        private readonly ISubscription m_stateChangeSubscription;
        /// <summary>
        /// Maps item types to scope providers. AddValidationItems and Enqueue use only the first
        /// provider that GetHandlersForType returns for a type.
        /// </summary>
        private readonly TypeMapper<IGroupValidationScopeProvider> m_IGroupValidationScopeProviders;
        /// <summary>
        /// Maps target types to group validators. Every validator returned for a type is applied,
        /// so one item can end up queued under several validators.
        /// </summary>
        private readonly TypeMapper<IGroupValidator> m_GroupValidators;
        /// <summary>
        /// Read once in the constructor. When false, batch times are neither accumulated nor
        /// written to the trace.
        /// </summary>
        private readonly bool m_performanceMeasurementEnabled;
        /// <summary>
        /// Restarted for each batch in DoValidation and read only when instrumentation is enabled.
        /// </summary>
        private Stopwatch m_stopwatch;

        /// <summary>
        /// Handlers added through the public ValidationCompleted event that have not been called
        /// yet. SignalAllAsComplete calls them once, copies them into
        /// m_validationCompletedSubscribers and then clears this field.
        /// </summary>
        private event EventHandler<ValidateArgs> m_validationCompleted;
        /// <summary>
        /// Handlers that have already fired once. They are called again at the end of every later
        /// pass in which Enqueue reported work, until they are removed through the event's remove
        /// accessor.
        /// </summary>
        private event EventHandler<ValidateArgs> m_validationCompletedSubscribers;

        /// <summary>
        /// Maps a prefix in the display-name column of the rules CSV to a resource lookup.
        /// TransformNameToResource strips the prefix and passes the remaining text as the resource
        /// key.
        /// </summary>
        private readonly Dictionary<string, Func<string, string>> m_resourceFlags = new Dictionary<string, Func<string, string>>
        {
            { "CORE_STRINGS_KEY", str => CoreStrings.ResourceManager.GetString(str) },
            { "CORE_RESOURCE_STRINGS_KEY", str => CoreResourceStrings.ResourceManager.GetString(str) }
        };

        /// <summary>
        /// Per-transaction buffers of touched items, keyed by the transaction's Context object.
        /// Transactions that share a context therefore share one buffer. The buffers fill while a
        /// transaction runs and are drained into the worker queue when it completes.
        /// </summary>
        private readonly ConcurrentDictionary<object, HashSet<IValidation>> m_transactionItemBufferDictionary = new ConcurrentDictionary<object, HashSet<IValidation>>();
        /// <summary>
        /// Current issues. Under ValidationIssueKeyComparer, keys with the same root, owner,
        /// property and validator count as equal, so ValidateIssuePostProcess replaces the older
        /// issue with the newer one.
        /// </summary>
        private readonly ConcurrentDictionary<ValidationIssueKey, ValidationIssue> m_issues = new ConcurrentDictionary<ValidationIssueKey, ValidationIssue>(new ValidationIssueKeyComparer());
        /// <summary>
        /// Rules read from the CSV, keyed by type name and property name. Only the first row for a
        /// key is kept.
        /// </summary>
        private readonly Dictionary<ValidationRuleKey, ValidationRule> m_validationRules = new Dictionary<ValidationRuleKey, ValidationRule>(new ValidationRuleKeyComparer());
        /// <summary>
        /// Worker backlog: the items still waiting, listed per validator. Every read and write
        /// locks the dictionary object itself.
        /// </summary>
        private readonly Dictionary<IGroupValidator, List<ValidationItem>> m_scopes = new Dictionary<IGroupValidator, List<ValidationItem>>();
        /// <summary>
        /// Reference counts of active root items registered through QueueInActiveRootItemList.
        /// Enqueue passes the keys to scope providers as the candidate items, and
        /// TransactionCompleted adds them to every completed transaction's queue. Writers lock the
        /// dictionary so the read-modify-write of a count is atomic.
        /// </summary>
        private readonly ConcurrentDictionary<IValidation, int> m_itemScope = new ConcurrentDictionary<IValidation, int>();
        /// <summary>
        /// Items marked dirty since the worker last drained them. Being a set, an item queued many
        /// times is validated once per drain. Guarded by m_itemsDeltaQueueLock.
        /// </summary>
        private readonly HashSet<IValidation> m_itemsToBeValidated = new HashSet<IValidation>();
        private readonly object m_itemsDeltaQueueLock = new object();
        private readonly object m_validationCompletedLock = new object();
        /// <summary>
        /// Auto-reset, so each Set releases one WaitOne of the worker. Several Sets before the wait
        /// collapse into one wake-up, but that drain still picks up every item queued so far.
        /// </summary>
        private readonly AutoResetEvent m_updateEvent = new AutoResetEvent(false);
        private readonly List<IDisposable> m_subscriptions = new List<IDisposable>();
        /// <summary>
        /// One object-locked subscription per running transaction. It is added in
        /// TransactionStarted and removed and disposed in TransactionCompleted.
        /// </summary>
        private readonly ConcurrentDictionary<INuTransaction, ISubscription> m_transactionSubscriptions = new ConcurrentDictionary<INuTransaction, ISubscription>();
        #endregion

        #region Constructor
        /// <summary>
        /// Initializes a new instance of the <see cref="ValidationService"/> class.
        /// </summary>
        public ValidationService()
        {
            // The feature check runs once, so turning the flag on or off later has no effect on an
            // existing instance.
            this.m_performanceMeasurementEnabled = FeatureAccessManager.FeatureAvailable(OnePipeFeatureFlagConstants.ValidationServiceInstrumentation);

            // Without a state service, none of the three subscriptions is created. The service
            // then reacts only to the public queue methods, event subscription and direct Stop or
            // Reset calls.
            var stateService = ServiceDirectory.GetService<IStateService>();
            if (stateService != null)
            {
                // State messages drive suspension, restart, shutdown and unit-change pruning. See
                // StateServiceChanged.
                this.m_stateChangeSubscription = new StateChangedSubscription<ActionEventArgs<string, object, object>>(stateService, this.StateServiceChanged);
                this.m_subscriptions.Add(this.m_stateChangeSubscription);

                // Transaction start and completion hooks collect locked objects per transaction
                // and hand them to the worker when the transaction ends.
                this.m_startSubscription = new TransactionStartedSubscription(NuDataManager.TransactionManager, this.TransactionStarted);
                this.m_completedSubscription = new TransactionCompletedSubscription(NuDataManager.TransactionManager, this.TransactionCompleted);
                this.m_subscriptions.Add(this.m_startSubscription);
                this.m_subscriptions.Add(this.m_completedSubscription);
            }
            // When several registered providers match one type, whichever one GetHandlersForType
            // returns first decides the scope, because the callers drop the others.
            this.m_IGroupValidationScopeProviders = new TypeMapper<IGroupValidationScopeProvider>();
            this.m_IGroupValidationScopeProviders.Add(new UserEquipmentGroupValidationScopeProvider());
            this.m_IGroupValidationScopeProviders.Add(new NodalAnalysisOperationGroupValidationScopeProvider());
            this.m_IGroupValidationScopeProviders.Add(new VFPTablesOperationGroupValidationScopeProvider());
            this.m_IGroupValidationScopeProviders.Add(new WellHeadGroupValidationScopeProvider());
            this.m_IGroupValidationScopeProviders.Add(new DefaultGroupValidationScopeProvider<ModelItem>());
            this.m_IGroupValidationScopeProviders.Add(new NetworkSimOperationGroupValidationScopeProvider());
            this.m_IGroupValidationScopeProviders.Add(new StudyGroupValidationScopeProvider());
            this.m_IGroupValidationScopeProviders.Add(new FlowlineGroupValidationScopeProvider());
            this.m_IGroupValidationScopeProviders.Add(new BoosterParameterBagGroupValidationScopeProvider());
            this.m_IGroupValidationScopeProviders.Add(new CompletionModelGroupValidationScopeProvider());
            this.m_IGroupValidationScopeProviders.Add(new FluidLinkGroupValidationScopeProvider());

            this.m_IGroupValidationScopeProviders.Add(new SourceGroupValidationScopeProvider());
            this.m_IGroupValidationScopeProviders.Add(new PQCurveGroupValidationScopeProvider());
            this.m_IGroupValidationScopeProviders.Add(new GroupValidationScopeProviderBase<DownholeLocation>());
            this.m_IGroupValidationScopeProviders.Add(new GroupValidationScopeProviderBase<TubingSection>());
            this.m_IGroupValidationScopeProviders.Add(new OperationGroupValidationScopeProvider());
            this.m_IGroupValidationScopeProviders.Add(new SingleBranchOperationGroupValidationScopeProvider());

            this.m_IGroupValidationScopeProviders.Add(new BoundaryPairGroupValidationScopeProvider());
            this.m_IGroupValidationScopeProviders.Add(new JunctionGroupValidationScopeProvider());
            this.m_IGroupValidationScopeProviders.Add(new RateConstraintItemGroupValidationScopeProvider());
            this.m_IGroupValidationScopeProviders.Add(new GasLiftInjectionGroupValidationScopeProvider());

            this.m_IGroupValidationScopeProviders.Add(new PipeGroupValidationScopeProvider());
            this.m_IGroupValidationScopeProviders.Add(new MFLFluidGroupValidationScopeProvider());
            this.m_IGroupValidationScopeProviders.Add(new FluidComponentFractionGroupValidationScopeProvider());
            this.m_IGroupValidationScopeProviders.Add(new CompositionalFluidGroupValidationScopeProvider());
            this.m_IGroupValidationScopeProviders.Add(new BlackOilFluidGroupValidationScopeProvider());
            this.m_IGroupValidationScopeProviders.Add(new CalibrationPointGroupValidationScopeProvider());

            this.m_IGroupValidationScopeProviders.Add(new SinglePointCalibrationGroupValidationScopeProvider());
            this.m_IGroupValidationScopeProviders.Add(new FlowCorrelationGroupValidationScopeProvider());
            this.m_IGroupValidationScopeProviders.Add(new HeatTransferGroupValidationScopeProvider());

            this.m_IGroupValidationScopeProviders.Add(new ModelGroupValidationScopeProvider());
            this.m_IGroupValidationScopeProviders.Add(new SinglePhaseFlowCorrelationGroupValidationScopeProvider());
            this.m_IGroupValidationScopeProviders.Add(new MultiPhaseFlowCorrelationGroupValidationScopeProvider());
            this.m_IGroupValidationScopeProviders.Add(new WellOptimizerOperationGroupValidationScopeProvider());
            this.m_IGroupValidationScopeProviders.Add(new LocalConstraintItemValidationScopeProvider());
            this.m_IGroupValidationScopeProviders.Add(new RiskIndexLimitsValidationScopeProvider());
            this.m_IGroupValidationScopeProviders.Add(new DeWaardCorrosionValidationScopeProvider());
            this.m_IGroupValidationScopeProviders.Add(new TpaCorrosionValidationScopeProvider());
            this.m_IGroupValidationScopeProviders.Add(new MAOPModelValidationScopeProvider());
            this.m_IGroupValidationScopeProviders.Add(new SystemPerformanceOperationGroupValidationScopeProvider());
            this.m_IGroupValidationScopeProviders.Add(new WellCalibrationOperationGroupValidationScopeProvider());

            // Unlike the providers, all matching validators are applied, so this list decides how
            // many batches one item can take part in.
            this.m_GroupValidators = new TypeMapper<IGroupValidator>();
            this.m_GroupValidators.Add(new SpotReportValidator());
            this.m_GroupValidators.Add(new UserProfileValidator());
            this.m_GroupValidators.Add(new CompletionTestPointValidator());
            this.m_GroupValidators.Add(new ModelValidator());
            this.m_GroupValidators.Add(new PipeValidator());
            this.m_GroupValidators.Add(new SlidingSleeveValidator());
            this.m_GroupValidators.Add(new TubingPlugValidator());
            this.m_GroupValidators.Add(new SinkValidator());
            this.m_GroupValidators.Add(new GenericPumpValidator());
            this.m_GroupValidators.Add(new CompressorValidator());
            this.m_GroupValidators.Add(new ExpanderValidator());
            this.m_GroupValidators.Add(new ZoneLinkValidator());
            this.m_GroupValidators.Add(new ZoneValidator());
            this.m_GroupValidators.Add(new WellTrajectoryValidator());
            this.m_GroupValidators.Add(new NetworkSimOperationValidator());
            this.m_GroupValidators.Add(new GLResponseValidator());
            this.m_GroupValidators.Add(new RodPumpValidator());
            this.m_GroupValidators.Add(new NodalAnalysisOperationValidator());
            this.m_GroupValidators.Add(new GLDipValidator());
            this.m_GroupValidators.Add(new GLDesignValidator());
            this.m_GroupValidators.Add(new GasLiftInjectionValidator());
            this.m_GroupValidators.Add(new ESPValidator());
            this.m_GroupValidators.Add(new PCPValidator());
            this.m_GroupValidators.Add(new GLDiagnosticsValidator());
            this.m_GroupValidators.Add(new FluidLinkValidator());
            this.m_GroupValidators.Add(new TubingSectionValidator());
            this.m_GroupValidators.Add(new SinglePhaseFlowCorrelationValidator());
            this.m_GroupValidators.Add(new MultiPhaseFlowCorrelationValidator());
            this.m_GroupValidators.Add(new MultiplierAdderValidator());
            this.m_GroupValidators.Add(new FlowCorrelationValidator());
            this.m_GroupValidators.Add(new PQCurveValidator());
            this.m_GroupValidators.Add(new ConnectionValidator());
            this.m_GroupValidators.Add(new PIModelValidator());
            this.m_GroupValidators.Add(new SSSVValidator());
            this.m_GroupValidators.Add(new FlowControlValveValidator());
            this.m_GroupValidators.Add(new VogelModelValidator());
            this.m_GroupValidators.Add(new PressureTempProfileOperationValidator());
            this.m_GroupValidators.Add(new JonesCompletionModelValidator());
            this.m_GroupValidators.Add(new HydraulicFractureCompletionModelValidator());
            this.m_GroupValidators.Add(new ForchheimerCompletionModelValidator());
            this.m_GroupValidators.Add(new FetkovitchEquationModelValidator());
            this.m_GroupValidators.Add(new DistributedCompletionModelValidator());
            this.m_GroupValidators.Add(new BackPressureCompletionModelValidator());
            this.m_GroupValidators.Add(new DarcyCompletionModelValidator());
            this.m_GroupValidators.Add(new TrilinearCompletionModelValidator());
            this.m_GroupValidators.Add(new CompositionalFluidValidator());
            this.m_GroupValidators.Add(new VFPTablesOperationValidator());
            this.m_GroupValidators.Add(new MFLFluidValidator());
            this.m_GroupValidators.Add(new WellHeadValidator());
            this.m_GroupValidators.Add(new BlackOilFluidValidator());
            this.m_GroupValidators.Add(new FlowlineValidator());
            this.m_GroupValidators.Add(new PackerValidator());
            this.m_GroupValidators.Add(new SensitivityVariableValidator());
            this.m_GroupValidators.Add(new ThreePhaseSeparatorValidator());
            this.m_GroupValidators.Add(new TwoPhaseSeparatorValidator());
            this.m_GroupValidators.Add(new SystemAnalysisOperationValidator());
            this.m_GroupValidators.Add(new ModelValidator());
            this.m_GroupValidators.Add(new OverrideFluidSourceValidator());
            this.m_GroupValidators.Add(new BoundaryPairValidator());
            this.m_GroupValidators.Add(new RateConstraintItemValidator());
            this.m_GroupValidators.Add(new StudyValidator());
            this.m_GroupValidators.Add(new UserEquipmentValidator());
            this.m_GroupValidators.Add(new SourceValidator());
            this.m_GroupValidators.Add(new ChokeValidator());
            this.m_GroupValidators.Add(new CalibrationPointValidator());
            this.m_GroupValidators.Add(new MelteToBoosterParameterBagValidator());
            this.m_GroupValidators.Add(new MelteToWetGasCompressorParameterBagValidator());
            this.m_GroupValidators.Add(new MultiphaseBoosterValidator());
            this.m_GroupValidators.Add(new HeatExchangerValidator());
            this.m_GroupValidators.Add(new HeatTransferOptionsValidator());
            this.m_GroupValidators.Add(new GenericEquipmentValidator());
            this.m_GroupValidators.Add(new PerforationAnalysisOperationValidator());
            this.m_GroupValidators.Add(new FluidComponentFractionValidator());
            this.m_GroupValidators.Add(new GenericBoosterParameterBagValidator());
            this.m_GroupValidators.Add(new ModelCalibrationOperationValidator());
            this.m_GroupValidators.Add(new DefaultOptionValidator());
            this.m_GroupValidators.Add(new ESPDesignValidator());
            this.m_GroupValidators.Add(new DataMatchingOperationValidator());
            this.m_GroupValidators.Add(new DataComparisonOperationValidator());
            this.m_GroupValidators.Add(new GISElevationSettingsValidator());
            this.m_GroupValidators.Add(new EquipmentConnectionValidator());
            this.m_GroupValidators.Add(new EquipmentValidator());
            this.m_GroupValidators.Add(new FluidValidator());
            this.m_GroupValidators.Add(new InjectorValidator());
            this.m_GroupValidators.Add(new WellCurvesOperationValidator());
            this.m_GroupValidators.Add(new WellOptimizerOperationValidator());
            this.m_GroupValidators.Add(new LocalConstraintItemValidator());
            this.m_GroupValidators.Add(new RiskLimitsValidator());
            this.m_GroupValidators.Add(new DeWaardValidator());
            this.m_GroupValidators.Add(new TpaValidator());
            this.m_GroupValidators.Add(new MAOPModelValidator());
            this.m_GroupValidators.Add(new SystemPerformanceOperationValidator());
            this.m_GroupValidators.Add(new CalibrationTestDataValidator());
            this.m_GroupValidators.Add(new SinglePointCalibrationValidator());
            this.m_GroupValidators.Add(new WellCalibrationOperationValidator());

            // Rules are loaded before IsActive is set. A read failure is only logged, so
            // construction still succeeds, with fewer rules or none.
            ReadValidationRule();

            // Construction does not start the worker thread. Reset creates it, for example when
            // the TransactionManagerEmptyMessageCtxt message arrives.
            this.IsActive = true;
        }
        #endregion

        #region Private methods
        /// <summary>
        /// Stores each issue from one validator batch into m_issues. If results is a deferred
        /// sequence, it is evaluated here, while ValidationIssueKey.CurrentValidator still names
        /// the validator that produced it.
        /// </summary>
        private void ValidateIssuePostProcess([CanBeNull] IEnumerable<ValidationIssue> results, [CanBeNull] IGroupValidator validator)
        {
            foreach (ValidationIssue r in results)
            {
                this.ValidateIssuePostProcess(r, validator);
            }
        }

        /// <summary>
        /// TryAdd fails when an equal key exists. The remove-then-add that follows makes the newest
        /// issue for a given root, owner, property and validator win.
        /// </summary>
        private void ValidateIssuePostProcess(ValidationIssue result, [CanBeNull] IGroupValidator validator)
        {
            // The validator is part of the key, so the same property flagged by two validators
            // keeps two separate issues.
            ValidationIssueKey key = new ValidationIssueKey(result.RootItem, result.PropertyOwner, result.Property, validator);
            if (!this.m_issues.TryAdd(key, result))
            {
                ValidationIssue oldResult;
                this.m_issues.TryRemove(key, out oldResult);
                this.m_issues.TryAdd(key, result);
            }
        }

        /// <summary>
        /// Single gate checked by StartUpValidation, Enqueue, TryPeekNextValidationItem and
        /// TransactionCompleted. Any one of inactive, suspended or terminating stops new work.
        /// </summary>
        private bool ShouldValidate
        {
            get { return this.IsActive && !this.suspendValidation && !this.m_terminateLoop; }
        }

        #endregion

        #region IValidationService
        /// <summary>
        /// Whether the service is active
        /// </summary>
        public bool IsActive { get; set; }

        /// <summary>
        /// Stops this service.
        /// </summary>
        public void Stop()
        {
            this.Stop(c_defaultMillisecondsTimeout);
        }

        /// <summary>
        /// Stops this service.
        /// </summary>
        /// <param name="millisecondsTimeout">The milliseconds timeout.</param>
        public void Stop(int millisecondsTimeout)
        {
            // The terminate flag is set and the event signalled before the join, so a worker
            // blocked in WaitOne wakes up and leaves. If the join times out, the flag stays true
            // and the worker still exits at its next check.
            if (this.m_validatingThread != null)
            {
                if (this.m_validatingThread.IsAlive)
                {
                    m_terminateLoop = true;
                    this.m_updateEvent.Set();
                    if (this.m_validatingThread.Join(millisecondsTimeout))
                    {
                        this.m_validatingThread = null;
                    }
                }
                else
                {
                    this.m_validatingThread = null;
                }
            }
        }

        /// <summary>
        /// Resets this service.
        /// </summary>
        public void Reset()
        {
            // Clears suspension, then waits with no timeout for any running worker. DoValidation
            // checks the terminate flag only between batches, so this blocks until the current
            // batch has finished.
            suspendValidation = false;
            m_terminateLoop = true;
            // Wait till thread is finished.
            if (this.m_validatingThread != null && this.m_validatingThread.IsAlive)
            {
                this.m_updateEvent.Set();
                this.m_validatingThread.Join();
            }

            // After Dispose, or while IsActive is false, Reset leaves no worker running.
            if (this.IsActive == false)
            {
                return;
            }

            // The flag must be cleared before the new thread starts, or RunValidation would leave
            // its loop at once.
            m_terminateLoop = false;
            // Start a new thread.
            this.m_validatingThread = new Thread(this.RunValidation)
            {
                IsBackground = true,
                Name = nameof(ValidationService),
                Priority = ThreadPriority.BelowNormal,
            };
            // The new worker begins with StartUpValidation, which clears queued work and issues
            // and requeues the whole current model.
            this.m_validatingThread.Start();
        }

        /// <summary>
        /// Disposes this instance.
        /// </summary>
        public void Dispose()
        {
            // IsActive goes false first so that ShouldValidate and ResetEvent refuse further work
            // while teardown proceeds.
            this.IsActive = false;
            if (this.m_validationProgress != null)
            {
                this.m_validationProgress.Dispose();                
            }

            // Stop can time out and leave the thread running. The buffers below are cleared
            // regardless, and the worker then finds nothing to do before it exits.
            this.Stop();

            this.ClearAllBuffers();
            // Locked so that a concurrent StopSubscriptions cannot dispose or clear the same list
            // at the same time.
            lock (this.m_subscriptions)
            {
                this.m_subscriptions.ForEach(x => x.Dispose());
                this.m_subscriptions.Clear();
                this.m_startSubscription = null;
                this.m_completedSubscription = null;
            }
        }

        /// <summary>
        /// Exposes the live dictionaries themselves, so callers see and change the worker's state
        /// directly.
        /// </summary>
        ConcurrentDictionary<ValidationIssueKey, ValidationIssue> ILegacyValidationCruft.Issues => this.m_issues;
        Dictionary<ValidationRuleKey, ValidationRule> ILegacyValidationCruft.Rules => this.m_validationRules;

        /// <summary>
        /// Returns the first provider mapped to the type, or null when none matches.
        /// </summary>
        public IGroupValidationScopeProvider Find(Type item)
        {
            List<IGroupValidationScopeProvider> list = this.m_IGroupValidationScopeProviders.GetHandlersForType(item).ToList();
            return list.FirstOrDefault();
        }

        /// <summary>
        /// Synchronous pass that does not touch the worker queue. It empties the shared m_issues
        /// dictionary before it starts and again before it returns, and it builds its result from
        /// what each validator returns.
        /// </summary>
        public IStrictOption<IEnumerable<ValidationIssue>> Validate(System.Collections.Generic.IEnumerable<IValidation> items, IStatus status)
        {
            this.m_issues.Clear();
            List<IValidation> itemsList = items.ToList();
            // An empty input means the whole current model, as collected by
            // UnboundValidationItemList.
            if (!itemsList.Any())
            {
                itemsList = UnboundValidationItemList().OfType<IValidation>().ToList();
            }

            var issues = new List<ValidationIssue>();

            try
            {
                // A local scopes dictionary, kept separate from the worker's m_scopes, so this
                // pass neither consumes nor adds to queued background work.
                Dictionary<IGroupValidator, List<ValidationItem>> scopes = new Dictionary<IGroupValidator, List<ValidationItem>>();

                // Prime the validation scope with a second dictionary, enumerating over items once regardless
                // of the number of validators being employed.

                foreach (IGrouping<Type, IValidation> g in itemsList.GroupBy(x => x.GetType()))
                {
                    this.AddValidationItems(g.Key, g, scopes);
                }


                foreach (KeyValuePair<IGroupValidator, List<ValidationItem>> scope in scopes)
                {
                    // Set so that issue keys built during GetValidationIssues record this
                    // validator.
                    ValidationIssueKey.CurrentValidator = scope.Key;
                    // Only items whose target is an IDomainObject with IsGood true reach the
                    // validator. Other targets are dropped without an issue.
                    IEnumerable<ValidationIssue> scopeIssues = scope.Key.GetValidationIssues(scope.Value.Where(x =>
                    {
                        var domainObject = x.TargetObject as IDomainObject;
                        return domainObject != null && domainObject.IsGood;
                    }), this);
                    issues.AddRange(scopeIssues);
                }
            }
            catch (Exception e)
            {
                // Any exception from scoping or validation aborts the whole run and returns None.
                // Issues gathered so far are discarded.
                status.SignalException(e);
                return StrictOption.None<IEnumerable<ValidationIssue>>();
            }

            // Anything in m_issues when the loop ends is appended to the result, and the
            // dictionary is then emptied again.
            issues.AddRange(this.m_issues.Values);
            this.m_issues.Clear();
            return FallibleOption.Some(issues);
        }

        /// <summary>
        /// Same scoping as Enqueue(Type, IEnumerable), except that the given items themselves are
        /// the candidate set and the results go into the caller's dictionary. No existing issue is
        /// removed.
        /// </summary>
        private void AddValidationItems(Type itemType, IEnumerable<IValidation> items, Dictionary<IGroupValidator, List<ValidationItem>> scopes)
        {
            IEnumerable<ValidationItem> validationItems = Enumerable.Empty<ValidationItem>();
            List<IGroupValidationScopeProvider> handlers = this.m_IGroupValidationScopeProviders.GetHandlersForType(itemType).ToList();
            // Only the first provider is kept. For example, if three providers match a type, the
            // second and third never run.
            if (handlers.Count > 1)
            {
                handlers = new List<IGroupValidationScopeProvider> { handlers.First() };
            }

            foreach (IGroupValidationScopeProvider scopeProvider in handlers)
            {
                var scopeIssues = new List<ValidationItem>();
                var deletedItems = new List<IValidation>();
                try
                {
                    using (new DurationLogger())
                    {
                        // The predicate picks domain objects that have a DataSource. The sequence
                        // Divide returns is wrapped as fully qualified entry points, and its other
                        // output is discarded.
                        IEnumerable<IValidation> boundItems = items.Divide(x =>
                        {
                            var domainObject = x as IDomainObject;
                            return domainObject != null && domainObject.DataSource != null;
                        }, out _);
                        List<IFullyQualifiedObject> scopeEntryPoints = boundItems.Select(item => FullyQualifiedObject.Empty.Append(item)).ToList();
                        // If the provider throws, the error is logged with the type name and
                        // validationItems stays empty, so nothing is scoped for this type.
                        validationItems = scopeProvider.GetValidationScope(items, scopeEntryPoints, scopeIssues, deletedItems, this, string.Empty);
                    }
                }
                catch (Exception e)
                {
                    NuLogger.Error(Strings.Validation_ValidatorError + itemType.FullName, e);
                }
            }

            // Grouping by target type means the validator lookup runs once per type, not once per
            // item.
            foreach (IGrouping<Type, ValidationItem> g in validationItems.GroupBy(x => x.TargetObject.GetType()))
            {
                IEnumerable<IGroupValidator> validators = this.m_GroupValidators.GetHandlersForType(g.Key);
                foreach (ValidationItem validationItem in g)
                {
                    foreach (IGroupValidator validator in validators)
                    {
                        this.AddValidationItems(validator, validationItem, scopes);
                    }
                }
            }
        }

        /// <summary>
        /// Get-or-create for the validator's list. An item passed twice for the same validator is
        /// added twice.
        /// </summary>
        private void AddValidationItems(IGroupValidator validator, ValidationItem item, Dictionary<IGroupValidator, List<ValidationItem>> scopes)
        {
            List<ValidationItem> scope;
            if (!scopes.TryGetValue(validator, out scope))
            {
                scopes.Add(validator, scope = new List<ValidationItem>());
            }

            scope.Add(item);
        }
        #endregion

        #region Events
        /// <summary>
        /// Event ValidationStarted
        /// </summary>
        public event EventHandler<ValidateArgs> ValidationStarted;

        /// <summary>
        /// Event ValidationCompleted
        /// </summary>
        public event EventHandler<ValidateArgs> ValidationCompleted
        {
            // Adding a handler signals the worker. The wake-up finds no queued items, Enqueue
            // returns false, and SignalAllAsComplete then calls the new handler with the current
            // issues, so subscribers get a prompt first callback.
            add
            {
                lock (this.m_validationCompletedLock)
                {
                    this.m_validationCompleted += value;
                    this.m_updateEvent.Set();
                }
            }

            // Removes the handler from both lists, so it stops being called whether or not it has
            // fired yet.
            remove
            {
                lock (this.m_validationCompletedLock)
                {
                    this.m_validationCompleted -= value;
                    this.m_validationCompletedSubscribers -= value;
                }
            }
        }
        #endregion

        #region Private event handlers
        /// <summary>
        /// Runs the validation loop of the worker thread.
        /// </summary>
        private void RunValidation()
        {
            // Worker body: an initial full-model queue, then a wait, drain, scope, validate and
            // notify cycle until the terminate flag is set.
            try
            {
                // Queues the whole model and signals the event, so the first WaitOne returns at
                // once.
                StartUpValidation();

                while (m_terminateLoop == false)
                {
                    // Released by any Set: queue calls, transaction completion, event
                    // subscription, ResetEvent, RemoveForInactiveItems, Stop or Reset.
                    this.m_updateEvent.WaitOne();

                    if (this.m_terminateLoop)
                    {
                        break;
                    }

                    IEnumerable<IValidation> itemDeltaRecords;

                    // Snapshot and clear under the lock, so producers can keep adding items while
                    // this snapshot is scoped and validated.
                    lock (this.m_itemsDeltaQueueLock)
                    {
                        // Copies this later validation into other list, so that we can still have locking opportunity for newly dirtied entities
                        itemDeltaRecords =
                            new List<IValidation>(this.m_itemsToBeValidated);
                        this.m_itemsToBeValidated.Clear();
                    }

                    // Enqueue returns true when some old issue was removed or some item was queued
                    // to a validator. When it returns false, no progress entry is shown and
                    // ValidationStarted is not raised.
                    if (Enqueue(itemDeltaRecords))
                    {
                        this.ValidationStarted?.Invoke(this, new ValidateArgs(this.m_issues.Values, null, null));

                        // A fresh progress entry for each pass that has work. It is disposed
                        // afterwards unless it has already finished.
                        this.m_validationProgress = this.GetOrCreateValidationProgress();
                        this.m_validationProgress.Value = 0;
                        this.m_validationProgress.StartTime = DateTime.Now;
                        this.m_validationProgress.Message = CoreStrings.Validation_IsRunning;

                        // A Stop that arrives while ValidationStarted is running skips the batch
                        // loop entirely.
                        if (!m_terminateLoop)
                        {
                            // Run the validation for every item in validation queue
                            try
                            {
                                this.DoValidation();
                            }
                            catch (Exception e)
                            {
                                // An unexpected error ends this pass only. The loop keeps waiting
                                // for later changes.
                                NuLogger.Error("Validation checks failed due to unexpected errors", e);
                            }
                        }

                        if ((this.m_validationProgress != null) && !this.m_validationProgress.IsFinished)
                        {
                            this.m_validationProgress.Dispose();
                        }

                        // Handlers that already fired once through SignalAllAsComplete are
                        // notified after every pass that had work, with the issues as they stand
                        // after the pass.
                        this.m_validationCompletedSubscribers?.Invoke(this, new ValidateArgs(this.m_issues.Values, null, null));
                    }

                    // Runs on every wake-up, even without work, so handlers added since the last
                    // cycle get their first call.
                    this.SignalAllAsComplete();
                }
            }

            // Handle this manually so as not to crash the application
            catch (Exception exception)
            {
                // Logged and swallowed so the worker thread ends quietly. A later Reset finds the
                // thread dead and starts a new one.
                NuLogger.Error(Strings.Validation_UnmasteredExceptionHandler, exception);
            }
        }

        /// <summary>
        /// Calls each pending handler once and moves it into the persistent subscriber list. For
        /// example, handler H is added, the next wake-up calls H and moves it, and later passes
        /// with work call it again. Held under the same lock as add and remove, so a handler cannot
        /// be lost between the call and the clear.
        /// </summary>
        private void SignalAllAsComplete()
        {
            lock (this.m_validationCompletedLock)
            {
                if (this.m_validationCompleted != null)
                {
                    foreach(Delegate d in this.m_validationCompleted.GetInvocationList())
                    {
                        this.m_validationCompletedSubscribers += (EventHandler<ValidateArgs>)d;
                    }
                    this.m_validationCompleted.Invoke(this, new ValidateArgs(this.m_issues.Values, null, null));
                    this.m_validationCompleted = null;
                }
            }

        }

        /// <summary>
        /// Peeks a validation item in the queue.
        /// </summary>
        private Tuple<IGroupValidator, List<ValidationItem>> TryPeekNextValidationItem()
        {
            // Despite its name, this removes the batch it returns. The first validator, in
            // dictionary order, whose backlog has reached its MaximumBatchSize gives up exactly
            // that many items from the front. For example, with a batch size of 50 and 120 items
            // pending, calls return 50, then 50, and then the remaining 20 once no validator is
            // full.
            if (this.ShouldValidate)
            {
                lock (this.m_scopes)
                {
                    if (this.m_scopes.Count > 0)
                    {
                        foreach (KeyValuePair<IGroupValidator, List<ValidationItem>> scope in this.m_scopes)
                        {
                            if (scope.Value.Count >= scope.Key.MaximumBatchSize)
                            {
                                List<ValidationItem> batch = new  List<ValidationItem>(scope.Key.MaximumBatchSize);
                                batch.AddRange(scope.Value.Take(scope.Key.MaximumBatchSize));
                                scope.Value.RemoveRange(0, scope.Key.MaximumBatchSize);
                                return new Tuple<IGroupValidator, List<ValidationItem>>(scope.Key, batch);
                            }
                        }
                        // When no backlog is full, the validator with the most pending items is
                        // removed together with its whole list.
                        KeyValuePair<IGroupValidator, List<ValidationItem>> pair = this.m_scopes.OrderByDescending(x => x.Value.Count).First();
                        this.m_scopes.Remove(pair.Key);
                        return new Tuple<IGroupValidator, List<ValidationItem>>(pair.Key, pair.Value);
                    }
                }
            }

            // Null when validation must not run or the backlog is empty. Either case ends the
            // DoValidation loop.
            return null;
        }

        /// <summary>
        /// Adds items to the dirty set under the lock but does not signal the event. Callers call
        /// Set afterwards.
        /// </summary>
        private void EnqueueNewItemList(IEnumerable<IValidation> items)
        {
            lock (this.m_itemsDeltaQueueLock)
            {
                this.m_itemsToBeValidated.UnionWith(items);
            }
        }

        /// <summary>
        /// Resolves a drained snapshot one type at a time and reports whether any group removed an
        /// issue or queued work. While ShouldValidate is false, the snapshot is not requeued.
        /// </summary>
        private bool Enqueue(IEnumerable<IValidation> items)
        {
            var itemsResolved = false;

            if (this.ShouldValidate)
            {
                foreach (IGrouping<Type, IValidation> g in items.GroupBy(x => x.GetType()))
                {
                    if (this.Enqueue(g.Key, g))
                    {
                        itemsResolved = true;
                    }
                }
            }
            return itemsResolved;
        }

        /// <summary>
        /// Scopes one type's changed items. The changed items only become entry points, while the
        /// candidate set passed to the provider is the active roots in m_itemScope. The method then
        /// removes issues for items the provider reports and for deleted items, and queues each
        /// scoped item to its validators.
        /// </summary>
        private bool Enqueue(Type itemType, IEnumerable<IValidation> items)
        {
            bool itemsResolved = false;

            IEnumerable<ValidationItem> validationItems = Enumerable.Empty<ValidationItem>();
            List<IGroupValidationScopeProvider> handlers = this.m_IGroupValidationScopeProviders.GetHandlersForType(itemType).ToList();
            if (handlers.Count > 1)
            {
                handlers = new List<IGroupValidationScopeProvider> { handlers.First() };
            }

            foreach (IGroupValidationScopeProvider scopeProvider in handlers)
            {
                var scopeIssues = new List<ValidationItem>();
                var deletedItems = new List<IValidation>();
                try
                {
                    using (new DurationLogger())
                    {
                        IEnumerable<IValidation> boundItems = items.Divide(x =>
                                                                           {
                                                                               var domainObject = x as IDomainObject;
                                                                               return domainObject != null && domainObject.DataSource != null;
                                                                           }, out _);
                        List<IFullyQualifiedObject> scopeEntryPoints = boundItems.Select(item => FullyQualifiedObject.Empty.Append(item)).ToList();
                        validationItems = scopeProvider.GetValidationScope(this.m_itemScope.Keys, scopeEntryPoints, scopeIssues, deletedItems, this, string.Empty);
                    }
                }
                catch (Exception e)
                {
                    NuLogger.Error(Strings.Validation_ValidatorError + itemType.FullName, e);
                }

                // Items the provider adds to scopeIssues have their issues dropped: all issues on
                // the root when legacy scoping applies, otherwise only those owned by the target.
                itemsResolved = this.RemoveRelatedIssues(scopeIssues);
                foreach (IValidation item in deletedItems)
                {
                    IValidation deletedItemCapture = item;
                    // A deleted item loses every issue whose property owner is that item.
                    if (this.RemoveRelatedIssues(x => x.PropertyOwner.Equals(deletedItemCapture)))
                    {
                        itemsResolved = true;
                    }

                    // A deleted MeasurementPoint also clears every issue rooted at a
                    // NodalAnalysisOperation.
                    if (deletedItemCapture is MeasurementPoint)
                    {
                        if (this.RemoveRelatedIssues(x => x.RootItem is NodalAnalysisOperation))
                        {
                            itemsResolved = true;
                        }
                    }
                }
            }

            foreach (IGrouping<Type, ValidationItem> g in validationItems.GroupBy(x=>x.TargetObject.GetType()))
            {
                IEnumerable<IGroupValidator> validators = this.m_GroupValidators.GetHandlersForType(g.Key);

                //Group any validator that is PressureTemperatureProfileOperationValidator should get all the validation, as the validator is decoupled
                if (typeof(NodalAnalysisOperation).IsAssignableFrom(g.Key))
                {
                    // For these types, each validator receives every item in the whole scoped
                    // result whose target is an active root, not only the items in this group.
                    foreach (ValidationItem validationItem in validationItems.Where(b =>
                    {
                        return this.m_itemScope.ContainsKey((ModelItem)b.TargetObject);
                    }))
                    {
                        foreach (IGroupValidator validator in validators)
                        {
                            this.Enqueue(validator, validationItem);
                            // Any queued item counts as resolved, so the worker shows progress and
                            // runs DoValidation.
                            itemsResolved = true;
                        }
                    }
                }
                else
                {
                    foreach (ValidationItem validationItem in g)
                    {
                        foreach (IGroupValidator validator in validators)
                        {
                            this.Enqueue(validator, validationItem);
                            itemsResolved = true;
                        }
                    }
                }
            }

            return itemsResolved;
        }

        /// <summary>
        /// Appends to the worker backlog under its lock. The item is not de-duplicated, so the same
        /// item queued twice for one validator is validated twice in that batch.
        /// </summary>
        private void Enqueue(IGroupValidator validator, ValidationItem item)
        {
            lock (this.m_scopes)
            {
                List<ValidationItem> scope;
                if (!this.m_scopes.TryGetValue(validator, out scope))
                {
                    this.m_scopes.Add(validator, scope = new List<ValidationItem>());
                }
                scope.Add(item);
            }
        }

        /// <summary>
        /// Performs the validation.
        /// </summary>
        private void DoValidation()
        {
            // Drains the backlog batch by batch until it is empty, ShouldValidate turns false or
            // termination is requested. A failing batch is skipped and the loop continues with the
            // next.
            while (this.m_terminateLoop == false)
            {
                Tuple<IGroupValidator,List<ValidationItem>> validationItem = this.TryPeekNextValidationItem();
                if (validationItem == null)
                {
                    break;
                }

                // Old issues are removed before the run so that a condition that no longer holds
                // leaves no issue behind. The removal is limited to this validator, so other
                // validators' issues on the same items remain.
                try
                {
                    // Remove the issues related to the root and its properties
                    this.RemoveRelatedIssues(validationItem.Item2, validationItem.Item1);

                    // Validate the item (can return more than one result)..
                    try
                    {
                        // A new stopwatch for each batch. Its time is added to the total only when
                        // instrumentation is enabled.
                        this.m_stopwatch = Stopwatch.StartNew();

                        using (new DurationLogger())
                        {
                            // Static slot read while issue keys are built. The finally block below
                            // resets it to null even when the validator throws.
                            ValidationIssueKey.CurrentValidator = validationItem.Item1;
                            IEnumerable<ValidationIssue> validationIssues =
                                validationItem.Item1.GetValidationIssues(validationItem.Item2.Where(x =>
                                {
                                    var domainObject = x.TargetObject as IDomainObject;
                                    return domainObject != null && domainObject.IsGood;
                                }), this);
                            this.ValidateIssuePostProcess(validationIssues, validationItem.Item1);
                        }

                        // For example, batches of 30 ms and then 45 ms write trace lines showing
                        // 30 and then 75 as the running total.
                        if (this.m_stopwatch != null && m_performanceMeasurementEnabled)
                        {
                            this.m_stopwatch.Stop();
                            m_validationCumulativeTime += this.m_stopwatch.ElapsedMilliseconds;
                            string diagString = string.Format(Strings.Validation_TotalRunningTime, m_validationCumulativeTime);
                            Trace.WriteLine(diagString);
                        }
                    }
                    finally
                    {
                        ValidationIssueKey.CurrentValidator = null;
                    }
                }
                catch (System.Exception)
                {
                }
            }

        }
        /// <summary>
        /// Empties the backlog, the dirty set, all issues, the active-root counts and the
        /// transaction buffers. The worker thread and the subscriptions are left as they are. A
        /// DisposableToken from QueueInActiveRootItemList that is disposed later finds no count,
        /// treats it as zero, and queues its item again.
        /// </summary>
        private void ClearAllBuffers()
        {
            if (this.m_scopes != null)
            {
                lock (this.m_scopes)
                {
                    this.m_scopes.Clear();
                }
            }

            lock (this.m_itemsDeltaQueueLock)
            {
                this.m_itemsToBeValidated.Clear();
            }

            //If all items is cleared, then remove all Issues also            
            if (this.m_issues != null)
            {
                this.m_issues.Clear();
            }

            if (this.m_itemScope != null)
            {
                lock (this.m_itemScope)
                {
                    this.m_itemScope.Clear();
                }
            }

            if (this.m_transactionItemBufferDictionary != null)
            {
                // Each set is emptied before the dictionary is cleared, so anyone still holding a
                // buffer reference sees it empty.
                foreach (HashSet<IValidation> itemList in this.m_transactionItemBufferDictionary.Values)
                {
                    itemList.Clear();
                }
                this.m_transactionItemBufferDictionary.Clear();
            }
        }


        /// <summary>
        /// Manual validation once the service has been stopped.
        /// </summary>
        private void StartUpValidation()
        {
            // Runs once at worker start. When validation is gated off, nothing is queued and the
            // loop waits for the first Set.
            if (this.ShouldValidate == false)
            {
                return;
            }

            // clear previous progress bar - when undo deletion or undo creation, when dirty items and related items are queued, previous one needs to be cleared
            lock (this.m_scopes)
            {
                this.m_scopes.Clear();
            }

            //remove all issues
            this.m_issues.Clear();
            // Issues and backlog are already cleared at this point, so a workspace without a model
            // leaves the service empty until something is queued.
            if (DataHelper.GetCurrentWorkspaceModel() == null)
            {
                return;
            }

            IEnumerable<IValidation> modelItems = UnboundValidationItemList();

            // The whole model goes into the dirty set, and the Set below makes the first WaitOne
            // return immediately.
            this.EnqueueNewItemList(modelItems);

            // Sets the event to a signalled state allowing its blocked thread to carry on
            this.m_updateEvent.Set();
        }

        /// <summary>
        /// Builds the full-model item set. It holds the fluids, the default network's equipment and
        /// zones, every study of the current workspace root, the model itself, GIS elevation
        /// settings when GIS settings exist, the selected parameter bag of each multiphase booster,
        /// and the model options. The Prime calls run before any of these collections is read.
        /// </summary>
        private static IEnumerable<IValidation> UnboundValidationItemList()
        {
            Model model = DataHelper.GetCurrentWorkspaceModel();
            if (model == null)
            {
                // Without a model, the result is an empty sequence, which Validate and
                // StartUpValidation treat as nothing to check.
                return Enumerable.Empty<ModelItem>();
            }

            ModelAccessor.PrimeFluids(new[] { model });
            NetworkAccessor.PrimeEquipment(model.Networks);
            NetworkAccessor.PrimeZones(model.Networks);

            // build the item list from the current model
            var modelItems = new List<IValidation>();
            modelItems.AddRange(model.Fluids);
            IDomainObjectCollection<Equipment> equipmentList =
                model.DefaultNetwork.Equipment;
            modelItems.AddRange(equipmentList);

            modelItems.AddRange(model.DefaultNetwork.Zones);
            modelItems.AddRange(WorkspaceDataRoot.Current.Studies);
            modelItems.Add(model);
            if (model.DefaultNetwork.Model.GISSettings != null)
            {
                modelItems.Add(model.DefaultNetwork.Model.GISSettings.GISElevationSettings);
            }

            // Boosters without a selected parameter bag contribute nothing. Only bags of the
            // default network's equipment are included.
            IEnumerable<BoosterParameterBag> parameterBags = equipmentList.OfType<MultiphaseBooster>()
                .Where(b => b.SelectedParameterBag != null)
                .Select(booster => booster.SelectedParameterBag);

            modelItems.AddRange(parameterBags);

            modelItems.AddRange(model.Options.Options);

            return modelItems;
        }

        /// <summary>
        /// Turns a CSV display-name cell into text. For example, "CORE_STRINGS_KEYFoo" matches the
        /// first prefix, Replace removes it to leave "Foo", and the result is CoreStrings' "Foo"
        /// entry. Cells without a known prefix come back unchanged, so the column can also hold
        /// literal text.
        /// </summary>
        private string TransformNameToResource(string originalFileString)
        {
            // Empty check
            if (string.IsNullOrEmpty(originalFileString))
            {
                return originalFileString;
            }

            // Look through the keys for a value that matches this field
            foreach (string key in this.m_resourceFlags.Keys)
            {
                // If a key is found, then call the key function with the field's return
                if (originalFileString.StartsWith(key))
                {
                    // Take the key and key it out of the original
                    // i.e. key = "@@" and original = "@@Thing1" should return "Thing1"
                    string after = originalFileString.Replace(key, "");

                    // ResourceManager.GetString returns null for a missing resource name, so an
                    // unknown key yields a null display name.
                    return this.m_resourceFlags[key].Invoke(after);
                }
            }

            return originalFileString;
        }

        /// <summary>
        /// Reads the embedded rules CSV. The header line is skipped, as are blank lines and lines
        /// starting with "/". Each row is split on commas with no quoting: type, property, display
        /// name, required flag, exclusive minimum, exclusive maximum, inclusive minimum, inclusive
        /// maximum, unit and significant digits. Any exception, such as a missing resource, a row
        /// with fewer than ten cells or an unparsable number, ends the read at that row and is
        /// logged. Rules added before it are kept.
        /// </summary>
        private void ReadValidationRule()
        {
            string resourceName = Assembly.GetExecutingAssembly().GetName().Name + ".Definitions.ValidationRules.csv";
            try
            {
                using (Stream stream = Assembly.GetExecutingAssembly().GetManifestResourceStream(resourceName))
                {
                    StreamReader reader = new StreamReader(stream);

                    // skip the first line
                    reader.ReadLine();

                    while (!reader.EndOfStream)
                    {
                        string currLine = reader.ReadLine();

                        // Only process non-null lines
                        if (!StringHelper.IsEmptyOrWhiteSpace(currLine))
                        {
                            // Only read the values which aren't comments
                            bool isCommented = currLine.StartsWith("/");

                            if (!isCommented)
                            {
                                //Split the string on the "," symbol
                                string[] split = currLine.Split(new[] { ',' });

                                // Only read the values with valid type and property names
                                if (!split[0].Equals(string.Empty))
                                {
                                    // Rows with an empty type or property cell are skipped, and a
                                    // whitespace-only property is rejected later in
                                    // AddRuleToRuleDictionary.
                                    if (!split[1].Equals(string.Empty))
                                    {
                                        // Get transformed property name from name 
                                        string transformedPropertyName = this.TransformNameToResource(split[2]);

                                        this.AddRuleToRuleDictionary(
                                        split[0],
                                        split[1],
                                        transformedPropertyName,
                                        split[3],
                                        split[4],
                                        split[5],
                                        split[6],
                                        split[7],
                                        split[8],
                                        split[9]);
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                NuLogger.Error("validation reading,Content:" + e.Message, e);
            }
        }

        /// <summary>
        /// Builds one rule from CSV cells. For example, with required "r", minValue "0", maxEqual
        /// "1000" and the rest empty, Required is true (matched case-insensitively against R),
        /// GreaterThan is 0, LessThanOrEqualTo is 1000, the other bounds are NaN and
        /// NumberOfSignificantDigits is 10. Numbers parse with the invariant culture, so a comma as
        /// decimal separator throws.
        /// </summary>
        private void AddRuleToRuleDictionary(
            string typeName,
            string propertyName,
            string propertyDisplayName,
            string required,
            string minValue,
            string maxValue,
            string minEqual,
            string maxEqual,
            string unit,
            string siginifcantDigits)
        {
            if (string.IsNullOrWhiteSpace(propertyName))
            {
                return;
            }

            var key = new ValidationRuleKey(typeName, propertyName);
            // A later row with the same type and property is ignored, so the first definition
            // wins.
            if (!this.m_validationRules.ContainsKey(key))
            {
                var rule = new ValidationRule
                {
                    GreaterThan = string.IsNullOrEmpty(minValue.Trim()) ? double.NaN : double.Parse(minValue.Trim(), CultureInfo.InvariantCulture),
                    GreaterThanOrEqualTo = string.IsNullOrEmpty(minEqual.Trim()) ? double.NaN : double.Parse(minEqual.Trim(), CultureInfo.InvariantCulture),
                    LessThan = string.IsNullOrEmpty(maxValue.Trim()) ? double.NaN : double.Parse(maxValue.Trim(), CultureInfo.InvariantCulture),
                    LessThanOrEqualTo = string.IsNullOrEmpty(maxEqual.Trim()) ? double.NaN : double.Parse(maxEqual.Trim(), CultureInfo.InvariantCulture),
                    Required = string.Equals(required.Trim(), "R", StringComparison.OrdinalIgnoreCase),
                    DisplayPropertyName = propertyDisplayName,
                    UnitMeasurement = unit,
                    NumberOfSignificantDigits = this.ParseInt(siginifcantDigits)
                };
                this.m_validationRules.Add(key, rule);
            }
        }
        #endregion

        #region Item/Issue buffer handling
        /// <summary>
        /// Wakes the worker only while the service is active. After Dispose it does nothing.
        /// </summary>
        private void ResetEvent()
        {
            if (!IsActive)
            {
                return;
            }

            this.m_updateEvent.Set();
        }

        /// <summary>
        /// Disposes the previous entry and asks the state service for a progress entry under a
        /// fixed identifier. The entry is made indeterminate, with no cancel action and the service
        /// description.
        /// </summary>
        private IProgressEntry GetOrCreateValidationProgress()
        {
            if (this.m_validationProgress != null)
            {
                this.m_validationProgress.Dispose();
            }

            var service = ServiceDirectory.GetService<IStateService>();
            if (service != null)
            {
                this.m_validationProgress = service.GetOrCreateAsynchronousProgress("0DC752B2-341F-45F0-B0E7-A53FFD749272");
                this.m_validationProgress.CancelAction = null;
                this.m_validationProgress.IsIndeterminate = true;
                this.m_validationProgress.Description = CoreStrings.Validation_ValidationService;
            }
            return this.m_validationProgress;
        }

        /// <summary>
        /// Empty or null text gives 10. Otherwise the TryParse output is returned, and that is 0
        /// when the text is not an integer: "6" gives 6, "abc" gives 0.
        /// </summary>
        private int ParseInt(string v)
        {
            int thresholdResult = 10;
            if (!string.IsNullOrEmpty(v))
            {
                int.TryParse(v, out thresholdResult);
                return thresholdResult;
            }
            else
            {
                return thresholdResult;
            }
        }
        #endregion

        #region Transaction Handling
        private HashSet<IValidation> GetTransactionItemBuffer(INuTransaction transaction)
        {
            // Get or create, keyed by the transaction's Context, so every lock notification of one
            // transaction lands in the same set.
            return this.m_transactionItemBufferDictionary.GetOrAdd(transaction.Context, y => new HashSet<IValidation>());
        }

        private HashSet<IValidation> FindTransactionItemBuffer(INuTransaction transaction)
        {
            // Null for a null transaction or for one that has not locked anything yet.
            // QueueWithTransaction then queues the item directly.
            return transaction != null && this.m_transactionItemBufferDictionary.TryGetValue(transaction.Context, out HashSet<IValidation> buffer) ? buffer : null;
        }

        private HashSet<IValidation> TryRemoveTransactionItemBuffer(INuTransaction transaction)
        {
            // Removes and returns the buffer, or null if the transaction never locked anything.
            return this.m_transactionItemBufferDictionary.TryRemove(transaction.Context, out HashSet<IValidation> buffer) ? buffer : null;
        }
        #endregion

        private bool RemoveRelatedIssues(Func<ValidationIssueKey, bool> predicate)
        {
            // Matching keys are collected into a list first and then removed through the key-list
            // overload.
            return this.RemoveRelatedIssues(this.m_issues.Keys.Where(predicate).ToList());
        }

        /// <summary>
        /// Returns true when at least one key was actually removed. Keys that are already gone
        /// change nothing.
        /// </summary>
        private bool RemoveRelatedIssues(IEnumerable<ValidationIssueKey> validationIssueKeys)
        {
            var itemsResolved = false;

            foreach (ValidationIssueKey validationIssueKey in validationIssueKeys)
            {
                ValidationIssue old;
                if (this.m_issues.TryRemove(validationIssueKey, out old))
                {
                    itemsResolved = true;
                }
            }

            return itemsResolved;
        }

        /// <summary>
        /// Handles the unit-change message by dropping issues rooted at fluids of a kind other than
        /// the model's FluidType. For example, with fluidBlackOil, issues rooted at
        /// CompositionalFluid, MFLFluid or PVTFluid objects are removed and BlackOilFluid issues
        /// stay. The type tests run in order, and the first match decides. Non-fluid roots always
        /// keep their issues.
        /// </summary>
        private void ValidateRootItemInUnitChange(Model e)
        {
            if (e == null)
            {
                return;
            }

            bool unitChangeObjectDiscriminator(object rootItem)
            {
                if (rootItem is CompositionalFluid)
                {
                    return e.FluidType != FluidMode.fluidCompositional;
                }

                if (rootItem is BlackOilFluid)
                {
                    return e.FluidType != FluidMode.fluidBlackOil;
                }

                if (rootItem is MFLFluid)
                {
                    return e.FluidType != FluidMode.fluidMFL;
                }

                if (rootItem is PVTFluid)
                {
                    return e.FluidType != FluidMode.fluidPVT;
                }

                return false;
            }

            var keysToRemove = new List<ValidationIssueKey>();
            // Keys are copied to a list so the loop works on a fixed snapshot while the worker
            // keeps changing the dictionary.
            foreach (ValidationIssueKey key in this.m_issues.Keys.ToList())
            {
                if (unitChangeObjectDiscriminator(key.RootItem))
                {
                    keysToRemove.Add(key);
                }
            }
            RemoveRelatedIssues(keysToRemove);
        }


        /// <summary>
        /// Removes issues for items a scope provider reported. Two lookups over the current keys
        /// are built, one by root and owner and one by root. A legacy-scoped item drops every issue
        /// on its root. Any other item drops only the issues whose owner is its target.
        /// </summary>
        private bool RemoveRelatedIssues(IEnumerable<ValidationItem> items)
        {
            Dictionary<ValidationObjectsKey, List<ValidationIssueKey>> legacyKeys = this.m_issues.Keys.GroupBy(x =>
                new ValidationObjectsKey(new object[] { x.RootItem, x.PropertyOwner })).ToDictionary(g => g.Key, g => g.ToList());

            Dictionary<IValidation, List<ValidationIssueKey>> legacyKeys2 = this.m_issues.Keys.GroupBy(x =>
                x.RootItem).ToDictionary(g => g.Key, g => g.ToList());

            var removingKeys = new List<ValidationIssueKey>();
            foreach (ValidationItem item in items)
            {
                if (item.UseLegacyScoping)
                {
                    if (legacyKeys2.ContainsKey(item.RootObject))
                    {
                        removingKeys.AddRange(legacyKeys2[item.RootObject]);
                    }
                }
                else
                {
                    var keyObject = new ValidationObjectsKey(new object[] { item.RootObject, item.TargetObject });
                    if (legacyKeys.ContainsKey(keyObject))
                    {
                        removingKeys.AddRange(legacyKeys[keyObject]);
                    }
                }
            }

            return this.RemoveRelatedIssues(removingKeys);
        }

        /// <summary>
        /// Per-validator form used before each batch. A legacy-scoped item drops the issues with
        /// its root and this validator. Any other item drops the issues with its root, its target
        /// as owner and this validator.
        /// </summary>
        private void RemoveRelatedIssues(IEnumerable<ValidationItem> items, IGroupValidator validator)
        {
            Dictionary<ValidationObjectsKey, List<ValidationIssueKey>> legacyKeys = this.m_issues.Keys.GroupBy(x =>
                new ValidationObjectsKey(new object[] { x.RootItem, x.Validator })).ToDictionary(g => g.Key, g => g.ToList());

            Dictionary<ValidationObjectsKey, List<ValidationIssueKey>> legacyKeys2 = this.m_issues.Keys.GroupBy(x =>
                new ValidationObjectsKey(new object[] { x.RootItem, x.PropertyOwner, x.Validator })).ToDictionary(g => g.Key, g => g.ToList());

            var removingKeys = new List<ValidationIssueKey>();
            foreach (ValidationItem item in items)
            {
                if (item.UseLegacyScoping)
                {
                    var keyObject = new ValidationObjectsKey(new object[] { item.RootObject, validator });
                    if (legacyKeys.ContainsKey(keyObject))
                    {
                        removingKeys.AddRange(legacyKeys[keyObject]);
                    }
                }
                else
                {
                    var keyObject = new ValidationObjectsKey(new object[] { item.RootObject, item.TargetObject, validator });
                    if (legacyKeys2.ContainsKey(keyObject))
                    {
                        removingKeys.AddRange(legacyKeys2[keyObject]);
                    }
                }
            }

            this.RemoveRelatedIssues(removingKeys);
        }


        /// <summary>
        /// Runs when a QueueInActiveRootItemList token is disposed. For example, an item registered
        /// twice has a count of 2: the first dispose leaves 1 and queues nothing, and the second
        /// reaches 0, removes the entry, queues the item and wakes the worker. An item not in the
        /// map counts as 0 and is queued. A DomainObjectBase that is not IsGood returns early and
        /// keeps its count.
        /// </summary>
        private void RemoveForInactiveItems(IValidation item)
        {
            if (item == null)
            {
                return;
            }

            int numReferencingRoots;
            var dho = item as DomainObjectBase;

            // ignore deleted items
            if (dho != null && !dho.IsGood)
            {
                return;
            }

            // The same lock that QueueInActiveRootItemList takes, so an increment and a decrement
            // cannot interleave.
            lock (this.m_itemScope)
            {
                if (this.m_itemScope.TryGetValue(item, out numReferencingRoots))
                {
                    --numReferencingRoots;
                    int oldValue;
                    if (numReferencingRoots == 0)
                    {
                        this.m_itemScope.TryRemove(item, out oldValue);
                    }
                    else
                    {
                        var dho2 = item as DomainObjectBase;
                        if (dho2 != null && dho2.IsGood)
                        {
                            this.m_itemScope[item] = numReferencingRoots;
                        }
                    }
                }
                else
                {
                    numReferencingRoots = 0;
                }
            }

            if (numReferencingRoots == 0)
            {
                this.EnqueueNewItemList(new List<IValidation> { item });
                this.m_updateEvent.Set();
            }
        }

        /// <summary>
        /// Subscribes to the transaction's object-locked notifications. If a subscription for the
        /// same transaction already exists, the new one is disposed and the first is kept.
        /// </summary>
        private void TransactionStarted(object sender, NuTransactionEventArgs e)
        {
            ISubscription subscription = new ObjectLockedSubscription(e.Transaction, this.LockTransaction);
            if (!this.m_transactionSubscriptions.TryAdd(e.Transaction, subscription))
            {
                subscription.Dispose();
            }
        }

        /// <summary>
        /// Adds the locked objects that implement IValidation to the transaction's buffer and
        /// ignores other data. The set is locked because HashSet is not thread-safe and
        /// QueueWithTransaction writes to it too.
        /// </summary>
        private void LockTransaction(object sender, NuTransactionObjectEventArgs args)
        {
            if (args?.Data != null)
            {
                HashSet<IValidation> items = this.GetTransactionItemBuffer(args.Transaction);
                lock (items)
                {
                    items.UnionWith(args.Data.OfType<IValidation>());
                }
            }
        }

        /// <summary>
        /// Ends the transaction's subscription and takes its buffer. When validation may run and
        /// the buffer is not empty, the items are queued together with every active root. For
        /// example, touched items A and B with active root R queue A, B and R. The buffer is
        /// cleared either way, so a transaction finishing while suspended queues nothing.
        /// </summary>
        private void TransactionCompleted(object sender, NuTransactionEventArgs e)
        {
            if (this.m_transactionSubscriptions.TryRemove(e.Transaction, out ISubscription subscription))
            {
                subscription.Dispose();
            }

            HashSet<IValidation> items = this.TryRemoveTransactionItemBuffer(e.Transaction);
            if (items != null)
            {
                if (this.ShouldValidate && items.Any())
                {
                    this.EnqueueNewItemList(items.Union(this.m_itemScope.Keys));
                    this.m_updateEvent.Set();
                }

                items.Clear();
            }
        }

        #region StateService State Change Actions

        /// <summary>
        /// Maps state-service messages onto the worker. Unlisted keys are ignored.
        /// </summary>
        private void StateServiceChanged(ActionEventArgs<string, object, object> e)
        {
            switch (e.Key)
            {
                // Also zeroes the timing total. Suspension lasts until the next Reset.
                case ProgressKeys.ClearProgressFlag:
                    {
                        this.m_validationCumulativeTime = 0;
                        this.suspendValidation = true; 
                        break;
                    }

                case ProgressKeys.ApplicationQuittingFlag:
                    {
                        this.suspendValidation = true;
                        break;
                    }

                // Reset joins the current worker, clears suspension and starts a new one, whose
                // StartUpValidation requeues the whole model.
                case WkspAccessor.TransactionManagerEmptyMessageCtxt:
                    {
                        this.ResetEvent();
                        this.Reset();
                        break;
                    }

                // Shuts the worker down and empties all buffers and issues. Nothing restarts it
                // until a later Reset.
                case WkspAccessor.ApplicationActivateWkspCloseMessageCtxt:
                    {
                        this.Stop();
                        this.m_validationProgress?.Dispose();
                        this.m_validationProgress = null;
                        this.ClearAllBuffers();
                        break;
                    }

                // Only wakes the worker to drain any queued items.
                case ApplicationStates.ApplicationIsActive:
                    {
                        this.ResetEvent();
                        break;
                    }

                case WkspAccessor.UnitChangeMessageCtxt:
                    {
                        // A source that is not a Model becomes null, and
                        // ValidateRootItemInUnitChange then returns without change.
                        this.ValidateRootItemInUnitChange(e.Source as Model);
                        break;
                    }
            }
        }
        #endregion

        #region Queue Method
        /// <summary>
        /// Adds one item to the dirty set and wakes the worker. Because it is a set, an item
        /// already pending is not queued twice.
        /// </summary>
        public void QueueInToBeValidatedItem(IValidation item)
        {
            lock (this.m_itemsDeltaQueueLock)
            {
                this.m_itemsToBeValidated.UnionWith(new List<IValidation> { item });
            }

            this.m_updateEvent.Set();
        }

        /// <summary>
        /// Takes the lock and signals once per item. The auto-reset event collapses the signals
        /// into one or more wake-ups.
        /// </summary>
        public void QueueInToBeValidatedItems(IEnumerable<IValidation> items)
        {
            foreach (IValidation item in items)
            {
                this.QueueInToBeValidatedItem(item);
            }
        }

        /// <summary>
        /// While the transaction has a buffer, the item waits until TransactionCompleted, which
        /// queues it together with the active roots. Otherwise it is queued at once.
        /// </summary>
        public void QueueWithTransaction(IValidation item, INuTransaction transaction)
        {
            if (this.FindTransactionItemBuffer(transaction) is HashSet<IValidation> buffer)
            {
                lock (buffer)
                {
                    buffer.Add(item);
                }
            }
            else
            {
                this.QueueInToBeValidatedItem(item);
            }
        }

        /// <summary>
        /// Registers an active root. Its count goes up by one, it is queued and the worker wakes.
        /// Active roots are the candidate set for every scope provider call in Enqueue and are
        /// added to every completed transaction's queue. Each returned token must be disposed once
        /// to undo its increment.
        /// </summary>
        public IDisposable QueueInActiveRootItemList(IValidation item)
        {
            lock (this.m_itemScope)
            {
                if (!this.m_itemScope.TryGetValue(item, out int currentValue))
                {
                    currentValue = 0;
                }

                ++currentValue;
                this.m_itemScope[item] = currentValue;
            }

            lock (this.m_itemsDeltaQueueLock)
            {
                this.m_itemsToBeValidated.UnionWith(new List<IValidation> { item });
            }

            this.m_updateEvent.Set();

            return new DisposableToken(() => this.RemoveForInactiveItems(item));
        }

        #endregion

        #region Suspend Method
        /// <summary>
        /// Calls Suspend on each of the three subscriptions that still exist and returns a token
        /// that disposes the results in the same order. The suspendValidation flag, the worker and
        /// the direct queue methods are not affected.
        /// </summary>
        public IDisposable SuspendValidation()
        {
            IDisposable started = this.m_startSubscription?.Suspend();
            IDisposable completed = this.m_completedSubscription?.Suspend();
            IDisposable stateServiceSubscription = this.m_stateChangeSubscription?.Suspend();

            return new DisposableToken(() =>
            {
                started?.Dispose();
                completed?.Dispose();
                stateServiceSubscription?.Dispose();
            });
        }
        #endregion
        /// <summary>
        /// Disposes and forgets the subscriptions without stopping the worker, which keeps serving
        /// direct queue calls.
        /// </summary>
        public void StopSubscriptions()
        {
            lock (this.m_subscriptions)
            {
                this.m_subscriptions.ForEach(x => x.Dispose());
                this.m_subscriptions.Clear();
                this.m_startSubscription = null;
                this.m_completedSubscription = null;
            }
        }

        #region API Function
        /// <summary>
        /// Core validation method that takes in propertyName and validates against any existing rules in the validation definition csv file. Since there is no
        /// path specified in this overload, this method assumes that item and rootItem are identical objects and that the path from the item to the root is empty 
        /// or does not matter, therefore it can be left blank.
        /// </summary>
        /// <param name="item">Item to validate.</param>
        /// <param name="propertyName">The property name to validate</param>
        /// <param name="path">Path relative to the root Item that this item/property is on; default is an empty string.</param>
        /// <param name="rootItem">The root item that the useChanges are occurring on</param>
        /// <param name="specifyPropertyValue">Indicates whether the property value is specified.  Default is false.</param>
        /// <param name="propertyValue">Specified property value.  This value is considered only when <see cref="specifyPropertyValue"/> is true.  Default is Double.NaN.</param>
        /// <param name="ignoreRequired">Indicate whether the property is required.  True means the property is not required.</param>
        /// <returns>Returns the created Validation Issue inside of this validation.</returns>
        public ValidationIssue ValidateProperty(IValidation item, string propertyName, string path = null, IValidation rootItem = null, bool specifyPropertyValue = false, double propertyValue = Double.NaN, bool ignoreRequired = false)
        {
            // Looks up a CSV rule for the item's property in m_validationRules and applies it.
            // Returns null for a null item or when no rule exists. The result is returned only,
            // not stored in m_issues.
            ValidationRule validationRule;
            if (item != null && item.HasValidationRule(propertyName, this.m_validationRules, out validationRule))
            {
                return item.ValidatePropertyWithRule(propertyName, validationRule, path, rootItem, specifyPropertyValue, propertyValue, ignoreRequired);
            }
            return null;
        }

        /// <summary>
        /// Validates the given value for a property specified in a supported item type.
        /// </summary>
        /// <param name="itemType">Item type that the given property belongs to.</param>
        /// <param name="propertyName">Property name to validate.</param>
        /// <param name="propertyValue">Value for the property to be validated against.</param>
        /// <param name="numOfSignificantDigits">Number of significant digits used when validating the value.</param>
        /// <returns>Returns a validation issue if there is one; otherwise, returns null.</returns>
        public ValidationIssue ValidateProperty(Type itemType, string propertyName, object propertyValue, bool ignoreRequired = false, int numOfSignificantDigits = 15)
        {
            // Checks a bare value against the rule for a type and property, with no instance
            // involved. When the check fails, an issue is built with only the property name, the
            // rule and the message type set.
            ValidationRule validationRule;
            ValidationMessageType messageType;
            if (itemType.HasValidationRule(propertyName, this.m_validationRules, out validationRule) && (validationRule.ValidatePropertyWithRule(propertyValue, ignoreRequired, numOfSignificantDigits, out messageType) == false))
            {
                return new ValidationIssue(null, null, propertyName, null, validationRule, messageType, null);
            }
            return null;
        }

        /// <summary>
        /// Core validation method that takes in a list of property names and validates against any existing rules in the validation definition csv file. 
        /// Since there is no path specified in this overload, this method assumes that item and rootItem are identical 
        /// objects and that the path from the item to the root is empty or does not matter, therefore it can be left blank.
        /// </summary>
        /// <param name="item">Item to validate.</param>
        /// <param name="propertyNames">The list of property names to validate</param>
        /// <param name="path">Path relative to the root Item that this item/property is on; default is an empty string.</param>
        /// <param name="rootItem">The root item that the useChanges are occurring on</param>
        /// <param name="specifyPropertyValue">Indicates whether the property value is specified.  Default is false.</param>
        /// <param name="propertyValue">Specified property value.  This value is considered only when <see cref="specifyPropertyValue"/> is true.  Default is Double.NaN.</param>
        /// <param name="ignoreRequired">Indicate whether the property is required.  True means the property is not required.</param>
        /// <returns>Returns the validation issues inside of this validation.</returns>
        public IEnumerable<ValidationIssue> ValidateProperties(IValidation item, List<string> propertyNames, string path = null, IValidation rootItem = null, bool specifyPropertyValue = false, double propertyValue = Double.NaN, bool ignoreRequired = false)
        {
            // The sequence is deferred, so each enumeration validates again. Null results are
            // filtered out.
            return propertyNames.Select(name => this.ValidateProperty(item, name, path, rootItem, specifyPropertyValue, propertyValue, ignoreRequired)).Where(x => x != null);
        }

        #endregion

    }
}
