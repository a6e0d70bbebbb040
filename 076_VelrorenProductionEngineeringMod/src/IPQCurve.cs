/*
 * Declares a curve of PQData points with a single FlowRateType; each PQData links back through its
 * PQCurve association.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain
{
    using Velroren.Production.Engineering.Model.Infrastructure.Data;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Cdm;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
    
    public interface IPQCurve
    {
        #region Fields
        [ModelProperty()]
        FlowRateType FlowRateType { get; set; }
        
        [ModelChild()]
		IDomainObjectCollection<PQData> PQList { get; }
        #endregion
    }
}
