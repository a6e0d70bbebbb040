/*
 * Sends simulation requests over a message connection as blocking request-response exchanges of
 * serialized messages. Initialize goes to one fixed initialization queue shared by all jobs.
 * Calculate goes to the per-job request queue given at construction, which is also exposed to the
 * base class as RequestQueueName.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Velroren.Production.EngineService.Simulation;

namespace Velroren.Production.Engineering.EngineService.Client.Managed.Process_management.Simulation
{
  internal interface ISimulationCapability
  {
    InitializationResponseMessage Initialize(InitializationMessage initializationMessage, CancellationToken cancellationToken);

    SimulationResponseMessage Calculate(SimulationRequestMessage requestMessage, CancellationToken cancellationToken);
  }

  internal class SimulationCapability : BaseCapability, ISimulationCapability
  {
    private const string SimulationInitializationQueueName = "simulation-process-initialization-queue";

    private readonly string _simulationServiceRequestQueue;

    /// <summary>
    /// The queue name is stored as given; Calculate checks it for emptiness, and Initialize does
    /// not use it.
    /// </summary>
    public SimulationCapability(IMessageConnection connection, string simulationServiceRequestQueue)
    : base(connection)
    {
      _simulationServiceRequestQueue = simulationServiceRequestQueue;
    }

    public InitializationResponseMessage Initialize(InitializationMessage initializationMessage, CancellationToken cancellationToken)
    {
      var data = SerializeToMemory(initializationMessage);
      return SerializeFromMemory<InitializationResponseMessage>(_connection.RequestWithResponse(SimulationInitializationQueueName, data.ToArray(), cancellationToken));
    }

    public SimulationResponseMessage Calculate(SimulationRequestMessage requestMessage, CancellationToken cancellationToken)
    {
      // A null or empty queue name fails before anything is sent.
      if(string.IsNullOrEmpty(_simulationServiceRequestQueue))
      {
        throw new InvalidOperationException("SimulationCapability: Cannot send request without prior initialization");
      }

      var data = SerializeToMemory(requestMessage);

      SimulationResponseMessage response = null;

      try
      {
        // Only SimulationException is turned into a failed response; any other exception,
        // including cancellation, propagates to the caller.
        response = SerializeFromMemory<SimulationResponseMessage>(_connection.RequestWithResponse(_simulationServiceRequestQueue, data.ToArray(), cancellationToken));
      }
      catch(SimulationException simulationException)
      {
        // If a simulation fails, the queue is redelivered infinitely so we need to delete it.
        _connection.DeleteQueue(_simulationServiceRequestQueue);

        // The failed response carries two error items, a fixed catastrophic-error text followed by
        // the exception's own message, so callers read the failure like an engine response.
        response = new SimulationResponseMessage
        {
          success = false,
          messages = new Velroren.Production.EngineService.Messages
          {
            items = new List<Velroren.Production.EngineService.MessageItem>
            {
              new Velroren.Production.EngineService.MessageItem() 
              { 
                message = "Catastrophic Error occured during simulation!",
                severity = Velroren.Production.EngineService.MessageType.ES_ERROR
              },
              new Velroren.Production.EngineService.MessageItem()
              { 
                message = simulationException.Message,
                severity = Velroren.Production.EngineService.MessageType.ES_ERROR
              },
            }
          }
        };
      }


      return response;
    }

    /// <summary>
    /// The base class reads the per-job queue through this property.
    /// </summary>
    protected override string RequestQueueName
    {
      get
      {
        return _simulationServiceRequestQueue;
      }
    }
  }
}
