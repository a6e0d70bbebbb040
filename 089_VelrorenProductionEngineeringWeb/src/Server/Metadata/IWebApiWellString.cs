/*
 * Describes the metadata of a well string as an IWebApiType with one IWebApiProperty handle per
 * property, reached through IWebApiWellKnownTypes.WellString; for example, WellString.Borehole
 * gives the handle for the string's borehole.
 */
using Velroren.Production.Engineering.WebApiClient.DataModels.Public.TypeSystem;

namespace Velroren.Production.Engineering.WebApiClient.Server.Metadata
{
    public interface IWebApiWellString : IWebApiType
    {
        IWebApiProperty OutletEquipmentId { get; }
        IWebApiProperty Borehole { get; }
        IWebApiProperty TubingSectionsType { get; }
        IWebApiProperty FlowDirectionType { get; }
        IWebApiProperty CheckValveSetting { get; }
        IWebApiProperty StreamOutlet { get; }
        IWebApiProperty Name { get; }
        IWebApiProperty IsActive { get; }
    }
}
