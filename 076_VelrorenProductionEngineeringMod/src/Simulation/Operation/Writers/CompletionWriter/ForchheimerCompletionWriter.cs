/*
 * Writes one profile line for a Forchheimer completion: the fixed lineVfl7 main code and the
 * condition's part from GenerateMainCodeAndPwStatic, then the F and A coefficients, then a label
 * and a UID line, with the result passed through FormatReturnStatement.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Writers.CompletionWriter
{
    using System.Collections.Generic;

    internal class ForchheimerCompletionWriter : g1r94qq_d172o0n4
    {
        public ForchheimerCompletionWriter(Velroren.Production.Engineering.Model.StandardDomain.Operation operation, IReadOnlyDictionary<string, string> mainCodeItems, EngineUIDGenerator engineUIDGenerator, Dictionary<int, KeywordInfo> keywordInfo, bool ignoreInactive)
            : base(operation, mainCodeItems, engineUIDGenerator, keywordInfo, ignoreInactive)
        {
        }

        protected override string GenerateProfileLines(IBoundaryPairExtension condition)
        {
            // A direct cast, so a CompModel of another type throws InvalidCastException here
            // before any text is built.
            ForchheimerCompletionModel model = (ForchheimerCompletionModel)base.Perforation.CompModel;
            string line = GenerateMainCodeAndPwStatic(MainCode, condition);
            line = AddSubCodeAndValue(line, "linevlf7ffactor", "1mFFactor", model.CoefficientF, "");
            line = AddSubCodeAndValue(line, "LineVFO7acoefft", "1mInertialityCoefft", model.CoefficientA, "");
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
                return "lineVfl7";
            }
        }
    }
}
