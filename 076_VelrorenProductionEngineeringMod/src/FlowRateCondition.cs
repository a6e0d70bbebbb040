using System.Runtime.Serialization;
using System.ComponentModel;

namespace Velroren.Production.Engineering.Model.StandardDomain
{

    /// <summary>
    /// A flow rate can either be measured at "StockTank" or "Flowing" conditions.
    /// It is common to have oil unit rates measured at stock tank conditions and water
    /// and gas rates measured at flowing conditions. 
    /// </summary>
    [DataContract(Name = "FlowRateCondition")]
    public enum FlowRateCondition
    {
        /// <summary>
        /// StockTank is 0, so an unset condition means stock tank rates.
        /// </summary>
        [EnumMember(Value = "StockTank"), Description("Stock Tank")]
        StockTank,
        /// <summary>
        /// Flowing rates are taken at the actual pressure and temperature in the line.
        /// </summary>
        [EnumMember(Value = "Flowing"), Description("Flowing")]
        Flowing
    }
}
