using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Avro.Specific;
using Velroren.Production.EngineService.Simulation;
using Velroren.Production.Engineering.EngineService.Client.Managed.Process_management;
using Velroren.Production.Engineering.EngineService.Client.Managed.Process_management.Simulation;

namespace Velroren.Production.Engineering.EngineService.Client.Managed.Tests
{
    /// <summary>
    /// The engine's side of a message connection: each request sent to a queue is answered by the
    /// test's handler, and the reply carries the request's id as the engine's does.
    /// </summary>
    internal class Engine : IMessageConnection
    {
        private readonly Func<string, byte[], ISpecificRecord> _answer;
        private readonly Queue<Tuple<byte[], string>> _replies = new Queue<Tuple<byte[], string>>();
        private int _sent;

        public Engine(Func<string, byte[], ISpecificRecord> answer)
        {
            _answer = answer;
        }

        public List<string> Queues { get; } = new List<string>();
        public List<string> DeletedQueues { get; } = new List<string>();
        public string Address => "reply-queue";

        public static T Read<T>(byte[] body) where T : ISpecificRecord, new()
        {
            return BaseCapability.SerializeFromMemory<T>(body);
        }

        /// <summary>A reply to some other request, waiting ahead of the next one.</summary>
        public void ReplyToAnother(ISpecificRecord message)
        {
            _replies.Enqueue(Tuple.Create(BaseCapability.SerializeToMemory(message), "999"));
        }

        public int Send(string sendToAddress, byte[] body, string inResponseTo = null)
        {
            Queues.Add(sendToAddress);
            _sent++;
            var reply = _answer(sendToAddress, body);
            if (reply != null)
                _replies.Enqueue(Tuple.Create(BaseCapability.SerializeToMemory(reply), _sent.ToString()));
            return _sent;
        }

        public bool TryReceive(TimeSpan timeout, out byte[] messagebody, out string inResponseTo, out string receivedMessageId, CancellationToken cancellationToken)
        {
            receivedMessageId = null;
            messagebody = null;
            inResponseTo = null;
            if (_replies.Count == 0) return false;
            var reply = _replies.Dequeue();
            messagebody = reply.Item1;
            inResponseTo = reply.Item2;
            return true;
        }

        public void DeleteQueue(string queueAddress)
        {
            DeletedQueues.Add(queueAddress);
        }

        public void Dispose()
        {
        }
    }

    /// <summary>
    /// The job's simulation service actor reduced to its capability: requests go straight to the
    /// engine connection.
    /// </summary>
    internal class ServiceActor : ISimulationServiceActor
    {
        private readonly SimulationCapability _capability;

        public ServiceActor(IMessageConnection engine, string requestQueue)
        {
            _capability = new SimulationCapability(engine, requestQueue);
        }

        public IEnumerable<MessageItem> EngineMessages => new MessageItem[0];
        public bool IsAtFault => false;
        public int NumberOfProcesses => 3;
        public Task Initialize() => Task.CompletedTask;
        public Task Terminate() => Task.CompletedTask;

        public Task<SimulationResponseMessage> Calculate(SimulationRequestMessage requestMessage)
        {
            return Task.Run(() => _capability.Calculate(requestMessage, CancellationToken.None));
        }
    }
}
