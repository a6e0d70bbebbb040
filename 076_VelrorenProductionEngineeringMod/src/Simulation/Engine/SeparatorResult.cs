using Velroren.Production.Common.Diagnostics;
using Velroren.Production.Engineering.Model.Infrastructure;
using System.Runtime.Serialization;
using System.Web;

namespace Velroren.Production.Engineering.Model.StandardDomain.Simulation.Engine
{
    [System.Diagnostics.DebuggerStepThrough]
    [System.CodeDom.Compiler.GeneratedCode("System.Runtime.Serialization", "4.0.0.0")]
    [DataContract(Name = "SeparatorResult", Namespace = "http://schemas.datacontract.org/2004/07/Velroren.Production.Simulation")]
    public class SeparatorResult : EquipmentResult
    {
		private int discardFluidHandleField;

		private double discardedLiquidRateField;

		private double discardedGasRateField;

		private double discardedWaterRateField;

		private string discardedStreamField;

		private double elevationDifferenceField;

		private int heepFluidHandleField;

		private double inletPressureField;

		private double inletTemperatureField;

		private double keepStreamDensityField;

		private double massRateRemovedField;

		private double pressureDropField;

		private double temperatureDropField;

        [DataMember]
        public int DiscardFluidHandle
        {
            get
            {
                return this.discardFluidHandleField;
            }
            set
            {
                this.discardFluidHandleField = value;
            }
        }
        [DataMember]
        public double DiscardedLiquidRate
        {
            get
            {
                return this.discardedLiquidRateField;
            }
            set
            {
                this.discardedLiquidRateField = value;
            }
        }
        [DataMember]
        public double DiscardedGasRate
        {
            get
            {
                return this.discardedGasRateField;
            }
            set
            {
                this.discardedGasRateField = value;
            }
        }
        [DataMember]
        public double DiscardedWaterRate
        {
            get
            {
                return this.discardedWaterRateField;
            }
            set
            {
                this.discardedWaterRateField = value;
            }
        }

        [DataMember]
        public string DiscardedStream
        {
            get
            {
                return this.discardedStreamField;
            }
            set
            {
                this.discardedStreamField = value;
            }
        }
        [DataMember]
        public double ElevationDifference
        {
            get
            {
                return this.elevationDifferenceField;
            }
            set
            {
                this.elevationDifferenceField = value;
            }
        }
        [DataMember]
        public int HeepFluidHandle
        {
            get
            {
                return this.heepFluidHandleField;
            }
            set
            {
                this.heepFluidHandleField = value;
            }
        }
        [DataMember]
        public double InletPressure
        {
            get
            {
                return this.inletPressureField;
            }
            set
            {
                this.inletPressureField = value;
            }
        }
        [DataMember]
        public double InletTemperature
        {
            get
            {
                return this.inletTemperatureField;
            }
            set
            {
                this.inletTemperatureField = value;
            }
        }
        [DataMember]
        public double KeepStreamDensity
        {
            get
            {
                return this.keepStreamDensityField;
            }
            set
            {
                this.keepStreamDensityField = value;
            }
        }
        [DataMember]
        public double MassRateRemoved
        {
            get
            {
                return this.massRateRemovedField;
            }
            set
            {
                this.massRateRemovedField = value;
            }
        }
        [DataMember]
        public double PressureDrop
        {
            get
            {
                return this.pressureDropField;
            }
            set
            {
                this.pressureDropField = value;
            }
        }
        [DataMember]
        public double TemperatureDrop
        {
            get
            {
                return this.temperatureDropField;
            }
            set
            {
                this.temperatureDropField = value;
            }
        }
    }
}
