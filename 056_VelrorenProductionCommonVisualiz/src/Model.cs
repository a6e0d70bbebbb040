/*
 * Forwards each model operation to an actor that an active system starts creating when the model
 * is constructed. Every operation first resolves that actor and then delegates to it. The first
 * resolution blocks until creation finishes. The synchronous variants also block on the task the
 * actor returns. Disposal stops the active system at most once, and only when Dispose is called
 * directly rather than from the finalizer.
 */
using System;
using System.Threading.Tasks;
using Velroren.Production.Common.ActiveServices;
using Velroren.Production.Common.Diagnostics;
using Velroren.Production.Common.Visualization.Primitives;
using static Velroren.Production.Common.Visualization.Model.Impl.ModelActor;

namespace Velroren.Production.Common.Visualization.Model.Impl
{
    //----------------------------------------------------------------------------------------------------------------------
    /// <summary>
    ///     Facade class that provides a default configuration of <see cref="IModelActorDependencies"/> 
    ///     that can be subsequently used to create an instance of <see cref="ModelActor"/>
    ///     implementing <see cref="IModelActor"/>.
    /// </summary>
    public sealed class Model : IModel, ICoordinateSystemSource, IFeedHost, IVisualHost, IDisposable
    {
        //------------------------------------------------------------------------------------------------------------------
        public Model(CoordinateSystem system)
            : this(system, ActiveSystem.Create(Status.DoNothing()))
        {
        }

        internal Model(CoordinateSystem coordinateSystem, IActiveSystem activeSystem)
        {
            _activeSystem = activeSystem;
            _coordinateSystem = coordinateSystem;
            // Creation starts here but is not awaited, so the constructor returns before the actor
            // exists. The Actor property waits for it later.
            _actorFuture = _activeSystem.CreateActiveObjectAsync<IModelActor, ModelActor, IModelActorDependencies>(
                "TransactionContextSupervisor",
                new ModelActorDependencies());
        }

        ~Model()
        {
            // Passing false leaves the active system running. Finalization only marks the instance
            // as disposed.
            Dispose(false);
        }
		
		//------------------------------------------------------------------------------------------------------------------
        public ITransactionContext CreateTransaction()
        {
            // Blocks the calling thread until the actor responds. A failure surfaces as an
            // AggregateException from Result.
            return CreateTransactionAsync().Result;
        }

        public Task<ITransactionContext> CreateTransactionAsync()
        {
            return Actor.CreateTransactionAsync();
        }

        //------------------------------------------------------------------------------------------------------------------
        public ITransactionContext CreateInteraction()
        {
            return CreateInteractionAsync().Result;
        }

        public Task<ITransactionContext> CreateInteractionAsync()
        {
            return Actor.CreateInteractionAsync();
        }

        //------------------------------------------------------------------------------------------------------------------
        public CoordinateSystem GetCoordinateSystem()
        {
            return _coordinateSystem;
        }

        //------------------------------------------------------------------------------------------------------------------
        public IDisposable InstallAsync(IFeed feed)
        {
            // The call is not awaited here, and whatever the actor returns goes to the caller
            // unchanged.
            return Actor.InstallAsync(feed);
        }

        public Task InterrogateAsync(IFeed feed)
        {
            return Actor.InterrogateAsync(feed);
        }

        //------------------------------------------------------------------------------------------------------------------
        public void Dispose()
        {
            Dispose(true);

            // Once disposal has run, the finalizer would only set the flag again, so it is
            // skipped.
            GC.SuppressFinalize(this);
        }

        //------------------------------------------------------------------------------------------------------------------
        private void Dispose(bool isDisposing)
        {
            // Disposal is idempotent: only the first call can stop the active system.
            if (_isDisposed)
            {
                return;
            }

            if (isDisposing)
            {
                _activeSystem.StopSystem();
            }

            _isDisposed = true;
        }

        private IModelActor Actor
        {
            get
            {
                // The actor is cached after the first successful wait, so later calls skip Result.
                // If creation failed, the field stays null and every access throws again from the
                // faulted task.
                return _actor ?? (_actor = _actorFuture.Result);
            }
        }

        private readonly CoordinateSystem _coordinateSystem;
        private readonly IActiveSystem _activeSystem;
        private readonly Task<IModelActor> _actorFuture;

        private IModelActor _actor;
        private bool _isDisposed;
    }
}
