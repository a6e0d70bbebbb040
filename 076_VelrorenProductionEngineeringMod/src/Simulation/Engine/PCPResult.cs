using Velroren.Production.Common.Diagnostics;
using Velroren.Production.Engineering.Model.Infrastructure;
using System.Runtime.Serialization;
using System.Web;
namespace Velroren.Production.Engineering.Model.StandardDomain.Simulation.Engine
{
    [System.Diagnostics.DebuggerStepThrough]
    [System.CodeDom.Compiler.GeneratedCode("System.Runtime.Serialization", "4.0.0.0")]
    [DataContract(Name = "PCPResult", Namespace = "http://schemas.datacontract.org/2004/07/Velroren.Production.Simulation")]
    public class PCPResult : EquipmentResult
    {
        private double headField;

        private bool isRateTooBigField;

        private double powerField;

        private double pressureDifferenceField;

        private double torqueField;

        private double totalEfficiencyField;

        private double workingSpeedField;
        [DataMember]
        public double Head
        {
            get
            {
                return this.headField;
            }
            set
            {
                this.headField = value;
            }
        }
        [DataMember]
        public bool IsRateTooBig
        {
            get
            {
                return this.isRateTooBigField;
            }
            set
            {
                this.isRateTooBigField = value;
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
        public double Torque
        {
            get
            {
                return this.torqueField;
            }
            set
            {
                this.torqueField = value;
            }
        }
        [DataMember]
        public double TotalEfficiency
        {
            get
            {
                return this.totalEfficiencyField;
            }
            set
            {
                this.totalEfficiencyField = value;
            }
        }
        [DataMember]
        public double WorkingSpeed
        {
            get
            {
                return this.workingSpeedField;
            }
            set
            {
                this.workingSpeedField = value;
            }
        }
    }
}
