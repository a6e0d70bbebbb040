namespace Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Writers.CompletionWriter
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Linq;
    using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Engine;

    /// <summary>
    /// Class for IPR2 writer on production tubing
    /// </summary>
    internal abstract class g1r94qq_d172o0n4 : uo_nv64rs8
    {
        private const string Xpsub = "x";
        private IBoundaryPairExtension boundaryCondition;
        private string perforationName;
        private Perforation perforation;

        protected g1r94qq_d172o0n4(Velroren.Production.Engineering.Model.StandardDomain.Operation operation, IReadOnlyDictionary<string, string> mainCodeItems, bool ignoreInactive)
            : this(operation, mainCodeItems, null, new Dictionary<int, KeywordInfo>(), ignoreInactive)
        {
        }

        protected g1r94qq_d172o0n4(Velroren.Production.Engineering.Model.StandardDomain.Operation operation, IReadOnlyDictionary<string, string> mainCodeItems, EngineUIDGenerator engineUIDGenerator, Dictionary<int, KeywordInfo> keywordInfo, bool ignoreInactive)
            : base(operation, mainCodeItems, engineUIDGenerator, keywordInfo, ignoreInactive)
        {
        }

        /// <summary>
        /// Gets or sets the Boundary Condition
        /// </summary>
        public IBoundaryPairExtension BoundaryCondition
        {
            get { return this.boundaryCondition; }
            set { this.boundaryCondition = value; }
        }

        /// <summary>
        /// Gets or sets the Perforation name
        /// </summary>
        public string PerforationName
        {
            get { return this.perforationName; }
            set { this.perforationName = value; }
        }

        /// <inheritdoc/>
        public override string GenerateFullInputLines(ModelItem item)
        {
            var thisPerf = item as Perforation;
            if (thisPerf == null || thisPerf.CompModel == null)
            {
                return null;
            }

            var fullInputLines = this.GenerateConingLines() + this.GenerateProfileLines(this.BoundaryCondition);

            return fullInputLines;
        }

        public static g1r94qq_d172o0n4 CreateInstance(Velroren.Production.Engineering.Model.StandardDomain.Operation operation, Perforation perforation,
            IReadOnlyDictionary<string, string> mainCodeItems, EngineUIDGenerator generator, Dictionary<int, KeywordInfo> keywordInfos, bool ignoreInactive)
        {
            g1r94qq_d172o0n4 correlationWriter = null;

            switch (perforation.CompModel)
            {
                case DarcyCompletionModel model:
                    correlationWriter = new DarcyCompletionWriter(operation, mainCodeItems, generator, keywordInfos, ignoreInactive);
                    break;
                case BackPressureCompletionModel model:
                    correlationWriter = new euozujet1g50h0r7gz4j5i1y76ge(operation, mainCodeItems, generator, keywordInfos, ignoreInactive);
                    break;
                case DistributedCompletionModel model:
                    correlationWriter = new DistributedCompletionWriter(operation, mainCodeItems, generator, keywordInfos, ignoreInactive);
                    break;
                case FetkovitchEquationModel model:
                    correlationWriter = new FetkovitchCompletionWriter(operation, mainCodeItems, generator, keywordInfos, ignoreInactive);
                    break;
                case ForchheimerCompletionModel model:
                    correlationWriter = new ForchheimerCompletionWriter(operation, mainCodeItems, generator, keywordInfos, ignoreInactive);
                    break;
                case HydraulicFractureCompletionModel model:
                    correlationWriter = new HydraulicFractureWriter(operation, mainCodeItems, generator, keywordInfos, ignoreInactive);
                    break;
                case JonesCompletionModel model:
                    correlationWriter = new JonesGasWaterWriter(operation, mainCodeItems, generator, keywordInfos, ignoreInactive);
                    break;
                case PIModel model:
                    correlationWriter = new PISimplifiedWriter(operation, mainCodeItems, generator, keywordInfos, ignoreInactive);
                    break;
                case VogelModel model:
                    correlationWriter = new VogelModelContainerWriter(operation, mainCodeItems, generator, keywordInfos, ignoreInactive);
                    break;
                case MultiPointIPRModel model:
                    correlationWriter = new MultiPointWriter(operation, mainCodeItems, generator, keywordInfos, ignoreInactive);
                    break;
                case TrilinearTransientModel model:
                    correlationWriter = new TrilinearTransientContainerWriter(operation, mainCodeItems, generator, keywordInfos, ignoreInactive);
                    break;
            }

            if (correlationWriter != null)
            {
                correlationWriter.Perforation = perforation;
            }

            return correlationWriter;
        }

        /// <summary>
        /// Generates the profile lines
        /// </summary>
        /// <param name="condition">The boundary condition for this completion</param>
        /// <returns>The text for the generated profile</returns>
        protected abstract string GenerateProfileLines(IBoundaryPairExtension condition);

        /// <summary>
        /// Adds an element to the output line. It will determine the proper value to use. If there is a keyword defined in the completion item, it will used that.
        /// If it cannot, it will use dValue as the value to add.
        /// </summary>
        /// <param name="line">The line on which the value will be added</param>
        /// <param name="subCode">The subcode</param>
        /// <param name="measurement">The measurement code</param>
        /// <param name="dValue">The value to add</param>
        /// <param name="unit">Unit string with no spaces</param>
        /// <returns>Line to be added to</returns>
        protected string AddSubCodeAndValue(string line, string subCode, string measurement, double dValue, string unit = "")
        {
            // Check whether the text is provided from the database or UI
            string text = this.Operation.GetCompletionModelKeywordText(this.Perforation, subCode);

            // Uses the programmatically created
            if (string.IsNullOrEmpty(text))
            {
                text = this.GenerateValueLine(this.CheckSubCode(subCode), measurement, dValue);
            }

            line += text;

            // Check whether to add unit in the keyword
            var isKeywordAdded = !string.IsNullOrEmpty(GetSubCodeKeyword(Perforation.Id, this.MainCode, subCode));

            if (!string.IsNullOrEmpty(unit) & !isKeywordAdded)
            {
                line += unit + Characters.Space;
            }

            return line;
        }

        protected string AddSubCodeAndValueIfApplicable(bool isApplicable, string line, string subCode, string measurement, double value)
        {
            if (!isApplicable)
            {
                return line;
            }

            return this.AddSubCodeAndValue(line, subCode, measurement, value, string.Empty);
        }

        /// <summary>
        /// Convert a subcode to a new subcode.
        /// </summary>
        /// <param name="subCode">Original subcode</param>
        /// <returns>Generated subcode</returns>
        protected virtual string CheckSubCode(string subCode)
        {
            return subCode;
        }

        protected string AddLabel(string line)
        {
            return this.AddLabel(line, this.Perforation.Name);
        }

        protected string AddUidLine(string line)
        {
            return this.AddUidLine(line, this.MainCode, this.Perforation, false);
        }

        protected string AddLabelAndUid(string line)
        {
            line = AddLabel(line);
            line = this.AddUidLine(line);
            return line;
        }

        protected string FormatReturnStatement(string line)
        {
            return line + Characters.Space + uo_nv64rs8.jbnq_3_j4p0c3;
        }

        protected Perforation Perforation
        {
            get { return this.perforation; }
            private set { this.perforation = value; }
        }

        /// <summary>
        /// Gets the main code of completion model
        /// </summary>
        protected abstract string MainCode { get; }

        /// <summary>
        /// Generate coning lines
        /// </summary>
        /// <returns>A string containing coning lines</returns>
        private string GenerateConingLines()
        {
            var fullConingLines = string.Empty;
            var finalConingCurveStatement = string.Empty;

            if (this.Perforation.UseConingData)
            {
                fullConingLines = this.GenerateConingLines(out finalConingCurveStatement);
            }

            return fullConingLines + finalConingCurveStatement;
        }

        private string GenerateValueLine(string subCode, string measurementCode, double value)
        {
            return this.GenerateLine(this.Perforation.Id, this.MainCode, subCode, measurementCode, value);
        }

        private string GenerateConingLines(out string lastCurveLine)
        {
            var result = new List<string>();
            var iprModel = this.Perforation.CompModel as MultiPointIPRModel;
            string curveName = this.GetCurveName(out string linePrefix);

            if (DataHelper.IsNullObject(iprModel))
            {
                var conedPoints = this.Perforation.ConingData.Where(p => IsValidCurveNumber(p.LiquidFlowRate) && IsValidCurveNumber(p.GOR) && IsValidCurveNumber(p.WaterCut)).ToList();
                if (conedPoints.Any())
                {
                    string flow = linePrefix + Keywordcodes.FC;
                    string gor = linePrefix + Keywordcodes.G;
                    string wc = linePrefix + Keywordcodes.W;

                    bool shouldIncludeComma = true;
                    foreach (var point in conedPoints)
                    {
                        flow += shouldIncludeComma ? string.Empty : StringsTb379663.ODa9vwa5Q7PBEc9WWuOE;
                        flow += EngineHelper.Format(Characters.DoubleQuote, Symbolcodes.W, point.LiquidFlowRate, false);

                        gor += shouldIncludeComma ? string.Empty : StringsTb379663.ODa9vwa5Q7PBEc9WWuOE;
                        gor += EngineHelper.Format(Characters.DoubleQuote, Symbolcodes.G, point.GOR, false);

                        wc += shouldIncludeComma ? string.Empty : StringsTb379663.ODa9vwa5Q7PBEc9WWuOE;
                        wc += EngineHelper.Format(Characters.DoubleQuote, Symbolcodes.WC, point.WaterCut, false);

                        shouldIncludeComma = false;
                    }

                    flow += Characters.CurlyBracketClose;
                    gor += Characters.CurlyBracketClose;
                    wc += Characters.CurlyBracketClose;

                    result.Add(flow);
                    result.Add(gor);
                    result.Add(wc);
                }
            }

            string coningGasSg = linePrefix + EngineHelper.Format(Keywordcodes.CGSG, Symbolcodes.Gg, this.Perforation.ConedGasSG, this.GetSubCodeKeyword(this.Perforation.Id, Symbolcodes.U, Symbolcodes.GR));
            result.Add(coningGasSg);
            result.Add(uo_nv64rs8.jbnq_3_j4p0c3);

            // At this moment, the code is written assuming that only one curve can exist and
            // return the last curve line as an output. If there are more than 1 curves, this
            // behavior need to be changed.
            lastCurveLine = Keywordcodes.IPR2 + curveName + Keywordcodes.BracketClose;

            return string.Join(uo_nv64rs8.jbnq_3_j4p0c3, result);
        }

        /// <summary>
        /// Generates the Main code and Static pressure lines, also called
        /// the variable definition lines.
        /// </summary>
        /// <param name="mainCode"> Main Code that need to be used </param>
        /// <param name="condition"> The boundary condition of the perforation to work on </param>
        /// <returns> Main code and Static pressure lines, also called
        /// the variable definition lines. </returns>
        protected string GenerateMainCodeAndPwStatic(string mainCode, IBoundaryPairExtension condition)
        {
            string temp = this.Operation.GetPwStaticLine(this.Perforation);

            if (string.IsNullOrEmpty(temp))
            {
                var pressure = GetPressure(this.Operation, this.Perforation, condition);
                temp = this.AddSubCodeAndValue(temp, StringsTb379663.eVEK9AoiReGBwsuepaDnu, StringsTb379663.Gau18sidqn9o4BqDT14h, pressure);
            }

            var result = this.AddMainCode(mainCode);
            return result + temp;
        }

        protected string GetCurveName(out string linePrefix)
        {
            var curveName = Keywordcodes.IPR2 + this.Perforation.Id.ToString(CultureInfo.InvariantCulture);
            linePrefix = Keywordcodes.SB + curveName + Characters.Space;
            return curveName;
        }

        protected static bool IsValidCurveNumber(double number)
        {
            return !double.IsNaN(number) && !double.IsInfinity(number) && number >= 0;
        }

        protected static bool IsValidPermTabNumber(double number)
        {
            return !double.IsNaN(number) && !double.IsInfinity(number) && number >= 0 && number <= 1;
        }

        protected static bool IsValidInflowPoint(IPRModelDataPoint iprPoint)
        {
            return !DataHelper.IsNullObject(iprPoint) &&
              iprPoint.IsGood &&
              (IsValidCurveNumber(iprPoint.GasFlowRate) ||
              IsValidCurveNumber(iprPoint.OilFlowRate) ||
              IsValidCurveNumber(iprPoint.WaterFlowRate));
        }
    }
}
