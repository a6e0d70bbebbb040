/*
 * Describes the metadata of a zone as an IWebApiType with one IWebApiProperty handle per property,
 * reached through IWebApiWellKnownTypes.Zone. It keeps a separate handle for each of three
 * associated fluid kinds, black oil, compositional and MFL, rather than one shared fluid property.
 */
using Velroren.Production.Engineering.WebApiClient.DataModels.Public.TypeSystem;

namespace Velroren.Production.Engineering.WebApiClient.Server.Metadata
{
    public interface IWebApiZone : IWebApiType
    {
        IWebApiProperty DefaultTopDepth { get; }
        IWebApiProperty DefaultBottomDepth { get; }
        IWebApiProperty Temperature { get; }
        IWebApiProperty Pressure { get; }
        IWebApiProperty Material { get; }
        IWebApiProperty Network { get; }
        IWebApiProperty AssociatedBlackOilFluid { get; }
        IWebApiProperty AssociatedCompositionalFluid { get; }
        IWebApiProperty AssociatedMFLFluid { get; }
        IWebApiProperty Name { get; }
        IWebApiProperty IsActive { get; }
    }
}
