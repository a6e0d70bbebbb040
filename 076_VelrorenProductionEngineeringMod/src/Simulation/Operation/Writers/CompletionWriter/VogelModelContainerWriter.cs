/*
 * Builds the keyword text for a perforation whose completion model is a Vogel model. The main code
 * and static pressure line from the base writer get the Vogel coefficient and the absolute open
 * flow potential, followed by a label and a UID line. FormatReturnStatement then shapes the
 * returned text.
 */
using System.Collections.Generic;

namespace Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Writers.CompletionWriter
{
    /// <summary>
    /// Writer for SimpleVogel container
    /// </summary>
    internal class VogelModelContainerWriter : PerforationContainerWriter
    {
        public VogelModelContainerWriter(Velroren.Production.Engineering.Model.StandardDomain.Operation operation, IReadOnlyDictionary<string, string> mainCodeItems, EngineUIDGenerator engineUIDGenerator, Dictionary<int, KeywordInfo> keywordInfo, bool ignoreInactive)
          : base(operation, mainCodeItems, engineUIDGenerator, keywordInfo, ignoreInactive)
        {
        }

        protected override string GenerateProfileLines(
          IBoundaryPairExtension condition)
        {
            // The as cast gives null for any other model type, and reading VogelCoefficient then
            // throws a NullReferenceException.
            VogelModel perforation = this.Perforation.CompModel as VogelModel;
            string str = this.GenerateMainCodeAndPwStatic(MainCode, condition);
            // The calls run from the innermost outward: the coefficient is added first, then the
            // open flow potential, then the label, and the UID line last.
            string returnStatement = this.AddUidLine(this.AddLabel(this.AddSubCodeAndValue(this.AddSubCodeAndValue(str, "VOGEL", "0.2", perforation.VogelCoefficient, "PSTD"), "VOGELFOPEN", "800", perforation.AbsoluteOpenFlowPotential, "SM3DAY")));
            return this.FormatReturnStatement(returnStatement);
        }

        /// <summary>
        /// Main code
        /// </summary>
        protected override string MainCode => "";
    }
}
