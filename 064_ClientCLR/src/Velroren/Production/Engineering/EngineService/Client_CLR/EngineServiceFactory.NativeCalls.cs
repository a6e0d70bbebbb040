using System;
using System.Collections.Generic;
using System.Linq;
using Velroren.Production.EngineService.Simulation;

namespace Velroren.Production.Engineering.EngineService.Client_CLR
{
  public unsafe partial class EngineServiceFactory
  {
    /// <summary>A factory of the engine services reached through the message broker at broker_url.</summary>
    public EngineServiceFactory(string broker_url)
    {
      _native = Module1.new_engine_service_factory(broker_url);
    }

    private void release()
    {
      if (_native != null)
      {
        Module1.delete_engine_service_factory(_native);
        _native = null;
      }
      GC.KeepAlive(this);
    }

    /// <summary>
    /// Starts a well optimizer on the model, with the given number of engine processes, debug
    /// numbers and attached files.
    /// </summary>
    public virtual IWellOptimizerService get_well_optimizer_service(EngineServiceFactoryData data)
    {
      List<AttachmentFile> attachments = data.attachments ?? new List<AttachmentFile>();
      WellOptimizerServiceNativeImpl* impl = Module1.new_well_optimizer_service(_native, data.simulation_model, data.number_of_processes, data.debug_numbers,
        attachments.Select(a => a.filename).ToArray(), attachments.Select(a => a.content).ToArray());
      GC.KeepAlive(this);
      return new WellOptimizerService(impl);
    }
  }
}
