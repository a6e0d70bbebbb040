using System;

namespace Velroren.Production.Engineering.EngineService.Client_CLR
{
public partial class ProcessManagerLauncher
{
 /// <summary>
 /// Launches the process manager of the engine services found in service_dir, on the message
 /// broker at broker_url (empty: a broker of its own when start_broker is set).
 /// </summary>
 public unsafe ProcessManagerLauncher(string service_dir, string broker_url, bool start_broker)
 {
  _native = Module1.new_process_manager_launcher(service_dir, broker_url, start_broker);
 }

 /// <summary>The address of the message broker the process manager is on.</summary>
 public unsafe string broker_url
 {
  get
  {
   string url = Module1.process_manager_broker_url(_native);
   GC.KeepAlive(this);
   return url;
  }
 }
}
}
