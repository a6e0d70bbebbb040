/*
 * Turns a VFP table operation into engine input text. GenerateOperationInput first calls
 * GenerateOperationLines, which takes the model's first network and has BuildOperationString write
 * the option, variate, Writeini and Declare lines while filling a sub-keyword cache. That cache,
 * made read-only, and the lines then go to VFPTableWriter, whose keyword map, referenced files and
 * wrapped single-branch lines form the returned OperationInput. The static helpers choose which
 * ratio condition applies for the selected ratio type and map ratio types to unit and keyword
 * strings.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation
{
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
    using Velroren.Production.Engineering.Model.StandardDomain;
    using Velroren.Production.Engineering.Model.StandardDomain.Helpers.Internals;
    using static Velroren.Production.Engineering.Model.StandardDomain.Network;
    using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Engine;
    using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Writers;
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Linq;
    using System.Text;
    using Constants = Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.VFPTablesConstants;

    /// <summary>
    /// Implements the validate and input-generation steps for VFPTablesOperation; it holds no
    /// fields, so all per-run data travels through parameters and the local cache.
    /// </summary>
    internal class VFPTablesOperationHandler : OperationHandler<VFPTablesOperation>
    {
        /// <summary>
        /// Every operation is accepted with status code 0 and an empty message; the sensitivities
        /// are not inspected.
        /// </summary>
        protected override OperationStatus Validate(VFPTablesOperation operation,
                    IEnumerable<ISensitivityVariableExtension> sensitivities)
        {
            return new OperationStatus(true, 0, string.Empty, null, operation);
        }

        protected override OperationInput GenerateOperationInput(VFPTablesOperation operation,
                                                    string currentWorkingDirectory,
                                                    IEnumerable<ISensitivityVariableExtension> sensitivities,
                                                    IEnumerable<IBoundaryPairExtension> boundaries)
        {
            IDictionary<string, string> subKeywordCache;
            // Building the lines also fills subKeywordCache, so this call must come before the
            // writer is constructed with that cache.
            string branchLines = GenerateOperationLines(operation, out subKeywordCache);

            // The writer only receives a read-only view, so no sub-keyword can be added once
            // generation moves past this point.
            VFPTableWriter writer = new VFPTableWriter(operation, subKeywordCache.AsReadOnly(), OutputVariables, false);
            writer.CurrentWorkingDirectory = currentWorkingDirectory;
            string lines = writer.GenerateSingleBranchInputLines(branchLines, true);
            // The keyword map and referenced-file list are read from the writer after
            // GenerateSingleBranchInputLines has run.
            OperationInput result = new OperationInput(writer.KeywordInfoMap, writer.RefrencedFiles, lines);
            return result;
        }


        /// <summary>
        /// A fresh cache is always assigned, so the caller never gets a null dictionary; with no
        /// network the result is an empty string and an empty cache.
        /// </summary>
        private string GenerateOperationLines(VFPTablesOperation operation, out IDictionary<string, string> subKeywordCache)
        {
            subKeywordCache = new Dictionary<string, string>();
            // Assuming that no more networks are present in the model after the copies were created
            Network network = operation.Model.Networks.FirstOrDefault();

            if (network != null)
            {
                return BuildOperationString(operation, network, subKeywordCache);
            }
            return string.Empty;
        }

        /// <summary>
        /// Appends blocks in a fixed order: pressures, rates, ratio variates (production only), WSN
        /// variate, Writeini, the Declare line and a closing blank line. If keywordCache is null,
        /// the new dictionary exists only inside this method, so its entries never reach the
        /// caller.
        /// </summary>
        private string BuildOperationString(VFPTablesOperation x, Network n, IDictionary<string, string> keywordCache)
        {
            if (keywordCache == null)
                keywordCache = new Dictionary<string, string>();

            StringBuilder operationString = new StringBuilder();

            bool generateInjectionTable = false;
            generateInjectionTable = x.GenerateInjectionTable;

            // write pressures
            string pressureStr = EngineHelper.FormatSensitivityValuesEng(x.PressureCondition);
            string subKeywordLines;
            // The pressure block, including the BVFPVALUES line, is written only when the
            // formatted pressures are not blank; if they formatted as 250, the first line would
            // read "... START 0[bara] END 250[bara] PERCENT=1".
            if (!string.IsNullOrWhiteSpace(pressureStr))
            {
                subKeywordLines = string.Format(CultureInfo.InvariantCulture,
                                                "OPTIONS BPRESSURES = INTERVAL START 0[bara] END {0}[bara] PERCENT=1",
                                                pressureStr);

                operationString.AppendLine(subKeywordLines);
                // Injection tables name the bottom-hole pressure through the engine display
                // symbol, while production tables use the literal BHP keyword.
                if (generateInjectionTable)
                {
                    subKeywordLines = string.Format(CultureInfo.InvariantCulture,
                                                "OPTIONS BVFPVALUES = {0}",
                                                Helper.GetEngineDisplaySymbol(Constants.EngineSymbols.BottomHolePressure));
                }
                else
                {
                    subKeywordLines = "OPTIONS BVFPVALUES = BHP ";
                }
                operationString.AppendLine(subKeywordLines);
            }

            // write rates
            SensitivityVariable rateSensitivity = x.RateType == FlowRateType.LiquidFlowRate ? x.LiquidRateCondition : x.GasRateCondition;
            string rateStr = EngineHelper.FormatSensitivityValuesEng(rateSensitivity);
            if (!string.IsNullOrWhiteSpace(rateStr))
            {
                subKeywordLines = string.Format(CultureInfo.InvariantCulture,
                                                "OPTIONS QFIXED = {0}",
                                                rateStr);
                operationString.AppendLine(subKeywordLines);
                // The unit line follows the QFIXED line; the gas mass-rate unit is chosen only for
                // GasFlowRate, and every other rate type gets the liquid mass-rate unit.
                subKeywordLines = string.Format(CultureInfo.InvariantCulture,
                                                "[~{0}]",
                                                (x.RateType == FlowRateType.GasFlowRate ? Constants.EngineRateUnits.GasMassRate : Constants.EngineRateUnits.LiquidMassRate));
                operationString.AppendLine(subKeywordLines);
            }

            // Holds the model item whose Id keys the ratio sub-keyword entries; if it stays null,
            // both ratio writers skip their lines and cache entries.
            ModelItem outBoundary = null;
            if (x.Producer != null)
            {
                // For a production well head the deepest active inflow link is the boundary, and
                // for an injection well head it is the well stream outlet.
                if (x.Producer is WellHead)
                {
                    WellHead wh = x.Producer as WellHead;
                    if (!wh.IsInjection)
                    {
                        FluidLink fl = wh.FindDeepestActiveInflow();
                        fl.GetAssociatedFluid(x.Model);
                        outBoundary = fl;
                    }
                    else
                    {
                        var item = wh.WellStreamOutlet;
                        item.GetAssociatedFluid(x.Model);
                        outBoundary = wh.WellStreamOutlet;
                    }
                }
                else if (x.Producer is Source || ((x.Producer as Junction) != null && (x.Producer as Junction).TreatAsSource))
                {
                    Source src = (x.Producer as Junction) != null ? (x.Producer as Junction).SimpleSource : x.Producer as Source;
                    if (src != null)
                    {
                        outBoundary = src;
                        src.GetAssociatedFluid(x.Model);
                    }
                }
            }

            // Gas and water ratio variates only make sense for production tables, so injection
            // tables never write them.
            if (!x.GenerateInjectionTable)
            {
                // write GLR / LGR / GOR
                WriteGLRCondition(x, keywordCache, outBoundary, operationString);

                // write GWR/ WGR/ water cut 
                WriteWGRCondition(x, keywordCache, outBoundary, operationString);
            }
            // write wsn variables
            bool isWsnWritten = false;
            // Only the first entry of SensitivityList is considered for the WSN variate.
            if (x.SensitivityList[0] != null)
            {
                SensitivityVariable wsn = x.SensitivityList[0];
                string bkw, skw;
                // GetEngineKeywords is tested last, so because of short-circuit evaluation it runs
                // only when the variable has a base object, a property name and the varSensitivity
                // type; it returns the base and sub keywords through bkw and skw.
                if (wsn.BaseObject != null && !string.IsNullOrWhiteSpace(wsn.PropertyName) && wsn.VariableType == SensitivityVariableType.varSensitivity &&
                   Helper.GetEngineKeywords(wsn, n, out bkw, out skw))
                {
                    string wsnStr = EngineHelper.FormatSensitivityValuesEng(wsn);
                    if (!string.IsNullOrWhiteSpace(wsnStr))
                    {
                        subKeywordLines = string.Format(CultureInfo.InvariantCulture,
                                                        "VARIATE WSN {0}",
                                                        wsnStr);
                        // The flag is set only when the VARIATE WSN line is actually appended, and
                        // it later decides whether the Declare line gets its VARIATE option.
                        isWsnWritten = true;
                        operationString.AppendLine(subKeywordLines);

                        // Records the base object's Id, unit name and the two engine keywords
                        // under the "wsn" tag so the writer can resolve them later.
                        keywordCache.AddSubCodeKeyword(wsn.BaseObject.Id, wsn.UnitMeasurementName, bkw, skw, "wsn");
                    }
                }
            }
            int sensitivitySize = Helper.GetSensitivitySize(x);

            // For an injection table with a sensitivity size of 3, this yields "Writeini
            // case=INJ_YV3 nl=y".
            subKeywordLines = string.Format("Writeini case={0}_YV{1} nl=y  ", (x.GenerateInjectionTable ? "INJ" : "PROD"), sensitivitySize);
            operationString.AppendLine(subKeywordLines);

            // The Declare line is built step by step and appended only after its temperature,
            // datum and variate options have been added.
            subKeywordLines = string.Format("Declare VFPTable flo=VFP-PP  {0} {1}", GetTableTypeString(x.TableType), x.TableNumber);

            // TEMP=y requires a production table with IncludeTemperature set; injection tables
            // always get TEMP=n.
            if (!x.GenerateInjectionTable && x.IncludeTemperature)
            {
                subKeywordLines = string.Format("{0} TEMP=y", subKeywordLines);
            }
            else
            {
                subKeywordLines = string.Format("{0} TEMP=n", subKeywordLines);
            }

            // A NaN well head depth means no elevation datum is added to the Declare line.
            if (!double.IsNaN(x.WellHeadDepth))
            {
                string datum = EngineHelper.Format(Constants.EngineKeywords.WhElevation, Constants.ModelFields.Elevation, x.WellHeadDepth);
                subKeywordLines = string.Format("{0} {1}", subKeywordLines, datum);
            }

            if (isWsnWritten)
            {
                // The variate option is the table-option constant followed by "VAR" and appears
                // only when the WSN line was written above.
                subKeywordLines = string.Format("{0} VARIATE=" + Constants.TableOptions.V037 + "VAR", subKeywordLines);
            }

            operationString.AppendLine(subKeywordLines);

            // The blank line closes the operation block.
            operationString.AppendLine();

            return operationString.ToString();
        }

        /// <summary>
        /// All four ratio conditions must be non-null before any is used, and GetGLRString then
        /// picks one of them by GLRatioType. Black-oil models record the GasRate field, while
        /// compositional, MFL and PVT models record MassGasRate; any other fluid type writes
        /// nothing. For LGR, the cache entry carries STMSCM as its unit and "lgr" as its type
        /// string.
        /// </summary>
        private static void WriteGLRCondition(VFPTablesOperation x, IDictionary<string, string> subKeywordCache, ModelItem outBoundary, StringBuilder builder)
        {
            if (!DataHelper.IsNullObject(x.GLRCondition) &&
                !DataHelper.IsNullObject(x.GORCondition) &&
                !DataHelper.IsNullObject(x.OGRCondition) &&
                !DataHelper.IsNullObject(x.LGRCondition))
            {
                string glrStr;
                GetGLRString(x, out glrStr);

                // write GLR
                if (!string.IsNullOrWhiteSpace(glrStr) && outBoundary != null)
                {
                    string subKeywordLines;
                    if (x.Model.FluidType == FluidMode.fluidBlackOil)
                    {
                        subKeywordLines = string.Format(CultureInfo.InvariantCulture,
                                                        "{0}[scm/stm]",
                                                        glrStr);
                        subKeywordCache.AddSubCodeKeyword(outBoundary.Id, GetGlrString(x.GLRatioType), Constants.ModelFields.GasRate, GetGlrTypeString(x.GLRatioType), Constants.GORoption.SCMSTM);

                        builder.AppendLine(subKeywordLines);
                    }

                    // Must always use mass flow rate and mass GOR in other fluid models
                    else if (x.Model.FluidType == FluidMode.fluidCompositional ||
                             x.Model.FluidType == FluidMode.fluidMFL ||
                             x.Model.FluidType == FluidMode.fluidPVT)
                    {
                        subKeywordLines = string.Format(CultureInfo.InvariantCulture,
                                                        "{0}[scm/stm]",
                                                        glrStr);
                        subKeywordCache.AddSubCodeKeyword(outBoundary.Id, GetGlrString(x.GLRatioType), Constants.ModelFields.MassGasRate, GetGlrTypeString(x.GLRatioType), Constants.GORoption.SCMSTM);

                        builder.AppendLine(subKeywordLines);
                    }
                }
            }
        }

        /// <summary>
        /// The VARIATE WCUT line is appended for any fluid type once the three conditions are
        /// non-null and a boundary exists, but a cache entry is added only for black-oil (GasRate)
        /// or compositional, MFL and PVT models (MassGasRate). For GWR the base keyword is SCMSTM
        /// and the in-keyword is "gwr"; for WaterCut they are the water-cut field and SCMSTM.
        /// </summary>
        private static void WriteWGRCondition(VFPTablesOperation x, IDictionary<string, string> subKeywordCache, ModelItem outBoundary, StringBuilder builder)
        {
            if (!DataHelper.IsNullObject(x.GWRCondition) &&
                    !DataHelper.IsNullObject(x.WGRCondition) &&
                    !DataHelper.IsNullObject(x.WaterCutCondition))
            {
                string wcutstr;
                GetWcutString(x, out wcutstr);

                if (!string.IsNullOrWhiteSpace(wcutstr) && outBoundary != null)
                {
                    string subKeywordLines = string.Format(CultureInfo.InvariantCulture,
                                                           "VARIATE WCUT {0}",
                                                           wcutstr);
                    builder.AppendLine(subKeywordLines);

                    if (x.Model.FluidType == FluidMode.fluidBlackOil)
                    {
                        subKeywordCache.AddSubCodeKeyword(outBoundary.Id, GetBasEngineKeyword(x.GWRatioType), Constants.ModelFields.GasRate, GetWGRInKeyword(x.GWRatioType), Constants.ModelFields.GasWaterRatio);
                    }

                    // Must always use mass flow rate and mass GOR in other fluid models
                    else if (x.Model.FluidType == FluidMode.fluidCompositional ||
                             x.Model.FluidType == FluidMode.fluidMFL ||
                             x.Model.FluidType == FluidMode.fluidPVT)
                    {
                        subKeywordCache.AddSubCodeKeyword(outBoundary.Id, GetBasEngineKeyword(x.GWRatioType), Constants.ModelFields.MassGasRate, GetWGRInKeyword(x.GWRatioType), Constants.ModelFields.GasWaterRatio);
                    }
                }
            }
        }

        /// <summary>
        /// Starts from the water-cut condition and switches to GWR or WGR when that ratio type is
        /// selected, returning the chosen variable together with its formatted string.
        /// </summary>
        public static SensitivityVariable GetWcutString(VFPTablesOperation operation, out string wcutstr)
        {
            SensitivityVariable val = operation.WaterCutCondition;
            wcutstr = EngineHelper.FormatSensitivityValuesEng(operation.WaterCutCondition);

            if (operation.GWRatioType == GasWaterRatioType.GWR)
            {
                wcutstr = EngineHelper.FormatSensitivityValuesEng(operation.GWRCondition);
                val = operation.GWRCondition;
            }
            else if (operation.GWRatioType == GasWaterRatioType.WGR)
            {
                wcutstr = EngineHelper.FormatSensitivityValuesEng(operation.WGRCondition);
                val = operation.WGRCondition;
            }

            return val;
        }

        // get the engine string for GLR and also find the GLR sensitivity variable/
        public static SensitivityVariable GetGLRString(VFPTablesOperation operation, out string glrstr)
        {
            // GLR is the default; GOR, LGR and OGR each replace both the formatted string and the
            // returned variable.
            SensitivityVariable val = operation.GLRCondition;
            glrstr = EngineHelper.FormatSensitivityValuesEng(operation.GLRCondition);

            if (operation.GLRatioType == GasOilRatioType.GOR)
            {
                glrstr = EngineHelper.FormatSensitivityValuesEng(operation.GORCondition);
                val = operation.GORCondition;
            }
            else if (operation.GLRatioType == GasOilRatioType.LGR)
            {
                glrstr = EngineHelper.FormatSensitivityValuesEng(operation.LGRCondition);
                val = operation.LGRCondition;
            }
            else if (operation.GLRatioType == GasOilRatioType.OGR)
            {
                glrstr = EngineHelper.FormatSensitivityValuesEng(operation.OGRCondition);
                val = operation.OGRCondition;
            }

            return val;
        }

        /// <summary>
        /// Uses the lower-cased enum name, so GOR becomes "gor".
        /// </summary>
        private static string GetGlrTypeString(GasOilRatioType glrType)
        {
            return glrType.ToString().ToLower();
        }

        /// <summary>
        /// Gas-over-liquid ratios (GLR, GOR) map to SCMSTM and their inverses (LGR, OGR) map to
        /// STMSCM; any other value gives an empty string.
        /// </summary>
        private static string GetGlrString(GasOilRatioType item)
        {
            switch (item)
            {
                case GasOilRatioType.GLR:
                case GasOilRatioType.GOR:
                    return Constants.GOROption.SCMSTM;
                case GasOilRatioType.LGR:
                case GasOilRatioType.OGR:
                    return Constants.GOROption.STMSCM;
            }

            return string.Empty;
        }

        /// <summary>
        /// WaterCut maps to the SCMSTM constant, and every other type maps to its lower-cased name,
        /// so WGR becomes "wgr".
        /// </summary>
        private static string GetWGRInKeyword(GasWaterRatioType item)
        {
            if (item == GasWaterRatioType.WaterCut)
            {
                return Constants.GOROption.SCMSTM;
            }

            return item.ToString().ToLower();
        }

        /// <summary>
        /// WaterCut maps to the water-cut field, GWR to SCMSTM and WGR to STMSCM; any other value
        /// gives an empty string.
        /// </summary>
        private static string GetBasEngineKeyword(GasWaterRatioType item)
        {
            switch (item)
            {
                case GasWaterRatioType.WaterCut:
                    return Constants.ModelFields.WaterCut;
                case GasWaterRatioType.GWR:
                    return Constants.GOROption.SCMSTM;
                case GasWaterRatioType.WGR:
                    return Constants.GOROption.STMSCM;
            }

            return string.Empty;
        }

        /// <summary>
        /// Indexes by the enum's integer value: 0 gives THP, 1 BHP, 2 DP, 3 INJ and 4 PW, so the
        /// enum order must match this array.
        /// </summary>
        private static string GetTableTypeString(ReservoirTableType type)
        {
            string[] reservoirTableType = new string[] { "THP", "BHP", "DP", "INJ", "PW" };

            return reservoirTableType[(int)type];
        }
    }
}
