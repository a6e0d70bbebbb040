/*
 * Declares the property set of a catalog-data type as metadata only. Each of the seven members
 * returns an IWebApiProperty, and its attribute pairs that member with a name string equal to the
 * member name and a CLR type: int, bool, string or double.
 */
namespace Velroren.Production.Engineering.WebApiClient.Server.Metadata
{
    using Velroren.Production.Engineering.WebApiClient.DataModels.Public.TypeSystem;

    /// <summary>
    /// The ESP and ESP design-operation interfaces refer to this type through typeof in their
    /// CatalogData and PumpCatalogData attributes.
    /// </summary>
    public interface IWebApiESPCatalogData : IWebApiType
    {
        //
        // SUMMARY:
        //     BaseStages
        [WebApiPropertyMetadata("BaseStages", typeof(int))]
        IWebApiProperty BaseStages { get; }

        //
        // SUMMARY:
        //     UseCoefficients
        [WebApiPropertyMetadata("UseCoefficients", typeof(bool))]
        IWebApiProperty UseCoefficients { get; }

        //
        // SUMMARY:
        //     Manufacturer
        [WebApiPropertyMetadata("Manufacturer", typeof(string))]
        IWebApiProperty Manufacturer { get; }

        //
        // SUMMARY:
        //     Model
        [WebApiPropertyMetadata("Model", typeof(string))]
        IWebApiProperty Model { get; }

        //
        // SUMMARY:
        //     BaseSpeed
        [WebApiPropertyMetadata("BaseSpeed", typeof(double))]
        IWebApiProperty BaseSpeed { get; }

        //
        // SUMMARY:
        //     OperatingSpeed
        [WebApiPropertyMetadata("OperatingSpeed", typeof(double))]
        IWebApiProperty OperatingSpeed { get; }

        //
        // SUMMARY:
        //     ShowPower
        [WebApiPropertyMetadata("ShowPower", typeof(bool))]
        IWebApiProperty ShowPower { get; }
    }
}
