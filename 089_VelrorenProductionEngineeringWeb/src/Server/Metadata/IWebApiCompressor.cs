using System;
using Velroren.Production.Engineering.WebApiClient.DataModels.Public.TypeSystem;

namespace Velroren.Production.Engineering.WebApiClient.Server.Metadata
{
    /// <summary>
    /// Metadata for the WebApiCompressor Web API Type
    /// </summary>
    public interface IWebApiCompressor : IWebApiType
    {
        /// <summary>
        /// Gets the Route property.
        /// </summary>
        IWebApiProperty Route { get; }

        /// <summary>
        /// Gets the HonourStonewallLimit property.
        /// </summary>
        IWebApiProperty HonourStonewallLimit { get; }

        /// <summary>
        /// Gets the IsReciprocating property.
        /// </summary>
        IWebApiProperty IsReciprocating { get; }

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

        /// <summary>
        /// Gets the Efficiency property.
        /// </summary>
        IWebApiProperty Efficiency { get; }

        /// <summary>
        /// Gets the Power property.
        /// </summary>
        IWebApiProperty Power { get; }

        /// <summary>
        /// Gets the Pressure property.
        /// </summary>
        IWebApiProperty Pressure { get; }

        /// <summary>
        /// Gets the PressureDifferential property.
        /// </summary>
        IWebApiProperty PressureDifferential { get; }

        /// <summary>
        /// Gets the PressureRatio property.
        /// </summary>
        IWebApiProperty PressureRatio { get; }

        /// <summary>
        /// Gets the UseCurves property.
        /// </summary>
        IWebApiProperty UseCurves { get; }

        /// <summary>
        /// Gets the CatalogData property.
        /// </summary>
        IWebApiProperty CatalogData { get; }

    }
}
