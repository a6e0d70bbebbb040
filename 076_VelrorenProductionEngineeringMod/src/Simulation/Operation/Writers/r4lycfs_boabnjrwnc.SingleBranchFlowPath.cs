/*
 * Builds the single-branch section of a simulation input text. It finds an ordered list of network
 * items from the producer to the branch terminator, optionally placing a measurement point inside
 * that list, and gathers boundary conditions keyed by node. It then writes keyword, report-header
 * and REPORT variable lines into a StringBuilder. GenerateSingleBranchOperationLines is the entry
 * point for the current Operation: it finds the path, reverses it for injection well calibration,
 * and hands it to GenerateSingleBranchInputLines, which adds measured data and stamps the branch
 * name on every KeywordInfoMap entry.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

using JetBrains.Annotations;

using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.Plugins;

namespace Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Writers
{
    internal partial class r4lycfs_boabnjrwnc : uo_nv64rs8
    {
        /// <summary>
        /// The name is cut to at most its first 8 characters and lowercased before
        /// DataHelper.GetUniqueName compares it with existingNames. For example, "SeparatorInlet"
        /// becomes "separato", while "Well1" stays whole as "well1".
        /// </summary>
        private static String GetShortUniqueName([NotNull] UserProfileEntryPoint entryPoint,[NotNull] IEnumerable<String> existingNames)
        {
            var name = DataHelper.
                        GetUniqueName(entryPoint.Name.Substring(0, (entryPoint.Name.Length >= 8) ? 8 : entryPoint.Name.Length).ToLower(), existingNames, false);
            return name;
        }

        /// <summary>
        /// Picks one of three cases. Well calibration takes the path from the WellHead with the
        /// false flag and never calls adjustPath. An injection wellhead that is its own terminator
        /// starts with its outlet stream. Otherwise the producer-to-terminator path is used, and
        /// only that case calls adjustPath. With a null-object terminator and no injection match,
        /// the result is an empty list.
        /// </summary>
        private static IEnumerable<NamedItem> FindSingleBranchFlowPath([NotNull] SingleBranchOperation operation, [NotNull] Network network, Action<List<NamedItem>> adjustPath = null)
        {
            var path = new List<NamedItem>();

            var o = operation as WellCalibrationOperation;
            // WC file-driven
            if (o != null)
            {
                path.AddRange(network.FindPathsConnectingNodes(o.WellHead, operation.BranchTerminator, false));
                return path;
            }

            // DNSOLVE file unit-driven
            if (operation.Producer == operation.BranchTerminator && operation.Producer is WellHead && (operation.Producer as WellHead).IsInjection)
            {
                // The outlet stream comes first, and the nodes found from the outlet equipment to
                // the terminator follow it.
                path.Add((operation.Producer as WellHead).WellStreamOutlet);
                // this is hack
                path.AddRange(network.FindPathsConnectingNodes((operation.Producer as WellHead).WellOutletEquipment, operation.BranchTerminator, true));
            }
            else if (!DataHelper.IsNullObject(operation.BranchTerminator))
            {
                path.AddRange(network.FindPathsConnectingNodes(operation.Producer, operation.BranchTerminator, true));
                // adjustPath receives the same list object, so any edits it makes in place become
                // the returned path.
                if (adjustPath!=null) {
                    adjustPath(path);
                }
            }

            return path;
        }

        /// <summary>
        /// Returns an empty dictionary when the operation's Model is a null object, and then
        /// neither delegate runs. A supplied fillBoundaries replaces the operation's own boundary
        /// list rather than adding to it.
        /// </summary>
        private IDictionary<NamedItem, IBoundaryPairExtension> CollectBoundaryConditions([NotNull] Velroren.Production.Engineering.Model.StandardDomain.Operation operation, Func<WellHead, FluidLink> findInflow = null,Action<Dictionary<NamedItem, IBoundaryPairExtension>> fillBoundaries=null)
        {
            var dic = new Dictionary<NamedItem, IBoundaryPairExtension>();
            if (DataHelper.IsNullObject(operation.Model))
            {
                return dic;
            }

            if (fillBoundaries != null)
            {
                fillBoundaries(dic);
            }
            else
            {
                AddOperationBoundaryConditions(operation, dic);
            }
            // This step must run after filling, because it only copies entries that are already in
            // the dictionary.
            ApplyWellHeadBoundaryConditions(operation, findInflow, dic);

            return dic;
        }

        /// <summary>
        /// Acts only when some boundaries exist and the context is an active WellHead whose Model
        /// is null. For a producing well, the entry of its inflow (from findInflow, or else the
        /// deepest active inflow) is also keyed by the wellhead. For an injection well, the
        /// wellhead's entry is copied to its WellStreamOutlet. The indexer overwrites any existing
        /// entry.
        /// </summary>
        private void ApplyWellHeadBoundaryConditions([NotNull] Velroren.Production.Engineering.Model.StandardDomain.Operation operation,[CanBeNull] Func<WellHead, FluidLink> findInflow,[NotNull] Dictionary<NamedItem,IBoundaryPairExtension> boundaries)
        {
            if (boundaries.Count > 0 && operation.Context is WellHead)
            {
                var wh = operation.Context as WellHead;
                if (IsActive(wh) && wh.Model == null)
                {
                    if (!IsInjection(wh)) {
                        var inflow = findInflow != null ? findInflow(wh) : FindDeepestActiveInflowWithActiveCondition_IgnoreInactive(wh);

                        if (inflow != null && boundaries.ContainsKey(inflow)) {
                            boundaries[wh] = boundaries[inflow];
                        }
                    } else if (boundaries.ContainsKey(wh) && wh.WellStreamOutlet != null) {
                        boundaries[wh.WellStreamOutlet] = boundaries[wh];
                    }
                    
                }
            }
        }

        private static void AddOperationBoundaryConditions(Velroren.Production.Engineering.Model.StandardDomain.Operation operation, Dictionary<NamedItem, IBoundaryPairExtension> boundaries)
        {
            foreach (var b in operation.BoundaryConditions)
            {
                // If two conditions share a BoundaryNode, the indexer keeps the later one.
                boundaries[b.BoundaryNode] = b;
            }
        }

        /// <summary>
        /// Throws when the producer is a null object. Measured data points are passed only for a
        /// ModelCalibrationOperation that uses well survey data or has the named feature available;
        /// any other case gets an empty list.
        /// </summary>
        private String GenerateSingleBranchInputLines([NotNull] SingleBranchOperation operation, string operationLines, IEnumerable<NamedItem> flowPath)
        {
            if (DataHelper.IsNullObject(operation.Producer))
            {
                throw new NullReferenceException(@"producer is null!");
            }

            var branchName = operation.Producer.Name;

            IEnumerable<MeasuredDataPoint> multipoint = new List<MeasuredDataPoint>();

            var mc = this.Operation as ModelCalibrationOperation;
            if (mc != null)
            {
                if (mc.UseWellSurveyData || Infrastructure.Basics.FeatureAccessManager.FeatureAvailable(@"s2q48r_a4d7_0elcdh0dvw_xpuan0"))
                {
                    multipoint = mc.WellLevelMeasuredData;
                }
            }
            // A fresh fluid set is passed by ref and is not used again after the call.
            HashSet<Fluid> fluids = new HashSet<Fluid>();
            var str = GenerateSingleBranchInputLines(boundaryConditions, flowPath, branchName, true, operationLines, true,true, multipoint, ref fluids, null);

            // This runs after text generation, so every entry in KeywordInfoMap at that point is
            // tagged with the producer's name.
            foreach (KeyValuePair<int, KeywordInfo> kvp in KeywordInfoMap)
            {
                kvp.Value.BranchName = branchName;
            }

            return str;
        }

        private string GenerateSingleBranchOperationLines([NotNull] string operationLines, [CanBeNull] Action<List<NamedItem>> adjustPath)
        {
            var o = this.Operation as SingleBranchOperation;
            // Throws InvalidDataException for any Operation that is not a SingleBranchOperation,
            // before the producer check.
            if (o==null) {
                throw new System.IO.InvalidDataException("operation is not SingleBranchOperation!");
            }
            if (DataHelper.IsNullObject(o.Producer))
            {
                throw new NullReferenceException(@"producer is null!");
            }

            // ToList gives a mutable copy, which the in-place Reverse below needs.
            var flowPath = FindSingleBranchFlowPath(o, this.Operation.Model.DefaultNetwork, adjustPath).ToList();
            if (o is WellCalibrationOperation && (o as WellCalibrationOperation).WellHead.IsInjection)
            {
                // The path was found starting at the WellHead. Reversing it puts the terminator
                // first and the wellhead last for injection well calibration.
                flowPath.Reverse();
            }

            return GenerateSingleBranchInputLines(o, operationLines, flowPath);
        }

        /// <summary>
        /// Builds the same producer-to-terminator path, using the outlet-based path for a
        /// self-terminated injection wellhead. It then inserts the measurement point between the
        /// two path items it connects. If those items cannot be located, the path is returned
        /// unchanged.
        /// </summary>
        private IEnumerable<NamedItem> FindFlowPathWithMeasurementPoint(SingleBranchOperation operation, Network network, MeasurementPoint measurementPoint)
        {
            var path = new List<NamedItem>();

            path.AddRange(network.FindPathsConnectingNodes(operation.Producer, operation.BranchTerminator, true));

            if (operation.Producer == operation.BranchTerminator && operation.Producer is WellHead && IsInjection(operation.Producer as WellHead))
            {
                path.Clear();
                path.Add((operation.Producer as WellHead).WellStreamOutlet);
                // this is hack
                path.AddRange(network.FindPathsConnectingNodes((operation.Producer as WellHead).WellOutletEquipment, operation.BranchTerminator, true));
            }

            if (path.Count > 0)
            {
                var start = FindMeasurementPointBounds(path, measurementPoint);

                if (start.Item1 == null || start.Item2 == null)
                {
                    return path;
                }

                // Single-wellhead case: both bounds are the wellhead, so the point is appended
                // after it, giving [wellhead, point].
                if (start.Item1 == start.Item2 && path.Count == 1)
                {
                    path.Add(measurementPoint);
                }
                else
                {
                    // Inserting at the later bound's index places the point in front of it. For
                    // example, with path [A,B,C,D] and the point joining C and B, the bounds are
                    // (B,C), idxLast is 2, and the result is [A,B,point,C,D].
                    int idxLast = Math.Max(path.IndexOf(start.Item1), path.IndexOf(start.Item2));
                    if (idxLast >= 0)
                    {
                        path.Insert(idxLast, measurementPoint);
                    }
                }
                
            }                        
            return path;
        }

        /// <summary>
        /// Returns the connection's start and end equipment, ordered so that Item1 comes earlier in
        /// the path. An empty path, or either equipment missing from the path, yields nulls. The
        /// exception is a one-item WellHead path under a nodal analysis whose surface nodal point
        /// is at the wellhead and branch end: that case returns the wellhead as both bounds.
        /// </summary>
        private Tuple<NamedItem, NamedItem> FindMeasurementPointBounds(List<NamedItem> path, MeasurementPoint measurementPoint)
        {
            if (path.Count == 0)
            {
                return new Tuple<NamedItem, NamedItem>(null, null);
            }

            var idxStart = path.IndexOf(measurementPoint.ConnectionPoint.StartEquipment);
            var idxEnd = path.IndexOf(measurementPoint.ConnectionPoint.EndEquipment);
            var idx1 = Math.Min(idxStart, idxEnd);
            var idx2 = Math.Max(idxStart, idxEnd);
            if (idx1 < 0 || idx2 < 0)
            {
                if (path.Count == 1 && path[0] is WellHead)
                {
                    var nodal = this.Operation as NodalAnalysisOperation;
                    if (nodal != null && nodal.IsSurfaceNodalPointAtWellHeadAndBranchEnd())
                    {
                        return new Tuple<NamedItem, NamedItem>(path[0], path[0]);
                    }
                }

                return new Tuple<NamedItem, NamedItem>(null, null);
            }

            return new Tuple<NamedItem, NamedItem>(path[idx1], path[idx2]);
        }

        private void AppendSingleBranchKeywords(bool includeKeywords, [NotNull] String keywords, StringBuilder sb)
        {
            // The banner and keywords are written only for non-blank keywords when includeKeywords
            // is true. Report lines follow regardless of that test.
            if (includeKeywords && !String.IsNullOrWhiteSpace(keywords))
            {
                sb.AppendLine(@"/******************************************");
                sb.AppendLine(@" *  Single Branch Keywords");
                sb.AppendLine(@"/******************************************");
                sb.Append(keywords);
                sb.AppendLine(uo_nv64rs8.jbnq_3_j4p0c3);
            }
            AppendReportLines(includeKeywords, keywords, sb);
        }

        private void AppendModelSingleBranchKeywords(bool includeKeywords, [NotNull] StringBuilder sb) {
            if (includeKeywords) {
                var sbKeywords = Operation.Model.SingleBranchKeywords;
                if (!String.IsNullOrWhiteSpace(sbKeywords)) {
                    // Appending jbnq_3_j4p0c3 only when it is absent keeps it from being doubled
                    // at the end.
                    if (!sbKeywords.EndsWith(uo_nv64rs8.jbnq_3_j4p0c3)) {
                        sbKeywords=String.Format(@"{0}{1}", sbKeywords, uo_nv64rs8.jbnq_3_j4p0c3);
                    }

                    sb.AppendLine(sbKeywords);
                }
            }
        }

        private void AppendReportLines(bool includeKeywords, [NotNull] String keywords, StringBuilder sb)
        {
            // This closes the keyword block with the same test that opened it in
            // AppendSingleBranchKeywords.
            if (includeKeywords && !String.IsNullOrWhiteSpace(keywords))
            {
                sb.AppendLine(uo_nv64rs8.CommentBlockLine);
                sb.AppendLine(uo_nv64rs8.jbnq_3_j4p0c3);
            }

            // NetworkSimOperation and WellOptimizerOperation get no report header or REPORT lines.
            if (!(Operation is NetworkSimOperation) && !(Operation is WellOptimizerOperation))
            {
                for (int i = 0; i < ReportHeader.Length; i++)
                {
                    if (i == 0)
                    {
                        // The "   *" prefix goes before the first header piece only; the other
                        // pieces are concatenated with no separator.
                        sb.Append(@"   *");
                    }
                    sb.Append(ReportHeader[i]);
                }

                sb.AppendLine(uo_nv64rs8.jbnq_3_j4p0c3);

                // With no desired outputs, the header alone is written.
                if (_desiredOutputs==null) {
                    return;
                }

                var sys = _desiredOutputs.Where(x => x.VariableType == OutputVariableType.System);
                AppendReportVariables("System", sb, sys);

                var pvt = _desiredOutputs.Where(x => x.VariableType == OutputVariableType.Object);
                AppendReportVariables("PVT", sb, pvt);

                // Extra lines are requested for the System group and then for the Object group,
                // and are appended after both REPORT groups.
                var extraService = Infrastructure.Basics.ServiceDirectory.GetService<IEngineExtraOutputService>();
                var extraLines = extraService.ExtraLinesDueToOutputVariables(OutputVariableType.System, sys).Concat(extraService.ExtraLinesDueToOutputVariables(OutputVariableType.Object, pvt));
                foreach (var line in extraLines)
                {
                    sb.AppendLine(line);
                }
            }
        }

        /// <summary>
        /// Writes nothing for an empty sequence. Codes are concatenated onto a line starting with
        /// the category prefix. Before a code would push the line past 255 characters, the line is
        /// flushed and restarted with the prefix. For example, "   REPORT System_Variables ( " is
        /// 29 characters; a 250-character line plus a 10-character code gives 260, so the line is
        /// flushed and the code starts a new line of 39.
        /// </summary>
        private static void AppendReportVariables([NotNull] string category, StringBuilder sb, [NotNull] IEnumerable<IOutputVariable> variables)
        {
            if (variables.Any())
            {
                var line = new StringBuilder();
                line.Append(@"   REPORT " + category + @"_Variables ( ");
                foreach (var outputVariable in variables)
                {
                    if (line.Length + outputVariable.Code.Length > 255)
                    {
                        sb.AppendLine(line.ToString());
                        line.Clear();
                        line.Append(@"   REPORT " + category + @"_Variables ( ");
                    }

                    line.Append(outputVariable.Code);
                }

                sb.AppendLine(line.ToString());
            }
        }
    }
}
