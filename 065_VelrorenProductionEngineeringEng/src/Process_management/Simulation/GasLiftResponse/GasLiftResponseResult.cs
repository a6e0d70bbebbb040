/*
 * Wraps the engine's gas lift response message. It always keeps the success flag, the engine
 * messages and the output and summary file text. On success only, it converts each engine result
 * into a GasLiftResponseDataPoint exposed through Results.
 */
using System.Collections.Generic;
using System.Linq;
using Velroren.Production.EngineService;
using Velroren.Production.EngineService.Simulation;

namespace Velroren.Production.Engineering.EngineService.Client.Managed.Process_management.Simulation.GasLiftResponse
{
   internal class GasLiftResponseResult : ResultBase, IGasLiftResponseResult
   {

      public bool Success { get; private set; }
      public string OutputFileContent { get; private set; }
      public string SummaryFileContent { get; private set; }

      private readonly IList<GasLiftResponseDataPoint> _results = new List<GasLiftResponseDataPoint>();

      public GasLiftResponseResult(GLRResponseMessage responseMessage, bool success, Messages messages, 
         string outputFileContent, string summaryFileContent)
      {
         Success = success;
         AddEngineMessages(messages);
         OutputFileContent = outputFileContent;
         SummaryFileContent = summaryFileContent;

         // On failure Results is the empty list from the initializer, and the response message is
         // not read, so it may be null.
         if (!success)
         {
            return;
         }

         // One data point per engine result, kept in the engine's order.
         _results = responseMessage.results.Select(result => new GasLiftResponseDataPoint
         {
            CHP=result.casingHeadPressure,
            Qinj = result.Qinj,
            Qliq = result.Qliq,
            DeepestInjectionPoint = result.deepestInjectionPoint,
            Alpha = result.alpha
         }).ToList();
      }

      public IList<GasLiftResponseDataPoint> Results => _results;
   }
}
