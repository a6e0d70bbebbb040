/*
 * Writes the engine input text for a perforation that uses a back-pressure completion model; the
 * base class factory picks this writer for that model. The profile starts with the main code and
 * static pressure, then adds sub-codes C and N, a label, a UID line and the closing terminator, in
 * that order.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Writers.CompletionWriter
{
    using System.Collections.Generic;

    /// <summary>
    /// Class for back pressure completion writer
    /// </summary>
    internal class euozujet1g50h0r7gz4j5i1y76ge : g1r94qq_d172o0n4
    {
        public euozujet1g50h0r7gz4j5i1y76ge(Velroren.Production.Engineering.Model.StandardDomain.Operation operation, IReadOnlyDictionary<string, string> mainCodeItems, EngineUIDGenerator engineUIDGenerator, Dictionary<int, KeywordInfo> keywordInfo, bool ignoreInactive)
            : base(operation, mainCodeItems, engineUIDGenerator, keywordInfo, ignoreInactive)
        {
        }

        protected override string GenerateProfileLines(IBoundaryPairExtension condition)
        {
            // The cast holds because the factory only builds this writer for a
            // BackPressureCompletionModel.
            BackPressureCompletionModel model = (BackPressureCompletionModel)Perforation.CompModel;

            string fullInputLines = GenerateMainCodeAndPwStatic(this.MainCode, condition);
            double backPressureConstant = model.GetBackPressureConstantInFieldUnit();
            // The unit text is appended only when no sub-code keyword exists for this perforation.
            fullInputLines = AddSubCodeAndValue(fullInputLines, Keywordcodes.C, Measurementcodes.Constant, backPressureConstant, "psi/MMscf/d");
            // No unit is passed for N, so none is ever appended.
            fullInputLines = AddSubCodeAndValue(fullInputLines, Keywordcodes.N, Measurementcodes.Constant, model.SlopeN);
            fullInputLines = AddLabel(fullInputLines);
            fullInputLines = AddUidLine(fullInputLines);

            return FormatReturnStatement(fullInputLines);
        }

        protected override string MainCode
        {
            get { return Symbolcodes.B; }
        }
    }
}
