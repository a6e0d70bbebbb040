/*
 * Transaction system run as an active object that also creates transaction and interaction tokens
 * asynchronously.
 */
using Velroren.Production.Common.ActiveServices.ActiveObjects;
using System.Threading.Tasks;

namespace Velroren.Production.Common.Visualization.Model.Impl
{
    internal interface ITransactionSystemActor
        : ITransactionSystem
        , IActiveObject
    {
        Task<ITransactionSystemToken> CreateTransactionToken();
        Task<ITransactionSystemToken> CreateInteractionToken();
    }
}
