using System.Collections.Generic;
using static Velroren.Production.Engineering.Model.StandardDomain.Operation;

namespace Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Writers.CompletionWriter
{
    /// <summary>
    /// The writer class for the productivity index completion model
    /// </summary>
    internal class PISimplifiedWriter : g1r94qq_d172o0n4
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
        public PISimplifiedWriter(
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
        /// Gets the main code
        /// </summary>
        protected override string MainCode
        {

            get
            {

                return EngineKeywords.PIMainCode;

            }

        }

        /// <summary>
        /// Generates completion model IPR type prediction options
        /// </summary>
        /// <param name="condition">The boundary pair condition to note</param>
        /// <returns>The completion model lines</returns>
        protected override string GenerateProfileLines(IBoundaryPairExtension condition)
        {

            //Create the model and the string to use
            PIModel cModel =
                Perforation.CompModel as PIModel;
            string ret =
                GenerateMainCodeAndPwStatic(MainCode, condition);

            //Add the properties
            if (cModel.IsGasModel)
            {

                ret =
                    AddSubCodeAndValue(ret, EngineKeywords.GasPISubCode, EngineKeywords.GasPIUnit,
                        cModel.GasPI);

            }
            else
            {

                ret =
                    AddSubCodeAndValue(ret, EngineKeywords.LiquidPISubCode, EngineKeywords.LiquidPIUnit,
                        cModel.LiquidPI);
                ret =
                    AddSubCodeAndValue(ret, EngineKeywords.VogelSubCode,
                        cModel.UseVogelBelowBubblepoint
                            ? EngineKeywords.VogelOn
                            : EngineKeywords.VogelOff);
                if (cModel.UseVogelBelowBubblepoint && cModel.UseVogelWaterCutCorrection)
                {

                    ret =
                        AddValue(ret, EngineKeywords.VogelWaterCutCorrection);

                }

            }

            ret =
                AddLabel(ret);
            ret =
                AddUidLine(ret);

            //Done
            return FormatReturnStatement(ret);

        } 
        #endregion
    }
}
