/*
 * Writes the engine input block for one progressive cavity pump item. The block is built in this
 * order: an optional gas separator line, two curve header lines for motor speed and nominal rate,
 * four curve array lines, the main pump keyword with its factor sub codes, the performance
 * keyword, and a closing comment. The _mainCode field is shared state. It is assigned before each
 * keyword group, so that AddSubCodeAndValue looks up and generates sub codes under the right main
 * keyword. Any new sub code call must come after the matching _mainCode assignment.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.StandardDomain.Helpers.Internals;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Engine;


namespace Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Writers
{
    using Operation = Velroren.Production.Engineering.Model.StandardDomain.Operation;
    using Keywords = Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Writers.WriterKeywords;

    internal class PcpFullInputWriter : FullInputWriterBase
    {
        /// <summary>
        /// Delegates with an empty main code dictionary.
        /// </summary>
        public PcpFullInputWriter(Operation operation, bool ignoreInactive)
            : this(operation, ReadOnlyDictionaryExtension.Empty<string, string>(), ignoreInactive) { }

        /// <summary>
        /// Passes a null UID generator and a fresh keyword map, so pumps written through this path
        /// get no UID lines.
        /// </summary>
        public PcpFullInputWriter(Operation operation, IReadOnlyDictionary<string, string> mainCodeItems, bool ignoreInactive)
            : this(operation, mainCodeItems, null, new Dictionary<int, KeywordInfo>(), ignoreInactive) { }

        public PcpFullInputWriter(Operation operation, IReadOnlyDictionary<string, string> mainCodeItems,
            EngineUIDGenerator engineUIDGenerator, Dictionary<int, KeywordInfo> keywordInfo, bool ignoreInactive)
            : base(operation, mainCodeItems, engineUIDGenerator, keywordInfo, ignoreInactive) { }

        /// <summary>
        /// If gas separator is at well head, related properties.
        /// </summary>
        public bool RecombineGasAtWellHead { get; private set; }

        /// <summary>
        /// Holds the main keyword currently being built; it is read by AddSubCodeAndValue, so it
        /// must be set before sub codes are added.
        /// </summary>
        private string _mainCode;

        /// <summary>
        /// This method returns string with the input values for the pcp item
        /// </summary>
        /// <param name="item">The item</param>
        /// <returns>A string containing the generated input</returns>
        public override string GenerateFullInputLines(ModelItem item)
        {
            // Items that are not pumps produce an empty string, as do inactive pumps.
            var pcp = item as PCP;

            if (pcp == null) return string.Empty;

            if (!IsActive(pcp)) return string.Empty;

            var sb = new StringBuilder();

            if (pcp.HasGasSeparator)
            {
                var gasSeparatorName = pcp.Name + Keywords.PumpSuffix;

                sb.AppendFormat(Keywords.GasSeparator, ModelUnitConverterFactory.UnitConverter.EfficiencyToEngine(pcp.GasSeparatorEfficiency), gasSeparatorName);

                // UIDs and keyword info are registered only when a generator was supplied.
                if (_engineUIDGenerator != null)
                {
                    var uid = _engineUIDGenerator.GetNextUID(item.DurableId.Instance);
                    // Assigning through the indexer overwrites any existing entry for the same uid
                    // instead of throwing.
                    _keywordInfoMap[uid] = new KeywordInfo(item.DurableId)
                    { Keyword = Keywords.GasSeparator, Uid = uid, Label = gasSeparatorName };

                    var uidLine = GetUidLine(uid, pcp);
                    sb.Append(uidLine);
                }

                sb.AppendLine();

                // Set only for pumps with a gas separator; otherwise the value left by any earlier
                // call remains.
                RecombineGasAtWellHead = pcp.RecombineGas;
            }

            // pump settings
            sb.AppendLine(Keywords.SeparatorLine);
            sb.AppendLine(Keywords.ProgressivePumpCommentLine);

            // Both header lines are keyed by the curve name and carry values converted to engine
            // units: base motor speed here, nominal flowrate next.
            sb.AppendFormat(Keywords.ProgressivePumpTemplate, pcp.GetCrvName(), EngineHelper.Format(Keywords.MotorSpeed,
                ModelUnitConverterFactory.UnitConverter.MotorSpeedToEngine(pcp.BaseSpeed), false, string.Empty));
            sb.AppendLine();

            sb.AppendFormat(Keywords.ProgressivePumpTemplate, pcp.GetCrvName(), EngineHelper.Format(Keywords.NominalRate,
                ModelUnitConverterFactory.UnitConverter.FlowingLiquidFlowrateToEngine(pcp.NominalFlowRate), false, string.Empty));
            sb.AppendLine();

            // Sorting once by descending flowrate keeps all four arrays in the same order, so
            // index i in each array describes the same curve point. For example, points with
            // flowrates 10, 30 and 20 are written as 30, 20, 10.
            var performanceItems = pcp.CatalogData.PerformanceCurve.OrderByDescending(i => i.Flowrate).ToList();
            var flowRates = new List<double>();
            var heads = new List<double>();
            var powers = new List<double>();
            var torques = new List<double>();

            // Each point adds one converted value to each list, so the four arrays always have
            // equal length; an empty curve leaves all four empty.
            foreach (var curveData in performanceItems)
            {

                heads.Add(ModelUnitConverterFactory.UnitConverter.LengthToEngine(curveData.Head));
                flowRates.Add(ModelUnitConverterFactory.UnitConverter.LiquidFlowrateToEngine(curveData.Flowrate));
                powers.Add(ModelUnitConverterFactory.UnitConverter.PowerToEngine(curveData.Power));
                torques.Add(ModelUnitConverterFactory.UnitConverter.TorqueToEngine(curveData.Torque));

            }

            // The array lines are written in the order flowrate, head, power, torque.
            sb.AppendFormat(Keywords.ProgressivePumpTemplateArray, pcp.GetCrvName(), GenerateArrayValuesLine(flowRates));
            sb.AppendLine();

            sb.AppendFormat(Keywords.ProgressivePumpTemplateArray, pcp.GetCrvName(), GenerateArrayValuesLine(heads));
            sb.AppendLine();

            sb.AppendFormat(Keywords.ProgressivePumpTemplateArray, pcp.GetCrvName(), GenerateArrayValuesLine(powers));
            sb.AppendLine();

            sb.AppendFormat(Keywords.ProgressivePumpTemplateArray, pcp.GetCrvName(), GenerateArrayValuesLine(torques));
            sb.AppendLine();

            // Any NaN factor falls back to 1. For example, a slip factor of NaN is written as 1,
            // while 0.9 is written unchanged.
            var slip = DataHelper.ValueOrDefaultIfNaN(pcp.SlipFactor, 1d);
            var headFactor = DataHelper.ValueOrDefaultIfNaN(pcp.HeadFactor, 1d);
            var flowrateFactor = DataHelper.ValueOrDefaultIfNaN(pcp.FlowrateFactor, 1d);
            var powerFactor = DataHelper.ValueOrDefaultIfNaN(pcp.PowerFactor, 1d);
            // The main code must be set before AddMainCode and the sub code calls that read it.
            _mainCode = Keywords.ProgressivePumpKeyword;
            var pcpKeyword = AddMainCode(_mainCode);
            // The curve name is wrapped in double quotes.
            pcpKeyword = AddSubCodeAndValue(pcpKeyword, Keywords.PumpCrvField, $"\"{pcp.GetCrvName()}\"");
            // The factor sub codes pass Keywords.None as their measurement.
            pcpKeyword = AddSubCodeAndValue(pcp, pcpKeyword, Keywords.SlipSubCode, Keywords.None, slip);
            pcpKeyword = AddSubCodeAndValue(pcp, pcpKeyword, Keywords.FlowFactorSubCode, Keywords.None, flowrateFactor);
            pcpKeyword = AddSubCodeAndValue(pcp, pcpKeyword, Keywords.HeadFactorSubCode, Keywords.None, headFactor);
            pcpKeyword = AddSubCodeAndValue(pcp, pcpKeyword, Keywords.PowerFactorSubCode, Keywords.None, powerFactor);
            sb.AppendLine(pcpKeyword);

            // The pump's operating speed is used unless an optimizer boundary pair for its well
            // head gives a non-NaN speed. For example, a pump speed of 300 and an optimizer speed
            // of 250 writes 250, and an optimizer speed of NaN keeps 300.
            var pumpSpeed = pcp.OperatingSpeed;
            var optimizerBoundaryPair = GetOptimizerBoundaryPair(pcp.WellString.Borehole.WellHead, Operation);
            if (optimizerBoundaryPair != null && optimizerBoundaryPair.PCPOperatingSpeed.IsNotNaN())
                pumpSpeed = optimizerBoundaryPair.PCPOperatingSpeed;
            sb.AppendLine(Keywords.SeparatorLine);
            // Switching the main code makes the following sub code lookups use the performance
            // keyword.
            _mainCode = Keywords.ProgressivePumpPerf;
            var pcpPerfKeyword = AddMainCode(_mainCode);
            pcpPerfKeyword = AddSubCodeAndValue(pcpPerfKeyword, Keywords.PumpCrvField, $"\"{pcp.GetCrvName()}\"");
            pcpPerfKeyword = AddSubCodeAndValue(pcpPerfKeyword, Keywords.UseViscosityCorr, pcp.UseViscosityCorrection ? Keywords.True : Keywords.False);
            pcpPerfKeyword = AddSubCodeAndValue(pcp, pcpPerfKeyword, Keywords.OperatingSpeed, Keywords.SpeedDisplay, pumpSpeed);
            // The top-drive diameter is written only for top-drive pumps, and its value comes from
            // the rod diameter.
            pcpPerfKeyword = AddSubCodeAndValueIf(pcp.IsTopDrive, pcp, pcpPerfKeyword, Keywords.TopDriveDiameter, Keywords.LengthDisplay, pcp.RodDiameter);
            pcpPerfKeyword = AddLabel(pcpPerfKeyword, pcp.Name);
            // Both coefficients are written together or not at all, by the same test; only
            // coefficient B carries a unit symbol.
            pcpPerfKeyword = AddSubCodeAndValueIf(HasPowerCorrectionFactors(pcp), pcp, pcpPerfKeyword, Keywords.PowerCorrectionCoeffA, Keywords.None, pcp.CoefficientA);
            pcpPerfKeyword = AddSubCodeAndValueIf(HasPowerCorrectionFactors(pcp), pcp, pcpPerfKeyword, Keywords.PowerCorrectionCoeffB, Keywords.UnitlessDisplaySymbol, pcp.CoefficientB,
                Helper.GetEngineDisplaySymbol(Keywords.UnitlessDisplaySymbol));
            // The UID line is appended after all sub codes.
            pcpPerfKeyword = AddUidLine(pcpPerfKeyword, _mainCode, pcp);
            sb.AppendLine(pcpPerfKeyword);

            sb.AppendLine();
            sb.AppendFormat(Keywords.ProgressivePumpCommentTemplate, pcp.Manufacturer, pcp.GetCrvName());
            sb.AppendLine();
            sb.AppendLine(Keywords.SeparatorLine);

            return sb.ToString();
        }

        /// <summary>
        /// Requires power correction to be exactly true and both coefficients to be numbers. If
        /// either coefficient is NaN, neither is written.
        /// </summary>
        private bool HasPowerCorrectionFactors(PCP pcp)
        {
            return pcp.PowerCorrection == true &&
                   pcp.CoefficientA.IsNotNaN() &&
                   pcp.CoefficientB.IsNotNaN();
        }

        /// <summary>
        /// Uses the operation's stored keyword text for this pump and sub code if there is any.
        /// When the operation is null or the text is empty, it generates the text from the pump id,
        /// the current _mainCode, the sub code, the measurement and the value.
        /// </summary>
        protected string AddSubCodeAndValue(PCP pcp, string line, string subCode, string measurement, double dValue,
                                            string unit = "")
        {
            var subCodeAndValue = Operation?.GetPcpKeywordText(pcp, subCode);
            if (string.IsNullOrEmpty(subCodeAndValue))
                subCodeAndValue = GenerateLine(pcp.Id, _mainCode, subCode, measurement, dValue);
            line += subCodeAndValue;
            // The unit and a trailing space are appended only when a unit is given and no sub code
            // keyword already exists under the current main code.
            var subCodeAlreadyExists = !string.IsNullOrEmpty(GetSubCodeKeyword(pcp.Id, _mainCode, subCode));

            return string.IsNullOrEmpty(unit) || subCodeAlreadyExists ? line : line + unit + Keywords.Space;
        }

        /// <summary>
        /// Returns the line unchanged when the condition is false.
        /// </summary>
        private string AddSubCodeAndValueIf(bool condition, PCP pcp, string line, string subCode, string measurement,
                                            double dValue, string unit = "")
        {
            if (!condition)
                return line;

            return AddSubCodeAndValue(pcp, line, subCode, measurement, dValue, unit);
        }
    }
}
