using System.Threading.Tasks;

namespace Velroren.Production.Ofm.Api.Internals
{
    /// <summary>
    /// The producer side only enqueues and has no way to read back.
    /// </summary>
    internal interface ITaskQueueProducer
    {
        /// <summary>
        /// Takes an existing Task, so the caller builds it before queuing.
        /// </summary>
        void EnqueueTask(Task t);
    }
}
