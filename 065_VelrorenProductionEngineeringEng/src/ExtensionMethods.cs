using System;
using System.Threading;
using Velroren.Production.Engineering.EngineService.Client.Managed.Process_management.Simulation;

namespace Velroren.Production.Engineering.EngineService.Client.Managed
{
    internal static class ExtensionMethods
    {
        public static byte[] RequestWithResponse(
            this IMessageConnection connection,
            string sendToQueue, byte[] message, CancellationToken cancellationToken)
        {
            // Each receive attempt waits at most one second, so a cancellation is noticed within
            // about a second.
            var sendTimeout = TimeSpan.FromSeconds(1);

            var sentMessageID = connection.Send(sendToQueue, message);

            do
            {
                try
                {
                    byte[] response;
                    string responseMessageID, destination;
                    // Responses whose message ID does not match the sent message are read and
                    // discarded, so replies to other requests on this connection are lost.
                    if (connection.TryReceive(sendTimeout,
                                               out response, out responseMessageID, out destination, cancellationToken)
                        && responseMessageID == sentMessageID.ToString())
                    {
                        return response;
                    }
                }
                catch (OperationCanceledException)
                {
                }
                // Keep trying until for duration until parent says to stop
            } while (!cancellationToken.IsCancellationRequested);

            // This will happen when engine crashes or stops normally for some other reason.
            // The process received the shutdown command and shutdown before receiving the message
            throw new SimulationException(
                "RequestWithResponse: Process died before receiving a response.");
        }
    }
}
