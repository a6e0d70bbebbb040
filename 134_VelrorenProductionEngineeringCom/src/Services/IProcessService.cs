using System.Collections.Generic;

namespace Velroren.Production.Engineering.CommonInterfaces
{
    /// <summary>
    /// Starts external programs whose output can be observed.
    /// </summary>
    public interface IProcessService
    {
        IObservableProcess Start(string filename, string arguments, Dictionary<string, string> environmentVariables);
    }
}
