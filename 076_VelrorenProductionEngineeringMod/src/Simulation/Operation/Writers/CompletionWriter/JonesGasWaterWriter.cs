using System.Collections.Generic;
using static Velroren.Production.Engineering.Model.StandardDomain.Operation;

namespace Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Writers.CompletionWriter
{
    /// <summary>
    /// The writer class for the Jones gas-water completion model
    /// </summary>
    internal class JonesGasWaterWriter : g1r94qq_d172o0n4
    {     
        #region Constructors

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="operation">Operation instance</param>
        /// <param name="mainCodeItems">Dictionary of resource strings to use with the calculated values</param>
        /// <param name="engineUIDGenerator">The UID generator for the engine</param>
        /// <param name="keywordInfo">Keyword Info Collection</param>
        /// <param name="ignoreInactive">Flag for ignoring inactive perforations</param>
        public JonesGasWaterWriter(
            PetroleumOperation operation,
            IReadOnlyDictionary<string, string> mainCodeItems,
            EngineUIDGenerator engineUIDGenerator,
            Dictionary<int, KeywordInfo> keywordInfo,
            bool ignoreInactive) : 
            base(operation, mainCodeItems, engineUIDGenerator, keywordInfo, ignoreInactive)
        {

        }

        #endregion
        #region CompletionWriter Implementation

        /// <summary>
        /// Generates completion model IPR type prediction options
        /// </summary>
        /// <param name="condition">The boundary pair condition to note</param>
        /// <returns>The completion model lines</returns>
        protected override string GenerateProfileLines(IBoundaryPairExtension condition)
        {

            JonesCompletionModel cModel = Perforation.CompModel as JonesCompletionModel;
            string ret =
                GenerateMainCodeAndPwStatic(MainCode, condition);

            if (cModel.IsGasModel)
            {

                ret =
                    AddSubCodeAndValue(ret, EngineKeywords.GasCoefficientASubCode, 
                        EngineKeywords.GasCoefficientAUnit,
                        cModel.GasCoefficientA);
                ret =
                    AddSubCodeAndValue(ret, EngineKeywords.GasCoefficientBSubCode, EngineKeywords.GasCoefficientBUnit,
                        cModel.GasCoefficientB);

            }
            else
            {

                ret =
                    AddSubCodeAndValue(ret, EngineKeywords.LiquidCoefficientASubCode, 
                        EngineKeywords.LiquidCoefficientAUnit,
                        cModel.LiquidCoefficientA);
                ret =
                    AddSubCodeAndValue(ret, EngineKeywords.LiquidCoefficientBSubCode, EngineKeywords.LiquidCoefficientBUnit,
                        cModel.LiquidCoefficientB);

            }

            ret =
                AddLabel(ret);
            ret =
                AddUidLine(ret);
            return FormatReturnStatement(ret);

        }

        /// <summary>
        /// Gets the main code
        /// </summary>
        protected override string MainCode
        {
            get
            {
                return EngineKeywords.JonesMainCode;
            }
        } 
        #endregion
    }
}
