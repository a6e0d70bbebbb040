using System;
using System.Collections.Generic;
using Velroren.Production.EngineService;
using Velroren.Production.EngineService.Simulation;

namespace Velroren.Production.Engineering.EngineService.Client_CLR
{
  unsafe partial class WellOptimizerService
  {
    internal WellOptimizerService(WellOptimizerServiceNativeImpl* native_impl)
    {
      _native_impl = native_impl;
      _send_messages = new StatusMessages();
      _event_handler_delegate = _send_messages.send;
      Module1.set_event_handler(_native_impl, _event_handler_delegate);
    }

    private void release()
    {
      if (_native_impl != null)
      {
        Module1.delete_service(_native_impl);
        _native_impl = null;
      }
      GC.KeepAlive(this);
    }

    /// <summary>Sends the model to the engines; a failure throws SimulationException.</summary>
    public virtual void initialization_messages()
    {
      SimulationException.ThrowIfFailed(Module1.initialize_service(_native_impl));
      GC.KeepAlive(this);
    }

    public virtual void subscribe(IWellOptimizerMessageReceiver receiver)
    {
      _send_messages.subscribe(receiver);
    }

    public virtual void unsubscribe(IWellOptimizerMessageReceiver receiver)
    {
      _send_messages.unsubscribe(receiver);
    }

    /// <summary>
    /// Runs the optimizer and waits up to timeout for its answer; progress goes to the subscribed
    /// receivers, and a failure throws SimulationException.
    /// </summary>
    public virtual WellOptimizerResponseMessage calculate(WellOptimizerRequestMessage request_message, System.ValueType timeout)
    {
      byte[] response;
      SimulationException.ThrowIfFailed(Module1.submit_request(_native_impl, Module1.cir(request_message), timeout, out response));
      GC.KeepAlive(this);
      return AvroBinary.decode<WellOptimizerResponseMessage>(response);
    }
  }

  unsafe partial class NetworkSimulationService
  {
    internal NetworkSimulationService(NetworkSimulationServiceNativeImpl* native_impl)
    {
      _native_impl = native_impl;
      _options = new List<string>();
    }

    private void release()
    {
      if (_native_impl != null)
      {
        Module1.delete_service(_native_impl);
        _native_impl = null;
      }
      GC.KeepAlive(this);
    }

    /// <summary>Sends the request and waits up to timeout; a failure gives a failed response that says why.</summary>
    private SimulationResponseMessage submit_request(SimulationRequestMessage request, System.ValueType timeout)
    {
      byte[] response;
      string error = Module1.submit_request(_native_impl, Module1.cbr(request), timeout, out response);
      GC.KeepAlive(this);
      return SimulationException.ResponseOf(request, error, response);
    }
  }

  unsafe partial class SingleBranchSimulationService
  {
    internal SingleBranchSimulationService(SingleBranchSimulationServiceNativeImpl* native_impl)
    {
      _native_impl = native_impl;
      _options = new List<string>();
    }

    private void release()
    {
      if (_native_impl != null)
      {
        Module1.delete_service(_native_impl);
        _native_impl = null;
      }
      GC.KeepAlive(this);
    }

    /// <summary>Sends the request and waits up to timeout; a failure gives a failed response that says why.</summary>
    private SimulationResponseMessage submit_request(SimulationRequestMessage request, System.ValueType timeout)
    {
      byte[] response;
      string error = Module1.submit_request(_native_impl, Module1.cbr(request), timeout, out response);
      GC.KeepAlive(this);
      return SimulationException.ResponseOf(request, error, response);
    }
  }

  unsafe partial class FieldPlannerService
  {
    private void release()
    {
      if (_native_impl != null)
      {
        Module1.delete_service(_native_impl);
        _native_impl = null;
      }
      GC.KeepAlive(this);
    }
  }

  public unsafe partial class SimulationException
  {
    public SimulationException(string msg, MessageType severity, List<MessageItem> message_items)
      : base(msg)
    {
      _msg = msg;
      _severity = severity;
      _message_items = message_items;
    }

    /// <summary>Throws the error a native call returned (null: it succeeded) as an error item.</summary>
    internal static void ThrowIfFailed(string error)
    {
      if (error != null)
      {
        var item = Module1.cbl(error);
        throw new SimulationException(error, item.severity, new List<MessageItem> { item });
      }
    }

    /// <summary>The engine's response, or for an error a failed response of the request's type holding it.</summary>
    internal static SimulationResponseMessage ResponseOf(SimulationRequestMessage request, string error, byte[] response)
    {
      if (error == null)
      {
        return AvroBinary.decode<SimulationResponseMessage>(response);
      }
      SimulationResponseMessage failure = Module1.cbm();
      failure.type = request.type;
      failure.messages.items.Add(Module1.cbl(error));
      return failure;
    }
  }
}
