using System;
using Velroren.Production.Engineering.WebApiClient.DataModels.Public.TypeSystem;

namespace Velroren.Production.Engineering.WebApiClient.Server.Metadata
{
    /// <summary>
    /// Metadata for the WebApiCalculationVariable Web API Type
    /// </summary>
    public interface IWebApiCalculationVariable : IWebApiType
    {
        /// <summary>
        /// Gets the Value property.
        /// </summary>
        IWebApiProperty Value { get; }

        /// <summary>
        /// Gets the MinValue property.
        /// </summary>
        IWebApiProperty MinValue { get; }

        /// <summary>
        /// Gets the MaxValue property.
        /// </summary>
        IWebApiProperty MaxValue { get; }

        /// <summary>
        /// Gets the IsDirectProportionality property.
        /// </summary>
        IWebApiProperty IsDirectProportionality { get; }

        /// <summary>
        /// Gets the IsEnabled property.
        /// </summary>
        IWebApiProperty IsEnabled { get; }

        /// <summary>
        /// Gets the DisplayName property.
        /// </summary>
        IWebApiProperty DisplayName { get; }

        /// <summary>
        /// Gets the ValuesType property.
        /// </summary>
        IWebApiProperty ValuesType { get; }

        /// <summary>
        /// Gets the UnitMeasurementName property.
        /// </summary>
        IWebApiProperty UnitMeasurementName { get; }

        /// <summary>
        /// Gets the Values property.
        /// </summary>
        IWebApiProperty Values { get; }

        /// <summary>
        /// Gets the Units property.
        /// </summary>
        IWebApiProperty Units { get; }

        /// <summary>
        /// Gets the BaseObject property.
        /// </summary>
        IWebApiProperty BaseObject { get; }

        /// <summary>
        /// Gets the ValuesRange property.
        /// </summary>
        IWebApiProperty ValuesRange { get; }

        /// <summary>
        /// Gets the PropertyOwner property.
        /// </summary>
        IWebApiProperty PropertyOwner { get; }

        /// <summary>
        /// Gets the PropertyName property.
        /// </summary>
        IWebApiProperty PropertyName { get; }

    }
}
