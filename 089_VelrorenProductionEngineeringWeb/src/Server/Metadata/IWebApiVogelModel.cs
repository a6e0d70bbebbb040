/*
 * Lists the three property descriptors of a Vogel model: the absolute open flow potential, the
 * Vogel coefficient and a FluidLink member, each read through IWebApiProperty.
 */
namespace Velroren.Production.Engineering.WebApiClient.Server.Metadata
{
    using Velroren.Production.Engineering.WebApiClient.DataModels.Public.TypeSystem;

    public interface IWebApiVogelModel : IWebApiType
    {
        #region Public Properties

        IWebApiProperty AbsoluteOpenFlowPotential { get; }
        IWebApiProperty VogelCoefficient { get; }
        IWebApiProperty FluidLink { get; }

        #endregion Public Properties
    }
}
