using System;
using System.Collections.Generic;
using System.Linq;
using System.Globalization;
using System.Text;
using Velroren.Production.Engineering.Model.Infrastructure.Plugins;
using Velroren.Production.Engineering.Model.StandardDomain.Extension.FlowPathNodes;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Writers.EquipmentWriters;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Writers.SystemPerformance;
using Velroren.Production.Engineering.Model.Infrastructure;

namespace Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Writers
{
    // The members of the operation input writer that its parts call and none of them declares.
    internal partial class r4lycfs_boabnjrwnc
    {
        /// <summary>Text written where a report header would stand; the header itself is hidden.</summary>
        private const string ReportHeader = "";

        /// <summary>The flow path nodes whose item the well profile writes as equipment.</summary>
        private static readonly FlowPathNodeType[] EquipmentNodeTypes =
        {
            FlowPathNodeType.Perforation, FlowPathNodeType.OtherEquipment, FlowPathNodeType.Esp, FlowPathNodeType.Fcv, FlowPathNodeType.GasLiftValve
        };

        /// <summary>The model calibration reads its inlet pressure from the calibration data.</summary>
        private bool IsModelCalibration => Operation is ModelCalibrationOperation;

        /// <summary>The operations whose pumps the profile plots with their PVT.</summary>
        private HashSet<Type> PvtPlotOnOperations => _profileOperationTypes;

        /// <summary>The lines of the layers of an advanced well's branch, written after its perforation.</summary>
        public Action<StringBuilder> PerforationLayerLineFunc { get; set; }

        /// <summary>Lines the writer generates for program equipment, written with the branch's PVT lines.</summary>
        private readonly StringBuilder _programGeneratedInputs = new StringBuilder();

        private static bool IsPerforationNode(FlowPathNode node)
        {
            return node is PerforationFlowPathNode;
        }

        /// <summary>A node of a distributed completion, whose segment lines the perforation segment writer writes.</summary>
        private static bool IsDistributedPerforationNode(FlowPathNode node)
        {
            return node is PerforationFlowPathNode perforationNode && perforationNode.IsDistributedCompletionNode;
        }

        private bool IsSegmentActiveObject(Perforation perforation)
        {
            return perforation != null && IsActive(perforation);
        }

        /// <summary>The tubing strings of the borehole in its current configuration.</summary>
        private static IEnumerable<WellString> GetDownholeStrings(ref WellString wellString, ref Borehole borehole)
        {
            borehole = borehole ?? wellString?.Borehole;
            return borehole == null ? Enumerable.Empty<WellString>() : borehole.TubingWellStringsForCurrentConfiguration;
        }

        private IEquipmentProfileLineGenerator GetEquipmentProfileLineGenerator(NamedItem item)
        {
            return item.GetKeywordWriter(this);
        }

        /// <summary>The completion lines of a perforation, by the writer of its completion model, and the layers of its branch.</summary>
        private string GeneratePerforationProfileLine(Perforation perforation, Borehole borehole, Model model, IEnumerable<TrajectoryMeasurement> sortedSurveys, FlowPathNode node)
        {
            var writer = CompletionWriter.g1r94qq_d172o0n4.CreateInstance(Operation, perforation, MainCodeItems, _engineUIDGenerator, _keywordInfoMap, IgnoreInactive);
            var sb = new StringBuilder();
            if (writer != null)
            {
                IBoundaryPairExtension condition = null;
                boundaryConditions?.TryGetValue(perforation, out condition);
                writer.BoundaryCondition = condition;
                writer.PerforationName = perforation.Name;
                sb.Append(writer.GenerateFullInputLines(perforation));
                CopyReferencedFiles(writer);
            }
            PerforationLayerLineFunc?.Invoke(sb);
            return sb.ToString();
        }

        /// <summary>The pump writers' referenced files (pump curves) go with the operation's input.</summary>
        private void AddPlotsForWellPumpsForParametricRange(uo_nv64rs8 pumpWriter)
        {
            CopyReferencedFiles(pumpWriter);
        }

        /// <summary>A unique name of at most eight letters for a plug-in's file among the names already used.</summary>
        private static string GetSelectPluginFile(UserProfileEntryPoint entryPoint, List<string> usedNames)
        {
            if (entryPoint == null)
            {
                return string.Empty;
            }
            var name = System.IO.Path.GetFileNameWithoutExtension(entryPoint.GetPluginFileName() ?? entryPoint.Name ?? string.Empty).ToLower();
            name = name.Length > 8 ? name.Substring(0, 8) : name;
            var unique = name;
            for (var i = 1; usedNames.Contains(unique); i++)
            {
                var suffix = i.ToString(CultureInfo.InvariantCulture);
                unique = (name.Length + suffix.Length > 8 ? name.Substring(0, 8 - suffix.Length) : name) + suffix;
            }
            return unique;
        }

        /// <summary>The path of a nodal analysis: from the producer's deepest active inflow along its branch.</summary>
        private static IEnumerable<NamedItem> GenerateActivePathFromProducerDeepestInflow(NodalAnalysisOperation operation, Network network, MeasurementPoint point)
        {
            return FindSingleBranchFlowPath(operation, network).ToList();
        }

        /// <summary>
        /// The profile lines of the items of a branch, in the order of the path: a well by its flow
        /// paths (or the advanced well's given profile), a perforation by its completion writer,
        /// any other item by its keyword writer or item writer. The PVT lines are the program
        /// generated lines; there is no operation file.
        /// </summary>
        private string GenerateBranchLinesFromNamedItems(IEnumerable<NamedItem> path, IEnumerable<MeasuredDataPoint> measuredDataPoints, ref HashSet<Fluid> usedFluidSet,
            out string opFileName, out string branchPvt, out string branchLines, AdvancedWellProfileLineProvider profileProvider)
        {
            opFileName = null;
            var sb = new StringBuilder();
            var lines = new StringBuilder();
            foreach (var item in path.Where(i => i != null && IsActive(i)))
            {
                switch (item)
                {
                    case WellHead wellHead when profileProvider != null:
                        _wellProfileLines[wellHead] = profileProvider.ProfileLine;
                        lines.Append(profileProvider.InletLine);
                        sb.Append(profileProvider.ProfileLine.Item2);
                        sb.Append(profileProvider.GasliftLine);
                        break;
                    case WellHead wellHead:
                        var profile = GenerateWellProfileLines(wellHead, false, usedFluidSet, measuredDataPoints);
                        _wellProfileLines[wellHead] = profile;
                        sb.Append(profile.Item2);
                        break;
                    case Perforation perforation:
                        sb.Append(GeneratePerforationProfileLine(perforation, perforation.WellString?.Borehole, Model, Enumerable.Empty<TrajectoryMeasurement>(), null));
                        break;
                    case SpotReport spotReport:
                        sb.Append(GenerateProfileLines(spotReport, Operation));
                        break;
                    default:
                        var generator = item.GetKeywordWriter(this);
                        sb.Append(generator != null ? generator.GenerateLine() : GenerateProfileLines(item));
                        break;
                }
            }
            branchPvt = _programGeneratedInputs.ToString();
            branchLines = lines.ToString();
            return sb.ToString();
        }

        /// <summary>The common objects (property name, object name) whose sensitivity keywords a pipe line carries.</summary>
        private readonly Dictionary<string, string> commonObjectAppender = new Dictionary<string, string>();

        /// <summary>A line written under a depth node of the well profile.</summary>
        private static void WriteDepthLine(System.Text.StringBuilder sb, string line)
        {
            sb.AppendLine(line);
        }

        /// <summary>A distributed (horizontal) completion is entered along its length: its flow starts at its bottom.</summary>
        private static bool IsPerforationLowAngleOrGravityPack(Perforation perforation)
        {
            return perforation.IsDistributedCompletion();
        }

        /// <summary>
        /// The options of a branch line that carry the rate constraint of its boundary node: each rate
        /// that is set, as its engine keyword and its value in engine units ("{#upperoil 100}").
        /// </summary>
        public static string GetRateConstraintOptions(RateConstraintItem rate)
        {
            return string.Join(" ", Validators.RateConstraintItemValidator.GetValidConstraints(rate).Select(type =>
                string.Format(System.Globalization.CultureInfo.InvariantCulture, "{{#{0} {1}}}", RateConstraintItem.EngineKeywordValue(type),
                    ModelUnitConverterFactory.ToEngineConverter(RateConstraintItem.MeasurementName(type))(rate[type]))));
        }

        /// <summary>The gas lift fluid line of a well's branch: the fluid associated with the well joins
        /// the fluids the branch uses. The line is written for the advanced wells' branches, whose gas
        /// lift gas enters through their gas lift valves, so it holds no gas lift table line.</summary>
        public string GasliftLocalFluidLine(WellHead wellHead, ref HashSet<Fluid> globalFluids)
        {
            var fluid = wellHead?.GetAssociatedFluid(wellHead.Network.Model);
            if (fluid != null)
            {
                globalFluids.Add(fluid);
            }
            return string.Empty;
        }

        /// <summary>A gas lift operation writes the wells that inject gas lift gas.</summary>
        private static bool HasGasLiftInjection(WellHead wellHead, StandardDomain.Operation operation)
        {
            return wellHead != null && wellHead.GasliftInjections.Any(injection => injection.IsActive);
        }

        /// <summary>A gas lift diagnostics operation writes the gas lifted wells it has data for.</summary>
        private static bool HasGasLiftDiagnosticsData(WellHead wellHead, StandardDomain.Operation operation)
        {
            return operation is GLDiagnosticsOperation && HasGasLiftInjection(wellHead, operation);
        }
    }

    internal partial class OperationWriter
    {
        /// <summary>The line separator of the written input.</summary>
        internal static readonly string jbnq_3_j4p0c3 = Environment.NewLine;

        /// <summary>The line that closes a comment block of the input.</summary>
        internal const string CommentBlockLine = @"/******************************************";

        /// <summary>The lines of an item that writes nothing.</summary>
        internal static readonly string EmptyText = string.Empty;

        /// <summary>The content of a collection that holds no lines.</summary>
        internal static readonly string EmptyContent = string.Empty;

        /// <summary>The end of an input line.</summary>
        internal static readonly string LineEnd = Environment.NewLine;

        /// <summary>The suffix after a fluid file's name (its text was a hidden string).</summary>
        internal const string FluidFileSuffix = "FluidFileSuffix";

        /// <summary>The hidden string helper in the writer's own form: hands back its input, decodes nothing.</summary>
        internal static string mf5ztghr(string text) => text;
    }
}
