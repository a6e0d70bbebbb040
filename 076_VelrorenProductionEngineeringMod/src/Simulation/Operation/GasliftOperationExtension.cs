/*
 * Static helpers that run a gas-lift design or deepest-injection-point calculation end to end:
 * building the engine request, swapping in a hidden temporary well and restoring the real one, and
 * turning engine results into stored result items and readable text. Input values go to engine
 * units through ConvertValueToEngine, where NaN becomes -1e31. Engine output comes back through
 * ConvertValueToSI or the in-place array converters, with depths negated. The Add* methods append
 * vectors and scalars to caller-owned lists in a fixed order. The Display* methods build text
 * blocks for logging. AssignTemporaryWell and RestoreOriginalWell are meant to be called as a pair
 * around a calculation.
 */
using Velroren.Production.Engineering.EngineService.Client.Managed.Process_management;
using Velroren.Production.Engineering.EngineService.Client.Managed.Process_management.Simulation.DIP;
using Velroren.Production.Engineering.EngineService.Client.Managed.Process_management.Simulation.GasLift;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Logger;
using Velroren.Production.Engineering.Model.Infrastructure.System;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.StandardDomain.Extension;
using Velroren.Production.EngineService.Simulation;
using System;
using MessageType = Velroren.Production.EngineService.MessageType;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;

namespace Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation
{
    public static class GasliftOperationExtension
    {
        /// <summary>
        /// Returns the boundary pressure of the deepest active perforation, or NaN when no active
        /// perforation exists. Inactive nodes and non-perforation nodes are filtered out first.
        /// </summary>
        public static double GetDeepestLayerPressure(IEnumerable<BoundaryPair> bc)
        {
            var pBC = bc.Where(b => b.BoundaryNode.IsActive && b.BoundaryNode is Perforation);
            // The perforations are sorted ascending by top measured depth, so the last one is the
            // deepest. OrderBy is stable, so when two perforations share a depth, the one that
            // came later in the input wins. For example, tops at 1200, 1500 and 1350 give the 1500
            // entry.
            var deepestBC = pBC.OrderBy(b => ((b.BoundaryNode as Perforation).Location as DownholeLocation).TopMeasuredDepth).LastOrDefault();
            if(deepestBC == null)
                return double.NaN;
            return deepestBC.Pressure;
        }

        /// <summary>
        ///     Change the simulation setting to original well
        /// </summary>
        /// <param name="operation"></param>
        /// <param name="cuurentWell"></param>
        /// <param name="changeBranchEnd"></param>
        /// <param name="tempWell"></param>
        public static void RestoreOriginalWell(this GLDesignOperation operation, Equipment cuurentWell, bool changeBranchEnd, WellHead tempWell)
        {
            // The host is resolved before any transaction opens because the second transaction
            // needs it to reach the equipment accessor for deletion.
            var accessor = ServiceDirectory.GetService<IDomainObjectHost>();
            // References are restored in their own committed transaction before the temporary well
            // is deleted. As a result, the operation never points at a well that has already been
            // removed.
            using (var tx = Infrastructure.Data.NuDataManager.NewTransaction())
            {
                tx.Lock(operation);
                tx.Lock(operation.Context);
                operation.Context = cuurentWell;
                operation.Producer = cuurentWell;
                // This must receive the flag that AssignTemporaryWell produced. Otherwise the
                // branch terminator can be left pointing at the deleted temporary well, or be
                // replaced when it never referred to the producer.
                if (changeBranchEnd)
                    operation.BranchTerminator = cuurentWell;
                tx.Commit();
            }
            using (var tx = Infrastructure.Data.NuDataManager.NewTransaction())
            {
                // The temporary well is locked again in the new transaction, since the lock from
                // the first transaction ended with its commit.
                tx.Lock(tempWell);
                EquipmentAccessor.GetFacadeAccessor(accessor).Delete(tempWell);
                tx.Commit();
            }
        }

        /// <summary>
        ///     Generate a temporary well and assign to model
        /// </summary>
        /// <param name="operation"></param>
        /// <param name="changeBranchEnd"></param>
        /// <returns></returns>
        public static WellHead AssignTemporaryWell(this GLDesignOperation operation, out bool changeBranchEnd)
        {
            // The comparison has to happen before Producer is replaced, because afterwards it
            // could no longer tell whether the terminator and the producer were the same object.
            // The caller keeps this flag and passes it back to RestoreOriginalWell.
            changeBranchEnd = operation.BranchTerminator == operation.Producer;
            WellHead tempWell;
            using (var tx = Infrastructure.Data.NuDataManager.NewTransaction())
            {
                tx.Lock(operation);
                tx.Lock(operation.Context);
                // CloneWell returns null unless Context is a WellHead whose IsGood is true. The
                // following lines use the result straight away, so that precondition must hold on
                // entry.
                tempWell = CloneWell(operation.Context as ModelItem);
                tx.Lock(tempWell);
                // Gas-lift valves are switched on only for the clone, so the user's real well
                // keeps its own setting.
                tempWell.UseGasliftValve = true;
                if (changeBranchEnd)
                    operation.BranchTerminator = tempWell;
                // Context and Producer both move to the clone in the same transaction. The engine
                // run then sees one consistent well, and the real well stays untouched until
                // RestoreOriginalWell.
                operation.Context = tempWell;
                operation.Producer = tempWell;
                tx.Commit();
            }
            return tempWell;
        }

        /// <summary>
        ///     Clone the well to generate a temporary well
        /// </summary>
        /// <param name="sourceItem"></param>
        /// <returns></returns>
        public static WellHead CloneWell(ModelItem sourceItem)
        {
            // Returns null without creating anything when the item is not a WellHead or is not in
            // a good state.
            var wellHead = sourceItem as WellHead;
            if (wellHead == null || !sourceItem.IsGood)
            {
                return null;
            }

            // A fresh GUID string is used as the version key, so repeated clones of the same well
            // never collide. The copy is hidden from the user and gets a "_TEMP" suffix, so
            // "Producer1" becomes "Producer1_TEMP".
            var w = FacadeAccessor.CreateVersion(wellHead, Guid.NewGuid().ToString());
            w.IsHidden = true;
            w.Name = wellHead.Name + "_TEMP";
            return w;
        }

        /// <summary>
        ///     Process and write messages to Message Center
        /// </summary>
        /// <param name="messages"></param>
        /// <param name="engineOutputLogger"></param>
        public static void WriteMessagesToMessageCenter(this IList<MessageItem> messages, string context, Action<string> engineOutputLogger)
        {
            // Each severity maps to an action, and the map is rebuilt on every call so the lambdas
            // capture the current context and logger. Diagnostics are dropped. Info goes only to
            // the context log. Warnings go to the log and to the engine output with a "Warning "
            // prefix. Errors get the "Error " prefix in the log, but the raw text goes to the
            // engine output. Fatal messages are logged as errors only.
            var processMessage = new Dictionary<MessageType, Action<string>>
            {
                {MessageType.ES_DIAGNOSTIC, s => { }},
                {MessageType.ES_INFO, s => ContextCoreLogger.Info(s, context)},
                {
                    MessageType.ES_WARNING, s =>
                    {
                        ContextCoreLogger.Warn(s, context);
                        engineOutputLogger("Warning "+s);
                    }
                },
                {
                    MessageType.ES_ERROR, s =>
                    {
                        ContextCoreLogger.Error("Error " + s, context);
                        engineOutputLogger(s);
                    }
                },
                {MessageType.ES_FATAL, s => { ContextCoreLogger.Error(s, context); }}
            };
            foreach (var message in messages)
            {
                // The indexer lookup throws KeyNotFoundException for any severity that has no
                // entry above, which stops processing of the remaining messages.
                processMessage[message.Severity](message.Message);
            }
        }

        /// <summary>
        ///     Save the model string as UnstructureDataItem
        /// </summary>
        /// <param name="operation"></param>
        /// <param name="contentsToSave"></param>
        /// <param name="isSummary"></param>
        /// <returns></returns>
        public static UnstructureDataItem SaveStream(IOperation operation, string contentsToSave, bool isSummary)
        {
            // The summary flag decides only the result type label; the content is stored the same
            // way either way.
            var simulationResultType = isSummary ? "Gas-Lift Summary" : "Gas-Lift Advanced Output";

            // A null operation or blank content yields null instead of an empty item.
            // AddOutputAndSummaryContents relies on that null to skip adding anything.
            if (operation == null ||
                string.IsNullOrWhiteSpace(contentsToSave))
            {
                return null;
            }

            var resultService = NuSystem.GetService<IResultService>();
            // The content is wrapped in a stream positioned at zero, so the result service reads
            // it from the start. The using block disposes the stream after the item is created.
            using (var serviceResultStream = GenerateStreamFromString(contentsToSave))
            {
                var resultDataItem = resultService.CreateBinaryDataItem(simulationResultType,
                                                                        CoreResourceStrings.DatastreamMIME_PlainText,
                                                                        "", serviceResultStream);
                serviceResultStream.Close();
                return resultDataItem;
            }
        }

        /// <summary>
        /// Validate the distinct values
        /// </summary>
        /// <param name="itemName"></param>
        /// <param name="issues"></param>
        /// <param name="rules"></param>
        /// <param name="operation"></param>
        public static void ValidateSensitivities(string itemName, ConcurrentDictionary<ValidationIssueKey, ValidationIssue> issues, Dictionary<ValidationRuleKey, ValidationRule> rules, SingleBranchOperation operation)
        {
            var parentName = new StringBuilder();
            parentName.Append(itemName);
            parentName.Append(CoreResourceStrings.Validation_PathSeparator);
            parentName.Append(CoreResourceStrings.Validation_PT_SensitivityData);
            // Only the distinct-value limit check runs here; the checks themselves live in
            // ValidateSensitivityDistinctValues.
            ValidateSensitivityDistinctValues(itemName, issues, operation);
        }

        public static void ConvertPressure(double[] pressure)
        {
            // The array is overwritten in place, so callers must not reuse it expecting
            // engine-unit pressures afterwards.
            var converter = UnitConverterFactory.GetEngineToSI(SimulationUnits.Pressure);

            for (int i = 0; i < pressure.Count(); i++)
            {
                pressure[i] = converter(pressure[i]);
            }
        }

        public static void ConvertDepth(double[] depth)
        {
            var converter = UnitConverterFactory.GetEngineToSI(Units.Measurements.Elevation);

            for (int i = 0; i < depth.Count(); i++)
            {
                // The sign is flipped before conversion, so an engine depth of 1000 is converted
                // as -1000. Profile depths therefore come out as negative elevations.
                depth[i] = converter(depth[i] * -1); //  negative
            }
        }

        public static void ConvertGasRate(double[] gasRate)
        {
            // Standard gas rates are converted in place from engine units to SI.
            var converter = UnitConverterFactory.GetEngineToSI(SimulationUnits.GasRateStd);

            for (int i = 0; i < gasRate.Count(); i++)
            {
                gasRate[i] = converter(gasRate[i]);
            }
        }

        public static void ConvertLiquidRate(double[] liqRate)
        {
            // Standard liquid rates are converted in place from engine units to SI.
            var converter = UnitConverterFactory.GetEngineToSI(SimulationUnits.LiquidRateStd);

            for (int i = 0; i < liqRate.Count(); i++)
            {
                liqRate[i] = converter(liqRate[i]);
            }
        }

        /// <summary>
        ///     Generate gaslift request parameters
        /// </summary>
        /// <param name="operation"></param>
        /// <returns></returns>
        public static DIPRequestMessage GenerateDIPRequestMessage(IDipOperation operation)
        {
            // Every numeric field passes through ConvertValueToEngine, so an unset (NaN) input
            // reaches the engine as -1e31 and not as NaN. Friction is included only for the
            // FrictionElevation gradient type. Existing spacing is used for both CurrentSpacing
            // and ValvePortDepth. GetCalcMode and GetProfileType throw for values they do not
            // handle, so the request cannot be built for those settings.
            var message = new DIPRequestMessage
            {
                injectionGas = new InjectionGas
                {
                    casingHeadPressure = ConvertValueToEngine(SimulationUnits.Pressure, operation.OperatingInjPressure),
                    injectionGasSpecificGravity = ConvertValueToEngine(SimulationUnits.Dimensionless, operation.SG),
                    injectionGasTemperatureAtSurface = ConvertValueToEngine(SimulationUnits.ValveTempStd, operation.SurfaceGasTemperature),
                    kickoffPressure = ConvertValueToEngine(SimulationUnits.Pressure, operation.KickoffPressure),
                    gasInjectionRate = ConvertValueToEngine(SimulationUnits.GasRateStd, operation.TargetInjectionRate),
                    withFriction = operation.PressureGradientType == PressureGradientType.FrictionElevation
                },
                calculationMode = GetCalcMode(operation),
                maxTVD = ConvertValueToEngine(Units.Measurements.MeasuredDepth, operation.MaxInjectonTVD),
                minValveInjectionDP = ConvertValueToEngine(SimulationUnits.Pressure, operation.MinValveInjectionDP),
                productionProfileType = GetProfileType(operation),
                liquidFlowrate = ConvertValueToEngine(SimulationUnits.LiquidRateStd, operation.LiquidProdRate),
                tubingHeadPressure = ConvertValueToEngine(SimulationUnits.Pressure, operation.OutletPressure),
                useExistingSpacing = operation.DesignSpacingType == DesignSpacingType.CurrentSpacing || operation.DesignSpacingType == DesignSpacingType.ValvePortDepth

            };
            return message;
        }

        /// <summary>
        ///     Gets a directory to execute the operation calculation in, and create temporary files.
        /// </summary>
        /// <returns>Directory in which to execute the calculation.</returns>
        public static string GetOperationWorkingDirectory()
        {
            // Find our current session directory.
            string currentWorkingDirectory = string.Empty;
            // The calculation runs next to the saved model when one exists.
            IArchiveService archivService = ServiceDirectory.GetService<IArchiveService>();

            if (archivService != null)
            {
                currentWorkingDirectory = Path.GetDirectoryName(archivService.WorkingModelPath);
            }

            // The temp path is the fallback both when no archive service is registered and when
            // the model path yields no directory. GetDirectoryName returns null or empty for those
            // inputs, and IsNullOrEmpty covers both.
            if (string.IsNullOrEmpty(currentWorkingDirectory))
            {
                currentWorkingDirectory = TempRandomFile.GetTempPath();
            }

            return currentWorkingDirectory;
        }

        /// <summary>
        ///     Writes PST file to disk for debugging
        /// </summary>
        /// <param name="operation"></param>
        /// <param name="currentWorkingDirectory"></param>
        /// <param name="ret"></param>
        public static void WriteTempPstFile(this SingleBranchOperation operation, string currentWorkingDirectory, string ret)
        {
            // The file is named after the operation, for example "dip_Design1.json". A blank name
            // gets a GUID instead, so unnamed operations write separate files. A named operation
            // overwrites its previous file, since append is false.
            var pstOutputfilename = string.Format("dip_{0}.json", string.IsNullOrWhiteSpace(operation.Name) ? Guid.NewGuid().ToString() : operation.Name);
            var finalDebugPath = Path.Combine(currentWorkingDirectory, pstOutputfilename);
            // Encoding.Default is the platform's default encoding, so the bytes written depend on
            // the runtime and the machine.
            using (var writer = new StreamWriter(finalDebugPath, false, Encoding.Default))
            {
                writer.Write(ret);
                writer.Flush();
            }
        }

        /// <summary>
        /// Gets the file path.
        /// </summary>
        /// <param name="operation">The operation.</param>
        /// <param name="currentWorkingDirectory">The current working directory.</param>
        /// <returns>System.String.</returns>
        public static string GetFilePath(StandardDomain.Operation operation, string currentWorkingDirectory)
        {
            // The file name comes from GasliftDesignOperationService.DefineFilename, so this path
            // matches whatever name that service uses for the operation.
            var fileName = GasliftDesignOperationService.DefineFilename(operation);
            var finalDebugPath = Path.Combine(currentWorkingDirectory, fileName);
            return finalDebugPath;
        }

        /// <summary>
        /// Adds the scalar results.
        /// </summary>
        /// <param name="dipResults">The dip results.</param>
        /// <param name="operation">The operation.</param>
        /// <param name="profileResults">The profile results.</param>
        /// <param name="resultService">The result service.</param>
        /// <param name="calculationType">Type of the calculation.</param>
        /// <param name="designMethodType">Type of the design method.</param>
        /// <param name="liquidFlowrate">The liquid flowrate.</param>
        /// <param name="gasInjectionRate">The gas injection rate.</param>
        /// <param name="injectionGasPressure">The injection gas pressure.</param>
        /// <param name="reservoirPressure"> </param>
        public static IEnumerable<string> AddScalarResults(this IDIPResults dipResults,
            IOperation operation,
            List<DataItem> profileResults,
            IResultService resultService,
            SolutionPointType calculationType,
            int designMethodType,
            double liquidFlowrate,
            double gasInjectionRate,
            double injectionGasPressure,
            double reservoirPressure)
        {
            //deepestIP
            var deepestIP = ConvertValueToSI(Units.Measurements.MeasuredDepth, dipResults.DeepestInjectionPoint * -1);
            // The deepest injection point is negated before conversion, matching the sign used for
            // the other depth outputs. Because it is the first item added, it sits at the head of
            // profileResults.
            profileResults.Add(resultService.CreateScalarDataItem(
                OperationOutputs.GasInj_DIT,
                OperationOutputs.GasInj_MD,
                "",
                OperationOutputs.GasInj_DIT,
                OperationOutputs.GasInj_MD,
                deepestIP));

            //update results to SI
            switch (calculationType)
            {
                // Only the quantity the engine solved for is replaced by the engine's result,
                // converted to SI; the other three keep the caller's values. For example, with
                // InjectionRate the gas rate becomes the converted CalculationModeResult, while
                // reservoir pressure, injection pressure and liquid rate pass through unchanged. A
                // type not listed replaces none of them.
                case SolutionPointType.ReservoirPressure:
                    reservoirPressure = ConvertValueToSI(SimulationUnits.Pressure, dipResults.CalculationModeResult);
                    break;
                case SolutionPointType.InjectionPressure:
                    injectionGasPressure = ConvertValueToSI(SimulationUnits.Pressure, dipResults.CalculationModeResult);
                    break;
                case SolutionPointType.InjectionRate:
                    gasInjectionRate = ConvertValueToSI(SimulationUnits.GasRateStd, dipResults.CalculationModeResult);
                    break;
                case SolutionPointType.LiquidProdRate:
                    liquidFlowrate = ConvertValueToSI(SimulationUnits.LiquidRateStd, dipResults.CalculationModeResult);
                    break;
            }
            //reservoirPressure
            profileResults.Add(resultService.CreateScalarDataItem(
                OperationOutputs.ReservoirPressure,
                SimulationUnits.Pressure,
                "",
                OperationOutputs.ReservoirPressure,
                SimulationUnits.Pressure,
                reservoirPressure));

            //injectionGasPressure
            profileResults.Add(resultService.CreateScalarDataItem(
                OperationOutputs.InjectionGasPressure,
                SimulationUnits.Pressure,
                "",
                OperationOutputs.InjectionGasPressure,
                SimulationUnits.Pressure,
                injectionGasPressure));

            //gasInjectionRate
            profileResults.Add(resultService.CreateScalarDataItem(
                OperationOutputs.GasRate,
                SimulationUnits.GasRateStd,
                "",
                OperationOutputs.GasRate,
                SimulationUnits.GasRateStd,
                gasInjectionRate));

            //liquidFlowrate 
            profileResults.Add(resultService.CreateScalarDataItem(
                OperationOutputs.LiquidRate,
                SimulationUnits.LiquidRateStd,
                "",
                OperationOutputs.LiquidRate,
                SimulationUnits.LiquidRateStd,
                liquidFlowrate));

            //designMethodType 
            profileResults.Add(resultService.CreateScalarDataItem(
                OperationOutputs.DesignMethodType,
                OperationOutputs.DesignMethodType,
                "",
                OperationOutputs.DesignMethodType,
                OperationOutputs.DesignMethodType,
                designMethodType));


            // serialize Output File
            AddOutputAndSummaryContents(dipResults, operation, profileResults);
            // The output and summary files are appended after all scalars. The returned text is
            // the deepest-point and solved-value block from DisplayDip, which shows the
            // unconverted engine values.
            return DisplayDip(dipResults, calculationType);
        }

        /// <summary>
        /// Adds the output and summary contents.
        /// </summary>
        /// <param name="dipResults">The dip results.</param>
        /// <param name="operation">The operation.</param>
        /// <param name="profileResults">The profile results.</param>
        public static void AddOutputAndSummaryContents(this IDIPResults dipResults, IOperation operation, List<DataItem> profileResults)
        {
            // The full output file is saved first and then the summary, each only if SaveStream
            // produced an item. Up to two items are added, and blank contents add nothing.
            var contentsToSave = dipResults.OutputFileContent;
            var file = SaveStream(operation, contentsToSave, false);
            if (file != null)
            {
                profileResults.Add(file);
            }
            contentsToSave = dipResults.SummaryFileContent;
            file = SaveStream(operation, contentsToSave, true);
            if (file != null)
            {
                profileResults.Add(file);
            }
        }

        /// <summary>
        /// Adds the pressure profile results.
        /// </summary>
        /// <param name="dipResults">The dip results.</param>
        /// <param name="resultService">The result service.</param>
        /// <param name="allResults">All results.</param>
        public static void AddPressureProfileResults(this IDIPResults dipResults, IResultService resultService, List<ArrayDimension> allResults)
        {
            //Gas injection profile
            var gip = dipResults.GasInjectionProfile;
            // Item1 of each profile tuple is pressure and Item2 is depth, all still in engine
            // units at this point.
            var gipP = gip.Select(e => e.Item1).ToArray();
            var gipD = gip.Select(e => e.Item2).ToArray();

            //Friction Production curve
            var pro = dipResults.ProductionProfile;
            var proP = pro.Select(e => e.Item1).ToArray();
            var proD = pro.Select(e => e.Item2).ToArray();

            //gas injection kickoff profile
            var gipKo = dipResults.GasInjectionKickoffProfile;
            var gipKOP = gipKo.Select(e => e.Item1).ToArray();
            var gipKOD = gipKo.Select(e => e.Item2).ToArray();
            // Only the gas-injection arrays are checked. If that profile is missing, empty or
            // mismatched, nothing at all is added, including the production and kickoff curves.
            // The other two profiles are not checked.
            if (!IsValidArrays(gipP, gipD))
                return;
            // Conversion happens in place, and ConvertDepth negates depths, so all six vectors
            // carry SI pressures and negative elevations.
            ConvertToResultServiceUnit(gipP, gipD);
            ConvertToResultServiceUnit(proP, proD);
            ConvertToResultServiceUnit(gipKOP, gipKOD);
            // serialize friction
            var p = resultService.CreateDoubleVector(OperationOutputs.GasInj_MD, null, OperationOutputs.GasInj_P, SimulationUnits.Pressure, gipP);
            var d = resultService.CreateDoubleVector(OperationOutputs.GasInj_MD, null, OperationOutputs.GasInj_MD, Units.Measurements.Elevation, gipD);

            //serialize friction production 
            var pFristion = resultService.CreateDoubleVector(OperationOutputs.GasInj_MD, null, OperationOutputs.PressureProfile, SimulationUnits.Pressure, proP);
            var dFristion = resultService.CreateDoubleVector(OperationOutputs.GasInj_MD, null, OperationOutputs.DepthProfile, Units.Measurements.Elevation, proD);

            //serialize gipKo
            var pGipKo = resultService.CreateDoubleVector(OperationOutputs.GasInj_MD, null, OperationOutputs.GasInjKoP, SimulationUnits.Pressure, gipKOP);
            var dGipKo = resultService.CreateDoubleVector(OperationOutputs.GasInj_MD, null, OperationOutputs.GasInjKoD, Units.Measurements.Elevation, gipKOD);

            // The three pressure vectors are added first and then the three depth vectors, each
            // group in the order gas injection, production, kickoff.
            allResults.Add(p);
            allResults.Add(pFristion);
            allResults.Add(pGipKo);
            allResults.Add(d);
            allResults.Add(dFristion);
            allResults.Add(dGipKo);
        }

        /// <summary>
        /// Adds the liquid level results.
        /// </summary>
        /// <param name="gasliftResults">The gaslift results.</param>
        /// <param name="resultService">The result service.</param>
        /// <param name="allResults">All results.</param>
        public static void AddLiquidLevelResults(this IGasLiftResults gasliftResults, IResultService resultService, List<ArrayDimension> allResults)
        {
            //Gas injection profile
            var liquidLevel = gasliftResults.StaticLiquidLevel;
            // The static liquid level is a two-point line. X of each point is the pressure and Y
            // is the depth, giving two-element arrays.
            var liquidLevelP = new[] { liquidLevel.Item1.X, liquidLevel.Item2.X };
            var liquidLevelD = new[] { liquidLevel.Item1.Y, liquidLevel.Item2.Y };
            ConvertToResultServiceUnit(liquidLevelP, liquidLevelD);
            // serialize friction
            var p = resultService.CreateDoubleVector(OperationOutputs.StaticLiquidLevel, null, OperationOutputs.StaticPressureAtReference, SimulationUnits.Pressure, liquidLevelP);
            var d = resultService.CreateDoubleVector(OperationOutputs.StaticLiquidLevel, null, OperationOutputs.StaticTVDAtReference, Units.Measurements.Elevation, liquidLevelD);

            allResults.Add(p);
            allResults.Add(d);
        }

        /// <summary>
        /// Adds the gradient results.
        /// </summary>
        /// <param name="gasliftResults">The gaslift results.</param>
        /// <param name="resultService">The result service.</param>
        /// <param name="allResults">All results.</param>
        public static void AddGradientResults(this IGasLiftResults gasliftResults, IResultService resultService, List<ArrayDimension> allResults)
        {
            //Gradient
            var gradientLiquidLevel = gasliftResults.GradientLines;
            // With no gradient lines, nothing is added, so the result list has no gradient vectors
            // at all and not empty ones.
            if (gradientLiquidLevel.Count == 0)
            {
                return;
            }
            var liquidLevelP = new List<double>();
            var liquidLevelD = new List<double>();
            // Each line contributes its two endpoints, so n lines give 2n values per array. X
            // values collect in liquidLevelD and Y values in liquidLevelP.
            foreach (var gradientLine in gradientLiquidLevel)
            {
                liquidLevelD.AddRange(new[] { gradientLine.Item1.X, gradientLine.Item2.X });
                liquidLevelP.AddRange(new[] { gradientLine.Item1.Y, gradientLine.Item2.Y });
            }
            // The X array becomes p and is converted and stored as pressure. The Y array becomes d
            // and is converted, negated and stored as depth. Two lines with X values 100, 200,
            // 200, 300 therefore give a four-value pressure vector.
            var p = liquidLevelD.ToArray();
            var d = liquidLevelP.ToArray();
            ConvertToResultServiceUnit(p, d);
            // serialize friction
            var pGradient = resultService.CreateDoubleVector(OperationOutputs.Gradient, null, OperationOutputs.GradientP, SimulationUnits.Pressure, p);
            var dGradient = resultService.CreateDoubleVector(OperationOutputs.Gradient, null, OperationOutputs.GradientD, Units.Measurements.Elevation, d);

            allResults.Add(pGradient);
            allResults.Add(dGradient);
        }

        /// <summary>
        ///     Add gradient for PpMax curve
        /// </summary>
        /// <param name="gasliftResults"></param>
        /// <param name="resultService"></param>
        /// <param name="allResults"></param>
        public static void AddGradientResultsPpMax(this IGasLiftResults gasliftResults, IResultService resultService, List<ArrayDimension> allResults)
        {
            //Gradient
            var gradientLiquidLevel = gasliftResults.PPMaxLines;
            // Unlike AddGradientResults, there is no empty check here. An empty PPMax list still
            // adds two zero-length vectors.
            var liquidLevelP = new List<double>();
            var liquidLevelD = new List<double>();
            foreach (var gradientLine in gradientLiquidLevel)
            {
                liquidLevelD.AddRange(new[] { gradientLine.Item1.X, gradientLine.Item2.X });
                liquidLevelP.AddRange(new[] { gradientLine.Item1.Y, gradientLine.Item2.Y });
            }
            // As in AddGradientResults, X endpoints end up in the pressure vector and Y endpoints
            // in the depth vector.
            var p = liquidLevelD.ToArray();
            var d = liquidLevelP.ToArray();
            ConvertToResultServiceUnit(p, d);
            // serialize friction
            var pGradient = resultService.CreateDoubleVector(OperationOutputs.GradientPPMax, null, OperationOutputs.GradientPP, SimulationUnits.Pressure, p);
            var dGradient = resultService.CreateDoubleVector(OperationOutputs.GradientPPMax, null, OperationOutputs.GradientPD, Units.Measurements.Elevation, d);

            allResults.Add(pGradient);
            allResults.Add(dGradient);
        }

        /// <summary>
        /// Adds the valve results.
        /// </summary>
        /// <param name="designResults">The design results.</param>
        /// <param name="resultService">The result service.</param>
        /// <param name="allResults">All results.</param>
        /// <param name="operation">The operation.</param>
        public static IEnumerable<string> AddValveResults(this IGasLiftResults designResults, IResultService resultService, List<ArrayDimension> allResults, GLDesignOperation operation)
        {
            //Valve
            var valves = designResults.UnloadingValves;
            var depths = new List<double>();
            var ids = new List<double>();
            var ptros = new List<double>();
            var ptrds = new List<double>();
            var pvoAtSeats = new List<double>();
            var pops = new List<double>();
            var pvcAtSeats = new List<double>();
            var pds = new List<double>();
            var psos = new List<double>();
            var pscs = new List<double>();
            var tptros = new List<double>();
            var tas = new List<double>();
            var tis = new List<double>();
            var tps = new List<double>();
            var pies = new List<double>();
            var ppes = new List<double>();
            var designedUnloadingGasRates = new List<double>();
            var actualUnloadingGasRates = new List<double>();
            var actualUnloadingLiquidRates = new List<double>();
            var status = new List<double>();
            var psps = new List<double>();
            var series = new List<string>();
            var manufacturers = new List<string>();
            var valveSize = new List<double>();
            var zvalues = new List<double>();
            var pPMins = new List<double>();
            var yPMax = new List<double>();
            var pPMax = new List<double>();
            // One entry per unloading valve is pushed to every list, so all lists stay the same
            // length and are index-aligned with ids.
            for (var i = 0; i <= valves.Count - 1; i++)
            {
                //ppmin ppmax
                zvalues.Add(ConvertValueToSI(Units.Measurements.Elevation, valves[i].PpMin.Item2 * -1));
                pPMins.Add(ConvertValueToSI(SimulationUnits.Pressure, valves[i].PpMin.Item1));

                yPMax.Add(ConvertValueToSI(Units.Measurements.Elevation, valves[i].PpMax.Item2 * -1));
                pPMax.Add(ConvertValueToSI(SimulationUnits.Pressure, valves[i].PpMax.Item1));

                //unloading valves
                depths.Add(ConvertValueToSI(Units.Measurements.MeasuredDepth, valves[i].Depth) * -1);
                ids.Add(valves[i].Id);
                ptros.Add(ConvertValueToSI(SimulationUnits.Pressure, valves[i].Ptro));
                ptrds.Add(ConvertValueToSI(SimulationUnits.Pressure, valves[i].Ptrd));
                // An Id of -1 marks the operating valve. Its Pvo, Pvc, Pd, Pso, Psc and Psp
                // entries become NaN, so those curves have a gap at that valve, while Ptro, Pop
                // and the temperatures are still reported.
                var isOpValve = valves[i].Id == -1;
                // Pvo is collected into pops and Pop into pvoAtSeats. Because the vectors below
                // cross them again, the POP output carries Pop for every valve, and the PVOatSEAT
                // output carries Pvo, with NaN for the operating valve.
                pops.Add(isOpValve ? double.NaN : ConvertValueToSI(SimulationUnits.Pressure, valves[i].Pvo));
                pvoAtSeats.Add(ConvertValueToSI(SimulationUnits.Pressure, valves[i].Pop));
                pvcAtSeats.Add(isOpValve ? double.NaN : ConvertValueToSI(SimulationUnits.Pressure, valves[i].Pvc));
                pds.Add(isOpValve ? double.NaN : ConvertValueToSI(SimulationUnits.Pressure, valves[i].Pd));
                psos.Add(isOpValve ? double.NaN : ConvertValueToSI(SimulationUnits.Pressure, valves[i].Pso));
                pscs.Add(isOpValve ? double.NaN : ConvertValueToSI(SimulationUnits.Pressure, valves[i].Psc));
                tptros.Add(ConvertValueToSI(SimulationUnits.ValveTempStd, valves[i].Tptro));
                tas.Add(ConvertValueToSI(SimulationUnits.ValveTempStd, valves[i].Ta));
                tis.Add(ConvertValueToSI(SimulationUnits.ValveTempStd, valves[i].Ti));
                tps.Add(ConvertValueToSI(SimulationUnits.ValveTempStd, valves[i].Tp));
                pies.Add(ConvertValueToSI(SimulationUnits.Pressure, valves[i].Pi));
                ppes.Add(ConvertValueToSI(SimulationUnits.Pressure, valves[i].Pp));
                designedUnloadingGasRates.Add(ConvertValueToSI(SimulationUnits.GasRateStd, valves[i].DesignUnloadingGasInjectionRate));
                actualUnloadingGasRates.Add(ConvertValueToSI(SimulationUnits.GasRateStd, valves[i].ActualUnloadingGasInjectionRate));
                actualUnloadingLiquidRates.Add(ConvertValueToSI(SimulationUnits.LiquidRateStd, valves[i].ActualUnloadingLiquidRate));
                status.Add((int)valves[i].Status);
                psps.Add(isOpValve ? double.NaN : ConvertValueToSI(SimulationUnits.Pressure, valves[i].Psp));
                // Series, manufacturer and size are the operation's single settings, repeated for
                // every row so these vectors line up with the per-valve ones.
                series.Add(operation.Series);
                manufacturers.Add(operation.Manufacturer);
                valveSize.Add(operation.ValveSize);
            }
            // This runs before any vector is created, so the optional Ptro offset is already in
            // the ptros list that is serialized below.
            FixOperatingValvePtro(operation, ids, ptros);

            //designvalve depths
            IEnumerable<string> log = Enumerable.Empty<string>();
            // With no valves, nothing is added to allResults. The loop and FixOperatingValvePtro
            // had no entries to work on.
            if (designResults.UnloadingValves.Count < 1)
                return Enumerable.Empty<string>();

            //TVD
            WellHead wellHead = operation.Context as WellHead;
            if (wellHead == null)
                throw new ArgumentNullException(CoreResourceStrings.Error_Unexpected_WellHeadIsNull);

            // Surveys are loaded only when the trajectory has a survey type. Otherwise an empty
            // list goes to GetMDFromTVD together with SurveyType.None.
            var sortedSurveys = new List<TrajectoryMeasurement>();
            if (wellHead.DefaultBorehole.Trajectory.SurveyType != SurveyType.None)
            {
                sortedSurveys = WellTrajectory.GetSortedTrajectoryMeasurements(wellHead.DefaultBorehole.Trajectory).ToList();
            }

            // The negative depths collected above are treated as TVD and mapped to measured depth,
            // giving a second, MD-based depth vector aligned with the first.
            var mds = depths.Select(tvd => WellPathUtility_Spatial.GetMDFromTVD(tvd, wellHead.DefaultBorehole.Trajectory.SurveyType, sortedSurveys)).ToList();


            //create serialized arrays
            var depthOutput = resultService.CreateDoubleVector(GasLiftOperationOutputs.GasLiftDumpOrInject_TVD, null, GasLiftOperationOutputs.GasLiftDumpOrInject_TVD, Units.Measurements.MeasuredDepth, depths);
            var depthOutputMd = resultService.CreateDoubleVector(GasLiftOperationOutputs.GasLiftDumpOrInject_MD, null, GasLiftOperationOutputs.GasLiftDumpOrInject_MD, Units.Measurements.MeasuredDepth, mds);
            var idOutput = resultService.CreateDoubleVector(GasLiftOperationOutputs.GasLiftDumpOrInject_TVD, null, GasLiftOperationOutputs.GasLiftDumpOrInject_ID, OperationOutputs.DesignMethodType, ids);
            var ptroOutput = resultService.CreateDoubleVector(GasLiftOperationOutputs.GasLiftDumpOrInject_TVD, null, GasLiftOperationOutputs.GasLiftDumpOrInject_PTRO, SimulationUnits.Pressure, ptros);
            var ptrdOutput = resultService.CreateDoubleVector(GasLiftOperationOutputs.GasLiftDumpOrInject_TVD, null, GasLiftOperationOutputs.GasLiftDumpOrInject_PTRD, SimulationUnits.Pressure, ptrds);
            var popOutput = resultService.CreateDoubleVector(GasLiftOperationOutputs.GasLiftDumpOrInject_TVD, null, GasLiftOperationOutputs.GasLiftDumpOrInject_POP, SimulationUnits.Pressure, pvoAtSeats);
            var pvoatseatOutput = resultService.CreateDoubleVector(GasLiftOperationOutputs.GasLiftDumpOrInject_TVD, null, GasLiftOperationOutputs.GasLiftDumpOrInject_PVOatSEAT, SimulationUnits.Pressure, pops);
            var pvcatseatOutput = resultService.CreateDoubleVector(GasLiftOperationOutputs.GasLiftDumpOrInject_TVD, null, GasLiftOperationOutputs.GasLiftDumpOrInject_PVCatSEAT, SimulationUnits.Pressure, pvcAtSeats);
            var pdOutput = resultService.CreateDoubleVector(GasLiftOperationOutputs.GasLiftDumpOrInject_TVD, null, GasLiftOperationOutputs.GasLiftDumpOrInject_PD, SimulationUnits.Pressure, pds);
            var psoOutput = resultService.CreateDoubleVector(GasLiftOperationOutputs.GasLiftDumpOrInject_TVD, null, GasLiftOperationOutputs.GasLiftDumpOrInject_PSO, SimulationUnits.Pressure, psos);
            var pscOutput = resultService.CreateDoubleVector(GasLiftOperationOutputs.GasLiftDumpOrInject_TVD, null, GasLiftOperationOutputs.GasLiftDumpOrInject_PSC, SimulationUnits.Pressure, pscs);
            var pspOutput = resultService.CreateDoubleVector(GasLiftOperationOutputs.GasLiftDumpOrInject_TVD, null, GasLiftOperationOutputs.GasLiftDumpOrInject_PSP, SimulationUnits.Pressure, psps);
            var tptroOutput = resultService.CreateDoubleVector(GasLiftOperationOutputs.GasLiftDumpOrInject_TVD, null, GasLiftOperationOutputs.GasLiftDumpOrInject_TPTRO, SimulationUnits.ValveTempStd, tptros);
            var taOuput = resultService.CreateDoubleVector(GasLiftOperationOutputs.GasLiftDumpOrInject_TVD, null, GasLiftOperationOutputs.GasLiftDumpOrInject_TA, SimulationUnits.ValveTempStd, tas);
            var tiOutput = resultService.CreateDoubleVector(GasLiftOperationOutputs.GasLiftDumpOrInject_TVD, null, GasLiftOperationOutputs.GasLiftDumpOrInject_TI, SimulationUnits.ValveTempStd, tis);
            var tpOutput = resultService.CreateDoubleVector(GasLiftOperationOutputs.GasLiftDumpOrInject_TVD, null, GasLiftOperationOutputs.GasLiftDumpOrInject_TP, SimulationUnits.ValveTempStd, tps);
            var piOutput = resultService.CreateDoubleVector(GasLiftOperationOutputs.GasLiftDumpOrInject_TVD, null, GasLiftOperationOutputs.GasLiftDumpOrInject_PI, SimulationUnits.Pressure, pies);
            var pOutput = resultService.CreateDoubleVector(GasLiftOperationOutputs.GasLiftDumpOrInject_TVD, null, GasLiftOperationOutputs.GasLiftDumpOrInject_P, SimulationUnits.Pressure, ppes);
            var designUnloadingGasInjectionRateOutput = resultService.CreateDoubleVector(GasLiftOperationOutputs.GasLiftDumpOrInject_TVD, null, GasLiftOperationOutputs.GasLiftDumpOrInject_DesignedUnloadingGasRate, SimulationUnits.GasRateStd, designedUnloadingGasRates);
            var actualUnloadingGasInjectionRateOutput = resultService.CreateDoubleVector(GasLiftOperationOutputs.GasLiftDumpOrInject_TVD, null, GasLiftOperationOutputs.GasLiftDumpOrInject_ActualUnloadingGasRate, SimulationUnits.GasRateStd, actualUnloadingGasRates);
            var actualUnloadingLiquidRateOutput = resultService.CreateDoubleVector(GasLiftOperationOutputs.GasLiftDumpOrInject_TVD, null, GasLiftOperationOutputs.GasLiftDumpOrInject_ActualUnloadingLiquidRate, SimulationUnits.LiquidRateStd, actualUnloadingLiquidRates);
            var statusOutput = resultService.CreateDoubleVector(GasLiftOperationOutputs.GasLiftDumpOrInject_TVD, null, GasLiftOperationOutputs.GasLiftDumpOrInject_Status, OperationOutputs.DesignMethodType, status);
            var seriesOutput = resultService.CreateStringVector(GasLiftOperationOutputs.GasLiftDumpOrInject_TVD, null, GasLiftOperationOutputs.GasLiftDumpOrInject_Series, OperationOutputs.DesignMethodType, series);
            var manufacturersOutput = resultService.CreateStringVector(GasLiftOperationOutputs.GasLiftDumpOrInject_TVD, null, GasLiftOperationOutputs.GasLiftDumpOrInject_Manufacturer, OperationOutputs.DesignMethodType, manufacturers);
            var vsOutput = resultService.CreateDoubleVector(GasLiftOperationOutputs.GasLiftDumpOrInject_TVD, null, GasLiftOperationOutputs.GasLiftDumpOrInject_ValveSize, Units.Measurements.Diameter, valveSize);
            var zvalueOutput = resultService.CreateDoubleVector(GasLiftOperationOutputs.GasLiftDumpOrInject_TVD, null, GasLiftOperationOutputs.GasLiftDumpOrInject_ZValue, Units.Measurements.Elevation, zvalues);
            var pPMinOutput = resultService.CreateDoubleVector(GasLiftOperationOutputs.GasLiftDumpOrInject_TVD, null, GasLiftOperationOutputs.GasLiftDumpOrInject_PPMin, SimulationUnits.Pressure, pPMins);
            var zvaluePPMaxOutput = resultService.CreateDoubleVector(GasLiftOperationOutputs.GasLiftDumpOrInject_TVD, null, GasLiftOperationOutputs.GasLiftDumpOrInject_ZValuePPMax, Units.Measurements.Elevation, yPMax);
            var pPMaxOutput = resultService.CreateDoubleVector(GasLiftOperationOutputs.GasLiftDumpOrInject_TVD, null, GasLiftOperationOutputs.GasLiftDumpOrInject_PPMax, SimulationUnits.Pressure, pPMax);
            allResults.Add(depthOutput);
            allResults.Add(depthOutputMd);
            allResults.Add(idOutput);
            allResults.Add(ptroOutput);
            allResults.Add(ptrdOutput);
            allResults.Add(popOutput);
            allResults.Add(pvoatseatOutput);
            allResults.Add(pvcatseatOutput);
            allResults.Add(pdOutput);
            allResults.Add(psoOutput);
            allResults.Add(pscOutput);
            allResults.Add(seriesOutput);
            allResults.Add(manufacturersOutput);
            allResults.Add(vsOutput);

            allResults.Add(tptroOutput);
            allResults.Add(taOuput);
            allResults.Add(tiOutput);
            allResults.Add(tpOutput);
            allResults.Add(piOutput);
            allResults.Add(pOutput);
            allResults.Add(designUnloadingGasInjectionRateOutput);
            allResults.Add(actualUnloadingGasInjectionRateOutput);
            allResults.Add(actualUnloadingLiquidRateOutput);
            allResults.Add(statusOutput);
            allResults.Add(zvalueOutput);
            allResults.Add(pPMinOutput);
            allResults.Add(zvaluePPMaxOutput);
            allResults.Add(pPMaxOutput);
            allResults.Add(pspOutput);

            // The returned sequence is always empty in the shown code; it exists only to give
            // callers an enumerable result.
            return log;
        }

        /// <summary>
        ///     Subtract ptroffset if enabled
        ///     valveIds, except op valve, -1. if opValve, check the previous one.
        /// </summary>
        /// <param name="operation"></param>
        /// <param name="dummyIds"></param>
        /// <param name="dummyPtros"></param>
        public static void FixOperatingValvePtro(GLDesignOperation operation, List<double> dummyIds, List<double> dummyPtros)
        {
            // The offset is applied only when the operation allows an adjusted operating valve and
            // has a non-NaN offset. Otherwise the list is left as it is.
            int len = dummyIds.Count - 1;
            bool apply = operation.CanUseAdjustedOpValve
                         && DataHelper.IsNotNaN(operation.SubtractPFromPtro);

            if (!apply)
                return;

            // The loop stops at the first index that is either a negative filler ID or the last
            // one. At most one Ptro is changed. For ids [3, 2, -1], index 2 is a filler, so
            // ptros[1] is reduced. For ids [3, 2, 1], the last entry, ptros[2], is reduced. For
            // ids [3, -1, 2], ptros[0] is reduced.
            for (int i = 0; i <= len; i++)
            {
                bool isDummy = dummyIds[i] < 0;                         // -1 filler
                bool isLast = i == len;

                // need to look back one step?
                if ((isDummy || isLast) && dummyPtros.Count > i)
                {
                    //just need to remove ptroffset setting to previous gaslift
                    int refIdx = isDummy ? i - 1 : i;

                    // A filler at index 0 has no earlier valve to adjust, so it raises an
                    // exception instead of touching the list.
                    if (refIdx < 0)
                        throw new Exception("Unexpected data!");

                    // Both the current Ptro and the offset are taken into engine units and
                    // subtracted there. The result is converted back so the list stays in SI like
                    // the other entries.
                    double curPtroSI = ConvertValueToEngine(SimulationUnits.Pressure, dummyPtros[refIdx]);
                    double subPSI = ConvertValueToEngine(SimulationUnits.Pressure, operation.SubtractPFromPtro);
                    curPtroSI -= subPSI;
                    dummyPtros[refIdx] = ConvertValueToSI(SimulationUnits.Pressure, curPtroSI);         // 重新寫回 dummyPtros
                    break;
                }
            }
        }
        
        /// <summary>
        /// Gets the reservoir pressure.
        /// </summary>
        /// <param name="op">The op.</param>
        /// <returns>System.Double.</returns>
        public static double GetReservoirPressure(this IOperation op)
        {
            StandardDomain.Operation operation = op as StandardDomain.Operation;
            double rp = Double.NaN;
            // The pressure is returned only when exactly one boundary node is active. Zero active
            // nodes or several active nodes give NaN, so a caller cannot tell those two cases
            // apart by the value.
            var enabledBoundaryConditions = operation.BoundaryConditions.Where(bc => bc.BoundaryNode.IsActive).ToList();
            if (enabledBoundaryConditions.Count() == 1)
            {
                rp = enabledBoundaryConditions.First().Pressure;
            }
            return rp;
        }

        /// <summary>
        ///     ConvertValueToSI
        /// </summary>
        /// <param name="measurement"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        public static double ConvertValueToSI(string measurement, double value)
        {
            // NaN passes through untouched instead of going through the unit converter, so unset
            // values stay NaN in SI.
            if (double.IsNaN(value))
            {
                return value;
            }
            var converter = ModelUnitConverterFactory.ToSIConverter(measurement);
            return converter(value);
        }

        public static void AddTemperatureProfileResults(this IDIPResults dipResults, IResultService resultService, List<ArrayDimension> allResults)
        {
            // Gas injection profile
            var gip = dipResults.GasInjectionTemperatureProfile;
            var gipP = gip.Select(e => e.Item1).ToArray();
            var gipD = gip.Select(e => e.Item2).ToArray();

            // Production profile
            var pro = dipResults.ProductionTemperatureProfile;
            var proP = pro.Select(e => e.Item1).ToArray();
            var proD = pro.Select(e => e.Item2).ToArray();

            //Ambient profile
            var amb = dipResults.AmbientTemperatureProfile;
            var ambP = amb.Select(e => e.Item1).ToArray();
            var ambD = amb.Select(e => e.Item2).ToArray();

            // Each depth is converted first and then negated, so an engine depth of 1000 becomes
            // the negative SI elevation. The three profiles are converted independently and may
            // have different lengths.
            for (int i = 0; i < gipP.Length; i++)
            {
                gipP[i] = UnitConverterFactory.GetEngineToSI(SimulationUnits.ValveTempStd).Invoke(gipP[i]);
                gipD[i] = UnitConverterFactory.GetEngineToSI(Units.Measurements.Elevation).Invoke(gipD[i]) * -1.0;
            }

            for (int i = 0; i < proP.Length; i++)
            {
                proP[i] = UnitConverterFactory.GetEngineToSI(SimulationUnits.ValveTempStd).Invoke(proP[i]);
                proD[i] = UnitConverterFactory.GetEngineToSI(Units.Measurements.Elevation).Invoke(proD[i]) * -1.0;
            }

            for (int i = 0; i < ambP.Length; i++)
            {
                ambP[i] = UnitConverterFactory.GetEngineToSI(SimulationUnits.ValveTempStd).Invoke(ambP[i]);
                ambD[i] = UnitConverterFactory.GetEngineToSI(Units.Measurements.Elevation).Invoke(ambD[i]) * -1.0;
            }

            // Serialize
            var gipPTemperature = resultService.CreateDoubleVector(OperationOutputs.GasInj_MD, null, OperationOutputs.GasInj_T, SimulationUnits.ValveTempStd, gipP);
            var gipDTemperature = resultService.CreateDoubleVector(OperationOutputs.GasInj_MD, null, OperationOutputs.GasInj_MD, Units.Measurements.Elevation, gipD);
            var proPTemperature = resultService.CreateDoubleVector(OperationOutputs.Production_MD, null, OperationOutputs.Production_T, SimulationUnits.ValveTempStd, proP);
            var proDTemperature = resultService.CreateDoubleVector(OperationOutputs.Production_MD, null, OperationOutputs.Production_MD, Units.Measurements.Elevation, proD);
            var ambientPTemperature = resultService.CreateDoubleVector(OperationOutputs.Ambient_MD, null, OperationOutputs.Ambient_T, SimulationUnits.ValveTempStd, ambP);
            var ambientDTemperature = resultService.CreateDoubleVector(OperationOutputs.Ambient_MD, null, OperationOutputs.Ambient_MD, Units.Measurements.Elevation, ambD);

            // The three temperature vectors are added first and then the three depth vectors, in
            // the same order as AddPressureProfileResults.
            allResults.Add(gipPTemperature);
            allResults.Add(proPTemperature);
            allResults.Add(ambientPTemperature);
            allResults.Add(gipDTemperature);
            allResults.Add(proDTemperature);
            allResults.Add(ambientDTemperature);
        }

        private static void ValidateSensitivityDistinctValues(string itemName, ConcurrentDictionary<ValidationIssueKey, ValidationIssue> issues, SingleBranchOperation operation)
        {
            // Only the first sensitivity in the list is checked. The check is skipped when that
            // entry is inactive, has no values, or has a null base object or property owner.
            if (!operation.SensitivityList.Any())
                return;

            var sensitivity = operation.SensitivityList.First();
            if (sensitivity == null || sensitivity.ValuesList == null || !sensitivity.IsActive
                || DataHelper.IsNullObject(sensitivity.BaseObject) || DataHelper.IsNullObject(sensitivity.PropertyOwner))
                return;

            var values = sensitivity.ValuesList.ToList();
            // NaN entries do not count toward the limit, and an issue is raised only when the
            // count exceeds MaxSensitivityValues. With a limit of 10, eleven real values raise an
            // issue, while ten real values plus any number of NaNs do not.
            if (values.Count(x => !double.IsNaN(x.Value)) <= operation.MaxSensitivityValues)
                return;

            var propertyName = CoreResourceStrings.Validation_PT_SensitivityData;
            var path = new StringBuilder();
            path.Append(itemName);
            path.Append(CoreResourceStrings.Validation_PathSeparator);
            // The issue path is the item name, the path separator and the sensitivity property
            // name. The message includes the limit so the user sees the allowed count.
            var fullName = path.ToString() + propertyName;
            ValidationExtensions.AddNewIssue(new ValidationIssue(fullName, operation, propertyName, operation, null, ValidationMessageType.Others,
                string.Format(CoreResourceStrings.Validation_SimulationSensitivity_ValuesNumberLimit, operation.MaxSensitivityValues)), issues);
        }

        private static void ConvertToResultServiceUnit(double[] pressures, double[] depths)
        {
            // Both arrays are overwritten in place, pressures to SI and depths to negated SI
            // elevation.
            ConvertPressure(pressures);
            ConvertDepth(depths);
        }

        private static MemoryStream GenerateStreamFromString(string d)
        {
            var stream = new MemoryStream();
            // The writer is flushed but not disposed, because disposing a StreamWriter would also
            // close the memory stream before the caller reads it. The position is reset to zero so
            // reading starts at the beginning.
            var writer = new StreamWriter(stream);
            writer.Write(d);
            writer.Flush();
            stream.Position = 0;
            return stream;
        }
        /// <summary>
        /// Arrays count as valid only when both exist, have equal length and hold at least one
        /// value.
        /// </summary>
        private static bool IsValidArrays(double[] pressures, double[] depths)
        {
            if (pressures == null || depths == null)
                return false;
            if (pressures.Length != depths.Length)
                return false;
            if (pressures.Length == 0)
                return false;
            return true;
        }
        /// <summary>
        ///     ConvertValueToEngine
        /// </summary>
        /// <param name="measurement"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        private static double ConvertValueToEngine(string measurement, double value)
        {
            // NaN is sent to the engine as -1e31 and not as NaN. Real values go through the
            // model-to-engine converter.
            if (double.IsNaN(value))
            {
                return -1e31;
            }

            var converter = ModelUnitConverterFactory.ToEngineConverter(measurement);
            return converter(value);
        }
        /// <summary>
        ///     convert double to engine and handle null double values
        /// </summary>
        /// <param name="measurement"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        private static double ConvertValueToEngineKeepNaN(string measurement, double value)
        {
            // Unlike ConvertValueToEngine, NaN stays NaN here, so display code prints it as NaN
            // and not as -1e31.
            return double.IsNaN(value) ? double.NaN : ModelUnitConverterFactory.ToEngineConverter(measurement)(value);
        }
        private static ProductionProfileType GetProfileType(IDipOperation operation)
        {
            // Only the Static curve type maps to a profile type; any other value throws and aborts
            // building the request.
            var profType = operation.ProdPressCurveType;
            if (profType == ProdPressureCurveType.Static)
                return ProductionProfileType.EquilibriumCurve;
            throw new Exception("Unexpected Data");
        }
        private static CalculationMode GetCalcMode(IDipOperation operation)
        {
            // These are the same four solution types that AddScalarResults and DisplayDip handle.
            // Any other value throws.
            switch (operation.SolutionPointType)
            {
                case SolutionPointType.InjectionPressure:
                    return CalculationMode.CalculateInjectionGasPressure;
                case SolutionPointType.InjectionRate:
                    return CalculationMode.CalculateInjectionGasRate;
                case SolutionPointType.LiquidProdRate:
                    return CalculationMode.CalculateLiquidProductionRate;
                case SolutionPointType.ReservoirPressure:
                    return CalculationMode.CalculateReservoirPressure;
                default:
                    throw new Exception("Unhandled Data");
            }
        }

        /// <summary>
        ///     Displays the result of the Calculated values.
        /// </summary>
        /// <param name="ids"></param>
        /// <param name="depths"></param>
        /// <param name="ptros"></param>
        /// <param name="casingPressure"></param>
        /// <param name="tubingPressure"></param>
        /// <param name="operatingPressure"></param>
        /// <param name="openingPressure"></param>
        /// <param name="closingPressure"></param>
        /// <param name="operationID"></param>
        /// <returns></returns>
        public static IEnumerable<string> DisplayCalculatedValves(List<double> ids, List<double> depths, List<double> ptros, List<double> casingPressure, List<double> tubingPressure, List<double> operatingPressure, List<double> openingPressure, List<double> closingPressure, string operationID)
        {
            // The first returned entry is the info title and the second is the whole table,
            // including a blank line before and after it.
            List<string> returnValue = new List<string>();
            returnValue.Add(CoreResourceStrings.GasLiftInfoName);
            StringBuilder sBuilder = new StringBuilder();
            sBuilder.AppendLine("");
            sBuilder.AppendLine(string.Format("{0}{1}{2}{3}{4}{5}{6}", CoreResourceStrings.VALVEHeader, CoreResourceStrings.IDHeader, CoreResourceStrings.TVDHeader
                , CoreResourceStrings.PTROHeader, CoreResourceStrings.CPAtValveHeader, CoreResourceStrings.TPAtValveHeader, CoreResourceStrings.OPHeader));
            // Every list is indexed by the position in ids, so each one must hold at least
            // ids.Count entries. Values go back to engine units for display, and NaNs stay NaN.
            for (int i = 0; i < ids.Count; i++)
            {
                // The arguments fill ID, depth, Ptro, casing pressure, tubing pressure, opening
                // pressure and closing pressure. The literal "Fixed" is printed before the last
                // column.
                string result = string.Format("{0,-17}{1,-17:F5}{2,-15:F5}{3,-15:F0}{4,-15:F0}{5,-15:F0}Fixed{6,-15:F0}", ids[i],
                    ConvertValueToEngineKeepNaN(Units.Measurements.MeasuredDepth, depths[i]), ConvertValueToEngineKeepNaN(SimulationUnits.Pressure, ptros[i]), ConvertValueToEngineKeepNaN(SimulationUnits.Pressure, casingPressure[i]), ConvertValueToEngineKeepNaN(SimulationUnits.Pressure, tubingPressure[i]), ConvertValueToEngineKeepNaN(SimulationUnits.Pressure, openingPressure[i]), ConvertValueToEngineKeepNaN(SimulationUnits.Pressure, closingPressure[i]));
                sBuilder.AppendLine(result);
            }
            sBuilder.AppendLine("");
            returnValue.Add(sBuilder.ToString());
            return returnValue;
        }

        /// <summary>
        ///     Displays the result of the filtered valves.
        /// </summary>
        /// <param name="message">The message request to the engine service.</param>
        /// <param name="operation">The GLDesign operation.</param>        
        /// <returns>A string representation of the filtered valves.</returns>
        public static IEnumerable<string> DisplayFilteredValves(this GasLiftDesignRequestMessage message, GLDesignOperation operation)
        {
            List<string> returnValue = new List<string>();

            StringBuilder sBuilder = new StringBuilder();
            sBuilder.AppendLine(CoreResourceStrings.GasLiftInfoValveFilteredValves);
            // When VPC is active, the differential-pressure column is left out of both the header
            // and every row, so the columns stay aligned.
            bool isVpcEnabled = VpcFlag.IsVpcActive();
            string dpStr = isVpcEnabled ? "" : CoreResourceStrings.VALVEDPHeader;
            string headingRow = CoreResourceStrings.IDHeader + CoreResourceStrings.VALVEMANHeader + CoreResourceStrings.VALVESERIESHeader + CoreResourceStrings.VALVETYPEHeader
                + CoreResourceStrings.VALVEPORTSIZEHeader + CoreResourceStrings.VALVESIZEUNITNAMEHeader + CoreResourceStrings.BellowsAreaHeader + dpStr + CoreResourceStrings.VALVECDHeader;
            sBuilder.AppendLine(headingRow);

            // The title and header form the first returned entry. The builder is cleared so the
            // second entry holds only the valve rows and the optional redesign block.
            returnValue.Add(sBuilder.ToString());
            sBuilder.Clear();

            foreach (var valve in message.valves)
            {
                var type = valve.type;
                var valveSize = valve.valveSize;
                var portSize = valve.portSize;
                var bellowArea = valve.bellowArea;
                var dp = valve.differentialPressureToFullyOpen;
                var cd = valve.dischargeCoefficient;
                // When VPC is off, DP is padded to 10 characters, unlike the 25 used for the other
                // columns.
                var dpValue = isVpcEnabled ? "" : string.Format("{0,-10:F2}", dp);
                string validRow = string.Format("{0,-25}{1,-25}{2,-25}{3,-25}{4,-25}{5,-25:F0}{6,-25:F0}{7}{8,-25:F2}", valve.uniqueId, valve.manufacturer, valve.series, type, valveSize, portSize, bellowArea, dpValue, cd);
                sBuilder.AppendLine(validRow);
            }
            // The redesign block appears for a redesign and for current-spacing designs. A
            // redesign type of None is shown as the not-applicable string.
            if (operation.IsRedesign || operation.DesignSpacingType == DesignSpacingType.CurrentSpacing)
            {
                sBuilder.AppendLine("");
                string redesignString = string.Format(CoreResourceStrings.GasLiftInfoValveRedesignType, operation.GasliftValveInstaller.RedesignType == RedesignEnumType.None ? CoreResourceStrings.NAString : operation.GasliftValveInstaller.RedesignType.ToString());
                sBuilder.AppendLine(redesignString);
                sBuilder.AppendLine("");
                // The second header is written only when there are redesign items, so an empty
                // list leaves just the redesign type line.
                if (message.redesignItems.Count > 0)
                {
                    string headingRow2 = CoreResourceStrings.TVDHeader + CoreResourceStrings.TesRackTemperatureHeader + CoreResourceStrings.IDHeader
                        + CoreResourceStrings.VALVEMANHeader + CoreResourceStrings.VALVESERIESHeader + CoreResourceStrings.VALVETYPEHeader + CoreResourceStrings.VALVEPORTSIZEHeader + CoreResourceStrings.VALVESIZEUNITNAMEHeader + CoreResourceStrings.BellowsAreaHeader + dpStr + CoreResourceStrings.VALVECDHeader;
                    sBuilder.AppendLine(headingRow2);
                }
                foreach (var redesignItem in message.redesignItems)
                {
                    var valve = redesignItem.valve;

                    // A slot with no valve prints only its depth and test rack temperature.
                    if (valve == null)
                    {
                        string validRow2 = string.Format("{0,-25}{1,-25:F2}", redesignItem.depth, redesignItem.testRackTemperature);
                        sBuilder.AppendLine(validRow2);
                    }
                    else
                    {
                        var type = valve.type;
                        var valveSize = valve.valveSize;
                        var portSize = valve.portSize;
                        var bellowArea = valve.bellowArea;
                        var dp = valve.differentialPressureToFullyOpen;
                        var cd = valve.dischargeCoefficient;
                        var dpValue = isVpcEnabled ? "" : string.Format("{0,-10:F2}", dp);
                        string validRow2 = string.Format("{0,-25}{1,-25:F2}{2,-25}{3,-25}{4,-25}{5,-25}{6,-25}{7,-25:F0}{8,-25:F0}{9}{10,-25:F2}", redesignItem.depth, redesignItem.testRackTemperature, valve.uniqueId, valve.manufacturer, valve.series, type, valveSize, portSize, bellowArea, dpValue, cd);
                        sBuilder.AppendLine(validRow2);
                    }
                }
            }
            returnValue.Add(sBuilder.ToString());
            return returnValue;
        }

        /// <summary>
        /// Displays all results.
        /// </summary>
        /// <param name="dipResults">The dip results.</param>
        /// <param name="operationID">The unique identity of an operation which is used as part of the log context</param>
        /// <returns>
                /// Formatted string of results
                /// </returns>
        public static IEnumerable<string> DisplayAllResults(IDIPResults dipResults, string operationID)
        {
            // The arrays are read in engine units without conversion, and each row uses index i
            // across all of them. The production and temperature profiles must therefore be at
            // least as long as the gas-injection profile.
            var gip = dipResults.GasInjectionProfile;
            var p = gip.Select(e => e.Item1).ToArray();
            var d = gip.Select(e => e.Item2).ToArray();
            var pro = dipResults.ProductionProfile;
            var qp = pro.Select(e => e.Item1).ToArray();
            var gipT = dipResults.GasInjectionTemperatureProfile;
            var gipPT = gipT.Select(e => e.Item1).ToArray();
            var proT = dipResults.ProductionTemperatureProfile;
            var proPT = proT.Select(e => e.Item1).ToArray();
            var ambT = dipResults.AmbientTemperatureProfile;
            var ambPT = ambT.Select(e => e.Item1).ToArray();

            StringBuilder sBuilder = new StringBuilder();
            sBuilder.AppendLine(string.Format("{0,-25}{1,-25}{2,-25}{3,-25}{4,-25}{5}", CoreResourceStrings.DepthHeader, CoreResourceStrings.Pressure, CoreResourceStrings.DIP_Temperature, CoreResourceStrings.DIP_Production, CoreResourceStrings.DIP_ProTemp, CoreResourceStrings.DIP_AmbTemp));

            int i = 0;
            foreach (var d1 in d)
            {
                // Depths whose gas-injection pressure is NaN are skipped. The index still advances
                // so later rows stay aligned.
                if (DataHelper.IsNotNaN(p[i]))
                {
                    string validRow = string.Format("{0,-25:F1}{1,-25:F0}{2,-25:F2}{3,-25:F0}{4,-25:F2}{5,-25:F2}", d1, p[i], gipPT[i], qp[i], proPT[i], ambPT[i]);
                    sBuilder.AppendLine(validRow);
                }
                i++;
            }
            sBuilder.AppendLine("");

            // The whole table is returned as a single string.
            return new string[] { sBuilder.ToString() };
        }

        public static IEnumerable<string> DisplayDip(IDIPResults dipResults, SolutionPointType calculationType)
        {
            StringBuilder sBuilder = new StringBuilder();
            sBuilder.AppendLine("");
            // The deepest point is printed as the raw engine value, while AddScalarResults stores
            // the converted, negated value.
            string deepestString = string.Format(CoreResourceStrings.DIP_DeepestInjectionPoint, dipResults.DeepestInjectionPoint);
            sBuilder.AppendLine(deepestString);
            sBuilder.AppendLine("");

            // Reservoir pressure with an empty unit is the label used when the calculation type
            // matches no case below.
            string resultInputName = OperationOutputs.ReservoirPressure;
            string resultInputUnit = string.Empty;
            switch (calculationType)
            {
                case SolutionPointType.ReservoirPressure:
                    resultInputName = OperationOutputs.ReservoirPressure;
                    resultInputUnit = SimulationUnits.Pressure;
                    break;
                case SolutionPointType.InjectionPressure:
                    resultInputName = OperationOutputs.InjectionGasPressure;
                    resultInputUnit = SimulationUnits.Pressure;
                    break;
                case SolutionPointType.InjectionRate:
                    resultInputName = OperationOutputs.GasRate;
                    resultInputUnit = SimulationUnits.GasRateStd;
                    break;
                case SolutionPointType.LiquidProdRate:
                    resultInputName = OperationOutputs.LiquidRate;
                    resultInputUnit = SimulationUnits.LiquidRateStd;
                    break;
            }
            // The solved value is printed unconverted next to the name and unit string chosen
            // above.
            string calcModeResult = string.Format(CoreResourceStrings.DIP_CalculationModeResult, resultInputName, dipResults.CalculationModeResult, resultInputUnit);
            sBuilder.AppendLine(calcModeResult);
            sBuilder.AppendLine("");
            return new string[] { sBuilder.ToString() };
        }
    }
}
