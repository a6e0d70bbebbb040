/*
 * Writes the well-side lines of the operation input: segment lines for the stretch between two
 * flow path nodes on one well string, profile lines for the equipment met at those nodes, a hanger
 * line for a well head, and the coupled boundary line and load lines of a user equipment plug-in.
 * GenerateSegmentLinesBetween is the main path. It settles the depth range, the tubing and casing
 * sections and the flow type, writes equipment through GenerateWellEquipementProfileLines, and
 * ends in one or two GenerateSegmentLines calls. The caller passes in writenItems, which records
 * items already written so each is written once; tubing sections are removed from it where nodes
 * on two strings meet at one depth. Fields of the partial class hold the rest of the shared state:
 * _userEquipmentModelEntryPoints limits plug-in load lines to one set per entry point, and
 * _keywordInfoMap maps each generated uid to its keyword data.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Velroren.Production.Engineering.Model.StandardDomain.Extension.FlowPathNodes;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;
using Velroren.Production.Engineering.Model.Infrastructure.Plugins;
using Velroren.Production.Engineering.Model.Infrastructure.System;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Engine;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Writers.EquipmentWriters;

namespace Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Writers
{
    // The segment and well equipment lines of the operation input writer (r4lycfs_boabnjrwnc).
    internal partial class r4lycfs_boabnjrwnc
    {
        /// <summary>The load lines of a user equipment's plug-in entry point, written once per entry point
        /// into the program generated inputs.</summary>
        private string GeneratePP(UserEquipment userEquipment)
        {
            // Null when the equipment is inactive, when no plug-in service is registered or when
            // the entry point found is not a user equipment entry point.
            var entryPoint = GetUserEquipmentEntryPoint(userEquipment);
            // The set's Add returns false for an entry point already added, so the DLL lines
            // appear once even when several user equipments share one entry point; repeated entry
            // points and null give an empty string.
            return entryPoint != null && _userEquipmentModelEntryPoints.Add(entryPoint) ? entryPoint.GenerateDllInputLines() : string.Empty;
        }

        /// <summary>The line of a user equipment coupled to its plug-in entry point: the entry point's
        /// name, the parameters under their engine names and the fluid the entry point asks for.</summary>
        private string GenerateCoupledBoundaryLine(UserEquipment userEquipment, Model model)
        {
            var entryPoint = GetUserEquipmentEntryPoint(userEquipment);
            // Inactive equipment or an unresolved entry point writes no line at all.
            if (entryPoint == null)
                return string.Empty;

            const string mainCode = "USEREQUIPMENT";
            var line = AddMainCode(mainCode);
            // The step name joins the plug-in and entry point names with an underscore, turns
            // spaces into underscores and wraps the result in single quotes; e.g. plug-in "My
            // Pumps" and entry point "Jet A" give 'My_Pumps_Jet_A'.
            line = AddSubCodeAndValue(line, "psname", "'" + (entryPoint.Plugin.Name + "_" + entryPoint.Name).Replace(' ', '_') + "'");
            foreach (var parameter in userEquipment.Parameters.Values)
            {
                // Each parameter is written under the name the entry point maps it to, not under
                // its own name, and is formatted with its measurement and actual value.
                var engineName = entryPoint.GetParameterEngineName(parameter.Name);
                line += EngineHelper.Format(engineName + " = {0} ", parameter.Measurement, parameter.GetActualValue(), GetSubCodeKeyword(userEquipment.Id, mainCode, engineName));
            }
            // The fluid is looked up only when the entry point asks for it; when it is null, the
            // fluid sub code is left out of the line.
            var fluid = entryPoint.IsFluidRequired ? userEquipment.GetAssociatedFluid(model) : null;
            line = AddSubCodeAndValueIfApplicable(fluid != null, line, "fluid", "'" + fluid?.Name + "'");
            line = AddLabel(line, userEquipment.Name);
            // The uid keyword part follows the label, and the closing newline lets callers
            // concatenate lines directly.
            line += GetKeywordUidLine(userEquipment, mainCode, userEquipment.Name);
            return line + Environment.NewLine;
        }

        private UserEquipmentEntryPoint GetUserEquipmentEntryPoint(UserEquipment userEquipment)
        {
            if (!IsActive(userEquipment))
                return null;
            // A missing plug-in service yields null through the null-conditional call rather than
            // an exception.
            var pluginService = ServiceDirectory.GetService<IPluginService>();
            // The as-cast turns an entry point of any other kind into null.
            return pluginService?.GetEntryPoint(userEquipment.UserEquipmentSource, userEquipment.UserEquipmentEntryPoint) as UserEquipmentEntryPoint;
        }

        private Tuple<int, string> GenerateHangerLine(WellHead wellHead)
        {
            // The uid is drawn from the generator for the well head's durable id instance and is
            // recorded with a Bypass keyword and the well head's name, so the uid maps back to the
            // well head through _keywordInfoMap.
            int uid = _engineUIDGenerator.GetNextUID(wellHead.DurableId.Instance);
            _keywordInfoMap[uid] = new KeywordInfo(wellHead.DurableId)
            {
                Keyword = "Bypass",
                Uid = uid,
                Label = wellHead.Name
            };

            string bypassLine = GetBypassLine(wellHead);
            // The header carries the well head's name as id and the new uid, and the bypass line
            // follows on its own line.
            string hangerLine = string.Format("#S2S data,profile,boundaryPair,active=true,id={0},uid={1},stub=true,disabled=false,FlowFactor=100,calculationStatus=ReadyForCalculation" +
                Environment.NewLine + "{2}" + Environment.NewLine, wellHead.Name, uid, bypassLine);

            // The uid is returned with the text so the caller can refer to this hanger.
            return new Tuple<int, string>(uid, hangerLine);
        }

        /// <summary>
        /// When the first node of the next stretch is a sliding sleeve or nodal node at the same
        /// depth as the last node but on another string, removes the tubing sections of both
        /// strings at that depth from writenItems so neither counts as written. A null first node
        /// does nothing; lastNode must not be null.
        /// </summary>
        private void FixSlidingSleeves(FlowPathNode lastNode, FlowPathNode firstNode, Dictionary<ModelItem, bool> writenItems)
        {
            if (firstNode != null)
            {
                if (firstNode is SlidingSleevePathNode || firstNode is NodalFlowPathNode)
                {
                    if (DataHelper.AlmostEqual(firstNode.MD, lastNode.MD) && lastNode.ParentString != firstNode.ParentString)
                    {
                        TubingSection lastTubingSection = null;
                        TubingSection firstTubingSection = null;

                        // Both branches look up the same two sections, one on each string at
                        // lastNode's depth; only which variable holds which changes with whether
                        // lastNode's string is a valid tubing.
                        if (lastNode.ParentString.IsValidTubing)
                        {
                            lastTubingSection = lastNode.ParentString.GetTubingAtDepth(lastNode.MD);
                            firstTubingSection = firstNode.ParentString.GetTubingAtDepth(lastNode.MD);
                        }
                        else
                        {
                            lastTubingSection = firstNode.ParentString.GetTubingAtDepth(lastNode.MD);
                            firstTubingSection = lastNode.ParentString.GetTubingAtDepth(lastNode.MD);
                        }

                        if (writenItems.ContainsKey(lastTubingSection))
                        {
                            writenItems.Remove(lastTubingSection);
                        }

                        if (writenItems.ContainsKey(firstTubingSection))
                        {
                            writenItems.Remove(firstTubingSection);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Shifts a start value by the node's offset from the perforation centre plus half the
        /// perforation length, with the sign set by injection and direction. E.g. top 1000, bottom
        /// 1020 (length 20, centre 1010), node MD 1015, start 500: production not reversed gives
        /// 500 + 5 + 10 = 515, injection not reversed gives 500 - 5 - 10 = 485.
        /// </summary>
        private double AdjustFlowingPerforationJetPumpStartDepth(PerforationFlowPathNode node, double startMD, bool isInjection, bool isReversed)
        {
            // The parent is cast with as and used at once, so the node must belong to a
            // perforation.
            Perforation perforation = node.ParentObject as Perforation;
            // A perforation with no fluid movement leaves the start value as given.
            if (perforation.FluidEntryType == FluidEntryType.NoMovement)
            {
                return startMD;
            }

            DownholeLocation perforationdownholeLocation = (DownholeLocation)perforation.Location;
            // Abs keeps the length positive whichever of top and bottom is the greater depth.
            double downholelength = Math.Abs(perforationdownholeLocation.TopMeasuredDepth - perforationdownholeLocation.BottomMeasuredDepth);
            double downHoleCenter = (perforationdownholeLocation.TopMeasuredDepth + perforationdownholeLocation.BottomMeasuredDepth) / 2;

            double newStartMD = startMD;
            if (isInjection)
            {
                newStartMD = isReversed ? startMD + (node.MD - downHoleCenter) - downholelength / 2 : startMD - (node.MD - downHoleCenter) - downholelength / 2;
            }
            else
            {
                newStartMD = isReversed ? startMD - (node.MD - downHoleCenter) + downholelength / 2 : startMD + (node.MD - downHoleCenter) + downholelength / 2;
            }

            return newStartMD;
        }

        /// <summary>
        /// Collects the tubing sections of each downhole string between the two node depths,
        /// whichever node is deeper. Each string's sections are ordered by inner diameter, smallest
        /// first, and strings are appended in the order GetDownholeStrings returns them.
        /// </summary>
        private List<TubingSection> FindTubingSectionBetweenJetPumpAndGasLiftInjection(FlowPathNode jetPumpNode, FlowPathNode gasLiftConnectionNode, bool isReversed)
        {
            Borehole borehole = null;
            List<TubingSection> result = new List<TubingSection>();

            WellString ws = jetPumpNode.ParentString;
            borehole = ws.Borehole;

            // ws and borehole are passed by ref, so GetDownholeStrings may replace them before the
            // borehole is used below.
            var downhole = GetDownholeStrings(ref ws, ref borehole);

            foreach (var d in downhole)
            {
                // The last argument is true for the non-reversed direction.
                var tubings = borehole.FindTubingSections(d, Math.Min(jetPumpNode.MD, gasLiftConnectionNode.MD), Math.Max(jetPumpNode.MD, gasLiftConnectionNode.MD), !isReversed);

                if (tubings.Any())
                {
                    tubings = tubings.OrderBy(s => s.InnerDiameter);
                    result.AddRange(tubings);
                }
            }

            return result;            
        }

        /// <summary>
        /// Writes the lines for the stretch from startNode to endNode: equipment at the start node,
        /// an extra segment run over an active perforation met there, and then the pipe segments.
        /// Both nodes must share a parent string, or the error is logged and an exception thrown.
        /// currentCoupledBoundaryPressure seeds the start value handed to GenerateSegmentLines and,
        /// together with endPPF, bounds the trim of each flow path.
        /// </summary>
        private string GenerateSegmentLinesBetween(
            FlowPathNode startNode, 
            FlowPathNode endNode, 
            IEnumerable<FlowPath> flowPaths,
            WellHead rootWellHead,
            IEnumerable<TrajectoryMeasurement> sortedTrajs,
            bool isReversed,
            double currentCoupledBoundaryPressure,
            Dictionary<ModelItem, bool> writenItems,
            IEnumerable<MeasuredDataPoint> temperatureProfilePoints,
            StringBuilder stringBuilder,
            List<FlowLineSegmentsWriter> segmentWriters)
        {
            // Nodes at the same depth span no segment, so nothing is written.
            if (DataHelper.AlmostEqual(startNode.MD, endNode.MD))
            {
                return string.Empty;
            }

            StringBuilder result = new StringBuilder();
            TubularFlowType pipeFlowType = TubularFlowType.enNoFlow;
            List<TubingSection> conncectBetweenNodesTubingSections;
            List<TubingSection> annularInsideCasingSections = new List<TubingSection>();
            Borehole borehole = rootWellHead.DefaultBorehole;

            // The tubing sections, casing sections and initial flow type all come from the shared
            // string; the flow is tubular when that string is a valid tubing and annular
            // otherwise.
            if ((startNode.ParentString != null) && (endNode.ParentString != null) && startNode.ParentString == endNode.ParentString)
            {
                conncectBetweenNodesTubingSections = FindTubingSectionBetweenJetPumpAndGasLiftInjection(startNode, endNode, isReversed);
                annularInsideCasingSections.AddRange(borehole.FindCasingSections(Math.Min(startNode.MD, endNode.MD), Math.Max(startNode.MD, endNode.MD), !isReversed));
                pipeFlowType = startNode.ParentString.IsValidTubing ? TubularFlowType.enTubularFlow : TubularFlowType.enAnnularFlow;
            }
            else
            {
                NuLogger.Error(string.Format("This cannot happen, There should not be 2 nodes with same depth but reside in different string: First={0}, Parent={1}; Second={2}, ParentString={3}; Root WellHead={4}", startNode.MD, startNode.ParentString?.Name, endNode.MD, endNode.ParentString?.Name, rootWellHead?.Name));
                throw new Exception("Do system dynamics modfiy the flowpath?");
            }

            double startMD = startNode.MD;
            double nextMD = endNode.MD;

            double startPPF = currentCoupledBoundaryPressure;
            // The end value moves by the node distance, up for injection and down otherwise; e.g.
            // value 100 with nodes at 1000 and 1200 gives 300 for injection and -100 for
            // production.
            double endPPF = IsInjection(rootWellHead) ? currentCoupledBoundaryPressure + Math.Abs(startNode.MD - endNode.MD) : currentCoupledBoundaryPressure - Math.Abs(startNode.MD - endNode.MD);

            Perforation currentPerforation = null;
            PerforationFlowPathNode currentPerforationFlowPathNode = null;
            bool anyoilPresented = false;

            // A start string made of casing sections has its end depths snapped to existing
            // segment writers further down, unless either node is a perforation.
            bool looksLikeObsoleteTieback = (startNode.ParentString.TubingSectionsType == TubingSectionsType.Casing);
            if (IsPerforationNode(startNode))
            {
                Perforation perforation = startNode.ParentObject as Perforation;
                DownholeLocation perforationdownholeLocation = perforation.Location.DownholeLocation;
                double downholelength = perforationdownholeLocation.BottomMeasuredDepth - perforationdownholeLocation.TopMeasuredDepth;
                // The start value is first shifted by the node's place in the perforation and then
                // moved by the whole perforation length, and the start depth jumps to the
                // perforation's far end so the segments begin past it.
                startPPF = this.AdjustFlowingPerforationJetPumpStartDepth(startNode as PerforationFlowPathNode, currentCoupledBoundaryPressure, IsInjection(rootWellHead), isReversed);

                // E.g. for a perforation from 1000 to 1020, a reversed run starts at 1000 and any
                // other run at 1020.
                startMD = isReversed ? perforationdownholeLocation.TopMeasuredDepth : perforationdownholeLocation.BottomMeasuredDepth;
                startPPF = IsInjection(rootWellHead) ? (startPPF + downholelength) : (startPPF - downholelength);
                looksLikeObsoleteTieback = false;
            }

            if (IsPerforationNode(endNode))
            {
                Perforation perforation = endNode.ParentObject as Perforation;
                DownholeLocation perforationdownholeLocation = perforation.Location.DownholeLocation;
                // The end stops at the near side of the end perforation, and the direction is
                // worked out again from the two depths, because moving both ends can change which
                // one is deeper.
                nextMD = isReversed ? perforationdownholeLocation.BottomMeasuredDepth : perforationdownholeLocation.TopMeasuredDepth;
                isReversed = DataHelper.AlmostGreaterThan(startMD, nextMD);
                looksLikeObsoleteTieback = false;
            }

            // Runs only when earlier segment writers exist. Each end depth found inside a writer's
            // generated lines is snapped to that writer's top or bottom, depending on direction,
            // so the stretch joins the existing segments; FirstOrDefault takes the first matching
            // writer in list order.
            if (looksLikeObsoleteTieback && segmentWriters.Any())
            {
                if (isReversed)
                {
                    var writer = segmentWriters.FirstOrDefault(writerImp => writerImp.GeneratedSegmentLines.ContainsNodeDepth(startMD));
                    if (writer != null)
                    {
                        startMD = writer.TopDepth;
                    }

                    writer = segmentWriters.FirstOrDefault(writerImp => writerImp.GeneratedSegmentLines.ContainsNodeDepth(nextMD));
                    if (writer != null)
                    {
                        nextMD = writer.BottomDepth;
                    }
                }
                else
                {
                    var writer = segmentWriters.FirstOrDefault(writerImp => writerImp.GeneratedSegmentLines.ContainsNodeDepth(startMD));
                    if (writer != null)
                    {
                        startMD = writer.BottomDepth;
                    }

                    writer = segmentWriters.FirstOrDefault(writerImp => writerImp.GeneratedSegmentLines.ContainsNodeDepth(nextMD));
                    if (writer != null)
                    {
                        nextMD = writer.TopDepth;
                    }
                }
            }

            var watchdogFlowType = TubularFlowType.enNoFlow;
            // Each flow path is trimmed to the range between the boundary value and endPPF, and
            // paths with no node left are skipped. The flow type built from each path's nodes is
            // ORed into watchdogFlowType.
            foreach (FlowPath flowPath in flowPaths)
            {
                TubularFlowType currentPathFlowType = TubularFlowType.enNoFlow;

                FlowPath matchPath = flowPath.Trim(currentCoupledBoundaryPressure, endPPF);
                if (matchPath.Count == 0)
                {
                    continue;
                }

                for (int i = 0; i < matchPath.Count; ++i)
                {
                    FlowPathNode node = matchPath[i];
                    // nextNode is null only for the last node, which is where the path's own flow
                    // type can be read.
                    FlowPathNode nextNode = (i == matchPath.Count - 1) ? null : matchPath[i + 1];

                    Perforation perforation = null;
                    if (node is PerforationFlowPathNode)
                    {
                        perforation = node.ParentObject as Perforation;
                    }

                    // Only nodes at the start depth can emit equipment lines here.
                    if (DataHelper.AlmostEqual(startNode.MD, node.MD))
                    {
                        // Perforations, other equipment and ESPs at the start depth are written
                        // once each, because writenItems guards across calls; anyoilPresented is
                        // set only when an active perforation was written in this call.
                        if (new FlowPathNodeType[] { FlowPathNodeType.Perforation, FlowPathNodeType.OtherEquipment, FlowPathNodeType.Esp }.Contains(node.FlowPathNodeType))
                        {
                            if (!writenItems.ContainsKey(node.ParentObject))
                            {
                                result.Append(this.GenerateWellEquipementProfileLines(node.ParentObject, rootWellHead, sortedTrajs, stringBuilder, node));
                                if ((node is PerforationFlowPathNode) && IsSegmentActiveObject(perforation))
                                {
                                    anyoilPresented = true;
                                }
                                writenItems[node.ParentObject] = true;
                            }

                            // An active perforation is remembered even when it was written
                            // earlier, so the segment start further down still moves past its
                            // interval.
                            if ((node is PerforationFlowPathNode) && IsSegmentActiveObject(perforation))
                            {
                                currentPerforation = perforation;
                                currentPerforationFlowPathNode = node as PerforationFlowPathNode;
                            }
                        }
                        else if (node is SlidingSleevePathNode && (nextNode is SlidingSleevePathNode || nextNode is NodalFlowPathNode) && DataHelper.AlmostEqual(node.MD, nextNode.MD) && node.ParentString != nextNode.ParentString)
                        {
                            // A sliding sleeve followed at the same depth by a sleeve or nodal
                            // node on another string: the tubing sections looked up on the start
                            // and end nodes' strings at that depth are removed from writenItems,
                            // so they no longer count as written.
                            var tubingSsc = startNode.ParentString.GetTubingAtDepth(node.MD);
                            var tubingSnode2 = endNode.ParentString.GetTubingAtDepth(node.MD);

                            if (writenItems.ContainsKey(tubingSsc))
                            {
                                writenItems.Remove(tubingSsc);
                            }

                            if (writenItems.ContainsKey(tubingSnode2))
                            {
                                writenItems.Remove(tubingSnode2);
                            }
                        }
                    }
                    else if (this.Operation is SingleBranchOperation && IsMeasurePointInBetween(startNode.MD, endNode.MD, node.MD))
                    {
                        // In a single branch operation, a node strictly inside the stretch raises
                        // this error unless IgnoreInactive is set; with it set, the node is passed
                        // over.
                        string errorMessage = string.Format(@"The flow path ({0}-{1} : {2}-{3}) on the same well string has the flow path node ({4}-{5}) are in the middle. Please change the measured depth of the node by 1 meter, and run with 'Track Seperator' again. This case is triggered when the top of the XXX of TT is same MD with the bottom of the YYY of TT.", startNode.ParentObject == null ? startNode.ToString() : startNode.ParentObject.Name, startNode.MD, endNode.ParentObject == null ? endNode.ToString() : endNode.ParentObject.Name, endNode.MD, node.ParentObject == null ? node.ToString() : node.ParentObject.Name, node.MD);
                        if (!IgnoreInactive)
                        {
                            throw new Exception(errorMessage);
                        }
                    }
                    else if (node is PerforationFlowPathNode && perforation != null && IsSegmentActiveObject(perforation))
                    {
                        // Adjust end MD for new coupled boundary  
                        DownholeLocation perforationdownholeLocation = perforation.Location as DownholeLocation;
                        // An active perforation met further along ends the segment at its near
                        // side, which is the bottom when reversed and the top otherwise.
                        nextMD = isReversed ? perforationdownholeLocation.BottomMeasuredDepth : perforationdownholeLocation.TopMeasuredDepth;
                    }

                    // The last node of a path supplies the path's flow type only if the earlier
                    // nodes set none.
                    if (nextNode == null && currentPathFlowType == TubularFlowType.enNoFlow)
                    {
                        currentPathFlowType = flowPath.GetFlowTypeFromNode(node);
                    }
                    else if (nextNode != null && !DataHelper.AlmostEqual(node.MD, nextNode.MD))
                    {
                        // A hop between different depths on the start node's string takes the pipe
                        // flow type. On another string it adds tubular or annular flow according
                        // to whether that string is a valid tubing, and annular flow also appends
                        // the casing sections between the stretch ends.
                        if (startNode.ParentString == node.ParentString)
                        {
                            currentPathFlowType = pipeFlowType;
                            continue;
                        }

                        if (node.ParentString.IsValidTubing)
                        {
                            conncectBetweenNodesTubingSections = FindTubingSectionBetweenJetPumpAndGasLiftInjection(startNode, endNode, isReversed);
                            currentPathFlowType = GetTsfIncrementallyFlowType(currentPathFlowType, TubularFlowType.enTubularFlow);
                        }
                        else
                        {
                            annularInsideCasingSections.AddRange(rootWellHead.DefaultBorehole.FindCasingSections(Math.Min(startNode.MD, endNode.MD), Math.Max(startNode.MD, endNode.MD), !isReversed));
                            currentPathFlowType = GetTsfIncrementallyFlowType(currentPathFlowType, TubularFlowType.enAnnularFlow);
                        }
                    }
                }

                watchdogFlowType = GetTsfIncrementallyFlowType(watchdogFlowType, currentPathFlowType);
            }

            // The per-path types are merged into the string's own type before the keyword info is
            // built.
            pipeFlowType = GetTsfIncrementallyFlowType(pipeFlowType, watchdogFlowType);
            var wti = this.GetWellTubingInfo(rootWellHead.DefaultBorehole);
            var pkwInfo = PipeKeywordWriter.PipeKeywordInfo.Instance(wti, startNode, endNode, annularInsideCasingSections, conncectBetweenNodesTubingSections, this.AdvancedWellWriterInfo, MainCodeItems);
            // A flow type worked out by the keyword info's calculator takes precedence; the merged
            // pipe type is used only when there is no calculator.
            pkwInfo.CalculateFlowType();
            if (pkwInfo.FlowTypeCalculator == null)
            {
                pkwInfo.FlowType = pipeFlowType;
            }

            // With an active perforation at the start depth, its interval from top to bottom is
            // written first, but only if its lines were written in this call, and a fresh
            // dictionary keeps those segments out of writenItems. The remaining run then starts
            // past the perforation, the value moves by the perforation length, and the tubing
            // sections at the start depth are dropped from writenItems.
            if (currentPerforation != null)
            {
                DownholeLocation perforationdownholeLocation = (DownholeLocation)currentPerforation.Location;
                double downholelength = Math.Abs(perforationdownholeLocation.TopMeasuredDepth - perforationdownholeLocation.BottomMeasuredDepth);
                startPPF = this.AdjustFlowingPerforationJetPumpStartDepth(currentPerforationFlowPathNode, currentCoupledBoundaryPressure, IsInjection(rootWellHead), isReversed);
                if (anyoilPresented)
                {
                    result.Append(GenerateSegmentLines(pkwInfo, sortedTrajs, perforationdownholeLocation.TopMeasuredDepth, perforationdownholeLocation.BottomMeasuredDepth, isReversed, startPPF, currentPerforation, new Dictionary<ModelItem, bool>(), temperatureProfilePoints));
                }
                startMD = isReversed ? perforationdownholeLocation.TopMeasuredDepth : perforationdownholeLocation.BottomMeasuredDepth;
                startPPF = IsInjection(rootWellHead) ? startPPF + downholelength : startPPF - downholelength;
                var currentTs = startNode.ParentString.GetTubingAtDepth(startNode.MD);
                var nodalTs = endNode.ParentString.GetTubingAtDepth(startNode.MD);
                if (writenItems.ContainsKey(currentTs))
                {
                    writenItems.Remove(currentTs);
                }

                if (writenItems.ContainsKey(nodalTs))
                {
                    writenItems.Remove(nodalTs);
                }
            }
            // The main run from startMD to nextMD shares writenItems with the caller.
            result.Append(GenerateSegmentLines(pkwInfo, sortedTrajs, startMD, nextMD, isReversed, startPPF, null, writenItems, temperatureProfilePoints));
            return result.ToString();
        }

        /// <summary>
        /// Flow types combine by bitwise OR, so a stretch seen as both tubular and annular carries
        /// both flags, and adding a flag already present changes nothing.
        /// </summary>
        private TubularFlowType GetTsfIncrementallyFlowType(TubularFlowType tsf, TubularFlowType subTsf)
        {
            return tsf | subTsf;
        }

        /// <summary>
        /// True only when mp lies strictly between start and end, in either direction, and a point
        /// almost equal to either end counts as outside; e.g. start 1200 and end 1000 give true for
        /// mp 1100 and false for mp 1000.
        /// </summary>
        private bool IsMeasurePointInBetween(double start, double end, double mp)
        {
            if (DataHelper.AlmostEqual(start, mp) || DataHelper.AlmostEqual(end, mp))
            {
                return false;
            }

            if (start < end)
            {
                return start < mp && mp < end;
            }
            else
            {
                return start > mp && mp > end;
            }
        }

        /// <summary>
        /// Returns the profile lines for one equipment item, or an empty string for a null or
        /// inactive item. A dedicated line generator wins over every other case. After that come
        /// the perforation, the pumps, the user equipment and the other equipment types in turn,
        /// with plain Equipment as the last fallback.
        /// </summary>
        private string GenerateWellEquipementProfileLines(NamedItem item, WellHead rootWellHead, IEnumerable<TrajectoryMeasurement> sortedTrajs, StringBuilder stringBuilder, FlowPathNode node)
        {
            StringBuilder result = new StringBuilder();
            if (item != null && IsActive(item))
            {
                // The measurement point header goes before the item's own lines, and only for the
                // point chosen by a nodal analysis operation.
                if (item is MeasurementPoint && this.Operation is NodalAnalysisOperation && item == ((NodalAnalysisOperation)this.Operation).MeasurementPoint)
                {
                    result.AppendLine("#S2S data,profile,profile,isMeasurementPoint=true,active=true,measurementRole=2");
                }

                IEquipmentProfileLineGenerator equipmentProfileLineGenerator = GetEquipmentProfileLineGenerator(item);

                if (equipmentProfileLineGenerator != null)
                {
                    result.Append(equipmentProfileLineGenerator.GenerateLine());
                    return result.ToString();
                }

                Perforation perforation = item as Perforation;
                if (perforation != null)
                {
                    result.Append(this.GeneratePerforationProfileLine(perforation, rootWellHead.DefaultBorehole, rootWellHead.Network.Model, sortedTrajs, node));
                    return result.ToString();
                }

                if (item is ESP)
                {
                    ESPDesignOperation espDesignOperation = this.Operation as ESPDesignOperation;
                    // When an ESP design operation replaces pumps, the existing ESP writes nothing
                    // beyond a possible measurement point header.
                    if (espDesignOperation != null && espDesignOperation.ReplacePumps)
                    {
                        return result.ToString();
                    }

                    ESPProfileLineGenerator espWriter = new ESPProfileLineGenerator(this.Operation, MainCodeItems, _engineUIDGenerator, _keywordInfoMap, IgnoreInactive);
                    // Plotting is turned on for the operation types listed in PvtPlotOnOperations.
                    if (this.PvtPlotOnOperations.Contains(this.Operation.GetType()))
                    {
                        espWriter.PlotOn = true;
                    }

                    result.Append(espWriter.GenerateFullInputLines(item));
                    // Gas recombined at the well head adds a separator discard to the shared
                    // builder rather than to this item's result; for an ESP this is skipped in an
                    // advanced well.
                    if (espWriter.RecombineGasAtWellHead && !espWriter.IsAdvancedWell(item))
                    {
                        AddSepDiscard(stringBuilder);
                    }

                    result.Append(GenerateProfileLines(item));
                }
                else if (item is PCP)
                {
                    PCPProfileLineGenerator pcpWriter = new PCPProfileLineGenerator(this.Operation, MainCodeItems, _engineUIDGenerator, _keywordInfoMap, IgnoreInactive);
                    result.Append(pcpWriter.GenerateFullInputLines(item));

                    if (pcpWriter.RecombineGasAtWellHead)
                    {
                        AddSepDiscard(stringBuilder);
                    }

                    // Parametric range plots are added for PCP and rod pumps, while an ESP gets
                    // GenerateProfileLines instead.
                    AddPlotsForWellPumpsForParametricRange(pcpWriter);
                }
                else if (item is RodPump)
                {
                    RodProfileLineGenerator rodPumpWriter = new RodProfileLineGenerator(this.Operation, MainCodeItems, stringBuilder, _engineUIDGenerator, _keywordInfoMap, IgnoreInactive);
                    result.Append(rodPumpWriter.GenerateFullInputLines(item));

                    AddPlotsForWellPumpsForParametricRange(rodPumpWriter);
                }
                else
                {
                    UserEquipment userEquipment = item as UserEquipment;
                    if (userEquipment != null)
                    {
                        // Plug-in load lines go to the program generated inputs, once per entry
                        // point, and the coupled boundary line goes into this item's profile
                        // lines.
                        _programGeneratedInputs.Append(GeneratePP(userEquipment));
                        result.Append(GenerateCoupledBoundaryLine(userEquipment, rootWellHead.Network.Model));
                    }
                    else
                    {
                        SSSV sssv = item as SSSV;
                        if (sssv != null)
                        {
                            result.Append(GenerateProfileLines(sssv));
                        }
                        else
                        {
                            Choke choke = item as Choke;
                            if (choke != null)
                            {
                                result.Append(GenerateProfileLines(choke));
                            }
                            else
                            {
                                Injector injector = item as Injector;
                                if (injector != null)
                                {
                                    result.Append(GenerateProfileLines(injector));
                                }
                                else
                                {
                                    FlowControlValve flowControlValve = item as FlowControlValve;
                                    if (flowControlValve != null)
                                    {
                                        // Flow control valves are written only under an
                                        // advanced-type well head; anywhere else they yield
                                        // nothing.
                                        if (rootWellHead.IsAdvancedType())
                                        {
                                            result.Append(GenerateProfileLines(flowControlValve));
                                        }
                                    }
                                    else
                                    {
                                        GasLiftInjection glv = item as GasLiftInjection;
                                        if (glv != null)
                                        {
                                            result.Append(GenerateProfileLines(glv));
                                        }
                                        else
                                        {
                                            SpotReport spotReport = item as SpotReport;
                                            if (spotReport != null)
                                            {
                                                result.Append(GenerateProfileLines(spotReport, this.Operation));
                                            }
                                            else
                                            {
                                                // Any other Equipment falls back to the generic
                                                // profile lines, and an item that is not equipment
                                                // yields an empty result.
                                                if (item is Equipment)
                                                {
                                                    result.Append(GenerateProfileLines(item));
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }

            return result.ToString();
        }
    }
}
