using System;

namespace Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation
{
    /// <summary>
    /// Use the actor to run the design tasks asynchronously.
    /// </summary>
    public interface IImplESPDesignRunAsyncActor : IDisposable
    {
        /// <summary>
        /// Stops the running design tasks; Dispose releases the actor once the caller is done.
        /// </summary>
        void Cancel();
    }
}
