/*
 * Moves model-calibration survey data and calibration results between a calibration operation and
 * the network model, all through the single facade held in operation. Survey headers and profile
 * points are copied into well or flowline measured data, and survey flow rates are copied into the
 * operation, with any change logged. Publishing methods write calibrated flow correlations,
 * heat-transfer options, U value multipliers and phase ratios back to equipment, switching from
 * global to local settings first and making each equipment change inside its own transaction.
 * HasPSTFileChanged compares the PST text stored by the last task with a freshly generated one,
 * ignoring comment, plot and empty lines.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Text;
using Velroren.Production.Engineering.Catalogs;
using Velroren.Production.Engineering.Common.Units;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Plugins;
using Velroren.Production.Engineering.Model.Infrastructure.Transaction;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.Model.StandardDomain.Extension;
using Velroren.Production.Engineering.Model.StandardDomain.Properties;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Results.ModelCalibration;
using Velroren.Production.Engineering.Simulation.ModelCalibration;
using Velroren.Production.Engineering.Simulation.Tasks;
using FlowCorrelation = Velroren.Production.Engineering.Simulation.ModelCalibration.ModelCalibrationFlowCorrelation;
using Logger = Velroren.Production.Engineering.Model.Infrastructure.Logger;

namespace Velroren.Production.Engineering.Simulation.Biz
{
    /// <summary>
    /// Holds no state besides the facade and a fixed holdup lookup, so every method reads and
    /// writes the operation through that facade.
    /// </summary>
    internal class ModelCalibrationOperationBizLogic
    {
        internal ModelCalibrationOperationBizLogic(IModelCalibrationOperationBizLogicFacade operation)
        {
            this.operation = operation;
        }

        /// <summary>
        /// Warns only when both surveys are in use and override is off. For Liquid it compares the
        /// oil+water sums of the two surveys, and for GasFlowRate it compares the gas rates; any
        /// other rate type never warns.
        /// </summary>
        internal void CheckFlowrateDiscrepency(SurveyData selectedWellSurveyData, SurveyData selectedFlowlineSurveyData, FlowRateType selectedFlowRateType, string taskTitle)
        {
            if (!operation.AreBothSurveysUsed || operation.EnableOverrideSurveyData)
            {
                return;
            }
            // && binds tighter than ||, so this reads as (Liquid and the sums differ) or
            // (GasFlowRate and the gas rates differ); the rates are nullable, so a sum is null
            // when either oil or water is null.
            if (selectedFlowRateType == FlowRateType.Liquid && !(selectedWellSurveyData.WaterRate + selectedWellSurveyData.OilRate).AlmostEqual(selectedFlowlineSurveyData.WaterRate + selectedFlowlineSurveyData.OilRate) || selectedFlowRateType == FlowRateType.GasFlowRate && !selectedWellSurveyData.GasRate.AlmostEqual(selectedFlowlineSurveyData.GasRate))
            {
                ContextCoreLogger.Warn(CoreStrings.ModelCalibrationSurveyFlowrateDiscrepencyMsg, taskTitle, Logger.LogCategories.NoUpdates);
            }
        }

        /// <summary>
        /// Does nothing when global correlations are off; otherwise the facade switches to local
        /// correlations and every overridable piece of equipment is reset to its local default.
        /// </summary>
        internal void DisableGlobalFlowCorrelation()
        {
            if (!operation.UseGlobalFlowCorrelation)
            {
                return;
            }
            operation.SwithToLocalFlowCorrelations();

            // ToList takes the equipment enumeration once, and each reset runs in a separate
            // transaction on that equipment.
            GetAllFlowCorrelationOverridables().ToList().ForEach(delegate(IFlowCorrelationOverridable equipment)
            {
                equipment.InsideTransaction(delegate(INuTransaction transaction)
                {
                    equipment.UseLocalDefault();
                });
            });
        }

        internal ObservableCollection<FlowCorrelation> GetModelCalibrationFlowCorrelations(IEnumerable<IPluginService> pluginServices, FlowCorrelationEntryPointType type)
        {
            return operation.GetModelCalibrationFlowCorrelations(pluginServices, type);
        }

        /// <summary>
        /// The stored PST text is read first. Then, if the task cannot run with the active context
        /// as Equipment, the result is true without generating the current PST.
        /// </summary>
        internal bool HasPSTFileChanged(IOperationFileService service, TaskExecution lastTask, IResultService resultService)
        {
            string lastPSTFile = GetLastPSTFile(lastTask, resultService);
            bool flag = !ModelCalibrationBaseTask<DataMatchingOperation>.CanRunTaskWithActiveContext(operation.Context as Equipment);
            if (flag)
            {
                return true;
            }
            string text = operation.GenerateCurrentPST(service, operation.Operation.SensitivityList);
            // Both texts are filtered the same way, so files that differ only in $ lines, plot
            // lines or empty lines compare equal.
            return RemoveCommentAndPlotLines(lastPSTFile) != RemoveCommentAndPlotLines(text);
        }

        /// <summary>
        /// The global flag is read before DisableGlobalFlowCorrelation switches to local, so the
        /// publish call receives the setting as it was before this method ran.
        /// </summary>
        internal void PublishFlowCorrelations(IEnumerable<IFlowCorrelationOverridable> flowCorrelationOverridableObjects, IModelCalibrationResultRowModel result)
        {
            bool useGlobalFlowCorrelation = operation.UseGlobalFlowCorrelation;
            DisableGlobalFlowCorrelation();
            operation.PublishFlowCorrelationsBackToModel(flowCorrelationOverridableObjects, useGlobalFlowCorrelation, result);
        }

        /// <summary>
        /// Returns unless at least one of the well, flowline or U-factor flags is set. Global heat
        /// transfer is switched off once, then each helper checks its own flag, so a result with
        /// only IsUFactorCalibrated set still disables global heat transfer but changes only U
        /// values.
        /// </summary>
        internal void PublishHeatTransferOptions(IList<NamedItem> nodes, IModelCalibrationResultRowModel calibrationResult)
        {
            if (!IsHeatTransferOptionOverriden(calibrationResult))
            {
                return;
            }
            DisableGlobalHeatTransfer();
            PublishWellHeatTransferOptions(nodes.OfType<WellHead>(), calibrationResult.IsWellHeatTransferOptionOverridden, calibrationResult.WellFilmMethod);
            PublishFlowlineHeatTransferOptions(nodes.OfType<Flowline>(), calibrationResult.IsFlowlineHeatTransferOptionOverridden, calibrationResult.FlowlineFilmMethod, calibrationResult.FlowlineBurialMethod);
            // The multiplier is passed as a lambda, so CalibratedUValueMultiplier is read only
            // when IsUFactorCalibrated is true, once per equipment item.
            PublishUValue(nodes.OfType<IHeatTransferOptionsOverridable>(), calibrationResult.IsUFactorCalibrated, () => calibrationResult.CalibratedUValueMultiplier);
        }

        /// <summary>
        /// Applies only when the facade supports phase-ratio override. Inactive boundary nodes and
        /// nodes without an override fluid source are skipped, and the ratio types are asked of the
        /// facade for each remaining node.
        /// </summary>
        internal void PublishPhaseRatios()
        {
            if (!operation.SupportsPhaseRatioOverride)
            {
                return;
            }
            foreach (IBoundaryNodeFacade boundaryNodeFacade in operation.BoundaryConditions)
            {
                IBoundaryNodeFacade boundaryNodeFacade2 = boundaryNodeFacade;
                if (!boundaryNodeFacade2.BoundaryNodeIsActive)
                {
                    continue;
                }
                IOverrideFluidSource overrideFluidSource = boundaryNodeFacade2.GetOverrideFluidSource();
                if (overrideFluidSource != null)
                {
                    boundaryNodeFacade2.SetFluidRatios(overrideFluidSource, operation.GetGasOilRatioType(), operation.GetGasWaterRatioType());
                }
            }
        }

        /// <summary>
        /// Both rates are overwritten whatever type is selected, but only the selected type is
        /// logged. A null survey rate becomes NaN, and the liquid rate is NaN when either oil or
        /// water is null (oil 100, water null gives NaN).
        /// </summary>
        internal void SetFlowratesFromSurvey(SurveyData surveyData, FlowRateType selectedFlowRateType, string taskTitle)
        {
            // Old values are captured before the overwrite so LogUpdatedInfo can report the
            // change.
            double liquidFlowRate = operation.LiquidFlowRate;
            double gasFlowRate = operation.GasFlowRate;
            operation.LiquidFlowRate = surveyData.OilRate + surveyData.WaterRate ?? double.NaN;
            operation.GasFlowRate = surveyData.GasRate ?? double.NaN;
            switch (selectedFlowRateType)
            {
                case FlowRateType.Liquid:
                    LogUpdatedInfo(liquidFlowRate, surveyData.OilRate + surveyData.WaterRate ?? double.NaN, CoreStrings.LiquidFlowrate, "Liquid_Flowrate", taskTitle);
                    break;
                case FlowRateType.GasFlowRate:
                    LogUpdatedInfo(gasFlowRate, surveyData.GasRate ?? double.NaN, CoreStrings.GasFlowrate, "Gas_Flowrate", taskTitle);
                    break;
            }
        }

        /// <summary>
        /// SurveyData.Null clears the Well or flowline survey flag and stops. Otherwise existing
        /// measured data of that object type is deleted only when new profile points exist, so an
        /// empty profile list keeps the old points while the survey header fields are still
        /// overwritten.
        /// </summary>
        internal void SetOperationMeasuredData(SurveyData survey, IEnumerable<SurveyProfileData> profileData, SurveyFluidPhaseOptions fluidPhase, SurveyObjectTypeOptions objectType)
        {
            if (survey == SurveyData.Null)
            {
                if (objectType == SurveyObjectTypeOptions.Well)
                {
                    operation.UseWellSurveyData = false;
                    return;
                }
                operation.UseFlSurveyData = false;
                return;
            }
            if (profileData.Any())
            {
                operation.DeleteAllSurveyData(objectType);
            }
            if (objectType == SurveyObjectTypeOptions.Well)
            {
                SaveWellSurveyData(survey);
            }
            else
            {
                SaveFlowlineSurveyData(survey);
            }
            foreach (SurveyProfileData profile in profileData)
            {
                // Holdup comes from the measured or calculated value depending on fluidPhase, and
                // null becomes NaN. A phase other than Liquid or Stratifying is not in the
                // dictionary, so the indexer throws KeyNotFoundException, but only once there is
                // at least one profile.
                double liquidHoldup = fluidPhaseToLiquidHoldup[fluidPhase].Invoke(profile) ?? double.NaN;
                operation.CreateMeasuredDataPoints(objectType, profile, liquidHoldup);
            }
        }

        /// <summary>
        /// Turns on well survey use and copies the header, with null numeric fields stored as NaN.
        /// </summary>
        private void SaveWellSurveyData(SurveyData survey)
        {
            operation.UseWellSurveyData = true;
            operation.WellSurveyName = survey.Name;
            operation.WellSurveyDate = survey.DateAndTime;
            operation.WellSurveyOilRate = survey.OilRate ?? double.NaN;
            operation.WellSurveyGasRate = survey.GasRate ?? double.NaN;
            operation.WellSurveyWaterRate = survey.WaterRate ?? double.NaN;
            operation.WellSurveyWaterOilRatio = survey.WaterOilRatio ?? double.NaN;
            operation.WellSurveyWaterGasRatio = survey.WaterGasRatio ?? double.NaN;
            operation.WellSurveyType = survey.Type;
            operation.WellSurveyPhase = survey.Phase;
            operation.WellSurveyComment = survey.Comment;
        }

        /// <summary>
        /// Same copy as the well version, into the flowline survey fields.
        /// </summary>
        private void SaveFlowlineSurveyData(SurveyData survey)
        {
            operation.UseFlSurveyData = true;
            operation.FlSurveyName = survey.Name;
            operation.FlSurveyDate = survey.DateAndTime;
            operation.FlSurveyOilRate = survey.OilRate ?? double.NaN;
            operation.FlSurveyGasRate = survey.GasRate ?? double.NaN;
            operation.FlSurveyWaterRate = survey.WaterRate ?? double.NaN;
            operation.FlSurveyWaterOilRatio = survey.WaterOilRatio ?? double.NaN;
            operation.FlSurveyWaterGasRatio = survey.WaterGasRatio ?? double.NaN;
            operation.FlSurveyType = survey.Type;
            operation.FlSurveyPhase = survey.Phase;
            operation.FlSurveyComment = survey.Comment;
        }

        /// <summary>
        /// Logs nothing when the value is unchanged or the old value was NaN. A NaN new value logs
        /// an erased message; otherwise a changed message. The measurement name picks the unit
        /// conversion used to format the values.
        /// </summary>
        private static void LogUpdatedInfo(double oldValue, double newValue, string propertyDisplayName, string measurement, string taskTitle)
        {
            if (oldValue.AlmostEqual(newValue) || double.IsNaN(oldValue))
            {
                return;
            }
            OceanUnitConverter from = new OceanUnitConverter(measurement);
            if (double.IsNaN(newValue))
            {
                // The symbol flag is set before the only conversion here, so the erased message
                // shows the old value with its unit.
                from.ValueHasSymbol = true;
                ContextCoreLogger.Info(string.Format(CoreStrings.ModelCalibration_ValueErasedInfo, propertyDisplayName, from.Convert(oldValue, null, null, null)), taskTitle, Logger.LogCategories.NoUpdates);
                return;
            }
            // The old value is converted before ValueHasSymbol is set, so in the changed message
            // only the new value carries the unit symbol.
            object oldText = from.Convert(oldValue, null, null, null);
            from.ValueHasSymbol = true;
            object newText = from.Convert(newValue, null, null, null);
            ContextCoreLogger.Info(string.Format(CoreStrings.ModelCalibration_ValueChangedInfo, propertyDisplayName, oldText, newText), taskTitle, Logger.LogCategories.NoUpdates);
        }

        /// <summary>
        /// Mirrors DisableGlobalFlowCorrelation for heat transfer: no-op when global is off, else
        /// switch to local and reset each item in its own transaction.
        /// </summary>
        private void DisableGlobalHeatTransfer()
        {
            if (!operation.UseGlobalHeatTransfer)
            {
                return;
            }
            operation.SwitchToLocalHeatTransfer();

            GetAllHeatTransferOverridables().ToList().ForEach(delegate(IHeatTransferOptionsOverridable equipment)
            {
                equipment.InsideTransaction(delegate(INuTransaction transaction)
                {
                    equipment.UseLocalDefault();
                });
            });
        }

        private IEnumerable<IHeatTransferOptionsOverridable> GetAllHeatTransferOverridables()
        {
            return operation.GetAllHeatTransferOverridables();
        }

        private IEnumerable<IFlowCorrelationOverridable> GetAllFlowCorrelationOverridables()
        {
            return operation.GetAllFlowCorrelationOverridables();
        }

        /// <summary>
        /// Joins the lines of every binary item named PSTFile across all
        /// SimulationOutputFileResultType results of the task, in the order returned; the result is
        /// empty when there are none.
        /// </summary>
        private static string GetLastPSTFile(TaskExecution lastTask, IResultService resultService)
        {
            StringBuilder result = new StringBuilder();
            foreach (Result outputFileResult in resultService.GetResults(lastTask, "SimulationOutputFileResultType"))
            {
                foreach (BinaryDataItem binaryDataItem in from dataItem in resultService.GetDataItems(outputFileResult).OfType<BinaryDataItem>()
                                                          where dataItem.Name == "PSTFile"
                                                          select dataItem)
                {
                    // Disposing the StreamReader also disposes the BulkData stream it wraps, and
                    // AppendLine rewrites every line ending as Environment.NewLine.
                    using (StreamReader streamReader = new StreamReader(binaryDataItem.BulkData))
                    {
                        string value;
                        while ((value = streamReader.ReadLine()) != null)
                        {
                            result.AppendLine(value);
                        }
                    }
                }
            }
            return result.ToString();
        }

        private static bool IsHeatTransferOptionOverriden(IModelCalibrationResultRowModel calibrationResult)
        {
            return calibrationResult.IsWellHeatTransferOptionOverridden || calibrationResult.IsFlowlineHeatTransferOptionOverridden || calibrationResult.IsUFactorCalibrated;
        }

        /// <summary>
        /// Two transactions per flowline: the first switches the flowline to local override
        /// options, and the second sets film and burial methods on its OverrideTransferOptions. The
        /// second step runs after the first so the override object is written after the local
        /// override is turned on.
        /// </summary>
        private static void PublishFlowlineHeatTransferOptions(IEnumerable<Flowline> flowlines, bool isHeatTransferOptionOverriden, FilmCoeffMethod fileMethod, PipeBurialMethod pipeBurialMethod)
        {
            if (!isHeatTransferOptionOverriden)
            {
                return;
            }
            flowlines.ToList().ForEach(delegate(Flowline flowline)
            {
                flowline.InsideTransaction(delegate(INuTransaction transaction)
                {
                    flowline.SetLocalOverrideTransferOptions();
                });
                flowline.OverrideTransferOptions.InsideTransaction(delegate(INuTransaction transcation)
                {
                    flowline.SetOverrideTransferOptions(fileMethod, pipeBurialMethod);
                });
            });
        }

        /// <summary>
        /// Same two-step pattern as the flowline helper; uValue() is evaluated inside the second
        /// transaction for each item.
        /// </summary>
        private static void PublishUValue(IEnumerable<IHeatTransferOptionsOverridable> heatTransferOptionsOverridables, bool isCalibrated, Func<double> uValue)
        {
            if (!isCalibrated)
            {
                return;
            }
            heatTransferOptionsOverridables.ToList().ForEach(delegate(IHeatTransferOptionsOverridable heatTransferOptionsOverridable)
            {
                heatTransferOptionsOverridable.InsideTransaction(delegate(INuTransaction transaction)
                {
                    heatTransferOptionsOverridable.SetLocalOverrideTransferOptions();
                });
                heatTransferOptionsOverridable.OverrideTransferOptions.InsideTransaction(delegate(INuTransaction transcation)
                {
                    heatTransferOptionsOverridable.SetOverrideUValue(uValue());
                });
            });
        }

        /// <summary>
        /// Same two-step pattern for wells, setting only the film coefficient method.
        /// </summary>
        private static void PublishWellHeatTransferOptions(IEnumerable<WellHead> wells, bool isHeatTransferOptionOverriden, FilmCoeffMethod wellMethod)
        {
            if (!isHeatTransferOptionOverriden)
            {
                return;
            }
            wells.ToList().ForEach(delegate(WellHead well)
            {
                well.InsideTransaction(delegate(INuTransaction transaction)
                {
                    well.SetLocalOverrideTransferOptions();
                });
                well.OverrideTransferOptions.InsideTransaction(delegate(INuTransaction transcation)
                {
                    well.SetOverrideFilmMethod(wellMethod);
                });
            });
        }

        /// <summary>
        /// Keeps lines in order and drops the rest. For example "  $ note", "plot x" and "" are
        /// removed, while a line of spaces only is kept because IsNullOrEmpty is false for it.
        /// </summary>
        private static string RemoveCommentAndPlotLines(string inputLines)
        {
            StringBuilder stringBuilder = new StringBuilder();
            using (StringReader stringReader = new StringReader(inputLines))
            {
                string value;
                while ((value = stringReader.ReadLine()) != null)
                {
                    // Leading whitespace is trimmed only for the prefix test. "plot" is matched as
                    // a prefix, so a line such as "plotting" is also dropped, but "Plot" is kept.
                    if (!value.TrimStart(Array.Empty<char>()).StartsWith("$") && !value.TrimStart(Array.Empty<char>()).StartsWith("plot") && !string.IsNullOrEmpty(value))
                    {
                        stringBuilder.AppendLine(value);
                    }
                }
            }
            return stringBuilder.ToString();
        }

        /// <summary>
        /// Facade for the calibration operation; every read and write of operation state goes
        /// through it.
        /// </summary>
        private readonly IModelCalibrationOperationBizLogicFacade operation;

        /// <summary>
        /// Maps the survey fluid phase to the holdup used for measured points: Liquid reads the
        /// measured LiquidHoldup, and Stratifying reads CalculatedLiquidHoldup.
        /// </summary>
        private readonly Dictionary<SurveyFluidPhaseOptions, Func<SurveyProfileData, double?>> fluidPhaseToLiquidHoldup = new Dictionary<SurveyFluidPhaseOptions, Func<SurveyProfileData, double?>>

        {
            {
                SurveyFluidPhaseOptions.Liquid,
                (SurveyProfileData profileData) => profileData.LiquidHoldup
            },
            {
                SurveyFluidPhaseOptions.Stratifying,
                (SurveyProfileData profileData) => profileData.CalculatedLiquidHoldup
            }
        };
    }
}
