using System.CodeDom.Compiler;
using System.Diagnostics;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Velroren.Production.Engineering.Model.StandardDomain.Simulation.Engine
{
    [DebuggerStepThrough]
    [GeneratedCode("System.Runtime.Serialization", "4.0.0.0")]
    [DataContract(Name = "RecipResult", Namespace = "http://schemas.datacontract.org/2004/07/Velroren.Production.Simulation")]
    public class RecipResult : EquipmentResult
    {
        [DataMember]
        public string LimitedBy { get; set; }

        [DataMember]
        public double Power { get; set; }

        [DataMember]
        public double OutletPressure { get; set; }

        [DataMember]
        public double DifferentialPressure { get; set; }

        [DataMember]
        public double DifferentialTemperature { get; set; }

        [DataMember]
        public double Efficiency { get; set; }

        [DataMember]
        public string Route { get; set; }

        [DataMember]
        public string CurveName { get; set; }

        [DataMember]
        public double Speed { get; set; }

        [DataMember]
        public double Flowrate { get; set; }

        [DataMember]
        public double SuctionPressure { get; set; }

        [DataMember]
        public double DischargePressure { get; set; }
    }
}
