/*
 * Turns each borehole flow path into a drawing-only version. FixFlowPathsForDrawing enumerates the
 * borehole's paths lazily and passes paths of two or fewer nodes through unchanged. It clones
 * every longer path and, for two-tubing wellheads, runs fix-up passes on the clone that reassign
 * node ParentString values or insert and remove nodes. GetDrawingNodes then rebuilds the node
 * sequence, adding cloned nodes marked NodeVirtualStatus.Drawing, and the clone is refilled with
 * that sequence. The passes run in place on the same clone, so each one sees the reassignments
 * made by the ones before it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Velroren.Production.Engineering.CommonInterfaces;

namespace Velroren.Production.Engineering.Model.StandardDomain.Extension.FlowPathNodes
{
    public static class FlowPathDrawingHelper
    {
        /// <summary>
        /// Gets a list of flow paths that are fixed for drawing. Only fixed for circulation and concentric strings. This should be used in the drawing panels only.
        /// </summary>
        /// <param name="borehole"></param>
        /// <returns></returns>
        public static IEnumerable<FlowPath> FixFlowPathsForDrawing(Borehole borehole)
        {
            foreach (FlowPath flowPath in borehole.FlowPaths)
            {
                // Short paths are yielded as the borehole's own objects and are not cloned.
                if (flowPath.Count <= 2) { yield return flowPath; continue; }

                // Every later pass and the final rebuild work on this clone, not on the object
                // held in borehole.FlowPaths.
                var drawingPath = flowPath.Clone();

                bool isInjection = borehole.WellHead.IsFlowPathInjection(drawingPath);
                bool isTwoTubing = borehole.WellHead.IsTwoTubingConfiguration();

                if (isTwoTubing)
                {
                    if (drawingPath.IsCirculation && drawingPath.IsConcentricString)
                    {
                        // Runs first so that the passes below never see the nodes it truncates
                        // below the shorter tubing.
                        FixNullGLVsInTailPipe(drawingPath);
                        FixInjectionValvesInCasingWithSmallerDiameterOuterShorter(drawingPath);
                    }

                    #region Gas lift valve from longer side injection
                    FixGasLiftValveInConcentricStringsFromLonger(drawingPath);
                    #endregion

                    #region FlowControlValve from longer side injection
                    FixFlowControlValveInConcentricStringsFromLonger(drawingPath);
                    #endregion

                    #region Production flow path drawing for circulation string with dual strings
                    FixSlidingSleeveFromCentralConnectPipeForCirculationWellForProd(drawingPath);
                    #endregion
                }

                // ToList forces GetDrawingNodes to finish reading drawingPath before the Clear
                // below; a lazy sequence would read an already emptied path. GetDrawingNodes
                // reverses injection paths for its walk, so the result is reversed back here to
                // restore injection order.
                IList<FlowPathNode> drawingNodes = GetDrawingNodes(drawingPath, drawingPath.WellStringTopBottomHelper, isInjection).ToList();
                drawingPath.Clear();
                if (isInjection)
                {
                    (drawingNodes as List<FlowPathNode>).Reverse();
                }
                foreach (var node in drawingNodes) { drawingPath.Add(node); }

                yield return drawingPath;
            }
        }

        /// <summary>
        /// Only acts on concentric paths that span more than one string, touch no casing string,
        /// and whose inner tubing is not shorter than the outer one. Such a path moves its
        /// inner-string node at the shorter tubing's bottom, and its outer-string node at the
        /// longer tubing's bottom, onto the casing string.
        /// </summary>
        private static void FixInjectionValvesInCasingWithSmallerDiameterOuterShorter(FlowPath flowPath)
        {
            if (flowPath.Count == 0) { return; }
            if (!flowPath.WellStringTopBottomHelper.IsConcentricString) { return; }

            // A distinct count of 1 means the whole path stays in one string, so there is no
            // crossover to move.
            var count = flowPath.Select(f => f.ParentString).Distinct().Count();

            // no inpipe
            if (flowPath.Any(f => f.ParentString.IsCasingString) || count == 1
                || flowPath.WellStringTopBottomHelper.InnerIsShorterThanOuter) { return; }

            var bottomTubing = flowPath.WellStringTopBottomHelper.BottomShorterTubing;
            var bottomInner = flowPath.WellStringTopBottomHelper.BottomLongerTubing;

            foreach (var node in flowPath)
            {
                if (DataHelper.AlmostEqual(node.MD, bottomTubing) && node.ParentString.IsInnerString)
                {
                    node.ParentString = flowPath.CasingString;
                }

                if (DataHelper.AlmostEqual(node.MD, bottomInner) && node.ParentString.IsOuterString)
                {
                    node.ParentString = flowPath.CasingString;
                }
            }
        }

        /// <summary>
        /// Moves every gas lift valve node that sits on a tubing string onto the outer tubing. The
        /// pass is skipped when the well injects through the outer tubing.
        /// </summary>
        private static void FixGasLiftValveInConcentricStringsFromLonger(FlowPath flowPath)
        {
            if (flowPath.Count == 0) { return; }

            if (!flowPath.WellStringTopBottomHelper.IsConcentricString) { return; }
            if (flowPath.WellStringTopBottomHelper.Well.IsInjectionThroughOuterTubing) { return; } // For outer production

            var glvs = flowPath.Where(f => f.FlowPathNodeType == FlowPathNodeType.GasLiftValve && f.ParentString.IsTubingString);
            foreach (var node in glvs)
            {
                node.ParentString = flowPath.WellStringTopBottomHelper.OuterTubing;
            }
        }

        /// <summary>
        /// Only FCV nodes on tubing at or above the bottom of the longer tubing are moved. They go
        /// to the outer tubing when the inner tubing is shorter, and otherwise to the inner tubing.
        /// </summary>
        private static void FixFlowControlValveInConcentricStringsFromLonger(FlowPath flowPath)
        {
            if (flowPath.Count == 0) { return; }

            if (!flowPath.WellStringTopBottomHelper.IsConcentricString) { return; }


            var dri = flowPath.Where(
                f => f.FlowPathNodeType == FlowPathNodeType.Fcv
                    && f.ParentString.IsTubingString
                    && DataHelper.AlmostLessThanOrEqualTo(f.MD, flowPath.WellStringTopBottomHelper.BottomLongerTubing));

            foreach (var node in dri)
            {
                // Select the outer tubing to put this valve to outer tubing
                node.ParentString = flowPath.WellStringTopBottomHelper.InnerIsShorterThanOuter
                        ? flowPath.WellStringTopBottomHelper.OuterTubing
                        : flowPath.WellStringTopBottomHelper.InnerTubing;
            }
        }



        /// <summary>
        /// Uses the same guards as the casing-valve pass, except that it returns when the inner
        /// tubing is longer than the outer. It then drops every node deeper than the bottom of the
        /// shorter tubing.
        /// </summary>
        private static void FixNullGLVsInTailPipe(FlowPath flowPath)
        {
            if (flowPath.Count == 0) { return; }
            if (!flowPath.WellStringTopBottomHelper.IsConcentricString) { return; }

            var count = flowPath.Select(f => f.ParentString).Distinct().Count();
            if (flowPath.Any(f => f.ParentString.IsCasingString)
                || count == 1
                || flowPath.WellStringTopBottomHelper.InnerIsLongerThanOuter) { return; }

            // injection
            double tubingBottom = flowPath.WellStringTopBottomHelper.BottomShorterTubing;
            flowPath.RemoveAll(node => DataHelper.AlmostGreaterThan(node.MD, tubingBottom));
        }


        /// <summary>
        /// Rebuilds the path, adding a connector node wherever two neighbouring nodes differ in
        /// depth and change string. Example: current on tubing A at MD 2000 and next on tubing B at
        /// MD 1500. Current is deeper, so a clone of next placed on A is added, giving A@2000,
        /// A@1500, B@1500. The path then travels along A before crossing at a single depth.
        /// </summary>
        private static void FixSlidingSleeveFromCentralConnectPipeForCirculationWellForProd(FlowPath flowPath)
        {
            // At least two nodes are needed to form a pair.
            if (flowPath == null || flowPath.Count <= 1) { return; }

            // Cloning and then clearing gives an empty path that keeps the source's path-level
            // properties.
            var fixedPath = flowPath.Clone();
            fixedPath.Clear();

            for (int i = 0; i < flowPath.Count - 1; i++)
            {
                FlowPathNode current = flowPath[i];
                FlowPathNode next = flowPath[i + 1];
                fixedPath.Add(current);

                // Neighbours at the same depth already cross over directly, so nothing is
                // inserted.
                if (!DataHelper.AlmostEqual(current.MD, next.MD))
                {
                    if (current.ParentString.IsTubingString && next.ParentString.IsTubingString &&
                        next.ParentString.Id != current.ParentString.Id)
                    {
                        // In a concentric string whose inner tubing is longer, a tubing-to-tubing
                        // step next to an FCV is routed through the casing. Clones of both nodes
                        // are placed on the casing, and continue skips the depth-based connector
                        // below.
                        if ((current.FlowPathNodeType.Equals(FlowPathNodeType.Fcv) ||
                             next.FlowPathNodeType.Equals(FlowPathNodeType.Fcv)) &&
                            flowPath.WellStringTopBottomHelper.IsConcentricString &&
                            flowPath.WellStringTopBottomHelper.InnerIsLongerThanOuter)
                        {
                            FlowPathNode currentInCasing = current.Clone();
                            currentInCasing.ParentString = flowPath.WellStringTopBottomHelper.Casing;
                            fixedPath.Add(currentInCasing);

                            FlowPathNode nextInCasing = next.Clone();
                            nextInCasing.ParentString = flowPath.WellStringTopBottomHelper.Casing;
                            fixedPath.Add(nextInCasing);
                            continue;
                        }

                        if (DataHelper.AlmostGreaterThan(current.MD, next.MD))
                        {
                            FlowPathNode nextOuter = next.Clone();
                            nextOuter.ParentString = current.ParentString;
                            fixedPath.Add(nextOuter);
                        }
                        else
                        {
                            FlowPathNode currentOuter = current.Clone();
                            currentOuter.ParentString = next.ParentString;
                            fixedPath.Add(currentOuter);
                        }
                    }
                    // This is a separate check, not an else branch. It applies the same
                    // deeper-node rule to steps between tubing and casing.
                    if (current.ParentString.IsTubingString && next.ParentString.IsCasingString ||
                        current.ParentString.IsCasingString && next.ParentString.IsTubingString)
                    {
                        if (DataHelper.AlmostGreaterThan(current.MD, next.MD))
                        {
                            FlowPathNode nextOuter = next.Clone();
                            nextOuter.ParentString = current.ParentString;
                            fixedPath.Add(nextOuter);
                        }
                        else
                        {
                            FlowPathNode currentOuter = current.Clone();
                            currentOuter.ParentString = next.ParentString;
                            fixedPath.Add(currentOuter);
                        }
                    }
                }
            }
            // The loop stops one node short, so the final node is appended here.
            fixedPath.Add(flowPath[flowPath.Count - 1]);
            // Clearing and refilling in place keeps the caller's reference pointing at the fixed
            // path.
            flowPath.Clear();
            flowPath.AddRange(fixedPath);
        }


        /// <summary>
        /// Yields the first and last nodes unchanged. Each interior node is yielded as is, followed
        /// by extra Drawing clones when it is a valve that needs copying. Paths of two or fewer
        /// nodes come back as they are.
        /// </summary>
        private static IEnumerable<FlowPathNode> GetDrawingNodes(FlowPath flowPath, WellStringTopBottomHelper topBottomHelper, bool isInjection)
        {
            // Works on a copied list, so reversing it does not reorder flowPath itself.
            var nodes = flowPath.ToList();
            var casing = topBottomHelper.Casing;
            var tubing = topBottomHelper.FirstTubing;

            if (isInjection) { (nodes as List<FlowPathNode>).Reverse(); }

            // Picks the string that copies are mirrored onto. It uses the first node whose string
            // is not casing, or for dual or concentric wells the gas lift valve's equipment
            // string, and falls back to FirstTubing.
            if (nodes.Count > 2)
            {
                var tubingCandidate = nodes.FirstOrDefault(n => n.ParentString.TubingSectionsType != TubingSectionsType.Casing);
                if (tubingCandidate != null)
                {
                    tubing = tubingCandidate.ParentString;
                }
                else if(topBottomHelper.IsDualOrConcentric)
                {
                    var gasLiftValveCandidate = nodes.FirstOrDefault(n => n.FlowPathNodeType == FlowPathNodeType.GasLiftValve);

                    if (gasLiftValveCandidate != null && gasLiftValveCandidate.EquipmentWellString != null)
                    {
                        tubing = gasLiftValveCandidate.EquipmentWellString;
                    }
                }
                
            }
            else
            {
                foreach (var node in nodes) { yield return node; }
                yield break;
            }
            yield return nodes.First();
            for (int index = 1; index < nodes.Count - 1; index++)
            {
                FlowPathNode previous = nodes[index - 1];
                FlowPathNode current = nodes[index];
                FlowPathNode next = nodes[index + 1];

                yield return current;
                // Only sliding sleeve or injection valve nodes accepted by
                // IsValveNeedingDrawingCopy get the extra copies below.
                if (!IsValveNeedingDrawingCopy(previous, current, next, casing, flowPath)) { continue; }

                #region Sliding sleeve or injection valve in casing, putting it to the right wellstring depending on whether it's non-circulation or concentric with 2 tubing sections 129495
                FlowPathNode valveCopy = current.Clone();

                // Concentric strings map each valve onto a chosen tubing. Other wells simply
                // mirror the valve between the casing and the tubing chosen above.
                if (topBottomHelper.IsConcentricString)
                {
                    // for concentric, drawing code has hardcoded to put sliding sleeve and injection valve to the inner tubing.
                    if (current.ParentString.IsOuterString)
                    {
                        // need to flip for outer case.
                        valveCopy.ParentString = topBottomHelper.InnerTubing;
                    }
                    // 165819 b. By default the FC should be in Casing and not in either tubing. And if the FC is attached to Tubing and is in Casing depth then we should move the FC to Tubing
                    // 166440 - Copying well results in FCVs on wrong wellstring.
                    else if (current.ParentString.IsCasingString)
                    {
                        // An injection valve in the casing goes to the inner tubing when the well
                        // injects through the outer tubing, and otherwise to the outer tubing.
                        if (current is GasLiftInjectionValvePathNode)
                        {
                            valveCopy.ParentString =
                                topBottomHelper.Well.IsInjectionThroughOuterTubing
                                    ? topBottomHelper.InnerTubing
                                    : topBottomHelper.OuterTubing; // shouldn't happen
                        }
                        else
                        {
                            // Other valves in the casing go to the outer tubing when the inner
                            // tubing is shorter, and otherwise to the inner tubing.
                            valveCopy.ParentString = topBottomHelper.InnerIsShorterThanOuter
                                ? topBottomHelper.OuterTubing
                                : topBottomHelper.InnerTubing;
                        }
                    }
                    else
                    {
                        valveCopy.ParentString = casing; // shouldn't happen
                    }
                }
                else
                {
                    valveCopy.ParentString = current.ParentString == casing ? tubing : casing;
                }

                // Marking the copy as Drawing tells it apart from real path nodes.
                valveCopy.VirtualStatus = NodeVirtualStatus.Drawing;
                yield return valveCopy;
                #endregion

                #region whole well tubing section, copy to inpipe if bounded to tubing

                // When the valve sits at the top of its string's first tail pipe and the next node
                // is at the tubing's full length, the next node is copied to the opposite string.
                // The generic clone below is then skipped for this valve.
                if (current.ParentString.FirstTailPipe != null &&
                    DataHelper.AlmostEqual(current.MD, current.ParentString.FirstTailPipe.TopMeasuredDepth)
                    && DataHelper.AlmostEqual(next.MD, tubing.CalcTotalLengthTubingOnly())
                    )
                {
                    var tailPipeCopy = next.Clone();
                    tailPipeCopy.ParentString = current.ParentString == casing ? tubing : casing;
                    tailPipeCopy.VirtualStatus = NodeVirtualStatus.Drawing;
                    yield return tailPipeCopy;
                    continue;
                }
                #endregion

                // else pass the node as is for drawing.
                var drawingNode = current.Clone();
                // Otherwise a further clone of current stays on current's own string. The valve
                // therefore appears three times in a row: the original, the mirrored copy and this
                // Drawing clone.
                drawingNode.VirtualStatus = NodeVirtualStatus.Drawing;
                yield return drawingNode;
            }
            // The last node is never copied, because it has no next node to compare against.
            yield return nodes.Last();
        }
        /// <summary>
        /// Only sliding sleeve and injection valve nodes can return true.
        /// </summary>
        private static bool IsValveNeedingDrawingCopy(FlowPathNode previous, FlowPathNode current, FlowPathNode next, WellString casing, FlowPath flowPath)
        {
            // Check whether it's SSD or IPV
            if (current is SlidingSleevePathNode || current is GasLiftInjectionValvePathNode)
            {
                // For concentric/dual strings with circulation mode, we should move the FCV from casing to the bottom tubing section
                // 134974 
                if (flowPath.IsDualOrConcentric && flowPath.IsCirculation && current.ParentObject is FlowControlValve)
                {
                    // In dual or concentric circulation paths, a valve whose parent object is a
                    // FlowControlValve always gets a copy, before any of the string checks below.
                    return true;
                }

                // if it's not a virtual node and located on a different wellstring, no drawing copy is needed
                // else if next one is located in another wellstring as ssd or iv, we don't need that virtual node
                // 88001 - the last node
                if (current.ParentString != casing && !current.IsVirtualNode) { return false; }
                // A real valve lying off the casing has already been rejected above. Here a pair
                // of real valves of the same kind on different strings needs no copy, because the
                // next valve already marks the crossover.
                if (next is SlidingSleevePathNode && next.ParentString != current.ParentString
                                                  && !next.IsVirtualNode && !current.IsVirtualNode)
                {
                    return false;
                }
                if (next is GasLiftInjectionValvePathNode && next.ParentString != current.ParentString
                                                          && !next.IsVirtualNode && !current.IsVirtualNode)
                {
                    return false;
                }

                // Otherwise a copy is made only when the path arrives along the valve's own
                // string, so the copy supplies the crossover to the other string.
                bool isSameString = previous.ParentString == current.ParentString;
                return isSameString;
            }
            return false;
        }
    }
}
