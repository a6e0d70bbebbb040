using System.Threading;

namespace Velroren.Production.Ofm.Api.Internals
{
    /// <summary>
    /// A consumer exposes a WaitHandle and a Run method.
    /// </summary>
    internal interface ITaskQueueConsumer
    {
        /// <summary>
        /// Lets callers wait on the consumer with the standard WaitHandle methods.
        /// </summary>
        WaitHandle WaitHandle { get; }

        void Run();
    }
}
