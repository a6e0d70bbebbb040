/*
 * Builds the pipe keyword text for one well segment of a dual-string completion, lying between two
 * flow-path nodes. The constructor binds a DualStringFlowTypeCalculator to this instance, and that
 * calculator classifies the segment's flow type. GeneratePipeKeyword then recalculates the flow
 * type, validates the sections and picks which tubing or annular section supplies each value. It
 * appends diameter, thickness, roughness, pipe type, label and conductivity entries to the main
 * PIPE code in an order fixed by the flow type. The private
 * SecondTubularTubingSectionInSinglePipeCase check decides whether annular flow takes its
 * diameters from the casing calculation instead of a section.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Velroren.Production.Engineering.Model.StandardDomain.Extension.FlowPathNodes;

namespace Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Writers.PipeKeywordWriter
{
  public  partial class DualStringPipeKeywordInfo: PipeKeywordInfo
    {
        #region Public Methods

        /// <summary>
        /// Everything goes to the base constructor first, so the calculator is created afterwards
        /// and can read this object's tubing info and nodes when its own constructor runs.
        /// </summary>
        public DualStringPipeKeywordInfo(
            IWellTubingInfo tubingInfo,
            FlowPathNode firstNode,
            FlowPathNode secondNode,
            IEnumerable<TubingSection> casingSections,
            IEnumerable<TubingSection> tubingSections,
            IReadOnlyDictionary<String, string> mainCodeItems) :
            base(tubingInfo, firstNode, secondNode, casingSections, tubingSections, mainCodeItems)
        {
            FlowTypeCalculator = new DualStringFlowTypeCalculator(this);
        }

        /// <summary>
        /// Delegates to the calculator and then copies its result into FlowType, which the switch
        /// in GeneratePipeKeyword reads.
        /// </summary>
        public override void CalculateFlowType()
        {
            FlowTypeCalculator.CalculateFlowType();
            FlowType = FlowTypeCalculator.FlowType;
        }


        /// <summary>
        /// Recalculates the flow type on every call before validating. Validate returns a tuple:
        /// Item1 tubing section, Item2 annular section, Item3 second tubing section, and Item4 a
        /// success flag. A failed validation yields LineSeparator, while an unhandled flow type
        /// yields an empty string.
        /// </summary>
        public override string GeneratePipeKeyword(StandardDomain.Operation operation, ThermalConductivityWriter conductivityWriter,
            bool isCompletion,
            string completionName)
        {
            CalculateFlowType();
            var validateVariable = Validate();
            if (!validateVariable.Item4)
            {
                return LineSeparator;
            }

            var tubingSection = validateVariable.Item1;
            var annularSection = validateVariable.Item2;
            var tubingSectionSecond = validateVariable.Item3;
            // Only annular flow and no-tubing flow keep the validated annular section; every other
            // flow type replaces it with the TubingSection() result, which then supplies the outer
            // diameter, thickness, roughness and conductivity below.
            if (FlowType != TubularFlowType.enAnnularFlow && FlowType != TubularFlowType.enTubularFlowNoTubing)
            {
                annularSection = TubingSection();
            }

            var resultString = AddMainCode(StandardKeywordConstants.Pipe);
            switch (FlowType)
            {
                // For combined flow, DIAM comes from the replaced annular section and DIAMETERType
                // from the tubing section, while thickness and roughness come from the annular
                // section; the label uses the second tubing section's name.
                case TubularFlowType.enCombinedFlow:
                    resultString = AddSubCodeAndValue(operation, annularSection, resultString, StandardKeywordConstants.Pipe, StandardKeywordConstants.DIAM,
                        annularSection.InnerDiameter);
                    resultString = AddSubCodeAndValue(operation, tubingSection, resultString, StandardKeywordConstants.Pipe, StandardKeywordConstants.DIAMETERType,
                        tubingSection.InnerDiameter);
                    resultString = AddSubCodeAndValue(operation, annularSection, resultString, StandardKeywordConstants.Pipe, StandardKeywordConstants.THICKNESS,
                        annularSection.WallThickness);
                    resultString = AddSubCodeAndValue(operation, annularSection, resultString, StandardKeywordConstants.Pipe, StandardKeywordConstants.ROUGHNESS,
                        annularSection.Roughness);
                    resultString = AddSubCodeAndValue(resultString, StandardKeywordConstants.PipeType, StandardKeywordConstants.CombinedFlow);
                    resultString = AddLabel(resultString, isCompletion, completionName, tubingSectionSecond.Name);
                    resultString = AddConductivityKeyword(resultString, conductivityWriter, annularSection);
                    break;
                // Tubular flow writes the same values as combined flow, but the tubing diameter
                // entry is skipped when no tubing section was validated, and the pipe type is
                // BasicPipeFlow.
                case TubularFlowType.enTubularFlow:
                    resultString = AddSubCodeAndValue(operation, annularSection, resultString, StandardKeywordConstants.Pipe, StandardKeywordConstants.DIAM,
                        annularSection.InnerDiameter);
                    if (tubingSection != null)
                    {
                        resultString = AddSubCodeAndValue(operation, tubingSection, resultString, StandardKeywordConstants.Pipe,
                            StandardKeywordConstants.DIAMETERType, tubingSection.InnerDiameter);
                    }

                    resultString = AddSubCodeAndValue(operation, annularSection, resultString, StandardKeywordConstants.Pipe, StandardKeywordConstants.THICKNESS,
                        annularSection.WallThickness);
                    resultString = AddSubCodeAndValue(operation, annularSection, resultString, StandardKeywordConstants.Pipe, StandardKeywordConstants.ROUGHNESS,
                        annularSection.Roughness);
                    resultString = AddSubCodeAndValue(resultString, StandardKeywordConstants.PipeType, StandardKeywordConstants.BasicPipeFlow);
                    resultString = AddLabel(resultString, isCompletion, completionName, tubingSectionSecond.Name);
                    resultString = AddConductivityKeyword(resultString, conductivityWriter, annularSection);
                    break;
                // The annulus between two strings takes both sections from the calculator over
                // Points. ODIAM comes from the first section's outer diameter, and the inner
                // diameter and roughness come from the second section, although roughness is
                // passed with the first section as its section argument. Without an annular
                // section, nothing is written and the result is empty.
                case TubularFlowType.enAnnularFlowInnerOuter:
                    if (annularSection != null)
                    {
                        var firstSection = FlowTypeCalculator.FirstSection(Points);
                        var secondSection = FlowTypeCalculator.SecondSection(Points);
                        resultString = AddSubCodeAndValue(operation, firstSection, resultString, StandardKeywordConstants.Pipe,
                            StandardKeywordConstants.ODIAM, firstSection.GetOuterDiameter());
                        resultString = AddSubCodeAndValue(operation, secondSection, resultString, StandardKeywordConstants.Pipe, StandardKeywordConstants.DIAMETERType,
                            secondSection.InnerDiameter);
                        resultString = AddSubCodeAndValue(operation, firstSection, resultString, StandardKeywordConstants.Pipe,
                            StandardKeywordConstants.ROUGHNESS, secondSection.Roughness);
                        resultString = AddSubCodeAndValue(resultString, StandardKeywordConstants.PipeType, StandardKeywordConstants.AnnularFlow);
                        resultString = AddLabel(resultString, isCompletion, completionName, secondSection.Name);
                        resultString = AddConductivityKeyword(resultString, conductivityWriter, secondSection);
                        break;
                    }

                    return string.Empty;
                // In plain annular flow the outer boundary is set in one of two ways. When the
                // second tubing lies entirely above the shorter tubing's bottom, hydraulic and
                // outer diameters come from the borehole casing calculation. Otherwise the outer
                // diameter comes from the calculator's first section, falling back to the annular
                // section when there is no calculator. The tubing section then supplies the inner
                // diameter, roughness, label and conductivity.
                case TubularFlowType.enAnnularFlow:
                    if (annularSection != null)
                    {
                        if (SecondTubularTubingSectionInSinglePipeCase && FlowTypeCalculator != null)
                        {
                            var casingInfo = WellHead.DefaultBorehole.CalculateCasingAIDForDualString(TubingSections,
                                tubingSection);

                            resultString = AddSubCodeAndValue(operation, annularSection, resultString, StandardKeywordConstants.Pipe, StandardKeywordConstants.HYDDIAM, casingInfo.Item1);
                            resultString = AddSubCodeAndValue(operation, annularSection, resultString, StandardKeywordConstants.Pipe, StandardKeywordConstants.ODIAM, casingInfo.Item2);
                        }
                        else
                        {
                        var firstSection = FlowTypeCalculator != null ? FlowTypeCalculator.FirstSection(Points) : annularSection;
                        resultString = AddSubCodeAndValue(operation, firstSection, resultString, StandardKeywordConstants.Pipe,
                            StandardKeywordConstants.ODIAM, firstSection.GetOuterDiameter());
                        }
                        resultString = AddSubCodeAndValue(operation, tubingSection, resultString, StandardKeywordConstants.Pipe,
                            StandardKeywordConstants.DIAMETERType, tubingSection.InnerDiameter);
                        resultString = AddSubCodeAndValue(operation, tubingSection, resultString, StandardKeywordConstants.Pipe,
                            StandardKeywordConstants.ROUGHNESS, tubingSection.Roughness);
                        resultString = AddSubCodeAndValue(resultString, StandardKeywordConstants.PipeType,
                            StandardKeywordConstants.AnnularFlow);
                        resultString = AddLabel(resultString, isCompletion, completionName, tubingSection.Name);
                        resultString = AddConductivityKeyword(resultString, conductivityWriter, tubingSection);
                        break;
                    }

                    // With no annular section, annular flow is written exactly as pipe flow
                    // without tubing.
                    goto case TubularFlowType.enTubularFlowNoTubing;
                // Every value for pipe flow without tubing, including the label and conductivity,
                // comes from the single tubing section; thickness is written before diameter here.
                case TubularFlowType.enTubularFlowNoTubing:
                    resultString = AddSubCodeAndValue(operation, tubingSection, resultString, StandardKeywordConstants.Pipe,
                        StandardKeywordConstants.THICKNESS, tubingSection.WallThickness);
                    resultString = AddSubCodeAndValue(operation, tubingSection, resultString, StandardKeywordConstants.Pipe, StandardKeywordConstants.DIAM,
                        tubingSection.InnerDiameter);
                    resultString = AddSubCodeAndValue(operation, tubingSection, resultString, StandardKeywordConstants.Pipe, StandardKeywordConstants.ROUGHNESS,
                        tubingSection.Roughness);
                    resultString = AddSubCodeAndValue(resultString, StandardKeywordConstants.PipeType, StandardKeywordConstants.BasicPipeFlow);
                    resultString = AddLabel(resultString, isCompletion, completionName, tubingSection.Name);
                    resultString = AddConductivityKeyword(resultString, conductivityWriter, tubingSection);
                    break;
                default:
                    // Any other flow type produces no keyword text at all.
                    return string.Empty;
            }

            return resultString;
        }

        /// <summary>
        /// True only when Points is non-empty, the calculator's tubing type is SecondTubing, and
        /// each point is at most BottomShorterTubing within the DataHelper tolerance. For example,
        /// with BottomShorterTubing 1500, the points 1200 and 1499.99 give true, while adding 1600
        /// gives false.
        /// </summary>
        private bool SecondTubularTubingSectionInSinglePipeCase
        {
            get
            {
                if (Points == null || !Points.Any())
                {
                    return false;
                }

                if (FlowTypeCalculator.TubingSectionsType != TubingSectionsType.SecondTubing)
                {
                    return false;
                }

                return Points.All(
                    l => DataHelper.AlmostLessThanOrEqualTo(l, WellTubingInfo.BottomShorterTubing)
                );
            }
        }
        #endregion
    }
}
