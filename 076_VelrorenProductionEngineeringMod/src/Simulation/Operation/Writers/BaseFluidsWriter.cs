/*
 * Turns fluid model items into text blocks for a simulation engine input deck.
 * GenerateFullInputLines writes a complete FLUID block for a global fluid and picks the black-oil,
 * compositional, steam or file-based generator from the fluid's runtime type. The two
 * GenerateLocalFluidLines overloads write a shorter block that reuses a global fluid through a USE
 * line and adds only overrides: rate-ratio keywords, emulsion viscosity settings, phase ratios
 * from a boundary condition or fluid source, or an override line supplied by the operation.
 * Keyword values come from the base writer's per-item sub-code lookups. File-based fluid data is
 * read and written under one shared lock.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.System;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Engine;

namespace Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Writers
{
    internal partial class BaseFluidsWriter : BaseOperationWriter, IFluidsWriter
    {
        #region Fluid
        /// <summary>
        /// Maps each rate and emulsion sub-code to the number format used when
        /// GetCommonObjectAppender adds common-object text for the rate main code or
        /// FluidEmulsionViscSelMainCode. The dictionary is static and shared by every writer
        /// instance, and this class only reads it.
        /// </summary>
        private static readonly Dictionary<string, string> CommonObjectFormats = new Dictionary<string, string>
        {
            {CommandConstants.RateGasOilLiquidCode, EngineConstants.StdFormat},
            {CommandConstants.RateGasOilGasCode, EngineConstants.SCFResFormat},
            {CommandConstants.RateGasOilOilCode, EngineConstants.StdFormat},
            {CommandConstants.RateOilWaterMainCode, EngineConstants.SCFResFormat},
            {CommandConstants.RateGasWaterLiquidCode, EngineConstants.Fraction},
            {CommandConstants.RateGasWaterGasCode, EngineConstants.StdFormat},
            {CommandConstants.RateGasWaterWaterCode, EngineConstants.SCFResFormat},
            {CommandConstants.VandUserEmulsionK1, EngineConstants.EngineNumberFormat},
            {CommandConstants.VandUserEmulsionK2, EngineConstants.VandUserK2Format},
            { CommandConstants.RichardsonEmulsionKOIW, EngineConstants.RichardsonKoiwFormat },
        };

        public BaseFluidsWriter(global::Velroren.Production.Engineering.Model.StandardDomain.Operation operation, IReadOnlyDictionary<string, string> mainCodeItems, bool ignoreInactive) : base(operation, mainCodeItems, ignoreInactive)
        {
        }

        /// <summary>
        /// Generates a set of Fluid Lines based on the input fluid object. Used for the simulations that export their fluids to a file or OCS (not connect to Engine directly.)
        /// </summary>
        /// <param name="fluidItem">Fluid.</param>
        /// <returns>A string representiing the lines of Fluid.</returns>
        public override string GenerateFullInputLines(ModelItem fluidItem)
        {
            // Any item that is not a Fluid, including null, makes the method return null rather
            // than an empty string, so callers must check for null.
            var fluid = fluidItem as Fluid;
            if (fluid == null)
            {
                return null;
            }

            // The header is a separator, a comment line with the fluid's name and comment, another
            // separator, and then the begin line that opens the block.
            var builder = new StringBuilder();
            builder.AppendLine(CommandConstants.FluidSeperator);

            var line = string.Format(CultureInfo.InvariantCulture, CommandConstants.FluidComment, fluid.Name, fluid.Comment);
            builder.AppendLine(line);

            builder.AppendLine(CommandConstants.FluidSeperator);

            line = GetBeginFluidLine(fluid.Name);
            builder.AppendLine(line);

            // Black-oil output is added with AppendLine. The other generators are added with
            // Append because their text already ends in its own line breaks. A fluid that matches
            // no case gets only the header and the end line.
            switch (fluid)
            {
                case BlackOilFluid blackOilFluid:
                {
                    // Black-oil generation is handed to a separate writer that receives this
                    // instance, so it can use this writer's lookups and state.
                    var blackOilFluidWriter = new BlackOilFluidWriter(blackOilFluid, this);
                    var lines = blackOilFluidWriter.GenerateBlackOilLines();
                    builder.AppendLine(lines);
                }
                    break;
                case CompositionalFluid compositionalFluid:
                    builder.Append(GenerateCompositionalLines(compositionalFluid));
                    break;
                case SteamFluid steamFluid:
                    builder.Append(GenerateSteamLines(steamFluid));
                    break;
                case FileBasedFluid fileBasedFluid:
                    // The deck line is built first, and that step also records the file content in
                    // RefrencedFiles. The file is then copied into the working folder. The boolean
                    // result of WriteFluidFile is ignored here, so a failed copy is only logged.
                    builder.Append(GenerateFileBasedFluidLines(this,fileBasedFluid));
                    WriteFluidFile(fileBasedFluid);
                    break;
            }

            // A blank line follows END so that consecutive fluid blocks are separated in the
            // output.
            builder.AppendLine(GetEndFluidLine()).AppendLine();
            return builder.ToString();
        }

        /// <summary>
        /// This is the default local fluid generation w/o condition. Phas ratios will be included if the fluid source is overriden.
        /// </summary>
        /// <param name="globalFluid">The global fluid.</param>
        /// <param name="overrideFluid">The fluid source holding the overrides.</param>
        /// <param name="model">The model.</param>
        /// <param name="fluidName">The name of the local fluid.</param>
        /// <returns> The local fluid lines that include the override.</returns>
        public string GenerateLocalFluidLines(Fluid globalFluid, IFluidSource overrideFluid, Model model, string fluidName)
        {
            // When overrideFluid is null, nothing is looked up and the method returns an empty
            // string.
            var hasPhaseRatioOverride = false;
            var fluidRatioLine = string.Empty;
            if (overrideFluid != null)
            {
                // Passing false for hasPhaseRatios makes TryGetFluidOverrideLines always try the
                // rate-ratio line, whether or not common objects exist for the item.
                hasPhaseRatioOverride = TryGetFluidOverrideLines(globalFluid, overrideFluid, model, false, out fluidRatioLine);
            }

            // A block is written only if the source produced an emulsion viscosity line or a
            // rate-ratio line. Otherwise the caller receives an empty string and emits no local
            // fluid.
            if (!hasPhaseRatioOverride) return string.Empty;
            var sb = new StringBuilder();
            // The block is BEGIN, the USE line naming the global fluid, the override lines, a
            // blank line, and END. If globalFluid is null, the USE line is empty.
            sb.AppendLine(GetBeginFluidLine(fluidName));
            sb.AppendLine(GenerateUseFluidLines(globalFluid, false, null));
            sb.AppendLine(fluidRatioLine);
            sb.AppendLine();
            sb.AppendLine(GetEndFluidLine());
            return sb.ToString();
        }

        /// <summary>
        /// If the globalFluid is null all the fluid will be generated from the fuildmodel.
        /// if the localFluid is null, there will be no USE-FLUID line.
        /// If the input fluid or globalFluid is non existent the fuildmodel will be used as default.
        /// if the input fluid is null but there are boundary conditions or the phase ratio override is present,
        /// lines "FLUID &lt;fluidmodelname&gt;", "USE-FLUID &lt;fuildmodelname&gt;", and
        /// "set [null fluid attributes]" will be generated.
        /// In case of BlackOilFluids, fluid comment will be written into the file, no matter what.
        /// <para>Generate the "FLUID &lt;fluidname&gt; ... END-FLUID" block.</para>
        /// <para>globalFluid will be used to generated at the condition of input fluidName is null.</para>
        /// <para>localFluid will be used if input fluidName is valid.</para>
        /// <para>localFluid attributes overrides globalFluid attributes if exist.</para>
        /// <para>Phase ratio override overrides globalFluid attributes.</para>
        /// </summary>
        /// <param name="globalFluid">The global fluid.</param>
        /// <param name="operation">The associated operation.</param>
        /// <param name="fluidSource">The model fluid source</param>
        /// <param name="model">The model.</param>
        /// <param name="condition">The local override.</param>
        /// <param name="fluidName">The name of the local fluid.</param>
        /// <returns>A string with Pseudo FLUID blocks.</returns>
        public string GenerateLocalFluidLines(Fluid globalFluid, global::Velroren.Production.Engineering.Model.StandardDomain.Operation operation, IFluidSource fluidSource, Model model, IBoundaryPairExtension condition, string fluidName)
        {
            FluidPhaseRatios fluidPhaseRatios = null;
            var hasRatios = false;
            var hasFluid = false;
            var fluidLines = string.Empty;

            // System-performance operations skip every rule below. A boundary condition takes
            // precedence over wellbore overrides when the phase ratios are built, and
            // fluidPhaseRatios stays null when neither applies. fluidSource must not be null on
            // this path because GetAssociatedFluid is called on it directly.
            if (operation is SystemPerformanceOperation)
            {
                var fluid = fluidSource.GetAssociatedFluid(model);
                var deviatedWellbore = fluidSource as IOverrideFluidSource;
                if (condition != null)
                {
                    fluidPhaseRatios = new FluidPhaseRatios(condition);
                }
                else if (deviatedWellbore != null && deviatedWellbore.UseFluidOverrides)
                {
                    fluidPhaseRatios = new FluidPhaseRatios(deviatedWellbore);
                }

                return new SystemPerformance.Branches.SysPerformanceFluidWriter(fluidName, false).GetFluidLines(operation, fluidPhaseRatios, fluid, deviatedWellbore);
            }

            // Condition-based phase ratios need all four: the operation supports phase-ratio
            // overrides, a global fluid exists, that fluid allows overrides, and a condition is
            // given. If any one is missing, control goes to the else branch, which handles VFP
            // tables and source-level overrides.
            if (operation.SupportsPhaseRatioOverride() && globalFluid != null && globalFluid.AllowOverride() && condition != null)
            {
                // One case is excluded: nodal analysis on an injection wellhead whose fluid source
                // is a Perforation. There hasRatios stays false, and because this is not the else
                // branch, the source-level override fallback is not tried either.
                if (!(operation is NodalAnalysisOperation naOperation &&
                      naOperation.Context is WellHead wellHead &&
                      wellHead.IsInjection && fluidSource is Perforation))
                {
                    fluidPhaseRatios = new FluidPhaseRatios(condition);
                    hasRatios = true;
                }
            }
            else
            {
                if (operation is VFPTablesOperation vfpTablesOperation)
                {
                    // For VFP tables the ratios object is always created from the source's
                    // override settings, but it counts as ratios only when the operation's gas or
                    // water conditions produce a non-blank string below.
                    fluidPhaseRatios = new FluidPhaseRatios(fluidSource as IOverrideFluidSource);

                    // Every one of the four gas-side conditions must be set before the GLR string
                    // is requested. A non-blank result marks ratios present and switches the gas
                    // ratio type to the operation's GLRatioType.
                    if (!DataHelper.IsNullObject(vfpTablesOperation.GLRCondition) &&
                        !DataHelper.IsNullObject(vfpTablesOperation.GORCondition) &&
                        !DataHelper.IsNullObject(vfpTablesOperation.OGRCondition) &&
                        !DataHelper.IsNullObject(vfpTablesOperation.LGRCondition))
                    {
                        VFPTablesOperationHandler.GetGLRString(vfpTablesOperation, out var glr);

                        if (!string.IsNullOrWhiteSpace(glr))
                        {
                            hasRatios = true;
                            fluidPhaseRatios.UseGasRatio = vfpTablesOperation.GLRatioType;
                        }
                    }

                    // The water side works the same way with its three conditions, and a non-blank
                    // water-cut string switches the water ratio type to GWRatioType. Either side
                    // alone is enough to set hasRatios.
                    if (!DataHelper.IsNullObject(vfpTablesOperation.GWRCondition) &&
                        !DataHelper.IsNullObject(vfpTablesOperation.WGRCondition) &&
                        !DataHelper.IsNullObject(vfpTablesOperation.WaterCutCondition))
                    {
                        VFPTablesOperationHandler.GetWcutString(vfpTablesOperation, out var water);

                        if (!string.IsNullOrWhiteSpace(water))
                        {
                            hasRatios = true;
                            fluidPhaseRatios.UseWaterRatio = vfpTablesOperation.GWRatioType;
                        }
                    }
                }

                // This is the fallback when no VFP ratios were found. It applies to any source
                // with fluid overrides enabled, but only if the source's associated fluid exists
                // and allows overrides.
                if (!hasRatios && fluidSource is IOverrideFluidSource overrideFluidSource && overrideFluidSource.UseFluidOverrides)
                {
                    var associatedFluid = overrideFluidSource.GetAssociatedFluid(model);
                    if (associatedFluid != null && associatedFluid.AllowOverride())
                    {
                        fluidPhaseRatios = new FluidPhaseRatios(overrideFluidSource);
                        hasRatios = true;
                    }
                }
            }

            var fluidLine = string.Empty;
            string connectFluidOverrideLine;
            if (fluidSource != null)
            {
                // hasRatios is passed on so that the rate-ratio keywords are skipped when phase
                // ratios are present, unless the item has rate common objects.
                hasFluid = TryGetFluidOverrideLines(globalFluid, fluidSource, model, hasRatios, out fluidLine);
            }

            // This call runs even when fluidSource is null. A non-empty result alone is enough to
            // produce a block.
            connectFluidOverrideLine = Operation.GetFluidOverrideLine(fluidSource);
            // When no fluid lines, no phase ratios and no operation override line exist, the empty
            // string tells the caller that no local fluid is needed.
            if (!hasFluid && !hasRatios && string.IsNullOrEmpty(connectFluidOverrideLine))
            {
                return string.Empty;
            }

            var sb = new StringBuilder();
            sb.AppendLine(GetBeginFluidLine(fluidName));
            sb.AppendLine(GenerateUseFluidLines(globalFluid, false, null));
            if (hasFluid)
            {
                sb.AppendLine(fluidLine);
            }

            // The operation's override line replaces the phase-ratio lines; the two are never
            // written together. Phase ratios are also dropped when globalFluid is null, because
            // its FluidModelType selects the main code.
            if (string.IsNullOrEmpty(connectFluidOverrideLine))
            {
                if (hasRatios && globalFluid != null)
                {
                    sb.AppendLine(GeneratePhaseRatiosLines(fluidSource as ModelItem,
                        globalFluid.FluidModelType, fluidPhaseRatios));
                }
            }
            else
            {
                sb.AppendLine(connectFluidOverrideLine);
            }

            sb.AppendLine();
            sb.AppendLine(GetEndFluidLine());
            return sb.ToString();
        }


        /// <summary>
        /// Builds the combined override text for a fluid source. The emulsion viscosity line comes
        /// first and the rate-ratio line second, and the result is true if either one was produced.
        /// globalFluid is not read here.
        /// </summary>
        private bool TryGetFluidOverrideLines(Fluid globalFluid, IFluidSource fluidSource, Model model, bool hasPhaseRatios, out string fluidLines)
        {
            var hasFluid = false;
            var gor = string.Empty;
            var item = fluidSource as ModelItem;
            // With no phase ratios, the rate-ratio line is always tried. With phase ratios, it is
            // tried only when the item has rate common objects.
            if (!hasPhaseRatios || HasRateCommonObjects(item, model.FluidType))
            {
                hasFluid = TryGetRateRatioLine(fluidSource as ModelItem, model.FluidType, out gor);
            }

            bool hasPressure;
            string pressureLine;
            // For non-black-oil models this returns false together with a message string. Because
            // pressureLine is used only when hasPressure is true, that message never reaches the
            // output from here.
            hasPressure = TryGetEmulsionViscosityLine(fluidSource as ModelItem, model.FluidType, out pressureLine);

            if (!hasPressure && !hasFluid)
            {
                fluidLines = string.Empty;  
                return false;
            }
            
            var fluidLine = new StringBuilder();
            if (hasPressure)
            {
                fluidLine.AppendLine(pressureLine);
            }
            if (hasFluid)
            {
                fluidLine.AppendLine(gor);  
            }

            fluidLines = fluidLine.ToString();
            return true;
        }

        /// <summary>
        /// True only for a non-null item whose common-object text for the rate main code is not
        /// blank.
        /// </summary>
        private bool HasRateCommonObjects(ModelItem item, FluidMode fluidMode)
        {
            return item != null && !string.IsNullOrWhiteSpace(GetCommonObjectAppender(item.Id, GetRateMainCode(fluidMode), CommonObjectFormats));
        }

        /// <summary>
        /// Returns an empty string for a null global fluid. Otherwise the USE line names the local
        /// fluid when useLocalFluid is true and the global fluid's own name when it is false.
        /// </summary>
        public static string GenerateUseFluidLines(Fluid globalFluid, bool useLocalFluid, string localFluidFluidName)
        {
            if (globalFluid != null)
            {
                return GetUseLine(globalFluid, useLocalFluid ? localFluidFluidName : globalFluid.Name);
            }

            return string.Empty;
        }

        public static string GetFluidType(Fluid fluid)
        {
            // Only BlackOilFluid gets BlackOilFluidType. Every other fluid type, including
            // compositional and file-based fluids, gets RateGasMainCode as its type prefix.
            return fluid is BlackOilFluid ? CommandConstants.BlackOilFluidType : CommandConstants.RateGasMainCode;
        }

        public static string GetUseLine(Fluid fluid, string fluidName)
        {
            // The line is built by plain concatenation: type prefix, USE keyword, name,
            // terminator. A null fluidName simply adds nothing.
            return GetFluidType(fluid) + CommandConstants.UseFluidKeyword + fluidName + CommandConstants.FluidNameTerminator;
        }

        public static string GetBeginFluidLine(string fluidName)
        {
            return CommandConstants.BeginFluidKeyword + fluidName + CommandConstants.FluidNameTerminator;
        }

        public static string GetEndFluidLine()
        {
            return CommandConstants.EndFluidKeyword;
        }

        /// <summary>
        /// Builds a line from the emulsion viscosity sub-codes K1, K2 and KOIW on the item. It is
        /// produced only for black-oil models and a non-null item.
        /// </summary>
        private bool TryGetEmulsionViscosityLine(ModelItem item, FluidMode fluidMode, out string line)
        {
            line = string.Empty;
            if (fluidMode != FluidMode.fluidBlackOil)
            {
                line =
                    "Emulsion viscosity parameters cannot be specified: SET BASE-FLUID TYPE BLACKOIL must be specified";
                return false;
            }

            if (item == null)
            {
                return false;
            }

            var keyword = GetSubCodeKeyword(item.Id, CommandConstants.FluidEmulsionViscSelMainCode, CommandConstants.VandUserEmulsionK1);
            // hasDistinct records whether at least one of the three sub-codes has a keyword. A
            // sub-code without a keyword adds an empty segment to the format string.
            var hasDistinct = !string.IsNullOrWhiteSpace(keyword);
            var k1Line = string.IsNullOrWhiteSpace(keyword) ? string.Empty : EngineHelper.Format(CommandConstants.VandUserK1Key, EngineConstants.EngineNumberFormat, 0, keyword);
            
            keyword = GetSubCodeKeyword(item.Id, CommandConstants.FluidEmulsionViscSelMainCode, CommandConstants.VandUserEmulsionK2);
            hasDistinct = hasDistinct || !string.IsNullOrWhiteSpace(keyword);
            var k2Line = string.IsNullOrWhiteSpace(keyword) ? string.Empty : EngineHelper.Format(CommandConstants.VandUserK2Key, EngineConstants.EngineNumberFormat, 0, keyword);

            keyword = GetSubCodeKeyword(item.Id, CommandConstants.FluidEmulsionViscSelMainCode, CommandConstants.RichardsonEmulsionKOIW);
            hasDistinct = hasDistinct || !string.IsNullOrWhiteSpace(keyword);
            var koiwLine = string.IsNullOrWhiteSpace(keyword) ? string.Empty : EngineHelper.Format(CommandConstants.RichardsonKoiwKey, EngineConstants.EngineNumberFormat, 0, keyword);
            
            // All three segments always fill the format, even when empty. The common-object text
            // is then appended. The return value depends only on the three sub-codes, so common
            // objects alone do not count as a line.
            line = string.Format(CultureInfo.InvariantCulture, CommandConstants.ViscosityDistinctFormatString,
                CommandConstants.FluidEmulsionViscSelMainCode, k1Line, k2Line, koiwLine);

            line += GetCommonObjectAppender(item.Id, CommandConstants.FluidEmulsionViscSelMainCode, CommonObjectFormats);
            return hasDistinct;
        }

        /// <summary>
        /// Builds the rate-ratio line from at most one gas-side keyword and one water-side keyword
        /// found on the item under the main code for the fluid mode.
        /// </summary>
        private bool TryGetRateRatioLine(ModelItem item, FluidMode fluidMode, out string line)
        {
            line = string.Empty;
            if (item == null)
            {
                return false;
            }

            // The gas side checks its sub-codes in a fixed order: RateGasOilLiquidCode,
            // RateGasOilGasCode, RateGasOilOilCode, RateOilWaterMainCode. The first one with a
            // non-blank keyword wins. For example, if only the second and fourth are set, only the
            // second is written.
            var gasSen = GetSubCodeKeyword(item.Id, GetRateMainCode(fluidMode), CommandConstants.RateGasOilLiquidCode);
            if (!string.IsNullOrWhiteSpace(gasSen))
            {
                // Here the value is double.NaN, and the keyword found for the item is passed
                // along. GeneratePhaseRatiosLines instead passes the numeric ratio value.
                gasSen = EngineHelper.Format(CommandConstants.RatioGasOilGasKey, EngineConstants.StdFormat, double.NaN, gasSen);
            }
            else
            {
                gasSen = GetSubCodeKeyword(item.Id, GetRateMainCode(fluidMode), CommandConstants.RateGasOilGasCode);
                if (!string.IsNullOrWhiteSpace(gasSen))
                {
                    gasSen = EngineHelper.Format(CommandConstants.RatioGasOilWaterKey, EngineConstants.SCFResFormat, double.NaN, gasSen);
                }
                else
                {
                    gasSen = GetSubCodeKeyword(item.Id, GetRateMainCode(fluidMode), CommandConstants.RateGasOilOilCode);
                    if (!string.IsNullOrWhiteSpace(gasSen))
                    {
                        gasSen = EngineHelper.Format(CommandConstants.RatioGasOilOilKey, EngineConstants.StdFormat, double.NaN, gasSen);
                    }
                    else
                    {
                        gasSen = GetSubCodeKeyword(item.Id, GetRateMainCode(fluidMode), CommandConstants.RateOilWaterMainCode);
                        if (!string.IsNullOrWhiteSpace(gasSen))
                        {
                            gasSen = EngineHelper.Format(CommandConstants.RatioOilGasOilKey, EngineConstants.SCFResFormat, double.NaN, gasSen);
                        }
                    }
                }
            }

            // The water side checks RateGasWaterLiquidCode, RateGasWaterGasCode and
            // RateGasWaterWaterCode in that order, again taking only the first non-blank keyword.
            var waterSen = GetSubCodeKeyword(item.Id, GetRateMainCode(fluidMode), CommandConstants.RateGasWaterLiquidCode);
            if (!string.IsNullOrWhiteSpace(waterSen))
            {
                waterSen = EngineHelper.Format(CommandConstants.RatioGasWaterWaterKey, EngineConstants.Fraction, double.NaN, waterSen);
            }
            else
            {
                waterSen = GetSubCodeKeyword(item.Id, GetRateMainCode(fluidMode), CommandConstants.RateGasWaterGasCode);
                if (!string.IsNullOrWhiteSpace(waterSen))
                {
                    waterSen = EngineHelper.Format(CommandConstants.RatioGasWaterGasKey, EngineConstants.StdFormat, double.NaN, waterSen);
                }
                else
                {
                    waterSen = GetSubCodeKeyword(item.Id, GetRateMainCode(fluidMode), CommandConstants.RateGasWaterWaterCode);
                    if (!string.IsNullOrWhiteSpace(waterSen))
                    {
                        waterSen = EngineHelper.Format(CommandConstants.RatioWaterGasWaterKey, EngineConstants.SCFResFormat, double.NaN, waterSen);
                    }
                }
            }

            // The main code, gas segment and water segment are always joined with single spaces,
            // even when a segment is empty. The result is true only if at least one segment is
            // non-blank.
            line = GetRateMainCode(fluidMode) + " " + gasSen + " " + waterSen;
            line += GetCommonObjectAppender(item.Id, GetRateMainCode(fluidMode), CommonObjectFormats);
            return !string.IsNullOrWhiteSpace(gasSen) || !string.IsNullOrWhiteSpace(waterSen);
        }
        #endregion Fluid





        /// <summary>
        /// Gets the main command for the given fluid mode.
        /// </summary>
        /// <param name="fluidMode">The fluid mode.</param>
        public static string GetRateMainCode(FluidMode fluidMode)
        {
            // FluidBlackOil selects RateOilMainCode. Every other mode selects RateGasMainCode.
            return fluidMode != FluidMode.fluidBlackOil ? CommandConstants.RateGasMainCode : CommandConstants.RateOilMainCode;
        }
        #region Ratio keywords
        /// <summary>
        /// True when any of the four gas-side sub-codes returns a keyword. The check is against
        /// null, not blank, so a whitespace keyword counts here even though TryGetRateRatioLine
        /// would skip it.
        /// </summary>
        private bool HasGasRatioKeywords(ModelItem modelItem, FluidMode mode)
        {
            var item = modelItem;
            var fluidMode = mode;

            if (item == null)
            {
                return false;
            }

            var codes = new List<string> {CommandConstants.RateGasOilLiquidCode, CommandConstants.RateGasOilGasCode,
                CommandConstants.RateGasOilOilCode, CommandConstants.RateOilWaterMainCode};
            return codes.Any(gasSen => GetSubCodeKeyword(item.Id, GetRateMainCode(fluidMode), gasSen) != null);
        }

        /// <summary>
        /// True when any of the three water-side sub-codes returns a non-null keyword, with the
        /// same null-only test as the gas check.
        /// </summary>
        private bool HasWaterRatioKeywords(ModelItem modelItem, FluidMode mode)
        {
            var item = modelItem;
            var fluidMode = mode;

            if (item == null)
            {
                return false;
            }

            var codes = new List<string> { CommandConstants.RateGasWaterLiquidCode, CommandConstants.RateGasWaterGasCode, CommandConstants.RateGasWaterWaterCode };
            return codes.Any(gasSen => GetSubCodeKeyword(item.Id, GetRateMainCode(fluidMode), gasSen) != null);
        }
        #endregion Ratio keywords

        /// <summary>
        /// Writes one gas-side and one water-side ratio from a FluidPhaseRatios object, with the
        /// type of each chosen by the operation. Null ratios give null. A null item gives empty
        /// keywords instead of a lookup. A type that matches no case leaves that segment empty.
        /// </summary>
        public string GeneratePhaseRatiosLines(ModelItem item, FluidMode fluidMode, FluidPhaseRatios phaseRatios)
        {
            if (phaseRatios == null)
            {
                return null;
            }

            var gasSen = string.Empty;
            var waterSen = string.Empty;

            switch (Operation.GetGasOilRatioType(phaseRatios))
            {
                case GasOilRatioType.GLR:
                    // Positive infinity becomes 0 before formatting. For example, a GLR of +∞ is
                    // written as 0, while a finite 150 is passed unchanged. The OGR, LGR, GOR, GWR
                    // and WGR branches do the same, but the water-cut branch does not.
                    var glr = double.IsPositiveInfinity(phaseRatios.GLR) ? 0 : phaseRatios.GLR;
                    gasSen = EngineHelper.Format(CommandConstants.RatioGasOilGasKey, EngineConstants.StdFormat, glr, item == null ? string.Empty : GetSubCodeKeyword(item.Id, GetRateMainCode(fluidMode), CommandConstants.RateGasOilLiquidCode));
                    break;

                case GasOilRatioType.LGR:
                    var lgr = double.IsPositiveInfinity(phaseRatios.LGR) ? 0 : phaseRatios.LGR;
                    gasSen = EngineHelper.Format(CommandConstants.RatioGasOilWaterKey, EngineConstants.SCFResFormat, lgr, item == null ? string.Empty : GetSubCodeKeyword(item.Id, GetRateMainCode(fluidMode), CommandConstants.RateGasOilGasCode));
                    break;

                case GasOilRatioType.GOR:
                    var gor = double.IsPositiveInfinity(phaseRatios.GOR) ? 0 : phaseRatios.GOR;
                    gasSen = EngineHelper.Format(CommandConstants.RatioGasOilOilKey, EngineConstants.StdFormat, gor, item == null ? string.Empty : GetSubCodeKeyword(item.Id, GetRateMainCode(fluidMode), CommandConstants.RateGasOilOilCode));
                    break;

                case GasOilRatioType.OGR:
                    var ogr = double.IsPositiveInfinity(phaseRatios.OGR) ? 0 : phaseRatios.OGR;
                    gasSen = EngineHelper.Format(CommandConstants.RatioOilGasOilKey, EngineConstants.SCFResFormat, ogr, item == null ? string.Empty : GetSubCodeKeyword(item.Id, GetRateMainCode(fluidMode), CommandConstants.RateOilWaterMainCode));
                    break;
            }

            switch (Operation.GetGasWaterRatioType(phaseRatios))
            {
                case GasWaterRatioType.WaterCut:
                    waterSen = EngineHelper.Format(CommandConstants.RatioGasWaterWaterKey, EngineConstants.Fraction, phaseRatios.WaterCut, item == null ? string.Empty : GetSubCodeKeyword(item.Id, GetRateMainCode(fluidMode), CommandConstants.RateGasWaterLiquidCode));
                    break;

                case GasWaterRatioType.GWR:
                    var gwr = double.IsPositiveInfinity(phaseRatios.GWR) ? 0 : phaseRatios.GWR;
                    waterSen = EngineHelper.Format(CommandConstants.RatioGasWaterGasKey, EngineConstants.StdFormat, gwr, item == null ? string.Empty : GetSubCodeKeyword(item.Id, GetRateMainCode(fluidMode), CommandConstants.RateGasWaterGasCode));
                    break;

                case GasWaterRatioType.WGR:
                    var wgr = double.IsPositiveInfinity(phaseRatios.WGR) ? 0 : phaseRatios.WGR;
                    waterSen = EngineHelper.Format(CommandConstants.RatioWaterGasWaterKey, EngineConstants.SCFResFormat, wgr, item == null ? string.Empty : GetSubCodeKeyword(item.Id, GetRateMainCode(fluidMode), CommandConstants.RateGasWaterWaterCode));
                    break;
            }

            // The water segment comes before the gas segment here, and the line ends with a
            // trailing space. This is the opposite order from TryGetRateRatioLine.
            return GetRateMainCode(fluidMode) + " " + waterSen + " " + gasSen + " ";
        }


        #region Compositional

        /// <summary>
        /// The characterization export is written first. The GFA export follows, split into
        /// continued data cards, and then come the emulsion viscosity and EOS default lines.
        /// </summary>
        private string GenerateCompositionalLines(CompositionalFluid fluid)
        {
            var builder = new StringBuilder();
            builder.AppendLine(fluid.Model.ExportCharacterization());

            var gfa = fluid.ExportToGFA(out var errors);
            // Every export error is logged before the exception is thrown, so the log shows all
            // failures, not just the first.
            foreach (var error in errors)
            {
                ContextCoreLogger.Error(string.Format(CoreResourceStrings.FluidGenerationExportToFileFailed, fluid.Name,
                    error), Operation.Name, (Logger.LogCategories)EngineOperationTypeId);
            }

            if (errors.Count > 0)
            {
                throw new Exception(CoreResourceStrings.ExportToGfaFailed);
            }

            // A blank GFA export returns an empty string, so the characterization text already in
            // the builder is not returned either.
            if (string.IsNullOrWhiteSpace(gfa))
            {
                return string.Empty;
            }

            // The GFA text is split into cards with a size argument of 200. Every card except the
            // last is followed by the continuation marker. For example, with three cards, cards
            // one and two end in continuation and card three ends in a plain line break.
            var cards = BaseOperationWriter.Split(gfa, 200).ToList();
            builder.Append(CommandConstants.CompositionalPreDataStart);
            for (var i = 0; i < cards.Count; i++)
            {
                builder.Append(string.Format(CommandConstants.CompositionalDataCard, cards[i]));
                if (i + 1 < cards.Count)
                {
                    builder.AppendLine(CommandConstants.CompositionalDataContinuation);
                }
                else
                {
                    builder.AppendLine();
                }
            }

            builder.Append(GenerateEmulsionViscosityLines(fluid));
            AppendEosDefaults(builder, fluid.Model);
            return builder.ToString();
        }
        #endregion Compositional

        /// <summary>
        /// This method is static, so the writer is passed in explicitly to record the referenced
        /// file. The lock keeps the fluid data stream from being used by other holders of
        /// FluidReadWriteLockObj while it is being copied.
        /// </summary>
        private static string GenerateFileBasedFluidLines(BaseFluidsWriter writer, FileBasedFluid fluid)
        {
            lock (FluidViewExtensions.FluidReadWriteLockObj)
            {
                var builder = new StringBuilder();

                var buffer = new MemoryStream();
                // The source stream is disposed as soon as it has been copied, and the text is
                // then read from the in-memory copy, which starts at position 0.
                using (var fluidData = fluid.FluidData)
                {
                    fluidData.CopyTo(buffer);
                }

                buffer.Flush();
                buffer.Position = 0;

                var reader = new StreamReader(buffer);
                var content = reader.ReadToEnd();
                // The full file content is recorded under the fluid's file name. The deck line
                // that follows uses only the file name without its directory, together with
                // FluidFileSuffix.
                writer.RefrencedFiles.Add(new OperationInput.FileInfo(fluid.FluidFileName, content));

                builder.AppendLine(string.Format(CultureInfo.InvariantCulture, CommandConstants.FluidOffFileFormat,
                    Path.GetFileName(fluid.FluidFileName), BaseOperationWriter.FluidFileSuffix));
                // Only MFL fluids add emulsion viscosity and EOS default lines after the file
                // reference. Other file-based fluids get just the file line.
                if (fluid is MFLFluid mflFluid)
                {
                    builder.Append(GenerateEmulsionViscosityLines(mflFluid));
                    AppendEosDefaults(builder, fluid.Model);
                }

                return builder.ToString();
            }
        }

        private static string GenerateSteamLines(SteamFluid steamFluid)
        {
            return string.Empty;
        }

        private static void AppendEosDefaults(StringBuilder builder, Model model)
        {
            // The model's default single composition is written through its enum member value, not
            // its C# name.
            builder.AppendLine(string.Format(CommandConstants.EosDefaults, EnumHelper.EnumMemberValue(model.DefaultCompositionSingle)));
        }

        /// <summary>
        /// Writes the emulsion viscosity keyword line for the selected method. Then come the
        /// method's parameters, an optional user table, and a closing Brauner-Ullman or water-cut
        /// cutoff clause.
        /// </summary>
        private static string GenerateEmulsionViscosityLines(IFluidViscosityProperties properties)
        {
            var result = new StringBuilder();
            var hasTable = false;

            // A NaN parameter is left out entirely instead of being written. For example, a
            // VandUser k2 of NaN produces only the k1 pair.
            Func<string, double, string> formatKeyValue = (keyword, d)
                => !double.IsNaN(d) ? string.Format(CommandConstants.VandU_KEY_VALUE, keyword, d) : string.Empty;

            result.Append(string.Format(CommandConstants.EmulsionViscosity, properties.LiquidViscosityCalc.ToEngineKeyword()));

            if (properties.LiquidViscosityCalc == EmulsionViscosityMethod.VandUser)
            {
                result.Append(formatKeyValue(CommandConstants.VandUKey, properties.VandUserk1));
                result.Append(formatKeyValue(CommandConstants.VandUKeyK2, properties.VandUserk2));
            }
            else if (properties.LiquidViscosityCalc == EmulsionViscosityMethod.Richardson)
            {
                result.Append(formatKeyValue(CommandConstants.RICHARDSONKOIW, properties.Richardsonkoiw));
                result.Append(formatKeyValue(CommandConstants.RICHARDSONKWIO, properties.Richardsonkwio));
            }
            else if (properties.LiquidViscosityCalc == EmulsionViscosityMethod.UserTable)
            {
                var watercuts = string.Empty;
                var viscosities = string.Empty;
                // A null EmulsionData or Points list leaves both lists empty, and then no table is
                // written.
                if (properties.EmulsionData?.Points != null)
                {
                    foreach (var point in properties.EmulsionData.Points)
                    {
                        watercuts += EngineHelper.Format(CommandConstants.PropertyGroupListElementValueFormat,
                            EngineConstants.Fraction, point.Watercut, false, string.Empty);
                        viscosities += (point.ViscosityRatio) + ",";
                    }
                }
                // The table is written only when both lists are non-empty. Trailing commas are
                // trimmed first, and hasTable tells the closing clauses below to add a
                // continuation before their text.
                if (watercuts.Length > 0 && viscosities.Length > 0)
                {
                    watercuts = watercuts.TrimEnd(',');
                    viscosities = viscosities.TrimEnd(',');
                    hasTable = true;
                    result.AppendLine(CommandConstants.CompositionalDataContinuation);
                    result.AppendLine(string.Format(CommandConstants.EngineWatercut, watercuts));
                    result.Append(string.Format(CommandConstants.EngineViscosity, viscosities));
                }
            }

            // None and OilWaterVolumeRatio end the line right away, so a Brauner-Ullman or cutoff
            // setting is never written for them.
            if (properties.LiquidViscosityCalc == EmulsionViscosityMethod.None ||
                properties.LiquidViscosityCalc == EmulsionViscosityMethod.OilWaterVolumeRatio)
            {
                result.AppendLine();
            }
            else if (properties.UseBraunerUllmanEquation)
            {
                if (hasTable)
                {
                    result.AppendLine(CommandConstants.CompositionalDataContinuation);
                }
                result.AppendLine(CommandConstants.EMULBRAUNERULLMAN);
            }
            else
            {
                // Without Brauner-Ullman, a NaN cutoff just ends the line. A numeric cutoff is
                // written as a fraction, preceded by a continuation when a table came before it.
                if (double.IsNaN(properties.UserWatercutCutOff))
                {
                    result.AppendLine();
                }
                else
                {
                    if (hasTable)
                    {
                        result.AppendLine(CommandConstants.CompositionalDataContinuation);
                    }
                    result.AppendLine(EngineHelper.Format(CommandConstants.EMULWATERCUT,
                        EngineConstants.Fraction, properties.UserWatercutCutOff, false, string.Empty));
                }
            }

            return result.ToString();
        }


        /// <summary>
        ///     Write the fluid model to its file again into Engine's working folder.
        /// </summary>
        /// <param name="fluid">The file based fluid.</param>
        public bool WriteFluidFile(FileBasedFluid fluid)
        {
            // Any exception from reading the stream or writing the file is logged with the fluid's
            // file name and turned into a false result instead of being thrown.
            try
            {
                lock (FluidViewExtensions.FluidReadWriteLockObj)
                {
                    using (var reader = new StreamReader(fluid.FluidData))
                    {
                        var content = reader.ReadToEnd();
                        // The file keeps only its name and is placed in CurrentWorkingDirectory,
                        // replacing any file of that name. It is written as ASCII, so characters
                        // outside ASCII become question marks.
                        File.WriteAllText(Path.Combine(CurrentWorkingDirectory, Path.GetFileName(fluid.FluidFileName)), content, Encoding.ASCII);
                    }
                }
            }
            catch (Exception exc)
            {
                NuLogger.Error(string.Format(CultureInfo.CurrentCulture, CoreResourceStrings.WritingFluidFilesFailed,
                    fluid.FluidFileName), (Logger.LogCategories)EngineOperationTypeId, exc);
                return false;
            }
            return true;
        }
    }
}
