/*
 * Chooses which flow rate is given: liquid (0), gas (1) or mass (2), serialized as Liquid, Gas and
 * Mass.
 */
using System.Runtime.Serialization;
using System.ComponentModel;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
    [DataContract(Name = "FlowRateType")]
    public enum FlowRateType
    {
        [EnumMember(Value = "Liquid"), Description("Liquid")]
        LiquidFlowRate,
        [EnumMember(Value = "Gas"), Description("Gas")]
        GasFlowRate,
        [EnumMember(Value = "Mass"), Description("Mass")]
        MassFlowRate,
        /// <summary>
        /// These aliases share numbers with the first three members, so equality tests treat an
        /// alias and its original as the same, and ToString on such a value may return either name.
        /// </summary>
        Liquid = LiquidFlowRate,
        StockTankLiquidRate = LiquidFlowRate,
        StockTankGasRate = GasFlowRate,
        MassRate = MassFlowRate,
    }
}
