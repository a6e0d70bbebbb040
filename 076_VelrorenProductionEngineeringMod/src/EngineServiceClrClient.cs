/*
 * Starts and stops the external engine processes behind the well optimizer service.
 * GetWellOptimizerService first kills processes matching the name from mf5ztghr("", 28860).
 * CreateEngineServiceFactory then launches a process manager through ProcessManagerLauncherLocal,
 * records the first child process with that name, and builds a factory bound to the launcher's
 * broker_url, which returns the service. Stop tears down the recorded process tree on a background
 * task, or kills by name when no id is recorded; Dispose kills by name for two names.
 */
using JetBrains.Annotations;
using Velroren.Production.Engineering.EngineService.Client_CLR;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;
using Velroren.Production.Engineering.Model.Infrastructure.Engine;
using Velroren.Production.Engineering.Model.Infrastructure.System;
using Velroren.Production.EngineService.Simulation;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
	public class EngineServiceClrClient : IEngineServiceClrClient, IDisposable
	{
		private const string ProcessManagerExeName = "ProcessManager.exe";

		private const string QpidExeName = "qpidd.exe";

		/// <summary>
		/// Calls StopAll before launching, so earlier processes with that name are gone first. A
		/// null attachments sequence throws ArgumentNullException when the new list is built.
		/// GC.SuppressFinalize keeps the returned service's finalizer from running when it is
		/// collected.
		/// </summary>
		public IWellOptimizerService GetWellOptimizerService(string simulationModel, uint numberOfProcesses, string debugNumbers, IEnginePathProviderService enginePathProvider, IEnumerable<AttachmentFile> attachments, Action processCreatedAction)
		{
			this.StopAll();
			EngineServiceFactory engineServiceFactory = this.CreateEngineServiceFactory(enginePathProvider, processCreatedAction);
			EngineServiceFactoryData data = new EngineServiceFactoryData
			{
				simulation_model = simulationModel,
				number_of_processes = numberOfProcesses,
				debug_numbers = debugNumbers,
				attachments = new List<AttachmentFile>(attachments)
			};
			IWellOptimizerService wellOptimizerService = engineServiceFactory.get_well_optimizer_service(data);
			GC.SuppressFinalize(wellOptimizerService);
			return wellOptimizerService;
		}

		public void StopAll()
		{
			ProcessHandler.KillAllProcessesByName(JetBrains.Annotations.dh17u8.mf5ztghr("", 28860));
		}

		public void Stop()
		{
			if (this.processManagerProcessId < 0)
			{
				this.StopAll();
			}
			else
			{
				int oldProcessId = this.processManagerProcessId;
				// Cleared before the background kill starts, so a second Stop falls back to
				// StopAll instead of targeting the same tree again.
				this.processManagerProcessId = -1;
				// Stop returns before the tree is killed, and the task is never awaited.
				Task.Factory.StartNew(delegate
				{
					EngineServiceClrClient.KillProcessTree(oldProcessId);
				});
			}
		}

		public void Dispose()
		{
			this.StopAll();
			ProcessHandler.KillAllProcessesByName(JetBrains.Annotations.dh17u8.mf5ztghr("", 5589));
		}

		private static void KillProcessTree(int processId)
		{
			if (processId >= 0)
			{
				// Gives matching children up to 10 seconds to finish before anything is killed.
				// Children are listed again after the optimizer kill, so any that remain are
				// killed one by one before the parent.
				EngineServiceClrClient.WaitForChildProcesses(processId, 10);
				ProcessHandler.KillOptimizerProcessesAndChildren(processId);
				IEnumerable<int> childrenOf = ProcessHandler.GetChildrenOf(processId);
				foreach (int childProcessId in childrenOf)
				{
					ProcessHandler.KillProcessOnly(childProcessId);
				}
				ProcessHandler.KillProcessOnly(processId);
			}
		}

		private static void WaitForChildProcesses(int processId, int timeoutSeconds)
		{
			DateTime now = DateTime.Now;
			Process[] array = (from x in ProcessHandler.GetChildrenOf(processId).Select(new Func<int, Process>(ProcessHandler.GetProcessFromId))
							   where x != null
							   select x).ToArray<Process>();
			// Polls every 500 ms, re-reading the child list each time and dropping ids whose
			// lookup returned null. The loop ends once the timeout passes or no child's
			// lower-cased name ends with the suffix, so a 10-second timeout allows about 20 polls.
			while (DateTime.Now - now < TimeSpan.FromSeconds((double)timeoutSeconds) && array.Any((Process x) => x.ProcessName.ToLower().EndsWith(JetBrains.Annotations.dh17u8.mf5ztghr("", 31616))))
			{
				NuLogger.Info(JetBrains.Annotations.dh17u8.mf5ztghr("", 49088));
				Thread.Sleep(500);
				array = (from x in ProcessHandler.GetChildrenOf(processId).Select(new Func<int, Process>(ProcessHandler.GetProcessFromId))
						 where x != null
						 select x).ToArray<Process>();
			}
		}

		private EngineServiceFactory CreateEngineServiceFactory(IEnginePathProviderService enginePathProvider, Action processCreatedAction)
		{
			string engineDirectory = enginePathProvider.EngineDirectory;
			EngineServiceClrClient.ProcessManagerLauncherLocal processManagerLauncherLocal = new EngineServiceClrClient.ProcessManagerLauncherLocal(engineDirectory, "");
			// Looked up after the launcher is constructed, so the newly started process manager
			// can be among the results; only the first match is recorded below.
			List<int> childProcessIds = ProcessHandler.FindChildProcessByName(JetBrains.Annotations.dh17u8.mf5ztghr("", 28860)).ToList<int>();
			if (processCreatedAction != null)
			{
				processCreatedAction();
			}
			// Also skips the base class finalizer, which the empty destructor would otherwise
			// chain to, when the unreferenced launcher is collected.
			GC.SuppressFinalize(processManagerLauncherLocal);
			EngineServiceClrClient.EngineServiceFactoryLocal result = new EngineServiceClrClient.EngineServiceFactoryLocal(processManagerLauncherLocal.broker_url);
			this.processManagerProcessId = (childProcessIds.Any<int>() ? childProcessIds.First<int>() : -1);
			return result;
		}

		/// <summary>
		/// -1 means no process manager id is recorded, and Stop then kills by name.
		/// </summary>
		private int processManagerProcessId = -1;

		public class EngineServiceFactoryLocal : EngineServiceFactory
		{
			public EngineServiceFactoryLocal(string broker_url) : base(broker_url)
			{
			}

			~EngineServiceFactoryLocal()
			{
			}
		}

		public class ProcessManagerLauncherLocal : ProcessManagerLauncher
		{
			public ProcessManagerLauncherLocal(string service_dir, string broker_url) : base(service_dir, broker_url, true)
			{
			}

			~ProcessManagerLauncherLocal()
			{
			}
		}
	}
}
