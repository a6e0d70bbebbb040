using System;
using Velroren.Production.Engineering.WebApiClient.DataModels.Public.TypeSystem;

namespace Velroren.Production.Engineering.WebApiClient.Server.Metadata
{
    /// <summary>
    /// Metadata for the WebApiCompressorCatalogData Web API Type
    /// </summary>
    public interface IWebApiCompressorCatalogData : IWebApiType
    {
        /// <summary>
        /// Gets the MaxFlowRate property.
        /// </summary>
        IWebApiProperty MaxFlowRate { get; }

        /// <summary>
        /// Gets the MinFlowRate property.
        /// </summary>
        IWebApiProperty MinFlowRate { get; }

        /// <summary>
        /// Gets the HeadFactor property.
        /// </summary>
        IWebApiProperty HeadFactor { get; }

        /// <summary>
        /// Gets the Manufacturer property.
        /// </summary>
        IWebApiProperty Manufacturer { get; }

        /// <summary>
        /// Gets the Model property.
        /// </summary>
        IWebApiProperty Model { get; }

        /// <summary>
        /// Gets the BaseSpeed property.
        /// </summary>
        IWebApiProperty BaseSpeed { get; }

        /// <summary>
        /// Gets the OperatingSpeed property.
        /// </summary>
        IWebApiProperty OperatingSpeed { get; }

        /// <summary>
        /// Gets the ShowPower property.
        /// </summary>
        IWebApiProperty ShowPower { get; }

    }
}
