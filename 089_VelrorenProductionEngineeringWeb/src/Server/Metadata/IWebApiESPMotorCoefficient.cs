namespace Velroren.Production.Engineering.WebApiClient.Server.Metadata
{
    using Velroren.Production.Engineering.WebApiClient.DataModels.Public.TypeSystem;

    /// <summary>
    /// ESPMotorCoefficient entity type
    /// </summary>
    public interface IWebApiESPMotorCoefficient : IWebApiType
    {
        // SUMMARY:
        //     CoefficientIndex
        [WebApiPropertyMetadata("CoefficientIndex", typeof(int))]
        IWebApiProperty CoefficientIndex { get; }

        // SUMMARY:
        //     AMPValue
        [WebApiPropertyMetadata("AMPValue", typeof(double))]
        IWebApiProperty AMPValue { get; }

        // SUMMARY:
        //     PFValue
        [WebApiPropertyMetadata("PFValue", typeof(double))]
        IWebApiProperty PFValue { get; }

        // SUMMARY:
        //     EFFValue
        [WebApiPropertyMetadata("EFFValue", typeof(double))]
        IWebApiProperty EFFValue { get; }

        // SUMMARY:
        //     ESPMotorCatalogData
        [WebApiPropertyMetadata("ESPMotorCatalogData", typeof(IWebApiESPMotorCatalogData))]
        IWebApiProperty ESPMotorCatalogData { get; }
    }
}
