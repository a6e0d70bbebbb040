/*
 * Exposes the operating results of one multiphase booster or wet gas compressor for display, read
 * once at construction from a result node by fixed item keys. When the node is null, the
 * constructor leaves every property at its default. Otherwise SetProperties starts from the OSS
 * booster pump key and liquid flowrate. It switches to the WGC key, gas flowrate and absolute
 * speed when the report object's Type matches the wet gas compressor parameter bag name. It then
 * reads the items common to both.
 */
using Velroren.Production.Engineering.Common;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.Model.StandardDomain.Auxiliary;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Results;

namespace Velroren.Production.Engineering.Results.AuxiliaryResults
{
    public class MultiphaseBoosterDetailsViewModel : ViewModel, IMultiphaseBoosterDetails
    {
        private readonly ResultNode resultNode;
        private double absoluteSpeed;
        private string title = string.Empty;

        public MultiphaseBoosterDetailsViewModel(ResultNode resultNode, IAuxiliaryReportObject reportObject)
        {
            this.resultNode = resultNode;
            // With no node nothing is read: strings stay null, numbers stay 0, and the cooler
            // duties are 0 rather than NaN.
            if (resultNode == null)
            {
                return;
            }
            SetProperties(reportObject);
        }

        private void SetProperties(IAuxiliaryReportObject reportObject)
        {
            var pumpNameKey = "OSS Booster Pump Name";
            FlowrateMeasurement = "Flowing_Liquid_Flowrate";
            // Cooler duties start as NaN and must be set before the wet gas branch, which may
            // overwrite them; every other case keeps NaN.
            UpstreamCoolerDuty = DownstreamCoolerDuty = double.NaN;

            // Compares against a parameter bag class name, which is what
            // MultiphaseBoosterReportObject.Type returns.
            if (reportObject.Type == typeof(MelteToWetGasCompressorParameterBag).Name)
            {
                pumpNameKey = "WGC Booster Pump Name";
                SetWetgasCompressortProperties(reportObject);
            }

            var pumpName = GetResultItem<string>(pumpNameKey);
            PumpName = TaskExecutionHelper.ChangeFramoPumpName(pumpName);
            Speed = GetResultItem<double>("Speed(fraction)");
            LimitedBy = GetResultItem<string>("LimitedBy");
            PressureRatio = GetResultItem<double>("PressureRatio");
            PressureDifference = GetResultItem<double>("PressureDifference");
            Power = GetResultItem<double>("Power");
            OutletPressure = GetResultItem<double>("OutletPressure");
            TemperatureDifference = GetResultItem<double>("TemperatureDifference");
            GasVolumeFraction = GetResultItem<double>("GasVolumeFraction");
            TotalVolumeRate = GetResultItem<double>("TotalVolumeRate");
        }

        private void SetWetgasCompressortProperties(IAuxiliaryReportObject reportObject)
        {
            IsWetGasCompressor = true;
            FlowrateMeasurement = "Flowing_Gas_Flowrate";
            AbsoluteSpeed = GetResultItem<double>("SpeedRpm");
            var MainBooster = reportObject.Equipment as MultiphaseBooster;
            // Cooler duties are read only when the equipment is a MultiphaseBooster of type
            // WgcBooster; other wet gas cases keep NaN.
            if (MainBooster != null && MainBooster.BoosterType == BoosterType.WgcBooster)
            {
                UpstreamCoolerDuty = GetResultItem<double>("UpstreamCoolerDuty");
                DownstreamCoolerDuty = GetResultItem<double>("DownstreamCoolerDuty");
            }
        }

        /// <summary>
        /// Every property value is read from the result node through this lookup by key.
        /// </summary>
        private T GetResultItem<T>(string key) => resultNode.GetResultItemOrDefault<T>(key);

        public string PumpName { get; private set; }

        public double Speed { get; private set; }

        /// <summary>
        /// The only property in this class that raises PropertyChanged; the others are set during
        /// construction and notify nothing.
        /// </summary>
        public double AbsoluteSpeed
        {
            get => absoluteSpeed;
            private set
            {
                absoluteSpeed = value;
                this.OnPropertyChanged(nameof(AbsoluteSpeed));
            }
        }

        public string LimitedBy { get; private set; }

        public double PressureRatio { get; private set; }

        /// <summary>
        /// Gives five decimals with no forced leading zero, so 1.5 gives "1.50000" and 0.5 gives
        /// ".50000".
        /// </summary>
        public string PressureRatioString => PressureRatio.ToString("#.00000");

        public double PressureDifference { get; private set; }

        public double Power { get; private set; }

        public double OutletPressure { get; private set; }

        public double TemperatureDifference { get; private set; }

        public double GasVolumeFraction { get; private set; }

        public double TotalVolumeRate { get; private set; }

        public double UpstreamCoolerDuty { get; private set; }
        public double DownstreamCoolerDuty { get; private set; }

        /// <summary>
        /// The liquid flowrate measurement by default, and the gas flowrate measurement for a wet
        /// gas compressor.
        /// </summary>
        public string FlowrateMeasurement { get; private set; }

        public bool IsWetGasCompressor { get; private set; }

        public override string Title => title;
    }
}
