using System;
using Velroren.Production.Engineering.WebApiClient.DataModels.Public.TypeSystem;

namespace Velroren.Production.Engineering.WebApiClient.Server.Metadata
{
    /// <summary>
    /// Metadata for the WebApiCompletionConingPoint Web API Type
    /// </summary>
    public interface IWebApiCompletionConingPoint : IWebApiType
    {
        /// <summary>
        /// Gets the FluidLink property.
        /// </summary>
        IWebApiProperty FluidLink { get; }

        /// <summary>
        /// Gets the LiquidFlowRate property.
        /// </summary>
        IWebApiProperty LiquidFlowRate { get; }

        /// <summary>
        /// Gets the GOR property.
        /// </summary>
        IWebApiProperty GOR { get; }

        /// <summary>
        /// Gets the WaterCut property.
        /// </summary>
        IWebApiProperty WaterCut { get; }

    }
}
