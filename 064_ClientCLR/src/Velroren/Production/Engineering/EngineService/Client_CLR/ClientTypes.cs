using System;
using System.Collections.Generic;
using Velroren.Production.EngineService;
using Velroren.Production.EngineService.Simulation;

namespace Velroren.Production.Engineering.EngineService.Client_CLR
{
  /// <summary>What the engine service factory needs to start the engines of a service.</summary>
  public class EngineServiceFactoryData
  {
    public string simulation_model;
    public uint number_of_processes;
    public string debug_numbers;
    public List<AttachmentFile> attachments;
  }

  /// <summary>The well optimizer: its runs report their progress to the subscribed receivers.</summary>
  public interface IWellOptimizerService
  {
    void initialization_messages();

    void subscribe(IWellOptimizerMessageReceiver receiver);

    void unsubscribe(IWellOptimizerMessageReceiver receiver);

    WellOptimizerResponseMessage calculate(WellOptimizerRequestMessage request_message, System.ValueType timeout);
  }

  /// <summary>Receives the progress messages of a well optimizer run.</summary>
  public interface IWellOptimizerMessageReceiver
  {
    List<MessageItem> message_list { get; }

    void event_handler(WellOptimizerResponseMessage response);
  }

  public interface INetworkSimulationService
  {
    SimulationResponseMessage query(System.ValueType timeout);

    SimulationResponseMessage calculate(NetworkSimulationRequestMessage request_message, System.ValueType timeout);

    SimulationResponseMessage post_process(PostProcessRequestMessage request_message, System.ValueType timeout);

    void set_option(string option, bool enabled);
  }

  public interface ISingleBranchSimulationService
  {
    SimulationResponseMessage calculate(NodalAnalysisRequestMessage request_message, List<SingleBranchModelChange> model_changes, System.ValueType timeout);

    SimulationResponseMessage calculate(NodalAnalysisRequestMessage request_message, System.ValueType timeout);

    SimulationResponseMessage calculate(DIPRequestMessage request_message, System.ValueType timeout);

    SimulationResponseMessage calculate(GLRRequestMessage request_message, System.ValueType timeout);

    SimulationResponseMessage calculate(GasLiftDiagnosticsRequestMessage request_message, System.ValueType timeout);

    SimulationResponseMessage calculate(GasLiftDesignRequestMessage request_message, System.ValueType timeout);

    SimulationResponseMessage calculate(PTProfileRequestMessage request_message, System.ValueType timeout);

    SimulationResponseMessage calculate(WellCurvesRequestMessage request_message, System.ValueType timeout);

    void set_option(string option, bool enabled);
  }

  /// <summary>The field planner (no caller in the repository uses its members).</summary>
  public interface IFieldPlannerService
  {
  }

  /// <summary>The native receiver hands each message of a service on, as its Avro binary form.</summary>
  public delegate void NativeEventHandler(byte[] message);

  public delegate void FieldPlannerNativeEventHandler(byte[] message);

  /// <summary>
  /// The receivers subscribed to a well optimizer: each progress message, decoded, goes to every
  /// one of them.
  /// </summary>
  internal class StatusMessages
  {
    private readonly List<IWellOptimizerMessageReceiver> _receivers = new List<IWellOptimizerMessageReceiver>();

    public void subscribe(IWellOptimizerMessageReceiver receiver)
    {
      lock (_receivers)
      {
        if (!_receivers.Contains(receiver))
        {
          _receivers.Add(receiver);
        }
      }
    }

    public void unsubscribe(IWellOptimizerMessageReceiver receiver)
    {
      lock (_receivers)
      {
        _receivers.Remove(receiver);
      }
    }

    public void send(byte[] message)
    {
      var response = AvroBinary.decode<WellOptimizerResponseMessage>(message);
      IWellOptimizerMessageReceiver[] receivers;
      lock (_receivers)
      {
        receivers = _receivers.ToArray();
      }
      foreach (var receiver in receivers)
      {
        receiver.event_handler(response);
      }
    }
  }

  /// <summary>The field planner's progress messages (no caller subscribes to them).</summary>
  internal class FieldPlannerStatusMessages
  {
  }

  /// <summary>Reads a message from its Avro binary form, written with its own schema (as Module1 writes requests).</summary>
  internal static class AvroBinary
  {
    public static T decode<T>(byte[] message) where T : Avro.Specific.ISpecificRecord, new()
    {
      Avro.Schema schema = new T().Schema;
      var reader = new Avro.Specific.SpecificReader<T>(schema, schema);
      return reader.Read(default(T), new Avro.IO.BinaryDecoder(new System.IO.MemoryStream(message)));
    }
  }

  public static class Constants
  {
    /// <summary>How long a client waits for a well optimizer run.</summary>
    public static System.ValueType default_client_max_search_optimization_time()
    {
      return TimeSpan.FromSeconds(Velroren_NS.EngineService_NS.Client_NS.Constants.default_client_max_search_optimization_time_s);
    }
  }
}
