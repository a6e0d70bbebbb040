/*
 * Contract for an active object that queues notifications about created and extended results,
 * created or added data items and cleared task executions, with scopes opened and checked
 * asynchronously; a delegate type for turning a DurableId into a file path sits beside it.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Velroren.Production.Common.ActiveServices.ActiveObjects;
using Velroren.Production.Engineering.Model.Infrastructure.Data;

namespace Velroren.Production.Engineering.Model.StandardDomain.Impl
{
    internal delegate string DurableIdToFilePathDelegate(DurableId studyDroid);

    internal interface IQueuingActiveObject : IActiveObject
    {
        Task<System.IDisposable> NewScope();
        Task<bool> HasScope();
        void CloseScope();

        void QueueCreatedResult(Result result);
        void QueueExtendedResult(Result result);
        void QueueCreatedItems(IEnumerable<DataItem> items);
        void QueueAddedItem(DataItem item);
        void QueueClearedTask(TaskExecution task);
    }
}
