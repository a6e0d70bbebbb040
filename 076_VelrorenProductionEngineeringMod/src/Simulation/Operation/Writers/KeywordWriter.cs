/*
 * Builds the text keyword input that a simulation engine reads, covering report-profile blocks and
 * the pipe and depth blocks for a well's casing and tubing. GenerateSegmentLines splits a depth
 * range at casing, tubing and extra-node boundaries. For each pair of neighbouring depths it
 * writes a PIPE block through GenerateProfileLines when NeedWritePipeForSegment allows it, then
 * the depth lines from GenerateSurveyNodes. GenerateSurveyNodes collects depths in a linked list
 * bounded by the segment ends and writes one DEPTH line per depth, adding temperature,
 * measured-data, Ramey and coat text. The conductivity, heat-transfer and gas-lift correction
 * writers are shared state, so their Borehole values and copied correction data must be set before
 * the survey text is generated.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Velroren.Production.Engineering.Model.StandardDomain.Extension.FlowPathNodes;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Engine;
using System.Linq;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using System.Collections.Immutable;
using Velroren.Production.Engineering.Model.StandardDomain.Helpers.Internals;

using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Writers.PipeKeywordWriter;

namespace Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Writers
{
    internal partial class r4lycfs_boabnjrwnc
    {
        #region Constants

        /// <summary>
        /// Returns NoErrorMessage at once for an inactive report or one not valid for simulation.
        /// Otherwise the main profile block always comes first, and each enabled option flag
        /// appends its own block with a fixed label and REFID, in the order the checks appear.
        /// </summary>
        private string GenerateProfileLines(SpotReport spotReport, IOperation operation)
        {
            const string profileTemplate = @" 
                REPORTPROFILE ID= ""{0}"" WHAT= {1} PROFILE";

            if (!IsActive(spotReport))
                return NoErrorMessage;

            if (!spotReport.IsValidForSimulation)
                return NoErrorMessage;

            var profileLines = $"{profileTemplate}--\r\n {spotReport.Name} \r\n-- REFID=\"PRO01\"  ";
            if (spotReport.FlowMap)
                profileLines += $"WITHDIAGRAM YES  ";

            if (spotReport.PhaseEnvelope)
                profileLines += $"WITHENVELOPE YES  ";

            // The UNIFIEDPLOT line is added once if either the flow map or the phase envelope is
            // requested, and its file name comes from the report for this operation.
            if (spotReport.PhaseEnvelope || spotReport.FlowMap)
                profileLines += $"UNIFIEDPLOT \"{spotReport.GetFileName(operation)}\" \r\n{NoErrorMessage}";

            // This is appended after the main block whether or not the plot line was added.
            profileLines += NoErrorMessage;

            if (spotReport.CompositionDetails)
                profileLines += $"{profileTemplate}--\r\n \"Composition Details\" \r\n REFID=\"Composition\" COMPOUNDDETAIL YES  \r\n{NoErrorMessage}";

            if (spotReport.StockTankFluid)
                profileLines += $"{profileTemplate}--\r\n \"Fluid Properties (Stock-tank)\" \r\n REFID=\"STFluid\" FLUIDPROPERTIES SURFACE  \r\n{NoErrorMessage}";

            if (spotReport.FlowingFluid)
                profileLines += $"{profileTemplate}--\r\n  \"Fluid Properties (Well bore entry)\" \r\n REFID=\"FlowFluid\" FLUIDPROPERTIES BOREHOLE \r\n{NoErrorMessage}";

            if (spotReport.CumulativeValues)
                profileLines += $"{profileTemplate}--\r\n  \"Cumulative Values\" \r\n REFID=\"CumVol\" CUMULATIVEOILGASWATERPRODUCTION YES \r\n{NoErrorMessage}";

            if (spotReport.MultiPhaseFlowValues)
                profileLines += $"{profileTemplate}--\r\n  \"Multi-phase Flow Values\" \r\n REFID=\"MultFlow\" MULTIPHASEFLOWVALUES YES \r\n{NoErrorMessage}";

            if (spotReport.SluggingValues)
                profileLines += $"{profileTemplate}--\r\n  \"Slugging Values\" \r\n REFID=\"Slugging\" SLUGGINGVALUES YES \r\n{NoErrorMessage}";

            if (spotReport.PiggingValues)
                profileLines += $"{profileTemplate}--\r\n  \"Pigging Values\" \r\n REFID=\"Pigging\" PIGGINGVALUES YES \r\n{NoErrorMessage}";

            if (spotReport.HeatTransferValues)
                profileLines += $"{profileTemplate}--\r\n  \"Heat Transfer Values\" \r\n REFID=\"Temperature\" HEATTRANSFERVALUES YES \r\n{NoErrorMessage}";

            if (spotReport.Custom)
            {
                profileLines += $"{profileTemplate}--\r\n \"{spotReport.CustomReportName}\" \r\n -- REFID=\"PRO01\"  \r\n{NoErrorMessage}";

                // Only CRLF pairs are removed, so the user's custom keywords end up on one line
                // inside the parentheses, while a lone LF stays in the text.
                var customWithoutLF = spotReport.CustomKeywords.Replace("\r\n", "");
                profileLines += $"(\r\n{customWithoutLF}\r\n)\r\n{NoErrorMessage}";
            }
            return profileLines;
        }

        /// <summary>
        /// Looks up a service registered for the item's runtime type. A service that is not an
        /// IWriter makes the cast throw, a null lookup returns NoErrorMessage, and otherwise the
        /// writer's full input lines are returned.
        /// </summary>
        private static string GenerateProfileLines(ModelItem equip)
        {
            var writer = (IWriter) Infrastructure.System.NuSystem.GetService(equip.GetType());
            if (writer != null)
                return writer.GenerateFullInputLines(equip);
            
            return NoErrorMessage;
        }

        #endregion

        /// <summary>
        /// Returns NaN for a null pipe and the full pipe length when there are no other casings.
        /// Casings that are null or have a NaN top are ignored, and the rest are scanned from the
        /// deepest top upward. The first top that is less than pipe.Length is returned. Example:
        /// with pipe length 500 and tops of 800, 300 and 100, the top of 800 fails the test and 300
        /// is returned.
        /// </summary>
        public double GetCasingLengthRemoveOverlap(IEnumerable<TubingSection> casings, TubingSection pipe)
        {
            if (pipe == null)
                return Double.NaN;
            if (casings == null)
                return pipe.Length;
            var otherCasingsSorted = casings.Where(c => c != null && c.TopMeasuredDepth.IsNotNaN())
                .OrderByDescending(t => t.TopMeasuredDepth);
            foreach (var otherCasing in otherCasingsSorted)
            {
                if (pipe.Length > otherCasing.TopMeasuredDepth)
                    return otherCasing.TopMeasuredDepth;
            }
            return pipe.Length;
        }

        /// <summary>
        /// Returns Empty for no-flow tubulars. Otherwise it gathers node depths in a dictionary
        /// used as a set, so an exactly equal depth is stored once. Apart from topMD and bottomMD,
        /// which are always added, a depth is kept only when it lies strictly inside the range.
        /// </summary>
        private SegmentLinesCollection GenerateSegmentLines(PipeKeywordWriter.PipeKeywordInfo pipeKeywordInfo, IEnumerable<TrajectoryMeasurement> sortedSurveys,
            double topMD, double bottomMD, bool isFlowUp, double pathLengthAtNode, Perforation completion, Dictionary<ModelItem, bool> visitedItems, 
            IEnumerable<MeasuredDataPoint> measuredDataPoints)
        {
            if (pipeKeywordInfo.FlowType == TubularFlowType.enNoFlow)
                return SegmentLinesCollection.Empty;

            var stringBuilder = new StringBuilder();
            var mdSet = new Dictionary<double, bool>();
            mdSet[topMD] = true;
            mdSet[bottomMD] = true;
            // Each casing removes itself from this copy before its overlap is measured, so it is
            // compared only with casings later in the list. For casings A, B and C, A is checked
            // against B and C, B against C, and C keeps its full length.
            var otherCasings = new List<TubingSection>(pipeKeywordInfo.CasingSections);
            foreach (var casing in pipeKeywordInfo.CasingSections)
            {
                otherCasings.Remove(casing);
                if (casing.TopMeasuredDepth > topMD && casing.TopMeasuredDepth < bottomMD)
                    mdSet[casing.TopMeasuredDepth] = true;
                var length = GetCasingLengthRemoveOverlap(otherCasings, casing);
                // The effective end is the casing top plus the overlap-trimmed length from
                // GetCasingLengthRemoveOverlap.
                if ((casing.TopMeasuredDepth + length > topMD) && (casing.TopMeasuredDepth + length < bottomMD))
                    mdSet[casing.TopMeasuredDepth + length] = true;
            }
            foreach (var pipe in pipeKeywordInfo.TubingSections)
            {
                if (pipe.TopMeasuredDepth > topMD && pipe.TopMeasuredDepth < bottomMD)
                    mdSet[pipe.TopMeasuredDepth] = true;
                if (pipe.TopMeasuredDepth + pipe.Length > topMD && pipe.TopMeasuredDepth + pipe.Length < bottomMD)
                    mdSet[pipe.TopMeasuredDepth + pipe.Length] = true;
            }

            // add extra nodes to mdset
            var extraNodes = Operation.GetExtraNodeDepthsForKeywordWriter().ToList();
            extraNodes.Sort();
            foreach (var depth in extraNodes.Where(depth => (depth > topMD) && (depth < bottomMD)))
                mdSet[depth] = true;

            // sort nodes
            var nodeDepths = new List<double>(mdSet.Keys);
            nodeDepths.Sort();
            // Reversing for upward flow makes the segments, and the PIPE Points below, run from
            // bottom to top. Both range ends are always keys, so fewer than two nodes happens only
            // when topMD equals bottomMD exactly.
            if (isFlowUp)
                nodeDepths.Reverse();
            if (nodeDepths.Count < 2)
                return SegmentLinesCollection.Empty;

            // get one tubing and one annulus for each pair of nodes
            var origin_sections = pipeKeywordInfo.TubingSections.ToList();
            var originWellbore_length = 0d;
            for (var index = 0; index < nodeDepths.Count - 1; index++)
            {
                // node1 and node2 are always ordered shallow then deep, whatever the flow
                // direction. The middle depth is tested because GetTubingSectionsAtDepth excludes
                // end points. For nodes 10 and 20 it tests 15, so a 0–10 tubing is excluded and a
                // 10–40 tubing is included.
                var node1 = Math.Min(nodeDepths[index], nodeDepths[index + 1]);
                var node2 = Math.Max(nodeDepths[index], nodeDepths[index + 1]);
                var middleDepth = (node1 + node2)/2;
                var pipes = GetTubingSectionsAtDepth(origin_sections, middleDepth);
                pipeKeywordInfo.TubingSections = pipes;
                var pipe = pipes.FirstOrDefault();
                // When several casings span the middle depth, the one with the smallest inner
                // diameter is used.
                var casing = GetTubingSectionsAtDepth(pipeKeywordInfo.CasingSections.OrderBy(c => c.InnerDiameter), middleDepth).FirstOrDefault();
                // A segment with neither tubing nor casing is skipped entirely, including the
                // accumulated length added at the end of the loop.
                if ((pipe == null) && (casing == null)) continue;

                var isCompletion = (completion != null);
                if (NeedWritePipeForSegment(casing, pipes, pipeKeywordInfo.WellHead, visitedItems, isCompletion))
                {
                    // Points holds the two nodes in flow order. Any gas-lift temperature
                    // correction is copied into the shared writer, which GenerateSurveyNodes
                    // checks for this segment.
                    pipeKeywordInfo.Points = new Double[] {nodeDepths[index], nodeDepths[index + 1]};
                    var pipeLines = GenerateProfileLines(pipeKeywordInfo, casing, isCompletion, isCompletion ? completion.Name : null, true);
                    if (pipeKeywordInfo.KeywordWriterGasLiftTemperatureCorrection.Initialized)
                        _gasLiftTemperatureCorrectionWriter.Copy(pipeKeywordInfo.KeywordWriterGasLiftTemperatureCorrection);
                    stringBuilder.Append(pipeLines);
                    // Marking the items as visited lets NeedWritePipeForSegment skip a repeated
                    // PIPE block in later segments that cover the same items.
                    if (pipe != null)
                        visitedItems[pipe] = true;
                    if (casing != null)
                        visitedItems[casing] = true;
                }                   
               
                // Adds the length of the segments already written for injection wells and
                // subtracts it otherwise. Example: with pathLengthAtNode 1000 and earlier segments
                // of 100 and 50, the result is 1150 for injection and 850 otherwise.
                var pathLengthAtSegmentMiddle = IsInjection(pipeKeywordInfo.WellHead) ? pathLengthAtNode + originWellbore_length : pathLengthAtNode - originWellbore_length;

                InitializeWritersWithBorehole(pipeKeywordInfo.WellHead.DefaultBorehole);
                var surveyLines = GenerateSurveyNodes(pipeKeywordInfo.WellHead, pipeKeywordInfo.WellHead.DefaultBorehole,
                    sortedSurveys, node1, node2, isFlowUp, completion, pathLengthAtSegmentMiddle, measuredDataPoints,
                    (pipeKeywordInfo.FlowType == TubularFlowType.enAnnularFlow) && (pipe != null));
                stringBuilder.Append(surveyLines);
                originWellbore_length += node2 - node1;
            }
            pipeKeywordInfo.TubingSections = origin_sections;
            return new SegmentLinesCollection(stringBuilder.ToString(), nodeDepths);
        }

        /// <summary>
        /// is won't write <PIPE> for segment only when there has come another segment between them.
        /// example :
        ///
        /// depth   0    5    10    20    30    40    50
        /// deck |  /-----------------------\ |  (0 - 40)
        /// csg  |         |    \             |  (0 - 50)
        /// tbg  |         |      \           |  (5 - 40)
        ///
        /// segm:  0---5---10----20----30----40----50
        /// pipe:       o     o     o     o     o
        /// 
        /// o: pipe items as above
        ///
        /// is won't write pipeline of deck in segment [0, 5] if casing and tubing are not active in the segment
        /// </summary>
        /// <param name="casing"></param>
        /// <param name="pipes"></param>
        /// <param name="wellHead"></param>
        /// <param name="visitedItems"></param>
        /// <param name="isPerforation"></param>
        /// <returns></returns>
        private bool NeedWritePipeForSegment(TubingSection casing, IEnumerable<TubingSection> pipes, WellHead wellHead, Dictionary<ModelItem, bool> visitedItems, bool isPerforation)
        {
            // The checks run in order. A perforation always writes. Unvisited tubing or casing
            // writes. Casing without tubing in an injection well writes. A dual-string well then
            // writes nothing, and otherwise a block is written only with casing and exactly two
            // tubing sections at this depth.
            if (isPerforation) return true;

            var tubing = pipes.FirstOrDefault();
            if ((tubing != null) && !visitedItems.ContainsKey(tubing))
                return true;
            if ((casing != null) && !visitedItems.ContainsKey(casing))
                return true;
            if ((casing != null) && (tubing == null) && IsInjection(wellHead))
                return true;
            if (wellHead.TubingConfig == TubingConfigType.DualString)
                return false;
            // pipes may be a lazy sequence, so Count enumerates it again here.
            return (casing != null) && (pipes.Count() == 2);
        }

        public void InitializeWritersWithBorehole(Borehole borehole)
        {
            // Both shared writers must point at the same borehole before depth lines are
            // generated; GenerateProfileLines sets them again from the well's default borehole.
            WellHeatTransferWriter.Borehole = borehole;

            ConductivityWriter.Borehole = borehole;
        }

        /// <summary>
        /// Results are produced lazily, so each enumeration scans the input again. A section
        /// matches only when the depth lies strictly between its top and its top plus length.
        /// </summary>
        public static IEnumerable<TubingSection> GetTubingSectionsAtDepth(IEnumerable<TubingSection> tubingSections, double depth)
        {
            foreach (var tubingSection in tubingSections)
            {
                var range = new DoubleRange(tubingSection.TopMeasuredDepth, tubingSection.TopMeasuredDepth + tubingSection.Length);
                if (range.IsWithinExcludingStartEnd(depth))
                    yield return tubingSection;
            }
        }

        public string GenerateProfileLines(PipeKeywordWriter.PipeKeywordInfo pipeKeywordInfo, TubingSection casing,
            bool isCompletion, string completionName, bool includeLabelLine)
        {
            // Validate returns both the validity flag and the sections used below; an invalid
            // configuration yields NoErrorMessage and nothing else.
            var (emptyPipeExists,tubingSection,emptyPipe,valid) = pipeKeywordInfo.Validate();
            if (!valid)
                return NoErrorMessage;
            var sb = new StringBuilder();
            string line;
            // The PIPE label line is written only for non-completion pipes when a label is
            // requested.
            if (!isCompletion && includeLabelLine)
            {
                var label = emptyPipe.Name;
                line = string.Format(System.Globalization.CultureInfo.InvariantCulture, @" 
                 PIPE CASINGID={0}, COMMONOBJECTID=<X>, ", label);
                // With a UID generator, a new UID is drawn from the durable id's instance,
                // recorded in _keywordInfoMap with keyword PIPE and the label, and appended to the
                // line.
                if (_engineUIDGenerator != null)
                {
                    var durableId = emptyPipe.DurableId;
                    var uid = _engineUIDGenerator.GetNextUID(durableId.Instance);
                    _keywordInfoMap[uid] = new KeywordInfo(durableId) {Keyword = "PIPE", Uid = uid, Label = label};
                    line += GetUidLine(uid, emptyPipe);
                }
                sb.AppendLine(line);

                // A corrosion keyword line follows only when the operation supports corrosion and
                // the model allows it for wells and flowlines.
                if (Operation.SupportsCorrosion)
                {
                    if (Operation.Model != null && Operation.Model.CanWriteCorrosionKeywordForWellsAndFlowlines)
                    {
                        var corrosionWriter = new CorrosionModelWriter(Operation.Model, pipeKeywordInfo.WellHead, writeRisLimits: false);
                        var corrosionLine = corrosionWriter.Write();
                        sb.AppendLine(corrosionLine);
                    }
                }
            }
            // GeneratePipeKeyword receives ConductivityWriter, so the writers' borehole is set to
            // the well's default borehole first.
            ConductivityWriter.Borehole = pipeKeywordInfo.WellHead.DefaultBorehole;
            WellHeatTransferWriter.Borehole = pipeKeywordInfo.WellHead.DefaultBorehole;

            line = pipeKeywordInfo.GeneratePipeKeyword(Operation, ConductivityWriter, isCompletion, completionName);
            sb.Append(line);
            if (tubingSection != null)
                sb.Append(GetCommonObjectAppender(tubingSection.Id, "Tubing", commonObjectAppender));
            // appended the casing for the case, there are multiple tubing sections with the same start and end measured depth
            // e.g. WELL200, it has 2 tubing sections with the measured depth from 0 to 514.907
            if (casing != null)
                sb.Append(GetCommonObjectAppender(casing.Id, "Casing", commonObjectAppender));
            sb.AppendLine();

            // The tubing heat-transfer line is written only together with the label line.
            if (includeLabelLine)
            {
                var lineheatflowtubing = WellHeatTransferWriter.GetHeatLineForTubingSection();
                sb.AppendLine(lineheatflowtubing);
            }
            return sb.ToString();
        }

        /// <summary>
        /// Seeds the list with topMD and bottomMD and inserts every other depth before the last
        /// node, so the two range ends stay at the ends. Each resulting depth becomes a DEPTH line,
        /// followed by any extra lines for that depth.
        /// </summary>
        public string GenerateSurveyNodes(WellHead well, Borehole bore, IEnumerable<TrajectoryMeasurement> sortedTrajectory,
            double topMD, double bottomMD, bool isFlowUp, Perforation completion, double pathLengthAtStart, IEnumerable<MeasuredDataPoint> measuredDataPoints, bool isFlowingInAnnulus)
        {
            var sb = new StringBuilder();
            var nodes = new LinkedList<Double>();

            // add top and bottom nodes
            nodes.AddFirst(topMD);
            nodes.AddLast(bottomMD);

            // add survey data nodes
            InsertInbetweenTrajectoryCoordinatesIncOffsets(nodes, bore.Trajectory);
            // Geothermal survey depths are skipped only when the heat-transfer coefficient is
            // specified, the method is a single U value and the wellhead ambient temperature is
            // used.
            if (bore.HeatTransferCoefficientStatus == CalculateSpecifyTypes.Calculate
                || (bore.HeatTransferMethod != HeatTransferOption.InputSingleUValue)
                || !bore.UseWellHeadAmbientTemperature)
            {
                InsertInbetweenTemperatureSurveyNodes(nodes, bore.GeoSurveys, bore.IsGeoSurveyDepthTVD, bore.Trajectory);
            }

            // The correction depth is added only when the shared gas-lift writer needs a
            // correction inside this segment's range.
            var hasGasLiftTemperatureCorrection = _gasLiftTemperatureCorrectionWriter.NeedsCorrection(new DoubleRange(topMD, bottomMD));
            if (hasGasLiftTemperatureCorrection)
            {
                AddCustomNodes(nodes, new [] {_gasLiftTemperatureCorrectionWriter.TemperatureCorrectionDepth});
            }

            InsertInbetweenMeasuredDataPoints(nodes, measuredDataPoints);

            const double defaultReportingInterval = 304.8; // 1000 ft in m.
            // The reporting interval comes from the workspace default option and falls back to
            // 304.8 when that option is NaN.
            var defaultIntervalStr =  Helper.GetCurrentWorkspaceModel().GetDefaultOption("ReportingInterval", double.NaN);
            if (double.IsNaN(defaultIntervalStr))
                defaultIntervalStr = defaultReportingInterval;

            // Cement tops are added after the report nodes, and the whole list is reversed for
            // upward flow to match the segment order.
            var newNodes = InsertReportNodes(nodes, defaultIntervalStr);
            ConductivityWriter.AddCementTopsToNodes(newNodes);
            if (isFlowUp)
                newNodes.Reverse();

            var sortedGeoSurveysList = Borehole.GetSortedGeoSurveysList(bore);
            var flowPaths = IgnoreInactive ? bore.GenerateFlowPathsIgnoreInactive() : bore.WellHead.FlowPaths;
            // The bottom depth comes from the total casing-string length for an empty
            // casing/tubing flow path, and otherwise from TVDFunction for the deepest active
            // inflow. It stays 0 when there is no such inflow.
            double bottomDepth = 0;
            if (flowPaths.Any(fp => fp.FlowType == FlowPathType.EmptyCasingTubingFlow))
            {
                // empty pipe
                bottomDepth = bore.CasingWellString.CalcTotalLengthCasingString(true);
            }
            else
            {
                var inflow = bore.WellHead.FindDeepestActiveInflow(flowPaths);
                if (inflow != null)
                    bottomDepth = TVDFunction(bore.WellHead.FindDeepestActiveInflow(flowPaths));
            }
            newNodes.ForEach(
                node =>
                {
                    // A node counts as first or last when it is almost equal to the wellhead depth
                    // or the bottom depth. For advanced wellheads this check uses the segment's
                    // topMD and bottomMD instead.
                    var isFirstOrLastNode =
                        (DataHelper.AlmostEqual(node, bore.WellHead.WellheadDepth)) ||
                        (DataHelper.AlmostEqual(node, bottomDepth));
                    if (bore.WellHead.IsAdvancedType())
                        isFirstOrLastNode =
                            (DataHelper.AlmostEqual(node, topMD)) ||
                            (DataHelper.AlmostEqual(node, bottomMD));
                    var isCompletionNode = (completion != null);
                    // At the wellhead depth, or in an advanced well, the well flag follows the
                    // first-or-last test; elsewhere it is true only when a completion is given.
                    // The completion's temperature replaces the ambient temperature whenever a
                    // completion exists.
                    var isWell = (DataHelper.AlmostEqual(node, well.WellheadDepth) || well.IsAdvancedType())
                        ? isFirstOrLastNode
                        : isCompletionNode;
                    var temperature = (isCompletionNode)
                        ? completion.Temperature
                        : well.AmbientTemperature;
                    var temperatureLine = WellHeatTransferWriter.GetTemperatureLine(node, temperature, isWell, isFirstOrLastNode, 
                        GetWellTubingInfo(bore), isFlowingInAnnulus);
                    var nodePressureAndTemperature = Operation.GetNodePressureAndTemperatureForKeywordWriter(node);

                    if (hasGasLiftTemperatureCorrection)
                    {
                        // At the correction depth the depth line is written twice, once before the
                        // correction pipe line and once after it, so that pipe begins and ends its
                        // record at the same depth.
                        if (DataHelper.AlmostEqual(node, _gasLiftTemperatureCorrectionWriter.TemperatureCorrectionDepth))
                        {
                            CreateDepthLine(sb, bore, sortedTrajectory, measuredDataPoints, node, temperatureLine, newNodes, isFirstOrLastNode, nodePressureAndTemperature);
                            sb.AppendLine();
                            sb.AppendLine(_gasLiftTemperatureCorrectionWriter.PipeLineWithCorrectionKeyword);
                        }
                    }

                    CreateDepthLine(sb, bore, sortedTrajectory, measuredDataPoints, node, temperatureLine, newNodes, isFirstOrLastNode, nodePressureAndTemperature);

                    // Extra callbacks are looked up by the exact double depth, so a node must
                    // match the stored key bit for bit.
                    if (_prodXYWriters.ContainsKey(node))
                    {
                        var profileLine = _prodXYWriters[node].Invoke();
                        sb.AppendLine(profileLine);
                        sb.AppendLine();
                    }

                    // Ramey and coat lines are written only when the writers return text for this
                    // depth.
                    var rameyHeatTransferLine = WellHeatTransferWriter.GetRameyLines(node, isFirstOrLastNode);
                    if (!string.IsNullOrEmpty(rameyHeatTransferLine))
                        WriteDepthLine(sb, rameyHeatTransferLine);

                    var coatLines = ConductivityWriter.GetCoatLinesAtDepth(node);
                    if (!string.IsNullOrEmpty(coatLines))
                        WriteDepthLine(sb, coatLines);
                });
            sb.AppendLine();
            return sb.ToString();
        }

        /// <summary>
        /// Converts the measured depth to TVD. Measured-data values are omitted only at the list's
        /// last depth, unless that depth is also a first or last node.
        /// </summary>
        private static void CreateDepthLine(StringBuilder sb, Borehole bore, IEnumerable<TrajectoryMeasurement> sortedTrajectory, IEnumerable<MeasuredDataPoint> measuredDataPoints, double depth, string temperatureLine, List<double> list, bool isFirstOrLastNode, string nodePressureAndTemperature)
        {
            sb.AppendFormat(@"
                DEPTH TVD={0}, {1} {2} {3}", TrajectoryDepthConverter.GetTVDFromMDString(depth, bore.Trajectory.SurveyType, sortedTrajectory), temperatureLine,
                !DataHelper.AlmostEqual(depth, list.Last()) || isFirstOrLastNode ? GetNodeMeasuredDataPointsString(depth, measuredDataPoints) : string.Empty, nodePressureAndTemperature);
            sb.AppendLine();
        }

        /// <summary>
        /// Returns the bottom depth for a perforation that has a defined bottom and is low-angle or
        /// gravity-pack, and the top depth for every other inflow. A location that is not a
        /// DownholeLocation makes the cast throw.
        /// </summary>
        private double TVDFunction(FluidLink fluid)
        {
            var downholeLocation = (DownholeLocation)fluid.Location;
            var perforation = fluid as Perforation;
            if (!double.IsNaN(downholeLocation.BottomMeasuredDepth) && (perforation != null) &&
                IsPerforationLowAngleOrGravityPack(perforation))
                return downholeLocation.BottomMeasuredDepth;
            else
                return downholeLocation.TopMeasuredDepth;
        }

        private static void InsertInbetweenTrajectoryCoordinatesIncOffsets(LinkedList<Double> nodes, WellTrajectory wellTrajectory)
        {
            // Vertical surveys add nothing. Each other measurement strictly inside the range, with
            // three-digit tolerance, is inserted before the last node.
            if (wellTrajectory.SurveyType != DeviationSurveyType.VerticalDeviation)
            {
                foreach (var measurement in wellTrajectory.GetMeasurements())
                {
                    var checkRange = new DoubleRange(nodes.First.Value, nodes.Last.Value) {NumOfToleranceDigits = 3};
                    if (checkRange.IsWithinExcludingStartEnd(measurement.MeasuredDepth))
                        nodes.AddBefore(nodes.Last, measurement.MeasuredDepth);
                }
            }
        }

        private static void InsertInbetweenTemperatureSurveyNodes(LinkedList<Double> nodes,
            IEnumerable<BoreholeGeothermalSurvey> survey, bool isGeoSurveyDepthTVD, WellTrajectory wellTrajectory)
        {
            foreach (var surveyLine in survey)
            {
                var mdValue = surveyLine.MeasuredDistance;
                // An empty trajectory list is passed for vertical surveys, and a sorted one
                // otherwise, when converting TVD to MD.
                IEnumerable<TrajectoryMeasurement> sortedTrajectory = new List<TrajectoryMeasurement>();
                if (wellTrajectory.SurveyType != DeviationSurveyType.VerticalDeviation)
                {
                    sortedTrajectory = WellTrajectory.GetSortedTrajectoryMeasurements(wellTrajectory);
                }

                if (isGeoSurveyDepthTVD)
                {
                    // With TVD-based surveys, the depth is converted from HorizontalDistance
                    // through GetMDFromTVD instead of using MeasuredDistance.
                    mdValue = TrajectoryDepthConverter.GetMDFromTVD(surveyLine.HorizontalDistance, wellTrajectory.SurveyType, sortedTrajectory);
                }

                var checkRange = new DoubleRange(nodes.First.Value, nodes.Last.Value) {NumOfToleranceDigits = 3};
                if (checkRange.IsWithinExcludingStartEnd(mdValue))
                    nodes.AddBefore(nodes.Last, mdValue);
            }
        }

        private static void InsertInbetweenMeasuredDataPoints(LinkedList<Double> nodes,
            IEnumerable<MeasuredDataPoint> measuredDataPoints)
        {
            // A null sequence adds no nodes.
            if (measuredDataPoints == null)
                return;

            AddCustomNodes(nodes, measuredDataPoints.Select(m => m.MeasuredDepth));
        }

        private static void AddCustomNodes(LinkedList<double> nodes, IEnumerable<double> customDepths)
        {
            var nodeRange = new DoubleRange(nodes.First.Value, nodes.Last.Value) { NumOfToleranceDigits = 3 };
            // A depth is added only when it lies strictly inside the range and is not almost equal
            // to any node already present. Because Any sees nodes added earlier in the same call,
            // near-duplicates within customDepths are added once.
            foreach (var depth in customDepths.Where(d => !nodes.Any(value => DataHelper.AlmostEqual(d, value)) && nodeRange.IsWithinExcludingStartEnd(d)))
                nodes.AddBefore(nodes.Last, depth);
        }

        private static string GetNodeMeasuredDataPointsString(double MD, IEnumerable<MeasuredDataPoint> measuredDataPoints)
        {
            if (measuredDataPoints != null)
            {
                // The first data point within 0.01 of the depth is used. Each NaN value becomes an
                // empty part, and the three parts are joined by spaces.
                var measuredDataPoint = measuredDataPoints.FirstOrDefault(val => Math.Abs(val.MeasuredDepth - MD) < 0.01);
                if (measuredDataPoint != null)
                    return $"{(double.IsNaN(measuredDataPoint.Pressure) ? string.Empty : EngineHelper.Format("Pressure            ", "MPa", measuredDataPoint.Pressure, true))}" +
                             $" {(double.IsNaN(measuredDataPoint.Temperature) ? string.Empty : EngineHelper.Format("Measured Temperature", "C", measuredDataPoint.Temperature, true))}" +
                             $" {(double.IsNaN(measuredDataPoint.LiquidHoldup) ? string.Empty : EngineHelper.Format("Hydrodynamic Holdup ", String.Empty, measuredDataPoint.LiquidHoldup, true))}";
            }
            return string.Empty;
        }

        /// <summary>
        /// Returns the left item if it is a flowline not shown as a riser, then the right item
        /// under the same test, else null.
        /// </summary>
        private static Flowline FindCompanion(NamedItem left, NamedItem right)
        {
            var leftFlowline = left as Flowline;
            if (leftFlowline != null && !leftFlowline.ShowAsRiser)
                return leftFlowline;
            var rightFlowline = right as Flowline;
            if (rightFlowline != null && !rightFlowline.ShowAsRiser)
                return rightFlowline;
            return null;
        }

        /// <summary>
        /// A NodalMeasurementPoint is paired with the item before it in the array, or null when it
        /// is first. Any other item is returned as its own companion.
        /// </summary>
        private NamedItem FindCompanionOfPump(NamedItem pump, NamedItem[] items, int pumpIndex)
        {
            if (pump is NodalMeasurementPoint)
            {
                pumpIndex--;
                return pumpIndex < 0 ? null : items[pumpIndex];
            }
            else
                return pump;
        }
    }
}
