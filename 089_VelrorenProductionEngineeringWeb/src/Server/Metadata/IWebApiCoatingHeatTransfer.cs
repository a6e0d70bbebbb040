using System;
using Velroren.Production.Engineering.WebApiClient.DataModels.Public.TypeSystem;

namespace Velroren.Production.Engineering.WebApiClient.Server.Metadata
{
    /// <summary>
    /// Metadata for the WebApiCoatingHeatTransfer Web API Type
    /// </summary>
    public interface IWebApiCoatingHeatTransfer : IWebApiType
    {
        /// <summary>
        /// Gets the PipeHeatTransfer property.
        /// </summary>
        IWebApiProperty PipeHeatTransfer { get; }

        /// <summary>
        /// Gets the Description property.
        /// </summary>
        IWebApiProperty Description { get; }

        /// <summary>
        /// Gets the ThermalConductivity property.
        /// </summary>
        IWebApiProperty ThermalConductivity { get; }

        /// <summary>
        /// Gets the Thickness property.
        /// </summary>
        IWebApiProperty Thickness { get; }

    }
}
