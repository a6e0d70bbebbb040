using Velroren.Production.Common.Diagnostics;
using Velroren.Production.Engineering.Model.Infrastructure;
using System.Runtime.Serialization;

namespace Velroren.Production.Engineering.Model.StandardDomain.Simulation.Engine
{
    [System.Diagnostics.DebuggerStepThrough]
    [System.CodeDom.Compiler.GeneratedCode("System.Runtime.Serialization", "4.0.0.0")]
    [DataContract(Name = "HorizontalCompletionResult", Namespace = "http://schemas.datacontract.org/2004/07/Velroren.Production.Simulation")]
    public class HorizontalCompletionResult : EquipmentResult
    {
        private double staticBHPField;

        private double heelDrawdownField;

        private double toeDrawdownField;

        private double staticBHTField;

        private double flowingBHTField;

        private double stockTankLiquidRateField;

        private double stockTankGasRateField;

        private double massFlowrateField;

        [DataMember]
        public double StaticBHP
        {
            get
            {
                return this.staticBHPField;
            }
            set
            {
                this.staticBHPField = value;
            }
        }
        [DataMember]
        public double HeelDrawdown
        {
            get
            {
                return this.heelDrawdownField;
            }
            set
            {
                this.heelDrawdownField = value;
            }
        }
        [DataMember]
        public double ToeDrawdown
        {
            get
            {
                return this.toeDrawdownField;
            }
            set
            {
                this.toeDrawdownField = value;
            }
        }
        [DataMember]
        public double StaticBHT
        {
            get
            {
                return this.staticBHTField;
            }
            set
            {
                this.staticBHTField = value;
            }
        }
        [DataMember]
        public double FlowingBHT
        {
            get
            {
                return this.flowingBHTField;
            }
            set
            {
                this.flowingBHTField = value;
            }
        }
        [DataMember]
        public double StockTankLiquidRate
        {
            get
            {
                return this.stockTankLiquidRateField;
            }
            set
            {
                this.stockTankLiquidRateField = value;
            }
        }
        [DataMember]
        public double StockTankGasRate
        {
            get
            {
                return this.stockTankGasRateField;
            }
            set
            {
                this.stockTankGasRateField = value;
            }
        }
        [DataMember]
        public double MassFlowrate
        {
            get
            {
                return this.massFlowrateField;
            }
            set
            {
                this.massFlowrateField = value;
            }
        }
    }
}
