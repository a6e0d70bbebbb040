/*
 * Keeps a pool of simulation process actors, created as children of this actor, and hands them to
 * simulation jobs keyed by SimulationJobIdentity. Interface calls are queued on the actor and run
 * as the *Scheduled methods. Starting a job enqueues its identity.
 * NotifySubscribersOfAvailableProcessesScheduled then pairs waiting identities with available
 * spares by telling the subscribed simulation actor and counting one spare as reserved, until
 * RegisterProcessActor moves a spare into that identity's list. Unregistering a failed actor
 * queues its identity again and starts a replacement, and per-identity cancellation tokens are
 * cancelled and renewed to signal that a process stopped.
 */
using System.Threading;
using Velroren.Production.Common.ActiveServices;
using Velroren.Production.Common.ActiveServices.ActiveObjects;
using Velroren.Production.Common.ActiveServices.Supervision;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Velroren.Production.Common.Diagnostics;

namespace Velroren.Production.Engineering.EngineService.Client.Managed.Process_management.Simulation
{
    class SimulationProcessManager : ActiveObject<ProcessManagerInitialState>, ISimulationProcessManager
    {
        /// <summary>
        /// Restart limit handed to the OneForOneSupervisionStrategy built in the constructor.
        /// </summary>
        private const int MaxNumberOfRestarts = 3;

        private ProcessManagerInitialState _initialState;

        /// <summary>
        /// Per-identity source that is cancelled to signal that a job's process stopped; after each
        /// cancel a fresh source replaces it, so later calls to GetProcessStoppedCancellationToken
        /// get an uncancelled token.
        /// </summary>
        private readonly Dictionary<SimulationJobIdentity,CancellationTokenSource> _processStoppedCancellationTokenSource;
        private readonly Dictionary<SimulationJobIdentity, int> _processRestartCount;

        /// <summary>
        /// Actors that were created but not yet moved to an identity's list, covering both
        /// available and reserved spares; SafelyShrinkSpareProcessPool removes actors from the end.
        /// </summary>
        private readonly List<ISimulationProcessActor> _spareProcessActorSupervisors;

        /// <summary>
        /// Identities waiting for a process, served first in, first out; an identity appears once
        /// per outstanding request.
        /// </summary>
        private readonly Queue<SimulationJobIdentity> _identitiesAwaitingProcesses;
        private readonly Dictionary<SimulationJobIdentity, IList<ISimulationProcessActor>> _initializedProcessActorSupervisors;
        private readonly Dictionary<SimulationJobIdentity, ISimulationActor> _simulationActors; 
        /// <summary>
        /// Spares that no identity has claimed; this is also the value reported as the current pool
        /// size.
        /// </summary>
        private int _availableSpareProcessActorCount;
        /// <summary>
        /// Spares promised to notified identities but not yet registered; the pool is not shrunk
        /// while this count is above zero.
        /// </summary>
        private int _reservedSpareProcessActorCount;
        private int _spareProcessActorPoolSize;
        private int _simulationProcessActorSequence;
        private int _numberOfProcesses;
        public SimulationProcessManager()
        {
            _processRestartCount = new Dictionary<SimulationJobIdentity, int>();
            _spareProcessActorSupervisors = new List<ISimulationProcessActor>();
            _identitiesAwaitingProcesses = new Queue<SimulationJobIdentity>();
            _initializedProcessActorSupervisors = new Dictionary<SimulationJobIdentity, IList<ISimulationProcessActor>>();
            _simulationActors = new Dictionary<SimulationJobIdentity, ISimulationActor>();
            
            // Failures are handled child by child, and any Exception is mapped to StopAndThrow.
            SupervisionStrategy = new OneForOneSupervisionStrategy(MaxNumberOfRestarts)
            {
                Decider<Exception>.StopAndThrow,
            };
            
            _processStoppedCancellationTokenSource = new Dictionary<SimulationJobIdentity, CancellationTokenSource>();
        }

        Task ISimulationProcessManager.StartSimulationProcess(SimulationJobIdentity identity,int numberOfProcesses)
        {
            // Stored on the actor queue; it applies to every process actor created later,
            // including restarts for other jobs.
            return ScheduleAsyncAction(() =>
            {
                _numberOfProcesses = numberOfProcesses;
                return StartSimulationProcessScheduled(identity);
            });
        }

        Task ISimulationProcessManager.EndSimulationProcess(SimulationJobIdentity identity)
        {
            // Unwrap makes the returned task follow the process actor's Terminate task instead of
            // only the scheduling step.
            return ScheduleFunction(() => EndSimulationProcessScheduled(identity)).Unwrap();
        }

        Task<DisposableAction> ISimulationProcessManager.SubscribeToProcessActorLifecycleEvents(ISimulationActor simulationActor, SimulationJobIdentity identity)
        {
            return ScheduleFunction(()=>SubscribeToProcessActorLifecycleEventsScheduled(simulationActor, identity));
        }

        Task ISimulationProcessManager.RegisterProcessActor(ISimulationProcessActor processActor, SimulationJobIdentity identity)
        {
            return ScheduleAction(()=>RegisterProcessActorScheduled(processActor, identity));
        }

        Task ISimulationProcessManager.UnregisterProcessActor(ISimulationProcessActor processActor, SimulationJobIdentity identity, bool isFailureReason)
        {
            return ScheduleAsyncAction(()=>UnregisterProcessActorScheduled(processActor, identity, isFailureReason));
        }

        Task ISimulationProcessManager.Terminate()
        {
            return ScheduleFunction(TerminateScheduled).Unwrap();
        }

        /// <summary>
        /// Runs on the caller's thread rather than on the actor queue, and indexes the dictionary
        /// directly, so an identity that was never started, or whose entry EndSimulationProcess
        /// removed, throws KeyNotFoundException. A token obtained here stays tied to the source
        /// that existed at the time of the call.
        /// </summary>
        public CancellationToken GetProcessStoppedCancellationToken(SimulationJobIdentity identity)
        {
            return _processStoppedCancellationTokenSource[identity].Token;
        }

        Task ISimulationProcessManager.AlterSpareProcessPoolSize(int sizeDelta)
        {
            return ScheduleAction(() => AlterSpareProcessPoolSizeScheduled(sizeDelta));
        }

        Task<int> ISimulationProcessManager.GetCurrentSimulationProcessPoolSize()
        {
            return ScheduleFunction(GetCurrentSimulationProcessPoolSizeScheduled);
        }

        protected override void OnStopScheduled()
        {
            base.OnStopScheduled();
        }

        protected override void OnPreRestartScheduled()
        {
            base.OnPreRestartScheduled();
        }

        protected override void OnPostRestartScheduled()
        {
            base.OnPostRestartScheduled();
        }

        /// <summary>
        /// Stores the settings used for every later process actor and zeroes the four counters
        /// before the base start runs.
        /// </summary>
        protected override void OnStartScheduled(ProcessManagerInitialState initialState)
        {
            _initialState = initialState;
            _availableSpareProcessActorCount = 0;
            _reservedSpareProcessActorCount = 0;
            _spareProcessActorPoolSize = 0;
            _simulationProcessActorSequence = 0;
            base.OnStartScheduled(initialState);
        }

        /// <summary>
        /// Serves the new identity from existing spares first, then always creates one more spare
        /// and serves the queue again. Example: with one available spare and a subscribed identity
        /// A, the first pass reserves that spare for A (available 0, reserved 1), the new actor
        /// raises available to 1, and the second pass finds the queue empty.
        /// </summary>
        protected virtual async Task StartSimulationProcessScheduled(SimulationJobIdentity identity)
        {
            _identitiesAwaitingProcesses.Enqueue(identity);
            // Overwrites any source already stored for this identity without cancelling it.
            _processStoppedCancellationTokenSource[identity] = new CancellationTokenSource();
    		NotifySubscribersOfAvailableProcessesScheduled();
    		await SetupAndStartSimulationProcessActor();
            NotifySubscribersOfAvailableProcessesScheduled();
        }

        private async Task RestartChildScheduled(ISimulationProcessActor deadSimulationProcessActor)
        {
            if (_spareProcessActorSupervisors.Contains(deadSimulationProcessActor))
            {
                _spareProcessActorSupervisors.Remove(deadSimulationProcessActor);
                if (_reservedSpareProcessActorCount > 0)
                {
                    _reservedSpareProcessActorCount--;
                }
                else
                {
                    _availableSpareProcessActorCount--;
                }
            }
            else
            {
                foreach (var list in _initializedProcessActorSupervisors)
                {
                    if (list.Value.Contains(deadSimulationProcessActor))
                    {
                        list.Value.Remove(deadSimulationProcessActor);
                        var simValue = list.Key;
                        UnregisterForIdentity(simValue);
                        _identitiesAwaitingProcesses.Enqueue(simValue);
                        if (!_processStoppedCancellationTokenSource.ContainsKey(simValue) || _processStoppedCancellationTokenSource[simValue].IsCancellationRequested)
                        {
                            _processStoppedCancellationTokenSource[simValue] = new CancellationTokenSource();
                        }
                        break;
                    }
                }
            }
            await SetupAndStartSimulationProcessActor();
            NotifySubscribersOfAvailableProcessesScheduled();
        }

        /// <summary>
        /// Ends one process per call by removing the identity's first registered actor and
        /// returning its Terminate task; the token source is dropped only when the list is missing
        /// or empty. Example: for an identity with two actors, the first two calls terminate them
        /// and the third call removes the source.
        /// </summary>
        protected virtual Task EndSimulationProcessScheduled(SimulationJobIdentity identity)
        {
            if (_initializedProcessActorSupervisors.TryGetValue(identity, out var simulationProcessActorSupervisors) && simulationProcessActorSupervisors.Count > 0)
            {
                var simulationProcessActorSupervisor = simulationProcessActorSupervisors[0];
                simulationProcessActorSupervisors.RemoveAt(0);
                return simulationProcessActorSupervisor.Terminate();
            }

            _processStoppedCancellationTokenSource.Remove(identity);
            return TaskDone.Done;
        }

        private DisposableAction SubscribeToProcessActorLifecycleEventsScheduled(ISimulationActor simulationActor, SimulationJobIdentity simulationJobIdentity)
        {
            _simulationActors[simulationJobIdentity] = simulationActor;
            // Disposing the returned action schedules removal of the subscriber, keyed by
            // identity, on this actor's queue.
            return new DisposableAction(() => this.ScheduleAction(() => _simulationActors.Remove(simulationJobIdentity)));
        }

        /// <summary>
        /// Completes a reservation: the spare moves to the identity's list and the reserved count
        /// drops by one, which may allow the pool to shrink, since shrinking waits for zero
        /// reservations. An actor that isn't in the spare list only produces a warning and changes
        /// no count.
        /// </summary>
        private void RegisterProcessActorScheduled(ISimulationProcessActor processActor, SimulationJobIdentity identity)
        {
            if (_spareProcessActorSupervisors.Remove(processActor))
            {
                GetProcessActorsForIdentity(identity).Add(processActor);
                _reservedSpareProcessActorCount--;
                SafelyShrinkSpareProcessPool();
            }
            else
            {
                var message = $"Simulation process actor '{((ActiveObjectBase) processActor).Name}' couldn't be moved from spare list to '{identity}' list";
                StatusRegion.SignalWarning(message);
            }
        }

        /// <summary>
        /// A null identity means the actor was still a spare. Its proposed identity, if it has one,
        /// gets a cancelled and renewed token; if it has none and a restart is wanted, every job
        /// whose token is still uncancelled is signalled, queued again and given a new actor. A
        /// non-null identity removes the actor from that identity's list and informs the
        /// subscriber; on restart the identity is queued again with a new actor.
        /// </summary>
        private async Task UnregisterProcessActorScheduled(ISimulationProcessActor processActor, SimulationJobIdentity identity, bool shouldBeRestarted)
        {
            if (identity == null)
            {
                var proposedIdentity = processActor.GetProposedIdentity();
                if (proposedIdentity != null)
                {
                    // The indexer throws KeyNotFoundException if the proposed identity has no
                    // source.
                    _processStoppedCancellationTokenSource[proposedIdentity].Cancel();
                    _processStoppedCancellationTokenSource[proposedIdentity] = new CancellationTokenSource();
                }
                else if (shouldBeRestarted)
                {
                    // Iterates over a ToList snapshot because the loop body stores new sources
                    // into the same dictionary.
                    foreach (var kvp in _processStoppedCancellationTokenSource.Where(kvp => !kvp.Value.IsCancellationRequested).ToList())
                    {
                        kvp.Value.Cancel();
                        _processStoppedCancellationTokenSource[kvp.Key] = new CancellationTokenSource();
                        _identitiesAwaitingProcesses.Enqueue(kvp.Key);
                        await SetupAndStartSimulationProcessActor();
                        NotifySubscribersOfAvailableProcessesScheduled();
                    }
                }

                // A spare removed here gives back an open reservation first, and otherwise an
                // available slot.
                if (_spareProcessActorSupervisors.Remove(processActor))
                {
                    if (_reservedSpareProcessActorCount > 0)
                    {
                        _reservedSpareProcessActorCount--;
                    }
                    else
                    {
                        _availableSpareProcessActorCount--;
                    }
                }
            }
            else
            {
                // Creates an empty list for an unknown identity, so the Remove below simply finds
                // nothing.
                var processActors = GetProcessActorsForIdentity(identity);
                processActors.Remove(processActor);

                UnregisterForIdentity(identity);
                if (shouldBeRestarted)
                {
                    // Every third consecutive request cancels the job's token so that listeners
                    // learn the process stopped; a fresh source follows, and the identity is still
                    // queued again below.
                    if (!IsOneMoreRetryNecessaryWithCountUpdate(identity))
                    {
                        _processStoppedCancellationTokenSource[identity].Cancel();
                        _processStoppedCancellationTokenSource[identity] = new CancellationTokenSource();
                        Thread.Sleep(1500);
                    }

                    _identitiesAwaitingProcesses.Enqueue(identity);
                    await SetupAndStartSimulationProcessActor();
                    NotifySubscribersOfAvailableProcessesScheduled();
                }
            }
        }

        /// <summary>
        /// Counts restart requests per identity and returns false when the count reaches 3,
        /// resetting it to 0. Trace: no entry gives 1 and true; 1 becomes 2 and true; 2 becomes 3,
        /// is reset to 0 and returns false; the next call turns 0 into 1 and returns true.
        /// </summary>
        private bool IsOneMoreRetryNecessaryWithCountUpdate(SimulationJobIdentity identity)
        {
            var currentCount = 0;
            if (_processRestartCount.TryGetValue(identity, out currentCount))
            {
                currentCount++;
                if (currentCount >= 3)
                {
                    _processRestartCount[identity] = 0;
                    return false;
                }
                _processRestartCount[identity] = currentCount;
            }
            else
            {
                _processRestartCount[identity] = 1;
            }

            return true;
        }

        /// <summary>
        /// For each subscribed identity, ends at most one registered actor (or drops the token
        /// source when there is none), then forgets all subscribers and registrations.
        /// </summary>
        private async Task TerminateScheduled()
        {
            await _simulationActors.ForEachAsync(async x =>
                                                       {
                                                           await EndSimulationProcessScheduled(x.Key);
                                                       });
            _simulationActors.Clear();
            _initializedProcessActorSupervisors.Clear();
        }

        /// <summary>
        /// Tells the identity's subscriber that a process became available; false means there is no
        /// subscriber, and the caller then leaves its counts unchanged.
        /// </summary>
        protected bool RegisterForIdentity(SimulationJobIdentity identity)
        {
            ISimulationActor actor;
            if (_simulationActors.TryGetValue(identity, out actor))
            {
                actor.OnAddedSimulationProcess();
                return true;
            }

            return false;
        }

        protected bool UnregisterForIdentity(SimulationJobIdentity identity)
        {
            ISimulationActor actor;
            if (_simulationActors.TryGetValue(identity, out actor))
            {
                actor.OnRemovedSimulationProcess();
                return true;
            }

            return false;
        }
        
        /// <summary>
        /// Returns the identity's list, creating and storing an empty one on first use, so anything
        /// added through the result is kept in _initializedProcessActorSupervisors.
        /// </summary>
        protected IList<ISimulationProcessActor> GetProcessActorsForIdentity(SimulationJobIdentity identity)
        {
            IList<ISimulationProcessActor> simulationProcessActorSupervisors;
            if (_initializedProcessActorSupervisors.TryGetValue(identity, out simulationProcessActorSupervisors))
            {
                return simulationProcessActorSupervisors;
            }
            simulationProcessActorSupervisors = new List<ISimulationProcessActor>();

            _initializedProcessActorSupervisors[identity] = simulationProcessActorSupervisors;
            return simulationProcessActorSupervisors;
        }
        
        /// <summary>
        /// Creates the next child, named with an increasing sequence number starting at 0, and
        /// counts it as an available spare before its Initialize finishes. Callers then run
        /// NotifySubscribersOfAvailableProcessesScheduled to hand it out.
        /// </summary>
        private async Task<ISimulationProcessActor> SetupAndStartSimulationProcessActor()
        {
            var initialState = CreateSimulationProcessActorInitialState(_numberOfProcesses);
            var processActor = await CreateSimulationProcessActor($"Simulation process actor {_simulationProcessActorSequence++}", initialState);
            _spareProcessActorSupervisors.Add(processActor);
            _availableSpareProcessActorCount++;
            await processActor.Initialize();
            return processActor;
        }

        private SimulationProcessActorInitialState CreateSimulationProcessActorInitialState(int numberOfProcesses)
        {
            return new SimulationProcessActorInitialState
                   {
                       ProcessManagerSupervisor = _initialState.ProcessManagerSupervisor,
                       MessageSystem = _initialState.MessageSystem,
                       ProcessArguments = _initialState.ProcessArguments,
                       ServerProcessLocation = _initialState.ServerProcessLocation,
                       MPIProcessLocation = _initialState.MPIProcessLocation,
                       Filter = _initialState.Filter,
                       ProcessFactory = _initialState.ProcessFactory,
                       NumberOfProcesses = numberOfProcesses
                   };
        }

        protected virtual async Task<ISimulationProcessActor> CreateSimulationProcessActor(string actorName, SimulationProcessActorInitialState initialState)
        {
            return await this.CreateChildActiveObjectAsync<ISimulationProcessActor, SimulationProcessActor, SimulationProcessActorInitialState>(actorName, initialState);
        }

        /// <summary>
        /// Pairs queued identities with available spares until one of them runs out. A dequeued
        /// identity with no subscriber is dropped and uses no spare. Example: available 2 and queue
        /// A, B, C with B unsubscribed: A reserves one spare, B is dropped, C reserves the other,
        /// ending with available 0 and reserved 2.
        /// </summary>
        protected virtual void NotifySubscribersOfAvailableProcessesScheduled()
        {
            while (_availableSpareProcessActorCount > 0 && _identitiesAwaitingProcesses.Count > 0)
            {
                var identityNeedingProcess = _identitiesAwaitingProcesses.Dequeue();
                if (RegisterForIdentity(identityNeedingProcess))
                {
                    _availableSpareProcessActorCount--;
                    _reservedSpareProcessActorCount++;
                }
            }
        }

        /// <summary>
        /// Moves the target by sizeDelta. A positive delta starts that many new spares; a negative
        /// one clamps the target at 0 and then shrinks the pool. Example: a target of 1 with delta
        /// -3 gives -2, which is stored as 0.
        /// </summary>
        private void AlterSpareProcessPoolSizeScheduled(int sizeDelta)
        {
            _spareProcessActorPoolSize += sizeDelta;
            if (sizeDelta > 0)
            {
                for (var i = 0; i < sizeDelta; ++i)
                {
                    SetupAndStartSimulationProcessActor();
                }
            }
            else if (sizeDelta < 0)
            {
                if (_spareProcessActorPoolSize < 0)
                {
                    _spareProcessActorPoolSize = 0;
                }
                SafelyShrinkSpareProcessPool();
            }
        }

        /// <summary>
        /// Counts only available spares; reserved and registered actors are excluded.
        /// </summary>
        private int GetCurrentSimulationProcessPoolSizeScheduled()
        {
            return _availableSpareProcessActorCount;
        }

        /// <summary>
        /// Terminates spares from the end of the list while three conditions all hold: more are
        /// available than the target, more are available than identities waiting, and no
        /// reservation is open. Example: target 0, available 3, one waiting identity and reserved 0
        /// stop after two terminations, leaving one spare for the waiting identity.
        /// </summary>
        private void SafelyShrinkSpareProcessPool()
        {
            while (_availableSpareProcessActorCount > _spareProcessActorPoolSize && (_availableSpareProcessActorCount > _identitiesAwaitingProcesses.Count && _reservedSpareProcessActorCount == 0))
            {
                var lastSpareProcessActorIndex = _spareProcessActorSupervisors.Count - 1;
                var spareProcessActor = _spareProcessActorSupervisors[lastSpareProcessActorIndex];
                _spareProcessActorSupervisors.RemoveAt(lastSpareProcessActorIndex);
                spareProcessActor.Terminate();
                _availableSpareProcessActorCount--;
            }
        }
    }
}
