/*
 * Creates an ObservableProcess for each call; the process is already running when returned, and
 * disposing it kills the process.
 */
using Velroren.Production.Engineering.CommonInterfaces;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;

namespace Velroren.Production.Engineering.Model.Cloud.ModelManagement
{
    [ExcludeFromCodeCoverage]
    public class ProcessService : IProcessService
    {
        public IObservableProcess Start(string filename, string arguments, Dictionary<string, string> environmentVariables)
        {
            return new ObservableProcess(filename, arguments, environmentVariables);
        }
    }
}
