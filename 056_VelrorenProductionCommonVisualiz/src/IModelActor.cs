/*
 * Active-object model actor that also receives visual host updates. InstallAsync returns an
 * IDisposable, not a Task, while transaction and interaction contexts are created asynchronously.
 */
using System;
using System.Threading.Tasks;
using Velroren.Production.Common.ActiveServices.ActiveObjects;
using Velroren.Production.Common.Visualization.Primitives;

namespace Velroren.Production.Common.Visualization.Model.Impl
{
    internal interface IModelActor
        : IActiveObject
        , IVisualHostInternal
        , IDisposable
    {
        IDisposable InstallAsync(IFeed feed);

        Task InterrogateAsync(IFeed feed);

        Task<ITransactionContext> CreateTransactionAsync();

        Task<ITransactionContext> CreateInteractionAsync();
    }
}
