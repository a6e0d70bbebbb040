/*
 * Wraps the engine's PT profile response. It always stores the success flag, the engine messages
 * and the output and summary file text. On success it adds the profile value and one
 * EquipmentStreamResult per equipment entry.
 */
using System.Collections.Generic;
using System.Linq;
using Velroren.Production.EngineService;
using Velroren.Production.EngineService.Simulation;

namespace Velroren.Production.Engineering.EngineService.Client.Managed.Process_management.Simulation.PTProfile
{
   internal class PTProfileResult : ResultBase, IPTProfileResults
   {

      public double Value { get; private set; }
      public IList<EquipmentStreamResult> EquipmentStreamResults { get; private set; }

      public bool Success { get; private set; }

      public string OutputFileContent { get; private set; }

      public string SummaryFileContent { get; private set; }

      public PTProfileResult(PTProfileResponseMessage responseMessage, bool success, Messages messages,
         string outputFileContent, string summaryFileContent)
      {
         AddEngineMessages(messages);
         Success = success;
         EquipmentStreamResults = new List<EquipmentStreamResult>();
         // NaN marks that no value was computed; it stays NaN when the engine reports failure.
         Value = double.NaN;
         OutputFileContent = outputFileContent;
         SummaryFileContent = summaryFileContent;

         // On failure the response message is not read, so it may be null, and
         // EquipmentStreamResults stays the empty list.
         if (!Success)
         {
            return;
         }
         
         Value = responseMessage.value;

         SetStreamResults(responseMessage.stream_results);
      }

      private void SetStreamResults(IEnumerable<StreamResultsAtEquipmentResponse> streamResults)
      {
         EquipmentStreamResults = streamResults.Select(x => new EquipmentStreamResult(x)).ToList();
      }
   }
}
