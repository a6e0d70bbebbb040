/*
 * Keeps the list of live SPAN process actors, creating them as child active objects and replacing
 * any that stop abnormally. A start builds the actor's state from the manager's own and names the
 * actor from a running counter. It then initializes the actor, adds it to the list and watches for
 * its death. Stop takes the oldest actor off the list, and Terminate ends all of them.
 */
namespace Velroren.Production.Engineering.EngineService.Client.Managed.Process_management.SPAN
{
    using System.Collections.Generic;
    using System.Linq;
    using System.Threading.Tasks;
    using Velroren.Production.Common.ActiveServices;
    using Velroren.Production.Common.ActiveServices.ActiveObjects;
    using Velroren.Production.Common.ActiveServices.Supervision;

    internal class SPANProcessManager : ActiveObject<ProcessManagerInitialState>, ISPANProcessManager
    {
        private const int MaxNumberOfRestarts = 3;
        private ProcessManagerInitialState _initialState;
        private readonly List<ISPANProcessActor> _children = new List<ISPANProcessActor>();
        private int _spanProcessActorCount;

        public SPANProcessManager()
        {
            // Child failures are handled one child at a time, with up to MaxNumberOfRestarts
            // restarts, and any Exception is mapped to StopAndThrow.
            SupervisionStrategy = new OneForOneSupervisionStrategy(MaxNumberOfRestarts)
            {
                Decider<System.Exception>.StopAndThrow
            };
        }

        Task ISPANProcessManager.StartSPANProcess()
        {
            return ScheduleFunction<Task>(StartSPANProcessScheduled).Unwrap();
        }

        Task ISPANProcessManager.StopSPANProcess()
        {
            return ScheduleFunction<Task>(StopSPANProcessScheduled).Unwrap();
        }

        Task ISPANProcessManager.Terminate()
        {
            return ScheduleFunction<Task>(TerminateScheduled).Unwrap();
        }

        protected override void OnPreRestartScheduled()
        {
            base.OnPreRestartScheduled();
        }

        protected override void OnPostRestartScheduled()
        {
            base.OnPostRestartScheduled();
        }

        protected override void OnStartScheduled(ProcessManagerInitialState initialState)
        {
            _initialState = initialState;
            base.OnStartScheduled(initialState);
        }

        protected override void OnStopScheduled()
        {
            base.OnStopScheduled();
        }

        private Task StartSPANProcessScheduled()
        {
            return SetupAndStartSPANProcessActor();
        }

        private Task StopSPANProcessScheduled()
        {
            // Takes the oldest actor, so the list must not be empty: index 0 of an empty list
            // throws ArgumentOutOfRangeException. The actor is removed before its Terminate call.
            var child = _children[0];
            _children.RemoveAt(0);
            return child.Terminate();
        }

        private async Task TerminateScheduled()
        {
            // Iterates a copy because each lambda removes its actor from _children, which would
            // break enumeration over the list itself.
            await _children.ToList().ForEachAsync(async x =>
            {
                await x.Terminate();
                _children.Remove(x);
            });
        }

        private Task RestartSPANProcessScheduled(ISPANProcessActor processActor)
        {
            // List.Remove changes nothing when the actor is no longer present, and a new actor is
            // started either way.
            _children.Remove(processActor);
            return SetupAndStartSPANProcessActor();
        }

        private async Task<ISPANProcessActor> SetupAndStartSPANProcessActor()
        {
            var initialState = CreateSPANProcessActorInitialState();
            // The counter only grows, so names stay unique. For example, the first actor is "SPAN
            // process actor 0" and its replacement after a restart is "SPAN process actor 1".
            var actorName = $"SPAN process actor {_spanProcessActorCount++}";
            var iprProcessActor = await CreateSPANProcessActor(actorName, initialState);
            // The actor is added to the list only after Initialize succeeds; if Initialize fails,
            // the actor stays out of the list and the error reaches the caller.
            await iprProcessActor.Initialize();
            _children.Add(iprProcessActor);
            return SetupDeathwatch(iprProcessActor);
        }

        private ISPANProcessActor SetupDeathwatch(ISPANProcessActor iprProcessActor)
        {
            // Deathwatch completes with the actor's StopReason. Any reason other than Normal
            // schedules a restart on this manager's scheduler, so the list is changed on the
            // manager's own thread.
            var task = ((ActiveObjectBase)iprProcessActor).Deathwatch;
            task.ContinueWith(actorDeathwatch =>
            {
                if (actorDeathwatch.Result != StopReason.Normal)
                {
                    ScheduleFunction<Task>(() => RestartSPANProcessScheduled(iprProcessActor)).Unwrap();
                }
            });
            return iprProcessActor;
        }

        private SPANProcessActorInitialState CreateSPANProcessActorInitialState()
        {
            return new SPANProcessActorInitialState
            {
                ProcessArguments = _initialState.MessageSystem.ConnectionDetails,
                MessageSystem = _initialState.MessageSystem,
                ServerProcessLocation = _initialState.ServerProcessLocation,
                Filter = _initialState.Filter
            };
        }

        /// <summary>
        /// Virtual so that a subclass can supply actors another way. By default it creates a
        /// SPANProcessActor child under this manager with the given name and state.
        /// </summary>
        protected virtual async Task<ISPANProcessActor> CreateSPANProcessActor(string actorName, SPANProcessActorInitialState initialState)
        {
            var childActor = await this.CreateChildActiveObjectAsync<ISPANProcessActor, SPANProcessActor, SPANProcessActorInitialState>(actorName, initialState);
            return childActor;
        }
    }
}
