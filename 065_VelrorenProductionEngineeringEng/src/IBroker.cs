using System;
using System.Threading;

namespace Velroren.Production.Engineering.EngineService.Client.Managed
{
    /// <summary>
    /// The broker process that the message system starts and stops.
    /// </summary>
    internal interface IBroker
    {
        Uri Url { get; }
        void Start(CancellationToken cancellationTokenFromParent);
        void Stop();
        IDisposable SubscribeToMessagesFromBroker(IObserver<string> observer);
        bool IsCancelled();
    }
}
