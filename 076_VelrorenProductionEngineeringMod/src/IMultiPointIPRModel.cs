/*
 * Declares an inflow model whose single member is a get-only child collection of IPRModelDataPoint
 * entries, so points are added to or removed from the existing collection.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain
{
    using Velroren.Production.Engineering.Model.Infrastructure.Data;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Cdm;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
    
    public interface IMultiPointIPRModel
    {
        #region Fields
        [ModelChild()]
		IDomainObjectCollection<IPRModelDataPoint> InflowData { get; }
        #endregion
    }
}
