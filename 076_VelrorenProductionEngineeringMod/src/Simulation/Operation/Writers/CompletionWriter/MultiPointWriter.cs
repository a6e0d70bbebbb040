/*
 * Turns a multipoint inflow table into engine profile text. Only inflow points whose bottom-hole
 * flowing pressure passes IsValidCurveNumber are kept. The first kept point's gas rate decides
 * whether gas or liquid is treated as the dominant phase. That choice fixes three formatter
 * lambdas: one for the dominant-phase rate, one for a liquid-based ratio and one for a water-based
 * ratio. A fourth, shared lambda gives each point's pressure drop from the value that
 * BaseWriter.GetPressure returns. Each series becomes a prefixed, separated, trailer-closed
 * profile line, followed by a reference pressure line naming the curve, and all lines are joined
 * with Constants.E_N_D.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using static Velroren.Production.Engineering.Model.StandardDomain.Operation;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Engine;

namespace Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Writers.CompletionWriter
{
    /// <summary>
    /// The writer class for the Multi Point completion model
    /// </summary>
    internal class MultiPointWriter : g1r94qq_d172o0n4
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
        public MultiPointWriter(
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

            //Get the well test only
            MultiPointIPRModel completionModel = Perforation.CompModel as MultiPointIPRModel;

            // This one pressure is the base for every drawdown value and is also written out as
            // the reference pressure, so both lines describe the same datum.
            double wellheadPressure =
                BaseWriter.GetPressure(Operation, Perforation, condition);

            //Get the code
            List<string> ret =
                new List<string>();

            //Get the inflow as a format string
            var inflow =
                completionModel.InflowData.Where(x => IsValidCurveNumber(x.BottomHoleFlowingPressure)).ToList();

            //Get the flow name and value
            Func<IPRModelDataPoint, string> dPFunc =
                x =>
                {
                    // Worked example: a pressure of 2.0e7 Pa and a point BHFP of 1.5e7 Pa give a
                    // drawdown of 5.0e6 Pa for that point.
                    return
                        EngineHelper.Format("current", "Pa",
                            //Within the profile, when we are drawdown we need the drawdown from reservoir, not wellhead
                            wellheadPressure - x.BottomHoleFlowingPressure);
                };

            //If we are anythign other than a null object, write the data
            if (!DataHelper.IsNullObject(completionModel))
            {

                //If any have a valid bhfp
                if (inflow.Any(IsValidInflowPoint))
                {

                    //Get the 'dominant' phase of the multi point inflow
                    //We use this in the prediction operation to model the closest phase flow of the multi point - 
                    //but since most inflow tables are entered in liquid + gas, we 'guess' the dominant phase based on
                    //the gas rate as a percentage of the total
                    string dpValueType;
                    // These are left unassigned here. Each branch below sets every one of them
                    // before they are used after the if/else.
                    Func<IPRModelDataPoint, string> dominantPhaseFunc;
                    Func<IPRModelDataPoint, string> liqRatioFunc;
                    string liqValueType;
                    Func<IPRModelDataPoint, string> watRatioFunc;
                    string watValueType;

                    //First point has a gas rate - we are dealing with the liquid as a solution
                    IPRModelDataPoint firstPoint =
                        inflow.First();
                    // Only the first filtered point is tested. If its gas rate is valid and below
                    // this fixed threshold, the whole table takes the liquid branch; otherwise,
                    // including when that gas rate is invalid, it takes the gas branch.
                    if (IsValidCurveNumber(firstPoint.GasFlowRate) &&
                        firstPoint.GasFlowRate < 0.0032774128)
                    {

                        //Work out the dominant phase
                        dpValueType = EngineKeywords.LiquidDominantPhaseType;
                        dominantPhaseFunc =
                            x =>
                            {
                                // The liquid rate is oil plus water. If either one is invalid, NaN
                                // is formatted instead.
                                return EngineHelper.Format("current", "sm3/s",
                                    IsValidCurveNumber(x.OilFlowRate) && IsValidCurveNumber(x.WaterFlowRate)
                                        ? x.OilFlowRate + x.WaterFlowRate
                                        : double.NaN);
                            };
                        liqValueType = "rate";
                        liqRatioFunc =
                            x =>
                            {
                                // The gas to liquid ratio, for example gas 0.0015 over oil 0.002
                                // plus water 0.001, gives 0.5. A zero liquid total yields NaN
                                // rather than a division by zero.
                                return EngineHelper.Format("current", "Euh",
                                    IsValidCurveNumber(x.OilFlowRate) && IsValidCurveNumber(x.WaterFlowRate) &&
                                    IsValidCurveNumber(x.GasFlowRate) && !(x.OilFlowRate + x.WaterFlowRate).AlmostEqual(0d)
                                        ? x.GasFlowRate/(x.OilFlowRate + x.WaterFlowRate)
                                        : double.NaN);
                            };

                        //Assign the water ratio depending on if there is available water data or not
                        if (inflow.Any(x => !IsValidCurveNumber(x.OilFlowRate)))
                        {

                            //If there's also a missing water rate just throw
                            if (inflow.Any(x => !IsValidCurveNumber(x.WaterFlowRate)))
                            {

                                // This is reached when at least one point lacks a valid oil rate
                                // and at least one point, not necessarily the same one, lacks a
                                // valid water rate. In that case no water-based ratio can be
                                // formed.
                                throw new InvalidDataException();

                            }

                            //We add the Gas/Water ratio
                            watValueType = "massrec";
                            // Because some oil rates are missing, the water series is built as gas
                            // over water instead of water over oil.
                            watRatioFunc =
                                x =>
                                {
                                    return EngineHelper.Format("current", "Euh",
                                        IsValidCurveNumber(x.GasFlowRate) && IsValidCurveNumber(x.WaterFlowRate) &&
                                        !x.WaterFlowRate.AlmostEqual(0d)
                                            ? x.GasFlowRate/x.WaterFlowRate
                                            : double.NaN);
                                };

                        }
                        else
                        {

                            //We add the Water/Oil ratio
                            watValueType = "TDS";
                            // Every oil rate is valid here, so water over oil is used. For
                            // example, water 0.001 over oil 0.002 gives 0.5, and a zero oil rate
                            // gives NaN.
                            watRatioFunc =
                                x =>
                                {
                                    return EngineHelper.Format("current", EngineKeywords.WaterOilRatioUnit,
                                        IsValidCurveNumber(x.OilFlowRate) && IsValidCurveNumber(x.WaterFlowRate) &&
                                        !x.OilFlowRate.AlmostEqual(0d)
                                            ? x.WaterFlowRate/x.OilFlowRate
                                            : double.NaN);
                                };

                        }

                    }
                    else
                    {

                        //Work out the dominant phase
                        dpValueType = EngineKeywords.GasDominantPhaseType;
                        // In the gas branch the dominant series is the gas rate itself, with NaN
                        // for any point whose gas rate is invalid.
                        dominantPhaseFunc =
                            x =>
                            {
                                return EngineHelper.Format("current", EngineKeywords.GasRateUnit,
                                    IsValidCurveNumber(x.GasFlowRate) ? x.GasFlowRate : double.NaN);
                            };
                        liqValueType = "VRU";
                        liqRatioFunc =
                            x =>
                            {
                                // This is the inverse of the liquid-branch ratio: liquid over gas,
                                // with NaN when the gas rate is zero or any rate is invalid.
                                return EngineHelper.Format("current", EngineKeywords.GasBasedRatioUnit,
                                    IsValidCurveNumber(x.OilFlowRate) && IsValidCurveNumber(x.WaterFlowRate) &&
                                    IsValidCurveNumber(x.GasFlowRate) && !x.GasFlowRate.AlmostEqual(0d)
                                        ? (x.OilFlowRate + x.WaterFlowRate)/x.GasFlowRate
                                        : double.NaN);
                            };

                        //We add the Water/Gas ratio
                        watValueType = "pErec";
                        watRatioFunc =
                            x =>
                            {
                                // Water over gas, guarded against a zero gas rate in the same way.
                                return EngineHelper.Format("current", EngineKeywords.GasBasedRatioUnit,
                                    IsValidCurveNumber(x.WaterFlowRate) && IsValidCurveNumber(x.GasFlowRate) &&
                                    !x.GasFlowRate.AlmostEqual(0d)
                                        ? x.WaterFlowRate/x.GasFlowRate
                                        : double.NaN);
                            };

                    }

                    // GetCurveName supplies both the curve name used in the reference line and,
                    // through the out parameter, the prefix shared by all four profile headers.
                    string curveName = GetCurveName(out var curveType);              
                    // All four lists are built from the same filtered inflow list, so index i
                    // refers to the same point in each.
                    List<string> dominantPhaseValues = inflow.Select(x => dominantPhaseFunc(x)).ToList();
                    List<string> liquidPhaseValues = inflow.Select(x => liqRatioFunc(x)).ToList();
                    List<string> waterPhaseValues = inflow.Select(x => watRatioFunc(x)).ToList();
                    List<string> dPValues = inflow.Select(x => dPFunc(x)).ToList();
                    int count = dPValues.Count;
                    // A ratio or rate profile is written only when every one of its formatted
                    // values is non-blank. Drawdown has no such check and is always written.
                    bool doCreateDominantPhaseRate = !dominantPhaseValues.Any(string.IsNullOrWhiteSpace);
                    bool doCreateLiquidPhaseRatio = !liquidPhaseValues.Any(string.IsNullOrWhiteSpace);
                    bool doCreateWaterPhaseRatio = !waterPhaseValues.Any(string.IsNullOrWhiteSpace);
                    // An empty string marks a profile that is skipped. The loop and the trailer
                    // step test for that marker rather than re-reading the flags.
                    string dominantPhaseProfile = doCreateDominantPhaseRate
                        ? curveType + dpValueType + EngineKeywords.ProfileSuffix : string.Empty;
                    string liquidPhaseProfile = doCreateLiquidPhaseRatio
                        ? curveType + liqValueType + EngineKeywords.ProfileSuffix : string.Empty;
                    string waterPhaseProfile = doCreateWaterPhaseRatio
                        ? curveType + watValueType + EngineKeywords.ProfileSuffix : string.Empty;
                    // The drawdown header uses its own code and takes no value-type segment.
                    string dPProfile = curveType + EngineKeywords.DrawdownProfileCode;

                    // The separator goes before every value except the first, so three points give
                    // header v1 SEP v2 SEP v3.
                    bool firstValue = true;

                    for (int i = 0; i < count; i++)
                    {

                        if (!string.IsNullOrWhiteSpace(dominantPhaseProfile))
                        {
                            dominantPhaseProfile += (firstValue ? string.Empty : EngineKeywords.ValueSeparator) 
                                + dominantPhaseValues[i];
                        }
                        if (!string.IsNullOrWhiteSpace(liquidPhaseProfile))
                        {
                            liquidPhaseProfile += (firstValue ? string.Empty : EngineKeywords.ValueSeparator) 
                                + liquidPhaseValues[i];
                        }
                        if (!string.IsNullOrWhiteSpace(waterPhaseProfile))
                        {
                            waterPhaseProfile += (firstValue ? string.Empty : EngineKeywords.ValueSeparator)
                                + waterPhaseValues[i];
                        }
                        dPProfile += (firstValue ? string.Empty : EngineKeywords.ValueSeparator) 
                            + dPValues[i];
                        // This is cleared after the first pass, so it is equivalent to i == 0 for
                        // all of the series at once.
                        firstValue = false;

                    }

                    //Do profile trailers
                    if (!string.IsNullOrWhiteSpace(dominantPhaseProfile))
                    {
                        // The trailer is added only to profiles still being built, so a skipped
                        // profile stays empty.
                        dominantPhaseProfile += EngineKeywords.ProfileTrailer;
                    }
                    if (!string.IsNullOrWhiteSpace(liquidPhaseProfile))
                    {
                        liquidPhaseProfile += EngineKeywords.ProfileTrailer;
                    }
                    if (!string.IsNullOrWhiteSpace(waterPhaseProfile))
                    {
                        waterPhaseProfile += EngineKeywords.ProfileTrailer;
                    }
                    dPProfile += EngineKeywords.ProfileTrailer;

                    // The order of the output lines is dominant phase, liquid ratio, water ratio,
                    // drawdown, then reference pressure, with any skipped profiles simply left
                    // out.
                    if (doCreateDominantPhaseRate)
                    {
                        ret.Add(dominantPhaseProfile);
                    }
                    if (doCreateLiquidPhaseRatio)
                    {
                        ret.Add(liquidPhaseProfile);
                    }
                    if (doCreateWaterPhaseRatio)
                    {
                        ret.Add(waterPhaseProfile);
                    }
                    ret.Add(dPProfile);
                    // The reference line ties the curve name to the same pressure used to derive
                    // every drawdown value.
                    ret.Add(EngineKeywords.ReferencePressurePrefix + curveName + EngineKeywords.ReferencePressureSeparator 
                        + EngineHelper.Format("current", EngineKeywords.ReferencePressureUnit, wellheadPressure)
                        + EngineKeywords.ReferencePressureSuffix);

                }

            }

            // This entry is added even when the model is a null object or no point qualifies. In
            // that case the list holds only this entry and the result is just Constants.E_N_D.
            ret.Add(Constants.E_N_D);

            // The same constant acts as both the line separator and the final entry, so it appears
            // between the last line and the closing entry as well.
            return string.Join(Constants.E_N_D, ret);

        }
     

        /// <summary>
        /// Gets the main code
        /// </summary>
        protected override string MainCode
        {
            get
            {
                // No main code is emitted, because this writer's output consists only of the
                // profile lines and the reference pressure line built above.
                return string.Empty;
            }
        }
        #endregion
    }
}
