/*
 * Declares limits for a nodal analysis: switches for limiting inflow and outflow, a point count
 * for each side, a maximum outflow pressure, and maximum gas, liquid and mass rates with
 * MaxFlowRateType to pick the kind.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain
{
    using Velroren.Production.Engineering.Model.Infrastructure.Data;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Cdm;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
    
    public interface INodalAnalysisLimits
    {
        #region Fields
        /// <summary>
        /// Point counts are doubles, not ints, so a fractional count can be stored.
        /// </summary>
        [ModelProperty()]
        double InflowPoints { get; set; }
        
        [ModelProperty()]
        bool LimitInflow { get; set; }
        
        [ModelProperty()]
        bool LimitOutflow { get; set; }
        
        [ModelProperty()]
        FlowRateType MaxFlowRateType { get; set; }
        
        [ModelProperty()]
        double MaxGasRate { get; set; }
        
        [ModelProperty()]
        double MaxLiquidRate { get; set; }
        
        [ModelProperty()]
        double MaxMassRate { get; set; }
        
        [ModelProperty()]
        double MaxOutflowPressure { get; set; }
        
        [ModelProperty()]
        double OutflowPoints { get; set; }
        #endregion
    }
}
