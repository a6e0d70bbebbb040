/*
 * Turns a well optimizer response into stored simulation results. The public SaveResults builds a
 * map from optimizer equipment ids to model items and runs the private SaveResults iterator, first
 * for the initial run when one exists and then for the optimized run. Each pass creates one Result
 * per mapped equipment item, holding scalar values, a curve table and control values for wells.
 * The optimized Results then feed the gas lift performance check. Finally, a separate map of sinks
 * and injection wells is used to build one global Result with totals, relative changes, run status
 * and total ESP/PCP power; any exception is logged and not rethrown.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using JetBrains.Annotations;
using Velroren.Production.EngineService;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.System;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Transaction;
using Velroren.Production.Engineering.Model.StandardDomain.MetaModel;
using EquipmentResults = Velroren.Production.EngineService.Simulation.EquipmentResults;
using PointLocator = Velroren.Production.EngineService.Simulation.PointLocator;
using PointResult = Velroren.Production.EngineService.Simulation.PointResult;
using SimulationResult = Velroren.Production.EngineService.Simulation.Result;
using SimulationResults = Velroren.Production.EngineService.Simulation.SimulationResults;
using ValueType = Velroren.Production.EngineService.Simulation.ValueType;

namespace Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Optimizer
{
    // Inside the namespace, so that it is found before the model's own VariableType.
    using VariableType = Velroren.Production.EngineService.Simulation.VariableType;

    /// <summary>
    /// Stateless: every member is static, and data passes between steps only through arguments,
    /// result containers and the item lists handed along.
    /// </summary>
    public class OptimizerResultsGenerator
    {
        #region Support

        /// <summary>
        /// Picks the first local constraint whose boundary node has the well's durable id. It then
        /// tests the flags in a fixed order (gas lift, ESP, PCP, choke), and the first true flag
        /// wins. For example, a constraint with both IsEsp and IsChoke set yields ESPSpeed. A well
        /// with no constraint gets NoControl. A constraint with none of the four flags falls
        /// through to GasLiftRate.
        /// </summary>
        public static ControlVariableType GetControlVariableType(WellHead well, WellOptimizerOperation operation)
        {
            var localConstraint = operation.LocalConstraints.FirstOrDefault(c => c.BoundaryNode.DurableId == well.DurableId);
            if (localConstraint == null)
            {
                return ControlVariableType.NoControl;
            }

            if (localConstraint.IsGaslift)
            {
                return ControlVariableType.GasLiftRate;
            }

            if (localConstraint.IsEsp)
            {
                return ControlVariableType.ESPSpeed;
            }

            if (localConstraint.IsPcp)
            {
                return ControlVariableType.PCPSpeed;
            }

            if (localConstraint.IsChoke)
            {
                return ControlVariableType.ChokeBeanSize;
            }

            return ControlVariableType.GasLiftRate;
        }

        /// <summary>
        /// Keeps a single fresh task execution per query match. It looks up an existing one by
        /// study, operation type and the operation's durable id as text, then deletes it and
        /// creates a new one within the same transaction.
        /// </summary>
        public static TaskExecution CreateNewResult(IOperationExtension operation, string operationType)
        {
            var study = operation.Study;
            // Checked before any query, so an operation without a study throws
            // ArgumentNullException and touches no data.
            if (study == null)
            {
                throw new ArgumentNullException(JetBrains.Annotations.dh17u8.mf5ztghr("", 8938));
            }
            string configurationReference = operation.DurableId.ToString();

            var criteria = new TaskExecutionAccessor.QueryCriteria
            {
                Study = study,
                Type = operationType,
                ConfigurationReference = configurationReference
            };
            // Only the first match is replaced; the query runs outside the transaction that
            // deletes it.
            var taskExecution = FacadeAccessor.Query<TaskExecution>(operation.DataSource, criteria).FirstOrDefault();

            using (INuTransaction transaction = NuDataManager.NewTransaction())
            {
                if (taskExecution != null)
                {
                    // The existing record is locked before deletion so the delete happens under
                    // this transaction.
                    transaction.Lock(taskExecution);
                    FacadeAccessor.Delete(taskExecution);
                }

                // The operation's context is passed as the single related identifiable of the new
                // execution.
                taskExecution = study.CreateTaskExecution(operation.Name, operationType, operation.Description,
                    new INuIdentifiable[] { operation.Context });
                taskExecution.ConfigurationReference = configurationReference;
                // Insert and update dates share one local-time value, and the status is always set
                // to converged, whatever the later save produces.
                taskExecution.InsertDate = taskExecution.UpdateDate = DateTime.Now;
                taskExecution.Status = ResultStatus.statusConverged.ToString();
                transaction.Commit();
            }

            return taskExecution;
        }

        #endregion

        #region Saving

        /// <summary>
        /// Entry point for saving a finished run. The order matters: initial results are written
        /// first and thrown away, then optimized results are kept, because the gas lift check needs
        /// them. Global values come last. The whole body sits in one try block, so a failure part
        /// way through logs an error, and any Results already created stay stored.
        /// </summary>
        internal static void SaveResults(TaskExecution task, WellOptimizerResponseMessage optimizerResults, IOperation operation, Dictionary<int, OptimizerRunConstraintInfo> optimizerMap, OperationInput operationInput, OptimizerRunStatusTypes optimizerRunStatusTypes)
        {
            try
            {
                // The result service is fetched once here for the global items; the private
                // SaveResults iterator fetches its own instance.
                var resultService = NuSystem.GetService<IResultService>();

                var globalCheckDataItems = new List<DataItem>();

                // The operation's context is the only involved entity of the global Result built
                // at the end.
                var well = resultService.CreateInvolvedEntity(operation.Context);
                var wells = new List<InvolvedEntity> { well };

                // Maps every keyword entry, whatever its type, so all equipment in the response
                // can be linked back to model items.
                var equipmentMap = GetEquipmentMap(operationInput);

                //if there is any initial results, save them also
                if (optimizerResults.initial_results != null)
                {
                    // Save Results
                    SaveResults(task, optimizerResults, equipmentMap, operation, JetBrains.Annotations.dh17u8.mf5ztghr("\u0383κ\u0385Θ\u0380ΰϰηλΡ", 59019)).ToList();
                }
                // The private SaveResults is a lazy iterator, so ToList is what actually creates
                // the Results; without it nothing would be stored. This string is the one the
                // iterator compares against to pick optimized_results.
                var resultsList = SaveResults(task, optimizerResults, equipmentMap, operation, JetBrains.Annotations.dh17u8.mf5ztghr("\u0384Λν\u0391ϰΣ\u0382\u038DϰΤΔ\u0390Λ\u0384Φϰτήζζβ", 39385)).ToList();

                // Returns the summed gas rate of live injecting wells as Item1 and the converted
                // total allocated gas lift as Item2.
                var allocAndGasliftRates = GetGasliftOptimizerPerformance(operation as WellOptimizerOperation, resultsList, optimizerResults);

                // This narrower map feeds only the global totals, so per-equipment results still
                // cover all equipment while totals add up sinks and injection wells only.
                var globalEquipmentMap = GetEquipmentMap(operationInput, new[] { typeof(Sink), typeof(WellHead) }); //Separating global types

                // Adds the global totals and their relative changes to the shared global list
                // before the status item and the power item are appended.
                SaveGlobalResults(optimizerResults, globalEquipmentMap, globalCheckDataItems, resultService, allocAndGasliftRates);

                //Success, also with contribution columns. Status,value
                globalCheckDataItems.Add(resultService.CreateScalarDataItem(JetBrains.Annotations.dh17u8.mf5ztghr("", 46074), JetBrains.Annotations.dh17u8.mf5ztghr("\u0382ιΗϮΡάσιϰλΠνΣ", 44056), JetBrains.Annotations.dh17u8.mf5ztghr("", 46074), "", JetBrains.Annotations.dh17u8.mf5ztghr("\u0380αβλρϴϬϰλΣ", 44308), optimizerRunStatusTypes.ToString()));
                // Appends the converted total ESP/PCP power from the allocation results to the
                // same global list.
                saveResultContribution(optimizerResults, optimizerMap, globalCheckDataItems, resultService);

                // Creates the global Result from all items gathered in globalCheckDataItems, tied
                // to the operation's context entity.
                resultService.CreateResult(task, string.Format(JetBrains.Annotations.dh17u8.mf5ztghr("\u0383\u038DΒ΋΢βλρΟΓΟξο΀ΖΟΫ\u039C·ς\u0391΅βϮΠΞΐΟΦζ\u0380\u0383΅ϮΠΞΐΟΦζϬΟΧδήϰ\u03A2Ό\u03A2\u038FΧΕΫΚκΦβ\u039E\u038AΚΩΤη\u0387\u0391ϯξΟοφ\u038BΩ\u0389ΟΤΡε΋΃ΈΊ΅έ}", 21970), 0), JetBrains.Annotations.dh17u8.mf5ztghr("", 48881), "", "", wells.ToArray(),
                    globalCheckDataItems, false, typeof(WellOptimizerOperation));

            }
            catch (Exception e)
            {
                // Errors from any step above end up here; the exception is logged with a fixed
                // message and the method returns normally.
                NuLogger.Error(JetBrains.Annotations.dh17u8.mf5ztghr("ΉήΦΣΪΫϯΦΡϯ\u0380ολΦ\u03A2ΦεΪνΝΪμκΣλμΈΪΡΪνήλΠνϯΌνΪήλΪΝΪμκΣλμϯ\u03A2ΪλΧΠΫ", 975), e);
            }
        }

        /// <summary>
        /// Keys are the keyword map keys, which match the equipment ids in the optimizer response.
        /// Each value is resolved by durable id. Because the indexer is used for assignment, a
        /// repeated key keeps the last resolved item instead of throwing.
        /// </summary>
        public static Dictionary<int, NamedItem> GetEquipmentMap(OperationInput operationInput)
        {
            var equipmentMap = new Dictionary<int, NamedItem>();
            foreach (var pair in operationInput.KeywordInfoMap)
            {
                NamedItem equipment = FacadeAccessor.Resolve<NamedItem>(pair.Value.DurableId);
                equipmentMap[pair.Key] = equipment;
            }
            return equipmentMap;
        }

        /// <summary>
        /// Keeps only items whose runtime type exactly equals one of supportedTypes, so subclasses
        /// are not matched. A WellHead is kept only when IsInjection is true. For example, with {
        /// Sink, WellHead }, a sink and an injection well are kept and a producing well is dropped.
        /// </summary>
        private static Dictionary<int, NamedItem> GetEquipmentMap(OperationInput operationInput, Type[] supportedTypes)
        {
            var equipmentMap = new Dictionary<int, NamedItem>();
            foreach (var pair in operationInput.KeywordInfoMap)
            {
                NamedItem equipment = FacadeAccessor.Resolve<NamedItem>(pair.Value.DurableId);
                if (supportedTypes.Contains(equipment.GetType()))
                {
                    if (equipment.GetType() == typeof(WellHead))
                    {
                        if ((equipment as WellHead).IsInjection == false)
                        {
                            continue;
                        }
                    }

                    equipmentMap[pair.Key] = equipment;
                }
            }
            return equipmentMap;
        }

        /// <summary>
        /// Gives the measurement label for a curve's x axis. The label is used both for SI
        /// conversion and as the stored measurement of the x column. Unlisted enum values throw
        /// ArgumentOutOfRangeException, and NoControl maps to its own label.
        /// </summary>
        private static string GetControlVariableResultType(ControlVariableType controlVariableType)
        {
            switch (controlVariableType)
            {
                    case ControlVariableType.ChokeBeanSize: return JetBrains.Annotations.dh17u8.mf5ztghr("\u0380βλη{Χ", 36530);
                    case ControlVariableType.GasLiftRate: return JetBrains.Annotations.dh17u8.mf5ztghr("τΣϱηϪΛξί", 46139);
                    case ControlVariableType.ESPSpeed: return JetBrains.Annotations.dh17u8.mf5ztghr("φΡΩϰ{Χ", 46595);
                    case ControlVariableType.PCPSpeed: return JetBrains.Annotations.dh17u8.mf5ztghr("ΧΓΪϰ{Χ", 47511);
                    default:
                        throw new ArgumentOutOfRangeException();
                case ControlVariableType.NoControl:
                return JetBrains.Annotations.dh17u8.mf5ztghr("\u0383νΠνΞΤ", 44308);
            }
        }

        /// <summary>
        /// Gives the measurement label for a curve's y axis. Liquid, oil and produced gas rate
        /// curves share one label, power has its own, and unlisted values throw with the argument
        /// name and value.
        /// </summary>
        private static string GetCurveVariableResultType(CurveVariableType curveVariableType)
        {
            switch (curveVariableType)
            {
                    case CurveVariableType.NoCurveVar: return JetBrains.Annotations.dh17u8.mf5ztghr("\u0383νΠνΞΤ", 44308);
                case CurveVariableType.LiquidRateCurveVar:
                case CurveVariableType.OilRateCurveVar:
                case CurveVariableType.ProducedGasRateCurveVar: return JetBrains.Annotations.dh17u8.mf5ztghr("\u0380Ωλ", 30127);
                    case CurveVariableType.PowerCurveVar: return JetBrains.Annotations.dh17u8.mf5ztghr("φΡΫηԑΛζΤϰΣ", 56282);
                    default:
                        throw new ArgumentOutOfRangeException(JetBrains.Annotations.dh17u8.mf5ztghr("\u0382ΟΪλΠν΋γεηϰΥηΪη", 36689), (object)curveVariableType, (string)null);
            }
        }

        /// <summary>
        /// Processes the solution data of a single well
        /// </summary>
        internal static void SaveIndividualWellData(WellOptimizerResponseMessage optimizerResults, string resultType, IResultService resultService, 
            OptimizerResultsContainerClass resultItems, WellHead well, int uid)
        {
            // Adds one operating-curve table for a well to its result container.
            var resultUID = uid;
            // For the one result type compared here, the method returns at once and adds no curve
            // table.
            if (resultType == JetBrains.Annotations.dh17u8.mf5ztghr("\u038B\u0385ΑΣϰ΢·\u038AϰΏνΩΞϰΚϯΟλΟΣν", 59019))
            {
                return;
            }

            // Curves are matched by well_uid against the equipment id. Nothing is added when there
            // is no curve, the curve has no points, or the equipment is not a well.
            var wellCurves = optimizerResults.operating_curves.FirstOrDefault(c => c.well_uid == resultUID);
            if (wellCurves == null || wellCurves.points.Count == 0 || well == null)
            {
                return;
            }

            // Initial
            var initialXLocal = new List<double>();
            var initialY1Local = new List<double>();
            var initialY2Local = new List<double>();

            // Convert Units
            var xlabel = GetControlVariableResultType(wellCurves.x_var);
            var y1label = GetCurveVariableResultType(wellCurves.y1_var);
            var y2label = GetCurveVariableResultType(wellCurves.y2_var);

            // Points are converted in order, so index i in all three lists refers to the same
            // point. For example, a curve with 4 points gives three vectors of length 4.
            foreach (var p in wellCurves.points)
            {
                var xValue = OptimizerUnitConverter.ConvertValueToSI(xlabel, p.x_value);
                var y1Value = OptimizerUnitConverter.ConvertValueToSI(y1label, p.y1_value);
                var y2Value = OptimizerUnitConverter.ConvertValueToSI(y2label, p.y2_value);
                
                initialXLocal.Add(xValue);
                initialY1Local.Add(y1Value);
                initialY2Local.Add(y2Value);
            }

            // Create arrays for columns

            ArrayDimension xDimension = resultService.CreateDoubleVector("Optimizer.XAxis",
                well.DurableId.Instance ?? "", resultType, xlabel, initialXLocal);
            // The three vectors share the well's durable id instance and the result type and
            // differ only in name, label and data; a null instance is stored as an empty string.
            ArrayDimension y1Dimension = resultService.CreateDoubleVector("Optimizer.YAxis1",
                well.DurableId.Instance ?? "", resultType, y1label, initialY1Local);
            ArrayDimension y2Dimension = resultService.CreateDoubleVector("Optimizer.YAxis2",
                well.DurableId.Instance ?? "", resultType, y2label, initialY2Local);

            // Column order is x, y1, y2, the order in which the tabular item receives them.
            List<ArrayDimension> arrays = new List<ArrayDimension>();
            arrays.Add(xDimension);
            arrays.Add(y1Dimension);
            arrays.Add(y2Dimension);

            // The table is added to the container, so it is stored with the same Result as the
            // well's scalar values.
            var curveTable = resultService.CreateTabularDataItem(JetBrains.Annotations.dh17u8.mf5ztghr("ΪξΪΟϼ\u0380αβλρ", 56701), resultType, well.DurableId.Instance, null,
                arrays);
            resultItems.Items.Add(curveTable);
        }

        /// <summary>
        /// Results are saved on each equipment - each equipment gets a result of its own.
        /// </summary>
        private static IEnumerable<Result> SaveResults(TaskExecution taskExecution, WellOptimizerResponseMessage optimizerResults, Dictionary<int, NamedItem> equipmentMap, IOperation operation, string resultType)
        {
            // An iterator: nothing below runs until the caller enumerates it, and each Result is
            // created just before it is yielded.
            IResultService resultService = NuSystem.GetService<IResultService>();

            /// Dictionary of available variable types, per result type
            var variableTypes =
                resultType == JetBrains.Annotations.dh17u8.mf5ztghr("\u0384Λν\u0391ϰΣ\u0382\u038DϰΤΔ\u0390Λ\u0384Φϰτήζζβ", 39385) ? optimizerResults.optimized_results.directory.variable_types : optimizerResults.initial_results.directory.variable_types;
            // ToDictionary throws if the directory lists the same variable type id twice. The
            // directory used is the optimized one only when resultType equals the string tested
            // above; otherwise it is the initial one.
            var variableTypeMap = variableTypes.ToDictionary(type => type.id);

            // Then save equipment results
            var equipmentResults = resultType == JetBrains.Annotations.dh17u8.mf5ztghr("\u0384Λν\u0391ϰΣ\u0382\u038DϰΤΔ\u0390Λ\u0384Φϰτήζζβ", 39385) ? optimizerResults.optimized_results.equipment_results : optimizerResults.initial_results.equipment_results;
            // Each equipment result gets its own container, so items never leak from one Result
            // into another.
            foreach (var equip in equipmentResults)
            {
                var resultItems = new OptimizerResultsContainerClass();

                // Equipment whose id is missing from the map gets no Result; only an info line
                // with the id is logged.
                if (!equipmentMap.ContainsKey(equip.equipment_id))
                {
                    // Skip if there's no mapping back to the "real" equipment
                    NuLogger.Info(
                        string.Format(JetBrains.Annotations.dh17u8.mf5ztghr("\u0381Φϯϯ\u03B4Ϯ\u0383ϰΚϰήΡπΞβΒϰτψΦΟλήϰϰΧΠΩϰϼΞΓΣϯΣβλζΦ\u0382νΜβΣϼήΩϯΠϰβϰΩΦϯΧϰϴΨ\u0390", 35398), equip.equipment_id));
                    continue;
                }

                NamedItem equipment = equipmentMap[equip.equipment_id];

                // Check if it is a well, to add well curves
                WellHead well = equipment as WellHead;
                // For wells, previous control values and the curve table go into the container
                // before any simulated values.
                if (well != null)
                {
                    OverrideParameters(operation, well, resultItems, resultService, resultType, equipment);
                    SaveIndividualWellData(optimizerResults, resultType, resultService, resultItems, well, equip.equipment_id);
                }

                // Result values
                SaveEquipmentResults(optimizerResults, operation, resultType, resultService, equip, resultItems, equipment, well);

                // Equipment-level values are looked up by indexer without a presence check, so an
                // unknown variable type id throws KeyNotFoundException, which stops the
                // enumeration and reaches the outer catch.
                foreach (var result in equip.results)
                {
                    VariableType variableType = variableTypeMap[result.variable_type_id];

                    object resultValue = result.value;

                    // Real values go through ConvertNaN first, so the sentinel becomes NaN before
                    // SetValue converts units.
                    if (variableType.value_type == ValueType.Real)
                    {
                        resultValue = ConvertNaN(result.value);
                    }

                    SetValue(variableType, resultItems, resultService, resultType, equipment, resultValue);
                }

                // Save point results
                var pointResults = equip.point_results.ToList();
                // Only the point result located at GeomEnd, the outlet, supplies the point-level
                // scalars below.
                var outletPoint = pointResults.Find(x => x.locator == PointLocator.GeomEnd);

                // Without point results only wells are saved, flagged as not alive
                if (outletPoint == null)
                {
                    // Without an outlet point, non-well equipment yields no Result at all because
                    // SaveGlobalValue returns false. Wells are still saved, flagged with isAlive
                    // false.
                    if (!SaveGlobalValue(well, resultItems, resultService, resultType, false))
                        continue;

                    // Runs over all point results, although the search above found none at
                    // GeomEnd.
                    XCurveSaveData(equip, variableTypeMap, resultItems.Items, resultService, resultType, equipment);

                    // The well itself is the involved entity here.
                    var involvedEntity2 = resultService.CreateInvolvedEntity(well);
                    var wells2 = new List<InvolvedEntity> { involvedEntity2 };

                    Result result2 = resultService.CreateResult(taskExecution, string.Format(JetBrains.Annotations.dh17u8.mf5ztghr("", 21970), 0), JetBrains.Annotations.dh17u8.mf5ztghr("", 27216),
                        "", "", wells2.ToArray(), resultItems.Items, false, typeof(WellOptimizerOperation));

                    yield return result2;
                    continue;
                }

                // The return value is ignored on this path, so non-well equipment with an outlet
                // point still gets a Result without an alive flag.
                SaveGlobalValue(well, resultItems, resultService, resultType, true);
                XCurveSaveData(equip, variableTypeMap, resultItems.Items, resultService, resultType, equipment);

                var resultarray = outletPoint.results.ToList();
                foreach (var result in resultarray)
                {
                    // Unlike the equipment-level loop, an unknown id here is logged and skipped
                    // instead of throwing.
                    if (variableTypeMap.ContainsKey(result.variable_type_id) == false)
                    {
                        NuLogger.Error(string.Format(
                            JetBrains.Annotations.dh17u8.mf5ztghr("", 6652), result.variable_type_id));
                        continue;
                    }

                    VariableType variableType = variableTypeMap[result.variable_type_id];

                    object resultValue = result.value;

                    if (variableType.value_type == ValueType.Real)
                    {
                        resultValue = ConvertNaN(result.value);
                    }

                    SetValue(variableType, resultItems, resultService, resultType, equipment, resultValue);
                }

                // The mapped model item, whether well, sink or other equipment, is the single
                // involved entity of its Result.
                var involvedEntity = resultService.CreateInvolvedEntity(equipment);
                var wells = new List<InvolvedEntity> { involvedEntity };

                Result result1 = resultService.CreateResult(taskExecution, string.Format(JetBrains.Annotations.dh17u8.mf5ztghr("", 21970), 0), JetBrains.Annotations.dh17u8.mf5ztghr("", 27216),
                    "", "", wells.ToArray(), resultItems.Items, false, typeof(WellOptimizerOperation));

                yield return result1;
            }
        }

        /// <summary>
        /// Writes optimal control data for a well. It runs only when the response has a
        /// control_variable_optimal entry with this equipment id and the item is a well. It adds a
        /// control type scalar, then the optimal value in SI, then a boolean scalar set to false.
        /// </summary>
        private static void SaveWellParameters(WellOptimizerResponseMessage optimizerResults, IOperation operation,
            string resultType, IResultService resultService, OptimizerResultsContainerClass resultItems, NamedItem equipment, WellHead well,
            EquipmentResults equip)
        {
            var ctrl = optimizerResults.control_variable_optimal
                .FirstOrDefault(x => x.uid == equip.equipment_id);
            if (ctrl != null && well != null)
            {
                // The control type comes from the operation's local constraints, not from the
                // response, so it matches what GetControlVariableEngineName uses below.
                var controlVariableType =
                    GetControlVariableType(well, operation as WellOptimizerOperation);
                string curvevarControlType;
                // Each known control type maps to a fixed text stored as a string scalar; any
                // value outside the listed cases throws.
                switch (controlVariableType)
                {
                    case ControlVariableType.ChokeBeanSize:
                        curvevarControlType = JetBrains.Annotations.dh17u8.mf5ztghr("", 55767);
                        break;
                    case ControlVariableType.ESPSpeed:
                        curvevarControlType = JetBrains.Annotations.dh17u8.mf5ztghr("", 45825);
                        break;
                    case ControlVariableType.GasLiftRate:
                        curvevarControlType = JetBrains.Annotations.dh17u8.mf5ztghr("", 49529);
                        break;
                    case ControlVariableType.PCPSpeed:
                        curvevarControlType = JetBrains.Annotations.dh17u8.mf5ztghr("", 39231);
                        break;
                    case ControlVariableType.NoControl:
                        curvevarControlType = JetBrains.Annotations.dh17u8.mf5ztghr("", 50090);
                        break;
                    default:
                        throw new ArgumentOutOfRangeException();
                }
                resultItems.Add(resultService.CreateScalarDataItem(
                    JetBrains.Annotations.dh17u8.mf5ztghr("", 28094),
                    resultType, well.DurableId.Instance, "", JetBrains.Annotations.dh17u8.mf5ztghr("ΥΪΥΪΥΪΥΪ", 44308), curvevarControlType));

                // Item1 is the scalar's name and Item2 the unit label. For NoControl both are
                // empty strings.
                Tuple<string, string> controlVarNameEngUnit =
                    GetControlVariableEngineName(well, operation as WellOptimizerOperation);

                var unit = controlVarNameEngUnit.Item2;
                var ctrValue = OptimizerUnitConverter.ConvertValueToSI(controlVarNameEngUnit.Item2, ctrl.value);

                // Only non-NaN, non-negative values are stored. For example, a converted value of
                // -3 adds no item, while the control type and boolean items are still added.
                if (DataHelper.IsNotNaN(ctrValue) && ctrValue >= 0)
                {
                    resultItems.Add(resultService.CreateScalarDataItem(controlVarNameEngUnit.Item1, resultType,
                        equipment.DurableId.Instance, "", unit, ctrValue));
                }

                resultItems.Add(resultService.CreateScalarDataItem(
                    JetBrains.Annotations.dh17u8.mf5ztghr("", 3202),
                    resultType, well.DurableId.Instance, "", JetBrains.Annotations.dh17u8.mf5ztghr("ΥΪΥΪΥΪΥΪ", 44308), false));
            }
        }

        /// <summary>
        /// Returns the scalar name and unit label for the well's control variable. Any type not
        /// listed, including NoControl, gives two empty strings.
        /// </summary>
        public static Tuple<string, string> GetControlVariableEngineName(WellHead well, WellOptimizerOperation operation)
        {
            switch (GetControlVariableType(well, operation))
            {
                case ControlVariableType.ChokeBeanSize:
                        return new Tuple<string, string>(JetBrains.Annotations.dh17u8.mf5ztghr("", 11174), JetBrains.Annotations.dh17u8.mf5ztghr("\u0380βλρ", 36530));
                case ControlVariableType.ESPSpeed:
                        return new Tuple<string, string>(JetBrains.Annotations.dh17u8.mf5ztghr("", 46595), JetBrains.Annotations.dh17u8.mf5ztghr("φΡΩϰ", 46595));
                case ControlVariableType.GasLiftRate:
                        return new Tuple<string, string>(JetBrains.Annotations.dh17u8.mf5ztghr("", 23383), JetBrains.Annotations.dh17u8.mf5ztghr("φλΠη", 46139));
                case ControlVariableType.PCPSpeed:
                        return new Tuple<string, string>(JetBrains.Annotations.dh17u8.mf5ztghr("", 46701), JetBrains.Annotations.dh17u8.mf5ztghr("Χ΢ϬΪ", 47511));
                default:
                    return new Tuple<string, string>(string.Empty, string.Empty);
            }
        }

        /// <summary>
        /// Archives up to three curve files named in used_well_curve_data for this well:
        /// stabilized, transformed and the plain well curve. A file is saved only when its path is
        /// non-empty and exists on disk.
        /// </summary>
        private static void saveWellParameters(IOperation operation, WellHead well, int id, WellOptimizerResponseMessage optimizerResults)
        {
            int uid = id;

            if (well == null)
                return;

            // Matched by well_uid against the equipment id, as with the operating curves.
            var wellParameters = optimizerResults.used_well_curve_data.FirstOrDefault(d => d.well_uid == uid);
            if (wellParameters == null)
                return;

            // One archive object tied to the operation serves all three saves below.
            CurveFileArchive archive = new CurveFileArchive(operation);

            bool hasParametersSaved = false;

            if (!string.IsNullOrEmpty(wellParameters.stabilized_curve_url) &&
                File.Exists(wellParameters.stabilized_curve_url))
            {
                archive.Save(well, wellParameters.stabilized_curve_url, CurveFileArchive.PwiTypeEnum.Stabilized, true);
                hasParametersSaved = true;
            }

            if (!string.IsNullOrEmpty(wellParameters.transformed_curve_url) &&
                File.Exists(wellParameters.transformed_curve_url))
            {
                archive.Save(well, wellParameters.transformed_curve_url, CurveFileArchive.PwiTypeEnum.Transformed, true);
                hasParametersSaved = true;
            }

            if (!string.IsNullOrEmpty(wellParameters.well_curve_url) && File.Exists(wellParameters.well_curve_url))
            {
                archive.Save(well, wellParameters.well_curve_url, CurveFileArchive.PwiTypeEnum.Pwi, true);
                hasParametersSaved = true;
            }

            // Only update if any file was found and saved
            if (!hasParametersSaved)
                return;

            var optimizer = operation as WellOptimizerOperation;
            if (optimizer != null)
            {
                // The timestamp is UTC and is written inside a transaction on the optimizer
                // operation; a non-optimizer operation gets no timestamp.
                TransactionHelper.InsideTransaction(optimizer, t =>
                {
                    optimizer.LastPwiSaved = DateTime.UtcNow;
                });
            }
        }

        /// <summary>
        /// Limited to the optimized result type, so initial-run Results carry no optimal control
        /// values and archive no curve files.
        /// </summary>
        private static void SaveEquipmentResults(WellOptimizerResponseMessage optimizerResults, IOperation operation, string resultType, IResultService resultService, EquipmentResults equip, OptimizerResultsContainerClass resultItems, NamedItem equipment, WellHead well)
        {
            if (resultType != JetBrains.Annotations.dh17u8.mf5ztghr("\u0384Λν\u0391ϰΣ\u0382\u038DϰΤΔ\u0390Λ\u0384Φϰτήζζβ", 39385))
            {
                return;
            }

            // Scalar control items are added before the curve files are archived; the archive step
            // adds nothing to the container.
            SaveWellParameters(optimizerResults, operation, resultType, resultService, resultItems, equipment, well, equip);
            saveWellParameters(operation, well, equip.equipment_id, optimizerResults);
        }

        /// <summary>
        /// For each point result, takes the values whose variable type name contains a fixed text.
        /// It keeps only boxed doubles through OfType and stores their maximum, converted to SI, as
        /// one scalar. For example, matching values 2.0 and 3.5 store 3.5 after conversion; a point
        /// with no match adds nothing.
        /// </summary>
        private static void XCurveSaveData(EquipmentResults equipment, Dictionary<int, VariableType> variableTypeMap,
            List<DataItem> resultItems, IResultService resultService, string resultType,
            NamedItem namedEquipment)
        {
            foreach (var point in equipment.point_results)
            {
                // Ids missing from the directory are filtered out first, so the name lookup never
                // throws.
                var values = point.results
                    .Where(p => variableTypeMap.ContainsKey(p.variable_type_id) &&
                                variableTypeMap[p.variable_type_id].name.Contains(JetBrains.Annotations.dh17u8.mf5ztghr("", 48351)))
                    .Select(v => (object)v.value)
                    .OfType<double>()
                    .ToList();

                if (values.Any())
                {
                    double maxValue = values.Max();
                    maxValue = OptimizerUnitConverter.ConvertValueToSI(JetBrains.Annotations.dh17u8.mf5ztghr("", 22850), maxValue);
                    resultItems.Add(resultService.CreateScalarDataItem(JetBrains.Annotations.dh17u8.mf5ztghr("", 1060), resultType,
                        namedEquipment.DurableId.Instance, "", JetBrains.Annotations.dh17u8.mf5ztghr("", 22850), maxValue));
                }
            }
        }

        /// <summary>
        /// Adds one scalar per value, with its type chosen by value_type. String values are cast;
        /// Real and Integer values are expected boxed as double and converted to SI by measurement.
        /// Any other value type adds nothing.
        /// </summary>
        private static void SetValue(VariableType variableType,
            OptimizerResultsContainerClass resultItems, IResultService resultService, string resultType,
            NamedItem namedEquipment, object resultValue)
        {
            switch (variableType.value_type)
            {
                case ValueType.String:
                    resultItems.Add(resultService.CreateScalarDataItem(variableType.name, resultType,
                        namedEquipment.DurableId.Instance, "",
                        variableType.measurement, (string)resultValue));
                    break;

                case ValueType.Real:
                    double convertedValue = OptimizerUnitConverter.ConvertValueToSI(variableType.measurement, (double)resultValue);
                    var variableName = variableType.name;

                    // Variable type id 5, or the name tested here, is stored under a fixed
                    // replacement name instead of its directory name; measurement and value are
                    // unchanged.
                    if (variableType.id == 5 || variableType.name == JetBrains.Annotations.dh17u8.mf5ztghr("\u0380Α\u038AΩΤηϯΦΡϯΧΥ", 48351))
                    {
                        variableName = JetBrains.Annotations.dh17u8.mf5ztghr("φλΠηγ", 1060);
                    }

                    resultItems.Add(resultService.CreateScalarDataItem(variableName, resultType,
                        namedEquipment.DurableId.Instance, "",
                        variableType.measurement, convertedValue));

                    break;

                // The converted double is cast to int, which truncates toward zero: 3.9 becomes 3
                // and -2.7 becomes -2.
                case ValueType.Integer:
                    //// Export Integer Data
                    resultValue =
                        (int)OptimizerUnitConverter.ConvertValueToSI(variableType.measurement, (double)resultValue);
                    resultItems.Add(resultService.CreateScalarDataItem(variableType.name, resultType,
                        namedEquipment.DurableId.Instance, "",
                        variableType.measurement, (int)resultValue));

                    break;
            }
        }

        /// <summary>
        /// Scans scalar items in order. An item with the first name and a true flag means dead. The
        /// first item with the second name decides at once, giving dead when its flag is false. If
        /// neither is met, the equipment counts as not dead; for example, an empty list gives
        /// false.
        /// </summary>
        private static bool isEquipmentDead(IEnumerable<ScalarDataItem> scalarDataItems)
        {
            foreach (var item in scalarDataItems)
            {
                if (item.Name == JetBrains.Annotations.dh17u8.mf5ztghr("φΞϯΟλΟΣí\u0390π\u0380ϼΣΟ", 3202) && item.BooleanValue)
                    return true;
                if (item.Name != JetBrains.Annotations.dh17u8.mf5ztghr("Χ΢ϬΪΤγΟλΡηϰτλΠΞΧΪΛϮ", 59629))
                    continue;
                return !item.BooleanValue;
            }
            return false;
        }

        /// <summary>
        /// keep the control variable value from previous run - not in use by calculations - only export
        /// </summary>
        private static void OverrideParameters(IOperation operation, WellHead well, OptimizerResultsContainerClass resultItems,
            IResultService resultService, string resultType, NamedItem namedEquipment)
        {
            // Looks up the well's boundary pair; with no pair, nothing is added, including the
            // flag at the end.
            BoundaryPair bp =
                (operation as WellOptimizerOperation).BoundaryConditions.FirstOrDefault(b =>
                b.BoundaryNode.DurableId == well.DurableId);
            if (bp != null)
            {
                // Each previous control value is stored only when it is not NaN, so a well with
                // only a bean size set gets one value item plus the flag.
                if (DataHelper.IsNotNaN(bp.InjectionRate))
                {
                    resultItems.Add(resultService.CreateScalarDataItem(JetBrains.Annotations.dh17u8.mf5ztghr("φλΠηγ", 23383), resultType,
                    namedEquipment.DurableId.Instance, "", JetBrains.Annotations.dh17u8.mf5ztghr("φλΠηγ", 46139), bp.InjectionRate));
                }

                if (DataHelper.IsNotNaN(bp.ESPOperatingFrequency))
                {
                    resultItems.Add(resultService.CreateScalarDataItem(JetBrains.Annotations.dh17u8.mf5ztghr("φΡΩϰ{Χ", 46595), resultType, namedEquipment.DurableId.Instance,
                        "", JetBrains.Annotations.dh17u8.mf5ztghr("φΡΩϰ{Χ", 46595), bp.ESPOperatingFrequency));
                }

                if (DataHelper.IsNotNaN(bp.PCPOperatingSpeed))
                {
                    resultItems.Add(resultService.CreateScalarDataItem(JetBrains.Annotations.dh17u8.mf5ztghr("Χ΢ϬΪ{Χ", 46701), resultType, namedEquipment.DurableId.Instance,
                        "", JetBrains.Annotations.dh17u8.mf5ztghr("Χ΢ϬΪ{Χ", 47511), bp.PCPOperatingSpeed));
                }

                if (DataHelper.IsNotNaN(bp.BeanSize))
                {
                    resultItems.Add(resultService.CreateScalarDataItem(JetBrains.Annotations.dh17u8.mf5ztghr("\u0380βλη{Χ", 11174), resultType, namedEquipment.DurableId.Instance,
                        "", JetBrains.Annotations.dh17u8.mf5ztghr("\u0384βλη{Χ", 36530), bp.BeanSize));
                }

                // The boolean flag is stored as true here, while SaveWellParameters stores a false
                // scalar for its own name.
                resultItems.Add(resultService.CreateScalarDataItem(JetBrains.Annotations.dh17u8.mf5ztghr("Υΰ΍ολί\u038AϯΒΩϰ", 3202),
                    resultType, well.DurableId.Instance, "", JetBrains.Annotations.dh17u8.mf5ztghr("ΥΪΥΪΥΪΥΪ", 44308), true));
            }
        }

        #endregion

        #region Support

        /// <summary>
        /// For three variables, sums values over the global map, from optimized and initial results
        /// alike, and stores the optimized total. It also stores the relative change (post − pre) /
        /// pre. For example, pre 100 and post 110 give 0.1. Since these are doubles, a pre of 0
        /// gives infinity or NaN instead of throwing.
        /// </summary>
        private static void SaveGlobalResults(WellOptimizerResponseMessage optimizerResults, Dictionary<int, NamedItem> equipmentMap, List<DataItem> globalCheckDataItems, IResultService resultService, Tuple<double, double> allocAndGasliftRates)
        {
            // save the global values
            OptimizerLocalVariable totalRatePost = GetResultAsVariable(optimizerResults.optimized_results, JetBrains.Annotations.dh17u8.mf5ztghr("φλίη\u0381", 45552), equipmentMap);
            OptimizerLocalVariable totalRatePre = GetResultAsVariable(optimizerResults.initial_results, JetBrains.Annotations.dh17u8.mf5ztghr("φλίη\u0381", 45552), equipmentMap);

            globalCheckDataItems.Add(resultService.CreateScalarDataItem(JetBrains.Annotations.dh17u8.mf5ztghr("φλίη\u0381", 45552), JetBrains.Annotations.dh17u8.mf5ztghr("Η΃ΦεΠΩΤη", 48185),
                    JetBrains.Annotations.dh17u8.mf5ztghr("φλίη\u0381", 45552), "", totalRatePost.Measurement, totalRatePost.DoubleValue));

            // A NaN total on either side, as returned when the variable type is absent, makes the
            // change NaN as well.
            var percentageChange = (totalRatePost.DoubleValue - totalRatePre.DoubleValue) / totalRatePre.DoubleValue;

            globalCheckDataItems.Add(resultService.CreateScalarDataItem(JetBrains.Annotations.dh17u8.mf5ztghr("Η΃ΦεΠΩΤηφλίη\u0381\u038BΠΣνΤο", 63728), JetBrains.Annotations.dh17u8.mf5ztghr("Η΃ΦεΠΩΤη", 48185),
                    JetBrains.Annotations.dh17u8.mf5ztghr("Η΃ΦεΠΩΤηφλίη\u0381\u038BΠΣνΤο", 63728), "", JetBrains.Annotations.dh17u8.mf5ztghr("ΥΪΥΪΥΪΥΪ", 36186), percentageChange));

            // Second pass with another variable name, same pattern: store the post total, then its
            // relative change.
            var stbOilPost = GetResultAsVariable(optimizerResults.optimized_results, JetBrains.Annotations.dh17u8.mf5ztghr("Χϼ\u0391ΧϼΤλΠη", 45242), equipmentMap);
            var stbOilPre = GetResultAsVariable(optimizerResults.initial_results, JetBrains.Annotations.dh17u8.mf5ztghr("Χϼ\u0391ΧϼΤλΠη", 45242), equipmentMap);

            globalCheckDataItems.Add(resultService.CreateScalarDataItem(JetBrains.Annotations.dh17u8.mf5ztghr("Χϼ\u0391ΧϼΤλΠη", 45242), JetBrains.Annotations.dh17u8.mf5ztghr("Η΃ΦεΠΩΤη", 48185),
                    JetBrains.Annotations.dh17u8.mf5ztghr("Χϼ\u0391ΧϼΤλΠη", 45242), "", stbOilPost.Measurement,
                    stbOilPost.DoubleValue));

            percentageChange = (stbOilPost.DoubleValue - stbOilPre.DoubleValue) / stbOilPre.DoubleValue;

            globalCheckDataItems.Add(resultService.CreateScalarDataItem(JetBrains.Annotations.dh17u8.mf5ztghr("φΤηΟλΣβ\u0391Χϼΰ΍ολί", 6839), JetBrains.Annotations.dh17u8.mf5ztghr("Η΃ΦεΠΩΤη", 48185),
                    JetBrains.Annotations.dh17u8.mf5ztghr("φΤηΟλΣβ\u0391Χϼΰ΍ολί", 6839), "", JetBrains.Annotations.dh17u8.mf5ztghr("ΥΪΥΪΥΪΥΪ", 36186), percentageChange));

            // Gas Lift Optimal
            var gasliftRatePost =
                GetResultAsVariable(optimizerResults.optimized_results, JetBrains.Annotations.dh17u8.mf5ztghr("φλΠη\u0391ΛϿΦϰ", 64723), equipmentMap);
            // Third pass for gas lift; the optimized total and the allocated total are both stored
            // with the optimized measurement.
            var gasliftRatePre =
                GetResultAsVariable(optimizerResults.initial_results, JetBrains.Annotations.dh17u8.mf5ztghr("φλΠη\u0391ΛϿΦϰ", 64723), equipmentMap);
            // Override the variable with the actual variable type and name.
            gasliftRatePost.Name = JetBrains.Annotations.dh17u8.mf5ztghr("ΪΠΞϾΚΠΪϯΜΚηΠΩ", 7435);
            globalCheckDataItems.Add(resultService.CreateScalarDataItem(JetBrains.Annotations.dh17u8.mf5ztghr("ΪΠΞϾΚΠΪϯΜΚηΠΩ", 7435), JetBrains.Annotations.dh17u8.mf5ztghr("Η΃ΦεΠΩΤη", 48185),
                JetBrains.Annotations.dh17u8.mf5ztghr("ΪΠΞϾΚΠΪϯΜΚηΠΩ", 7435), "", gasliftRatePost.Measurement,
                gasliftRatePost.DoubleValue));

            // The value is Item2 from GetGasliftOptimizerPerformance, the converted total
            // allocated gas lift; Item1 is not stored anywhere in this class.
            globalCheckDataItems.Add(resultService.CreateScalarDataItem(JetBrains.Annotations.dh17u8.mf5ztghr("φλΠη\u0391ΠΛΤΞΜ", 2507), JetBrains.Annotations.dh17u8.mf5ztghr("Η΃ΦεΠΩΤη", 48185),
                JetBrains.Annotations.dh17u8.mf5ztghr("φλΠη\u0391ΠΛΤΞΜ", 2507), "", gasliftRatePost.Measurement,
                allocAndGasliftRates.Item2));

            // Same relative change formula, for the gas lift totals.
            percentageChange = (gasliftRatePost.DoubleValue - gasliftRatePre.DoubleValue) / gasliftRatePre.DoubleValue;

            globalCheckDataItems.Add(resultService.CreateScalarDataItem(JetBrains.Annotations.dh17u8.mf5ztghr("φλΠη\u039Cβ\u0391ΛϿΦϰϿΦζϬοΩΩ", 3718), JetBrains.Annotations.dh17u8.mf5ztghr("Η΃ΦεΠΩΤη", 48185),
                JetBrains.Annotations.dh17u8.mf5ztghr("φλΠη\u0391ΛϿΦϰϿΦζϬοΩΩ", 3718), "", JetBrains.Annotations.dh17u8.mf5ztghr("ΥΪΥΪΥΪΥΪ", 36186), percentageChange));

        }

        /// <summary>
        /// Adds the converted total power from allocation_results as one global scalar.
        /// </summary>
        private static void saveResultContribution(WellOptimizerResponseMessage optimizerResults, Dictionary<int, OptimizerRunConstraintInfo> optimizerMap, List<DataItem> globalCheckDataItems, IResultService resultService)
        {
            Dictionary<int, NamedItem> allWells = new Dictionary<int, NamedItem>();

            // Collects the run map's items that are ESP or PCP wells, keyed by the run map key.
            foreach (var item in optimizerMap)
            {
                if (item.Value.Item as WellHead != null)
                {
                    if ((item.Value.Item as WellHead).IsEspWell || (item.Value.Item as WellHead).IsPcpWell)
                    {
                        allWells[item.Key] = item.Value.Item as WellHead;
                    }
                }
            }
            //Calculating contribution for esp wells and pcp wells

            double espPcpPowerPost = OptimizerUnitConverter.ConvertValueToSI(JetBrains.Annotations.dh17u8.mf5ztghr("φΡϯλΡη\u0388", 56282), optimizerResults.allocation_results.total_power);

            globalCheckDataItems.Add(resultService.CreateScalarDataItem(JetBrains.Annotations.dh17u8.mf5ztghr("ΦϼΡ΍ΦϼΤΨΥϰΥλΠηφΡϯλΡη", 36140), JetBrains.Annotations.dh17u8.mf5ztghr("Η΃ΦεΠΩΤη", 48185),
                    JetBrains.Annotations.dh17u8.mf5ztghr("ΦϼΡ΍ΦϼΤΨΥϰΥλΠηφΡϯλΡη", 36140), "", JetBrains.Annotations.dh17u8.mf5ztghr("φΡϯλΡη\u0388", 56282), espPcpPowerPost));

        }

        /// <summary>
        /// Adds the alive flag of a well to its result items.
        /// </summary>
        internal static bool SaveGlobalValue(WellHead well, OptimizerResultsContainerClass resultItems, IResultService resultService,
            string resultType, bool isAlive)
        {
            // Adds the alive flag for wells only. The return value tells the caller whether
            // anything was added, which the iterator uses to skip non-well equipment that lacks an
            // outlet point.
            if (well != null)
            {
                resultItems.Add(resultService.CreateScalarDataItem(JetBrains.Annotations.dh17u8.mf5ztghr("Υΰ΍ολΤβΟζΣϱλζΣϮΣΤη", 59629), resultType, well.DurableId.Instance,
                    "", JetBrains.Annotations.dh17u8.mf5ztghr("ΥΪΥΪΥΪΥΪ", 44308), isAlive));
                return true;
            }
            return false;
        }

        /// <summary>
        /// Sums one named variable over all equipment results whose id is in the map. A missing
        /// variable type gives NaN with empty metadata and type id -1. Success returns the sum with
        /// type id 0. For example, two sinks reporting 50 and the sentinel give 50.
        /// </summary>
        private static OptimizerLocalVariable GetResultAsVariable(SimulationResults results, string varName, Dictionary<int, NamedItem> equipmentMap)
        {
            IList<VariableType> variableTypes = results.directory.variable_types;
            VariableType variableType = variableTypes.FirstOrDefault(x => x.name == varName);

            if (variableType == null)
            {
                return new OptimizerLocalVariable(double.NaN, "", "", "", -1);
            }

            // Equipment outside the map is filtered out, so only the selected equipment adds to
            // the total.
            var equipmentList = results.equipment_results.ToList();
            double variableValue = 0;

            foreach (EquipmentResults equipment in equipmentList.Where(e => equipmentMap.Keys.Contains(e.equipment_id)))
            {
                bool valueFound = false;

                // Every matching equipment-level value is added; NaN values, including converted
                // sentinels, are skipped.
                foreach (SimulationResult result in equipment.results.Where(r => r.variable_type_id == variableType.id))
                {
                    valueFound = true;

                    double value = ConvertNaN(result.value);

                    if (DataHelper.IsNotNaN(value))
                    {
                        variableValue += value;
                    }
                }

                // The outlet point is used only as a fallback when the equipment has no
                // equipment-level value for this variable.
                if (!valueFound)
                {
                    var pointResults = equipment.point_results.ToList();

                    PointResult point = pointResults.Find(x => x.locator == PointLocator.GeomEnd);
                    // Equipment with neither an equipment-level value nor an outlet point adds
                    // nothing and does not stop the sum.
                    if (point == null)
                    {
                        continue;
                    }

                    var resultValues = point.results.ToList();

                    SimulationResult result = resultValues.FirstOrDefault(x => x.variable_type_id == variableType.id);
                    // An outlet point that lacks the variable ends the whole sum at once with NaN,
                    // tagged with that equipment's type id.
                    if (result == null)
                    {
                        return new OptimizerLocalVariable(double.NaN, variableType.name, variableType.measurement, variableType.unit, equipment.equipment_type_id);
                    }

                    double value = ConvertNaN(result.value);

                    if (DataHelper.IsNotNaN(value))
                    {
                        variableValue += value;
                    }
                }
            }

            return new OptimizerLocalVariable(variableValue, variableType.name, variableType.measurement, variableType.unit, 0);
        }

        /// <summary>
        /// Unboxes the value as double, which throws InvalidCastException for any other boxed type.
        /// It returns NaN when the value is almost equal to -1.0E+31 under the tolerance argument
        /// 5, and otherwise returns the value unchanged.
        /// </summary>
        private static double ConvertNaN(object value)
        {
            // First, fix NaN issue
            double rValue = (double)value;
            if (DataHelper.AlmostEqual(rValue, -1.0E+31, 5))
            {
                return double.NaN;
            }

            return rValue;
        }

        #endregion
        #region Gas lift performance
        /// <summary>
        /// Item2 is always the converted total allocated gas lift. Item1 stays 0 unless the
        /// operation has GasliftRate set. In that case Item1 is the sum of SinglePort.GasRate over
        /// live wells among the given Results, added once for each scalar item carrying the name
        /// tested below.
        /// </summary>
        static Tuple<double,double> GetGasliftOptimizerPerformance(WellOptimizerOperation operation, IEnumerable<Result> resultsList, WellOptimizerResponseMessage optimizerResults)
        {
            //Simple Check to see if really needed, speeds up performance is incorrectly configured.
            double totalAllocGasLift = OptimizerUnitConverter.ConvertValueToSI(JetBrains.Annotations.dh17u8.mf5ztghr("φλΠη\u0388", 46139), optimizerResults.allocation_results.total_gas_lift);
            double totalGasRate = 0.0;
            if (!operation.GasliftRate)
            {
                return new Tuple<double, double>(totalGasRate, totalAllocGasLift);
            }

            foreach (var resultItems in resultsList)
            {
                //skip well
                var scalarItems = resultItems.GetScalarItems();
                // Only the first involved entity is considered, which is the one entity the
                // iterator attaches to each Result.
                var involvedEntity = resultItems.InvolvedEntities.FirstOrDefault();
                
                if (involvedEntity == null)
                {
                    continue;
                }

                WellHead well = null;
                string wellDbName = DatabaseTableNameProvider.GetDatabaseName(typeof(WellHead).FullName);
                // A Result is treated as a well only when its entity id contains the WellHead
                // table name; other Results are skipped without being resolved.
                if (involvedEntity.EntityId.Contains(wellDbName))
                {
                    well = involvedEntity.Resolve<WellHead>(operation.DataSource);
                }


                if (well == null)
                {
                    continue; 
                }

                // Wells judged dead by their scalar flags add no gas rate, even when they have an
                // injection rate item.
                if (isEquipmentDead(scalarItems))
                {
                    continue;
                }

                foreach (var item in scalarItems)
                {
                    //only add gaslift rate for wells which are actually injecting, if an optimizaer is ok with 
                    //shutting in a well it should not be attributed towards gas finish the optimization.
                    if (item.Name == JetBrains.Annotations.dh17u8.mf5ztghr("φλΠη\u0391Χϼΰ΍ολί", 23383))
                    {
                        // The rate comes from the well's single port in the model, not from the
                        // stored scalar value; a well without a port adds nothing.
                        var gasLiftInjection = well.SinglePort;
                        if (gasLiftInjection != null)
                        {
                            totalGasRate += gasLiftInjection.GasRate;

                        }
                    }
                }
            }

            return new Tuple<double, double>(totalGasRate, totalAllocGasLift);
        }
        #endregion
    }
}
