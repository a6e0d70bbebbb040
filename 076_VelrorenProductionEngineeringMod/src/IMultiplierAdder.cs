/*
 * Declares settings that scale or offset a flow: Scaler and Adder values, a UseAsMultiplier
 * switch, an AdderRateType for the rate kind, and separate added gas, liquid and mass values.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain
{
    using Velroren.Production.Engineering.Model.Infrastructure.Data;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Cdm;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
    
    public interface IMultiplierAdder
    {
        #region Fields
        [ModelProperty()]
        double AddedGas { get; set; }
        
        [ModelProperty()]
        double AddedLiquid { get; set; }
        
        [ModelProperty()]
        double AddedMass { get; set; }
        
        [ModelProperty()]
        double Adder { get; set; }
        
        [ModelProperty()]
        FlowRateType AdderRateType { get; set; }
        
        [ModelProperty()]
        double Scaler { get; set; }
        
        /// <summary>
        /// A bool, so only two modes exist; both Scaler and Adder keep their values in either mode.
        /// </summary>
        [ModelProperty()]
        bool UseAsMultiplier { get; set; }
        #endregion
    }
}
