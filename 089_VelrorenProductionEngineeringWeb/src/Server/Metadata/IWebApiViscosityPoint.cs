/*
 * Gives property descriptors for one temperature and viscosity pair, together with a BlackOilFluid
 * member. Each getter returns an IWebApiProperty rather than a number.
 */
namespace Velroren.Production.Engineering.WebApiClient.Server.Metadata
{
    using Velroren.Production.Engineering.WebApiClient.DataModels.Public.TypeSystem;

    public interface IWebApiViscosityPoint : IWebApiType
    {
        #region Public Properties

        IWebApiProperty BlackOilFluid { get; }
        IWebApiProperty Temperature { get; }
        IWebApiProperty Viscosity { get; }

        #endregion Public Properties
    }
}
