namespace Velroren.Production.Engineering.Model.StandardDomain.Simulation.Engine
{
#pragma warning disable 1591

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ChokeResult", Namespace="http://schemas.datacontract.org/2004/07/Velroren.Production.Simulation")]
    public class ChokeResult : Velroren.Production.Engineering.Model.StandardDomain.Simulation.Engine.EquipmentResult
    {
        private double BeanSizeField;
        private double BothPhasesFlowCoefficientField;
        private string CorrelationField;
        private string CritCorrelationField;
        private string SubCritCorrelationField;
        private double CriticalPressureRatioField;
        private double DiameterRatioField;
        private double DischargeCoefficientField;
        private double DownstreamDensityField;
        private double DownstreamHeatCapacityRatioField;
        private double DownstreamMachNumberField;
        private double DownstreamPressureField;
        private double DownstreamSonicVelocityField;
        private double DownstreamVelocityField;
        private double DownstreamVelocityRatioCriticalField;
        private int ErrorCodeField;
        private double FlowFactorField;
        private double FlowRateRatioCriticalField;
        private string FlowTypeField;
        private string ConstraintTypeField;
        private double FlowrateDerivativeOfOutletPressureField;
        private double GLRField;
        private double GasExpansionFactorField;
        private double GasExpansionFactorCriticalField;
        private double GasPhaseFlowCoefficientField;
        private double InletPressureDerivativeOfFlowrateField;
        private double InletPressureDerivativeOfOutletPressureField;
        private bool IsCriticalFlowField;
        private bool IsSuperCriticalFlowField;
        private bool IsSuperCriticalFlowrateField;
        private bool IsSuperCriticalPressureField;
        private bool IsSuperSonicDownstreamVelocityField;
        private bool IsSuperSonicUpstreamVelocityField;
        private double LiquidPhaseFlowCoefficientField;
        private double LiquidRateField;
        private double LiquidRateCriticalField;
        private double MassRateField;
        private double MassRateCriticalField;
        private double MaxRatioCriticalField;
        private double OilSGField;
        private double OutletPressureDerivativeOfFlowrateField;
        private double PressureDifferenceField;
        private double PressureDifferenceCriticalField;
        private double PressureRatioField;
        private double PressureRatioCriticalField;
        private double UpstreamDensityField;
        private double UpstreamHeatCapacityRatioField;
        private double UpstreamMachNumberField;
        private double UpstreamPipeIDField;
        private double UpstreamPressureField;
        private double UpstreamSonicVelocityField;
        private double UpstreamVelocityField;
        private double UpstreamVelocityRatioCriticalField;
        private double WaterOilRatioField;
        private double WaterSGField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double BeanSize
        {
            get
            {
                return this.BeanSizeField;
            }
            set
            {
                this.BeanSizeField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double BothPhasesFlowCoefficient
        {
            get
            {
                return this.BothPhasesFlowCoefficientField;
            }
            set
            {
                this.BothPhasesFlowCoefficientField = value;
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
        public string CritCorrelation
        {
            get
            {
                return this.CritCorrelationField;
            }
            set
            {
                this.CritCorrelationField = value;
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
        public double CriticalPressureRatio
        {
            get
            {
                return this.CriticalPressureRatioField;
            }
            set
            {
                this.CriticalPressureRatioField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double DiameterRatio
        {
            get
            {
                return this.DiameterRatioField;
            }
            set
            {
                this.DiameterRatioField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double DischargeCoefficient
        {
            get
            {
                return this.DischargeCoefficientField;
            }
            set
            {
                this.DischargeCoefficientField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double DownstreamDensity
        {
            get
            {
                return this.DownstreamDensityField;
            }
            set
            {
                this.DownstreamDensityField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double DownstreamHeatCapacityRatio
        {
            get
            {
                return this.DownstreamHeatCapacityRatioField;
            }
            set
            {
                this.DownstreamHeatCapacityRatioField = value;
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
        public double DownstreamPressure
        {
            get
            {
                return this.DownstreamPressureField;
            }
            set
            {
                this.DownstreamPressureField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double DownstreamSonicVelocity
        {
            get
            {
                return this.DownstreamSonicVelocityField;
            }
            set
            {
                this.DownstreamSonicVelocityField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double DownstreamVelocity
        {
            get
            {
                return this.DownstreamVelocityField;
            }
            set
            {
                this.DownstreamVelocityField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double DownstreamVelocityRatioCritical
        {
            get
            {
                return this.DownstreamVelocityRatioCriticalField;
            }
            set
            {
                this.DownstreamVelocityRatioCriticalField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int ErrorCode
        {
            get
            {
                return this.ErrorCodeField;
            }
            set
            {
                this.ErrorCodeField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double FlowFactor
        {
            get
            {
                return this.FlowFactorField;
            }
            set
            {
                this.FlowFactorField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double FlowRateRatioCritical
        {
            get
            {
                return this.FlowRateRatioCriticalField;
            }
            set
            {
                this.FlowRateRatioCriticalField = value;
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
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double FlowrateDerivativeOfOutletPressure
        {
            get
            {
                return this.FlowrateDerivativeOfOutletPressureField;
            }
            set
            {
                this.FlowrateDerivativeOfOutletPressureField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double GLR
        {
            get
            {
                return this.GLRField;
            }
            set
            {
                this.GLRField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double GasExpansionFactor
        {
            get
            {
                return this.GasExpansionFactorField;
            }
            set
            {
                this.GasExpansionFactorField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double GasExpansionFactorCritical
        {
            get
            {
                return this.GasExpansionFactorCriticalField;
            }
            set
            {
                this.GasExpansionFactorCriticalField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double GasPhaseFlowCoefficient
        {
            get
            {
                return this.GasPhaseFlowCoefficientField;
            }
            set
            {
                this.GasPhaseFlowCoefficientField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double InletPressureDerivativeOfFlowrate
        {
            get
            {
                return this.InletPressureDerivativeOfFlowrateField;
            }
            set
            {
                this.InletPressureDerivativeOfFlowrateField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double InletPressureDerivativeOfOutletPressure
        {
            get
            {
                return this.InletPressureDerivativeOfOutletPressureField;
            }
            set
            {
                this.InletPressureDerivativeOfOutletPressureField = value;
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
        public bool IsSuperCriticalFlowrate
        {
            get
            {
                return this.IsSuperCriticalFlowrateField;
            }
            set
            {
                this.IsSuperCriticalFlowrateField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsSuperCriticalPressure
        {
            get
            {
                return this.IsSuperCriticalPressureField;
            }
            set
            {
                this.IsSuperCriticalPressureField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsSuperSonicDownstreamVelocity
        {
            get
            {
                return this.IsSuperSonicDownstreamVelocityField;
            }
            set
            {
                this.IsSuperSonicDownstreamVelocityField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsSuperSonicUpstreamVelocity
        {
            get
            {
                return this.IsSuperSonicUpstreamVelocityField;
            }
            set
            {
                this.IsSuperSonicUpstreamVelocityField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double LiquidPhaseFlowCoefficient
        {
            get
            {
                return this.LiquidPhaseFlowCoefficientField;
            }
            set
            {
                this.LiquidPhaseFlowCoefficientField = value;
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
        public double MassRate
        {
            get
            {
                return this.MassRateField;
            }
            set
            {
                this.MassRateField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double MassRateCritical
        {
            get
            {
                return this.MassRateCriticalField;
            }
            set
            {
                this.MassRateCriticalField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double MaxRatioCritical
        {
            get
            {
                return this.MaxRatioCriticalField;
            }
            set
            {
                this.MaxRatioCriticalField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double OilSG
        {
            get
            {
                return this.OilSGField;
            }
            set
            {
                this.OilSGField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double OutletPressureDerivativeOfFlowrate
        {
            get
            {
                return this.OutletPressureDerivativeOfFlowrateField;
            }
            set
            {
                this.OutletPressureDerivativeOfFlowrateField = value;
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
        public double PressureDifferenceCritical
        {
            get
            {
                return this.PressureDifferenceCriticalField;
            }
            set
            {
                this.PressureDifferenceCriticalField = value;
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
        public double PressureRatioCritical
        {
            get
            {
                return this.PressureRatioCriticalField;
            }
            set
            {
                this.PressureRatioCriticalField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double UpstreamDensity
        {
            get
            {
                return this.UpstreamDensityField;
            }
            set
            {
                this.UpstreamDensityField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double UpstreamHeatCapacityRatio
        {
            get
            {
                return this.UpstreamHeatCapacityRatioField;
            }
            set
            {
                this.UpstreamHeatCapacityRatioField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double UpstreamMachNumber
        {
            get
            {
                return this.UpstreamMachNumberField;
            }
            set
            {
                this.UpstreamMachNumberField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double UpstreamPipeID
        {
            get
            {
                return this.UpstreamPipeIDField;
            }
            set
            {
                this.UpstreamPipeIDField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double UpstreamPressure
        {
            get
            {
                return this.UpstreamPressureField;
            }
            set
            {
                this.UpstreamPressureField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double UpstreamSonicVelocity
        {
            get
            {
                return this.UpstreamSonicVelocityField;
            }
            set
            {
                this.UpstreamSonicVelocityField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double UpstreamVelocity
        {
            get
            {
                return this.UpstreamVelocityField;
            }
            set
            {
                this.UpstreamVelocityField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double UpstreamVelocityRatioCritical
        {
            get
            {
                return this.UpstreamVelocityRatioCriticalField;
            }
            set
            {
                this.UpstreamVelocityRatioCriticalField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double WaterOilRatio
        {
            get
            {
                return this.WaterOilRatioField;
            }
            set
            {
                this.WaterOilRatioField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double WaterSG
        {
            get
            {
                return this.WaterSGField;
            }
            set
            {
                this.WaterSGField = value;
            }
        }
    }

#pragma warning restore 1591
}
