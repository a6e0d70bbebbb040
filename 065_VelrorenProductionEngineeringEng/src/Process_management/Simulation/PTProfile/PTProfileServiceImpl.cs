/*
 * Sends PT profile calculations through the shared ISimulationServiceActor. The request is wrapped
 * in a SimulationRequestMessage tagged SimulationType.PTProfile with empty options. The reply's PT
 * profile part, success flag, messages and file contents become a PTProfileResult, and Terminate
 * forwards to the actor.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Velroren.Production.EngineService;
using Velroren.Production.EngineService.Simulation;

namespace Velroren.Production.Engineering.EngineService.Client.Managed.Process_management.Simulation.PTProfile
{
   internal class PTProfileServiceImpl : IPTProfileService
   {
      private readonly ISimulationServiceActor _simulationService;

      public PTProfileServiceImpl(ISimulationServiceActor simulationService)
      {
         _simulationService = simulationService;
      }

      async Task<IPTProfileResults> IPTProfileService.Calculate(PTProfileRequestMessage requestMessage)
      {
         var simulationRequest = new SimulationRequestMessage
         {
            type = SimulationType.PTProfile,
            options = new List<string>(),
            pt_profile_request_message = requestMessage
         };

         // ConfigureAwait(false) avoids resuming on the caller's synchronization context before
         // the result is built.
         var result = await _simulationService.Calculate(simulationRequest).ConfigureAwait(false);

         return new PTProfileResult(result.pt_profile_response_message, result.success,
            result.messages, result.output_file_content, result.summary_file_content);
      }

      Task IPTProfileService.Terminate()
      {
         return _simulationService.Terminate();
      }
   }
}
