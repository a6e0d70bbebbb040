using System;
using System.Threading.Tasks;
using JetBrains.Annotations;
using Velroren.Production.Common.ActiveServices.ActiveObjects;
using Velroren.Production.Common.ActiveServices.UntypedActors;
using Velroren.Production.Common.Diagnostics;
using Velroren.Production.Common.Radix;

namespace Velroren.Production.Common.ActiveServices
{
    /// <summary>
    /// Manages the ActiveSystem and provides active controls for the <see cref="IActiveObject"/>s in the system.
    /// </summary>
    public interface IActiveSystem : IActiveObject
    {
        /// <summary>
        /// The actor to which messages are forwarded that are either too late, cannot be handled or value filtered.
        /// </summary>
        /// <value>
        /// The dead letters.
        /// </value>
        [NotNull]
        IActorRef DeadLetters { get; }

        /// <summary>
        /// Gets the scheduler used for scheduling messages.
        /// </summary>
        /// <value>
        /// The scheduler.
        /// </value>
        [NotNull]
        IScheduler Scheduler { get; }

        /// <summary>
        /// Uri of the activeSystem, containing the activeSystem name and the 
        /// endpoint possibly used for inter-activeSystem communication.
        /// </summary>
        [NotNull]
        Uri Uri { get; }

        #region Manage ActiveObjects

        /// <summary>
        /// Gets an untyped <see cref="IActorRef"/> given its <see cref="ActorProps"/> and name.
        /// </summary>
        /// <param name="props">The actorProps.</param>
        /// <param name="name">The name flowing through <see cref="IActorPath.Name"/>, <see cref="IActorPath.Uri"/> and <see cref="IActorPath.GetPath()"/></param>
        /// <returns>The <see cref="IActorRef"/></returns>
        [NotNull]
        IActorRef ActorOf([NotNull] ActorProps props, [NotNull] string name);

        /// <summary>
        /// Create an <see cref="IActiveObject"/> using a non-default constructor that somehow creates the properties to construct
        /// <typeparamref name="TActiveObject"/>. This should be the preferred method do create activeObjects and is necessary when one of the
        /// two base classes <see cref="ActiveObject"/> and <see cref="ActiveObject{TStartParameter}"/> are
        /// implemented by a specific activeObject.
        /// </summary>
        /// <typeparam name="TActiveInterface">The interface used to handle the activeObject</typeparam>
        /// <typeparam name="TActiveObject">The activeObject to instantiate</typeparam>
        /// <param name="name">The name flowing into the paths to the activeObject</param>
        /// <returns>An awaitable typed with <typeparam name="TActiveInterface"/></returns>
        [NotNull]
        Task<TActiveInterface> CreateActiveObjectAsync<TActiveInterface, TActiveObject>([NotNull] string name)
            where TActiveInterface : class, IActiveObject
            where TActiveObject : ActiveObject, new();

        /// <summary>
        /// Create an <see cref="IActiveObject"/> using a non-default constructor that somehow creates the properties to construct
        /// <paramref name="objectType"/>. This should be the preferred method do create activeObjects and is necessary when one of the
        /// two base classes <see cref="ActiveObject"/> and <see cref="ActiveObject{TStartParameter}"/> are
        /// implemented by a specific activeObject.
        /// </summary>
        /// <typeparam name="TActiveInterface">The interface used to handle the activeObject</typeparam>
        /// <param name="objectType">The activeObject type to instantiate</param>
        /// <param name="name">The name flowing into the paths to the activeObject</param>
        /// <returns>An awaitable typed with <typeparam name="TActiveInterface"/></returns>
        [NotNull]
        Task<TActiveInterface> CreateActiveObjectAsync<TActiveInterface>([NotNull] Type objectType, [NotNull] string name)
            where TActiveInterface : class, IActiveObject;

        /// <summary>
        /// Create an <see cref="IActiveObject"/> using a non-default constructor that somehow creates the properties to construct
        /// <typeparamref name="TActiveObject"/>. Also makes it possible to create activeObjects with <see cref="ActiveObject{TStartParameter}"/>
        /// derivatives of the activeObject class. This will only work if the activeObject was created using the appropriate constructor.
        /// </summary>
        /// <typeparam name="TActiveInterface">The interface used to handle the activeObject</typeparam>
        /// <typeparam name="TActiveObject">The activeObject to instantiate</typeparam>
        /// <typeparam name="TStartParameter">The start parameter</typeparam>
        /// <param name="name">The name flowing into the paths to the activeObject</param>
        /// <param name="startParameter">The strongly typed parameter that will be given to the activeObject when started.</param>
        /// <returns>An awaitable typed with <typeparam name="TActiveInterface"/></returns>
        [NotNull]
        Task<TActiveInterface> CreateActiveObjectAsync<TActiveInterface, TActiveObject, TStartParameter>([NotNull] string name, [CanBeNull] TStartParameter startParameter)
            where TActiveInterface : class, IActiveObject
            where TActiveObject : ActiveObject<TStartParameter>, new();

        /// <summary>
        /// Create an <see cref="IActiveObject"/> using a non-default constructor that somehow creates the properties to construct
        /// <paramref name="objectType"/>. Also makes it possible to create activeObjects with <see cref="ActiveObject{TStartParameter}"/>
        /// derivatives of the activeObject class. This will only work if the activeObject was created using the appropriate constructor.
        /// </summary>
        /// <typeparam name="TActiveInterface">The interface used to handle the activeObject</typeparam>
        /// <typeparam name="TStartParameter">The start parameter</typeparam>
        /// <param name="objectType">The activeObject type to instantiate</param>
        /// <param name="name">The name flowing into the paths to the activeObject</param>
        /// <param name="startParameter">The strongly typed parameter that will be given to the activeObject when started.</param>
        /// <returns>An awaitable typed with <typeparam name="TActiveInterface"/></returns>
        [NotNull]
        Task<TActiveInterface> CreateActiveObjectAsync<TActiveInterface, TStartParameter>([NotNull] Type objectType, [NotNull] string name, [CanBeNull] TStartParameter startParameter)
            where TActiveInterface : class, IActiveObject;

        #endregion

        #region ActiveObject lifetime

        /// <summary>
        /// Stops an active child activeObject with <see cref="StopReason.External"/>.await on stopping
        /// </summary>
        /// <param name="activeObject">The child activeObject to stop</param>
        /// <returns>An awaitable typed with the <see cref="StopReason"/>.</returns>
        [NotNull]
        Task<StopReason> StopActiveObjectAsync([NotNull] IActiveObject activeObject);

        /// <summary>
        /// Stop the whole active system.await on stopping.
        /// </summary>
        /// <returns></returns>
        [NotNull]
        Task StopSystem();

        #endregion

        /// <summary>
        /// Makes a diagnostic snapshot of the state of the active<see cref="IActiveSystem"/>.
        /// </summary>
        /// <param name="destination">Destination to recieve the key value pairs.</param>
        /// <param name="disposeDestination">When true, destination will be disposed after the snapshot has been taken.</param>
        void TakeDiagnosticsSnapshot([NotNull] IStatus destination, bool disposeDestination);

        /// <summary>
        /// Watch a specific activeObject. This is similar to adding a supervisor, but
        /// is useful once the activeObject is created. Stopping an actor without specifying who
        /// is watching it will trigger an exception, except if the system is stopping.
        /// </summary>
        /// <param name="activeObject"></param>
        /// <returns>Why the activeObject was stopped.</returns>
        [NotNull]
        Task<StopReason> WatchActiveObject([NotNull] IActiveObject activeObject);
    }

    /// <summary>
    /// Why a child activeObject was stopped
    /// </summary>
    public enum StopReason
    {
        /// <summary>
        /// The activeObject actually stopped
        /// </summary>
        InternalError,

        /// <summary>
        /// The activeObject actually stopped under the watchful eye of his supervisor
        /// </summary>
        Normal,

        /// <summary>
        /// The activeObject failed and was not to be restarted by his supervisor
        /// </summary>
        Failure,

        /// <summary>
        /// The supervisor decided to stop the activeObject because his children
        /// were misbehaving
        /// </summary>
        Supervisor,

        /// <summary>
        /// The activeSystem or a third party (mostly a supervisor) stopped the
        /// activeObject because it deemed it no longer fit to live.
        /// </summary>
        External,

        /// <summary>
        /// The activeObject was created outside of an activeObject, and thus
        /// created incorrectly
        /// </summary>
        IncorrectlyAllocated,

        /// <summary>
        /// The <see cref="IActiveSystem"/> was stopped
        /// </summary>
        SystemStopped
    }
}
