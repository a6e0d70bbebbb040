using Velroren.Production.Common.Diagnostics;
using Velroren.Production.Engineering.Model.Infrastructure;
using System.Runtime.Serialization;
using System.Web;
namespace Velroren.Production.Engineering.Model.StandardDomain.Simulation.Engine
{
    [System.Diagnostics.DebuggerStepThrough]
    [System.CodeDom.Compiler.GeneratedCode("System.Runtime.Serialization", "4.0.0.0")]
    [DataContract(Name = "GenericEquipmentResult", Namespace = "http://schemas.datacontract.org/2004/07/Velroren.Production.Simulation")]
    public class GenericEquipmentResult : EquipmentResult
    {
        private double chokePressureDropField;

        private double dutyField;

        private double efficiencyPercentField;

        private double elevationPressureDropField;

        private double enthalpyDifferenceField;

        private double entropyDifferenceField;

        private string equipmentTypeField;

        private double frictionPressureDropField;

        private double powerField;

        private double pressureDifferenceField;

        private double pressureRatioField;

        private double staticPressureDropField;

        private double temperatureDifferenceField;

        private VariableResults[] extraOutputField;

        [DataMember]
        public VariableResults[] ExtraOutput { get { return this.extraOutputField; } set { this.extraOutputField = value; } }

        [DataMember]
        public double ChokePressureDrop
        {
            get
            {
                return this.chokePressureDropField;
            }
            set
            {
                this.chokePressureDropField = value;
            }
        }
        [DataMember]
        public double Duty
        {
            get
            {
                return this.dutyField;
            }
            set
            {
                this.dutyField = value;
            }
        }
        [DataMember]
        public double EfficiencyPercent
        {
            get
            {
                return this.efficiencyPercentField;
            }
            set
            {
                this.efficiencyPercentField = value;
            }
        }
        [DataMember]
        public double ElevationPressureDrop
        {
            get
            {
                return this.elevationPressureDropField;
            }
            set
            {
                this.elevationPressureDropField = value;
            }
        }
        [DataMember]
        public double EnthalpyDifference
        {
            get
            {
                return this.enthalpyDifferenceField;
            }
            set
            {
                this.enthalpyDifferenceField = value;
            }
        }
        [DataMember]
        public double EntropyDifference
        {
            get
            {
                return this.entropyDifferenceField;
            }
            set
            {
                this.entropyDifferenceField = value;
            }
        }
        [DataMember]
        public string EquipmentType
        {
            get
            {
                return this.equipmentTypeField;
            }
            set
            {
                this.equipmentTypeField = value;
            }
        }
        [DataMember]
        public double FrictionPressureDrop
        {
            get
            {
                return this.frictionPressureDropField;
            }
            set
            {
                this.frictionPressureDropField = value;
            }
        }
        [DataMember]
        public double Power
        {
            get
            {
                return this.powerField;
            }
            set
            {
                this.powerField = value;
            }
        }
        [DataMember]
        public double PressureDifference
        {
            get
            {
                return this.pressureDifferenceField;
            }
            set
            {
                this.pressureDifferenceField = value;
            }
        }
        [DataMember]
        public double PressureRatio
        {
            get
            {
                return this.pressureRatioField;
            }
            set
            {
                this.pressureRatioField = value;
            }
        }
        [DataMember]
        public double StaticPressureDrop
        {
            get
            {
                return this.staticPressureDropField;
            }
            set
            {
                this.staticPressureDropField = value;
            }
        }
        [DataMember]
        public double TemperatureDifference
        {
            get
            {
                return this.temperatureDifferenceField;
            }
            set
            {
                this.temperatureDifferenceField = value;
            }
        }
    }
}
