using Velroren.Production.Engineering.WebApiClient.DataModels.Public.TypeSystem;

namespace Velroren.Production.Engineering.WebApiClient.Server.Metadata
{
    // Server types that the generated proxies name as property types; the client reads them
    // through IWebApiType only.
    public interface IWebApiNetwork : IWebApiType { }
    public interface IWebApiLocation : IWebApiType { }
    public interface IWebApiWell : IWebApiType { }
    public interface IWebApiKeyword : IWebApiType { }
    public interface IWebApiBranchTerminator : IWebApiType { }
    public interface IWebApiInflowFluidSensitivity : IWebApiType { }
    public interface IWebApiInflowSystemSensitivity : IWebApiType { }
    public interface IWebApiGasLiftSensitivity : IWebApiType { }
    public interface IWebApiFlowlineSection : IWebApiType { }
    public interface IWebApiExpanderCatalogData : IWebApiType { }
    public interface IWebApiEmulsion : IWebApiType { }
}
