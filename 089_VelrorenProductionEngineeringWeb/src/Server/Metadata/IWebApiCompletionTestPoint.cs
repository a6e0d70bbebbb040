using System;
using Velroren.Production.Engineering.WebApiClient.DataModels.Public.TypeSystem;

namespace Velroren.Production.Engineering.WebApiClient.Server.Metadata
{
    /// <summary>
    /// Metadata for the WebApiCompletionTestPoint Web API Type
    /// </summary>
    public interface IWebApiCompletionTestPoint : IWebApiType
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
        /// Gets the GasFlowRate property.
        /// </summary>
        IWebApiProperty GasFlowRate { get; }

        /// <summary>
        /// Gets the StaticReservoirPressure property.
        /// </summary>
        IWebApiProperty StaticReservoirPressure { get; }

        /// <summary>
        /// Gets the BottomHoleFlowingPressure property.
        /// </summary>
        IWebApiProperty BottomHoleFlowingPressure { get; }

    }
}
