/*
 * Acts as the root active object of an actor hierarchy, and tracks every started system in a
 * process-wide set. CreateAsync checks the name, gets an instance from CreateActiveSystem and
 * starts it under a RootSupervisor that has no parent to escalate to. When start is scheduled, the
 * system builds its guardian actor by hand: the reference and mailbox come first, then the cell is
 * created as a child whose task is stored on the reference. ActorOf and Watch both block on that
 * task. Stopping the system removes it from the global set, then waits for its children and for
 * every task in the shutdown-critical collector.
 */
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using JetBrains.Annotations;
using Velroren.Production.Common.ActiveServices.ActiveObjects;
using Velroren.Production.Common.ActiveServices.Internals;
using Velroren.Production.Common.ActiveServices.Supervision;
using Velroren.Production.Common.ActiveServices.TrickleDown;
using Velroren.Production.Common.ActiveServices.UntypedActors;
using Velroren.Production.Common.Diagnostics;
using Velroren.Production.Common.Radix;
using Velroren.Production.Common.Radix.Impl;
using System.Threading;
using System.Threading.Tasks;

namespace Velroren.Production.Common.ActiveServices
{
    /// <summary>
    /// The Active System
    /// </summary>
    public sealed class ActiveSystem : ActiveObject, IActiveSystem
    {
        /// <summary>
        /// The URI is built only when Uri is first read, so Name is taken from the started system,
        /// not at construction; for a system named "main" it becomes
        /// "activeservices:main@localhost/".
        /// </summary>
        [NotNull, ItemNotNull]
        private readonly Lazy<Uri> lazyUri;
        [NotNull]
        private readonly IScheduler scheduler;
        /// <summary>
        /// Never mutated in place: start and stop swap in a new immutable set with
        /// compare-and-swap, so readers get a consistent snapshot without a lock.
        /// </summary>
        private static ImmutableHashSet<ActiveSystem> allActiveSystems = ImmutableHashSet<ActiveSystem>.Empty;
        /// <summary>
        /// Assigned only in OnStartScheduled; ActorOf dereferences it, so actors can be created
        /// only after start has been scheduled.
        /// </summary>
        private ActorRef guardianActorRef;
        /// <summary>
        /// Flagged as shutdown critical so the guardian gets the special shutdown handling the
        /// system applies to such actors.
        /// </summary>
        private static readonly ActorProps GuardianActorProps = ActorProps.Create<GuardianActor>().WithIsSystemShutdownCritical(true);
        /// <summary>
        /// Registered in Registry on start; StopSystem does not complete until WaitAll on this
        /// collector completes.
        /// </summary>
        [NotNull]
        private readonly TaskCollector shutdownCriticalTaskCollector = new TaskCollector();

        [NotNull]
        public static IEnumerable<IActiveSystem> CurrentActiveSystems
        {
            // Hands out the current immutable set, so a caller enumerating it is unaffected by
            // systems added or removed later.
            get { return allActiveSystems; }
        }

        internal ActiveSystem()
        {
            lazyUri = new Lazy<Uri>(() => new Uri(string.Format("activeservices:{0}@localhost/", Uri.EscapeUriString(Name))));
            scheduler = new DefaultScheduler();
        }

        /// <summary>
        /// IActiveSystemサービスを実装しています。
        /// </summary>
        IActorRef IActiveSystem.DeadLetters
        {
            // Always the NullActorRef singleton; Ask uses it as the sender of its timeout message.
            get { return NullActorRef.Instance; }
        }

        IScheduler IActiveSystem.Scheduler
        {
            get { return scheduler; }
        }

        Uri IActiveSystem.Uri
        {
            get { return lazyUri.Value; }
        }

        [NotNull]
        public static IActiveSystem Create([NotNull] IStatus statusRegion)
        {
            // The generated name is a GUID in "D" format, 32 hex digits split by hyphens, so it
            // needs no caller input.
            return Create(Guid.NewGuid().ToString("D"), statusRegion);
        }

        [NotNull]
        public static IActiveSystem Create(
            [NotNull] string systemName,
            [NotNull] IStatus statusRegion,
            [CanBeNull] ITrickleDownLookup lookup = null)
        {
            // Blocks the calling thread until start finishes; a failed start surfaces as the
            // AggregateException thrown by Task.Result.
            return CreateAsync(systemName, statusRegion, lookup).Result;
        }

        [NotNull, ItemNotNull]
        public static Task<IActiveSystem> CreateAsync(
            [NotNull] string systemName,
            [NotNull] IStatus statusRegion,
            [CanBeNull] ITrickleDownLookup lookup = null)
        {
            Preconditions.ArgumentNotNull(systemName, "systemName");
            Preconditions.ArgumentNotNull(statusRegion, "statusRegion");
            Preconditions.ArgumentPredicate(ActiveObjectBase.IsValidActiveObjectName(systemName), "systemName");

            var instance = CreateActiveSystem();
            // Start progress is reported in a region nested under the caller's and named after the
            // system.
            var subRegion = statusRegion.EnterNestedRegion(systemName, "Creating Active System.");

            // The root supervisor carries the optional lookup, which it exposes through its
            // object-source interface.
            return instance.StartAsync<IActiveSystem>(
                systemName,
                new RootSupervisor(lookup),
                ActiveObjectStateChangeStrategy.Default,
                subRegion,
                null);
        }

        /// <summary>
        /// Blocks until the guardian's cell exists, then creates the actor as a child of the
        /// guardian rather than of the system itself.
        /// </summary>
        IActorRef IActiveSystem.ActorOf(ActorProps props, string name)
        {
            Preconditions.ArgumentNotNull(props, "props");
            Preconditions.ArgumentNotNull(name, "name");
            Preconditions.ArgumentPredicate(ActiveObjectBase.IsValidActiveObjectName(name), "name");

            // Ensure (synchronously) that whatever the future ActorCell mapped in this reference will be,
            // at least it will be never null.
            return guardianActorRef.FutureCell.Result.ActorOf(props, name);
        }

        /// <summary>
        /// The type needs a public parameterless constructor and must derive from
        /// ActiveObject&lt;TStartParameter&gt;, so the start parameter can be handed to it.
        /// </summary>
        Task<TActiveInterface> IActiveSystem.CreateActiveObjectAsync<TActiveInterface, TStartParameter>(
            Type objectType,
            string name,
            TStartParameter startParameter)
        {
            Preconditions.ArgumentNotNull(objectType, "objectType");
            Preconditions.ArgumentNotNull(name, "name");
            Preconditions.ArgumentPredicate(objectType.GetConstructor(Type.EmptyTypes) != null, "objectType");
            Preconditions.ArgumentPredicate(typeof(ActiveObject<TStartParameter>).IsAssignableFrom(objectType), "objectType");
            Preconditions.ArgumentPredicate(ActiveObjectBase.IsValidActiveObjectName(name), "name");

            return this.CreateChildActiveObjectAsync<TActiveInterface, TStartParameter>(objectType, name, startParameter);
        }

        Task<TActiveInterface> IActiveSystem.CreateActiveObjectAsync<TActiveInterface, TActiveObject>(string name)
        {
            Preconditions.ArgumentNotNull(name, "name");
            Preconditions.ArgumentPredicate(ActiveObjectBase.IsValidActiveObjectName(name), "name");

            return this.CreateChildActiveObjectAsync<TActiveInterface, TActiveObject>(name);
        }

        Task<TActiveInterface> IActiveSystem.CreateActiveObjectAsync<TActiveInterface, TActiveObject, TStartParameter>(
            string name,
            TStartParameter startParameter)
        {
            Preconditions.ArgumentNotNull(name, "name");
            Preconditions.ArgumentPredicate(ActiveObjectBase.IsValidActiveObjectName(name), "name");

            return this.CreateChildActiveObjectAsync<TActiveInterface, TActiveObject, TStartParameter>(name, startParameter);
        }

        /// <summary>
        /// Only the parameterless constructor is checked here; unlike the overload with a start
        /// parameter, there is no base-class check.
        /// </summary>
        Task<TActiveInterface> IActiveSystem.CreateActiveObjectAsync<TActiveInterface>(
            Type objectType,
            string name)
        {
            Preconditions.ArgumentNotNull(objectType, "objectType");
            Preconditions.ArgumentNotNull(name, "name");
            Preconditions.ArgumentPredicate(objectType.GetConstructor(Type.EmptyTypes) != null, "objectType");
            Preconditions.ArgumentPredicate(ActiveObjectBase.IsValidActiveObjectName(name), "name");

            return this.CreateChildActiveObjectAsync<TActiveInterface>(objectType, name);
        }

        Task<StopReason> IActiveSystem.StopActiveObjectAsync(IActiveObject activeObject)
        {
            Preconditions.ArgumentNotNull(activeObject, "activeObject");
            Preconditions.ArgumentIsOfType<ActiveObjectBase>(activeObject, "activeObject");
            // Rejects the system itself, and any object whose ActiveSystem is a different system.
            Preconditions.ArgumentPredicate(!ReferenceEquals(activeObject, this) && ReferenceEquals(((ActiveObjectBase)activeObject).ActiveSystem, this), "activeObject");

            return ((IActiveObjectChild)activeObject).Stop(StopReason.External);
        }

        /// <summary>
        /// Stops the system's own child tree with reason SystemStopped and waits for the collected
        /// shutdown-critical tasks in parallel; the returned task completes when both do.
        /// </summary>
        Task IActiveSystem.StopSystem()
        {
            // Prepare all the child active object for shut down then wait for all the shutdown
            // critical async tasks to be completed.
            return Task.WhenAll(((IActiveObjectChild)this).Stop(StopReason.SystemStopped), shutdownCriticalTaskCollector.WaitAll());
        }

        void IActiveSystem.TakeDiagnosticsSnapshot(IStatus destination, bool disposeDestination)
        {
            Preconditions.ArgumentNotNull(destination, "destination");

            // The opening and closing entries bracket the tree, with the local time shown as a
            // property.
            destination.AddStatusEntry(
                StatusEntryKind.Information,
                DateTime.UtcNow,
                Guid.Empty,
                "Snapshot started",
                null,
                new[]
                {
                    new KeyValuePair<string, string>("Time", DateTime.Now.ToString()),
                    new KeyValuePair<string, string>("Name", Name),
                    new KeyValuePair<string, string>("State", State.ToString()),
                });

            destination.AddStatusEntry(
                StatusEntryKind.Information,
                DateTime.UtcNow,
                Guid.Empty,
                Name,
                GetType().FullName,
                ((IActiveObjectChild)this).GetDiagnosticSnapshotProperties());

            // The system's own entry is written before its descendants, which are written under it
            // recursively.
            TakeDiagnosticsChildrenSnapshot(((IActiveObjectChild)this).Children, destination);

            destination.AddStatusEntry(
                StatusEntryKind.Information,
                DateTime.UtcNow,
                Guid.Empty,
                "Snapshot ended",
                null,
                new[]
                {
                    new KeyValuePair<string, string>("Time", DateTime.Now.ToString()),
                });

            // The destination is disposed only when the caller asks; otherwise it stays owned by
            // the caller.
            if (disposeDestination)
            {
                destination.Dispose();
            }
        }

        Task<StopReason> IActiveSystem.WatchActiveObject(IActiveObject activeObject)
        {
            Preconditions.ArgumentNotNull(activeObject, "activeObject");
            Preconditions.ArgumentIsOfType<ActiveObjectBase>(activeObject, "activeObject");
            Preconditions.ArgumentPredicate(!ReferenceEquals(activeObject, this) && ReferenceEquals(((ActiveObjectBase)activeObject).ActiveSystem, this), "activeObject");

            return ((ActiveObjectBase)activeObject).Deathwatch;
        }

        private void TakeDiagnosticsChildrenSnapshot(
            IEnumerable<IActiveObjectChild> children,
            IStatus region)
        {
            // Siblings are ordered by name so snapshots are stable; two children with the same
            // name would make Add throw ArgumentException.
            var sortedChildren = new SortedDictionary<string, IActiveObjectChild>();
            foreach (var child in children)
            {
                sortedChildren.Add(child.Name, child);
            }

            foreach (var sortedChild in sortedChildren.Values)
            {
                var childRegion = StrictOption.Apply(region.AddStatusEntry(
                    StatusEntryKind.Section,
                    DateTime.UtcNow,
                    Guid.Empty,
                    sortedChild.Name,
                    sortedChild.ActorClassName,
                    sortedChild.GetDiagnosticSnapshotProperties()));

                // If a section cannot be opened, an error is signalled and the remaining siblings
                // are skipped.
                if (childRegion.IsNone)
                {
                    region.SignalError("Cannot create child status region!");
                    break;
                }

                // Each child region is disposed once its whole subtree has been written.
                using (var childSubRegion = childRegion.Value)
                {
                    TakeDiagnosticsChildrenSnapshot(sortedChild.Children, childSubRegion);
                }
            }
        }

        protected override void OnStartScheduled()
        {
            // Makes the collector available through Registry, so tasks can be added to it that
            // StopSystem will wait for.
            Registry.RegisterInstance(shutdownCriticalTaskCollector);

            // ビルトインでシステムガーディアンアクターを生成する。
            // 様々な親のいないアクターをサポートするために、(StartActiveObjectによる)通常のアクター生成ではなく、少々おバカな細工をして個人生成しています。
            // ガーディアンはアクターシステムのシャットダウン条件により、やはり特例的なフラグとそれに従った処置でシャットダウンしています。

            // Special case! We can't create the Guardian ActorCell properly until we have a reference to the actor!
            // We keep a clean reference of the guardian actor ref so only this class will be able to resolve this late.
            var mailbox = new UnboundedActorMailbox();
            // The reference must exist first because the cell parameters need it; the cell is
            // attached afterwards through FutureCell.
            guardianActorRef = new ActorRef(mailbox);

            // Create guardian using the special cell creation procedure
            var guardianParameters = new ActorCellParameters(GuardianActorProps, guardianActorRef, mailbox);
            // The guardian is started as an ordinary child active object, using the special cell
            // parameters. The task is stored without being awaited, and consumers block on it
            // later.
            guardianActorRef.FutureCell = ((IActiveSystem)this).CreateActiveObjectAsync<IActorCell, ActorCell, ActorCellParameters>(GuardianActor.GuardianName, guardianParameters);

            ImmutableHashSet<ActiveSystem> snapshot = null;
            // Optimistic loop: take the current set and try to swap in a copy that includes this
            // system. If another thread replaced the set in between, CompareExchange returns a
            // different instance and the loop retries.
            do
            {
                snapshot = allActiveSystems;
            }
            while (Interlocked.CompareExchange(ref allActiveSystems, snapshot.Add(this), snapshot) != snapshot);

            // The base start logic runs only after the guardian is launched and the system is
            // registered.
            base.OnStartScheduled();
        }

        protected override void OnStopScheduled()
        {
            // Mirrors the start loop; Remove on a set that lacks this system returns an equal set,
            // so a repeated stop is harmless.
            ImmutableHashSet<ActiveSystem> snapshot = null;
            do
            {
                snapshot = allActiveSystems;
            }
            while (Interlocked.CompareExchange(ref allActiveSystems, snapshot.Remove(this), snapshot) != snapshot);

            base.OnStopScheduled();
        }

        /// <summary>
        /// Supervises the system object itself: there is no parent, so it never cancels, ignores
        /// child stops and exposes the lookup given to CreateAsync.
        /// </summary>
        private class RootSupervisor : IActiveObjectSupervisor, ITrickleDownLookupSource
        {
            private readonly ITrickleDownLookup trickleDownLookup;

            public RootSupervisor([CanBeNull] ITrickleDownLookup lookup)
            {
                trickleDownLookup = lookup;
            }

            bool IActiveObjectSupervisor.SupervisionStrategyCanCancel
            {
                get { return false; }
            }

            void IActiveObjectSupervisor.HandleChildStop(IActiveObjectChild child)
            {
            }

            /// <summary>
            /// The arguments are ignored; every failure yields ResumeAndThrow.
            /// </summary>
            SupervisorDecision IActiveObjectSupervisor.HandleFailure(
                IActiveObjectChild child,
                Exception cause,
                bool isRetry,
                SupervisorStateDecision allowedSupervisorStateDecisions)
            {
                // ルートスーパーバイザがお亡くなりになったら、もはやできることはない。
                return SupervisorDecision.ResumeAndThrow;
            }

            /// <summary>
            /// May return null when no lookup was supplied.
            /// </summary>
            ITrickleDownLookup Radix.IObjectSource<ITrickleDownLookup>.GetSourcedObject()
            {
                return trickleDownLookup;
            }
        }
    }

    /// <summary>
    /// Provides methods for the <see cref="IActiveSystem"/> class.
    /// </summary>
    public static class ActiveSystemExtensions
    {
        /// <summary>
        /// Stops the specified active object (decendent of this system) according to a given path.
        /// </summary>
        /// <param name="path">The path of the object to resolve.</param>
        /// <returns>A task that completes asynchronously. The task's value contains the <see cref="StopReason"/>.</returns>
        public static Task<StopReason> StopActiveObjectByPathAsync(this IActiveSystem system, string path)
        {
            Preconditions.ArgumentNotNull(system, "system");
            Preconditions.ArgumentNotNull(path, "path");

            // Resolves the path first, so StopActiveObjectAsync's checks (not the system, same
            // system) still apply to the result.
            var childToStop = system.GetActiveObjectByPath<IActiveObject>(path);
            return system.StopActiveObjectAsync(childToStop);
        }

        /// <summary>
        /// 指定したアクターが終了するまで待機するタスクを生成します。
        /// </summary>
        /// <returns>System.Threading.Tasks.Task。アクターが終了したときに完了。</returns>
        [NotNull]
        public static Task<StopReason> Watch(
            [NotNull] this IActiveSystem system,
            [NotNull] IActorRef actorRef)
        {
            Preconditions.ArgumentNotNull(system, "system");
            Preconditions.ArgumentNotNull(actorRef, "actorRef");

            // A concrete ActorRef blocks until its cell exists and watches that cell. Any other
            // reference, such as the dead-letters one, gets the system's own Deathwatch, which
            // completes only when the system stops.
            if (actorRef is ActorRef)
            {
                var @ref = (ActorRef)actorRef;
                return system.WatchActiveObject(@ref.FutureCell.Result);
            }
            else
            {
                return ((ActiveObjectBase)system).Deathwatch;
            }
        }

        /// <summary>
        /// Gets a task that asynchronously waits for the active object to stop.
        /// </summary>
        /// <param name="path">The path to the active object to wait for.</param>
        /// <returns>A task that is scheduled to run when the object has stopped.</returns>
        [NotNull]
        public static Task<StopReason> WatchActiveObjectByPath([NotNull] this IActiveSystem system, [NotNull] string path)
        {
            Preconditions.ArgumentNotNull(system, "system");
            Preconditions.ArgumentNotNull(path, "path");

            // The resolved object goes through WatchActiveObject's membership checks.
            var activeObject = system.GetActiveObjectByPath<IActiveObject>(path);
            return system.WatchActiveObject(activeObject);
        }
    }

    public static class ActiveSystemSourceExtensions
    {
        [CanBeNull]
        public static IActiveSystem GetActiveSystem([NotNull] this IActiveSystemSource source)
        {
            Preconditions.ArgumentNotNull(source, "source");
            // The result may be null, as the annotation states.
            return source.GetSourcedObject();
        }
    }
}
