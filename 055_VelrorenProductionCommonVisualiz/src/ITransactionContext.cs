using System;
using System.Threading.Tasks;
using Velroren.Production.Common.Visualization.Primitives;

namespace Velroren.Production.Common.Visualization.Model
{
    /// <summary>
    /// Represents a generic transaction context.
    /// </summary>
    public interface ITransactionContext : IVisualContext, IIdDispenser, IDisposable
    {
        /// <summary>
        /// Whether the transaction context has been disposed.
        /// </summary>
        bool IsDisposed { get; }

        /// <summary>
        /// Whether the transaction has been committed.
        /// </summary>
        bool IsCommitted { get; }

        /// <summary>
        /// Commit the transaction.
        /// </summary>
        Task CommitAsync();

        /// <summary>
        /// Attempts to resolve a visual object.
        /// </summary>
        bool TryResolve<T>(Id id, out T resolvedObject) where T : class, IReadOnlyVisual;
    }
}
