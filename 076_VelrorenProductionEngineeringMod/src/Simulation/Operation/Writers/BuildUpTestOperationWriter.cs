/*
 * Builds engine input text for a build-up test operation: depth-bounded segment lines, perforation
 * blocks (temperature, local fluid layer, erosion, depth comment and completion lines), choke link
 * lines, rate constraint strings and multiplier/adder profile lines. Perforations, chokes and
 * multipliers that are not active yield Empty at once, as does a segment whose flow type is
 * Nothing. Perforation text is assembled in a fixed order: layer line, erosion line, depth comment
 * line, then completion lines from a CompletionWriter, whose state is then passed to
 * ConvertToPerforation. When a UID generator is present, choke and profile writers attach UID
 * lines, and the profile writer also records a KeywordInfo in _keywordInfoMap under each new UID.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.StandardDomain.Extension;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Engine;

namespace Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Writers
{
    internal partial class BuildUpTestOperationWriter : OperationWriter
    {
        /// <summary>
        /// Passes the path length, visited items and measured points unchanged to the longer
        /// overload, with null in the extra slot, and returns only that result's Content.
        /// </summary>
        private string GenerateSegmentLines(PipeKeywordWriter.PipeKeywordInfo pipeKeywordInfo, IEnumerable<TrajectoryMeasurement> sortedSurveys, double startMD, double endMD, bool isFlowUp, double pathLengthAtNode, Dictionary<ModelItem, bool> visitedItems, IEnumerable<MeasuredDataPoint> measuredDataPoints)
        {
            // A segment with no flow type returns Empty, while a zero-length segment below returns
            // the builder's string; these are two separate early exits.
            if (pipeKeywordInfo.FlowType == PipeSegmentFlowType.Nothing) return Empty;
            var segmentLines = new StringBuilder();
            if (DataHelper.AlmostEqual(startMD, endMD))
            {
                return segmentLines.ToString();
            }
            // Orders the bounds so the overload always receives an ascending range whatever the
            // flow direction: startMD 3000 and endMD 1200 become min 1200 and max 3000, and
            // isFlowUp carries the direction.
            var min = Math.Min(startMD, endMD);
            var max = Math.Max(startMD, endMD);
            var generateSegmentLines = GenerateSegmentLines(pipeKeywordInfo, sortedSurveys, min, max, isFlowUp, pathLengthAtNode, null, visitedItems, measuredDataPoints);
            segmentLines.Append(generateSegmentLines.Content);
            return segmentLines.ToString();
        }

        /// <summary>
        /// Groups each measurement of the well string by its top measured depth and marks that
        /// depth in measuredDepths; every measurement location is expected to be a
        /// DownholeLocation.
        /// </summary>
        private static void AddMeasurementPoints(Dictionary<double, List<NamedItem>> itemsByDepth, Dictionary<double, bool> measuredDepths, WellString wellString)
        {
            foreach (var measurementPoint in wellString.Measurements)
            {
                var location = measurementPoint.Location as DownholeLocation;
                measuredDepths[location.TopMeasuredDepth] = true;
                List<NamedItem> items = null;
                // The first measurement at a depth creates the list; later ones at the same depth,
                // or items already added there, share it, so duplicate depths never overwrite each
                // other.
                if (!itemsByDepth.TryGetValue(location.TopMeasuredDepth, out items))
                {
                    items = new List<NamedItem>();
                    itemsByDepth[location.TopMeasuredDepth] = items;
                }
                items.Add(measurementPoint);
            }
        }

        
        /// <summary>
        /// Requires node to be a PerforationFlowPathNode, otherwise ArgumentException; the
        /// flow-path node supplies the name used in the layer line and the completion writer.
        /// </summary>
        private string GeneratePerforationLines(Perforation perforation, Borehole borehole, Model model, IEnumerable<TrajectoryMeasurement> sortedSurveys, FlowPathNodes.FlowPathNode node)
        {
            if (!IsActive(perforation)) return Empty;
            var flowPathNode = node as FlowPathNodes.PerforationFlowPathNode;
            if (flowPathNode == null) throw new ArgumentException();
            var perforationName = flowPathNode.PerforationName;
            var pm = new StringBuilder();

            IBoundaryPairExtension boundaryPair;
            // A perforation without a boundary condition leaves boundaryPair null, and that null
            // is passed on to the fluid check, the temperature lookup and the completion writer.
            boundaryConditions.TryGetValue(perforation, out boundaryPair);
            if (!CheckConditionForFluidWriting(boundaryPair, perforation, borehole.WellHead)) return Empty;
            var perfTemperature = GetTemperature(Operation, perforation, boundaryPair);
            var keywordFormat = KeywordFormat;
            // An operation-specific temperature line wins; only when it is null or empty is one
            // formatted from the perforation temperature with its subcode keyword.
            var tempUnit = Operation.GetTemperatureLine(perforation);
            if (string.IsNullOrEmpty(tempUnit))
            {
                tempUnit = EngineHelper.Format(PerforationKeywords.TemperatureLine, PerforationURCs.Temperature, perfTemperature, GetSubCodeKeyword(perforation.Id, keywordFormat, PerforationSCs.Temperature));
            }

            // Fluid choice: the linked zone's fluid comes first, then the perforation's own; with
            // neither, no layer line is written.
            Fluid perfLocalFluid = null;
            if (boundaryPair != null && BoundaryPairHelper.GetLinkedZone(boundaryPair) != null && BoundaryPairHelper.GetLinkedZone(boundaryPair).GetAssociatedFluid(model) != null)
            {
                perfLocalFluid = BoundaryPairHelper.GetLinkedZone(boundaryPair).GetAssociatedFluid(model);
            }
            else if (perforation.GetAssociatedFluid(model) != null)
            {
                perfLocalFluid = perforation.GetAssociatedFluid(model);
            }

            if (perfLocalFluid != null)
            {
                AppendPerforationLayerLine(perforation, model, perforationName, perfLocalFluid, boundaryPair, tempUnit, pm);
            }

            // The erosion line appears only for the Salama2000 model; rate, geometry constant and
            // efficiency come from model-wide settings, while grain size and sand ratio are per
            // perforation, all on one line separated by WhiteSpace.
            if (model.DefaultErosionModel == ErosionModel.Salama2000)
            {
                var rate = EngineHelper.Format(PerforationKeywords.AcceptableErosionRate, PerforationURCs.ErosionThickness, Model.AcceptableErosionRate);
                var constant = EngineHelper.Format(PerforationKeywords.ErosionGeometryConstant, PerforationURCs.DimensionlessConstant, Model.ErosionGeometryConstant);
                var efficiency = EngineHelper.Format(PerforationKeywords.ErosionEfficiency, PerforationURCs.DimensionlessConstant, Model.ErosionEfficiency);
                var grain = EngineHelper.Format(PerforationKeywords.SandGrainSize, PerforationURCs.Distance, perforation.SandGrainSize);
                var ratio = EngineHelper.Format(PerforationKeywords.SandProductionRatio, PerforationURCs.Ratio, perforation.SandProductionRatio);
                pm.AppendLine(PerforationKeywords.ErosionLine + rate + PerforationKeywords.WhiteSpace + constant + PerforationKeywords.WhiteSpace + efficiency + PerforationKeywords.WhiteSpace + grain + PerforationKeywords.WhiteSpace + ratio);
            }

            /* IsActive in Perforation is not used to control writing since we have ModelDefinition/Keyword toggles. But here we do need to prevent the writing if IsActive = false 
            * because we still need to write perforations for flow path if toggles are on */
            if (!IsPerforationForInjectionLine(perforation) && !DataHelper.IsNullObject(perforation.Location) && perforation.Location is DownholeLocation)
            {
                // Writes the depth as a TVD string derived from the top MD via the sorted surveys,
                // so it follows the borehole's survey type.
                var perforationModelDepth = ((DownholeLocation)perforation.Location).TopMeasuredDepth;
                var perforationIDCommentLine = PerforationKeywords.WhiteSpace + TypeConverterHelper.GetTVDFromMDString(perforationModelDepth, borehole.Trajectory.SurveyType, sortedSurveys, false, UnitsDef.Linear.FTMetric);

                // tempUnit is reused here after the layer line is written, so this only changes
                // the comment line: ambient wellhead temperature gives a line without subcode,
                // otherwise blank, and the U coefficient is added only for a constant heat
                // transfer coefficient.
                if (borehole.HeatTransferMethod == HeatTransferMethod.ConstantHeatTransferCoefficient || borehole.UseWellHeadAmbientTemperature)
                {
                    tempUnit = borehole.UseWellHeadAmbientTemperature ? EngineHelper.Format(PerforationKeywords.TemperatureLine, PerforationURCs.Temperature, perfTemperature) : String.Empty;
                    perforationIDCommentLine += string.Format(PerforationKeywords.WhiteSpaceForLineBreak, tempUnit, (borehole.HeatTransferMethod == HeatTransferMethod.ConstantHeatTransferCoefficient) ? EngineHelper.Format(PerforationKeywords.UCoefficientLine, PerforationURCs.HeatTransferCoefficient, borehole.UCoeff) : String.Empty);
                }
                pm.AppendLine(perforationIDCommentLine);
            }

            // Completion lines go last; the writer needs the boundary condition and name set
            // before GenerateFullInputLines, and ConvertToPerforation runs only after generation.
            var completionWriter = CompletionWriter.CreateInstance(Operation, perforation, MainCodeItems, _engineUIDGenerator, _keywordInfoMap, IgnoreInactive);
            completionWriter.BoundaryCondition = boundaryPair;
            completionWriter.PerforationName = perforationName;
            pm.Append(completionWriter.GenerateFullInputLines(perforation));
            ConvertToPerforation(completionWriter);
            return pm.ToString();
        }

        /// <summary>
        /// When set, this callback replaces all of AppendPerforationLayerLine, including the
        /// advanced-wellhead skip and local fluid generation.
        /// </summary>
        public Action<StringBuilder> PerforationLayerLineFunc
        {
            get { return hrix9l5g6utne9_tn9kusejdm9_f13hcj4apss3v7; }
            set { hrix9l5g6utne9_tn9kusejdm9_f13hcj4apss3v7 = value; }
        }

        private void AppendPerforationLayerLine(Perforation perforation, Model model, string perforationName, Fluid fluid, IBoundaryPairExtension boundaryPair, string temperatureLine, StringBuilder pm)
        {
            if (PerforationLayerLineFunc != null)
            {
                PerforationLayerLineFunc(pm);
                return;
            }

            var PVTType = perforation.WellString.Borehole.WellHead.IsAdvancedType(); // For advanced equipment models, we always use global fluid to avoid fluid string overflow
            if (PVTType) { return; }

            // Local fluid id joins wellhead name, perforation name and fluid name with
            // CommentSeparator, keeping ids distinct across perforations that share a fluid.
            var fluidId = perforation.WellString.Borehole.WellHead.Name + CommentSeparator + perforationName + CommentSeparator + fluid.Name;
            var fluidLinesGenerator = new FluidLinesGenerator(Operation, MainCodeItems, IgnoreInactive);
            var fluidWriteTips = fluidLinesGenerator.GenerateLocalFluidLines(fluid, Operation, perforation, model, boundaryPair, fluidId);
            if (!string.IsNullOrWhiteSpace(fluidWriteTips))
            {
                pm.Append(fluidWriteTips);
            }
            else
            {
                // When the generator returns only whitespace or nothing, no local fluid block was
                // written, so the layer line names the fluid by its plain name.
                fluidId = fluid.Name;
            }

            // Layer line layout: layer name, fluid id, the given temperature line, then the PVT
            // fluid comment carrying the perforation name.
            var layerLine = PerforationKeywords.PerforationLayerName + PerforationKeywords.EquationSymbol + fluidId + PerforationKeywords.WhiteSpaceTwice + temperatureLine + PerforationKeywords.PerforationPVTFluidCommentName + PerforationKeywords.EquationSymbol + perforationName + PerforationKeywords.WhiteSpaceTwice;
            pm.AppendLine(layerLine);
        }

        /// <summary>
        /// Chains each choke parameter onto one LINK CHOKE line; flowArea comes from the caller
        /// rather than from the choke.
        /// </summary>
        private string GenerateChokeLines(Choke choke, double flowArea)
        {
            if (!IsActive(choke)) return Empty;
            var line = AddMainCode(ChokeKeywords.ChokeLine);
            line = AddSubCodeAndValue(choke, line, ChokeKeywords.ChokeLine, ChokeKeywords.FlowArea, ChokeURCs.FlowArea, flowArea);
            // When the choke's upstream ID is NaN and UseContextUpstreamPipeId holds, the context
            // upstream ID is written instead; otherwise the stored value, NaN included, is passed
            // on.
            line = AddSubCodeAndValue(choke, line, ChokeKeywords.ChokeLine, ChokeKeywords.UpstreamPipeDiameter, ChokeURCs.Diameter, double.IsNaN(choke.UpstreamPipeID) && UseContextUpstreamPipeId() ? choke.ContextUpstreamPipeID : choke.UpstreamPipeID);
            line = AddSubCodeAndValue(choke, line, ChokeKeywords.ChokeLine, ChokeKeywords.Tolerance, ChokeURCs.DimensionlessConstant, choke.Tolerance);
            line = AddSubCodeAndValue(line, ChokeKeywords.CriticalCorrelation, choke.CriticalCorrelation.ToString());
            line = AddSubCodeAndValue(line, ChokeKeywords.SubCriticalCorrelation, choke.SubCriticalCorrelation.ToString());
            // When the critical pressure ratio is to be calculated, 0.0 is written in place of the
            // stored ratio.
            line = AddSubCodeAndValue(choke, line, ChokeKeywords.ChokeLine, ChokeKeywords.CriticalPressureRatio, ChokeURCs.DimensionlessConstant, choke.CalculateCriticalPressureRatio ? 0.0 : choke.CriticalPressureRatio);
            line = AddSubCodeAndValue(choke, line, ChokeKeywords.ChokeLine, ChokeKeywords.DischargeCoefficientFactor, ChokeURCs.DimensionlessConstant, choke.DischargeCoefficient);
            line = AddSubCodeAndValue(choke, line, ChokeKeywords.ChokeLine, ChokeKeywords.HeatCapacityRatio, ChokeURCs.DimensionlessConstant, choke.HeatCapacityRatio);
            line = AddSubCodeAndValue(choke, line, ChokeKeywords.ChokeLine, ChokeKeywords.GasExpansionFactor, ChokeURCs.DimensionlessConstant, choke.GasExpansionFactor);
            line = AddSubCodeAndValue(choke, line, ChokeKeywords.ChokeLine, ChokeKeywords.GasPhaseFlowCoefficient, ChokeURCs.DimensionlessConstant, choke.GasPhaseFlowCoefficient);
            line = AddSubCodeAndValue(choke, line, ChokeKeywords.ChokeLine, ChokeKeywords.LiquidPhaseFlowCoefficient, ChokeURCs.DimensionlessConstant, choke.LiquidPhaseFlowCoefficient);
            // These two flags are added according to their boolean settings, with no value
            // attached.
            line = AddValueIfApplicable(choke.PrintDetailedCalculations, line, ChokeKeywords.PrintDetailedCalculations);
            line = AddValueIfApplicable(choke.AdjustSubcriticalCorrelation, line, ChokeKeywords.AdjustSubcriticalCorrelation);
            // Selected conditions are joined in this fixed order: with flowrate and pressure ratio
            // enabled the value is OpenBrace, the two keywords separated by CommaAndSpace, then
            // CloseBrace.
            var criticalFlowConditions = new List<string>();
            if (choke.UseFlowrateForCriticalFlow) criticalFlowConditions.Add(ChokeKeywords.UseFlowratesForCriticalFlow);
            if (choke.UsePressureRatioForCriticalFlow) criticalFlowConditions.Add(ChokeKeywords.UsePressureRatioForCriticalFlow);
            if (choke.UseSonicUpstreamVelocityForCriticalFlow) criticalFlowConditions.Add(ChokeKeywords.UseSonicUpstreamVelocityForCriticalFlow);
            if (choke.UseSonicDownstreamVelocityForCriticalFlow) criticalFlowConditions.Add(ChokeKeywords.UseSonicDownstreamVelocityForCriticalFlow);
            // If the critical flow conditions checked 0, then should write out the keyword DoNotUseCriticalFlowConditions.
            line = AddSubCodeAndValue(line, ChokeKeywords.CriticalFlowConditions, criticalFlowConditions.Count > 0 ? ChokeKeywords.OpenBrace + string.Join(ChokeKeywords.CommaAndSpace, criticalFlowConditions.ToArray()) + ChokeKeywords.CloseBrace : ChokeKeywords.DonotUseCriticalFlowConditions);
            line = AddLabel(line, choke.Name);
            // We must use the pattern with which we write the LINK-TYPE codes as UIDs. They are used as black box reconstruction UIDs. Otherwise the UIDs of the LINK CHOKE code and of PIPE and WELL codes will be lost on reading the resulting legacy ODT file.
            line = AddUidLine(line, ChokeKeywords.ChokeLine, choke, true);
            return line + LineEnding + Empty;
        }

        /// <summary>
        /// True only when the operation is not a SingleBranchOperation and its model uses
        /// single-equipment branching.
        /// </summary>
        private bool UseContextUpstreamPipeId()
        {
            return !(Operation is SingleBranchOperation) && Operation.Model.IsSingleEquipmentBranching;
        }

        /// <summary>
        /// For each valid constraint, converts the model value to engine units with a converter
        /// chosen by measurement name, formats it with invariant culture and concatenates the
        /// results; with no valid constraints the result is "".
        /// </summary>
        internal static string GetRateConstraintsLine(RateConstraintItem rateConstraintItem)
        {
            string text = "";
            IEnumerable<RateConstraintItem.RateConstraintType> validConstraints = Validators.RateConstraintItemValidator.GetValidConstraints(rateConstraintItem);
            foreach (RateConstraintItem.RateConstraintType item in validConstraints)
            {
                string keyword = RateConstraintItem.MeasurementName(item);
                Func<double, double> converter = ModelUnitConverterFactory.ToEngineConverter(keyword);
                double value = converter(rateConstraintItem[item]);
                text += string.Format(CultureInfo.InvariantCulture, OperationKeywords.RateConstraints, RateConstraintItem.EngineKeywordValue(item), value);
            }
            return text;
        }

        /// <summary>
        /// Builds the profile text as label, optional UID, then either a multiply or an add entry,
        /// wrapped in the pipeline trim format.
        /// </summary>
        private string GenerateProfileLines(MultiplierAdder multiplier)
        {
            if (!IsActive(multiplier)) return Empty;
            var multiplierAdderItem = KeywordFormat;
            var multiplierAdder = string.Format(CultureInfo.InvariantCulture, LabelLine, multiplier.Name);
            if (_engineUIDGenerator != null)
            {
                // The UID is drawn from the multiplier's durable instance, and the map entry
                // stores the durable id, keyword format and label under that UID.
                var uid = _engineUIDGenerator.GetNextUID(multiplier.DurableId.Instance);
                _keywordInfoMap[uid] = new KeywordInfo(multiplier.DurableId)
                {
                    Keyword = multiplierAdderItem,
                    Uid = uid,
                    Label = multiplier.Name
                };
                multiplierAdder = multiplierAdder + GetUidLine(uid, multiplier);
            }

            // Multiplier mode writes only the scaler; adder mode writes one added rate chosen by
            // AdderRateType.
            if (multiplier.UseAsMultiplier)
            {
                multiplierAdder = multiplierAdder + EngineHelper.Format(MultiplierAdderKeywords.MultiplyRate, multiplier.Scaler,
                    GetSubCodeKeyword(multiplier.Id, multiplierAdderItem, MultiplierAdderSCs.MultiplierRate));
            }
            else
            {
                // Any other rate type adds nothing, leaving only label and UID inside the wrapper.
                switch (multiplier.AdderRateType)
                {
                    case FlowRateType.LiquidFlowRate:
                        multiplierAdder = multiplierAdder + EngineHelper.Format(MultiplierAdderKeywords.AddedLiquidFlowRate, MultiplierAdderURCs.VolumetricLiquidFlowRate,
                            multiplier.AddedLiquid, GetSubCodeKeyword(multiplier.Id, multiplierAdderItem, MultiplierAdderSCs.AddRate));
                        break;
                    case FlowRateType.GasFlowRate:
                        multiplierAdder = multiplierAdder + EngineHelper.Format(MultiplierAdderKeywords.AddedGasFlowRate, MultiplierAdderURCs.VolumetricGasFlowRate,
                            multiplier.AddedGas, GetSubCodeKeyword(multiplier.Id, multiplierAdderItem, MultiplierAdderSCs.AddRate));
                        break;
                    case FlowRateType.MassFlowRate:
                        multiplierAdder = multiplierAdder + EngineHelper.Format(MultiplierAdderKeywords.AddedMassFlowrate, MultiplierAdderURCs.MassFlowRate,
                            multiplier.AddedMass, GetSubCodeKeyword(multiplier.Id, multiplierAdderItem, MultiplierAdderSCs.AddRate));
                        break;
                }
            }

            // Unlike the label line, this final format call passes no culture.
            return string.Format(MultiplierAdderKeywords.PipelineTrimPipeline, multiplierAdder, Empty);
        }
    }
}
