namespace Velroren.Production.Engineering.Model.StandardDomain.Simulation.Engine
{
#pragma warning disable 1591

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="FlowControlVaveResult", Namespace="http://schemas.datacontract.org/2004/07/Velroren.Production.Simulation")]
    public class FlowControlValveResult : Velroren.Production.Engineering.Model.StandardDomain.Simulation.Engine.EquipmentResult
    {
        private double OpeningAreaField;
        private int PositionField;
        private string PositionStringField;
        private double PressureDifferenceField;
        private double PressureRatioField;
        private double DownstreamMachNumberField;
        private bool IsCriticalFlowField;
        private bool IsSuperCriticalFlowField;
        private string FlowTypeField;
        private string SubCritCorrelationField;
        private double LiquidRateField;
        private double LiquidRateCriticalField;
        private string ConstraintTypeField;
        private string CorrelationField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double OpeningArea
        {
            get
            {
                return this.OpeningAreaField;
            }
            set
            {
                this.OpeningAreaField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int Position
        {
            get
            {
                return this.PositionField;
            }
            set
            {
                this.PositionField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string PositionString
        {
            get
            {
                return this.PositionStringField;
            }
            set
            {
                this.PositionStringField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double PressureDifference
        {
            get
            {
                return this.PressureDifferenceField;
            }
            set
            {
                this.PressureDifferenceField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double PressureRatio
        {
            get
            {
                return this.PressureRatioField;
            }
            set
            {
                this.PressureRatioField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double DownstreamMachNumber
        {
            get
            {
                return this.DownstreamMachNumberField;
            }
            set
            {
                this.DownstreamMachNumberField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsCriticalFlow
        {
            get
            {
                return this.IsCriticalFlowField;
            }
            set
            {
                this.IsCriticalFlowField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsSuperCriticalFlow
        {
            get
            {
                return this.IsSuperCriticalFlowField;
            }
            set
            {
                this.IsSuperCriticalFlowField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string FlowType
        {
            get
            {
                return this.FlowTypeField;
            }
            set
            {
                this.FlowTypeField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Correlation
        {
            get
            {
                return this.CorrelationField;
            }
            set
            {
                this.CorrelationField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string SubCritCorrelation
        {
            get
            {
                return this.SubCritCorrelationField;
            }
            set
            {
                this.SubCritCorrelationField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double LiquidRate
        {
            get
            {
                return this.LiquidRateField;
            }
            set
            {
                this.LiquidRateField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double LiquidRateCritical
        {
            get
            {
                return this.LiquidRateCriticalField;
            }
            set
            {
                this.LiquidRateCriticalField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ConstraintType
        {
            get
            {
                return this.ConstraintTypeField;
            }
            set
            {
                this.ConstraintTypeField = value;
            }
        }
    }

#pragma warning restore 1591
}
