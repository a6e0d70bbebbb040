/*
 * Declares a settable UseSurfaceBoundaryConditions; INetworkOperation exposes the same name
 * read-only, so one public get-set property satisfies both.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain
{
    using Velroren.Production.Engineering.Model.Infrastructure.Data;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Cdm;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
    
    public interface INetworkSimOperation
    {
        #region Fields
        bool UseSurfaceBoundaryConditions { get; set; }
        #endregion
    }
}
