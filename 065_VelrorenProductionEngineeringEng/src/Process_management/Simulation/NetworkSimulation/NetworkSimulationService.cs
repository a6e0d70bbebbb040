using System.Collections.Generic;
using System.Threading.Tasks;
using Velroren.Production.EngineService;
using Velroren.Production.EngineService.Simulation;

namespace Velroren.Production.Engineering.EngineService.Client.Managed.Process_management.Simulation.NetworkSimulation
{
   /// <summary>
   /// Wraps network requests in a general simulation request, with the two flags as engine
   /// options, and sends them through the job's simulation actor.
   /// </summary>
   internal class NetworkSimulationService : INetworkSimulationService
   {
      internal const string WithAnalysisResultsOption = "with_analysis_results";
      internal const string UseRestartOption = "use_restart";

      private readonly ISimulationServiceActor _simulationService;

      public NetworkSimulationService(ISimulationServiceActor simulationService)
      {
         _simulationService = simulationService;
      }

      public int NumberOfProcesses => _simulationService.NumberOfProcesses;

      public IEnumerable<MessageItem> EngineMessages => _simulationService.EngineMessages;

      public async Task<INetworkSimulationResults> Calculate(NetworkSimulationRequestMessage requestMessage, bool withAnalysisResults = false, bool useRestart = false)
      {
         var options = new List<string>();
         if (withAnalysisResults) options.Add(WithAnalysisResultsOption);
         if (useRestart) options.Add(UseRestartOption);

         var result = await _simulationService.Calculate(new SimulationRequestMessage
         {
            type = SimulationType.NetworkSimulation,
            options = options,
            network_request_message = requestMessage
         }).ConfigureAwait(false);

         return new NetworkSimulationResult(result.network_response_message, result.success,
            result.messages, result.output_file_content, result.summary_file_content);
      }

      public Task Terminate()
      {
         return _simulationService.Terminate();
      }
   }

   /// <summary>
   /// Result of a network run; Results stays null when the engine reports failure.
   /// </summary>
   internal class NetworkSimulationResult : ResultBase, INetworkSimulationResults
   {
      public bool Success { get; private set; }
      public SimulationResults Results { get; private set; }
      public string OutputFileContent { get; private set; }
      public string SummaryFileContent { get; private set; }

      public NetworkSimulationResult(NetworkSimulationResponseMessage responseMessage, bool success, Messages messages,
         string outputFileContent, string summaryFileContent)
      {
         AddEngineMessages(messages);
         Success = success;
         OutputFileContent = outputFileContent;
         SummaryFileContent = summaryFileContent;
         if (Success)
            Results = responseMessage.results;
      }
   }
}
