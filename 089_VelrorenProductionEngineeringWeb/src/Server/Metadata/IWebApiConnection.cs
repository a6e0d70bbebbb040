using System;
using Velroren.Production.Engineering.WebApiClient.DataModels.Public.TypeSystem;

namespace Velroren.Production.Engineering.WebApiClient.Server.Metadata
{
    /// <summary>
    /// Metadata for the WebApiConnection Web API Type
    /// </summary>
    public interface IWebApiConnection : IWebApiType
    {
        /// <summary>
        /// Gets the Network property.
        /// </summary>
        IWebApiProperty Network { get; }

        /// <summary>
        /// Gets the StartPort property.
        /// </summary>
        IWebApiProperty StartPort { get; }

        /// <summary>
        /// Gets the EndPort property.
        /// </summary>
        IWebApiProperty EndPort { get; }

        /// <summary>
        /// Gets the EndEquipment property.
        /// </summary>
        IWebApiProperty EndEquipment { get; }

        /// <summary>
        /// Gets the StartEquipment property.
        /// </summary>
        IWebApiProperty StartEquipment { get; }

    }
}
