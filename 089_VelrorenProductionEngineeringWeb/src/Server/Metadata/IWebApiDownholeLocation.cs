using Velroren.Production.Engineering.WebApiClient.DataModels.Public.TypeSystem;

namespace Velroren.Production.Engineering.WebApiClient.Server.Metadata
{
    /// <summary>
    /// Adds top and bottom measured-depth handles to IWebApiType. The interface enforces no
    /// ordering between the two depths.
    /// </summary>
    public interface IWebApiDownholeLocation : IWebApiType
    {
        IWebApiProperty TopMeasuredDepth { get; }
        IWebApiProperty BottomMeasuredDepth { get; }
    }
}
