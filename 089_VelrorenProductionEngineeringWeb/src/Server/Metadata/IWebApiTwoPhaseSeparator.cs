/*
 * Describes a two-phase separator as metadata for the web API client. Each getter returns an
 * IWebApiProperty descriptor rather than a raw value. The last five members repeat the common tail
 * of the other equipment interfaces.
 */
namespace Velroren.Production.Engineering.WebApiClient.Server.Metadata
{
    using Velroren.Production.Engineering.WebApiClient.DataModels.Public.TypeSystem;

    public interface IWebApiTwoPhaseSeparator : IWebApiType
    {
        #region Public Properties

        IWebApiProperty Efficiency { get; }
        IWebApiProperty Pressure { get; }
        IWebApiProperty ProductFluid { get; }
        IWebApiProperty SeparatedFluid { get; }
        IWebApiProperty ConnectToSeparatedStream { get; }

        IWebApiProperty Name { get; }

        IWebApiProperty IsActive { get; }

        IWebApiProperty WellString { get; }

        IWebApiProperty Location { get; }

        IWebApiProperty Network { get; }

        #endregion Public Properties
    }
}
