using System.Linq;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;
using Velroren.Production.Engineering.Model.StandardDomain;

namespace Velroren.Production.Engineering.Results
{
    /// <summary>What a task execution's stored results hold, which decides the result tabs shown for it.</summary>
    public static class MapDisplayContext
    {
        /// <summary>True when the results hold the plot data that spot reports and pump curves are drawn from.</summary>
        public static bool MustShowAuxiliaryResults(TaskExecution taskExecution)
        {
            var resultService = ServiceDirectory.GetService<IResultService>();
            return taskExecution != null && resultService != null
                   && resultService.GetResults(taskExecution).Any(result => resultService.GetDataItems(result).OfType<BinaryDataItem>().Any());
        }

        /// <summary>True when the results hold gas-lift diagnostics.</summary>
        public static bool HasDiagnosticPlots(TaskExecution taskExecution)
        {
            var resultService = ServiceDirectory.GetService<IResultService>();
            return taskExecution != null && resultService != null
                   && resultService.GetResults(taskExecution).Any(result => result.ResultType != null && result.ResultType.Contains("Diagnostic"));
        }

        /// <summary>True when an ESP is among the equipment the task's results are about.</summary>
        public static bool HasEsp(TaskExecution taskExecution)
        {
            var resultService = ServiceDirectory.GetService<IResultService>();
            return taskExecution != null && resultService != null
                   && resultService.GetResults(taskExecution).Any(result => result.InvolvedEntities != null && result.InvolvedEntities.Any(entity => entity.EntityType == nameof(ESP)));
        }
    }
}
