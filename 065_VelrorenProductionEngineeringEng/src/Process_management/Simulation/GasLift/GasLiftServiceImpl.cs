/*
 * Routes gas lift design, DIP and gas lift response calculations through one
 * ISimulationServiceActor. Each Calculate overload wraps its request in a SimulationRequestMessage
 * with a matching SimulationType and an empty options list, then awaits the actor. It passes the
 * matching response field, together with the shared success flag, messages and file contents, to a
 * result wrapper. The type tag, the filled request field and the response field read back must all
 * refer to the same calculation.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Velroren.Production.Engineering.EngineService.Client.Managed.Process_management.Simulation.DIP;
using Velroren.Production.Engineering.EngineService.Client.Managed.Process_management.Simulation.GasLiftResponse;
using Velroren.Production.EngineService;
using Velroren.Production.EngineService.Simulation;

namespace Velroren.Production.Engineering.EngineService.Client.Managed.Process_management.Simulation.GasLift
{
   internal class GasLiftServiceImpl : IGasLiftService
   {
      private readonly ISimulationServiceActor _simulationService;

      public GasLiftServiceImpl(ISimulationServiceActor simulationService)
      {
         _simulationService = simulationService;
      }

      async Task<IGasLiftResults> IGasLiftService.Calculate(GasLiftDesignRequestMessage requestMessage)
      {
         var simulationRequest = new SimulationRequestMessage
         {
            type = SimulationType.GasLift,
            options = new List<string>(),
            gas_lift_request_message = requestMessage
         };

         // ConfigureAwait(false) lets the result wrapper be built without returning to the
         // caller's synchronization context.
         var result = await _simulationService.Calculate(simulationRequest).ConfigureAwait(false);

         return new GasLiftResult(result.gas_lift_response_message, result.success,
            result.messages, result.output_file_content, result.summary_file_content);
      }

      /// <summary>
      /// Same flow for a DIP request; the DIPResult receives the engine's success flag unchanged.
      /// </summary>
      async Task<IDIPResults> IGasLiftService.Calculate(DIPRequestMessage requestMessage)
      {
         var simulationRequest = new SimulationRequestMessage
         {
            type = SimulationType.DIP,
            options = new List<string>(),
            dip_request_message = requestMessage
         };

         var result = await _simulationService.Calculate(simulationRequest).ConfigureAwait(false);

         return new DIPResult(result.dip_response_message, result.success,
            result.messages, result.output_file_content, result.summary_file_content);
      }

      /// <summary>
      /// Same flow for a gas lift response request, read back from glr_response_message.
      /// </summary>
      async Task<IGasLiftResponseResult> IGasLiftService.Calculate(GLRRequestMessage requestMessage)
      {
         var simulationRequest = new SimulationRequestMessage
         {
            type = SimulationType.GasLiftResponse,
            options = new List<string>(),
            glr_request_message = requestMessage
         };

         var result = await _simulationService.Calculate(simulationRequest).ConfigureAwait(false);

         return new GasLiftResponseResult(result.glr_response_message, result.success,
            result.messages, result.output_file_content, result.summary_file_content);
      }

      /// <summary>
      /// Not async: the actor's termination task is returned directly, so awaiting this waits for
      /// the actor itself.
      /// </summary>
      Task IGasLiftService.Terminate()
      {
         return _simulationService.Terminate();
      }
   }
}
