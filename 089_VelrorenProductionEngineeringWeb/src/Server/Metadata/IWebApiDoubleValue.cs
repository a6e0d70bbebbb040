using Velroren.Production.Engineering.WebApiClient.DataModels.Public.TypeSystem;

namespace Velroren.Production.Engineering.WebApiClient.Server.Metadata
{
    /// <summary>
    /// Pairs a Variable handle with a Value handle as an IWebApiType, with both reachable only
    /// through getters.
    /// </summary>
    public interface IWebApiDoubleValue : IWebApiType
    {
        IWebApiProperty Variable { get; }
        IWebApiProperty Value { get; }
    }
}
