/*
 * Asks a process to stop by sending a one-byte message to its kill queue over the given
 * connection, then disposes that connection.
 */
using System;

namespace Velroren.Production.Engineering.EngineService.Client.Managed
{
    internal class TerminateProcessCapability : ITerminateProcessCapability
    {
        private readonly IMessageConnection _connection;
        private readonly string _killQueueName;

        public TerminateProcessCapability(IMessageConnection connection, string killQueueName)
        {
            _connection = connection;
            _killQueueName = killQueueName;
        }

        public void Terminate()
        {
            // A failed send is written to the console and swallowed, so the connection is still
            // disposed.
            try
            {
                _connection.Send(_killQueueName, new byte[1], null);
            }
            catch (Exception ex)
            {
                Console.WriteLine("TerminateProcessCapability Terminate: Exception ignored: " + ex.Message);
            }

            _connection.Dispose();
        }
    }
}
