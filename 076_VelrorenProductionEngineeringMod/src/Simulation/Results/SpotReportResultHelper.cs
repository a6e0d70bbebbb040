namespace Velroren.Production.Engineering.Model.StandardDomain.Simulation.Results
{
    using System;
    using System.Collections.Generic;
    using System.Collections.Immutable;
    using System.Diagnostics.CodeAnalysis;
    using System.IO;
    using System.Linq;
    using System.Reflection;
    using System.Xml.Serialization;
    using Velroren.Production.Engineering.Model.Infrastructure;
    using Velroren.Production.Engineering.Model.Infrastructure.Data;
    using Velroren.Production.Engineering.Model.Infrastructure.System;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
    using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation;
    using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.SystemPerformance;
    using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Engine;

    /// <summary>
    /// Spot Report Result helper class to processes the result by parsing approach
    /// </summary>
    public static class SpotReportResultHelper
    {
        /// <summary>
        /// Engine variable codes of each spot report type
        /// </summary>
        public static readonly ImmutableDictionary<SpotReportType, IEnumerable<string>> SpotReportVariableCodes;

        /// <summary>
        /// Parse the OutputVariables.xml file not generated when build used lean and mean option
        /// </summary>
        /// <returns>output variables</returns>
        private static List<OutputVariable> ParseFromXmlFile()
        {
            // Resolve the path to this assembly's choreography directory relative to the assembly location.
            string designOptimizerPath = Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), "Choreography");
            List<OutputVariable> outputVariables = new List<OutputVariable>();
            if (string.IsNullOrWhiteSpace(designOptimizerPath))
            {
                return outputVariables;
            }

            try
            {
                string xmlFilename = "OutputVariables.xml";
                string xmlFilePath = Path.Combine(designOptimizerPath, xmlFilename);
                if (!File.Exists(xmlFilePath))
                {
                    return outputVariables;
                }

                using (Stream stream = new FileStream(xmlFilePath, FileMode.Open, FileAccess.Read, FileShare.Read))
                {
                    XmlSerializer xmlSerializer = new XmlSerializer(typeof(List<OutputVariable>));
                    object xmlObject = xmlSerializer.Deserialize(stream);
                    if (xmlObject != null)
                    {
                        return (List<OutputVariable>)xmlObject;
                    }
                }
            }
            catch (Exception ex)
            {
                NuLogger.Error("There was an issue loading results output variables definition", ex);
            }

            return outputVariables;
        }

        static SpotReportResultHelper()
        {
            Dictionary<SpotReportType, IEnumerable<string>> reportVariableCodes = new Dictionary<SpotReportType, IEnumerable<string>>
            {
                {
                    SpotReportType.StockTankFluid, new List<string>()
                    {
                        "ET",  // Elevation above sea level
                        "TVD", // True Vertical Depth
                        "HSB", // Heat Source/sink
                        "CPP", // Specific heat capacity of fluid - fluid or multiphase
                        "VG",  // Gas and liquid velocity
                        "GAGT",// Volume fraction of gas to gas
                        "DMG", // Density of phase
                        "MU",  // Dynamic viscosity of fluid
                        "SURT",// Surface Tension
                        "SPZ", // Temperature - fluid
                        "SPV", // Pressure - fluid
                        "KYIP",// Thermal conductivity of fluid or multiphase
                        "VS",  // Sound speed of fluid
                        "PVT", // PVT table
                        "C1",
                        "C2",
                        "C3",
                        "IC4",
                        "NC4",
                        "C5",
                        "C6",
                        "C7",
                        "C8",
                        "C9",
                        "C10",
                        "C20",
                        "SGG", // Specific gravity of gas
                        "MWG",  // Molecular weight of gas
                        "MWO",  // Molecular weight of oil
                        "STHG", // GOR
                        "WFLQ", // Mass liquid rate
                        "DNL"   //liquid density
                    }
                },
                {
                    SpotReportType.FlowingFluid, new List<string>()
                    {
                        "ET",  // Elevation above sea level
                        "TVD", // True Vertical Depth
                        "HSB", // Heat Source/sink
                        "CPP", // Specific heat capacity of fluid - fluid or multiphase
                        "VG",  // Gas and liquid velocity
                        "SVSTG", // Surface volumetric gas flow rate
                        "SVSTL", // Surface volumetric liquid flow rate
                        "SMTG",  // Surface mass gas rate - multiphase
                        "SMTO",  // Surface mass oil or water rate - multiphase
                        "SMTGAS",// Surface mass gas flow rate - fluid
                        "SMTOIL",// Surface mass oil flow rate - fluid
                        "SMTWAT",// Surface mass water flow rate - fluid
                        "VBS",  // Bubble input liquid supervelocity
                        "VBR",  // Mixture supervelocity
                        "GAGT",// Volume fraction of gas to gas
                        "HOLG", // Volume fraction of gas
                        "VF",   // Flow pattern
                        "DMG", // Density of phase
                        "MU",  // Dynamic viscosity of fluid
                        "DH", // Diameter
                        "VOG",  // Surface gas flow rate - MP
                        "VSTOIL", // Surface Oil rate - Fluid only
                        "VRR",  // Reynolds number ratio of liquid to gas-MP
                        "DM",   // Mixture val
                        "ETR2", // Relative roughness of pipe
                        "VDT",  // Liquid holdup per inclination for Eaton - MP
                        "GR",  // Gas/Condensate Ratio
                        "SURT",// Surface Tension
                        "SIN", // Angle
                        "CMR2",// Friction Factor of two phase for Dukler or Moody - MP
                        "CLR2",// Liquid volumetric fraction for Dukler - MP
                        "GDO", // API of fluid - MP and F
                        "GAGS",// Volume fraction of gas to mixture - MP and F
                        "SGG2",// Specific gravit of gas - fluid or multiphase
                        "GRO", // Condensate gravity - MP and F
                        "STHW",// WGR
                        "SPZ", // Temperature - fluid
                        "SPV", // Pressure - fluid
                        "DPLA",// Liquid density - MP and F
                        "RDO", // Density gradient for pressure losses - MP
                        "GDVM",// Mixture density - MP
                        "RGRT", // Total mass rate- MP
                        "DPF",  // Friction pressure gradient
                        "KYIP",// Thermal conductivity of fluid or multiphase
                        "VS",  // Sound speed of fluid
                        "CMR3",// Shear stress - MP
                        "VFVG", //gas velocity - MP and F
                        "VSLIP", // slip velocity - MP and F
                        "NRE_G",  // Gas reynolds number
                        "NRE_NN", // Liquid reynolds number
                        "HL",  // Hug length
                        "PVT",  // PVT table
                        "C1",
                        "C2",
                        "C3",
                        "IC4",
                        "NC4",
                        "C5",
                        "C6",
                        "C7",
                        "C8",
                        "C9",
                        "C10",
                        "C20",
                        "SGG", // Specific gravity of gas
                        "MWG",  // Molecular weight of gas
                        "MWO",  // Molecular weight of oil
                        "DNL"   //liquid density
                    }
                },
                {
                    SpotReportType.CumulativeValues, new List<string>()
                    {
                        "CVDT",
                        "CMDT",
                        "ET",
                        "TVD",
                        "CVCO2T",
                        "CMGT",
                        "CVDH2ST",
                        "CVDCGT",
                        "ZR", // MD
                        "VR", // MFR
                        "CMOST",
                        "CMWT"
                    }
                },
                {
                    SpotReportType.MultiPhaseFlowValues, new List<string>()
                    {
                        "HOLG", // Volume fraction of gas
                        "VF",   // Flow pattern
                        "DMG", // Density of phase
                        "VG",  // Gas velocity
                        "ET",  // Elevation above sea level
                        "SVSTG", // Surface volumetric gas flow rate
                        "SVSTL", // Surface volumetric liquid flow rate
                        "SMTG",  // Surface mass gas rate
                        "SMTO",  // Surface mass oil or water rate
                        "MU",  // Dynamic viscosity of fluid
                        "VBS",  // Bubble input liquid supervelocity
                        "VBR",  // Mixture supervelocity
                        "GAGT",// Volume fraction of gas to gas
                        "OGFR", //Mass flow rate of oil per phase
                        "DH", // Diameter
                        "VLE",  // Liquid velocity
                        "VOG",  // Surface gas flow rate
                        "VSTOIL", // Surface Oil rate
                        "VRR",  // Reynolds number ratio of liquid to gas
                        "CVTG",  // Cumulative Gas
                        "CVTOI", // Cumulative Oil
                        "DM",   // Mixture val
                        "ETR2", // Relative roughness of pipe
                        "VDT",  // Liquid holdup per inclination for Eaton
                        "TVD", // True Vertical Depth
                        "GR",  // Gas/Condensate Ratio
                        "SURT",// Surface Tension
                        "SIN", // Angle
                        "CMR2",// Friction Factor of two phase for Dukler or Moody
                        "CLR2",// Liquid volumetric fraction for Dukler
                        "SMTGAS"
                    }
                },
                {
                    SpotReportType.SluggingValues, new List<string>()
                    {
                        "NMC",
                        "VB",
                        "VBT",
                        "VBP",
                        "LBAR",
                        "SIG",
                        "SS",
                        "FBPD",
                        "LSC",
                        "VOG",
                        "ET",
                        "HOLG",
                        "VGM",
                        "SVSTG",
                        "VSTOIL"
                    }
                },
                {
                    SpotReportType.PiggingValues, new List<string>()
                    {
                        "PTIME",
                        "PD",
                        "VPIG",
                        "PIGSL",
                        "PVOL",
                        "ACOVER",
                        "CVTG",
                        "CVTO"
                    }
                },
                {
                    SpotReportType.HeatTransferValues, new List<string>()
                    {
                        "TDH",
                        "TTH",
                        "TTHS",
                        "TWU",
                        "TYIP",
                        "TCIP",
                        "TATW",
                        "TA2W",
                        "TWA",
                        "TSP",
                        "TDW",
                        "ET",
                        "TVD"
                    }
                },
                {
                    SpotReportType.CompositionDetails, new List<string>()
                    {
                        "ET",  // Elevation above sea level
                        "TVD", // True Vertical Depth
                        "C1",
                        "C2",
                        "C3",
                        "IC4",
                        "NC4",
                        "C5",
                        "C6",
                        "C7",
                        "C8",
                        "C9",
                        "C10",
                        "C20"
                    }
                }
            };

            SpotReportVariableCodes = reportVariableCodes.ToImmutableDictionary();

            ReportVariables = new Dictionary<SpotReportType, IEnumerable<OutputVariable>>();
            InitializeOutputVariable();
        }

        /// <summary>
        /// Gets or sets output variables to parameters for db query
        /// </summary>
        public static Dictionary<SpotReportType, IEnumerable<OutputVariable>> ReportVariables { get; set; }

        /// <summary>
        /// Gets output variable mapping for PNO code
        /// </summary>
        public static Dictionary<string, OutputVariable> EngineCodeToVariableMap { get; private set; }

        /// <summary>
        /// Populate Report Variables To Parameter Lookup
        /// </summary>
        private static void InitializeOutputVariable()
        {
            try
            {
                var outputVariables = ParseFromXmlFile().Where(v => !string.IsNullOrEmpty(v.Code));

                // Build mapping of engine codes to OutputVariable for quick lookup
                EngineCodeToVariableMap = outputVariables.ToDictionary(x => x.Code.ToUpper(), x => x);

                var reportTypes = new[]
                {
                    SpotReportType.StockTankFluid,
                    SpotReportType.FlowingFluid,
                    SpotReportType.CumulativeValues,
                    SpotReportType.MultiPhaseFlowValues,
                    SpotReportType.SluggingValues,
                    SpotReportType.PiggingValues,
                    SpotReportType.HeatTransferValues,
                    SpotReportType.CompositionDetails
                };

                foreach (var reportType in reportTypes)
                {
                    var variables = SpotReportVariableCodes[reportType]
                                    .Where(EngineCodeToVariableMap.ContainsKey)
                                    .Select(x => EngineCodeToVariableMap[x])
                                    .ToList();
                    ReportVariables[reportType] = variables;
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
            }
        }

        /// <summary>
        /// Get all output variables
        /// </summary>
        /// <returns>output variable</returns>
        public static IEnumerable<IOutputVariable> GetSpotReportOutputVariables()
        {
            var result = new List<IOutputVariable>();

            if (WorkspaceDataRoot.Current == null)
            {
                return result;
            }

            if (WorkspaceDataRoot.Current.DataSource == null)
            {
                return result;
            }

            INuDataSource context = WorkspaceDataRoot.Current.DataSource;

            if (context == null)
            {
                return result;
            }

            // Get all spot reports of the case
            var queryCriteria = new SpotReportAccessor.QueryCriteria();
            var spotReports = FacadeAccessor.Query<SpotReport>(context, queryCriteria).Where(s => s.IsValidForSimulation);

            // Add variables based on selected property checkboxes
            foreach (var spotReport in spotReports)
            {
                if (spotReport.StockTankFluid)
                {
                    result.AddRange(ReportVariables[SpotReportType.StockTankFluid]);
                }

                if (spotReport.HeatTransferValues)
                {
                    result.AddRange(ReportVariables[SpotReportType.HeatTransferValues]);
                }

                if (spotReport.FlowingFluid)
                {
                    result.AddRange(ReportVariables[SpotReportType.FlowingFluid]);
                }

                if (spotReport.CumulativeValues)
                {
                    result.AddRange(ReportVariables[SpotReportType.CumulativeValues]);
                }

                if (spotReport.MultiPhaseFlowValues)
                {
                    result.AddRange(ReportVariables[SpotReportType.MultiPhaseFlowValues]);
                }

                if (spotReport.SluggingValues)
                {
                    result.AddRange(ReportVariables[SpotReportType.SluggingValues]);
                }

                if (spotReport.PiggingValues)
                {
                    result.AddRange(ReportVariables[SpotReportType.PiggingValues]);
                }

                if (spotReport.CompositionDetails)
                {
                    result.AddRange(ReportVariables[SpotReportType.CompositionDetails]);
                }

                // For Custom Spot Report, extract keywords directly without lookup
                if (spotReport.Custom && !string.IsNullOrEmpty(spotReport.CustomKeywords))
                {
                    foreach (var keyword in spotReport.CustomCodes)
                    {
                        if (EngineCodeToVariableMap.TryGetValue(keyword.ToUpper(), out var variable))
                        {
                            result.Add(variable);
                        }
                    }
                }
            }

            // Consolidate duplicate variables by code, keeping the first occurrence
            var outputVariablesLookup = result.ToLookup(e => e.Code.ToUpper(), StringComparer.OrdinalIgnoreCase);
            var outputVariables = outputVariablesLookup.ToDictionary(kl => kl.Key, kl => kl.First());
            result = outputVariables.Values.ToList();
            return result;
        }

        /// <summary>
        /// Gets all spot report output variables
        /// </summary>
        /// <returns> returns list of all spot report output variables </returns>
        [UsedByWebApi]
        public static IEnumerable<IOutputVariable> GetAllSpotReportOutputVariables()
        {
            var result = new List<IOutputVariable>();

            if (WorkspaceDataRoot.Current == null)
            {
                return result;
            }

            if (WorkspaceDataRoot.Current.DataSource == null)
            {
                return result;
            }

            INuDataSource context = WorkspaceDataRoot.Current.DataSource;

            if (context == null)
            {
                return result;
            }

            // Add output variables for all spot report properties
            result.AddRange(ReportVariables[SpotReportType.StockTankFluid]);
            result.AddRange(ReportVariables[SpotReportType.HeatTransferValues]);
            result.AddRange(ReportVariables[SpotReportType.FlowingFluid]);
            result.AddRange(ReportVariables[SpotReportType.CumulativeValues]);
            result.AddRange(ReportVariables[SpotReportType.MultiPhaseFlowValues]);
            result.AddRange(ReportVariables[SpotReportType.SluggingValues]);
            result.AddRange(ReportVariables[SpotReportType.PiggingValues]);
            result.AddRange(ReportVariables[SpotReportType.CompositionDetails]);

            // Consolidate duplicate variables by code, keeping the first occurrence
            var outputVariablesLookup = result.ToLookup(e => e.Code.ToUpper(), StringComparer.OrdinalIgnoreCase);
            var outputVariables = outputVariablesLookup.ToDictionary(kl => kl.Key, kl => kl.First());
            result = outputVariables.Values.ToList();
            return result;
        }

        /// <summary>
        /// Add spot report result to the network result
        /// </summary>
        /// <param name="resultService">result service</param>
        /// <param name="associatedEquipments">associated equipments list</param>
        /// <param name="direction">branch direction - forward/backward/null for single branch</param>
        /// <param name="branchName">branch name</param>
        /// <param name="taskExecution">task execution object</param>
        /// <param name="equipmentNames">equipment names</param>
        /// <param name="rowCount">row count</param>
        /// <param name="profileArrays">profile arrays</param>
        /// <param name="IsSingleBranch">single branch network</param>
        /// <param name="gfaStreamsMap">gfaStreams to map intermediate branch end to stream</param>
        /// <param name="systemPerformanceCaseResult">System Performance Case Result</param>
        [SuppressMessage("SonarQube", "S107: Method has too many parameters", Justification = "Already used in everwhere, need a big refactoring for minification")]
        public static void AddNetworkSpotReports(
            IResultService resultService,
            IList<INamedExtension> associatedEquipments,
            FlowDirection direction,
            string branchName,
            TaskExecution taskExecution,
            List<string> equipmentNames,
            int rowCount,
            IEnumerable<ArrayDimension> profileArrays,
            bool IsSingleBranch,
            Dictionary<string, string> gfaStreamsMap,
            ISystemPerformanceCaseResult systemPerformanceCaseResult)
        {
            const string resultType = "Spot Reports";

            // If direction is null, then this is a single branch, which could have heat transfer model like network profile
            if (direction == FlowDirection.unknown)
            {
                return;
            }

            var reportNames = new List<string>();
            var reportVariableCodes = new List<string>();
            var reportVariableCodeParameters = new List<string>();
            var reportDepths = new List<double>();
            var involvedEntities = new List<InvolvedEntity>();
            var wellHeadSpotReport = false;

            var operation = FacadeAccessor.Resolve<Velroren.Production.Engineering.Model.StandardDomain.Operation>(new DurableId(taskExecution.ConfigurationReference));
            var isSystemPerformanceOperation = (operation is SystemPerformanceOperation);

            // Pick up spotReports from SystemPerformanceCaseResult, which is set only for system perf operation.
            // For Process Simulator, there is no system perf case result
            if (isSystemPerformanceOperation)
            {
                var wellheadSpotReports = associatedEquipments.OfType<SpotReport>().Where(sp => sp.WellString != null).ToList();

                if (wellheadSpotReports.Any())
                {
                    var wellHead = wellheadSpotReports.First().WellString.Borehole.WellHead;
                    AddNetworkWellheadSpotReports(resultService, equipmentNames, profileArrays, wellHead, reportNames, reportVariableCodes, reportDepths, reportVariableCodeParameters, involvedEntities, gfaStreamsMap, true, wellheadSpotReports);
                }
            }

            for (var i = 0; i < associatedEquipments.Count; i++)
            {
                // Get spot reports from the wellhead tubing section spot reports
                if (associatedEquipments[i] is WellHead wellHead)
                {
                    var silSection = wellHead.DefaultBorehole.WellStrings.FirstOrDefault(w => w.TubingSectionsType == TubingSectionsType.Tubing);
                    if (silSection == null)
                    {
                        continue;
                    }

                    IEnumerable<SpotReport> activeSilSpotReports = silSection.DownholeEquipment.OfType<SpotReport>().Where(s => s.IsActive);
                    AddNetworkWellheadSpotReports(resultService, equipmentNames, profileArrays, wellHead, reportNames, reportVariableCodes, reportDepths, reportVariableCodeParameters, involvedEntities, gfaStreamsMap, IsSingleBranch, activeSilSpotReports);
                }

                // Get spot reports active and within boundary of the branch
                var spotReport = associatedEquipments[i] as SpotReport;

                if (spotReport == null)
                {
                    wellHeadSpotReport = false;
                    continue;
                }

                if (!spotReport.IsValidForSimulation || (spotReport.WellString != null))
                {
                    continue;
                }

                bool firstAssociatedEquipment = (direction == FlowDirection.forward && i == 0);
                bool lastAssociatedEquipment = (direction == FlowDirection.backward && i == associatedEquipments.Count - 1);

                // A spot report at the start of the branch is not reported
                if (firstAssociatedEquipment || lastAssociatedEquipment)
                {
                    continue;
                }

                // Of consecutive spot reports only the first one is reported
                if (wellHeadSpotReport)
                {
                    continue;
                }

                wellHeadSpotReport = true;

                // Take the pipe preceding the spot report in the flow direction
                int pipeIndex = direction == FlowDirection.forward ? i - 1 : i + 1;
                Flowline pipe = associatedEquipments[pipeIndex] as Flowline;

                if (pipe == null)
                {
                    // Should NOT happen
                    var msg = "Spot report [" + spotReport.Name + "] is placed in an invalid location that does not belong to any intermediate branch.";
                    ContextCoreLogger.Warn(msg, taskExecution.TaskName);
                    continue;
                }

                // The report is assumed at the preceding intermediate pipe's last row
                // Find the first row of this pipe by starting from the pipe index in the profile results
                int firstRow = equipmentNames.IndexOf(pipe.Name);
                int lastRow = firstRow;
                for (int index = firstRow + 1; index < equipmentNames.Count; index++)
                {
                    // equipmentNames will have null or empty string if equipment pipeIndex matches multiple arrayResult
                    if (!string.IsNullOrEmpty(equipmentNames[index]))
                    {
                        lastRow = index - 1;
                        break;
                    }

                    lastRow++;
                }

                // Ad-hoc solution to truncate multiple names after extending to "-WH"
                if (equipmentNames.Count > rowCount)
                {
                    lastRow -= equipmentNames.Count - rowCount;
                }

                if (!gfaStreamsMap.TryGetValue(spotReport.Name, out string gfaStream))
                {
                    gfaStream = string.Empty;
                }

                AddSpotReportRow(spotReport, reportNames, reportVariableCodes, reportDepths, reportVariableCodeParameters, lastRow, gfaStream);
                AddInvolvedEntity(resultService, spotReport, involvedEntities);
            }

            if (reportNames.Count > 0)
            {
                var resultMetaDataItems = new List<ArrayDimension>();

                var reportNameArray = resultService.CreateStringVector(branchName, resultType, resultType, SimulationResultProperty.LocationName, reportNames);
                var reportVariableCodeArray = resultService.CreateStringVector(branchName, resultType, "Variable Code", SimulationResultProperty.LocationName, reportVariableCodes);
                ArrayDimension reportVariableCodeParameterArray = null;

                if (reportVariableCodeParameters.Count > 0)
                {
                    reportVariableCodeParameterArray = resultService.CreateStringVector(branchName, resultType, "Variable Code Parameter", SimulationResultProperty.LocationName, reportVariableCodeParameters);
                }

                var reportDepthArray = resultService.CreateDoubleVector(branchName, resultType, SimulationResultProperty.Distance, SimulationResultProperty.LocationName, reportDepths);

                resultMetaDataItems.Add(reportNameArray);
                resultMetaDataItems.Add(reportVariableCodeArray);
                if (reportVariableCodeParameterArray != null)
                {
                    resultMetaDataItems.Add(reportVariableCodeParameterArray);
                }

                resultMetaDataItems.Add(reportDepthArray);

                TabularDataItem tabularDataItem = resultService.CreateTabularDataItem(branchName, resultType, resultType, null, resultMetaDataItems);

                var NetworkDataItems = new List<DataItem>();
                NetworkDataItems.Add(tabularDataItem);

                string description = string.Empty;

                if (systemPerformanceCaseResult != null)
                {
                    description = SystemPerformanceCaseHelper.AddCaseIdToDescription(systemPerformanceCaseResult, description).Replace("|", "");
                }

                var result = resultService.CreateResult(taskExecution, "Spot Report " + branchName, resultType, resultType, description, involvedEntities.ToArray(), NetworkDataItems, false, operation.GetType());

                if (systemPerformanceCaseResult != null)
                {
                    systemPerformanceCaseResult.ResultCreated(result, taskExecution, SystemPerformanceResultTypes.SpotReport);
                }
            }
        }

        /// <summary>
        /// Add WellHead Spot Report result
        /// </summary>
        /// <param name="resultService">result service</param>
        /// <param name="equipmentNames">associated equipments list</param>
        /// <param name="profileArrays">profile arrays</param>
        /// <param name="wellHead">well head</param>
        /// <param name="reportNames">report names</param>
        /// <param name="reportVariableCodes">report variable codes</param>
        /// <param name="reportDepths">report depth</param>
        /// <param name="reportVariableCodeParameters">report variable code parameters</param>
        /// <param name="involvedEntities">involved Entities</param>
        /// <param name="gfaStreamsMap">gfaStreams to map intermediate branch end to stream</param>
        /// <param name="IsSingleBranch">single branch network</param>
        /// <param name="activeSilSpotReports">Active Well String Spot Reports</param>
        [SuppressMessage("SonarQube", "S107: Method has too many parameters", Justification = "Already used in everwhere, need a big refactoring for minification")]
        private static void AddNetworkWellheadSpotReports(
           IResultService resultService,
           List<string> equipmentNames,
           IEnumerable<ArrayDimension> profileArrays,
           WellHead wellHead,
           List<string> reportNames,
           List<string> reportVariableCodes,
           List<double> reportDepths,
           List<string> reportVariableCodeParameters,
           List<InvolvedEntity> involvedEntities,
           Dictionary<string, string> gfaStreamsMap,
           bool IsSingleBranch,
           IEnumerable<SpotReport> activeSilSpotReports)
        {
            if (!activeSilSpotReports.Any())
            {
                return;
            }

            IEnumerable<TrajectoryMeasurement> trajectoryMeasurements = new List<TrajectoryMeasurement>();

            if (wellHead.DefaultBorehole.Trajectory.SurveyType != SurveyType.None)
            {
                trajectoryMeasurements = WellTrajectory.GetSortedTrajectoryMeasurements(wellHead.DefaultBorehole.Trajectory);
            }

            foreach (var spotReport in activeSilSpotReports)
            {
                var downholeLocation = spotReport.Location as DownholeLocation;
                double spotReporttvd = FieldManagerUtilPlotTrajectory.GetTVDFromMD(downholeLocation.TopMeasuredDepth, wellHead.DefaultBorehole.Trajectory.SurveyType, trajectoryMeasurements) * -1;

                var profileErrArray = profileArrays.FirstOrDefault(a => a.Name.Equals("ErrArray"));

                if (profileErrArray != null)
                {
                    var profileErrValues = profileErrArray.DoubleValues;
                    int row;
                    string gfaStream;
                    if (!IsSingleBranch)
                    {
                        Equipment tubingHanger = GetNextUnitOperation(wellHead);
                        if (tubingHanger == null)
                        {
                            continue;
                        }

                        int tubingHangerIndex = equipmentNames.IndexOf(tubingHanger.Name);
                        if (tubingHangerIndex < 0 || tubingHangerIndex > profileErrValues.Length - 1)
                        {
                            continue;
                        }

                        double tubingHangerError = profileErrValues[tubingHangerIndex];
                        double wellHeadtvd = FieldManagerUtilPlotTrajectory.GetTVDFromMD(wellHead.WellheadDepth, wellHead.DefaultBorehole.Trajectory.SurveyType, trajectoryMeasurements) * -1;
                        double wellHeadError = tubingHangerError - wellHeadtvd;
                        spotReporttvd = spotReporttvd + wellHeadError;
                    }

                    row = Array.IndexOf(profileErrValues, profileErrValues.OrderBy(a => Math.Abs(spotReporttvd - a)).First());

                    if (!gfaStreamsMap.TryGetValue(spotReport.Name, out gfaStream))
                    {
                        gfaStream = string.Empty;
                    }

                    AddSpotReportRow(spotReport, reportNames, reportVariableCodes, reportDepths, reportVariableCodeParameters, row, gfaStream);

                    AddInvolvedEntity(resultService, spotReport, involvedEntities);
                }
            }
        }

        /// <summary>
        /// Get next unit operation
        /// </summary>
        /// <param name="wellHead">well head</param>
        /// <returns> returns next unit operation.</returns>
        private static Equipment GetNextUnitOperation(WellHead wellHead)
        {
            var well = wellHead;
            List<Connection> connections = well.GetConnections().ToList();
            Connection firstConnection = connections.FirstOrDefault();

            if (firstConnection == null)
            {
                return null;
            }

            return firstConnection.Equipments.FirstOrDefault(equipment => equipment != well);
        }

        /// <summary>
        /// Add Involved Entity
        /// </summary>
        /// <param name="resultService">result service</param>
        /// <param name="spotReport">spot report</param>
        /// <param name="involvedEntities">involved entities</param>
        private static void AddInvolvedEntity(IResultService resultService, SpotReport spotReport, List<InvolvedEntity> involvedEntities)
        {
            InvolvedEntity involvedEntity = resultService.CreateInvolvedEntity(spotReport);
            involvedEntities.Add(involvedEntity);
        }

        /// <summary>
        /// Add SpotReport row
        /// </summary>
        /// <param name="spotReport">spot report</param>
        /// <param name="reportNames">report names</param>
        /// <param name="reportVariableCodes">report variable codes</param>
        /// <param name="reportDepths">report depths</param>
        /// <param name="reportVariableCodeParameters">report variable code parameters</param>
        /// <param name="row">row</param>
        /// <param name="gfaStream">gfaStream for Intermediate Branch End, otherwise empty string</param>
        [SuppressMessage("SonarQube", "S107: Method has too many parameters", Justification = "Already used in everwhere, need a big refactoring for minification")]
        private static void AddSpotReportRow(SpotReport spotReport, IList<string> reportNames, List<string> reportVariableCodes, List<double> reportDepths, IList<string> reportVariableCodeParameters, int row, string gfaStream)
        {
            if (spotReport.StockTankFluid)
            {
                var name = spotReport.Name + " - " + CoreResourceStrings.SpotReportStockTankFluidProps;
                reportNames.Add(name);
                reportVariableCodes.Add(SpotReportType.StockTankFluid.ToString());
                reportDepths.Add(row);
            }

            if (spotReport.HeatTransferValues)
            {
                var name = spotReport.Name + " - " + CoreResourceStrings.SpotReportHeatTransferValues;
                reportNames.Add(name);
                reportVariableCodes.Add(SpotReportType.HeatTransferValues.ToString());
                reportDepths.Add(row);
            }

            if (spotReport.FlowingFluid)
            {
                var name = spotReport.Name + " - " + CoreResourceStrings.SpotReportFlowingFluidProps;
                reportNames.Add(name);
                reportVariableCodes.Add(SpotReportType.FlowingFluid.ToString());
                reportDepths.Add(row);
            }

            if (spotReport.CumulativeValues)
            {
                var name = spotReport.Name + " - " + CoreResourceStrings.SpotReportCumulativeValues;
                reportNames.Add(name);
                reportVariableCodes.Add(SpotReportType.CumulativeValues.ToString());
                reportDepths.Add(row);
            }

            if (spotReport.MultiPhaseFlowValues)
            {
                var name = spotReport.Name + " - " + CoreResourceStrings.SpotReportMultiPhaseValues;
                reportNames.Add(name);
                reportVariableCodes.Add(SpotReportType.MultiPhaseFlowValues.ToString());
                reportDepths.Add(row);
            }

            if (spotReport.SluggingValues)
            {
                var name = spotReport.Name + " - " + CoreResourceStrings.SpotReportSluggingValues;
                reportNames.Add(name);
                reportVariableCodes.Add(SpotReportType.SluggingValues.ToString());
                reportDepths.Add(row);
            }

            if (spotReport.PiggingValues)
            {
                var name = spotReport.Name + " - " + CoreResourceStrings.SpotReportPiggingValues;
                reportNames.Add(name);
                reportVariableCodes.Add(SpotReportType.PiggingValues.ToString());
                reportDepths.Add(row);
            }

            if (spotReport.FlowMap)
            {
                var name = spotReport.Name + " - " + CoreResourceStrings.SpotReportFlowMap;
                reportNames.Add(name);
                reportVariableCodes.Add(SpotReportType.FlowMap.ToString());
                reportDepths.Add(row);
            }

            if (spotReport.PhaseEnvelope)
            {
                var name = spotReport.Name + " - " + CoreResourceStrings.SpotReportPhaseEnvelope;
                reportNames.Add(name);
                reportVariableCodes.Add(SpotReportType.PhaseEnvelope.ToString());
                reportDepths.Add(row);
            }

            if (spotReport.CompositionDetails)
            {
                var name = spotReport.Name + " - " + CoreResourceStrings.SpotReportCompositionDetails;
                reportNames.Add(name);
                reportVariableCodes.Add(SpotReportType.CompositionDetails.ToString());
                reportDepths.Add(row);
                reportVariableCodeParameters.Add(name);
                reportVariableCodeParameters.Add(gfaStream);
            }

            if (spotReport.Custom && !string.IsNullOrEmpty(spotReport.CustomKeywords))
            {
                var name = spotReport.Name + " - " + spotReport.CustomReportName;
                reportNames.Add(name);
                reportVariableCodes.Add(SpotReportType.Custom.ToString());
                reportDepths.Add(row);
            }
        }
    }
}
