namespace Velroren.Production.Engineering.WebApiClient.Server.Metadata
{
    using Velroren.Production.Engineering.WebApiClient.DataModels.Public.TypeSystem;

    /// <summary>
    /// ESPMotorCatalogData entity type
    /// </summary>
    public interface IWebApiESPMotorCatalogData : IWebApiType
    {
        // SUMMARY:
        //     Manufacturer
        [WebApiPropertyMetadata("Manufacturer", typeof(string))]
        IWebApiProperty Manufacturer { get; }

        // SUMMARY:
        //     MotorName
        [WebApiPropertyMetadata("MotorName", typeof(string))]
        IWebApiProperty MotorName { get; }

        // SUMMARY:
        //     NPPower
        [WebApiPropertyMetadata("NPPower", typeof(double))]
        IWebApiProperty NPPower { get; }

        // SUMMARY:
        //     NPVoltage
        [WebApiPropertyMetadata("NPVoltage", typeof(double))]
        IWebApiProperty NPVoltage { get; }

        // SUMMARY:
        //      NPAmperage
        [WebApiPropertyMetadata("NPAmperage", typeof(double))]
        IWebApiProperty NPAmperage { get; }

        // SUMMARY:
        //     FloorEfficiency
        [WebApiPropertyMetadata("FloorEfficiency", typeof(double))]
        IWebApiProperty FloorEfficiency { get; }

        // SUMMARY:
        //     FloorPowerFactor
        [WebApiPropertyMetadata("FloorPowerFactor", typeof(double))]
        IWebApiProperty FloorPowerFactor { get; }
    }
}
