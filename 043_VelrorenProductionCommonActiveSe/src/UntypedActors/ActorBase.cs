namespace Velroren.Production.Common.ActiveServices.UntypedActors
{
    using System;
    using System.Collections.Generic;
    using System.Threading;
    using System.Threading.Tasks;

    using JetBrains.Annotations;

    using Velroren.Production.Common.ActiveServices.ActiveObjects;
    using Velroren.Production.Common.ActiveServices.Awaitables;
    using Velroren.Production.Common.ActiveServices.Internals;
    using Velroren.Production.Common.ActiveServices.Navigation;
    using Velroren.Production.Common.Diagnostics;
    using Velroren.Production.Common.Radix;

    /// <summary>
    ///     Base class for all of the UntypedActor implementations.  Actors are normally very lightweight, and can be created
    ///     in large numbers without much effect.  Problems occur when actors have to perform blocking operations, which at
    ///     a minimum blocks the entire actor, and may also prevent the thread from running other actors or class continuations.
    ///     If it is really necessary to use a blocking operation, offloading the block to a temporary active object, using
    ///     the normal Ask method, should eliminate that problem.  If not, creating a dedicated thread or thread pool will
    ///     typically resolve the problem.
    /// 
    ///     Actors are created using a factory, which is normally done in one of these ways:
    /// 
    ///     1.  ActorProps.Create&lt;MyActor&gt;().  This creates a factory with a default MyActor() constructor.
    ///     2.  ActorProps.FromLambda(() => new MyActor(constructor-parameters)).  This allows the use of a parameterized
    ///         constructor.  Any parameters passed through are captured as part of the factory creation.
    /// 
    ///     In the case of a derived version if this base class, the constructor should remain private or protected if
    ///     possible.
    /// </summary>
    public abstract class ActorBase
    {
        /// <summary>
        /// The top of the stack is the active handler; Push, Swap and Pop change behaviour without
        /// replacing the actor.
        /// </summary>
        private readonly Stack<ICanReceive> receiveStack = new Stack<ICanReceive>();

        /// <summary>
        /// Set by InitializeWithCell and cleared by InternalOnStop, so members that reach through
        /// it fail once the actor has stopped.
        /// </summary>
        private IActorCell cell;

        /// <summary>
        ///     The constructor is internal since there is no intent to allow end-user derivation of this factory
        /// </summary>
        internal ActorBase()
        {
            var selfReceiver = this as ICanReceive;

            if (selfReceiver != null)
            {
                // Allow this actor itself to be the initial <see cref="ICanReceive"/> object, in which case there
                // is no need to store the same information once as a literal object and once as a proxy.
                this.receiveStack.Push(selfReceiver);
            }
        }

        /// <summary>
        ///     Determines whether the current actor is currently within its own task.  This can be useful for determine whether
        ///     the calling thread is itself an active object that finishes with the current tick.
        /// </summary>
        public bool IsInScheduledTask
        {
            get
            {
                // If the cell is nulled, which happens in certain unit testing cases where actors are not really used, then
                // assume that we are in the actor thread.
                return this.cell == null || this.cell.IsInScheduledTask;
            }
        }

        protected string Name
        {
            get
            {
                return this.cell.Name;
            }
        }

        /// <summary>
        ///     The actor reference to the parent of this active object within the hierarchy that allows these actors to
        ///     communicate with one another.  An ActorCell is always the child an active object.
        /// </summary>
        protected IActorRef Parent
        {
            // When there is no actor parent, a warning is signalled and the system DeadLetters
            // reference is returned instead of null.
            get
            {
                INavigable navigable;

                if (((INavigable)this.cell).TryNavigateUp(out navigable))
                {
                    var objectSource = navigable as Radix.IObjectSource<IActorRef>;

                    var parent = objectSource == null ? null : objectSource.GetSourcedObject();

                    if (parent != null)
                    {
                        return parent;
                    }
                }

                this.StatusRegion.SignalWarning("ActorBase.Parent attempting to get the parent of a root object!?");

                return this.cell.GetActiveSystem().DeadLetters;
            }
        }

        /// <summary>
        ///     Actor reference of this actor so that other objects may address communication here.
        /// </summary>
        protected IActorRef Self
        {
            get
            {
                return this.cell.GetSourcedObject();
            }
        }

        /// <summary>
        ///     The actor reference of the sender of the message currently being processed
        /// </summary>
        protected IActorRef Sender { get; private set; }

        /// <summary>
        ///     The status object used for communication within this actor.  This is a passthrough of the cell Status
        /// </summary>
        protected IStatus StatusRegion { get; private set; }

        /// <summary>
        /// Called by the cell right after construction, before InternalOnStart; until then Name,
        /// Self, Parent and Ask have no cell to use.
        /// </summary>
        internal void InitializeWithCell(IActorCell actorCell, IStatus statusRegion)
        {
            this.cell = actorCell;
            this.StatusRegion = statusRegion;
        }

        internal void InternalOnPostRestart()
        {
            this.OnPostRestart();
        }

        internal void InternalOnPreRestart()
        {
            this.OnPreRestart();
        }

        /// <summary>
        /// A warning only: with an empty stack every message still goes to Unhandled.
        /// </summary>
        internal void InternalOnStart()
        {
            if (this.receiveStack.Count == 0)
            {
                this.StatusRegion.SignalWarning(
                    "Starting actor with no default receive handler!");
            }

            this.OnStart();
        }

        /// <summary>
        /// OnStop runs first so it can still reach Self and Name; clearing the cell afterwards
        /// makes IsInScheduledTask report true.
        /// </summary>
        internal void InternalOnStop()
        {
            this.OnStop();

            this.cell = null;
        }

        /// <summary>
        /// The message loop; it leaves on cancellation, when the mailbox is disposed, or when
        /// cancellation is seen just before dispatch.
        /// </summary>
        internal async Task Run(ICanDequeueAwaitable<ActorMessageEnvelope> mailbox, CancellationToken token)
        {
            while (!token.IsCancellationRequested)
            {
                // Cleared each turn so Sender is never left over from the previous message while
                // idle.
                this.Sender = null;

                // Called before each wait on an empty mailbox, so it can run many times over the
                // actor's life.
                if (mailbox.IsEmpty())
                {
                    this.OnMailboxEmpty();
                }

                ActorMessageEnvelope envelope;

                try
                {
                    // ReSharper disable once ConsiderUsingConfigureAwait -- needs to maintain the context
                    envelope = await mailbox.DequeueAwaitable();
                }
                catch (ObjectDisposedException)
                {
                    // Disposal of the mailbox during stop ends the loop quietly rather than
                    // faulting the task.
                    break;
                }

                if (this.receiveStack.Count == 0)
                {
                    // There is no receiver at all, so don't bother direct conversation to the receive stack.
                    this.Unhandled(envelope.Message, envelope.Sender);
                }
                else
                {
                    var receiver = this.receiveStack.Peek();

                    // Cancellation may have arrived while waiting; a message dequeued at that
                    // point is dropped, not handled.
                    if (token.IsCancellationRequested)
                    {
                        // Don't continue if the container has already been cancelled.
                        return;
                    }

                    this.Sender = envelope.Sender;

                    // NOTE:  This evaluation order is essential in order to halt the actor from processing all messages
                    // in response to requests for the actor to halt!
                    var systemMessage = envelope.Message as SystemMessage;

                    // System messages are checked before the receiver so a PoisonPill cannot be
                    // swallowed by a handler that accepts object.
                    if (systemMessage != null)
                    {
                        this.HandleSystemMessage(systemMessage);
                    }
                    else
                    {
                        // See if the actor are able to handle messages of this type.
                        var receivable = receiver.CanReceive(envelope.Message);

                        if (receivable)
                        {
                            // A handler may still return false after CanReceive said yes; that
                            // also routes to Unhandled.
                            receivable = await receiver.Receive(envelope.Message);
                        }

                        // Allow receipt for Unhandled if needed
                        if (!receivable)
                        {
                            this.Unhandled(envelope.Message, envelope.Sender);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The name must pass the active object name rule; the child is created asynchronously
        /// behind the returned reference.
        /// </summary>
        [NotNull]
        protected IActorRef ActorOf([NotNull] ActorProps creationProps, [NotNull] string name)
        {
            Preconditions.ArgumentNotNull(creationProps, "creationProps");
            Preconditions.ArgumentNotNull(name, "name");
            Preconditions.ArgumentPredicate(ActiveObjectBase.IsValidActiveObjectName(name), "name");

            return this.cell.ActorOf(creationProps, name);
        }

        /// <summary>
        /// These overloads all go through the active system; the untyped ones expect an object
        /// reply.
        /// </summary>
        protected IPseudoAwaitable<object> Ask(
            IActorRef destination, 
            object message)
        {
            return this.cell.System.Ask<object>(destination, message);
        }

        protected IPseudoAwaitable<object> Ask(
            IActorRef destination, 
            object message, 
            TimeSpan timeout)
        {
            return this.cell.System.Ask<object>(destination, message, timeout);
        }

        protected IPseudoAwaitable<TExpected> Ask<TExpected>(
            IActorRef destination, 
            object message)
        {
            return this.cell.System.Ask<TExpected>(destination, message);
        }

        protected IPseudoAwaitable<TExpected> Ask<TExpected>(
            IActorRef destination, 
            object message, 
            TimeSpan timeout)
        {
            return this.cell.System.Ask<TExpected>(destination, message, timeout);
        }

        protected virtual void OnMailboxEmpty()
        {
            // No default work
        }

        protected virtual void OnPostRestart()
        {
            // Default behavior is to just start it up again
            this.OnStart();
        }

        protected virtual void OnPreRestart()
        {
            // Default behavior is to just shut it down so that it can be brought up again
            this.OnStop();
        }

        protected virtual void OnStart()
        {
            // No default work
        }

        protected virtual void OnStop()
        {
            // No default work
        }

        /// <summary>
        /// The bottom handler always stays, so an actor can never lose its last handler through
        /// PopReceive.
        /// </summary>
        protected void PopReceive()
        {
            // Never pop off less than one level (the default constructor).
            if (this.receiveStack.Count > 1)
            {
                this.receiveStack.Pop();
            }
        }

        protected void PushReceive([NotNull] ICanReceive receive)
        {
            Preconditions.ArgumentNotNull(receive, "receive");

            this.receiveStack.Push(receive);
        }

        protected void PushReceive([NotNull] Func<object, Task<bool>> receiveFunction)
        {
            Preconditions.ArgumentNotNull(receiveFunction, "receiveFunction");

            this.receiveStack.Push(Receiver.Receive(receiveFunction));
        }

        /// <summary>
        /// Replaces the top handler; unlike PopReceive this has no guard and Stack.Pop throws when
        /// the stack is empty.
        /// </summary>
        protected void SwapReceive([NotNull] ICanReceive receive)
        {
            Preconditions.ArgumentNotNull(receive, "receive");

            this.receiveStack.Pop();
            this.receiveStack.Push(receive);
        }

        protected void SwapReceive([NotNull] Func<object, Task<bool>> receiveFunction)
        {
            Preconditions.ArgumentNotNull(receiveFunction, "receiveFunction");

            this.receiveStack.Pop();
            this.receiveStack.Push(Receiver.Receive(receiveFunction));
        }

        /// <summary>
        /// The sender is always this actor's Self, so replies come back to this mailbox.
        /// </summary>
        protected void Tell([NotNull] IActorRef destination, [NotNull] object message)
        {
            Preconditions.ArgumentNotNull(destination, "destination");
            Preconditions.ArgumentNotNull(message, "message");

            destination.TellMe(message, this.Self);
        }

        protected virtual void Unhandled(object message, IActorRef sender)
        {
            // No default work.
        }

        /// <summary>
        /// Only ActorRef instances can be watched; any other reference is ignored without notice.
        /// </summary>
        protected void Watch(IActorRef actorToWatch)
        {
            var actorRef = actorToWatch as ActorRef;

            if (actorRef == null)
            {
                return;
            }

            // If the child cell already exists its death watch is hooked now; otherwise the hook
            // waits for the cell to be created.
            if (actorRef.FutureCell.Status == TaskStatus.RanToCompletion)
            {
                var actorCell = (ActorCell)actorRef.FutureCell.Result;

                if (actorCell.Deathwatch.IsCompleted)
                {
                    // If the underlying actor has died already, this may stall without this code.
                    this.Self.TellMe(new Terminated(actorCell.Deathwatch.Result), actorToWatch);
                }
                else
                {
                    // The continuation may run on another thread; it only posts a Terminated
                    // message, so handling stays inside the actor loop.
                    actorCell.Deathwatch.ContinueWith(
                        d => this.Self.TellMe(new Terminated(d.Result), actorToWatch));
                }
            }
            else
            {
                // If cell creation faults or is cancelled, no Terminated message is ever sent.
                actorRef.FutureCell.ContinueWith(
                    delegate(Task<IActorCell> t) 
                    {
                        ((ActorCell)t.Result).Deathwatch.ContinueWith(
                            d => this.Self.TellMe(new Terminated(d.Result), actorToWatch)); 
                    }, 
                    TaskContinuationOptions.OnlyOnRanToCompletion);
            }
        }

        /// <summary>
        /// Other SystemMessage types fall through with no effect.
        /// </summary>
        private void HandleSystemMessage(SystemMessage message)
        {
            if (message is PoisonPill)
            {
                // The pill's failure flag decides how the cell reports this shutdown.
                this.cell.TakePoisonPill(((PoisonPill)message).IsFailure);
            }
            else if (message is BoobyTrappedMessage)
            {
                ((BoobyTrappedMessage)message).Throw();
            }
        }
    }
}
