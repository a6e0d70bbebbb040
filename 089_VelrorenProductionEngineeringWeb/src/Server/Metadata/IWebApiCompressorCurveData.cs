using System;
using Velroren.Production.Engineering.WebApiClient.DataModels.Public.TypeSystem;

namespace Velroren.Production.Engineering.WebApiClient.Server.Metadata
{
    /// <summary>
    /// Metadata for the WebApiCompressorCurveData Web API Type
    /// </summary>
    public interface IWebApiCompressorCurveData : IWebApiType
    {
        /// <summary>
        /// Gets the CompressorCatalogData property.
        /// </summary>
        IWebApiProperty CompressorCatalogData { get; }

        /// <summary>
        /// Gets the Flowrate property.
        /// </summary>
        IWebApiProperty Flowrate { get; }

        /// <summary>
        /// Gets the Head property.
        /// </summary>
        IWebApiProperty Head { get; }

        /// <summary>
        /// Gets the Efficiency property.
        /// </summary>
        IWebApiProperty Efficiency { get; }

        /// <summary>
        /// Gets the Power property.
        /// </summary>
        IWebApiProperty Power { get; }

    }
}
