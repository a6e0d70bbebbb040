using System;
using Velroren.Production.Engineering.WebApiClient.DataModels.Public.TypeSystem;

namespace Velroren.Production.Engineering.WebApiClient.Server.Metadata
{
    /// <summary>
    /// Metadata for the WebApiCheckValve Web API Type
    /// </summary>
    public interface IWebApiCheckValve : IWebApiType
    {
        /// <summary>
        /// Gets the CheckValveSetting property.
        /// </summary>
        IWebApiProperty CheckValveSetting { get; }

        /// <summary>
        /// Gets the Name property.
        /// </summary>
        IWebApiProperty Name { get; }

        /// <summary>
        /// Gets the IsActive property.
        /// </summary>
        IWebApiProperty IsActive { get; }

        /// <summary>
        /// Gets the WellString property.
        /// </summary>
        IWebApiProperty WellString { get; }

        /// <summary>
        /// Gets the Location property.
        /// </summary>
        IWebApiProperty Location { get; }

        /// <summary>
        /// Gets the Network property.
        /// </summary>
        IWebApiProperty Network { get; }

    }
}
