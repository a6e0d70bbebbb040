using System.Collections.Generic;
using System.Linq;
using System.Text;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Engine;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.KeywordConverter;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.MemoryResidentEngine;

namespace Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Writers
{
    using Operation = Velroren.Production.Engineering.Model.StandardDomain.Operation;
    using Keywords = Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Writers.WriterKeywords;

    /// <summary>
    /// Written for the build: the writer of an ESP's engine lines, for the well equipment writer
    /// (an ESP of the model) and for the ESP descriptions of the memory-resident engine. It writes
    /// as the PCP writer writes its pump: the gas separator, the catalog curve of the pump at its
    /// base speed and stages, and the PUMP keyword with the operating values and the factors that
    /// the engine applies to the curve. A sub code that the operation gives a text for (a
    /// sensitivity or a calibration parameter) takes that text.
    /// </summary>
    internal class ESPProfileLineGenerator : FullInputWriterBase
    {
        public ESPProfileLineGenerator(Operation operation, bool ignoreInactive)
            : this(operation, ReadOnlyDictionaryExtension.Empty<string, string>(), ignoreInactive) { }

        public ESPProfileLineGenerator(Operation operation, IReadOnlyDictionary<string, string> mainCodeItems, bool ignoreInactive)
            : this(operation, mainCodeItems, null, new Dictionary<int, KeywordInfo>(), ignoreInactive) { }

        public ESPProfileLineGenerator(Operation operation, IReadOnlyDictionary<string, string> mainCodeItems,
            EngineUIDGenerator engineUIDGenerator, Dictionary<int, KeywordInfo> keywordInfo, bool ignoreInactive)
            : base(operation, mainCodeItems, engineUIDGenerator, keywordInfo, ignoreInactive) { }

        /// <summary>Writes the pump's plot flag (PLOT = on).</summary>
        public bool PlotOn { get; set; }

        /// <summary>The ESP is the one an ESP design changes: its lines carry no uid, so that the
        /// design can find them in the input and put its own in their place.</summary>
        public bool ModifyESP { get; set; }

        /// <summary>The gas that the ESP's gas separator takes off is recombined at the well head.</summary>
        public bool RecombineGasAtWellHead { get; private set; }

        /// <summary>The ESP sits in an advanced well.</summary>
        public bool IsAdvancedWell(ModelItem item)
        {
            var wellHead = (item as Equipment)?.WellString?.Borehole?.WellHead;
            return wellHead != null && wellHead.IsAdvancedType();
        }

        public override string GenerateFullInputLines(ModelItem item)
        {
            var esp = item as ESP;
            if (esp == null || !IsActive(esp))
                return string.Empty;
            return GenerateFullInputLines(new ESPDescription(esp) { PlotOn = PlotOn });
        }

        /// <summary>The curve and the ESP lines of a described ESP.</summary>
        public string GenerateFullInputLines(IImplESPDescription esp)
        {
            if (esp == null || !esp.IsActive)
                return string.Empty;
            return GenerateCurveLines(esp) + GenerateESPLines(esp);
        }

        /// <summary>The gas separator and PUMP keyword lines of a described ESP.</summary>
        public string GenerateESPLines(IImplESPDescription esp)
        {
            var sb = new StringBuilder();
            var mainCode = KeywordConstants.MainCode_Pump;

            if (esp.HasGasSeparator)
            {
                sb.AppendFormat(Keywords.GasSeparator, ModelUnitConverterFactory.UnitConverter.EfficiencyToEngine(esp.GasSeparatorEfficiency), esp.GasSeparatorName);
                if (!ModifyESP)
                    sb.Append(AddUidLine(string.Empty, Keywords.GasSeparator, esp));
                sb.AppendLine();
                RecombineGasAtWellHead = esp.RecombineGas;
            }

            var line = AddMainCode(mainCode);
            line = AddSubCodeAndValue(line, KeywordConstants.SubCode_Name, $"\"{esp.GetCurveName()}\"");
            line = AddEspSubCode(esp, line, mainCode, KeywordConstants.SubCode_Stages, string.Empty, esp.NumberStages);
            line = AddEspSubCode(esp, line, mainCode, KeywordConstants.SubCode_Frequency, string.Empty, esp.MainOperatingFrequency);
            line = AddEspSubCode(esp, line, mainCode, KeywordConstants.SubCode_Speed, Keywords.SpeedDisplay, esp.BaseSpeed);
            line = AddEspSubCode(esp, line, mainCode, KeywordConstants.SubCode_QFactor, string.Empty, DataHelper.ValueOrDefaultIfNaN(esp.FlowrateFactor, 1d));
            line = AddEspSubCode(esp, line, mainCode, KeywordConstants.SubCode_HeadFactor, string.Empty, DataHelper.ValueOrDefaultIfNaN(esp.HeadFactor, 1d));
            line = AddEspSubCode(esp, line, mainCode, KeywordConstants.SubCode_PwrFactor, string.Empty, DataHelper.ValueOrDefaultIfNaN(esp.PowerFactor, 1d));
            if (esp.PermanentMagnetFactor)
                line = AddSubCodeAndValue(line, KeywordConstants.SubCode_Poles, esp.NumberOfPoles);
            else
                line = AddEspSubCode(esp, line, mainCode, KeywordConstants.SubCode_SlipFactor, string.Empty, esp.SlippageFactor);
            line = AddSubCodeAndValue(line, KeywordConstants.SubCode_ViscCorr, esp.UseViscosityCorrection ? esp.ViscosityCorrection : KeywordConstants.ValueCode_None);
            line = AddSubCodeAndFlagValue(line, KeywordConstants.SubCode_StageCalcs, esp.UseStageByStageCalc);
            if (esp.PowerCorrection && esp.CoefficientA.IsNotNaN() && esp.CoefficientB.IsNotNaN())
            {
                line = AddEspSubCode(esp, line, mainCode, KeywordConstants.SubCode_PowerA, string.Empty, esp.CoefficientA);
                line = AddEspSubCode(esp, line, mainCode, KeywordConstants.SubCode_PowerB, string.Empty, esp.CoefficientB);
            }
            line = AddSubCodeAndValueIfApplicable(PlotOn || esp.PlotOn, line, KeywordConstants.SubCode_Plot, KeywordConstants.ValueCode_On);
            line = AddLabel(line, esp.Name);
            if (!ModifyESP)
                line = AddUidLine(line, mainCode, esp);
            sb.AppendLine(line);
            return sb.ToString();
        }

        /// <summary>The catalog curve of the pump: rate, head and power at its base speed and stages.</summary>
        private static string GenerateCurveLines(IImplESPDescription esp)
        {
            var rates = new List<double>();
            var heads = new List<double>();
            var powers = new List<double>();
            var baseStages = esp.BaseStages == 0 ? 1 : esp.BaseStages;
            foreach (var point in esp.PerformanceCurve)
            {
                var rate = point.GetOperationRate(esp.BaseSpeed, esp.BaseSpeed, 1d);
                var head = point.GetOperationHead(esp.BaseSpeed, esp.BaseSpeed, baseStages, baseStages, 1d);
                var power = point.GetOperationPower(esp.BaseSpeed, esp.BaseSpeed, baseStages, baseStages, 1d);
                if (double.IsNaN(rate) || double.IsNaN(head))
                    continue;
                rates.Add(ModelUnitConverterFactory.UnitConverter.LiquidFlowrateToEngine(rate));
                heads.Add(ModelUnitConverterFactory.UnitConverter.LengthToEngine(head));
                powers.Add(ModelUnitConverterFactory.UnitConverter.PowerToEngine(power));
            }

            var sb = new StringBuilder();
            sb.AppendLine(Keywords.SeparatorLine);
            sb.AppendLine(string.Format("CURVE-DATA {0} STAGES={1}", esp.GetCurveName(), baseStages));
            sb.AppendLine(string.Format("CATALOG-PERFDATA {0} FLOWRATE-MAIN={1}", esp.GetCurveName(), GenerateArrayValuesLine(rates)));
            sb.AppendLine(string.Format("CATALOG-PERFDATA {0} HEAD={1}", esp.GetCurveName(), GenerateArrayValuesLine(heads)));
            sb.AppendLine(string.Format("CATALOG-PERFDATA {0} POWER={1}", esp.GetCurveName(), GenerateArrayValuesLine(powers)));
            sb.AppendLine(string.Format("CATALOG-DATA {1} MANUFACTURER=\"{0}\" CURVE-NO=\"{1}\"", esp.Manufacturer, esp.GetCurveName()));
            sb.AppendLine(Keywords.SeparatorLine);
            return sb.ToString();
        }

        private string AddEspSubCode(IImplESPDescription esp, string line, string mainCode, string subCode, string measurement, double value)
        {
            var text = Operation?.GetEspKeywordText(esp, subCode);
            return line + (string.IsNullOrEmpty(text) ? GenerateLine(esp.Id, mainCode, subCode, measurement, value) : text);
        }
    }
}
