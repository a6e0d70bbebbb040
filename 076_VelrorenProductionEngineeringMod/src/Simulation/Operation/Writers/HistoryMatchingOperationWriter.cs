/*
 * Writes two kinds of text blocks for the engine input: a compressor curve block built from
 * reciprocating compressor catalogue data, and a gas lift injection profile built from a gas lift
 * injection and its parent wellhead. GenerateProfileLines works as a dispatcher. It returns a bare
 * newline when the injection is inactive or cannot be profiled. It hands valve-based or advanced
 * wellheads to other generators. Otherwise it builds one entity string in this order: main code,
 * rate or GLR value, label, uid, surface gas lines, gravity or fluid, and valve diameter. Each
 * per-subcode surface line goes through CommonLine, which writes either a sensitivity case
 * reference or a formatted value. Whether a subcode is sensitized comes from a dictionary that
 * GasSourceEngineHelper builds from the current Operation's sensitivity list.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.StandardDomain.Extension;
using Velroren.Production.Engineering.Model.StandardDomain.Helpers.Internals;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Engine;

namespace Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Writers
{
    // The gas lift injection and compressor curve lines of the operation input writer (r4lycfs_boabnjrwnc).
    internal partial class r4lycfs_boabnjrwnc
    {
        /// <summary>
        /// Emits a header and the curve name, then one descriptor line and its data arrays for each
        /// performance curve, and closes with " exit" and "!".
        /// </summary>
        private static string GenerateCompressorCurveLines(ReciprocatingCompressorCatalogData catComp)
        {
            // A null catalogue yields only a newline, so callers can concatenate the result
            // without checking it.
            if (DataHelper.IsNullObject(catComp))
            {
                return NewLineString;
            }

            StringBuilder sb = new StringBuilder();
            string curveComp = "  compressor curve";
            sb.AppendLine(curveComp);

            curveComp = string.Format(CultureInfo.InvariantCulture, @"    name {0}", catComp.GetCrvName());
            sb.AppendLine(curveComp);

            foreach (ReciprocatingCompressorCurveData perfomanceCurve in catComp.PerformanceCurves)
            {
                // Only the pressure comes from the curve itself; speed, minimum suction pressure,
                // interstage temperature and stage count come from the catalogue, so they repeat
                // unchanged on every curve's descriptor line.
                curveComp = string.Format(@"    performance curve ""{0}"" ""{1}"" ""{2}"" ""{3}"" {4}",
                    EngineHelper.Format(EngineSubcode.CrvPressure, EngineUnits.Pressure, true, perfomanceCurve.Pressure),
                    EngineHelper.Format(EngineSubcode.CrvSpeed, EngineUnits.Compressor, true, catComp.OperatingSpeed),
                    EngineHelper.Format(EngineSubcode.CrvMinSuctionPressure, EngineUnits.Pressure, true, catComp.AbsMinSuctionPressure),
                    EngineHelper.Format(EngineSubcode.CrvMinInterstageTemperature, EngineUnits.Temperature, true, catComp.InterstageTemperature),
                    EngineHelper.Format(EngineSubcode.CrvNumberOfStages, catComp.NumberStages));
                sb.AppendLine(curveComp);

                // Flowrate and pressure are always added together, so these two lists stay aligned
                // index by index.
                var suctionFlowRates = new List<double>();
                var suctionPressures = new List<double>();
                var compEfficiencies = new List<double>();
                var compPowers = new List<double>();

                foreach (var pc in perfomanceCurve.PerformanceCurve)
                {
                    // Every value is converted to engine units before the NaN checks, so a point
                    // whose conversion yields NaN is treated like a point with missing data.
                    double suctionFlowrateEng = ModelUnitConverterFactory.UnitConverter.GasFlowrateToEngine(pc.Flowrate);
                    double suctionPressureEng = ModelUnitConverterFactory.UnitConverter.PressureToEngine(pc.SuctionPressure);
                    double powerEng = ModelUnitConverterFactory.UnitConverter.PowerToEngine(pc.Power);
                    double efficiencyEng = ModelUnitConverterFactory.UnitConverter.EfficiencyToEngine(pc.Efficiency);


                    // A point lacking flowrate or suction pressure is dropped entirely.
                    if (double.IsNaN(suctionFlowrateEng) || double.IsNaN(suctionPressureEng)) { continue; }

                    // A point must carry at least one of efficiency or power; for example,
                    // efficiency 80 with power NaN is kept.
                    if (double.IsNaN(efficiencyEng) && double.IsNaN(powerEng)) { continue; }

                    suctionFlowRates.Add(suctionFlowrateEng);
                    suctionPressures.Add(suctionPressureEng);

                    // ShowPower chooses the collected column: false collects efficiency and true
                    // collects power. A point kept only for its power while ShowPower is false
                    // still adds its flowrate and pressure but no efficiency, so the efficiency
                    // list can be shorter than the flowrate list.
                    if (!double.IsNaN(efficiencyEng) && !catComp.ShowPower)
                    {
                        compEfficiencies.Add(efficiencyEng);
                    }

                    if (!double.IsNaN(powerEng) && catComp.ShowPower)
                    {
                        compPowers.Add(powerEng);
                    }

                }

                curveComp = string.Format(@"      suction flowrate {0} {1}", Helper.GetEngineDisplaySymbol(EngineUnits.GasFlowrate), GenerateArrayValuesLine(suctionFlowRates));
                sb.AppendLine(curveComp);

                curveComp = string.Format(@"      suction pressure {0} {1}", Helper.GetEngineDisplaySymbol(EngineUnits.Pressure), GenerateArrayValuesLine(suctionPressures));
                sb.AppendLine(curveComp);

                // The two branches test opposite values of ShowPower, so at most one of them sets
                // curveComp.
                if (compEfficiencies.Count > 0 && !catComp.ShowPower)
                {
                    curveComp = string.Format(@"      compress efficiency {0} {1}", Helper.GetEngineDisplaySymbol(EngineUnits.Percentage), GenerateArrayValuesLine(compEfficiencies));
                }

                if (compPowers.Count > 0 && catComp.ShowPower)
                {
                    curveComp = string.Format(@"      compress power {0} {1}", Helper.GetEngineDisplaySymbol(EngineUnits.Power), GenerateArrayValuesLine(compPowers));
                }
                sb.AppendLine(curveComp);
            }

            curveComp = @" exit";
            sb.AppendLine(curveComp);

            curveComp = "!";
            sb.AppendLine(curveComp);

            return sb.ToString();
        }

        /// <summary>
        /// Returns the engine text for one gas lift injection, preceded by generated local fluid
        /// lines when an associated fluid produces them.
        /// </summary>
        private string GenerateProfileLines(GasLiftInjection gasLiftInjection, Model model)
        {
            //Don't write the GasInjection model if it is not ACTIVE or the it explicitly states IgnoreInactive logic
            if (!IsActive(gasLiftInjection))
            {
                return NewLineString;
            }

            // Rejects valve-based wellheads without a valve type and dip operations in unloading
            // or optimum-depth spacing.
            if (!CouldGenerateProfile(gasLiftInjection))
            {
                return NewLineString;
            }

            // The valve check runs before the advanced-type check, so a wellhead that is both gets
            // the valve profile.
            if (gasLiftInjection.ParentWellHead.UseGasliftValve)
            {
                return GenerateGasliftValveProfile(gasLiftInjection);
            }

            if (gasLiftInjection.ParentWellHead.IsAdvancedType())
            {
                return GenerateNonStandardPipeProfileLine(gasLiftInjection, model);
            }

            // The same main code starts the entity and is used for every subcode keyword lookup
            // below.
            string MainCode = GasSourceEngineHelper.GetEngineMaincode(false);
            // Holds local fluid definition lines; it stays empty unless the associated-fluid
            // branch produces them.
            string launchClient = string.Empty;
            
            string sbRecentEntity = AddMainCode(MainCode);

            // Only these three types add a value here; any other GasLiftType adds nothing at this
            // step.
            switch (gasLiftInjection.GasLiftType)
            {
                //Gas lift profile injection rate
                case GasLiftType.InjectionGasRate:
                    {
                        // The injection's own rate is the default. An optimizer boundary pair for
                        // the parent wellhead with a non-NaN injection rate replaces it.
                        double gasFlowrate = gasLiftInjection.GasRate;

                        BoundaryPair iGasInjBP = GetOptimizerBoundaryPair(gasLiftInjection.ParentWellHead, Operation);
                        if (iGasInjBP != null && iGasInjBP.InjectionRate.IsNotNaN())
                        {
                            gasFlowrate = iGasInjBP.InjectionRate;
                        }

                        sbRecentEntity = AddSubCodeAndValue(gasLiftInjection, sbRecentEntity, MainCode, EngineSubcode.InjectionRate, EngineUnits.GasFlowrate, gasFlowrate);
                    }

                    break;
                //Gas lift profile GLR
                case GasLiftType.GLR:
                    sbRecentEntity =
                        AddSubCodeAndValue(gasLiftInjection, sbRecentEntity, MainCode, EngineSubcode.GLR, EngineUnits.Ratio, gasLiftInjection.GLR);

                    break;
                //Gas lift profile GLR Increase
                case GasLiftType.GLRIncrease:
                    sbRecentEntity =
                        AddSubCodeAndValue(gasLiftInjection, sbRecentEntity, MainCode, EngineSubcode.GLRIncrease, EngineUnits.Ratio, gasLiftInjection.GLRIncrease);

                    break;
            }

            //Set label for unique namespace
            sbRecentEntity = AddLabel(sbRecentEntity, gasLiftInjection.Name);
            //Uid
            sbRecentEntity = AddUidLine(sbRecentEntity, EngineGeneratorHelper.BoundaryType, gasLiftInjection);

            //New area main code sub code
            GenerateStandardPipeProfileLines(gasLiftInjection.ParentWellHead, MainCode, ref sbRecentEntity);

            //Sepcific Gravity and Fluid source name
            if (gasLiftInjection.ParentWellHead.GetGasLiftInputOptionForModel(model) == GasLiftInputOption.SpecifyGasSpecificGravity)
            {
                // A NaN gravity writes no gravity subcode at all.
                if (!double.IsNaN(gasLiftInjection.ParentWellHead.GasSpecificGravity))
                {
                    sbRecentEntity = string.Format(@"{0}{1}", sbRecentEntity, EngineHelper.Format(EngineSubcode.SourceGasSpecificGravity, EngineUnits.Ratio, gasLiftInjection.ParentWellHead.GasSpecificGravity, GetSubCodeKeyword(gasLiftInjection.Id, MainCode, EngineSubcode.SourceGasSpecificGravity)));
                }
            }
            //AssociateExistingFluid
            else
            {
                Fluid associatedFluid = gasLiftInjection.ParentWellHead.GetAssociatedFluid(model);
                if (associatedFluid != null)
                {
                    // Qualifies the fluid with the injection name; for example, injection "GL1"
                    // with fluid "Lift" gives "GL1:Lift".
                    string fluidName = string.Format("{0}:{1}", gasLiftInjection.Name, associatedFluid.Name);
                    EngineFluidChemical engineFluid = new EngineFluidChemical(Operation, MainCodeItems, IgnoreInactive);
                    launchClient = engineFluid.GenerateLocalFluidLines(associatedFluid, gasLiftInjection.ParentWellHead, model, fluidName);

                    // If local fluid generation returned blank text, the entity refers to the
                    // fluid by its plain name; otherwise it uses the qualified name that the
                    // prepended lines define.
                    sbRecentEntity = string.Format(@"{0}{1}", sbRecentEntity, string.IsNullOrWhiteSpace(launchClient) ? associatedFluid.Name : fluidName);                        
                }
            }

            // Here only a PressureTempProfileOperation supplies sensitivities; any other operation
            // gives an empty list.
            var sensitivityList = this.Operation is PressureTempProfileOperation ? (Operation as PressureTempProfileOperation).SensitivityList : Enumerable.Empty<ISensitivityVariableExtension>();
            Dictionary<string, bool> isCaseExists = GasSourceEngineHelper.IsBoundaryVariableSensetized(sensitivityList);
            //valve diameter override
            if (isCaseExists[EngineSubcode.GasLiftValveFlowPath])
            {
                // A sensitized flow path writes a case reference in place of the valve diameter.
                sbRecentEntity = string.Format(@"{0}{1}", sbRecentEntity, @"      injection throughput case");
            }
            else if (!double.IsNaN(gasLiftInjection.ValveDiameter))
            {
                sbRecentEntity = string.Format(@"{0}{1}", sbRecentEntity, EngineHelper.Format(EngineSubcode.ValveDiameter, EngineUnits.Diameter, gasLiftInjection.ValveDiameter, GetSubCodeKeyword(gasLiftInjection.Id, MainCode, EngineSubcode.ValveDiameter)));
            }

            // The local fluid lines come first so the fluid is defined before the entity
            // references it.
            return (string.IsNullOrWhiteSpace(launchClient) ? string.Empty : launchClient + NewLineString) + sbRecentEntity + NewLineString;
        }

        /// <summary>
        /// Appends the wellhead's surface gas boundary lines to the entity passed by ref.
        /// </summary>
        private void GenerateStandardPipeProfileLines(WellHead gasInjWH, string MainCode, ref string sbRecentEntity)
        {
            // GL diagnostics operations get none of these lines.
            if (Operation is GLDiagnosticsOperation)
            {
                return;
            }

            // Unlike GenerateProfileLines, sensitivities here come only from a
            // SingleBranchOperation.
            var sensitivityList = this.Operation is SingleBranchOperation ? (Operation as SingleBranchOperation).SensitivityList : Enumerable.Empty<ISensitivityVariableExtension>();
            Dictionary<string, bool> isCaseExists = GasSourceEngineHelper.IsBoundaryVariableSensetized(sensitivityList);

            // AlhanatiCheck is passed as the group-view flag, so temperature and pressure are
            // written when the wellhead uses a valve, the flag is set, or a sibling constraint
            // exists.
            var temp = SourceSurfaceTemperatureLine(gasInjWH, MainCode, isCaseExists, gasInjWH.AlhanatiCheck);
            sbRecentEntity = sbRecentEntity + temp;

            var pressure = SourceSurfaceGasPressureLine(gasInjWH, MainCode, isCaseExists, gasInjWH.AlhanatiCheck);
            sbRecentEntity = sbRecentEntity + pressure;

            // Without a gas lift valve, only temperature and pressure are written.
            if (!gasInjWH.UseGasliftValve)
            {
                return;
            }

            // Every later line passes true, so CommonLine writes it whenever the value is not NaN
            // or the subcode is sensitized.
            var txprt = TargetInjectionRateLine(gasInjWH, MainCode, isCaseExists, true);
            sbRecentEntity = sbRecentEntity + txprt;

            // Gravity is written only for black-oil models.
            if (Operation.Model != null && Operation.Model.FluidType == ModelFluidType.BlackOil)
            {
                var gravity = SourceGravityLine(gasInjWH, MainCode, isCaseExists, true);
                sbRecentEntity = sbRecentEntity + gravity;
            }

            var operation = Operation as WellCurvesOperation;
            // Only a well curves operation nested under a parent operation adds the performance
            // curve keyword.
            if (operation != null && operation.ParentOperation != null)
            {
                sbRecentEntity = sbRecentEntity + @"      performance curve";
            }

            sbRecentEntity = sbRecentEntity + @" exit";

            if (gasInjWH.CanWriteTemperatureCorrection())
            {
                sbRecentEntity = sbRecentEntity + @" set";
            }

            var downStreamFluidTemperature = DownStreamFluidTemperatureLine(gasInjWH, MainCode, isCaseExists, true);
            sbRecentEntity = sbRecentEntity + downStreamFluidTemperature;

            // A NaN tuning factor is written as 1. This point is reached only with UseGasliftValve
            // set, so the false flag does not suppress the line.
            double tunningFactor = DataHelper.IsNaN(gasInjWH.TuningFactor) ? 1 : gasInjWH.TuningFactor;
            var tuning = CommonLine(gasInjWH, MainCode, isCaseExists, false, @"tuning factor", tunningFactor, EngineUnits.Ratio);
            sbRecentEntity = sbRecentEntity + tuning;
        }

        private string SourceSurfaceTemperatureLine(WellHead gasInjWH, string MainCode, Dictionary<string, bool> isCaseExists, bool writeAsAlkhanati)
        {
            return CommonLine(gasInjWH, MainCode, isCaseExists, writeAsAlkhanati, EngineSubcode.Temperature, gasInjWH.SurfaceGasTemperature, EngineUnits.Temperature);
        }

        private string SourceSurfaceGasPressureLine(WellHead gasInjWH, string MainCode, Dictionary<string, bool> isCaseExists, bool writeAsAlkhanati)
        {
            return CommonLine(gasInjWH, MainCode, isCaseExists, writeAsAlkhanati, EngineSubcode.Press, gasInjWH.SurfaceGasPressure, EngineUnits.Pressure);
        }

        private string TargetInjectionRateLine(WellHead gasInjWH, string MainCode, Dictionary<string, bool> isCaseExists, bool groupGlViewWrite)
        {
            // The optimizer rate overrides the target only for valve-based wellheads.
            double txprt = gasInjWH.TargetInjectionRate;

            BoundaryPair gwSourceIC = GetOptimizerBoundaryPair(gasInjWH, Operation);

            if (gwSourceIC != null && gwSourceIC.InjectionRate.IsNotNaN() && gasInjWH.UseGasliftValve)
            {
                txprt = gwSourceIC.InjectionRate;
            }

            return CommonLine(gasInjWH, MainCode, isCaseExists, groupGlViewWrite, EngineSubcode.TargetInjectionRate, txprt, EngineUnits.GasFlowrate);
        }

        private string SourceGravityLine(WellHead gasInjWH, string MainCode, Dictionary<string, bool> isCaseExists, bool groupGlViewWrite)
        {
            // Defaults to the wellhead's gravity. An associated black-oil fluid replaces it with
            // its own gas gravity, and any other fluid type keeps the wellhead value.
            var gravity = gasInjWH.GasSpecificGravity;
            
            if (gasInjWH.GasLiftInputOption == GasLiftInputOption.AssociateExistingFluid)
            {
                Fluid assocFluid = gasInjWH.GetAssociatedFluid(gasInjWH.Network.Model);
                if (assocFluid is BlackOilFluid)
                    gravity = (assocFluid as BlackOilFluid).GasSpecificGravity;
            }

            return CommonLine(gasInjWH, MainCode, isCaseExists, groupGlViewWrite, EngineSubcode.ProCodeGasSource, gravity, EngineUnits.Ratio);
        }

        private string DownStreamFluidTemperatureLine(WellHead gasInjWH, string MainCode, Dictionary<string, bool> isCaseExists, bool groupGlViewWrite)
        {
            // Writes the wellhead's MinValveInjectionDP, converted as a pressure, under the
            // DownstreamFluidTemperature subcode.
            return CommonLine(gasInjWH, MainCode, isCaseExists, groupGlViewWrite, EngineSubcode.DownstreamFluidTemperature, gasInjWH.MinValveInjectionDP, EngineUnits.Pressure);
        }

        /// <summary>
        /// Returns an empty string or one fragment. A sensitized subcode writes a case reference.
        /// Otherwise a NaN value writes nothing, and a value is written only when the wellhead uses
        /// a valve, the group-view flag is set, or a sibling well constraint exists.
        /// </summary>
        private string CommonLine(WellHead iNamedItem, string currentMainCode, Dictionary<string, bool> isSensitivityCaseExists, bool MainCodeStateInGLGroupView, string subCode, double value, string fromUnit)
        {
            string sbRecentEntity = string.Empty;

            // The engine subcode spelling depends on whether the wellhead uses a gas lift valve.
            string pairSubCodeValue = GasSourceEngineHelper.GetEngineSubcode(subCode, iNamedItem.UseGasliftValve);

            if (isSensitivityCaseExists[subCode])
            {
                // Used as the case label when the operation is not a SingleBranchOperation.
                var keyLabel = @"CNNAME:undefined";
                if (this.Operation is SingleBranchOperation)
                {
                    keyLabel = (this.Operation as SingleBranchOperation).MultiCaseKeyword(subCode);
                }

                // Because the fragment starts empty, this yields a leading space followed by
                // "<subcode> case <label>".
                sbRecentEntity = string.Format(@"{0} {1} {2} {3}", sbRecentEntity, pairSubCodeValue, @"case", keyLabel);
            }
            else
            {
                if (value.IsNaN())
                    return sbRecentEntity;

                var gasliftChanges = iNamedItem.UseGasliftValve || MainCodeStateInGLGroupView;

                if (!gasliftChanges)
                {
                    gasliftChanges = HasSiblingWellConstraint(iNamedItem);
                }

                if (gasliftChanges)
                {
                    var variableScript = GasSourceEngineHelper.GetSubCodeAndValueFromOperation(this.Operation as SingleBranchOperation, subCode);
                    if (!string.IsNullOrEmpty(variableScript))
                    {
                        // A non-empty script from the operation replaces the formatted value
                        // entirely.
                        sbRecentEntity = variableScript;
                    }
                    else
                    {
                        // The keyword label is the subcode followed by a colon.
                        var keyLabel = pairSubCodeValue + ":";
                        sbRecentEntity = string.Format(@"{0}{1}", sbRecentEntity, EngineHelper.Format(keyLabel, fromUnit, value, GetSubCodeKeyword(iNamedItem.Id, currentMainCode, pairSubCodeValue)));
                    }
                }
            }

            return sbRecentEntity;
        }

        /// <summary>
        /// True only for a well curves operation with a parent whose first local constraint on this
        /// wellhead names a sibling well id above zero.
        /// </summary>
        private bool HasSiblingWellConstraint(WellHead wellHead)
        {
            var operation = this.Operation as WellCurvesOperation;
            if (operation == null || operation.ParentOperation == null)
            {
                return false;
            }

            LocalConstraintItem constraint = operation.ParentOperation.LocalConstraints.FirstOrDefault(c => c.BoundaryNode.Id == wellHead.Id);
            return constraint != null && constraint.SiblingWellId > 0;
        }

        private bool CouldGenerateProfile(GasLiftInjection gasLiftInjection)
        {
            // When the VPC flag is active, the valve type is not required.
            if (gasLiftInjection.ParentWellHead.UseGasliftValve && !VpcFlag.IsVpcActive())
            {
                // A null or empty valve type blocks the profile.
                if (gasLiftInjection.ValveType == null || gasLiftInjection.ValveType == "")
                {
                    return false;
                }
            }

            IDipOperation dipOperation = this.Operation as IDipOperation;
            // Operations that are not dip operations always pass this check.
            return dipOperation == null || (dipOperation.DesignSpacingType != DesignSpacingType.Unloading && dipOperation.DesignSpacingType != DesignSpacingType.OptimumDepth);
        }
    }
}
