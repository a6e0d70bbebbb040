/*
 * Exposes the catalog fields of a valve (manufacturer, type, model, nominal diameter and position)
 * as IWebApiProperty descriptors. IWebApiValveCoefficient has a member named ValveCatalogData that
 * matches this interface's name.
 */
namespace Velroren.Production.Engineering.WebApiClient.Server.Metadata
{
    using Velroren.Production.Engineering.WebApiClient.DataModels.Public.TypeSystem;

    public interface IWebApiValveCatalogData : IWebApiType
    {
        #region Public Properties

        IWebApiProperty Manufacturer { get; }
        IWebApiProperty Type { get; }
        IWebApiProperty Model { get; }
        IWebApiProperty NominalDiameter { get; }
        IWebApiProperty Position { get; }

        #endregion Public Properties
    }
}
