/*
 * Builds the text lines that describe a distributed completion model for one perforation, choosing
 * which blocks to write from the perforation's fluid entry type and the model's completion type.
 * GenerateProfileLines is the entry point: it dispatches to the single point, horizontal PI, Joshi
 * or Babu-Odeh generator and, for distributed entry, appends a final distribution line. Each
 * generator threads one string through the inherited Add* helpers, adding a sub-code, unit keyword
 * and value at each step. The main code is mutable state: every generator assigns CurrentMainCode
 * just before reading MainCode, so MainCode reflects whichever block is being written.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Writers.CompletionWriter
{
    using Velroren.Production.Engineering.Model.Infrastructure;
    using System.Collections.Generic;
    using System.Text;

    internal class DistributedCompletionWriter : g1r94qq_d172o0n4
    {
        /// <summary>
        /// Backing store for CurrentMainCode; it is null until a generator assigns it and is
        /// overwritten by each block, so MainCode returns the code of the most recent block.
        /// </summary>
        private string mainCode;

        /// <summary>
        /// True only while the distribution line is being built in GenerateProfileLines;
        /// GetMainCode checks it before anything else.
        /// </summary>
        private bool isDistributionLine;

        /// <summary>
        /// Cached result of casting the perforation's CompModel, filled on the first read of
        /// CompletionModel.
        /// </summary>
        private DistributedCompletionModel completionModel;

        public DistributedCompletionWriter(Velroren.Production.Engineering.Model.StandardDomain.Operation operation, IReadOnlyDictionary<string, string> mainCodeItems, EngineUIDGenerator engineUIDGenerator, Dictionary<int, KeywordInfo> keywordInfo, bool ignoreInactive)
            : base(operation, mainCodeItems, engineUIDGenerator, keywordInfo, ignoreInactive)
        {
        }

        private string CurrentMainCode
        {
            get
            {
                return mainCode;
            }
            set
            {
                mainCode = value;
            }
        }

        /// <summary>
        /// Unlike the Fetkovitch and Forchheimer writers, this returns whatever was last stored in
        /// CurrentMainCode rather than a constant.
        /// </summary>
        protected override string MainCode
        {
            get
            {
                return CurrentMainCode;
            }
        }

        private bool IsDistributionLine
        {
            get
            {
                return isDistributionLine;
            }
            set
            {
                isDistributionLine = value;
            }
        }

        /// <summary>
        /// Picks the code in priority order: the distribution-line flag wins, then distributed
        /// entry with a VerticalPI or HorizontalPI model gives Line2DDarcy7, and everything else
        /// gives Line1Ddarcy7. For example, distributed entry with SSJoshi outside the distribution
        /// line returns Line1Ddarcy7, and any single-point entry returns Line1Ddarcy7.
        /// </summary>
        private string GetMainCode()
        {
            if (IsDistributionLine)
            {
                return "LineDiscDarcy7";
            }
            FluidEntryType fluidEntryType = base.Perforation.FluidEntryType;
            if (fluidEntryType == FluidEntryType.Distributed)
            {
                DistributedCompletionType completionType = CompletionModel.CompletionModelType;
                if (completionType == DistributedCompletionType.VerticalPI || completionType == DistributedCompletionType.HorizontalPI)
                {
                    return "Line2DDarcy7";
                }
            }
            return "Line1Ddarcy7";
        }

        /// <summary>
        /// Returns an empty string when the entry type is neither SinglePoint nor Distributed, or
        /// when single-point entry uses a model other than VerticalPI or HorizontalPI.
        /// </summary>
        protected override string GenerateProfileLines(IBoundaryPairExtension condition)
        {
            StringBuilder stringBuilder = new StringBuilder();
            // Falls back to the perforation's own name when none was set, and keeps it in
            // PerforationName for later calls.
            if (string.IsNullOrEmpty(PerforationName))
            {
                PerforationName = base.Perforation.Name;
            }
            FluidEntryType fluidEntryType = base.Perforation.FluidEntryType;
            switch (fluidEntryType)
            {
                case FluidEntryType.SinglePoint:
                    DistributedCompletionType singlePointType = CompletionModel.CompletionModelType;
                    if (singlePointType == DistributedCompletionType.VerticalPI || singlePointType == DistributedCompletionType.HorizontalPI)
                    {
                        stringBuilder.Append(GenerateSinglePointLines(base.Perforation, condition));
                    }
                    break;
                // Distributed entry writes an optional model block and then one distribution line;
                // VerticalPI has no case in the inner switch, so it produces only the distribution
                // line.
                case FluidEntryType.Distributed:
                {
                    string line;
                    DistributedCompletionType distributedType = CompletionModel.CompletionModelType;
                    switch (distributedType)
                    {
                        case DistributedCompletionType.HorizontalPI:
                            stringBuilder.Append(GenerateHorizontalPILines(base.Perforation, condition));
                            break;
                        case DistributedCompletionType.SSJoshi:
                            stringBuilder.Append(GenerateJoshiLines(base.Perforation, condition));
                            break;
                        case DistributedCompletionType.PSSBabuOdeh:
                            stringBuilder.Append(GenerateBabuOdehLines(base.Perforation, condition));
                            break;
                    }
                    // The token is handed the callbacks that set and clear IsDistributionLine, and
                    // GetMainCode reads that flag on the next line to choose LineDiscDarcy7.
                    using (new DisposableToken(EnterDistributionLine, ExitDistributionLine, true))
                    {
                        CurrentMainCode = GetMainCode();
                        line = AddMainCode(MainCode);
                        // The horizontal well length is added only for models other than
                        // VerticalPI on well heads that accept it, and only when the effective
                        // length is not NaN.
                        if (CompletionModel.CompletionModelType != DistributedCompletionType.VerticalPI && base.Perforation.WellString.Borehole.WellHead.CanHandleHorizontalWellLength())
                        {
                            double horizontalWellLength = CompletionModel.GetEffectiveHorizontalWellLength();
                            if (DataHelper.IsNotNaN(horizontalWellLength))
                            {
                                line = AddSubCodeAndValue(line, "LINEDIST7HWL", "1mQuantity", horizontalWellLength, "");
                            }
                        }
                    }
                    // The label uses the PerforationName resolved at the top of the method, and
                    // this line ends with a newline through AppendLine, while the model blocks
                    // before it are appended as returned.
                    line = AddLabel(line, PerforationName);
                    line = AddValue(line, "LINEDIST7DEV");
                    stringBuilder.AppendLine(line);
                    break;
                }
            }
            return stringBuilder.ToString();
        }

        /// <summary>
        /// Single-point entry is not distributed, so GetMainCode gives Line1Ddarcy7 here. When
        /// IsGasModel is true the gas PI is written with its gas sub-code, otherwise the liquid PI.
        /// </summary>
        private string GenerateSinglePointLines(Perforation perforation, IBoundaryPairExtension condition)
        {
            CurrentMainCode = GetMainCode();
            string line = GenerateMainCodeAndPwStatic(MainCode, condition);
            line = ((!CompletionModel.IsGasModel) ? AddSubCodeAndValue(line, "LINEDARC7MPERME", "xsFlowRat3", CompletionModel.LiquidPI, "") : AddSubCodeAndValue(line, "LINEDARC7GPERME", "GasFlowRatnew", CompletionModel.GasPI, ""));
            line = AddLabelAndUid(line);
            return FormatReturnStatement(line);
        }

        /// <summary>
        /// Adds reservoir extent and eccentricity after the shared reservoir block.
        /// </summary>
        private string GenerateJoshiLines(Perforation perforation, IBoundaryPairExtension condition)
        {
            string line = GenerateReservoirLines(perforation, condition);
            line = AddSubCodeAndValue(line, "LINEDPI7RERADI", "1mQuantity", CompletionModel.ReservoirExtent, "");
            line = AddSubCodeAndValue(line, "LINEDARC7ECCEN", "1mQuantity", CompletionModel.LocationEccen, "");
            line = AddLabelAndUid(line);
            return FormatReturnStatement(line);
        }

        /// <summary>
        /// Adds the reservoir X and Y dimensions, the well's X, Y and Z position and a well length
        /// from GetWellLength after the shared reservoir block.
        /// </summary>
        private string GenerateBabuOdehLines(Perforation perforation, IBoundaryPairExtension condition)
        {
            string line = GenerateReservoirLines(perforation, condition);
            line = AddSubCodeAndValue(line, "LINEBABUOR7XEXTE", "1mQuantity", CompletionModel.ReservoirXDim, "");
            line = AddSubCodeAndValue(line, "linebabwelexte7yext", "1mQuantity", CompletionModel.ReservoirYDim, "");
            line = AddSubCodeAndValue(line, "LINEBABwell7xcord", "1mQuantity", CompletionModel.LocationXPos, "");
            line = AddSubCodeAndValue(line, "LINEBAwell7ycord", "1mQuantity", CompletionModel.LocationYPos, "");
            line = AddSubCodeAndValue(line, "LINEBABUW7ELENGT", "1mQuantity", GetWellLength(perforation, CompletionModel), "");
            line = AddSubCodeAndValue(line, "LINEBABUOR7ZCORD", "1mQuantity", CompletionModel.LocationZPos, "");
            line = AddLabelAndUid(line);
            return FormatReturnStatement(line);
        }

        /// <summary>
        /// Builds the part shared by the Joshi and Babu-Odeh blocks: optional skin lines, the main
        /// line, TMODE, permeabilities, thickness, wellbore radius and skin.
        /// </summary>
        private string GenerateReservoirLines(Perforation perforation, IBoundaryPairExtension condition)
        {
            string skinLines = string.Empty;
            // Skin lines are built first because GenerateSkinLines overwrites CurrentMainCode with
            // LineDistribModel7, and the reassignment below restores the model's own code before
            // the main line starts.
            if (CompletionModel.CalculateSkin)
            {
                skinLines = GenerateSkinLines();
            }
            CurrentMainCode = GetMainCode();
            string text = GenerateMainCodeAndPwStatic(MainCode, condition);
            // The skin block goes in front of the main line, so with CalculateSkin set the
            // returned text begins with the two skin lines.
            text = skinLines + text;
            // Four TMODE values: models other than VerticalPI get a Flag keyword and VerticalPI an
            // Unknown keyword, with a 1m prefix for liquid and 2m for gas; a gas SSJoshi
            // completion therefore gets 2mFlag.
            text = ((CompletionModel.CompletionModelType != DistributedCompletionType.VerticalPI) ? ((!CompletionModel.IsGasCompletion) ? AddSubCodeAndValue(text, "LINEDPI7TMODE", "1mFlag") : AddSubCodeAndValue(text, "LINEDPI7TMODE", "2mFlag")) : ((!CompletionModel.IsGasCompletion) ? AddSubCodeAndValue(text, "LINEDPI7TMODE", "1mUnknown") : AddSubCodeAndValue(text, "LINEDPI7TMODE", "2mUnknown")));
            text = AddSubCodeAndValue(text, "LINEDPI7PERMEX", "1mPermeability", CompletionModel.PermeabilityX, "");
            text = AddSubCodeAndValue(text, "LINEDPI7PERMEY", "1mPermeability", CompletionModel.PermeabilityY, "");
            // With the default RatioType the vertical permeability is written as a ratio; any
            // other RatioType writes the absolute Z permeability.
            text = ((CompletionModel.RatioType == default(CompletionRatioType)) ? AddSubCodeAndValue(text, "LINEDPI7VERTPERM", "1mPermeabilityRatio", CompletionModel.CompletionVerticalPermRatio, "") : AddSubCodeAndValue(text, "LINEDPI7PERMEZ", "1mPermeability", CompletionModel.PermeabilityZ, ""));
            text = AddSubCodeAndValue(text, "LINEDPI7HRESTH", "1mQuantity", CompletionModel.ReservoirThickness, "");
            text = AddSubCodeAndValue(text, "LINEDPI7BWELLRADI", "1mLength", CompletionModel.WellRw, "");
            // When skin is calculated, the skin sub-code is written without the specified skin
            // value.
            text = ((!CompletionModel.CalculateSkin) ? AddSubCodeAndValue(text, "LINEDPI7SKIN", "1mDimensionless", CompletionModel.SpecifiedSkin, "") : AddSubCodeAndValue(text, "LINEDPI7SKIN", "1mDimensionless"));
            return text;
        }

        /// <summary>
        /// Uses the model's WellLength except for horizontal geometry with a DownholeLocation,
        /// where the length is bottom minus top measured depth; top 2000 and bottom 2600 give 600.
        /// Horizontal geometry with another location type still returns WellLength.
        /// </summary>
        private static double GetWellLength(Perforation perforation, DistributedCompletionModel model)
        {
            double wellLength = model.WellLength;
            if (perforation.GeometryProfileType != GeometryProfileType.Horizontal)
            {
                return wellLength;
            }
            if (perforation.Location is DownholeLocation downholeLocation)
            {
                wellLength = downholeLocation.BottomMeasuredDepth - downholeLocation.TopMeasuredDepth;
            }
            return wellLength;
        }

        /// <summary>
        /// Writes the gas PI with its gas sub-code when IsGasCompletion is true, otherwise the
        /// liquid PI; inside distributed entry GetMainCode gives Line2DDarcy7 here.
        /// </summary>
        private string GenerateHorizontalPILines(Perforation perforation, IBoundaryPairExtension condition)
        {
            CurrentMainCode = GetMainCode();
            string line = GenerateMainCodeAndPwStatic(MainCode, condition);
            line = ((!CompletionModel.IsGasCompletion) ? AddSubCodeAndValue(line, "LINEMPIRE7MPERME", "xsFlowRat3", CompletionModel.LiquidPI, "") : AddSubCodeAndValue(line, "LINEMHPI7GPERME", "GasFlowRatnew", CompletionModel.GasPI, ""));
            line = AddLabelAndUid(line);
            return FormatReturnStatement(line);
        }

        /// <summary>
        /// Returns two newline-terminated lines under LineDistribModel7: the first carries the
        /// damaged zone, compacted zone, perforation and gravel pack values, the second sets seven
        /// active flags to true. It leaves CurrentMainCode at LineDistribModel7, so callers must
        /// reassign it afterwards.
        /// </summary>
        private string GenerateSkinLines()
        {
            StringBuilder stringBuilder = new StringBuilder();
            CurrentMainCode = "LineDistribModel7";
            // The sub-code and unit keyword pairs for damaged and compacted zone permeability
            // depend on RatioType and are used with the values from PermD and PermC below.
            var (damagedZonePermAbsoluteKeyword, damagedZonePermRelativeKeyword) = DarcyCompletionRatioConverter.DamagedZonePermKey(CompletionModel.RatioType);
            var (compactedZonePermAbsoluteKeyword, compactedZonePermRelativeKeyword) = DarcyCompletionRatioConverter.CompactedZonePermKey(CompletionModel.RatioType);
            string text = AddMainCode(MainCode);
            text = AddSubCodeAndValue(text, "LINEDPI7TMODE", "1mFlag");
            text = AddSubCodeAndValue(text, "LINEDISTZONE7VTHIC", "1mQuantity", CompletionModel.DamagedZoneThickness, "");
            text = AddSubCodeAndValue(text, damagedZonePermAbsoluteKeyword, damagedZonePermRelativeKeyword, DistributedCompletionRatioConverter.PermD(CompletionModel), "");
            text = AddSubCodeAndValue(text, "LINEDISTINTZONE7ITHIC", "1mQuantity", CompletionModel.CompactedZoneThickness, "");
            text = AddSubCodeAndValue(text, compactedZonePermAbsoluteKeyword, compactedZonePermRelativeKeyword, DistributedCompletionRatioConverter.PermC(CompletionModel), "");
            text = AddSubCodeAndValue(text, "LINEDISTINTPERF7HOLE2DIAMTR", "1mLength", CompletionModel.PerforationDiameter, "");
            text = AddSubCodeAndValue(text, "PERF7LENGTH", "1mLength", CompletionModel.PerforationLength, "");
            text = AddSubCodeAndValue(text, "LINEDISTINgTPERF7HOLE2SPF", "1mPerForationDensity", CompletionModel.PerforationShotDensity, "");
            text = AddSubCodeAndValue(text, "LINEDGPINT7PACK2PERME", "1mPermeability", CompletionModel.GravelPackPermeability, "");
            text = AddSubCodeAndValue(text, "LINEDGPINT7PACK2TUNNEL", "1mLength", CompletionModel.GravelPackTunnel, "");
            text = AddLabel(text);
            stringBuilder.AppendLine(text);
            // The flag line reuses CurrentMainCode, which still holds LineDistribModel7 from the
            // start of this method.
            text = AddMainCode(CurrentMainCode);
            text = AddSubCodeAndFlagValue(text, "LINEDISTINTZONE7ACTIVE", flag: true);
            text = AddSubCodeAndFlagValue(text, "LINEDISTZONE7ACTIVE", flag: true);
            text = AddSubCodeAndFlagValue(text, "LINEDGPINT7ACTIVE", flag: true);
            text = AddSubCodeAndFlagValue(text, "LINEGPINT7PACK2ACTIVE", flag: true);
            text = AddSubCodeAndFlagValue(text, "BlockedPerfoareaactive", flag: true);
            text = AddSubCodeAndFlagValue(text, "Perforationactive", flag: true);
            text = AddSubCodeAndFlagValue(text, "DamagedZoneActive", flag: true);
            text = AddLabel(text);
            stringBuilder.AppendLine(text);
            return stringBuilder.ToString();
        }

        /// <summary>
        /// If CompModel is not a DistributedCompletionModel the cast yields null, nothing is cached
        /// and the next read casts again.
        /// </summary>
        private DistributedCompletionModel CompletionModel
        {
            get
            {
                if (completionModel == null)
                {
                    completionModel = base.Perforation.CompModel as DistributedCompletionModel;
                }
                return completionModel;
            }
        }

        private void EnterDistributionLine()
        {
            IsDistributionLine = true;
        }

        private void ExitDistributionLine()
        {
            IsDistributionLine = false;
        }
    }
}
