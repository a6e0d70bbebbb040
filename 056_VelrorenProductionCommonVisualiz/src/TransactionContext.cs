using System;
using System.Threading.Tasks;
using Velroren.Production.Common.Visualization.Primitives;

namespace Velroren.Production.Common.Visualization.Model.Impl
{
    /// <summary>
    /// Provides an interface to a unit of atomic changes to an underlying model.
    /// </summary>
    internal sealed class TransactionContext : ITransactionContext
    {
        /// <summary>
        /// Gets the token associated with this context.
        /// </summary>
        internal ITransactionSystemToken Token { get; private set; }
        /// <summary>
        /// Gets the actor that is interpreting events contained in this context.
        /// </summary>
        internal ITransactionSystem Actor { get; private set; }
        /// <summary>
        /// Gets the identifier dispenser.
        /// </summary>
        internal IIdDispenser IdDispenser { get; private set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="TransactionContext"/> class.
        /// </summary>
        /// <param name="actor">The actor that will read and write the contents of this context.</param>
        /// <param name="token">The operations context to which the actor will commit changes.</param>
        /// <param name="idDispenser">The identifier dispenser.</param>
        public TransactionContext(ITransactionSystem actor, ITransactionSystemToken token, IIdDispenser idDispenser)
        {
            Actor = actor;
            Token = token;
            IdDispenser = idDispenser;
        }

        T IVisualContext.Get<T>(Id id, Property<T> property)
        {
            // Blocks on the actor's task. Calling this on a thread the actor needs in order to
            // finish could deadlock.
            return Actor.GetAsync(Token, id, property).Result;
        }

        bool IVisualContext.TryGet<T>(Id id, Property<T> property, out T  value)
        {
            // Always reports success, so a missing property comes back as the actor's result
            // rather than as false.
            value = Actor.GetAsync(Token, id, property).Result;
            return true;
        }

        void IVisualContext.Set<T>(Id id, Property<T> property, T  value)
        {
            // The task is not awaited, so failures are not seen here. It is also not guaranteed
            // that the write has been applied before the next Get.
            Actor.SetAsync(Token, id, property, value);
        }

        async Task ITransactionContext.CommitAsync()
        {
            // IsCommitting is set before awaiting, so a Dispose during or after the commit does
            // not cancel it. If the commit throws, IsCommitted stays false.
            IsCommitting = true;
            await Actor.CommitAsync(Token);
            IsCommitted = true;
        }

        /// <summary>
        /// Gets a value indicating whether this context has been disposed.
        /// </summary>
        public bool IsDisposed { get; private set; }
        /// <summary>
        /// Gets a value indicating whether this context is being committed.
        /// </summary>
        public bool IsCommitting { get; private set; }
        /// <summary>
        /// Gets a value indicating whether this context has been committed.
        /// </summary>
        public bool IsCommitted { get; private set; }

        /// <summary>
        /// Creates an identifier for use when creating new elements.
        /// </summary>
        /// <returns>A unique identifier.</returns>
        Id IIdDispenser.CreateId()
        {
            return IdDispenser.CreateId();
        }

        /// <summary>
        /// Releases the resources associated with this context.
        /// If the context has not been committed, changes are discarded.
        /// </summary>
        void IDisposable.Dispose()
        {
            // Dispose is idempotent. Cancel is issued at most once.
            if (IsDisposed)
            {
                return;
            }
            // A context disposed before CommitAsync cancels its token's changes. The cancel task
            // is not awaited.
            if (!IsCommitting)
            {
                Actor.CancelAsync(Token);
            }
            IsDisposed = true;
        }

        /// <summary>
        /// Resolves the logical instance associated with the given type and identifier.
        /// </summary>
        /// <typeparam name="T">The type of object that the <paramref name="id"/> resolves to.</typeparam>
        /// <param name="id">The identifier of the object to resolve.</param>
        /// <param name="resolvedObject">The logical object resolved from the given object if one exists; the default of T otherwise.</param>
        /// <returns>True if the logical object was resolved in the context; false otherwise.</returns>
        bool ITransactionContext.TryResolve<T>(Id id, out T  resolvedObject)
        {
            resolvedObject = default(T);
            // The default id never resolves and costs no call to the actor.
            if (id == default(Id))
            {
                return false;
            }

            // The object is resolved through its Resolver property. A null resolver gives false
            // with resolvedObject left at default.
            var resolver = Actor.GetAsync(Token, id, Properties.Resolver).Result;
            return resolver != null && resolver.TryResolve(this, id, out resolvedObject);
        }
    }
}
