/*
 * Declares one point on a PQ curve: a pressure and gas, liquid and mass rates.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain
{
    using Velroren.Production.Engineering.Model.Infrastructure.Data;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Cdm;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
    
    public interface IPQData
    {
        #region Fields
        /// <summary>
        /// All three rates are stored on each point, while the FlowRateType that picks one is held
        /// once on IPQCurve.
        /// </summary>
        [ModelProperty()]
        double GasFlowRate { get; set; }
        
        [ModelProperty()]
        double LiquidFlowRate { get; set; }
        
        [ModelProperty()]
        double MassFlowRate { get; set; }
        
        [ModelAssociation()]
        PQCurve PQCurve { get; set; }
        
        [ModelProperty()]
        double Pressure { get; set; }
        #endregion
    }
}
