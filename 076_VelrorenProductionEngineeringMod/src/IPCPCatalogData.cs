/*
 * Declares PCP catalog data as a get-only child collection of CurveData points; IPCP reaches it
 * through its CatalogData association.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain
{
    using Velroren.Production.Engineering.Model.Infrastructure.Data;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Cdm;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
    
    public interface IPCPCatalogData
    {
        #region Fields
        [ModelChild()]
		IDomainObjectCollection<CurveData> PerformanceCurve { get; }
        #endregion
    }
}
