using System;
using System.Threading;

namespace Velroren.Production.Engineering.EngineService.Client.Managed
{
    /// <summary>
    /// One session on the message system, with its own reply queue at Address.
    /// </summary>
    public interface IMessageConnection : IDisposable
    {
        string Address { get; }
        void DeleteQueue(string queueAddress);
        int Send(string sendToAddress, byte[] body, string inResponseTo = null);
        bool TryReceive(TimeSpan timeout, out byte[] messagebody, out string inResponseTo, out string receivedMessageId, CancellationToken cancellationToken);
    }
}
