/*
 * Writes one profile line for a Fetkovitch equation completion: the fixed lineFetkC7 main code and
 * the condition's part from GenerateMainCodeAndPwStatic, then the absolute open flow potential and
 * N exponent, then a label and a UID line, with the result passed through FormatReturnStatement.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Writers.CompletionWriter
{
    using System.Collections.Generic;

    internal class FetkovitchCompletionWriter : g1r94qq_d172o0n4
    {
        public FetkovitchCompletionWriter(Velroren.Production.Engineering.Model.StandardDomain.Operation operation, IReadOnlyDictionary<string, string> mainCodeItems, EngineUIDGenerator engineUIDGenerator, Dictionary<int, KeywordInfo> keywordInfo, bool ignoreInactive)
            : base(operation, mainCodeItems, engineUIDGenerator, keywordInfo, ignoreInactive)
        {
        }

        protected override string GenerateProfileLines(IBoundaryPairExtension condition)
        {
            // The cast uses as, and the model's properties are read on the following lines.
            FetkovitchEquationModel model = base.Perforation.CompModel as FetkovitchEquationModel;
            string line = GenerateMainCodeAndPwStatic(MainCode, condition);
            line = AddSubCodeAndValue(line, "LineFETK7OFP", "1mFlowPot", model.AbsoluteOpenFlowPotential, "");
            line = AddSubCodeAndValue(line, "LineFETK7NEXPO", "1mDimensionless", model.NExponent, "");
            line = AddLabel(line);
            line = AddUidLine(line);
            return FormatReturnStatement(line);
        }

        /// <summary>
        /// Constant main code; GenerateProfileLines reads it for its single line.
        /// </summary>
        protected override string MainCode
        {
            get
            {
                return "lineFetkC7";
            }
        }
    }
}
