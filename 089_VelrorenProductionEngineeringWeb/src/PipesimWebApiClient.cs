using System.Threading.Tasks;
using JetBrains.Annotations;
using Velroren.Production.Common.Diagnostics;
using Velroren.Production.Common.Radix;
using Velroren.Production.Engineering.WebApiClient.DataModels.Public;
using Velroren.Production.Engineering.WebApiClient.System;

namespace Velroren.Production.Engineering.WebApiClient
{
    /// <summary>
    /// API endpoint for creating new instances of the <see cref="IPipesimWebService"/> client
    ///  </summary>
    public class PipesimWebApiClient
    {
        private static readonly object _spinLock = new object();

        /// <summary>
        /// This route creates and initialize a new instance of the <see cref="IPipesimWebService"/>.
        /// </summary>
        /// <param name="hostExecutable">The executable to start the web service host</param>
        /// <param name="modelFilePath">The PIPESIM model to load</param>
        /// <param name="statusRegion">This object will be filled with status small pieces of information about the server.</param>
        /// <returns>The newly created <see cref="IPipesimWebService"/> object. The operation may fail if the server could
        /// not be started or initialized.</returns>
        [NotNull, PublicAPI]
        public static IStrictOption<IPipesimWebService> OpenLocalPipesimModel([NotNull] string hostExecutable, [NotNull] string modelFilePath, [NotNull] IStatus statusRegion)
        {   
            // Callers of the blocking entry point are serialized, so only one local host is being
            // started through this path at a time.
            lock (_spinLock) 
            {
                // Blocks on the task's Result, so a startup fault surfaces wrapped in an
                // AggregateException rather than as the original exception.
                return OpenLocalPipesimModelAsync(hostExecutable, modelFilePath, statusRegion).Result;
            }
        }

        /// <summary>
        /// Asynchronous form of the same route; it takes no lock, so concurrent calls here are not
        /// serialized against the blocking entry point.
        /// </summary>
        [ItemNotNull, NotNull, PublicAPI]
        public static Task<IStrictOption<IPipesimWebService>> OpenLocalPipesimModelAsync([NotNull] string hostExecutable, [NotNull] string modelFilePath, [NotNull] IStatus statusRegion)
        {
            return PipesimWebService.StartAsync(hostExecutable, modelFilePath, statusRegion);
        }
    }
}
