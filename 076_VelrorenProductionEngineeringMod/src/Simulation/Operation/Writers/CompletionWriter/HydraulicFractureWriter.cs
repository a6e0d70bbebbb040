using System.Collections.Generic;
using Velroren.Production.Engineering.Model.StandardDomain.Helpers.Internals;
using static Velroren.Production.Engineering.Model.StandardDomain.Operation;

namespace Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Writers.CompletionWriter
{
    /// <summary>
    /// The writer class for the Hydraulic Fracture completion model
    /// </summary>
    internal class HydraulicFractureWriter : g1r94qq_d172o0n4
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
        public HydraulicFractureWriter(
            PetroleumOperation operation, 
            IReadOnlyDictionary<string, string> mainCodeItems,
            EngineUIDGenerator engineUIDGenerator,
            Dictionary<int, KeywordInfo> keywordInfo, 
            bool ignoreInactive) : 
            base(operation, mainCodeItems, engineUIDGenerator, keywordInfo, ignoreInactive)
        {

        }

        #endregion

        #region Private Variables

        /// <summary>
        /// The main code
        /// </summary>
        private string _mainCode;

        #endregion
        /// <summary>
        /// Gets the main code
        /// </summary>
        protected override string MainCode
        {

            get
            {

                return _mainCode;

            }

        }

        /// <summary>
        /// Generates completion model IPR type prediction options
        /// </summary>
        /// <param name="condition">The boundary pair condition to note</param>
        /// <returns>The completion model lines</returns>
        protected override string GenerateProfileLines(IBoundaryPairExtension condition)
        {
            //The code
            System.Text.StringBuilder ex = new System.Text.StringBuilder();

            //Generate the model
            HydraulicFractureCompletionModel HF = Perforation.CompModel as HydraulicFractureCompletionModel;
            string mModel = GenerateFractureParameterLines(HF);
            ex.AppendLine(mModel);

            //Generate the general HF fluid flow model
            string gfModel = GenerateFlowModelLines(condition, HF);
            ex.AppendLine(gfModel);

            //ret
            return ex.ToString();

        }

        /// <summary>
        /// Generates the completion flow model lines of the hydraulic fracture inflow
        /// </summary>
        /// <param name="completionModel">The hydraulic fracture completion model</param>
        /// <param name="condition">The boundary pair condition to note</param>
        /// <returns>The completion model lines</returns>
        private string GenerateFlowModelLines(
            IBoundaryPairExtension condition,
            HydraulicFractureCompletionModel completionModel)
        {

            //Set the main code
            _mainCode = "CompletionFlowModel";

            //Add the main code with inputs and outputs
            string ret = 
                GenerateMainCodeAndPwStatic(MainCode, condition);

            //Add the reservoir and wellbore parameters
            ret = 
                AddSubCodeAndValue(ret, EngineKeywords.ReservoirPermeabilitySubCode, EngineKeywords.PermeabilityUnit, 
                completionModel.ReservoirPermeability);
            ret =
                AddSubCodeAndValue(ret, EngineKeywords.ReservoirThicknessSubCode, EngineKeywords.ThicknessUnit, 
                    completionModel.ReservoirThickness);
            ret =
                AddSubCodeAndValue(ret, EngineKeywords.WellboreDiameterSubCode, EngineKeywords.SmallLengthUnit,
                    completionModel.WellboreDiameter);
            ret =
                AddSubCodeAndValue(ret, EngineKeywords.ReservoirRadiusSubCode, EngineKeywords.RadiusUnit,
                    completionModel.ReservoirRadius);

            //Add the fluid description
            if (completionModel.IsGasModel)
            {

                ret = 
                    AddSubCodeAndValue(ret, EngineKeywords.FluidSubCode, EngineKeywords.GasFluid);

            }
            else
            {

                ret =
                    AddSubCodeAndValue(ret, 
                        EngineKeywords.FluidSubCode,
                        EngineKeywords.LiquidFluid);
                ret =
                    AddSubCodeAndValue(ret, EngineKeywords.VogelSubCode,
                        completionModel.UseVogelBelowBubblepoint
                            ? EngineKeywords.VogelOn
                            : EngineKeywords.VogelOff);
                if (completionModel.UseVogelBelowBubblepoint && completionModel.UseVogelWaterCutCorrection)
                {

                    ret =
                        AddValue(ret, EngineKeywords.VogelWaterCutCorrection);

                }

            }

            //Return
            ret =
                AddLabel(ret);
            ret =
                AddUidLine(ret);
            return ret;

        }

        /// <summary>
        /// Generates the completion flow model parameter lines of the hydraulic fracture
        /// </summary>
        /// <param name="completionModel">The hydraulic fracture completion model</param>
        /// <returns>The completion model lines</returns>
        private string GenerateFractureParameterLines(
            HydraulicFractureCompletionModel completionModel)
        {

            //Set the main code
            _mainCode = "CompletionFlowModelParameters";

            //Add the main code
            string ret =
                AddMainCode(MainCode);

            //Add the sub codes
            ret =
                AddSubCodeAndValue(ret, EngineKeywords.FracturePermeabilitySubCode, EngineKeywords.PermeabilityUnit,
                    completionModel.FracturePermeability);
            ret =
                AddSubCodeAndValue(ret, EngineKeywords.FractureWidthSubCode, EngineKeywords.SmallLengthUnit,
                    completionModel.FractureWidth, Helper.GetEngineDisplaySymbol(EngineKeywords.SmallLengthUnit));
            ret =
                AddSubCodeAndValue(ret, EngineKeywords.FractureHalfLengthSubCode, EngineKeywords.HalfLengthUnit,
                    completionModel.FractureHalfLength);
            ret =
                AddSubCodeAndValue(ret, EngineKeywords.FractureModelSubCode,
                    completionModel.UseTransientModel
                        ? EngineKeywords.TransientModel
                        : EngineKeywords.NonTransientModel);

            //If using a transient model, we want to add them
            if (completionModel.UseTransientModel)
            {

                //Add the porosity etc changes
                ret = 
                    AddSubCodeAndValue(ret, EngineKeywords.PorositySubCode, EngineKeywords.PorosityUnit,
                        completionModel.Porosity);
                ret = 
                    AddSubCodeAndValue(ret, EngineKeywords.TotalCompressibilitySubCode, EngineKeywords.CompressibilityUnit,
                        completionModel.TotalCompressibility);
                ret = 
                    AddSubCodeAndValue(ret, EngineKeywords.TimeSubCode, EngineKeywords.TimeUnit,
                        completionModel.Time);

            }

            //Return the code
            ret =
                AddLabel(ret);
            return ret;

        }

        /// <summary>
        /// Checks a sub code value since the fracture permeability needs a different
        /// sub code within the parameters main code
        /// </summary>
        /// <param name="subCode">The sub code</param>
        /// <returns>The checked sub code</returns>
        protected override string CheckSubCode(string subCode)
        {

            //If we are in the parameters main code and require a change
            if (MainCode == "CompletionFlowModelParameters" && subCode == EngineKeywords.FracturePermeabilitySubCode)
            {

                return EngineKeywords.ReservoirPermeabilitySubCode;

            }

            //Normal processing in base class
            return base.CheckSubCode(subCode);

        } 
    }
}
