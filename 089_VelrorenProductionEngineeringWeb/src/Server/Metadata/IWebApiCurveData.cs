using System;
using Velroren.Production.Engineering.WebApiClient.DataModels.Public.TypeSystem;

namespace Velroren.Production.Engineering.WebApiClient.Server.Metadata
{
    /// <summary>
    /// Metadata for the WebApiCurveData Web API Type
    /// </summary>
    public interface IWebApiCurveData : IWebApiType
    {
        /// <summary>
        /// Gets the GenericPumpCatalogData property.
        /// </summary>
        IWebApiProperty GenericPumpCatalogData { get; }

        /// <summary>
        /// Gets the ESPCatalogData property.
        /// </summary>
        IWebApiProperty ESPCatalogData { get; }

        /// <summary>
        /// Gets the PCPCatalogData property.
        /// </summary>
        IWebApiProperty PCPCatalogData { get; }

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

        /// <summary>
        /// Gets the Torque property.
        /// </summary>
        IWebApiProperty Torque { get; }

    }
}
