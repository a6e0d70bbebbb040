/*
 * Builds the inlet-condition and well-profile lines of a simulation input deck for one well. Each
 * inlet overload starts from source or deepest-perforation values, then replaces them with
 * boundary-condition or operation-specific values chosen by the runtime type of Operation, and
 * also returns matching fluid lines through an out parameter. GenerateWellProfileLines checks for
 * skipped or missing flow paths, replaces the gas lift temperature correction writer, and hands a
 * fresh visitedItems dictionary to GenerateProfileLines. That method walks the chosen main flow
 * path node by node, emitting equipment, perforation segment, temperature and segment lines, and
 * pulls in equipment from the other flow paths found at the same measured depth. The visitedItems
 * dictionary is shared with the segment writers and checked before equipment is written on several
 * paths, and _prodXYWriters holds deferred ESP writers keyed by depth position.
 */
using Velroren.Production.Engineering.Model.Infrastructure.System;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Engine;

namespace Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Writers
{
   internal partial class r4lycfs_boabnjrwnc : uo_nv64rs8
    {
       /// <summary>
       /// Returns the inlet line for an inlet fed by a Source and passes the fluid definition lines
       /// out separately. Pressure and temperature start at the source values, and the item whose
       /// Id selects the sub-code keywords starts as the source itself.
       /// </summary>
       private string GenerateInletConditions(Source source, IBoundaryPairExtension condition, WellHead wellHead, Model model, out string fluidLines)
       {
           fluidLines = string.Empty;
           double INLETPRES = source.Pressure;
           double INLETTEMP = source.Temperature;
           ModelItem subCodeObj = source;
           // The boundary condition is used only when it is non-null and Operation is a network,
           // nodal analysis or well optimizer operation. Any other case, including a non-null
           // condition under another operation type, goes to the switch instead.
           if (condition != null && (Operation is NetworkSimOperation || Operation is NodalAnalysisOperation || Operation is WellOptimizerOperation))
           {
                   // A NaN in the condition means the value is not set, so the source value stays.
                   // Example: source pressure 2000 and condition pressure NaN gives INLETPRES =
                   // 2000.
                   if (!double.IsNaN(condition.Pressure))
                       INLETPRES = condition.Pressure;
                   // Nodal analysis takes only the pressure from the condition and keeps the
                   // source temperature, even when the condition carries a temperature.
                   if (Operation is NetworkSimOperation || Operation is WellOptimizerOperation)
                   {
                       if (!double.IsNaN(condition.Temperature))
                           INLETTEMP = condition.Temperature;
                   }
                   // When the condition names a boundary node, the sub-code keywords below are
                   // looked up by that node's Id instead of the source's.
                   if (condition.BoundaryNode != null)
                       subCodeObj = condition.BoundaryNode;
           }
           else
           {
               switch (Operation)
               {
                   case WellCalibrationOperation calibrationOperation:
                       // With no current test, both values become NaN instead of keeping the
                       // source values.
                       if (calibrationOperation.CurrentKeywordWriterTest == null)
                       {
                           INLETPRES = double.NaN;
                           INLETTEMP = double.NaN;
                       }
                       else
                       {
                           // With a test, the casing head pressure and first node temperature
                           // items replace the source values unconditionally, without a NaN check.
                           INLETPRES = calibrationOperation.CurrentKeywordWriterTest.GetCalibrationScalarItemFromKey("CASINGHEADPRESS").DoubleValue;
                           INLETTEMP = calibrationOperation.CurrentKeywordWriterTest.GetCalibrationScalarItemFromKey("FIRSTNODETEMP").DoubleValue;
                       }
                       break;
                   case PressureTempProfileOperation pressureTempProfileOperation:
                       // The operation's inlet pressure is used only when inlet pressure is not
                       // the calculated variable and the value is not NaN. Example: when
                       // calculating inlet pressure, the source pressure is written instead.
                       if (((PressureTempProfileOperation)Operation).CalculationVariableType != CalcVariableType.calcInletPressure && !double.IsNaN(pressureTempProfileOperation.InletPressure))
                           INLETPRES = pressureTempProfileOperation.InletPressure;
                       break;
                   case SystemAnalysisOperation analysisOperation:
                       // Same rule as the profile operation: the operation's own inlet pressure
                       // applies unless inlet pressure is being calculated or the value is NaN.
                       if (((SystemAnalysisOperation)Operation).CalculationVariableType != CalcVariableType.calcInletPressure && !double.IsNaN(analysisOperation.InletPressure))
                           INLETPRES = analysisOperation.InletPressure;
                       break;
                   case VFPTablesOperation tablesOperation:
                       // Injection wells get a NaN pressure here, while the temperature stays at
                       // the source value.
                       if (tablesOperation.IsInjectionWell)
                           INLETPRES = double.NaN;
                       break;
                   // Covers every other operation type. The cast assumes IsModelCalibration is
                   // true only when Operation is a ModelCalibrationOperation, and the current
                   // pressure is passed in as the starting value.
                   default:
                       if (!IsModelCalibration)
                           break;
                       INLETPRES = GetInletPressureForModelCalibration((ModelCalibrationOperation)Operation, INLETPRES);
                       break;
               }
           }
           System.Text.StringBuilder deckPhrase = new System.Text.StringBuilder();
           // Temperature uses the SystemAnalysis and WellOptimizer groups for its sub-code
           // keyword, whereas pressure below uses SystemAnalysis and Global.
           string tKeyword = EngineHelper.Format("TEMP={0}{1}", "°", INLETTEMP, GetSubCodeKeyword(subCodeObj.Id, ItemTypeGroup.SystemAnalysis, ItemTypeGroup.WellOptimizer));
           string pinletKeyword = string.Empty;
           // The pressure keyword is left out whenever an active sensitivity varies InletPressure,
           // so the line then carries only the temperature and the name.
           if (ShouldWriteInletPressure())
               pinletKeyword = EngineHelper.Format(", P={0}{1}", UnitFactory.PressureUnits.Name, INLETPRES, GetSubCodeKeyword(subCodeObj.Id, ItemTypeGroup.SystemAnalysis, ItemTypeGroup.Global));
           // Fixed order: temperature keyword, pressure keyword (possibly empty), source name,
           // then uo_nv64rs8.jbnq_3_j4p0c3.
           deckPhrase.AppendLine(string.Format("{0}{1}{2}{3}", (object)tKeyword, (object)pinletKeyword, (object)source.Name, (object)uo_nv64rs8.jbnq_3_j4p0c3));
           // associatedFluid is dereferenced below without a null check, so this overload requires
           // the source to have an associated fluid.
           Fluid associatedFluid = source.GetAssociatedFluid(model);
           var fluidKeywordGenerator = new BaseFluidsWriter(Operation, MainCodeItems, IgnoreInactive);
           System.Text.StringBuilder fluidLinesBuilder = new System.Text.StringBuilder();
           // Builds the chain id from the wellhead name, or the source name when there is no
           // wellhead, plus the fluid name. Example: wellhead "W1" and fluid "Oil" give "W1_Oil".
           // The same id goes to both the local and the use-fluid generation so the two refer to
           // each other.
           string chainFluidLinesAssociatedItemId = string.Format("{0}_{1}", wellHead != null ? (object)wellHead.Name : (object)source.Name, (object)associatedFluid.Name);
           string localFluidLines = fluidKeywordGenerator.GenerateLocalFluidLines(associatedFluid, Operation, source, model, condition, chainFluidLinesAssociatedItemId);
           // Produces a blank line, then any local fluid definitions, then the use-fluid line. The
           // flag tells GenerateUseFluidLines whether non-blank local definitions were produced.
           fluidLinesBuilder.AppendLine();
           fluidLinesBuilder.Append(localFluidLines);
           fluidLinesBuilder.AppendLine(BaseFluidsWriter.GenerateUseFluidLines(associatedFluid, !string.IsNullOrWhiteSpace(localFluidLines), chainFluidLinesAssociatedItemId));
           fluidLines = fluidLinesBuilder.ToString();
           return deckPhrase.ToString();
       }

       /// <summary>
       /// Returns the inlet line for a wellhead-fed inlet. Temperature and pressure come from the
       /// deepest active inflow when it is a Perforation, and the node name, sub-code item and
       /// fluid come from the condition's boundary node or, without a condition, from that inflow.
       /// If Operation.InletLine supplies a line, that line is returned as is.
       /// </summary>
       private string GenerateInletConditions(WellHead wellHead, IBoundaryPairExtension condition, Model model, out string fluidLines)
       {
           double BHT = double.NaN;
           double BHP = double.NaN;
           string inletNodeName = string.Empty;
           NamedItem overrideInflow;
           IOverrideFluidSource overrideFluidSrc;
           // Looked up before the branch because it supplies the bottom-hole values and the
           // InletLine argument even when a condition is present.
           FluidLink deepestInflow = FindDeepestActiveInflowWithActiveCondition_IgnoreInactive(wellHead);

           // With a condition, a null boundary node leaves the name empty and the fluid source
           // null, so no fluid lines are produced. Without a condition, the deepest inflow serves
           // as name source, sub-code item and fluid source.
           if (condition != null)
           {
               inletNodeName = condition.BoundaryNode == null ? string.Empty : condition.BoundaryNode.Name;
               overrideInflow = condition.BoundaryNode;
               overrideFluidSrc = condition.BoundaryNode as IOverrideFluidSource;
           }
           else
           {
               inletNodeName = deepestInflow == null ? string.Empty : deepestInflow.Name;
               overrideInflow = deepestInflow;
               overrideFluidSrc = deepestInflow;
           }

           // Only a Perforation inflow supplies values, and any other inflow type or none leaves
           // both NaN. The values come from the deepest inflow even when the condition names a
           // different boundary node.
           if ((deepestInflow as Perforation) == null)
           {
               BHT = double.NaN;
               BHP = double.NaN;
           }
           else
           {
               BHT = GetTemperature(Operation, deepestInflow as Perforation, condition);
               BHP = GetPressure(Operation, deepestInflow as Perforation, condition);
           }

           // When there is no fluid source or it has no associated fluid, fluidLines ends up
           // empty.
           Fluid associatedFluid = overrideFluidSrc != null ? overrideFluidSrc.GetAssociatedFluid(model) : null;
           var fluidKeywordGenerator = new BaseFluidsWriter(Operation, MainCodeItems, IgnoreInactive);
           if (associatedFluid != null)
           {
               System.Text.StringBuilder fluidLinesBuilder = new System.Text.StringBuilder();
               // Chain id is the override inflow name plus the fluid name, for example
               // "Perf1_Gas". overrideInflow is non-null here because it holds the same object as
               // overrideFluidSrc.
               string chainFluidLinesAssociatedItemId = string.Format("{0}_{1}", overrideInflow.Name, associatedFluid.Name);
               string localFluidLines = fluidKeywordGenerator.GenerateLocalFluidLines(associatedFluid, Operation, overrideFluidSrc, model, condition, chainFluidLinesAssociatedItemId);
               fluidLinesBuilder.AppendLine();
               fluidLinesBuilder.Append(localFluidLines);
               fluidLinesBuilder.AppendLine(BaseFluidsWriter.GenerateUseFluidLines(associatedFluid, !string.IsNullOrWhiteSpace(localFluidLines), chainFluidLinesAssociatedItemId));
               fluidLines = fluidLinesBuilder.ToString();
           }
           else
               fluidLines = string.Empty;

           // Fluid lines are produced above whether or not the operation supplies its own inlet
           // line. The line is built locally only when this returns null or empty.
           string inletLine = Operation.InletLine(deepestInflow);

           if (string.IsNullOrEmpty(inletLine))
           {
               string inletPressure = string.Empty;
               // The sub-code keyword is empty when there is no override inflow, so only the
               // formatted value is written.
               if (ShouldWriteInletPressure())
                   inletPressure = EngineHelper.Format(", P={0}{1}", UnitFactory.PressureUnits.Name, BHP, overrideInflow == null ? string.Empty : GetSubCodeKeyword(overrideInflow.Id, ItemTypeGroup.SystemAnalysis, ItemTypeGroup.Global));
               string inletTemperature = EngineHelper.Format("TEMP={0}{1}", "°", BHT, overrideInflow == null ? string.Empty : GetSubCodeKeyword(overrideInflow.Id, ItemTypeGroup.SystemAnalysis, ItemTypeGroup.WellOptimizer));

               // Uses the same field order as the Source overload, with the inlet node name in
               // place of the source name.
               inletLine = string.Format("{0}{1}{2}{3}", inletTemperature, inletPressure, inletNodeName, uo_nv64rs8.jbnq_3_j4p0c3);
           }
           return inletLine;
       }

       /// <summary>
       /// Returns false only for profile or system analysis operations that have an active
       /// sensitivity with a base object, a non-blank display name and property "InletPressure".
       /// Every other operation gets an empty list and therefore true.
       /// </summary>
       private bool ShouldWriteInletPressure()
       {
           System.Collections.Generic.IEnumerable<ISensitivityVariableExtension> sensitivityVariableExtensions = System.Linq.Enumerable.Empty<ISensitivityVariableExtension>();
           if (Operation is PressureTempProfileOperation)
               sensitivityVariableExtensions = ((PressureTempProfileOperation)Operation).SensitivityList;
           else if (Operation is SystemAnalysisOperation)
               sensitivityVariableExtensions = ((SystemAnalysisOperation)Operation).SensitivityList;
           // The loop variable casts each extension to SensitivityVariable, so an element of
           // another implementing type would throw InvalidCastException.
           foreach (SensitivityVariable sensitivityVariable in sensitivityVariableExtensions)
           {
               if (sensitivityVariable.IsActive && sensitivityVariable.BaseObject != null && !string.IsNullOrWhiteSpace(sensitivityVariable.DisplayName) && sensitivityVariable.PropertyName == "InletPressure")
                   return false;
           }

           return true;
       }

        /// <summary>
        /// Returns the wellhead node depth and the profile text. A skipped profile or a well
        /// without flow paths returns -1 with only uo_nv64rs8.jbnq_3_j4p0c3 as text, and the
        /// missing case also logs an error.
        /// </summary>
        private System.Tuple<int, string> GenerateWellProfileLines(WellHead wellHead, bool skipProfile, System.Collections.Generic.HashSet<Fluid> globalFluids, System.Collections.Generic.IEnumerable<MeasuredDataPoint> measuredDataPoints)
        {
            if (skipProfile)
                return new System.Tuple<int, string>(-1, uo_nv64rs8.jbnq_3_j4p0c3);
            // When inactive items are ignored, flow paths are regenerated from the default
            // borehole. Otherwise the wellhead's stored paths are used.
            System.Collections.Generic.IEnumerable<Extension.FlowPathNodes.FlowPath> source = IgnoreInactive ? wellHead.DefaultBorehole.GenerateFlowPathsIgnoreInactive() : wellHead.FlowPaths;

            if (source == null || !System.Linq.Enumerable.Any(source))
            {
                NuLogger.Error(string.Format((System.IFormatProvider)System.Globalization.CultureInfo.CurrentCulture, CoreResourceStrings.FlowpathNotFound, (object)wellHead.Name));
                return new System.Tuple<int, string>(-1, uo_nv64rs8.jbnq_3_j4p0c3);
            }
            // Replaced on every call, so any state this writer gathers does not carry over from an
            // earlier profile generation.
            _gasLiftTemperatureCorrectionWriter = new PipeKeywordWriter.KeywordWriterGasLiftTemperatureCorrection();

            // Each well profile starts with an empty visitedItems dictionary.
            var profileLines = GenerateProfileLines(wellHead, source, globalFluids, measuredDataPoints,new System.Collections.Generic.Dictionary<ModelItem, bool>());

            return profileLines;
        }

        /// <summary>
        /// Inserts the nodes in _userDefinedInFlowPath into the path through a FlowPathNodeUpdater
        /// and returns the updater's result.
        /// </summary>
        private Extension.FlowPathNodes.FlowPath AddUserDefinedNodes(Extension.FlowPathNodes.FlowPath flowPath)
        {
            MemoryResidentEngine.FlowPathNodeUpdater nodeInserter = new MemoryResidentEngine.FlowPathNodeUpdater(flowPath);
            return nodeInserter.AddNodesToFlowPath(_userDefinedInFlowPath);
        }

        /// <summary>
        /// Returns false only when all of these hold: a next node exists, the current node is not
        /// nodal, both nodes have parent strings with TubingSectionsType 0, and some existing
        /// segments writer has already generated lines covering both depths. That lets the walk
        /// skip node pairs an earlier perforation segment writer already wrote.
        /// </summary>
        private static bool ShouldProcessNode(Extension.FlowPathNodes.FlowPathNode currentNode, Extension.FlowPathNodes.FlowPathNode followingNode, System.Collections.Generic.IEnumerable<FlowLineSegmentsWriter> tubularWriters)
        {
            Extension.FlowPathNodes.FlowPathNode node = currentNode;
            Extension.FlowPathNodes.FlowPathNode nextNode = followingNode;
           if (nextNode == null || node is Extension.FlowPathNodes.NodalFlowPathNode)
               return true;
           if (node.ParentString == null || nextNode.ParentString == null)
               return true;
           if (node.ParentString.TubingSectionsType != 0 || nextNode.ParentString.TubingSectionsType != 0)
               return true;

           return !System.Linq.Enumerable.Any(tubularWriters, writer =>
           {
               return writer.GeneratedSegmentLines.ContainsNodeDepth(node.MD) && writer.GeneratedSegmentLines.ContainsNodeDepth(nextNode.MD);
           });
       }

       /// <summary>
       /// The returned depth stays -1 unless the well is an injection well or a direct hydraulics
       /// pipeline well, which take it from GenerateHangerLine.
       /// </summary>
       public System.Tuple<int, string> GenerateProfileLines(WellHead well, System.Collections.Generic.IEnumerable<Extension.FlowPathNodes.FlowPath> flowPaths, System.Collections.Generic.HashSet<Fluid> globalFluids, System.Collections.Generic.IEnumerable<MeasuredDataPoint> measuredDataPoints, System.Collections.Generic.Dictionary<ModelItem, bool> visitedItems)
       {
           Extension.FlowPathNodes.FlowPathNode node;
           System.Text.StringBuilder profileLinesBuilder = new System.Text.StringBuilder();
           System.Text.StringBuilder additionalWellHeadInputLines = new System.Text.StringBuilder();
           Extension.FlowPathNodes.FlowPath longestFlowPathWithMostNode = Extension.FlowPathNodes.FlowPathBuilder.FindLongestFlowPathWithMostNode(flowPaths);
           // The Except call captures the array holding the unmodified main path, so reassigning
           // the variable afterwards does not change which path is excluded. The result is lazy,
           // and Except also drops duplicate paths.
           System.Collections.Generic.IEnumerable<Extension.FlowPathNodes.FlowPath> otherInFlowPath = System.Linq.Enumerable.Except(flowPaths, (System.Collections.Generic.IEnumerable<Extension.FlowPathNodes.FlowPath>)new Extension.FlowPathNodes.FlowPath[1]
           {
               longestFlowPathWithMostNode
           });
           longestFlowPathWithMostNode = AddUserDefinedNodes(longestFlowPathWithMostNode);
           System.Collections.Generic.List<FlowLineSegmentsWriter> tubulsWriters = new System.Collections.Generic.List<FlowLineSegmentsWriter>();
           int wellHeadNodeDepth = -1;
           Extension.FlowPathNodes.FlowPathNode nextNode;
           // For injection, the hanger line is written first unless the well is an advanced type.
           // The main path is cloned before Reverse so the walk runs in the opposite direction
           // without changing the caller's paths, and the other paths are cloned the same way.
           if (IsInjection(well))
           {
               System.Tuple<int, string> adjustedWellHeadAndNodeDepth = GenerateHangerLine(well);
               wellHeadNodeDepth = adjustedWellHeadAndNodeDepth.Item1;
               if (!well.IsAdvancedType())
                   profileLinesBuilder.AppendLine(adjustedWellHeadAndNodeDepth.Item2);
               longestFlowPathWithMostNode = longestFlowPathWithMostNode.Clone();
               longestFlowPathWithMostNode.Reverse();
               var otherInFlowPathClone = new System.Collections.Generic.List<Extension.FlowPathNodes.FlowPath>();
               foreach (var flowPath in otherInFlowPath)
                   otherInFlowPathClone.Add(flowPath.Clone());
               otherInFlowPath = otherInFlowPathClone;
           }
           System.Collections.Generic.IEnumerable<TrajectoryMeasurement> sortedSurveys = (System.Collections.Generic.IEnumerable<TrajectoryMeasurement>)new System.Collections.Generic.List<TrajectoryMeasurement>();
           // Vertical wells keep an empty survey list, and deviated ones use the sorted trajectory
           // measurements for TVD and segment output.
           if (well.DefaultBorehole.Trajectory.SurveyType != DeviationSurveyType.VerticalDeviation)
               sortedSurveys = WellTrajectory.GetSortedTrajectoryMeasurements(well.DefaultBorehole.Trajectory);

           // A path of exactly two gas lift injection valve nodes counts as dual gas lift, and the
           // gas-lift valve branch below then writes nothing for those nodes.
           bool isDualGasLift = longestFlowPathWithMostNode.Count == 2 && longestFlowPathWithMostNode[0] is Extension.FlowPathNodes.GasLiftInjectionValvePathNode &&
                                longestFlowPathWithMostNode[1] is Extension.FlowPathNodes.GasLiftInjectionValvePathNode;

           for (int j = 0; j < longestFlowPathWithMostNode.Count; ++j)
           {
               bool nextNodeProcessed = false;
               node = longestFlowPathWithMostNode[j];
               nextNode = (j == longestFlowPathWithMostNode.Count - 1 ? null : longestFlowPathWithMostNode[j + 1]);
               // A skipped node produces no equipment lines and no segment to its next node.
               if(!ShouldProcessNode(node, nextNode, tubulsWriters)) continue;

               // Measured from this node to the wellhead along the main path and passed to
               // GenerateSegmentLinesBetween.
               double previousMd = longestFlowPathWithMostNode.GetMeasuredLengthToWellHead(node);
               bool? flowDirectionFromNode = longestFlowPathWithMostNode.GetFlowDirectionFromNode(node);
               // An unknown flow direction counts as false.
               bool isFullFlowDirection = flowDirectionFromNode.GetValueOrDefault();

               if (System.Linq.Enumerable.Contains(EquipmentNodeTypes, node.FlowPathNodeType))
               {
                   // A parent object already visited skips equipment writing but still gets the
                   // distributed-perforation handling below.
                   if (!visitedItems.ContainsKey(node.ParentObject))
                   {
                       // Advanced-well flow control valves get a temperature line, annular when
                       // the node's flow type is annular, before their equipment lines.
                       if (well.IsAdvancedType() && node.FlowPathNodeType == Extension.FlowPathNodes.FlowPathNodeType.Fcv)
                       {
                           Extension.FlowPathNodes.TubularFlowType nodeFlowType = longestFlowPathWithMostNode.GetFlowTypeFromNode(node);
                           string temperatureInfo = GenerateNodeTemperatureLine(well, measuredDataPoints, node.MD, sortedSurveys, nodeFlowType == Extension.FlowPathNodes.TubularFlowType.enAnnularFlow);
                           profileLinesBuilder.Append(temperatureInfo);
                           System.Text.StringBuilder builder = new System.Text.StringBuilder();
                           builder.Append(GenerateWellEquipementProfileLines(node.ParentObject, well, sortedSurveys, additionalWellHeadInputLines, node));
                           visitedItems[node.ParentObject] = true;
                           profileLinesBuilder.Append(builder.ToString());
                       }
                       else if (well.IsAdvancedType() && node.FlowPathNodeType == Extension.FlowPathNodes.FlowPathNodeType.GasLiftValve && well.UseGasliftValve)
                       {
                           if (!isDualGasLift)
                           {
                               string temperatureInfo = GenerateNodeTemperatureLine(well, measuredDataPoints, node.MD, sortedSurveys, true);
                               profileLinesBuilder.Append(temperatureInfo);
                               System.Text.StringBuilder builder = new System.Text.StringBuilder();
                               builder.Append(GenerateWellEquipementProfileLines(node.ParentObject, well, sortedSurveys, additionalWellHeadInputLines, node));
                               visitedItems[node.ParentObject] = true;
                               profileLinesBuilder.Append(builder.ToString());
                           }
                       }
                       else if (Extension.FlowPathNodes.FlowPathNodeExtension.ShouldWriteNodeBeforeEsp(node))
                       {
                           Extension.FlowPathNodes.FlowPathNode espNode = node.Clone();
                           var position = Extension.FlowPathNodes.FlowPathNodeExtension.GetExtraTubingNodeMdWhenAtTubingDepth(espNode);
                           _prodXYWriters[position] = () =>
                           {
                               System.Text.StringBuilder writingStringForEspBuilder = new System.Text.StringBuilder();
                               writingStringForEspBuilder.Append(GenerateWellEquipementProfileLines(espNode.ParentObject, well, sortedSurveys, additionalWellHeadInputLines, espNode));
                               visitedItems[espNode.ParentObject] = true;
                               _prodXYWriters.Remove(position);
                               return writingStringForEspBuilder.ToString();
                           };
                       }
                       else
                       {
                           profileLinesBuilder.Append(GenerateWellEquipementProfileLines(node.ParentObject, well, sortedSurveys, additionalWellHeadInputLines, node));
                           visitedItems[node.ParentObject] = true;
                       }
                   }

                   // The segments writer is added to tubulsWriters before its lines are generated,
                   // so ShouldProcessNode can skip node pairs it already covers. Its
                   // NextNodeProcessed flag can suppress the ordinary segment to the next node.
                   if (IsDistributedPerforationNode(node))
                   {
                       FlowLineSegmentsWriter tubulsWriter = new FlowLineSegmentsWriter(longestFlowPathWithMostNode, node, nextNode, this, sortedSurveys, visitedItems, measuredDataPoints);
                       tubulsWriters.Add(tubulsWriter);

                       tubulsWriter.GenerateSegmentLines();
                       profileLinesBuilder.Append(tubulsWriter.GeneratedSegmentLines.Content);

                       if (nextNode != null)
                           nextNodeProcessed = tubulsWriter.NextNodeProcessed;
                   }
               }
               else if (node is Extension.FlowPathNodes.NodalFlowPathNode)
               {
                   // In injection wells, nodal equipment is written here, before the other paths'
                   // nodes. In production wells it is written after them, at the check further
                   // down.
                   if (IsInjection(well))
                       profileLinesBuilder.Append(GenerateWellEquipementProfileLines(node.ParentObject, well, sortedSurveys, additionalWellHeadInputLines, node));
                   FixSlidingSleeves(node, nextNode, visitedItems);
                   visitedItems[node.ParentObject] = true;
               }
               else if (node is Extension.FlowPathNodes.SlidingSleevePathNode)
               {
                   NamedItem slidingSleeveBase = node.ParentObject;
                   FixSlidingSleeves(node, nextNode, visitedItems);
                   if (slidingSleeveBase != null)
                       visitedItems[slidingSleeveBase] = true;
               }
               else if (node is Extension.FlowPathNodes.TubingFlowPathNode)
               {
                   // A flow split with the next node at the same depth removes every TubingSection
                   // from visitedItems so those sections can be written again for the branch. The
                   // keys are copied into a list first because removing entries while enumerating
                   // Keys would throw.
                   if (node.FlowEffect == Extension.FlowPathNodes.FlowEffectType.enFlowSplit && nextNode != null && DataHelper.AlmostEqual(nextNode.MD, node.MD))
                   {
                       var prohibitedTubingSections = new System.Collections.Generic.List<ModelItem>(System.Linq.Enumerable.Where(visitedItems.Keys, x => x is TubingSection));
                       prohibitedTubingSections.ForEach(x => visitedItems.Remove(x));
                   }
               }
               else if (node is MemoryResidentEngine.UserDefinedFlowPathNode)
               {
                   MemoryResidentEngine.UserDefinedFlowPathNode userDefinedFlowPathNode = node as MemoryResidentEngine.UserDefinedFlowPathNode;
                   profileLinesBuilder.Append(userDefinedFlowPathNode.GenerateProfileLines());
               }

               // In injection wells, a next node at the same depth skips the other-path scan and
               // the segment for this node.
               if (IsInjection(well) && nextNode != null && DataHelper.AlmostEqual(nextNode.MD, node.MD))
                   continue;
               // Nodes of the other flow paths at this measured depth, compared with AlmostEqual,
               // are written here if their parent has not been visited yet. Nodal nodes are not
               // written as equipment in this step.
               foreach (Extension.FlowPathNodes.FlowPath flowPath in otherInFlowPath)
               {
                   System.Collections.Generic.IEnumerable<Extension.FlowPathNodes.FlowPathNode> otherNodes = System.Linq.Enumerable.Where(flowPath, currentNode => DataHelper.AlmostEqual(currentNode.MD, node.MD));
                   foreach (Extension.FlowPathNodes.FlowPathNode otherNode in otherNodes)
                   {
                       if (otherNode.ParentObject != null && !visitedItems.ContainsKey(otherNode.ParentObject))
                       {
                           if (!(otherNode is Extension.FlowPathNodes.NodalFlowPathNode))
                           {
                               profileLinesBuilder.Append(GenerateWellEquipementProfileLines(otherNode.ParentObject, well, sortedSurveys, additionalWellHeadInputLines, otherNode));
                               visitedItems[otherNode.ParentObject] = true;
                           }

                           if (IsDistributedPerforationNode(otherNode))
                           {
                               // The segment writer for a perforation on another path gets a flow
                               // type combined from the main path's node and the other path's
                               // node, set before its lines are generated.
                               Extension.FlowPathNodes.TubularFlowType currentFlowType = longestFlowPathWithMostNode.GetFlowTypeFromNode(node);
                               Extension.FlowPathNodes.TubularFlowType otherFlowType = flowPath.GetFlowTypeFromNode(otherNode);
                               Extension.FlowPathNodes.TubularFlowType resultFlowType = GetTsfIncrementallyFlowType(currentFlowType, otherFlowType);
                               FlowLineSegmentsWriter tubulsWriter = new FlowLineSegmentsWriter(longestFlowPathWithMostNode, otherNode, nextNode, this, sortedSurveys, visitedItems, measuredDataPoints);
                               tubulsWriters.Add(tubulsWriter);

                               tubulsWriter.SetTubularFlowType(resultFlowType);
                               tubulsWriter.GenerateSegmentLines();
                               profileLinesBuilder.Append(tubulsWriter.GeneratedSegmentLines.Content);
                           }
                       }
                   }
               }
               if (node is Extension.FlowPathNodes.NodalFlowPathNode && !IsInjection(well))
               {
                   profileLinesBuilder.Append(GenerateWellEquipementProfileLines(node.ParentObject, well, sortedSurveys, additionalWellHeadInputLines, node));
                   visitedItems[node.ParentObject] = true;
               }

               // At the last node, or when the next node sits at the same depth, no segment is
               // written. A temperature line is added only when the node forces single-node
               // writing.
               if (nextNode == null || DataHelper.AlmostEqual(nextNode.MD, node.MD))
               {
                   if (node.ForceWritingSingleNode)
                   {
                       Extension.FlowPathNodes.TubularFlowType currentFlowType = longestFlowPathWithMostNode.GetFlowTypeFromNode(node);
                       string temperatureInfo = GenerateNodeTemperatureLine(well, measuredDataPoints, node.MD, sortedSurveys, currentFlowType == Extension.FlowPathNodes.TubularFlowType.enAnnularFlow);
                       profileLinesBuilder.Append(temperatureInfo);
                   }
               }
               else
               {
                   // When either end is a distributed perforation and both depths fall inside that
                   // perforation's top-to-bottom interval, the segment is suppressed. Example:
                   // perforation 3000–3100 with nodes at 3020 and 3080 gives no segment.
                   if (IsDistributedPerforationNode(node) || IsDistributedPerforationNode(nextNode))
                   {
                       Perforation perforation = node.ParentObject as Perforation ?? nextNode.ParentObject as Perforation;
                       DoubleRange perforatedInterval = new DoubleRange(perforation.Location.DownholeLocation.TopMeasuredDepth, perforation.Location.DownholeLocation.BottomMeasuredDepth);
                       if (perforatedInterval.IsWithin(node.MD) && perforatedInterval.IsWithin(nextNode.MD))
                       {
                           nextNodeProcessed = true;
                       }
                   }

                   if (!nextNodeProcessed)
                   {
                       // Writes the segment lines from this node to the next, using the other
                       // paths and the writers created so far.
                       string keywordLine = GenerateSegmentLinesBetween(node, nextNode, otherInFlowPath, well, sortedSurveys, isFullFlowDirection,
                           previousMd, visitedItems, measuredDataPoints, additionalWellHeadInputLines, tubulsWriters);
                       profileLinesBuilder.Append(keywordLine);
                   }
               }
           }

           // Advanced wells and direct hydraulics pipeline wells get the extra wellhead input
           // lines gathered during the walk appended at the end. Pipeline wells then also get the
           // hanger line, which sets the returned depth.
           if (well.IsAdvancedType() || well.WellType == WellHepWellType.enDirectHydraulicsPipelineWell)
           {
               profileLinesBuilder.Append(additionalWellHeadInputLines);

               if(well.WellType == WellHepWellType.enDirectHydraulicsPipelineWell)
               {
                   System.Tuple<int, string> adjustedWellHeadAndNodeDepth = GenerateHangerLine(well);
                   wellHeadNodeDepth = adjustedWellHeadAndNodeDepth.Item1;
                   profileLinesBuilder.AppendLine(adjustedWellHeadAndNodeDepth.Item2);
               }
           }

           System.Tuple<int, string> tuple = new System.Tuple<int, string>(wellHeadNodeDepth, profileLinesBuilder.ToString());
           return tuple;
       }

       /// <summary>
       /// Builds one comment line holding the node's TVD and the heat-transfer temperature line,
       /// followed by a newline. isWellheadDepth is true when the depth almost equals the wellhead
       /// depth.
       /// </summary>
       private string GenerateNodeTemperatureLine(WellHead wellHead, System.Collections.Generic.IEnumerable<MeasuredDataPoint> measuredDataPoints, double measuredDepth, System.Collections.Generic.IEnumerable<TrajectoryMeasurement> sortedSurveys, bool isAnnularFlow = false)
       {
           bool isWellheadDepth = DataHelper.AlmostEqual(measuredDepth, wellHead.WellheadDepth);
           double ambientTemperature = wellHead.AmbientTemperature;
           // Set before GetTemperatureLine so the temperature line is computed against this well's
           // default borehole.
           WellHeatTransferWriter.Borehole = wellHead.DefaultBorehole;
           string str = WellHeatTransferWriter.GetTemperatureLine(measuredDepth, ambientTemperature, isWellheadDepth, true, GetWellTubingInfo(wellHead.DefaultBorehole), isAnnularFlow);
           System.Text.StringBuilder stringBuilder = new System.Text.StringBuilder();
           stringBuilder.AppendFormat("/* Node with TVD = {0} {1} */", (object)TvdConverter.GetTVDFromMDString(measuredDepth, wellHead.DefaultBorehole.Trajectory.SurveyType, sortedSurveys, true, "/* calculated */"), (object)str, (object)GetNodeMeasuredDataPointsString(measuredDepth, measuredDataPoints));
           stringBuilder.AppendLine();
           return stringBuilder.ToString();
       }
    }
}
