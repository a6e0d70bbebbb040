using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using Velroren.Production.Common.Diagnostics;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;
using Velroren.Production.Engineering.Model.Infrastructure.Transaction;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
    /// <summary>
    /// Represents a domain model acceptable to PIPESIM(TM)
    /// </summary>
    public partial class Model : ModelItem, ICorrosionModel, IDeWaardCorrosionModelOverridable, ITpaCorrosionModelOverridable, IMAOPModelSupport, Specification.IModel
    {
        /// <summary>
        /// This operation is used for flow correlation matching
        /// </summary>
        /// <returns></returns>
        public DataMatchingOperation CreateFlowCorrelationMatchingOperation()
        {
            var operation = CreateModelCalibrationOperation<DataMatchingOperation>();
            operation.DoDocumentation = false;
            return operation;
        }

        /// <summary>
        /// This operation is used for Data temperature matching
        /// </summary>
        /// <returns></returns>
        public DataComparisonOperation CreateDataComparisonOperation()
        {
            return CreateModelCalibrationOperation<DataComparisonOperation>();
        }

        /// <summary>
        /// CreateWellCalibrationOperation
        /// </summary>
        /// <returns></returns>
        public WellCalibrationOperation CreateWellCalibrationOperation()
        {
            var operation = FacadeAccessor.Create<WellCalibrationOperation>(DataSource);
            SetDominoReferences(operation);
            return operation;
        }

        /// <summary>
        /// CreateNetworkSimOperation
        /// </summary>
        /// <returns></returns>
        public NetworkSimOperation CreateNetworkSimOperation()
        {
            var operation = FacadeAccessor.Create<NetworkSimOperation>(DataSource);
            SetDominoReferences(operation);
            return operation;
        }

        /// <summary>
        /// Sets the model and study references of an operation
        /// </summary>
        /// <param name="operation"></param>
        private void SetDominoReferences(IOperation operation)
        {
            operation.Model = this;
            if (WorkspaceDataRoot.Current != null)
            {
                operation.Study = WorkspaceDataRoot.Current.OpenStudy;
            }
        }

        /// <summary>
        /// CreateWellOptimizerOperation
        /// </summary>
        /// <returns></returns>
        public WellOptimizerOperation CreateWellOptimizerOperation()
        {
            var operation = FacadeAccessor.Create<WellOptimizerOperation>(DataSource);
            SetDominoReferences(operation);
            TransactionHelper.InsideTransaction(operation, transaction =>
            {
                operation.CreateAllLocalConstraintItems();
            });
            return operation;
        }

        /// <summary>
        /// CreateSystemPerformanceOperation
        /// </summary>
        /// <param name="well">WellHead object to use in the operation</param>
        /// <returns></returns>
        public SystemPerformanceOperation CreateSystemPerformanceOperation(WellHead well)
        {
            var operation = FacadeAccessor.Create<SystemPerformanceOperation>(DataSource);
            operation.WellHead = well;
            SetDominoReferences(operation);
            return operation;
        }

        /// <summary>
        /// CreateNodalAnalysisOperation
        /// </summary>
        /// <returns></returns>
        public NodalAnalysisOperation CreateNodalAnalysisOperation()
        {
            Util.WriteAccess(this, false);

            var operation = FacadeAccessor.Create<NodalAnalysisOperation>(DataSource);
            SetDominoReferences(operation);
            return operation;
        }

        /// <summary>
        /// Creates an ESPDesignOperation object with the model specified as the parent
        /// </summary>
        public ESPDesignOperation CreateESPDesignOperation()
        {
            Util.WriteAccess(this, false);

            var operation = FacadeAccessor.Create<ESPDesignOperation>(DataSource);
            SetDominoReferences(operation);
            return operation;
        }

        /// <summary>
        /// Creates an GLDiagnosticsOperation object with the model specified as the parent
        /// </summary>
        public GLDiagnosticsOperation CreateGLDiagnosticsOperation()
        {
            Util.WriteAccess(this, false);

            var operation = FacadeAccessor.Create<GLDiagnosticsOperation>(DataSource);
            SetDominoReferences(operation);
            return operation;
        }

        /// <summary>
        /// Creates an GLDesignOperation object with the model specified as the parent
        /// </summary>
        public GLDesignOperation CreateGLDesignOperation()
        {
            Util.WriteAccess(this, false);

            var operation = FacadeAccessor.Create<GLDesignOperation>(DataSource);
            SetDominoReferences(operation);
            return operation;
        }

        /// <summary>
        /// Creates an GLDipOperation object with the model specified as the parent
        /// </summary>
        public GLDipOperation CreateGLDipOperation()
        {
            Util.WriteAccess(this, false);

            var operation = FacadeAccessor.Create<GLDipOperation>(DataSource);
            SetDominoReferences(operation);
            return operation;
        }

        /// <summary>
        /// Creates an GLResponseOperation object with the model specified as the parent
        /// </summary>
        public GLResponseOperation CreateGLResponseOperation()
        {
            Util.WriteAccess(this, false);

            var operation = FacadeAccessor.Create<GLResponseOperation>(DataSource);
            SetDominoReferences(operation);
            return operation;
        }

        /// <summary>
        /// CreateFCMatchingOperation
        /// </summary>
        /// <returns></returns>
        [Obsolete("Please use CreateFlowCorrelationMatchingOperation() method instead")]
        public DataMatchingOperation CreateFCMatchingOperation()
        {
            return CreateFlowCorrelationMatchingOperation();
        }

        /// <summary>
        /// Creates a PressureTempProfileOperation object with the model specified as the parent
        /// </summary>
        public PressureTempProfileOperation CreatePressureTempProfileOperation()
        {
            Util.WriteAccess(this, false);
            PressureTempProfileOperation operation = FacadeAccessor.Create<PressureTempProfileOperation>(DataSource);

            operation.FlowRateConditionPressure = 101352.93;
            operation.FlowRateConditionTemperature = 288.70556;

            SetDominoReferences(operation);

            // by default, use standard stock tank only for most cases
            operation.FlowRateCondition = FlowRateCondition.StockTank;
            operation.CalcVariable.IsDirectProportionality = true;
            return operation;
        }

        /// <summary>
        /// Creates a <see cref="SystemAnalysisOperation"/> object with the model specified as the parent
        /// </summary>
        public SystemAnalysisOperation CreateSystemAnalysisOperation()
        {
            Util.WriteAccess(this, false);
            var operation = FacadeAccessor.Create<SystemAnalysisOperation>(DataSource);

            operation.FlowRateConditionPressure = 101352.93;
            operation.FlowRateConditionTemperature = 288.70556;
            operation.FlowRateCondition = FlowRateCondition.StockTank;

            SetDominoReferences(operation);

            operation.CalcVariable.IsDirectProportionality = true;

            return operation;
        }

        /// <summary>
        /// Creates a well curves operation object with the model specified as the parent
        /// </summary>
        public WellCurvesOperation CreateWellCurvesOperation()
        {
            Util.WriteAccess(this, false);

            var operation = FacadeAccessor.Create<WellCurvesOperation>(DataSource);
            SetDominoReferences(operation);
            return operation;
        }

        /// <summary>
        /// Creates a VFP tables operation object with the model specified as the parent
        /// </summary>
        public VFPTablesOperation CreateVFPTablesOperation()
        {
            Util.WriteAccess(this, false);
            var operation = FacadeAccessor.Create<VFPTablesOperation>(DataSource);
            SetDominoReferences(operation);
            return operation;
        }

        /// <summary>
        /// CreateFluidFlashOperation
        /// </summary>
        public FluidFlashOperation CreateFluidFlashOperation()
        {
            Util.WriteAccess(this, false);
            FluidFlashOperation operation = FacadeAccessor.Create<FluidFlashOperation>(DataSource);
            SetDominoReferences(operation);
            return operation;
        }

        /// <summary>
        /// CreateCompositionallFluidTuningOperation
        /// </summary>
        public CompositionalFluidTuningOperation CreateCompositionalFluidTuningOperation()
        {
            Util.WriteAccess(this, false);
            var operation = FacadeAccessor.Create<CompositionalFluidTuningOperation>(DataSource);
            SetDominoReferences(operation);
            return operation;
        }

        /// <inheritdoc/>
        public ICollection<String> GetExistingNames()
        {
            var list = new HashSet<String>();
            if (DataSource != null)
            {
                list.UnionWith(Fluids.Select(x => x.Name));

                var networks = Networks;
                if (networks.Count > 0)
                {
                    list.UnionWith(FacadeAccessor.Query<Equipment>(DataSource, new EquipmentAccessor.QueryCriteria { Network = new QueryConstraint<Network>(networks) }).Select(x => x.Name));
                    list.UnionWith(FacadeAccessor.Query<FlowCorrelation>(DataSource, new FlowCorrelationAccessor.QueryCriteria { Network = new QueryConstraint<Network>(networks) }).Select(x => x.Name));
                    var connections = FacadeAccessor.Query<Connection>(DataSource, new ConnectionAccessor.QueryCriteria { Network = new QueryConstraint<Network>(networks) });
                    if (connections.Count > 0)
                    {
                        list.UnionWith(FacadeAccessor.Query<MeasurementPoint>(DataSource, new MeasurementPointAccessor.QueryCriteria { ConnectionPoint = new QueryConstraint<Connection>(connections) }).Select(x => x.Name));
                    }
                    list.UnionWith(FacadeAccessor.Query<Pipe>(DataSource, new PipeAccessor.QueryCriteria { Network = new QueryConstraint<Network>(networks) }).Select(x => x.Name));
                    list.UnionWith(FacadeAccessor.Query<Zone>(DataSource, new ZoneAccessor.QueryCriteria { Network = new QueryConstraint<Network>(networks) }).Select(x => x.Name));

                    var queryCriteria = new WellHeadAccessor.QueryCriteria { Network = new QueryConstraint<Network>(networks) };
                    var wellHeadsForNetworks = FacadeAccessor.Query<WellHead>(DataSource, queryCriteria);
                    list.UnionWith(wellHeadsForNetworks.Select(x => x.Name));
                    if (wellHeadsForNetworks.Count > 0)
                    {
                        var boreholes = FacadeAccessor.Query<Borehole>(DataSource, new BoreholeAccessor.QueryCriteria { WellHead = new QueryConstraint<WellHead>(wellHeadsForNetworks) });
                        list.UnionWith(boreholes.Select(x => x.Name));
                        if (boreholes.Count > 0)
                        {
                            var wellStrings = new HashSet<WellString>();
                            wellStrings.UnionWith(FacadeAccessor.Query<WellString>(DataSource, new WellStringAccessor.QueryCriteria { Borehole = new QueryConstraint<Borehole>(boreholes) }));
                            list.UnionWith(wellStrings.Select(x => x.Name));
                            if (wellStrings.Count > 0)
                            {
                                list.UnionWith(FacadeAccessor.Query<Equipment>(DataSource, new EquipmentAccessor.QueryCriteria { WellString = new QueryConstraint<WellString>(wellStrings) }).Select(x => x.Name));
                            }
                        }
                    }
                }
            }
            return list;
        }

        /// <inheritdoc/>
        public IEnumerable<Fluid> GetActiveFluids()
        {
            Type fluidType = typeof(BlackOilFluid);
            FluidAccessor.QueryCriteria fluidCriteria = new BlackOilFluidAccessor.QueryCriteria();
            switch (FluidType)
            {
                case FluidMode.fluidCompositional:
                    fluidType = typeof(CompositionalFluid);
                    fluidCriteria = new CompositionalFluidAccessor.QueryCriteria();
                    break;
                case FluidMode.fluidMFL:
                    fluidType = typeof(MFLFluid);
                    fluidCriteria = new MFLFluidAccessor.QueryCriteria();
                    break;
                case FluidMode.fluidPVT:
                    fluidType = typeof(PVTFluid);
                    fluidCriteria = new PVTFluidAccessor.QueryCriteria();
                    break;
                case FluidMode.fluidSteam:
                    fluidType = typeof(SteamFluid);
                    fluidCriteria = new SteamFluidAccessor.QueryCriteria();
                    break;
            }
            fluidCriteria.Model = this;
            fluidCriteria.IsTemplate = false;
            var coll = FacadeAccessor.Query(fluidType, DataSource, fluidCriteria);
            return coll.OfType<Fluid>();
        }

        /// <inheritdoc/>
        public IEnumerable<Fluid> GetTemplatFluids()
        {
            Type fluidType = typeof(BlackOilFluid);
            FluidAccessor.QueryCriteria fluidCriteria = new BlackOilFluidAccessor.QueryCriteria();
            switch (FluidType)
            {
                case FluidMode.fluidCompositional:
                    fluidType = typeof(CompositionalFluid);
                    fluidCriteria = new CompositionalFluidAccessor.QueryCriteria();
                    break;
                case FluidMode.fluidMFL:
                    fluidType = typeof(MFLFluid);
                    fluidCriteria = new MFLFluidAccessor.QueryCriteria();
                    break;
                case FluidMode.fluidPVT:
                    fluidType = typeof(PVTFluid);
                    fluidCriteria = new PVTFluidAccessor.QueryCriteria();
                    break;
                case FluidMode.fluidSteam:
                    fluidType = typeof(SteamFluid);
                    fluidCriteria = new SteamFluidAccessor.QueryCriteria();
                    break;
            }
            fluidCriteria.Model = this;
            fluidCriteria.IsTemplate = true;
            var coll = FacadeAccessor.Query(fluidType, DataSource, fluidCriteria);
            return coll.OfType<Fluid>();
        }

        /// <summary>
        /// Gets the network that owns the equipment
        /// </summary>
        public Network FindNetwork(Equipment equip)
        {
            if (!DataHelper.IsNullObject(equip))
            {
                if (!DataHelper.IsNullObject(equip.Network))
                {
                    return equip.Network;
                }
                else if (!DataHelper.IsNullObject(equip.WellString))
                {
                    return FindNetwork(equip.WellString);
                }
            }
            return null;
        }

        /// <summary>
        /// Gets the network that owns the measurement point
        /// </summary>
        public Network FindNetwork(MeasurementPoint point)
        {
            if (!DataHelper.IsNullObject(point))
            {
                if (!DataHelper.IsNullObject(point.WellString))
                {
                    return FindNetwork(point.WellString);
                }
                else if (!DataHelper.IsNullObject(point.ConnectionPoint))
                {
                    return point.ConnectionPoint.Network;
                }
            }
            return null;
        }

        /// <summary>
        /// Gets the network that owns the wellString
        /// </summary>
        public Network FindNetwork(WellString wellString)
        {
            if (!DataHelper.IsNullObject(wellString))
            {
                if (wellString.Borehole != null)
                {
                    var wellHead = wellString.Borehole.WellHead;
                    return wellHead.Network;
                }
                throw new Exception("Network is not set on wellstring");
            }
            return null;
        }

        /// <summary>
        /// Converts supply frequency to speed in rad/sec
        /// </summary>
        /// <param name="frequency">Supply frequency in hz</param>
        /// <param name="numOfPoles">Number of poles of the motor</param>
        /// <param name="sFactor">Slip factor of the motor (as a fraction)</param>
        /// <returns>Speed in rad/sec</returns>
        public double ConvertToSpeed(double frequency, Int32 numOfPoles = 2, double sFactor = double.NaN)
        {
            double slipFactor = DataHelper.IsNaN(sFactor) ? GetPumpSpeedFactor() : sFactor;
            return (frequency * 4 * Math.PI * slipFactor) / numOfPoles;
        }

        /// <summary>
        /// Convert the speed to frequency
        /// </summary>
        /// <param name="speed">Speed in radPerSec (rad/sec)</param>
        /// <returns>Frequency in Hz</returns>
        public double ConvertToFrequency(double speed)
        {
            return speed / (2 * Math.PI * GetPumpSpeedFactor());
        }

        /// <summary>
        /// Converts supply frequency to a base speed value in rad/s assuming the motor speed factor is 0.97222
        /// The base speed value is what is stored in the ESP Pump and Motor objects. 
        /// F.e. pump and motor speed are stored in rad/s, not in Hz.
        /// </summary>
        /// <param name="frequency">Supply frequency in hz</param>
        /// <returns>Speed in rad/sec</returns>
        public static double ConvertToBaseSpeed(double frequency)
        {
            return frequency * 2 * Math.PI * 0.97222;
        }

        /// <summary>
        /// Return the standard pressure and temperature (used by the simulator)
        /// </summary>
        public static void StandardConditionPressureTemperature(out double pressure, out double temperature)
        {
            temperature = 288.70555555555563;
            pressure = 101325d;
        }

        /// <summary>
        /// IsSingleEquipmentBranching
        /// </summary>
        public Boolean IsSingleEquipmentBranching
        {
            get
            {
                return NetSolver == NetSolver.Advanced;
            }
        }

        /// <summary>
        /// CreateGISSettings
        /// </summary>
        /// <param name="gisOptions"></param>
        public void CreateGISSettings(IGeographicalOptionsService gisOptions)
        {
            GISSettings = FacadeAccessor.Create<GISSettings>(DataSource);
            GISSettings.CreateElevationSettings(gisOptions);
        }

        #region Options related methods

        /// <summary>
        /// Gets the value of a Boolean option
        /// </summary>
        /// <param name="optionName">Name of option</param>
        /// <returns>Value of option or null</returns>
        public bool? GetBoolOption(String optionName)
        {
            BoolOption boolOption = getModelOption(optionName);
            if (boolOption == null)
            {
                return null;
            }
            return boolOption.Value;
        }

        /// <summary>
        /// Gets the value of a Boolean option
        /// </summary>
        /// <param name="optionName">Name of option</param>
        /// <param name="defaultValue">Value to use if option doesn't exist</param>
        /// <returns>Value of option or default value</returns>
        public bool GetBoolOption(String optionName, bool defaultValue)
        {
            BoolOption boolOption = getModelOption(optionName);
            if (boolOption == null)
            {
                return defaultValue;
            }
            return boolOption.Value;
        }

        /// <summary>
        /// Sets the value of a Boolean option
        /// </summary>
        /// <param name="optionName">Name of option</param>
        /// <param name="optionValue">Value to assign to option</param>
        public void SetBoolOption(String optionName, bool optionValue)
        {
            BoolOption boolOption = getModelOption(optionName);
            using (INuTransaction transaction = NuDataManager.NewTransaction())
            {
                if (boolOption != null)
                {
                    transaction.Lock(boolOption);
                    boolOption.Value = optionValue;
                }
                else
                {
                    boolOption = FacadeAccessor.Create<BoolOption>(DataSource);
                    boolOption.Collection = getModelOptions();
                    boolOption.Name = optionName;
                    boolOption.Value = optionValue;
                }
                transaction.Commit();
            }
        }

        /// <summary>
        /// Gets the value of a Double (default) option
        /// </summary>
        /// <param name="optionName">Name of option</param>
        /// <returns>Value of option or null</returns>
        public double? GetDefaultOption(String optionName)
        {
            DefaultOption defaultOption = getDefaultOption(optionName);
            if (defaultOption == null)
            {
                return null;
            }
            return defaultOption.Value;
        }

        /// <summary>
        /// Gets the value of a Double (default) option
        /// </summary>
        /// <param name="optionName">Name of option</param>
        /// <param name="defaultValue">Value to return if option does not exist</param>
        /// <returns>Value of option or default value</returns>
        public double GetDefaultOption(String optionName, double defaultValue)
        {
            DefaultOption defaultOption = getDefaultOption(optionName);
            if (defaultOption == null)
            {
                return defaultValue;
            }
            return defaultOption.Value;
        }

        /// <summary>
        /// Sets the value of a Double (default) option
        /// </summary>
        /// <param name="optionName">Name of option</param>
        /// <param name="optionValue">Value to assign to option</param>
        public DefaultOption SetDefaultOption(String optionName, double optionValue)
        {
            DefaultOption defaultOption = getDefaultOption(optionName);
            using (INuTransaction transaction = NuDataManager.NewTransaction())
            {
                if (defaultOption != null)
                {
                    transaction.Lock(defaultOption);
                    defaultOption.Value = optionValue;
                }
                else
                {
                    defaultOption = FacadeAccessor.Create<DefaultOption>(DataSource);
                    defaultOption.Collection = getModelOptions();
                    defaultOption.Name = optionName;
                    defaultOption.Value = optionValue;
                }
                transaction.Commit();
            }
            return defaultOption;

        }

        /// <summary>
        /// Gets the case to print value from the simulation settings
        /// </summary>
        public int GetCaseToPrintValueFromSimulationSetting()
        {
            //Some old compare files have no option setting, so a default of 1 is used
            double defaultCaseToPrintValue = GetDefaultOption(SimulationOptionInfo.CaseToPrintOutputName, 1d);
            return Convert.ToInt32(defaultCaseToPrintValue);

        }

        /// <summary>
        /// Gets the value of a string option
        /// </summary>
        /// <param name="optionName">Name of option</param>
        /// <returns>Value of option or null</returns>
        public String GetStringOption(String optionName)
        {
            return GetStringOption(optionName, null);
        }

        /// <summary>
        /// Gets the value of a string option
        /// </summary>
        /// <param name="optionName">Name of option</param>
        /// <param name="defaultValue">Value to return if option does not exist</param>
        /// <returns>Value of option or default value</returns>
        public String GetStringOption(String optionName, String defaultValue)
        {
            StringOption option = getStringOption(optionName);
            if (option == null)
            {
                return defaultValue;
            }
            return option.Value;
        }

        /// <summary>
        /// Sets the value of a string option
        /// </summary>
        /// <param name="optionName">Name of option</param>
        /// <param name="optionValue">Value to assign to option</param>
        public StringOption SetStringOption(String optionName, String optionValue)
        {
            StringOption option = getStringOption(optionName);
            using (INuTransaction transaction = NuDataManager.NewTransaction())
            {
                if (option != null)
                {
                    transaction.Lock(option);
                    option.Value = optionValue;
                }
                else
                {
                    option = FacadeAccessor.Create<StringOption>(DataSource);
                    option.Collection = getModelOptions();
                    option.Name = optionName;
                    option.Value = optionValue;
                }
                transaction.Commit();
            }
            return option;
        }

        /// <summary>
        /// Gets the optionValue and creates new value if option not found
        /// </summary>
        public DefaultOption GetOrAddDefaultOptionObject(String optionName, double defaultValue)
        {
            List<DefaultOption> defaultOptionsList = getModelOptions().Options.OfType<DefaultOption>().ToList<DefaultOption>();
            DefaultOption targetOption = defaultOptionsList.FirstOrDefault(x => x.Name.Equals(optionName, StringComparison.OrdinalIgnoreCase));
            return targetOption ?? SetDefaultOption(optionName, defaultValue);
        }
        #endregion 
    }
}
