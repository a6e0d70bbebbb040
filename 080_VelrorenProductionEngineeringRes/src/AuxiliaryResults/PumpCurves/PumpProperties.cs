/*
 * Gathers the current operating values of one pump from a result node and exposes them through
 * IPumpProperties. The constructor sets Name and then SetProperties reads scalar results by key.
 * Frequency is derived from Speed through the workspace model. Extra pump inputs are then looked
 * up in the result service for the task execution. Those inputs give the operating speed and the
 * speed-scaled minimum and maximum flows. Each early return leaves the remaining properties at
 * their defaults of 0 or null.
 */
using System.Linq;
using Velroren.Ocean.Units;
using Velroren.Production.Engineering.Common;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.Model.StandardDomain.PipesimPlotFile;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Results;
using Velroren.Production.Engineering.Model.StandardDomain.Auxiliary;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.StandardDomain.Helpers;
using Velroren.Production.Engineering.Common.Services;

namespace Velroren.Production.Engineering.Results.AuxiliaryResults.PumpCurves
{
    public class PumpProperties : ViewModel, IPumpProperties
    {
        readonly ResultNode resultNode;
        readonly TaskExecution _taskExecution;
        public override string Title { get; }

        public PumpProperties(ResultNode resultNode, IAuxiliaryReportObject reportObject, TaskExecution taskExecution)
        {
            _taskExecution = taskExecution;
            this.resultNode = resultNode;

            // Without Equipment, Name stays null and every value stays at its default.
            if (reportObject == null || reportObject.Equipment as Equipment == null)
            {
                return;
            }

            Name = (reportObject.Equipment as Equipment)?.Name;

            SetProperties(reportObject, reportObject.Equipment as Equipment);
        }

        void SetProperties(IAuxiliaryReportObject reportObject, Equipment esp)
        {
            // With no result node, only Name is set.
            if (resultNode == null)
            {
                return;
            }

            FlowingLiquidVolumeFlowRate = GetResultItem<double>("InletFlowingLiquidRate");
            EfficiencyPercent = GetResultItem<double>("EfficiencyPercent");
            OutletPressure = GetResultItem<double>("OutletPressure");
            TotalVolumeRate = GetResultItem<double>("TotalVolumeRate");
            DifferentialTemperature = GetResultItem<double>("DifferentialTemperature");
            Power = GetResultItem<double>("Power");
            Head = GetResultItem<double>("Head");
            InletTotalFlowingRate = GetResultItem<double>("InletTotalFlowingRate");
            Temperature = GetResultItem<double>("Temperature");
            StockTankLiquidVolumeFlowRate = GetResultItem<double>("StockTankLiquidVolumeFlowRate");
            Stages = GetResultItem<int>("Stages");
            Speed = GetResultItem<double>("Speed");
            var model = DataHelper.GetCurrentWorkspaceModel();
            // Must follow the Speed read, since the frequency is converted from it.
            Frequency = model.ConvertToFrequency(Speed);
            TotalPressureDifference = GetResultItem<double>("TotalPressureDifference");
            OutletTotalFlowingRate = GetResultItem<double>("OutletTotalFlowingRate");
            InletPressure = GetResultItem<double>("InletPressure");

            //We have some additional results
            var service = ServiceDirectory.GetService<IResultService>();
            if (service == null)
            {
                return;
            }

            var espResults = service.GetResults(_taskExecution);
            // Matches the input-variables result whose Comments holds this equipment's durable
            // instance id. If several match, the first one wins.
            var result = espResults.FirstOrDefault(r => r.ResultType == "EspInputVariables" && r.Comments == esp.DurableId.Instance);
            if (result == null)
            {
                return;
            }

            // Only scalar items are read, and unrecognised names are ignored. If a name repeats,
            // the last value wins.
            foreach (var scalarItem in result.ResultItems.OfType<ScalarDataItem>())
            {
                switch (scalarItem.Name)
                {
                    case "EspBaseStages":
                        BaseStages = scalarItem.IntegerValue;
                        break;
                    case "EspMinFlow":
                        _minFlowrate = scalarItem.DoubleValue;
                        break;
                    case "EspMaxFlow":
                        _maxFlowrate = scalarItem.DoubleValue;
                        break;
                    case "EspFlowrateFactor":
                        _flowrateFactor = scalarItem.DoubleValue;
                        break;
                    case "EspHeadRateFactor":
                        _headrateFactor = scalarItem.DoubleValue;
                        break;
                    case "EspSlippageFactor":
                        _slippageFactor = scalarItem.DoubleValue;
                        break;
                    case "EspNumberOfPoles":
                        _numberOfPoles = scalarItem.IntegerValue;
                        break;
                    case "EspPumpManufacturer":
                        Manufacturer = scalarItem.StringValue;
                        break;
                    case "EspPumpModel":
                        Model = scalarItem.StringValue;
                        break;
                }
            }

            //calculate pump manufacture's operating speed
            //from measured frequency and pump parameters
            OperatingSpeed = esp.ParentModel.ConvertToSpeed(Frequency, _numberOfPoles, _slippageFactor);
            // Scales the catalogue minimum and maximum flows by the operating speed and the
            // flowrate factor. Factors, poles or slippage missing from the result stay 0 in these
            // calculations.
            MinFlow = CurveData.CalculateFlowrate(_minFlowrate, OperatingSpeed, 366.5183051607682, _flowrateFactor);
            MaxFlow = CurveData.CalculateFlowrate(_maxFlowrate, OperatingSpeed, 366.5183051607682, _flowrateFactor);
        }

        /// <summary>
        /// Called only after SetProperties has checked resultNode for null.
        /// </summary>
        T GetResultItem<T>(string key)
        {
            return resultNode.GetResultItemOrDefault<T>(key);
        }

        //current inlet conditions
        public string Name { get; }
        public double FlowingLiquidVolumeFlowRate { get; private set; }
        public double EfficiencyPercent { get; private set; }
        public double OutletPressure { get; private set; }
        public double TotalVolumeRate { get; private set; }
        public double DifferentialTemperature { get; private set; }
        public double Power { get; private set; }
        public double InletTotalFlowingRate { get; private set; }
        public double Temperature { get; private set; }
        public double StockTankLiquidVolumeFlowRate { get; private set; }
        public int Stages { get; private set; }
        /// <summary>
        /// The only value here with a public setter.
        /// </summary>
        public int BaseStages { get; set; }
        public double Speed { get; private set; }
        public double OperatingSpeed { get; private set; }
        public double Frequency { get; private set; }
        public double TotalPressureDifference { get; private set; }
        public double OutletTotalFlowingRate { get; private set; }
        public double InletPressure { get; private set; }
        public double Head { get; private set; }
        public double MinFlow { get; private set; }
        public double MaxFlow { get; private set; }

        /// <summary>
        /// Filled only by the scalar loop in SetProperties, so they stay 0 when no matching
        /// input-variables result exists.
        /// </summary>
        double _minFlowrate;
        double _maxFlowrate;
        double _flowrateFactor;
        double _headrateFactor;
        double _slippageFactor;
        int _numberOfPoles;

        /// <summary>
        /// PerformanceChartProvider divides the min and max speed flowrates by this value to place
        /// the operating band.
        /// </summary>
        public double FlowingRateFactor
        {
            get { return _flowrateFactor; }
        }

        public double HeadRateFactor
        {
            get { return _headrateFactor; }
        }

        public string Model { get; private set; }

        public string Manufacturer { get; private set; }

    }
}
