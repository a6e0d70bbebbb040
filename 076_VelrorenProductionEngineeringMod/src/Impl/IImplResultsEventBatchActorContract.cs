/*
 * Abstract base for the results event batch actor contract. The three scope members are left to
 * subclasses, while each Queue method has an empty body, so queued results, items and cleared
 * tasks are accepted and ignored.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain.Impl
{
    using System.Collections.Generic;

    using Velroren.Production.Common.ActiveServices.ActiveObjects;

    public abstract class IImplResultsEventBatchActorContract : IImplResultsEventBatchActor, IActiveObject
    {
        public abstract System.Threading.Tasks.Task<System.IDisposable> NewScope();

        public abstract System.Threading.Tasks.Task<bool> HasScope();

        public abstract void CloseScope();

        public void QueueCreatedResult(Result result)
        {
        }

        public void QueueExtendedResult(Result result)
        {
        }

        public void QueueCreatedItems(IEnumerable<DataItem> items)
        {
        }

        public void QueueAddedItem(DataItem item)
        {
        }

        public void QueueClearedTask(TaskExecution task)
        {
        }
    }
}
