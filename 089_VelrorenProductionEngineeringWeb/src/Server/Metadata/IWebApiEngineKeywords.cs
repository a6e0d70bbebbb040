/*
 * Declares a keyword-holding type whose members are IWebApiProperty getters, each tagged with a
 * name and a type. Keywords is typed as IWebApiList<IWebApiKeyword>, and the other five members
 * repeat the Name, IsActive, WellString, Location and Network attributes that the ESP, expander,
 * valve and flowline interfaces also use.
 */
namespace Velroren.Production.Engineering.WebApiClient.Server.Metadata
{
    using Velroren.Production.Engineering.WebApiClient.DataModels.Public.TypeSystem;

    /// <summary>
    /// IsActive passes a third false argument, and the three link members add two booleans, a
    /// ForeignType and a target name, with the same values the sibling interfaces use.
    /// </summary>
    public interface IWebApiEngineKeywords : IWebApiType
    {
        // SUMMARY:
        //     Keywords
        [WebApiPropertyMetadata("Keywords", typeof(IWebApiList<IWebApiKeyword>))]
        IWebApiProperty Keywords { get; }

        // SUMMARY:
        //     Name
        [WebApiPropertyMetadata("Name", typeof(string))]
        IWebApiProperty Name { get; }

        // SUMMARY:
        //     IsActive
        [WebApiPropertyMetadata("IsActive", typeof(bool), false)]
        IWebApiProperty IsActive { get; }

        // SUMMARY:
        //     WellString
        [WebApiPropertyMetadata("WellString", typeof(IWebApiWellString), false, false, ForeignType.Child, "WellString")]
        IWebApiProperty WellString { get; }

        // SUMMARY:
        //     Location
        [WebApiPropertyMetadata("Location", typeof(IWebApiLocation), false, true, ForeignType.Relationship, "Location")]
        IWebApiProperty Location { get; }

        // SUMMARY:
        //     Network
        [WebApiPropertyMetadata("Network", typeof(IWebApiNetwork), false, false, ForeignType.Child, "Network")]
        IWebApiProperty Network { get; }
    }
}
