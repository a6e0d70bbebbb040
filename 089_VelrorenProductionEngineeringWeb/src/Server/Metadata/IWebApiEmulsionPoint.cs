/*
 * Describes an emulsion point through three IWebApiProperty members: one typed as a list of
 * emulsion entries and two typed as double.
 */
namespace Velroren.Production.Engineering.WebApiClient.Server.Metadata
{
    using Velroren.Production.Engineering.WebApiClient.DataModels.Public.TypeSystem;

    /// <summary>
    /// EmulsionCollection is the only member typed as a collection, using
    /// IWebApiList&lt;IWebApiEmulsion&gt; in its attribute.
    /// </summary>
    public interface IWebApiEmulsionPoint : IWebApiType
    {
        // SUMMARY:
        //     EmulsionCollection
        [WebApiPropertyMetadata("EmulsionCollection", typeof(IWebApiList<IWebApiEmulsion>))]
        IWebApiProperty EmulsionCollection { get; }

        // SUMMARY:
        //     Watercut
        [WebApiPropertyMetadata("Watercut", typeof(double))]
        IWebApiProperty Watercut { get; }

        // SUMMARY:
        //     ViscosityRatio
        [WebApiPropertyMetadata("ViscosityRatio", typeof(double))]
        IWebApiProperty ViscosityRatio { get; }
    }
}
