/*
 * Network simulation result in which virtual ClearQueues calls do nothing, so queues are emptied
 * through Clear, and whose profile map is returned after initialization completes.
 */
using System;
using System.Collections.Generic;
using Velroren.Production.Common.Radix;
using Velroren.Production.Engineering.EngineService.Client;
using Velroren.Production.Engineering.Model.Infrastructure;

namespace Velroren.Production.Engineering.Model.StandardDomain.Simulation.Results
{
	public class NetworkSimulationResultSync : NetworkSimulationResult, IAnalysisResult, IDisposable
    {
		public NetworkSimulationResultSync(TaskExecution task, IResultService resultService, IOutputVariableCatalogService outputVariableCatalogService, int maxStreams) : base(task, resultService, outputVariableCatalogService, maxStreams) { }

		/// <summary>
		/// Empty on purpose: any virtual ClearQueues call reaching this class leaves the queues
		/// untouched.
		/// </summary>
		protected override void ClearQueues()
		{
		}
		
		public void Clear()
        {
			// Calls the base version directly, skipping the empty override above.
			base.ClearQueues();
        }

		public IEnumerable<KeyValuePair<string, ResultProfile>> ResultProfileMap
		{
			get
			{
				// Blocks the calling thread until the initialization task finishes.
				initializationTask.Wait();
				return profileMap;
			}
		}

	}
}
