/*
 * Describes one valve coefficient entry as property descriptors: a position with its opening area
 * and liquid and gas flow coefficients. It also has a ValveCatalogData member, which shares its
 * name with IWebApiValveCatalogData.
 */
namespace Velroren.Production.Engineering.WebApiClient.Server.Metadata
{
    using Velroren.Production.Engineering.WebApiClient.DataModels.Public.TypeSystem;

    public interface IWebApiValveCoefficient : IWebApiType
    {
        #region Public Properties

        IWebApiProperty Position { get; }
        IWebApiProperty OpeningArea { get; }
        IWebApiProperty LiquidFlowCoefficient { get; }
        IWebApiProperty GasFlowCoefficient { get; }
        IWebApiProperty ValveCatalogData { get; }

        #endregion Public Properties
    }
}
