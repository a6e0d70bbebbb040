/*
 * Turns one active Flowline into the text block the simulation engine reads: a keyword header
 * line, optional corrosion and MAOP blocks, the pipe geometry and heat-transfer lines of its
 * Section, and then one node line per profile point. GenerateFullInputLines is the entry point;
 * GenerateNodeLines then picks one of three node builders (riser, subsea, land). Each builder
 * merges deviation-survey distances with measured-data distances, densifies them through
 * BuildNodeDistances, interpolates position, temperature and velocity at each distance, and files
 * the formatted lines in a SortedDictionary keyed by rounded distance. JoinNodeLines writes them
 * out in key order. Every FormatNodeLine call also appends to the shared TempList, and to
 * VelocityList when an environment line is written, so both lists build up over every flowline
 * written by one instance.
 */
using JetBrains.Annotations;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json.Serialization;
using Velroren.Production.Common.Diagnostics;
using Velroren.Production.Common.Radix.Impl;
using Velroren.Production.Engineering.AppMetricsCommon;
using Velroren.Production.Engineering.EngineService.Client;
using Velroren.Production.Engineering.EngineService.Client.Managed;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Logger;
using Velroren.Production.Engineering.Model.Infrastructure.Security;
using Velroren.Production.Engineering.Model.Infrastructure.System;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Transaction;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.Model.StandardDomain.Helpers.Internals;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Engine;
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Globalization;
using System.IO.Compression;
using System.Linq;
using System.Runtime.CompilerServices;
using System.ServiceModel;
using System.Text;
using System.Threading;
using C = Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Writers.EngineKeywordTags;
namespace Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Writers
{
    internal class FlowlineProfileWriter : ModelItemInputWriter
    {
        /// <summary>
        /// Convenience overload that supplies an empty main-code dictionary and otherwise behaves
        /// like the next constructor.
        /// </summary>
        public FlowlineProfileWriter([NotNull] StandardDomain.Operation operation, bool isProfileReverse, bool ignoreInactive)
            : this(operation, ReadOnlyDictionaryExtension.Empty<string, string>(), isProfileReverse, ignoreInactive)
        {
        }

        /// <summary>
        /// Passes a null UID generator, so GenerateProfileLines adds no UID attribute and records
        /// nothing in the fresh, unshared keyword map this overload creates.
        /// </summary>
        public FlowlineProfileWriter([NotNull] StandardDomain.Operation operation, IReadOnlyDictionary<string, string> mainCodeItems, bool isProfileReverse, bool ignoreInactive)
            : this(operation, mainCodeItems, isProfileReverse, null, new Dictionary<int, KeywordInfo>(), ignoreInactive)
        {
        }

        /// <summary>
        /// Full constructor; the caller's keywordInfoMap is filled during writing whenever
        /// engineUIDGenerator is not null, so a caller can share one map across several writers.
        /// </summary>
        public FlowlineProfileWriter([NotNull] StandardDomain.Operation operation, IReadOnlyDictionary<string, string> mainCodeItems, bool isProfileReverse, EngineUIDGenerator engineUIDGenerator,
            [NotNull] Dictionary<int, KeywordInfo> keywordInfoMap, bool ignoreInactive)
            : base(operation, mainCodeItems, engineUIDGenerator, keywordInfoMap, ignoreInactive)
        {
            // Stored once and read both by GenerateFullInputLines, which passes it down as a
            // parameter, and directly by JoinNodeLines for the riser reversal.
            _isProfileReverse = isProfileReverse;
        }

        /// <summary>
        /// Forwarded to the simple-model deviation and geothermal survey generators when a flowline
        /// has no deviation survey, so it must be set before GenerateFullInputLines is called for
        /// it to have effect.
        /// </summary>
        private bool _hasInjectionWell;

        public bool HasInjectionWell
        {
            get { return _hasInjectionWell; }
            set { _hasInjectionWell = value; }
        }

        /// <summary>
        /// Receives the temperature of every node line FormatNodeLine builds, in build order, not
        /// output order. This class never clears it, so values from successive flowlines pile up in
        /// one list.
        /// </summary>
        private readonly List<double> _tempList = new List<double>();
        /// <summary>
        /// Receives a fluid velocity only for node lines that also produced an environment line, so
        /// it usually holds fewer entries than TempList.
        /// </summary>
        private readonly List<double> _velocityList = new List<double>();

        public List<double> TempList
        {
            get { return _tempList; }
        }

        public List<double> VelocityList
        {
            get { return _velocityList; }
        }

        private readonly bool _isProfileReverse;
        /// <summary>
        /// Appended to the environment line in place of the burial-depth item when that depth is
        /// NaN; this class only assigns it at its declaration.
        /// </summary>
        private string _missingBurialDepthText = "";
        /// <summary>
        /// Used like the burial-depth text, but for a NaN ground conductivity.
        /// </summary>
        private string _missingGroundConductivityText = "";

        /// <summary>
        /// Any item that is not a Flowline, null included, yields an empty string rather than an
        /// exception.
        /// </summary>
        public override string GenerateFullInputLines(ModelItem item)
        {
            var flowline = item as Flowline;
            if (flowline == null)
                return string.Empty;

            return GenerateProfileLines(flowline, _hasInjectionWell, _isProfileReverse);
        }

        #region Flowline Section

        /// <summary>
        /// Assembles the sections in a fixed order: header, corrosion, MAOP, the survey comment
        /// line, pipe profile, heat transfer, then nodes. Inactive flowlines produce EmptyText and
        /// have no side effects, so no UID is consumed and no surveys are generated for them.
        /// </summary>
        private string GenerateProfileLines([NotNull] Flowline flowline, bool hasInjectionWell, bool isProfileReverse)
        {
            if (!flowline.IsActive)
                return ModelItemInputWriter.EmptyText;

            // A riser gets both a different keyword and a suffix, and both go into the same header
            // format together with the flowline name.
            string keyword = flowline.ShowAsRiser ? C.RiserFlowline_C : C.Flowline_C;
            string riserSuffix = flowline.ShowAsRiser ? C.Riser_C : string.Empty;
            string firstLine = string.Format(CultureInfo.InvariantCulture, C.Flowline_Format, keyword, riserSuffix, flowline.Name);
            // The UID is drawn from the flowline's durable instance and the keyword info is stored
            // under that UID, so a repeated UID replaces the earlier map entry instead of
            // throwing.
            if (_engineUIDGenerator != null)
            {
                int uid = _engineUIDGenerator.GetNextUID(flowline.DurableId.Instance);
                _keywordInfoMap[uid] = new KeywordInfo(flowline.DurableId)
                {
                    Keyword = keyword, Uid = uid, Label = flowline.Name
                };
                firstLine += string.Format(CultureInfo.InvariantCulture, " " + C.InputLine_UID_C + "=\"{0}\"", uid);
            }

            var builder = new StringBuilder();
            builder.AppendLine(firstLine);

            // The corrosion block needs both the operation to support corrosion and the flowline
            // to allow the keyword; either one alone writes nothing.
            if ((Operation.SupportsCorrosion) && (flowline.CanWriteCorrosionKeyword))
            {
                var corrosionWriter = new CorrosionModelWriter(flowline.ParentModel, flowline, false);
                string corrosionLines = corrosionWriter.Write();
                builder.AppendLine(corrosionLines);
            }

            if (flowline.WriteMAOPKeyword)
            {
                var maopWriter = new MAOPModelWriter(flowline.ParentModel, flowline, false);
                string maopStr = maopWriter.Write();
                builder.AppendLine(maopStr);
            }

            // Only non-riser flowlines get this literal comment line. The variable firstLine is
            // reused here only as a scratch string after the header has been appended.
            if (flowline.ShowAsRiser == false)
            {
                firstLine = "#Default deviation survey";
                builder.AppendLine(firstLine);
            }

            // A simple (non-detailed) flowline with no deviation survey gets generated deviation
            // and geothermal surveys, each inside its own locked and committed transaction. This
            // writes to the data model as a side effect of producing text, and it must run before
            // GenerateNodeLines, which reads those surveys; a detailed model with no surveys gets
            // none.
            if (flowline.DeviationSurveys.Count == 0 && flowline.DetailedModel == false)
            {
                using (var transaction = NuDataManager.NewTransaction())
                {
                    transaction.Lock(flowline);
                    flowline.GenerateDeviationSurveyForSimpleModel(hasInjectionWell);
                    transaction.Commit();
                }

                using (var transaction = NuDataManager.NewTransaction())
                {
                    transaction.Lock(flowline);
                    flowline.GenerateGeothermalSurveyForSimpleModel(hasInjectionWell);
                    transaction.Commit();
                }
            }

            // Calls the Pipe overload below, which writes the geometry line and the heat-transfer
            // block of the flowline's Section.
            builder.Append(GenerateProfileLines(flowline.Section, flowline.AmbientFluidType, flowline.DetailedModel));

            builder.Append(GenerateNodeLines(flowline, isProfileReverse));

            return builder.ToString();
        }

        /// <summary>
        /// Fetches measured data for the flowline from the global provider and dispatches to a node
        /// builder. A riser takes priority over the subsea flag. The bounds passed are
        /// double.MinValue and double.MaxValue, so no node is filtered by range; only repeated keys
        /// are dropped.
        /// </summary>
        private string GenerateNodeLines(Flowline flowline, bool isProfileReverse)
        {
            IEnumerable<IMeasuredDatumProvider> measuredData = GlobalSensitivitySurveyDataProvider.GetSurveyDataProvider()
                .GetMeasuredData(flowline);
            var builder = new StringBuilder();
            if (flowline.ShowAsRiser)
            {
                builder.Append(GenerateRiserNodes(flowline, double.MinValue, double.MaxValue, isProfileReverse,
                    measuredData));
            }
            else
            {
                if (flowline.IsSubseaFlowline)
                {
                    builder.Append(GenerateSubseaNodes(flowline, double.MinValue, double.MaxValue, isProfileReverse, measuredData));
                }
                else
                {
                    builder.Append(GenerateLandNodes(flowline, double.MinValue, double.MaxValue, isProfileReverse, measuredData));
                }
            }

            return builder.ToString();
        }

        #endregion

        #region Pipe Section

        /// <summary>
        /// Chooses the annulus or plain pipe line, and for a detailed model with calculated U it
        /// appends the pipe-conductivity item to that same line before the heat-transfer block
        /// follows. The same categoryId goes into every sub-code key built here.
        /// </summary>
        private string GenerateProfileLines(Pipe pipe, AmbientFluidType ambientFluidType, bool isDetailedModel)
        {
            string categoryId = "";
            string ucalculated = pipe.AnnulusFlow
                ? GenerateAnnulusLine(pipe, categoryId)
                : GeneratePipeLine(pipe, categoryId);
            if (pipe.HeatTransfer.IsUCalculated && isDetailedModel)
            {
                ucalculated += EngineHelper.Format(C.PipeConductivity_C, C.Unit_VolHeatTransCoeff, pipe.HeatTransfer.PipeConductivity,
                    GetSubCodeKeyword(pipe.Id, categoryId, "PipeConductivity"));
            }

            var builder = new StringBuilder();
            builder.AppendLine(ucalculated);
            builder.Append(GenerateHeatTransferLines(pipe, ambientFluidType, isDetailedModel));

            return builder.ToString();
        }

        /// <summary>
        /// Builds the inner-diameter and wall-thickness items, each tagged with its own sub-code
        /// keyword, then hands them to FormatPipeLine.
        /// </summary>
        private string GeneratePipeLine(Pipe pipe, string categoryId)
        {
            string dimensions = string.Format("{0} {1}",
                EngineHelper.Format(C.PipeInnerDiameter_C, C.Unit_Length, pipe.InnerDiameter,
                    GetSubCodeKeyword(pipe.Id, categoryId, "InnerDiameter")),
                EngineHelper.Format(C.PipeWallThickness_C, C.Unit_Thickness, pipe.WallThickness,
                    GetSubCodeKeyword(pipe.Id, categoryId, "WallThickness")));

            return FormatPipeLine(pipe, categoryId, C.Pipe_C, dimensions);
        }

        /// <summary>
        /// An annulus is described by three items instead of two: the inner pipe OD, the outer pipe
        /// ID and the outer pipe wall thickness, which is keyed under the same "WallThickness"
        /// sub-code name as the plain pipe's wall thickness.
        /// </summary>
        private string GenerateAnnulusLine(Pipe pipe, string categoryId)
        {
            string dimensions = string.Format("{0} {1} {2}",
                EngineHelper.Format(C.InnerPipeOD_C, C.Unit_Length,
                    pipe.InnerPipeOutsideDiameter, GetSubCodeKeyword(pipe.Id, categoryId, "InnerPipeOutsideDiameter")),
                EngineHelper.Format(C.OuterPipeID_C, C.Unit_Length,
                    pipe.OuterPipeInsideDiameter, GetSubCodeKeyword(pipe.Id, categoryId, "OuterPipeInsideDiameter")),
                EngineHelper.Format(C.PipeWallThickness_C, C.Unit_Thickness,
                    pipe.OuterPipeWallThickness, GetSubCodeKeyword(pipe.Id, categoryId, "WallThickness")));

            return FormatPipeLine(pipe, categoryId, C.Arraylus_C, dimensions);
        }

        /// <summary>
        /// Combines categoryId, the roughness item, the dimension items and the pipe name into one
        /// line; the pipe name fills both {3} slots of the format.
        /// </summary>
        private string FormatPipeLine(Pipe pipe, string categoryId, string keyword, string dimensions)
        {
            return string.Format(@"{0} {1} {2}=""{3}[BossMenu Pipe {3}]""",
                categoryId,
                EngineHelper.Format(C.Roughness_C, C.Unit_Roughness, pipe.Roughness,
                    GetSubCodeKeyword(pipe.Id, categoryId, "Roughness")),
                dimensions, pipe.Name, keyword);
        }

        /// <summary>
        /// Writes one of two layouts. With calculated U in a detailed model, it writes a header, a
        /// column comment and one numbered row per coating, counting from 1. Otherwise it writes a
        /// single option line choosing to include or ignore the inside film coefficient. An empty
        /// coating list in the first layout leaves only the two header lines.
        /// </summary>
        private string GenerateHeatTransferLines(Pipe pipe, AmbientFluidType ambientFluidType,
            bool isDetailedModel)
        {
            var sb = new StringBuilder();
            string ucalculated = string.Empty;

            var value = pipe.HeatTransfer;

            if (value.IsUCalculated && isDetailedModel)
            {
                sb.AppendLine(C.HeatTransferCoefficientU_C);
                sb.AppendLine("#    OD   DESCRIPTION         MATERIAL  K               CP     Thickness");

                int countCoating = 1;
                foreach (CoatingHeatTransfer item in value.CoatingProperties)
                {
                    ucalculated = string.Format(C.CoatingThicknessK_C,
                        countCoating++,
                        EngineHelper.Format(C.Thickness_C, C.Unit_Thickness, item.Thickness, GetSubCodeKeyword(pipe.Id, C.PipeOD_C, "Thickness")),
                        EngineHelper.Format(C.ThermalConductivity_C, C.Unit_VolHeatTransCoeff, item.ThermalConductivity, GetSubCodeKeyword(pipe.Id, C.PipeOD_C, "ThermalConductivity")));

                    if (!string.IsNullOrWhiteSpace(item.Description))
                    {
                        // Backspace characters become spaces; a description that is only
                        // whitespace after this is left off, so the row carries just the thickness
                        // and conductivity items.
                        string escapedText = item.Description.Replace('\b', ' ');
                        if (!string.IsNullOrWhiteSpace(escapedText))
                        {
                            ucalculated = ucalculated +
                                          string.Format(CultureInfo.InvariantCulture, " {0}=\"from programs\"", escapedText);
                        }
                    }

                    sb.AppendLine(ucalculated);
                }
            }
            else
            {
                ucalculated = string.Format(CultureInfo.InvariantCulture,
                    C.HeatTransferCoefficientUOption_C, value.IncludeInsideFilmCoeff ? C.IncludeInsideFilmCoeff_C : C.IgnoreInsideFilmCoeff_C);

                sb.AppendLine(ucalculated);
            }
            return sb.ToString();
        }

        #endregion

        #region Environment

        /// <summary>
        /// Builds the environment line in a fixed order: burial depth, ground conductivity, then
        /// one velocity item. A NaN depth or conductivity is replaced by its fallback text field.
        /// The velocity is labelled as water velocity for AmbientFluidType.Water and as air
        /// velocity for every other type.
        /// </summary>
        private void GenerateEnvironmentLine(int pipeId, AmbientFluidType ambientFluidType,
            PipeHeatTransfer heatTransfer, double fluidVelocity, out string line)
        {
            line = C.HeatTransferEnvironment_C;

            if(DataHelper.IsNaN(heatTransfer.PipeBurialDepth))
                line += _missingBurialDepthText;
            else
                line += string.Format(C.EnvironmentItem_Format, EngineHelper.Format(C.PipeBurialDepth_C, C.Unit_Length, heatTransfer.PipeBurialDepth, GetSubCodeKeyword(pipeId, "Environment", "PipeBurialDepth")));

            if (DataHelper.IsNaN(heatTransfer.GroundConductivity))
                line += _missingGroundConductivityText;
            else
                line += string.Format(C.EnvironmentItem_Format,
                    EngineHelper.Format(C.GroundConductivity_C, C.Unit_VolHeatTransCoeff, heatTransfer.GroundConductivity, GetSubCodeKeyword(pipeId, "Environment", "GroundConductivity")));

            switch (ambientFluidType)
            {
                case AmbientFluidType.Water:
                    line += EngineHelper.Format(C.SubseaWaterVelocity_C, C.Unit_Velocity, fluidVelocity, GetSubCodeKeyword(pipeId, "Environment", "WaterVelocity"));
                    break;
                default:
                    line += EngineHelper.Format(C.SurroundingAirVelocity_C, C.Unit_Velocity, fluidVelocity, GetSubCodeKeyword(pipeId, "Environment", "AirVelocity"));
                    break;
            }
        }

        #endregion

        #region Riser

        /// <summary>
        /// Builds riser node lines in three stages: survey and measured-data nodes through
        /// AddSeaNodeOrSkip, then two platform nodes when PlatformHeight is positive, then end
        /// labels on the first and last entries. EmptyText is returned only when there are no
        /// distances and no platform height.
        /// </summary>
        private string GenerateRiserNodes(Flowline flowline, double minDistance, double maxDistance,
            bool isProfileReverse, IEnumerable<IMeasuredDatumProvider> measuredData)
        {
            // All three maps are keyed by node key and kept sorted by it. depthElevationMap stores
            // each node's horizontal distance, and nodeElevationMap stores its elevation.
            var nodeSegmentMap_s = new SortedDictionary<double, string>();
            var depthElevationMap = new SortedDictionary<double, double>();
            var nodeElevationMap = new SortedDictionary<double, double>();

            List<DeviationSurvey> surveysInSortedOrder = flowline.GetSortedDeviationSurvey(true);

            IEnumerable<double> originalSurveyMDs = surveysInSortedOrder.Select(e => e.MeasuredDistance);
            IEnumerable<double> mdsOfMeasuredDataSets = measuredData.Select(e => e.Distance);

            // Survey distances are kept as they are; a measured-data distance is added only if
            // DataHelper.AlmostEqual matches it to no survey distance, then the union is sorted.
            // For example, surveys at [0, 100] and measured data at [50, 100] give [0, 50, 100].
            List<double> allDistance = originalSurveyMDs
                .Concat(mdsOfMeasuredDataSets.Where(x => !originalSurveyMDs.Any(y => DataHelper.AlmostEqual(y, x))))
                .OrderBy(e => e).ToList();

            // Computed before the empty check below, so the workspace spacing option is read even
            // when the method then returns early.
            double[] distanceArray = BuildNodeDistances(allDistance).ToArray();

            if (allDistance.Count == 0 && flowline.PlatformHeight <= 0)
                return ModelItemInputWriter.EmptyText;

            bool hasOverallHeatTransferCoeff =
                flowline.Section.HeatTransfer.IsUCalculated && flowline.DetailedModel;

            int direction;
            if (allDistance.Count > 0)
            {
                var geoSurveys = flowline.GetGeoSurveys(false);

                // Only when real survey distances exist is an empty geothermal list filled from
                // global data.
                if (originalSurveyMDs.Any())
                    geoSurveys = EnsureGeoSurveys(flowline, geoSurveys);

                // The loop bound is captured once as i. AddSeaNodeOrSkip returns false when it
                // added a node, and only then are that node's horizontal distance and elevation
                // recorded for the platform calculation.
                for (int i = distanceArray.Length, j = 0; j < i; j++)
                {
                    if (!AddSeaNodeOrSkip(flowline, minDistance, maxDistance, geoSurveys, hasOverallHeatTransferCoeff, isProfileReverse, distanceArray, j,
                        surveysInSortedOrder, nodeSegmentMap_s, measuredData, out double nodeKey, out double elevation, out double horizontalDistance))
                    {
                        depthElevationMap[nodeKey] = horizontalDistance;
                        nodeElevationMap[nodeKey] = elevation;
                    }
                }
            }

            // direction is -1 when the last node in key order sits lower than the first, and 1
            // otherwise, including when there are no nodes. It sets the sign of the platform keys
            // and decides which end is labelled base and which topside.
            int sign = nodeElevationMap.Count > 0 && nodeElevationMap.Last().Value < nodeElevationMap.First().Value ? -1 : 1;
            direction = sign;

            if (flowline.PlatformHeight > 0)
            {
                // Both values come from whichever end of the node range is higher. lastPlatformMD
                // is that node's horizontal distance and the second is its node key; both are 0
                // with no nodes. Example: elevations -50 at key 0 and 0 at key 60 pick key 60 and
                // its horizontal distance.
                double lastPlatformMD = depthElevationMap.Count > 0 ? nodeElevationMap.Last().Value > nodeElevationMap.First().Value ? depthElevationMap.Last().Value : depthElevationMap.First().Value : 0;
                double depthValueOrPlatformMDOrFlowlineStart = depthElevationMap.Count > 0 ? nodeElevationMap.Last().Value > nodeElevationMap.First().Value ? depthElevationMap.Last().Key : depthElevationMap.First().Key : 0;
                // The workspace air temperature applies when the flowline uses global settings;
                // ShowAsRiser always holds on this path, so only UseGlobalSettings decides.
                double airTemperature = flowline.UseGlobalSettings && flowline.ShowAsRiser
                    ? Helper.GetCurrentWorkspaceModel().AirTemperature
                    : flowline.AmbientAirTemperature;

                // NaN marks that no per-node air U is written, because with overall calculated U
                // the node line format carries no U item.
                double extHeatTransferCoeff = hasOverallHeatTransferCoeff
                    ? double.NaN
                    : flowline.Section.HeatTransfer.UCoeffAirActual;

                // The platform's lower node sits a tiny offset past the chosen end, at elevation
                // 3.048e-05, and writes no environment line; with no survey nodes it sits at key 0
                // and elevation 0. Example: key 60 and direction 1 give the key 60.00003048.
                nodeSegmentMap_s[depthElevationMap.Count > 0 ? direction*(depthValueOrPlatformMDOrFlowlineStart + 3.048e-05) : 0] = FormatNodeLine(flowline.Section, lastPlatformMD, depthElevationMap.Count > 0? 3.048e-05 : 0,
                    airTemperature, extHeatTransferCoeff, AmbientFluidType.Air, hasOverallHeatTransferCoeff,
                    flowline.Section.HeatTransfer.SurroundingFluidVelocity, false, null, out string _);

                // The platform's upper node is placed PlatformHeight past the chosen end, at
                // elevation PlatformHeight, and requests an environment line. Example: key 60 and
                // height 20 give key 80, or -80 when direction is -1.
                nodeSegmentMap_s[direction * (depthValueOrPlatformMDOrFlowlineStart + flowline.PlatformHeight)] =
                    FormatNodeLine(flowline.Section, lastPlatformMD, flowline.PlatformHeight, airTemperature,
                        extHeatTransferCoeff, AmbientFluidType.Air, hasOverallHeatTransferCoeff,
                        flowline.Section.HeatTransfer.SurroundingFluidVelocity, true, null, out string platformUCalculated);

                if (!string.IsNullOrWhiteSpace(platformUCalculated))
                {
                    // The environment line is keyed at the midpoint of the two platform keys so it
                    // sorts between them. With keys 60.00003048 and 80 it lands near 70.
                    var platformNodeKey = ((depthElevationMap.Count > 0 ? direction*(depthValueOrPlatformMDOrFlowlineStart + 3.048e-05): 0) +
                        direction * (depthValueOrPlatformMDOrFlowlineStart + flowline.PlatformHeight))/2;

                    nodeSegmentMap_s[platformNodeKey] = platformUCalculated;
                }
            }

            // The first and last sorted entries are wrapped with the flowline name and an end
            // suffix: base first and topside last when direction is 1, and swapped when it is -1.
            if (nodeSegmentMap_s.Count > 0)
            {
                nodeSegmentMap_s[nodeSegmentMap_s.First().Key] =
                    string.Format(C.RiserEndNode_Format,
                        nodeSegmentMap_s[nodeSegmentMap_s.First().Key],
                        flowline.Name, direction == 1 ? CoreResourceStrings.EnOnly_RiserBase_Suffix : CoreResourceStrings.EnOnly_TopSide_Suffix);
                nodeSegmentMap_s[nodeSegmentMap_s.Last().Key] =
                    string.Format(C.RiserEndNode_Format,
                        nodeSegmentMap_s[nodeSegmentMap_s.Last().Key],
                        flowline.Name, direction == 1 ? CoreResourceStrings.EnOnly_TopSide_Suffix : CoreResourceStrings.EnOnly_RiserBase_Suffix);
            }
            // Passing isRiser true lets JoinNodeLines reverse the order when the profile is
            // reversed, because riser keys are never mirrored.
            return JoinNodeLines(flowline, nodeSegmentMap_s, true);
        }

        /// <summary>
        /// Adds one node for distances[n] and, when overall U applies, its environment line. It
        /// returns true, with NaN outs, when the node is skipped because its key is out of range or
        /// already present, and false when it added a node. Interpolation runs before the skip
        /// test, so every distance must fall inside the survey range, or an exception is thrown
        /// even for nodes that would be skipped.
        /// </summary>
        private bool AddSeaNodeOrSkip([NotNull] Flowline flowline, double minDistance, double maxDistance,
            List<FlowlineGeothermalSurvey> geoSurveys, bool hasOverallHeatTransferCoeff, bool isProfileReverse, double[] distances,
            int n, List<DeviationSurvey> surveys, [NotNull] SortedDictionary<double, string> nodeSegmentMap,
            IEnumerable<IMeasuredDatumProvider> measuredData,
            out double nodeKey, out double elevation, out double horizontalDistance)
        {
            int length = distances.Length;
            // NaN here, as in the riser platform, tells FormatNodeLine's caller that the U item is
            // not used under overall calculated U.
            double ucoefficientcalcwater = hasOverallHeatTransferCoeff
                ? double.NaN
                : flowline.Section.HeatTransfer.UCoeffWaterActual;
            double md = distances[n];
            double firstMd = surveys.First().MeasuredDistance;
            double lastMd = surveys.Last().MeasuredDistance;

            double firstHd = surveys.First().HorizontalDistance;
            double lastHd = surveys.Last().HorizontalDistance;
            double flowlineDepth = flowline.GetDepthAtStart();

            // A riser keys nodes by measured distance directly. Other flowlines mirror the
            // distance when reversed: with firstMd 0, lastMd 1000 and md 200, the reversed key is
            // 1000 - 200 + 0 = 800, rounded to 4 decimals.
            nodeKey = flowline.ShowAsRiser
                ? RoundDistance(md)
                : RoundDistance(isProfileReverse ? lastMd - md + firstMd : md);
            InterpolateAtMeasuredDistance(surveys, md, out double[] horizontalDistances, out double[] elevations);
            // InterpolateAtMeasuredDistance returns an empty array when md lies in no survey
            // segment or there are fewer than two surveys; either case ends in this exception.
            if (horizontalDistances.Length != 1)
            {
                throw new Exception("Unable to interpolate the deviation survey at the measured distance.");
            }

            if (nodeKey < minDistance || nodeKey > maxDistance || nodeSegmentMap.ContainsKey(nodeKey))
            {
                horizontalDistance = double.NaN;
                elevation = double.NaN;
                return true;
            }

            // Riser elevations are rounded and negated. Other flowlines keep the unrounded
            // interpolated elevation relative to GetDepthAtStart, and their horizontal distance is
            // mirrored in the same way as the key.
            if (flowline.ShowAsRiser)
            {
                horizontalDistance = RoundDistance(horizontalDistances[0]);
                elevation = -RoundDistance(elevations[0]);
            }
            else
            {
                horizontalDistance = RoundDistance(isProfileReverse ? lastHd - horizontalDistances[0] + firstHd : horizontalDistances[0]);
                elevation = elevations[0] - flowlineDepth;
            }

            double previousNodeKey = double.NaN;
            double[] previousVelocities = new double[0];

            // For n > 0 the previous distance is re-interpolated, whether or not that node was
            // skipped, to get its key and its current velocity. n < length always holds for valid
            // indexes, so the test reduces to n > 0 with more than one distance.
            if (length > 1 && n < length && n > 0)
            {
                double previousMd = distances[n - 1];

                InterpolateAtMeasuredDistance(surveys, previousMd, out _, out double[] previousElevations);

                double previousElevation;
                if (flowline.ShowAsRiser)
                {
                    previousNodeKey = RoundDistance(previousMd);
                    previousElevation = -RoundDistance(previousElevations[0]);
                }
                else
                {
                    previousNodeKey = RoundDistance(isProfileReverse ? lastMd - previousMd + firstMd : previousMd);
                    previousElevation = previousElevations[0] - flowlineDepth;
                }
                InterpolateCurrentVelocity(geoSurveys, -previousElevation, out previousVelocities);
            }

            // Both the temperature and the velocity lookups pass -elevation, matched against the
            // geothermal surveys' HorizontalDistance column. The clamped variant is used here,
            // unlike the land path. An empty result, which an empty geothermal list produces,
            // becomes NaN.
            InterpolateGeoTemperatureClamped(geoSurveys, -elevation, out double[] curveDepths);
            double geoTemperature = curveDepths.Length != 0 ? curveDepths[0] : double.NaN;

            InterpolateCurrentVelocity(geoSurveys, -elevation, out double[] after);
            bool writeEnvironment = true;
            double fluidVelocity = double.NaN;

            // With one distance, the node uses its own velocity. With several, the first node
            // writes no environment line and has a NaN velocity; later nodes average their own and
            // the previous velocity, for example (0.4 + 0.6) / 2 = 0.5, and fall back to whichever
            // one exists, then NaN.
            if (length == 1)
            {
                fluidVelocity = after.Length != 0 ? after[0] : double.NaN;
            }
            else if (length > 1)
            {
                if (n == 0)
                {
                    writeEnvironment = false;
                    fluidVelocity = double.NaN;
                }
                else
                {
                    fluidVelocity = after.Length != 0 && previousVelocities.Length != 0
                        ? (after[0] + previousVelocities[0]) / 2
                        : after.Length != 0
                            ? after[0]
                            : previousVelocities.Length != 0
                                ? previousVelocities[0]
                                : double.NaN;
                }
            }

            // Matches measured data whose rounded distance equals the unrounded md; an extra
            // argument of 4 goes to AlmostEqual here, unlike the land path. The first match wins,
            // and null means no measured items on the line.
            IMeasuredDatumProvider datumProviderAtDistance = measuredData.FirstOrDefault(e=>DataHelper.AlmostEqual(RoundDistance(e.Distance), md, 4));

            nodeSegmentMap[nodeKey] = FormatNodeLine(flowline.Section, horizontalDistance,
                elevation, geoTemperature, ucoefficientcalcwater, AmbientFluidType.Water,
                hasOverallHeatTransferCoeff, fluidVelocity, writeEnvironment, datumProviderAtDistance, out string platformUCalculated);
            if (hasOverallHeatTransferCoeff && writeEnvironment && !string.IsNullOrWhiteSpace(platformUCalculated))
            {
                // Keys the environment line midway between the previous and current keys, for
                // example 150 for 100 and 200. With no previous key, which only a single-distance
                // profile reaches here, it sits just below the node key so it sorts before it.
                var platformNodeKey = (double.IsNaN(previousNodeKey)
                    ? nodeKey - 1.524e-05
                    : (previousNodeKey + nodeKey) / 2);

                nodeSegmentMap[platformNodeKey] = platformUCalculated;
            }

            return false;
        }

        /// <summary>
        /// Rounds to 4 decimals with Math.Round's default to-even midpoint rule, for example
        /// 12.345678 to 12.3457. Node keys and measured-data matching both depend on this exact
        /// rounding.
        /// </summary>
        internal static double RoundDistance(double distance)
        {
            return Math.Round(distance, 4);
        }

        /// <summary>
        /// Reads the node spacing from the workspace option and uses 609.6 when the option is unset
        /// (NaN). The sorted distances are copied into a linked list and passed with that spacing
        /// to InsertReportNodes, whose list becomes the result.
        /// </summary>
        [NotNull]
        private static List<double> BuildNodeDistances(IEnumerable<double> distances)
        {
            double defaultOption = Helper.GetCurrentWorkspaceModel().GetDefaultOption(DefaultOption.ProfileNodeDistanceOption_C, double.NaN);
            if (double.IsNaN(defaultOption))
            {
                defaultOption = 609.6;
            }

            var surveyMdLinkedList = new LinkedList<double>();
            foreach (var dist in distances)
            {
                surveyMdLinkedList.AddLast(dist);
            }

            List<double> distanceList = InsertReportNodes(surveyMdLinkedList, defaultOption);
            return distanceList;
        }

        /// <summary>
        /// Land node builder. Keys and horizontal distances are mirrored when reversed, as on the
        /// sea path, but elevation is used as interpolated, temperature comes from the unclamped
        /// lookup at horizontal distance, and U and velocity are the pipe's constant air values.
        /// Without deviation surveys it returns an empty string, after building the merged distance
        /// list.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoOptimization)]
        private string GenerateLandNodes([NotNull] Flowline flowline, double minDistance, double maxDistance, bool isProfileReverse,
            IEnumerable<IMeasuredDatumProvider> measuredData)
        {
            bool hasOverallHeatTransferCoeff = flowline.Section.HeatTransfer.IsUCalculated && flowline.DetailedModel;
            double extHeatTransferCoeff = hasOverallHeatTransferCoeff
                ? double.NaN
                : flowline.Section.HeatTransfer.UCoeffAirActual;

            double surroundingFluidVelocity = flowline.Section.HeatTransfer.SurroundingFluidVelocity;

            var nodeSegmentMap_s = new SortedDictionary<double, string>();

            List<DeviationSurvey> surveysInSortedOrder = flowline.GetSortedDeviationSurvey(true);

            IEnumerable<double> originalSurveyMDs = surveysInSortedOrder.Select(e => e.MeasuredDistance);
            IEnumerable<double> mdsOfMeasuredDataSets = measuredData.Select(e => e.Distance);

            List<double> allDistance = originalSurveyMDs
                .Concat(mdsOfMeasuredDataSets
                    .Where(x => !originalSurveyMDs.Any(y => DataHelper.AlmostEqual(y, x)))).OrderBy(e => e).ToList();

            if (!surveysInSortedOrder.Any())
                return string.Empty;

            double[] distanceArray = BuildNodeDistances(allDistance).ToArray();

            double firstMd = surveysInSortedOrder.First().MeasuredDistance;
            double lastMd = surveysInSortedOrder.Last().MeasuredDistance;

            double firstHd = surveysInSortedOrder.First().HorizontalDistance;
            double lastHd = surveysInSortedOrder.Last().HorizontalDistance;

            List<FlowlineGeothermalSurvey> geoSurveys = flowline.GetGeoSurveys(false);

            if (originalSurveyMDs.Any())
                geoSurveys = EnsureGeoSurveys(flowline, geoSurveys);

            int distanceCount = distanceArray.Length;
            double previousNodeKey = double.NaN, nodeKey = double.NaN;

            for (int j = 0; j < distanceCount; j++)
            {
                var md = distanceArray[j];

                // previousNodeKey takes the key computed on the previous iteration even when that
                // node was skipped, because nodeKey is assigned before the skip test.
                if (j != 0)
                {
                    previousNodeKey = nodeKey;
                }

                nodeKey = RoundDistance(isProfileReverse ? lastMd - md + firstMd : md);

                InterpolateAtMeasuredDistance(surveysInSortedOrder, md, out double[] horizontalDistances,
                    out double[] elevations);
                if (horizontalDistances.Length != 1)
                {
                    throw new Exception("Unable to interpolate the deviation survey at the measured distance.");
                }

                // Out-of-range and repeated keys are skipped only after interpolation, so a
                // distance outside the survey still throws above.
                if (nodeKey < minDistance || nodeKey > maxDistance || nodeSegmentMap_s.ContainsKey(nodeKey))
                    continue;

                double horizontalDistance = RoundDistance(isProfileReverse ? lastHd - horizontalDistances[0] + firstHd : horizontalDistances[0]);
                double elevation = elevations[0];
                InterpolateGeoTemperature(geoSurveys, horizontalDistance, out double[] geoTemperatures);

                var geoTemperature = geoTemperatures.Length != 0 ? geoTemperatures[0] : double.NaN;
                bool writeEnvironment = true;

                // With several distances, every node but the first writes an environment line; a
                // single node always does.
                if (distanceCount == 1)
                {
                    writeEnvironment = true;
                }
                else if (distanceCount > 1)
                {
                    writeEnvironment = j != 0;
                }

                // Uses AlmostEqual's default tolerance, unlike the extra argument passed on the
                // sea path.
                IMeasuredDatumProvider datumProviderAtDistance = measuredData.FirstOrDefault(e=>DataHelper.AlmostEqual(RoundDistance(e.Distance), md));

                string platformUCalculated = string.Empty;
                nodeSegmentMap_s[nodeKey] = FormatNodeLine(flowline.Section, horizontalDistance,
                    elevation, geoTemperature, extHeatTransferCoeff, AmbientFluidType.Air,
                    hasOverallHeatTransferCoeff,
                    surroundingFluidVelocity, writeEnvironment, datumProviderAtDistance, out platformUCalculated);

                if (writeEnvironment && !string.IsNullOrWhiteSpace(platformUCalculated) && hasOverallHeatTransferCoeff)
                {
                    // Same placement as on the sea path: the midpoint of the previous and current
                    // keys, or just below the key when there is no previous key.
                    var platformNodeKey = (double.IsNaN(previousNodeKey) ? nodeKey - 1.524e-05 : (previousNodeKey + nodeKey) / 2);

                    nodeSegmentMap_s[platformNodeKey] = platformUCalculated;
                }
            }

            return JoinNodeLines(flowline, nodeSegmentMap_s, false);
        }

        /// <summary>
        /// Takes the lines in ascending key order and reverses them only for a riser with a
        /// reversed profile, since non-riser keys were already mirrored. The list goes to the
        /// operation's temperature and pressure hook before each entry is written on its own line,
        /// followed by one blank line.
        /// </summary>
        private string JoinNodeLines(Flowline flowline, SortedDictionary<double, string> nodes, bool isRiser)
        {
            StringBuilder builder = new StringBuilder();
            List<string> values = nodes.Values.ToList();
            if (isRiser && _isProfileReverse)
            {
                values = nodes.Values.Reverse().ToList();
            }

            Operation.ModifyFlowLineNodesForTemperatureAndPressure(flowline, values);

            foreach (string s in values)
            {
                builder.AppendLine(s);
            }
            builder.AppendLine();
            return builder.ToString();
        }
        #endregion 

        #region submarine
        /// <summary>
        /// An empty geothermal list is refilled from global data inside a transaction, but only for
        /// flowlines using global settings, and then read again. If it is still empty, an error is
        /// logged and the empty list is returned, which makes every later temperature lookup NaN.
        /// </summary>
        private static List<FlowlineGeothermalSurvey> EnsureGeoSurveys(Flowline flowline, List<FlowlineGeothermalSurvey> geoSurveys)
        {
            var contextFlowline = flowline;

            if (!geoSurveys.Any())
            {
                if (contextFlowline.UseGlobalSettings)
                    TransactionHelper.InsideTransaction(contextFlowline, transaction => contextFlowline.UpdateFromGlobalData(null));

                geoSurveys = contextFlowline.GetGeoSurveys(false);
                if (!geoSurveys.Any())
                {
                    NuLogger.Error(string.Format(CultureInfo.CurrentCulture, CoreResourceStrings.HTNotFound, contextFlowline.Name));
                }
            }

            return geoSurveys;
        }

        /// <summary>
        /// Subsea node builder that reuses AddSeaNodeOrSkip with ShowAsRiser false, so elevations
        /// are taken relative to the start depth. It adds no platform nodes or end labels and
        /// ignores the out values. Without deviation surveys it returns an empty string.
        /// </summary>
        private string GenerateSubseaNodes([NotNull] Flowline flowline, double minDistance,
            double maxDistance, bool isProfileReverse, IEnumerable<IMeasuredDatumProvider> measuredData)
        {
            bool hasOverallHeatTransferCoeff = flowline.Section.HeatTransfer.IsUCalculated && flowline.DetailedModel;
            var nodeSegmentMap_s = new SortedDictionary<double, string>();

            List<DeviationSurvey> surveysInSortedOrder = flowline.GetSortedDeviationSurvey(true);

            if (!surveysInSortedOrder.Any())
                return string.Empty;

            IEnumerable<double> originalSurveyMDs = surveysInSortedOrder.Select(e => e.MeasuredDistance);
            IEnumerable<double> mdsOfMeasuredDataSets = measuredData.Select(e => e.Distance);

            List<double> allDistance = originalSurveyMDs
                .Concat(mdsOfMeasuredDataSets
                    .Where(x => !originalSurveyMDs.Any(y => DataHelper.AlmostEqual(y, x)))).OrderBy(e => e).ToList();

            double[] distanceArray = BuildNodeDistances(allDistance).ToArray();

            List<FlowlineGeothermalSurvey> geoSurveys = flowline.GetGeoSurveys(false);

            if (originalSurveyMDs.Any())
                geoSurveys = EnsureGeoSurveys(flowline, geoSurveys);

            int distanceCount = distanceArray.Length;

            for (int j = 0; j < distanceCount; j++)
            {
                AddSeaNodeOrSkip(flowline, minDistance, maxDistance, geoSurveys, hasOverallHeatTransferCoeff, isProfileReverse, distanceArray, j,
                    surveysInSortedOrder, nodeSegmentMap_s, measuredData, out _, out _, out _);
            }

            return JoinNodeLines(flowline, nodeSegmentMap_s, false);
        }

        #endregion

        #region Output Generation

        /// <summary>
        /// Builds one node line from position, temperature and, unless overall U applies, the U
        /// coefficient, followed by any measured pressure, temperature or liquid holdup items whose
        /// values are not NaN. Under overall U it also returns the environment line when requested;
        /// otherwise environmentLine stays empty. Every call adds the temperature to _tempList.
        /// </summary>
        [NotNull]
        private string FormatNodeLine([NotNull] Pipe pipe, double horizontalDistance,
            double elevation, double temperature, double uCoefficient,
            AmbientFluidType ambientFluidType, bool hasOverallHeatTransferCoeff, double fluidVelocity, bool writeEnvironment, IMeasuredDatumProvider measuredDatum,
            out string environmentLine)
        {
            var sb = new StringBuilder();
            PipeHeatTransfer pipeHeatTransfer = pipe.HeatTransfer;
            environmentLine = string.Empty;
            var sb2 = new StringBuilder();
            if (measuredDatum != null)
            {
                if (!double.IsNaN(measuredDatum.Pressure.GetValueOrDefault()))
                {
                    sb2.Append(EngineHelper.Format(C.MeasuredPressure_C, C.Unit_Pressure, measuredDatum.Pressure.GetValueOrDefault(), true, ""));
                }

                if (!double.IsNaN(measuredDatum.Temperature.GetValueOrDefault()))
                {
                    sb2.Append(EngineHelper.Format(C.MeasuredTemperature_C, C.CPerDegree_C, measuredDatum.Temperature.GetValueOrDefault(), true, ""));
                }

                if (!double.IsNaN(measuredDatum.LiquidHoldup.GetValueOrDefault()))
                {
                    sb2.Append(EngineHelper.Format(C.MeasuredLiquidHoldup_C, EngineKeywordTags._Unit_WFrac, measuredDatum.LiquidHoldup.GetValueOrDefault(), true, ""));
                }
            }
            if (hasOverallHeatTransferCoeff)
            {
                if (writeEnvironment)
                {
                    // The velocity is recorded only alongside an environment line, which keeps
                    // VelocityList in step with the environment lines written.
                    GenerateEnvironmentLine(pipe.Id, ambientFluidType, pipeHeatTransfer, fluidVelocity, out environmentLine);
                    _velocityList.Add(fluidVelocity);
                }  

                sb.Append(string.Format(C.NodeLine_Format, new object[] {
                    EngineHelper.Format(C.XHorizontalDistance_C, C.Unit_Length, horizontalDistance, true, ""),
                    EngineHelper.Format(C.YElevation_C, C.Unit_Length, elevation, true, ""),
                    EngineHelper.Format(C.Media_C, C.CPerDegree_C, temperature, true, ""), sb2.ToString() }));
            }
            else
            {
                // Without overall U, the per-node U coefficient is written as an item on the line
                // instead of a separate environment line.
                sb.Append(string.Format(C.NodeLineWithU_Format, new object[] {
                    EngineHelper.Format(C.XHorizontalDistance_C, C.Unit_Length, horizontalDistance, true, ""),
                    EngineHelper.Format(C.YElevation_C, C.Unit_Length, elevation, true, ""),
                    EngineHelper.Format(C.Media_C, C.CPerDegree_C, temperature, true, ""),
                    EngineHelper.Format(C.UCalculated_C, C.Unit_VolHeatTransCoeff, uCoefficient, true, ""), sb2.ToString() }));
            }

            _tempList.Add(temperature);
            return sb.ToString();
        }

        /// <summary>
        /// Finds every survey segment whose elevation range contains elevationAt(distance) and
        /// interpolates measured and horizontal distance in each, so a profile that rises and falls
        /// can yield several points. The first and last stations are added on a near-equal
        /// elevation match. Fewer than two surveys give empty arrays.
        /// </summary>
        private static void InterpolateAtElevation(List<DeviationSurvey> surveys, double distance, Func<double, double> elevationAt,
            out double[] measuredDistances, out double[] horizontalDistances)
        {
            var measuredDistanceList = new List<double>();
            var horizontalDistanceList = new List<double>();
            if (surveys.Count > 1)
            {
                double targetElevation = elevationAt(distance);
                if (DataHelper.AlmostEqual(targetElevation, surveys.First().Elevation))
                {
                    measuredDistanceList.Add(surveys.First().MeasuredDistance);
                    horizontalDistanceList.Add(surveys.First().HorizontalDistance);
                }
                for (int index = 0; index < surveys.Count - 1; index++)
                {
                   if (DataHelper.IsBetween(targetElevation, surveys[index].Elevation, surveys[index + 1].Elevation))
                    {
                        double measuredDistance = DataHelper.InterpolateBFromA(targetElevation, surveys[index].Elevation,
                            surveys[index].MeasuredDistance,
                            surveys[index + 1].Elevation, surveys[index + 1].MeasuredDistance);
                        double horizontalDistance = DataHelper.InterpolateBFromA(targetElevation, surveys[index].Elevation,
                            surveys[index].HorizontalDistance,
                            surveys[index + 1].Elevation, surveys[index + 1].HorizontalDistance);
                        measuredDistanceList.Add(measuredDistance);
                        horizontalDistanceList.Add(horizontalDistance);
                    }
                }
                if (DataHelper.AlmostEqual(targetElevation, surveys.Last().Elevation))
                {
                    measuredDistanceList.Add(surveys.Last().MeasuredDistance);
                    horizontalDistanceList.Add(surveys.Last().HorizontalDistance);
                }
            }

            measuredDistances = measuredDistanceList.ToArray();
            horizontalDistances = horizontalDistanceList.ToArray();
        }

        /// <summary>
        /// Returns measured distance and elevation for every segment whose horizontal-distance
        /// range contains the value, so several results are possible; fewer than two surveys give
        /// empty arrays.
        /// </summary>
        private static void InterpolateAtHorizontalDistance(List<DeviationSurvey> surveys, double horizontalDistance,
            out double[] measuredDistances, out double[] elevations)
        {
            var measuredDistanceList = new List<double>();
            var elevationList = new List<double>();
            if (surveys.Count > 1)
            {
                for (int index = 0; index < surveys.Count - 1; index++)
                {
                    if (DataHelper.IsBetween(horizontalDistance, surveys[index].HorizontalDistance, surveys[index + 1].HorizontalDistance))
                    {
                        double measuredDistance = DataHelper.InterpolateBFromA(horizontalDistance, surveys[index].HorizontalDistance,
                            surveys[index].MeasuredDistance,
                            surveys[index + 1].HorizontalDistance, surveys[index + 1].MeasuredDistance);
                        double elevation = DataHelper.InterpolateBFromA(horizontalDistance, surveys[index].HorizontalDistance,
                            surveys[index].Elevation,
                            surveys[index + 1].HorizontalDistance, surveys[index + 1].Elevation);
                        measuredDistanceList.Add(measuredDistance);
                        elevationList.Add(elevation);
                    }
                }
            }

            measuredDistances = measuredDistanceList.ToArray();
            elevations = elevationList.ToArray();
        }

        /// <summary>
        /// Unlike the two methods above, this one stops at the first matching segment, so it
        /// returns at most one horizontal distance and one elevation. The callers rely on this by
        /// throwing on any length other than 1.
        /// </summary>
        private static void InterpolateAtMeasuredDistance(List<DeviationSurvey> surveys,
            double measuredDistance, out double[] horizontalDistances, out double[] elevations)
        {
            var horizontalDistanceList        = new List<double>();
            var elevationList = new List<double>();
            if (surveys.Count > 1)
            {
                for (int index = 0; index < surveys.Count - 1; index++)
                {
                    if (DataHelper.IsBetween(measuredDistance, surveys[index].MeasuredDistance,
                            surveys[index + 1].MeasuredDistance))
                    {
                        double elevation = DataHelper.InterpolateBFromA(measuredDistance,
                            surveys[index].MeasuredDistance, surveys[index].Elevation,
                            surveys[index + 1].MeasuredDistance, surveys[index + 1].Elevation);
                        double horizontalDistance = DataHelper.InterpolateBFromA(measuredDistance,
                            surveys[index].MeasuredDistance, surveys[index].HorizontalDistance,
                            surveys[index + 1].MeasuredDistance,
                            surveys[index + 1].HorizontalDistance);

                        horizontalDistanceList.Add(horizontalDistance);
                        elevationList.Add(elevation);
                        break;
                    }
                }
            }

            horizontalDistances = horizontalDistanceList.ToArray();
            elevations = elevationList.ToArray();
        }

        /// <summary>
        /// Inside the survey range, each containing segment contributes one interpolated
        /// temperature. Outside it, the value is extrapolated from the last or first segment and
        /// floored at 273.15. A single survey gives its own temperature, and an empty list gives an
        /// empty array.
        /// </summary>
        private static void InterpolateGeoTemperatureClamped(List<FlowlineGeothermalSurvey> geoSurveys, double horizontalDistance,
            out double[] temperatures)
        {
            var temperatureList = new List<double>();
            bool isInRange = false;
            if (geoSurveys.Count > 1)
            {
                for (int index = 0; index < geoSurveys.Count - 1; index++)
                {
                    if (DataHelper.IsBetween(horizontalDistance, geoSurveys[index].HorizontalDistance,
                            geoSurveys[index + 1].HorizontalDistance))
                    {
                        double temperature = DataHelper.InterpolateBFromA(horizontalDistance,
                            geoSurveys[index].HorizontalDistance, geoSurveys[index].Temperature,
                            geoSurveys[index + 1].HorizontalDistance, geoSurveys[index + 1].Temperature);
                        temperatureList.Add(temperature);
                        isInRange = true;
                    }
                }
                if (!isInRange)
                {
                    // At or beyond the last station, the last two stations set the extrapolation;
                    // any value before the range uses the first two.
                    if (geoSurveys[geoSurveys.Count - 1].HorizontalDistance <= horizontalDistance)
                    {
                        double temperature = DataHelper.InterpolateBFromA(horizontalDistance,
                            geoSurveys[geoSurveys.Count - 2].HorizontalDistance,
                            geoSurveys[geoSurveys.Count - 2].Temperature,
                            geoSurveys[geoSurveys.Count - 1].HorizontalDistance,
                            geoSurveys[geoSurveys.Count - 1].Temperature);
                        temperature = Math.Max(temperature, 273.15);
                        temperatureList.Add(temperature);
                    }
                    else
                    {
                        double temperature = DataHelper.InterpolateBFromA(horizontalDistance, geoSurveys[0].HorizontalDistance,
                            geoSurveys[0].Temperature, geoSurveys[1].HorizontalDistance,
                            geoSurveys[1].Temperature);
                        temperature = Math.Max(temperature, 273.15);
                        temperatureList.Add(temperature);
                    }
                }
            }
            else if (geoSurveys.Count == 1)
            {
                temperatureList.Add(geoSurveys[0].Temperature);
            }

            temperatures = temperatureList.ToArray();
        }

        /// <summary>
        /// Same lookup as the clamped variant inside the range, but outside it the end station's
        /// temperature is held constant, with no extrapolation and no floor.
        /// </summary>
        private static void InterpolateGeoTemperature(List<FlowlineGeothermalSurvey> geoSurveys, double horizontalDistance,
            out double[] temperatures)
        {
            var temperatureList = new List<double>();
            bool isInRange = false;
            if (geoSurveys.Count > 1)
            {
                for (int index = 0; index < geoSurveys.Count - 1; index++)
                {
                    if (DataHelper.IsBetween(horizontalDistance, geoSurveys[index].HorizontalDistance,
                            geoSurveys[index + 1].HorizontalDistance))
                    {
                        double temperature = DataHelper.InterpolateBFromA(horizontalDistance,
                            geoSurveys[index].HorizontalDistance, geoSurveys[index].Temperature,
                            geoSurveys[index + 1].HorizontalDistance, geoSurveys[index + 1].Temperature);
                        temperatureList.Add(temperature);
                        isInRange = true;
                    }
                }
                if (!isInRange)
                {
                    if (geoSurveys[geoSurveys.Count - 1].HorizontalDistance <= horizontalDistance)
                    {
                        double temperature = geoSurveys[geoSurveys.Count - 1].Temperature;
                        temperatureList.Add(temperature);
                    }
                    else
                    {
                        double temperature = geoSurveys[0].Temperature;
                        temperatureList.Add(temperature);
                    }
                }
            }
            else if (geoSurveys.Count == 1)
            {
                temperatureList.Add(geoSurveys[0].Temperature);
            }

            temperatures = temperatureList.ToArray();
        }

        /// <summary>
        /// Same shape as InterpolateGeoTemperature but over CurrentVelocity: interpolated inside
        /// the range, held at the end value outside it, a single survey's value for one survey, and
        /// empty for none.
        /// </summary>
        private static void InterpolateCurrentVelocity(
            List<FlowlineGeothermalSurvey> geoSurveys, double horizontalDistance, out double[] velocities)
        {
            var velocityList = new List<double>();
            bool isInRange = false;
            if (geoSurveys.Count > 1)
            {
                for (int index = 0; index < geoSurveys.Count - 1; index++)
                {
                    if (DataHelper.IsBetween(horizontalDistance, geoSurveys[index].HorizontalDistance,
                            geoSurveys[index + 1].HorizontalDistance))
                    {
                        double velocity = DataHelper.InterpolateBFromA(horizontalDistance,
                            geoSurveys[index].HorizontalDistance, geoSurveys[index].CurrentVelocity,
                            geoSurveys[index + 1].HorizontalDistance, geoSurveys[index + 1].CurrentVelocity);
                        velocityList.Add(velocity);
                        isInRange = true;
                    }
                }
                if (!isInRange)
                {
                    if (geoSurveys[geoSurveys.Count - 1].HorizontalDistance <= horizontalDistance)
                    {
                        double velocity = geoSurveys[geoSurveys.Count - 1].CurrentVelocity;
                        velocityList.Add(velocity);
                    }
                    else
                    {
                        double velocity = geoSurveys[0].CurrentVelocity;
                        velocityList.Add(velocity);
                    }
                }
            }
            else if (geoSurveys.Count == 1)
            {
                velocityList.Add(geoSurveys[0].CurrentVelocity);
            }

            velocities = velocityList.ToArray();
        }

        #endregion
    }
}
