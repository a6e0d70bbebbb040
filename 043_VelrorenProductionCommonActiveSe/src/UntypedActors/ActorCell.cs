namespace Velroren.Production.Common.ActiveServices.UntypedActors
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics.CodeAnalysis;
    using System.Threading;
    using System.Threading.Tasks;

    using Velroren.Production.Common.ActiveServices.ActiveObjects;
    using Velroren.Production.Common.ActiveServices.Awaitables;
    using Velroren.Production.Common.ActiveServices.Internals;
    using Velroren.Production.Common.ActiveServices.Navigation;
    using Velroren.Production.Common.ActiveServices.TrickleDown;
    using Velroren.Production.Common.Radix;

    /// <summary>
    ///     Implementation class for the actor that is responsible for invoking the functionality of the (non active)
    ///     actor in response to messages.
    /// </summary>
    /// <remarks>
    /// 	<para>The actor cell is internal only since there is no intended use for derivation by application code.</para>
    /// </remarks>
    internal class ActorCell : ActiveObject<ActorCellParameters>, IActiveObjectChild, IActorCell, ITrickleDownLookup, ITrickleDownLookupSource
    {
        /// <summary>
        /// Replaced on every restart; ActorBase instances are never reused.
        /// </summary>
        private ActorBase actor;

        private CancellationTokenSource actorCancellationTokenSource;

        private ActorPath actorPath;

        private IActorRef actorRef;

        private ICanDequeueAwaitable<ActorMessageEnvelope> mailbox;

        private ActorProps props;

        #region Interface Implementations

        /// <summary>
        /// Diagnostic name of the running actor type.
        /// </summary>
        string IActiveObjectChild.ActorClassName
        {
            get
            {
                var localActor = this.actor;

                if (localActor == null)
                {
                    // This may occur after the actor was created, but before it was started.
                    return "(null)";
                }

                return localActor.GetType().FullName;
            }
        }

        /// <summary>
        ///     The naming path for the cell from the root of the active system.
        /// </summary>
        ActorPath IActorCell.ActorPath
        {
            get
            {
                // Built on first use, because the parent chain is only fully known once the cell
                // is attached.
                return LazyInitializer.EnsureInitialized(ref this.actorPath, this.CreateActorPath);
            }
        }

        /// <summary>
        ///     Determines whether the current actor is currently within its own task.  This can be useful for determine whether
        ///     the calling thread is itself an active object that finishes with the current tick.
        /// </summary>
        bool IActorCell.IsInScheduledTask
        {
            get
            {
                return this.IsInScheduledTask;
            }
        }

        IActiveSystem IActorCell.System
        {
            get
            {
                return this.GetActiveSystem();
            }
        }

        IActorRef IActorCell.ActorOf(ActorProps creationProps, string name)
        {
            // Each child gets its own unbounded mailbox, created before the cell so messages sent
            // at once are queued and not lost.
            var actorMailbox = new UnboundedActorMailbox();
            var childRef = new ActorRef(actorMailbox);
            var parameters = new ActorCellParameters(creationProps, childRef, actorMailbox);

            // The reference is returned before the cell exists; FutureCell completes once the
            // child has started.
            childRef.FutureCell = this.CreateChildActiveObjectAsync<IActorCell, ActorCell, ActorCellParameters>(
                name, 
                parameters);

            return childRef;
        }

        /// <summary>
        /// Gets the object that is being sourced by this object
        /// </summary>
        /// <returns>The sourced object</returns> 
        IActorRef IObjectSource<IActorRef>.GetSourcedObject()
        {
            return this.actorRef;
        }

        void IActorCell.TakePoisonPill(bool isFailureReason)
        {
            this.TakePoisonPill(isFailureReason);
        }

        #endregion

        private ITrickleDownLookup CurrentLookup
        {
            get
            {
                // An actor that supplies its own lookup takes precedence; otherwise the cell
                // registry answers.
                var typeLookup = ActiveObjectBase.Realize<ITrickleDownLookup>(this.actor) ?? this.Registry;

                return typeLookup;
            }
        }

        protected override bool IsSystemShutdownCritical
        {
            get
            {
                return this.props.IsSystemShutdownCritical;
            }
        }

        /// <summary>
        /// Gets the sequence of all of the key/object pairs associated with the named parameters for the current lookup source.  It is important to
        /// note that the returned enumeration is a snapshot of the state of the lookup, and does not dynamically update with the content of the
        /// actual lookup.
        /// </summary>
        /// <returns>
        /// The sequence of values
        /// </returns>
        IEnumerable<object> ITrickleDownLookup.GetAllInstances(Type type)
        {
            return this.CurrentLookup.GetAllInstances(type);
        }

        /// <summary>
        /// Gets the sequence of all of the objects associated with the unnamed parameters for the current lookup source.  It is important to
        /// note that the returned enumeration is a snapshot of the state of the lookup, and does not dynamically update with the content of the
        /// actual lookup.
        /// </summary>
        /// <returns>
        /// The sequence of values
        /// </returns>
        IEnumerable<KeyValuePair<string, object>> ITrickleDownLookup.GetAllInstances()
        {
            return this.CurrentLookup.GetAllInstances();
        }

        /// <summary>
        /// Attempt to retrieve a constructor parameter for a given type along with an
        /// optional key.  If no key is provided, then utilize the explicitly unnamed
        /// values
        /// </summary>
        /// <returns>
        /// True if the parameter exists
        /// </returns>
        bool ITrickleDownLookup.TryGetInstance(out object value, Type type, string key)
        {
            return this.CurrentLookup.TryGetInstance(out value, type, key);
        }

        /// <summary>
        /// Gets the object that is being sourced by this object
        /// </summary>
        /// <returns>The sourced object</returns> 
        ITrickleDownLookup IObjectSource<ITrickleDownLookup>.GetSourcedObject()
        {
            return this;
        }

        /// <summary>
        /// The mailbox survives restarts, so messages queued during the restart are handled by the
        /// new actor.
        /// </summary>
        protected override void OnPostRestartScheduled()
        {
            this.InitializeNewActor();

            // Now that everything has been set up, fire up another runner to process the (not yet disposed) mailbox.
            this.actor.InternalOnPostRestart();
            // A fresh token source is needed because the previous one was cancelled in
            // OnPreRestartScheduled.
            this.actorCancellationTokenSource = new CancellationTokenSource();
            this.ScheduleAsyncAction(this.RunActor, this.actorCancellationTokenSource.Token);
        }

        /// <summary>
        /// Cancel comes first so the old run loop stops before the actor it uses is disposed.
        /// </summary>
        protected override void OnPreRestartScheduled()
        {
            // Shut down the current actor task by requesting cancellation of the pending token
            if (this.actorCancellationTokenSource != null)
            {
                this.actorCancellationTokenSource.Cancel();
            }

            // Progress notification that the actor has been shut down.
            if (this.actor != null)
            {
                this.actor.InternalOnPreRestart();
            }

            this.DisposeActor();
        }

        /// <summary>
        /// These fields are kept so restarts can rebuild the actor without a new cell or mailbox.
        /// </summary>
        protected override void OnStartScheduled(ActorCellParameters parameters)
        {
            // Remember the parameters so that different resets may be performed without having to set up
            // a new cell and mailboxes to go along with it.
            this.props = parameters.Props;
            this.actorRef = parameters.ActorRef;
            this.mailbox = parameters.Mailbox;
            this.SupervisionStrategy = parameters.Props.SupervisionStrategy;

            try
            {
                // Now that the data pieces have been set up, start up the actual active object within this cell.
                this.InitializeNewActor();

                // Progress notification that the actor is started to run and can perform tasks
                this.actor.InternalOnStart();

                // Created only after OnStart succeeds; a failed start leaves it null, which
                // OnStopScheduled checks for.
                this.actorCancellationTokenSource = new CancellationTokenSource();

                // Fire off the actor task that is itself the loop to process messages of the mailbox within the cell
                // for as long as this is run.  There is no need to maintain the return value of this task.
                this.ScheduleAsyncAction(this.RunActor, this.actorCancellationTokenSource.Token);
            }
            catch (Exception ex)
            {
                // Ensure that the exception is wrapped with an ActorInitializationException since the supervisor
                // may need to either stop this or restart this rather than trying to directly handle the exception.
                throw new ActorInitializationException(ex);
            }
        }

        /// <summary>
        /// The mailbox is disposed last and outside the try, so the run loop ends with
        /// ObjectDisposedException even if stopping the actor fails.
        /// </summary>
        protected override void OnStopScheduled()
        {
            try
            {
                if (this.actorCancellationTokenSource != null)
                {
                    // Stop the actor task from moving along to the next message, interrupting a different thread
                    // if necessary.
                    this.actorCancellationTokenSource.Cancel();

                    // Progress notification that the actor is shutting down.
                    this.actor.InternalOnStop();
                }

                this.DisposeActor();
            }
            catch (Exception)
            {
                // This isn't the best of things, but if the task cannot be cancelled there is little that 
                // can be done about it (note that this is only possible if the entire AppDomain is coming down)
            }

            // Everything else is unceremoniously flushed
            this.DisposeMailbox();
        }

        private ActorPath CreateActorPath()
        {
            INavigable parent;
            // The path nests under a parent only when the parent is itself an actor cell;
            // otherwise it hangs off the system URI.
            if (((INavigable)this).TryNavigateUp(out parent) && parent is IActorCell)
            {
                return new ActorPath(((IActorCell)parent).ActorPath, this.Name);
            }

            return new ActorPath(new Uri(this.ActiveSystem.Uri, this.Name));
        }

        private void DisposeActor()
        {
            // The exchange makes disposal happen at most once when restart and stop overlap.
            var disposableActor = Interlocked.Exchange(ref this.actor, null) as IDisposable;

            if (disposableActor != null)
            {
                disposableActor.Dispose();
            }
        }

        private void DisposeMailbox()
        {
            var disposableMailbox = Interlocked.Exchange(ref this.mailbox, null) as IDisposable;

            if (disposableMailbox != null)
            {
                disposableMailbox.Dispose();
            }
        }

        private void InitializeNewActor()
        {
            this.actor = this.props.NewActor();
            this.actor.InitializeWithCell(this, this.StatusRegion);

            var configurableActor = this.actor as ITrickleDownConfigurable;

            if (configurableActor != null)
            {
                // Configuration runs after InitializeWithCell, so Configure can already use the
                // cell.
                configurableActor.Configure(this.Registry);
            }
        }

        private Task RunActor(CancellationToken token)
        {
            return this.actor.Run(this.mailbox, token);
        }
    }
}
