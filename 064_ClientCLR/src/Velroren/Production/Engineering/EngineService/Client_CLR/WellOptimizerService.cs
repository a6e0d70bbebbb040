using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using Velroren.Production.EngineService;
using Velroren.Production.EngineService.Simulation;

namespace Velroren.Production.Engineering.EngineService.Client_CLR
{
  unsafe partial class WellOptimizerService : IWellOptimizerService
  {
    private WellOptimizerServiceNativeImpl* _native_impl;

    private StatusMessages _send_messages;
    private NativeEventHandler _event_handler_delegate;

    /// <summary>
    /// Runs only when Dispose() was never called, because Dispose() suppresses finalization. The
    /// native implementation is then freed through release().
    /// </summary>
    ~WellOptimizerService()
    {
      release();
    }

    [HandleProcessCorruptedStateExceptions]
    protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool dispose)
    {
      // Both branches call release(), so disposing and non-disposing calls free the native
      // implementation the same way.
      if (dispose)
      {
        this.release();
      }
      else
      {
        this.release();
      }
    } //Dispose() method

    public void Dispose()
    {
      this.Dispose(true);
      // Without this, the finalizer would call release() a second time after explicit disposal.
      GC.SuppressFinalize(this);
    }
  }




  unsafe partial class NetworkSimulationService : INetworkSimulationService
  {
    private NetworkSimulationServiceNativeImpl* _native_impl;

    private IList<string> _options;

    /// <summary>
    /// Runs only when Dispose() was never called, and frees the native implementation through the
    /// same release().
    /// </summary>
    ~NetworkSimulationService()
    {
      release();
    }

    [HandleProcessCorruptedStateExceptions]
    protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool dispose)
    {
      // Both branches release the native implementation, so disposing and non-disposing calls
      // behave alike.
      if (dispose)
      {
        this.release();
      }
      else
      {
        this.release();
      }
    } //Dispose() method

    public void Dispose()
    {
      this.Dispose(true);
      GC.SuppressFinalize(this);
    }

    public virtual SimulationResponseMessage query(System.ValueType timeout)
    {
      // A query request carries only the current options and the NETWORK_QUERY type, with no
      // network payload.
      SimulationRequestMessage query_request = create_query_request();
      return submit_request(query_request, timeout);
    }

    public virtual SimulationResponseMessage calculate(NetworkSimulationRequestMessage request_message, System.ValueType timeout)
    {
      SimulationRequestMessage request = create_simulation_request(request_message);
      return submit_request(request, timeout);
    }


    //Post Process 
    public virtual SimulationResponseMessage post_process(PostProcessRequestMessage request_message, System.ValueType timeout)
    {
      SimulationRequestMessage request = create_simulation_request(request_message);
      return submit_request(request, timeout);
    }

    /// <summary>
    /// Keeps _options free of duplicates. Enabling an option that is already present, or disabling
    /// one that is absent, leaves the list unchanged. Options stay in the order they were first
    /// enabled. For example, ["a"] with ("b", true) gives ["a", "b"], and then ("a", false) gives
    /// ["b"].
    /// </summary>
    public virtual void set_option ( string option, [MarshalAs(UnmanagedType.U1)] bool enabled )
    {
      int index = _options.IndexOf(option);

      if (enabled)
      {
        if (index == -1)
        {
          _options.Add(option);
        }
      }
      else if (index != -1)
      {
        _options.RemoveAt(index);
      }
    }

    private SimulationRequestMessage create_base_request()
    {
      var result = new SimulationRequestMessage();
      result.options = _options;
      return result;
    }

    private SimulationRequestMessage create_query_request()
    {
      var result = new SimulationRequestMessage();
      result.options = _options;
      result.type = SimulationType.ModelQuery;
      return result;
    }


    // POST PROCESS REQUEST
    private SimulationRequestMessage create_simulation_request(PostProcessRequestMessage request)
    {
      // Each builder sets type together with exactly one payload field. Changing one without the
      // other leaves a request whose type and payload disagree.
      var result = new SimulationRequestMessage();
      result.options = _options;
      result.type = SimulationType.NetworkPostProcess;
      result.post_process_request_message = request;
      return result;
    }
    private SimulationRequestMessage create_simulation_request(NetworkSimulationRequestMessage request)
    {
      var result = new SimulationRequestMessage();
      result.options = _options;
      result.type = SimulationType.NetworkSimulation;
      result.network_request_message = request;
      return result;
    }
  }//class NetworkSimulationService



  unsafe partial class SingleBranchSimulationService : ISingleBranchSimulationService
  {
    private SingleBranchSimulationServiceNativeImpl* _native_impl;

    private IList<string> _options;

    /// <summary>
    /// Runs only when Dispose() was never called, and frees the native implementation through
    /// release().
    /// </summary>
    ~SingleBranchSimulationService()
    {
      release();
    }

    [HandleProcessCorruptedStateExceptions]
    protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool dispose)
    {
      // Both branches release the native implementation, so disposing and non-disposing calls
      // behave alike.
      if (dispose)
      {
        this.release();
      }
      else
      {
        this.release();
      }
    } //Dispose() method

    public void Dispose()
    {
      this.Dispose(true);
      GC.SuppressFinalize(this);
    }

    public virtual SimulationResponseMessage calculate(NodalAnalysisRequestMessage request_message, List<SingleBranchModelChange> model_changes, System.ValueType timeout)
    {
      SimulationRequestMessage request = create_simulation_request(request_message);
      // Only this overload sets model_changes. Every other calculate sends the request exactly as
      // its builder created it.
      request.model_changes = model_changes;
      return submit_request(request, timeout);
    }

    public virtual SimulationResponseMessage calculate(NodalAnalysisRequestMessage request_message, System.ValueType timeout)
    {
      SimulationRequestMessage request = create_simulation_request(request_message);
      return submit_request(request, timeout);
    }

    public virtual SimulationResponseMessage calculate(DIPRequestMessage request_message, System.ValueType timeout)
    {
      SimulationRequestMessage request = create_simulation_request(request_message);
      return submit_request(request, timeout);
    }

    public virtual SimulationResponseMessage calculate(GLRRequestMessage request_message, System.ValueType timeout)
    {
      SimulationRequestMessage request = create_simulation_request(request_message);
      return submit_request(request, timeout);
    }

    public virtual SimulationResponseMessage calculate(GasLiftDiagnosticsRequestMessage request_message, System.ValueType timeout)
    {
      SimulationRequestMessage request = create_simulation_request(request_message);
      return submit_request(request, timeout);
    }

    public virtual SimulationResponseMessage calculate(GasLiftDesignRequestMessage request_message, System.ValueType timeout)
    {
      SimulationRequestMessage request = create_simulation_request(request_message);
      return submit_request(request, timeout);
    }

    public virtual SimulationResponseMessage calculate(PTProfileRequestMessage request_message, System.ValueType timeout)
    {
      SimulationRequestMessage request = create_simulation_request(request_message);
      return submit_request(request, timeout);
    }

    public virtual SimulationResponseMessage calculate(WellCurvesRequestMessage request_message, System.ValueType timeout)
    {
      SimulationRequestMessage request = create_simulation_request(request_message);
      return submit_request(request, timeout);
    }

    /// <summary>
    /// Follows the same rule as the network service: options stay unique, and disabling an absent
    /// option does nothing.
    /// </summary>
    public virtual void set_option ( string option, [MarshalAs(UnmanagedType.U1)] bool enabled )
    {
      int index = _options.IndexOf(option);

      if (enabled)
      {
        if (index == -1)
        {
          _options.Add(option);
        }
      }
      else if (index != -1)
      {
        _options.RemoveAt(index);
      }
    }

    private SimulationRequestMessage create_base_simulation_request()
    {
      var result = new SimulationRequestMessage();
      result.options = _options;
      return result;
    }

    /// <summary>
    /// Builders pair one SimulationType with its matching payload field, such as NODAL_ANALYSIS
    /// with nodal_analysis_request_message. A new request kind needs both set together.
    /// </summary>
    private SimulationRequestMessage create_simulation_request(NodalAnalysisRequestMessage request)
    {
      var result = new SimulationRequestMessage();
      result.options = _options;
      result.type = SimulationType.NodalAnalysis;
      result.nodal_analysis_request_message = request;
      return result;
    }
    private SimulationRequestMessage create_simulation_request(DIPRequestMessage request)
    {
      var result = new SimulationRequestMessage();
      result.options = _options;
      result.type = SimulationType.DIP;
      result.dip_request_message = request;
      return result;
    }
    private SimulationRequestMessage create_simulation_request(GLRRequestMessage request)
    {
      var result = new SimulationRequestMessage();
      result.options = _options;
      result.type = SimulationType.GasLiftResponse;
      result.glr_request_message = request;
      return result;
    }
    private SimulationRequestMessage create_simulation_request(GasLiftDiagnosticsRequestMessage request)
    {
      var result = new SimulationRequestMessage();
      result.options = _options;
      result.type = SimulationType.GasLiftDiagnostics;
      result.gl_diagnostics_request_message = request;
      return result;
    }
    private SimulationRequestMessage create_simulation_request(GasLiftDesignRequestMessage request)
    {
      var result = new SimulationRequestMessage();
      result.options = _options;
      result.type = SimulationType.GasLift;
      result.gas_lift_request_message = request;
      return result;
    }
    private SimulationRequestMessage create_simulation_request(PTProfileRequestMessage request)
    {
      var result = new SimulationRequestMessage();
      result.options = _options;
      result.type = SimulationType.PTProfile;
      result.pt_profile_request_message = request;
      return result;
    }
    private SimulationRequestMessage create_simulation_request(WellCurvesRequestMessage request)
    {
      var result = new SimulationRequestMessage();
      result.options = _options;
      result.type = SimulationType.WellCurves;
      result.well_curves_request_message = request;
      return result;
    }
  }//class SingleBranchSimulationService


  unsafe partial class FieldPlannerService : IFieldPlannerService
  {
    private FieldPlannerServiceNativeImpl* _native_impl;
    private FieldPlannerStatusMessages _send_messages;
    private FieldPlannerNativeEventHandler _event_handler_delegate;

    /// <summary>
    /// Runs only when Dispose() was never called, and frees the native implementation through
    /// release().
    /// </summary>
    ~FieldPlannerService()
    {
      release();
    }

    [HandleProcessCorruptedStateExceptions]
    protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool dispose)
    {
      // Both branches release the native implementation, so disposing and non-disposing calls
      // behave alike.
      if (dispose)
      {
        release();
      }
      else
      {
        release();
      }
    } 

    public void Dispose()
    {
      Dispose(true);
      GC.SuppressFinalize(this);
    }
  }

  /// <summary>
  /// Exposes a message, its severity and the related message items as public fields alongside the
  /// exception.
  /// </summary>
  public unsafe partial class SimulationException : Exception, IDisposable
  {
    public string _msg;
    public MessageType _severity;
    public List<MessageItem> _message_items;

    ~SimulationException()
    {
    }

    [HandleProcessCorruptedStateExceptions]
    protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool dispose)
    {
    } //Dispose() method

    public void Dispose()
    {
      this.Dispose(true);
      GC.SuppressFinalize(this);
    }
  }// class SimulationException

}//namespace Velroren.Production.Engineering.EngineService.Client_CLR
