/*
 * Asynchronous transaction API keyed by opaque tokens; TransactionSystemActor casts each token to
 * ITransactionData, so tokens must come from its own Create methods.
 */
using System.Threading.Tasks;
using Velroren.Production.Common.Visualization.Primitives;

namespace Velroren.Production.Common.Visualization.Model.Impl
{
    internal interface ITransactionSystem
    {
        Task<T> GetAsync<T>(ITransactionSystemToken token, Id id, Property<T> property);
        Task SetAsync<T>(ITransactionSystemToken token, Id id, Property<T> property, T value);
        Task CancelAsync(ITransactionSystemToken token);
        Task CommitAsync(ITransactionSystemToken token);
    }
}
