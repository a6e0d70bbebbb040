using System.Diagnostics.CodeAnalysis;

namespace Velroren.Production.Engineering.Model.StandardDomain
{

    /// <summary>
    /// Provides a way to retrieve errors from the engine in a subscribable way. 
    /// </summary>
    public delegate void EngineErrorCallback(string location, ref int taskID, ref int severity, string message);
}
