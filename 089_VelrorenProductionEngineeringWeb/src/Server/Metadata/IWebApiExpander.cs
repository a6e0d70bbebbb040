namespace Velroren.Production.Engineering.WebApiClient.Server.Metadata
{
    using Velroren.Production.Engineering.WebApiClient.DataModels.Public.TypeSystem;

    /// <summary>
    /// Expander algorithm
    /// </summary>
    public interface IWebApiExpander : IWebApiType
    {
        // SUMMARY:
        //     Route
        [WebApiPropertyMetadata("Route", typeof(string), false, false, ForeignType.Child, "Configuration")]
        IWebApiProperty Route { get; }

         // SUMMARY:
        //     Name
        [WebApiPropertyMetadata("Name", typeof(string))]
        IWebApiProperty Name { get; }

        // SUMMARY:
        //     IsActive
        [WebApiPropertyMetadata("IsActive", typeof(bool), false)]
        IWebApiProperty IsActive { get; }

        // SUMMARY:
        //     WellString
        [WebApiPropertyMetadata("WellString", typeof(IWebApiWellString), false, false, ForeignType.Child, "WellString")]
        IWebApiProperty WellString { get; }

        // SUMMARY:
        //     Location
        [WebApiPropertyMetadata("Location", typeof(IWebApiLocation), false, true, ForeignType.Relationship, "Location")]
        IWebApiProperty Location { get; }

        // SUMMARY:
        //     Network
        [WebApiPropertyMetadata("Network", typeof(IWebApiNetwork), false, false, ForeignType.Child, "Network")]
        IWebApiProperty Network { get; }

        /// <summary>
        /// Function of ie, power, pump performance, frequency, and flowrate.
        /// </summary>
        [WebApiPropertyMetadata("Efficiency", typeof(double))]
        IWebApiProperty Efficiency { get; }

        /// <summary>
        /// Power required by the expander
        /// </summary>
        [WebApiPropertyMetadata("Power", typeof(double))]
        IWebApiProperty Power { get; }

        /// <summary>
        /// inlet gas pressure.
        /// </summary>
        [WebApiPropertyMetadata("Pressure", typeof(double))]
        IWebApiProperty Pressure { get; }

        /// <summary>
        /// pressure differential
        /// </summary>
        [WebApiPropertyMetadata("PressureDifferential", typeof(double))]
        IWebApiProperty PressureDifferential { get; }

        /// <summary>
        /// pressure ratio
        /// </summary>
        [WebApiPropertyMetadata("PressureRatio", typeof(double))]
        IWebApiProperty PressureRatio { get; }

        /// <summary>
        /// the model will predict the performance based on cubic equations.  If custom model is selected, then the user will have full control of the pressure ratio, power coefficients and efficiency coefficients.
        /// </summary>
        [WebApiPropertyMetadata("UseCurves", typeof(bool))]
        IWebApiProperty UseCurves { get; }

        /// <summary>
        /// CatalogData
        /// </summary>
        [WebApiPropertyMetadata("CatalogData", typeof(IWebApiExpanderCatalogData), false, false, ForeignType.Child, "CatalogData")]
        IWebApiProperty CatalogData { get; }
    }
}
