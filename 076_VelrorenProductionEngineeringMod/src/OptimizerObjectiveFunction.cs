using System.ComponentModel;
using System.Runtime.Serialization;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
    /// <summary>
    /// Optimization Objective Function
    /// </summary>
    [DataContract(Name = "OptimizerObjectiveFunction")]
    public enum OptimizerObjectiveFunction
    {
        /// <summary>
        /// 
        /// </summary>
        [EnumMember]
        [Description("MaxOilRate")]
        MaxOilRate = 0,
        /// <summary>
        /// 
        /// </summary>
        [EnumMember]
        [Description("MaxLiquidRate")]
        MaxLiquidRate = 1,
        /// <summary>
        /// 
        /// </summary>
        [EnumMember]
        [Description("MaxProducedGasRate")]
        MaxProducedGasRate = 2,
        /// <summary>
        /// 
        /// </summary>
        [EnumMember]
        [Description("MaxTotalGasRate")]
        MaxTotalGasRate = 3,
        /// <summary>
        /// 
        /// </summary>
        [EnumMember]
        [Description("MinOilRate")]
        MinOilRate = 4,
        /// <summary>
        /// 
        /// </summary>
        [EnumMember]
        [Description("MinLiquidRate")]
        MinLiquidRate = 5,
        /// <summary>
        /// 
        /// </summary>
        [EnumMember]
        [Description("MinProducedGasRate")]
        MinProducedGasRate = 6,
        /// <summary>
        /// 
        /// </summary>
        [EnumMember]
        [Description("MinTotalGasRate")]
        MinTotalGasRate = 7,
        /// <summary>
        /// 
        /// </summary>
        [EnumMember]
        [Description("MinPower")]
        MinPower = 8,
        NetworkPowerConsumption,
        Export,
        ExportNodeGasFlow,
        ExportNodeLiquidFlow,
        ExportNodeOilFlow,
        ExportNodeProducedGasFlow,
        GasLikelihoodFactor,
        GasLikelihoodRatio,
        Revenue,
        TotalProduction,
        TotalOil = MaxOilRate,
        TotalLiquid = MaxLiquidRate,
        TotalProducedGas = MaxProducedGasRate,
        TotalGas = MaxTotalGasRate,
        Power = MinPower,
        CasingHeadGasSplit = 19,
        CasingHeadSplit = 20,
        GLR = 21,
        GOR = 22,
        GasLift = 23,
        ISPF = 24,
        ProducingCasingHead = 25,
    }
}
