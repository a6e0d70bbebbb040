/*
 * Builds two lookup tables of result variables on first use, one for reciprocating compressor
 * curve data and one for horizontal completion results. Each method takes its own lock, returns at
 * once if its table already exists, and otherwise fills a local dictionary through repeated Add
 * calls before storing it in the static field. Readers call the matching Ensure method before
 * using either field.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain.Simulation.Results
{
    using System;
    using System.Collections.Generic;
    using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Engine;

    public partial class ResultMapping : ResultConstants
    {
        /// <summary>
        /// Fills recipVarMap once. The first call adds twelve entries, and every later call returns
        /// at the null check without touching the dictionary.
        /// </summary>
        private static void EnsureReciprocatingCompressorCurveMapInitialized()
        {
            // Each map has its own lock object, so building the compressor map never waits on the
            // horizontal completion map.
            lock (s_syncRoot16)
            {
                // The check sits inside the lock, so two threads arriving together cannot both
                // build the map. The second thread waits, then sees the field already set.
                if (recipVarMap != null)
                {
                    // Maps are already initialized
                    return;
                }

                // The entries go into a local dictionary and are published only at the end. If an
                // Add call throws, the field stays null and the next call starts over.
                var tempResultVariables = new Dictionary<string, ResultVariableInfo>();

                // The string-valued entries here and on the Route and Curve lines pair
                // SpecialUnitsConstant.STRING with typeof(string). Every other entry is
                // typeof(double) with its own fifth argument.
                Add(ResultMapping.MC, string.Empty, CoreResourceStrings.LimitedBy, string.Empty, SpecialUnitsConstant.STRING, true, tempResultVariables, typeof(string), typeof(ReciprocatingCompressorCurveData));
                Add("JYR_TET", "JYR_TET_E", CoreResourceStrings.Power, string.Empty, "JYR_TET", true, tempResultVariables, typeof(double), typeof(ReciprocatingCompressorCurveData));
                Add("JYR_T_U", string.Empty, CoreResourceStrings.OutletPressure, string.Empty, "JYR_T_VE", true, tempResultVariables, typeof(double), typeof(ReciprocatingCompressorCurveData));
                Add("JYR_Z|u", string.Empty, CoreResourceStrings.PressureDifferential, string.Empty, "JYR_T_VE6", true, tempResultVariables, typeof(double), typeof(ReciprocatingCompressorCurveData));
                Add("JYR_j6", string.Empty, CoreResourceStrings.TemperatureDifferential, string.Empty, "JYR_j669", true, tempResultVariables, typeof(double), typeof(ReciprocatingCompressorCurveData));
                Add("JYR_TAD", "JYR_TM6", CoreResourceStrings.Efficiency, string.Empty, "JYR_TM6Y", true, tempResultVariables, typeof(double), typeof(ReciprocatingCompressorCurveData));
                Add("JYR_sXΦ", "JYR_XΦtzyX", CoreResourceStrings.Route, string.Empty, SpecialUnitsConstant.STRING, true, tempResultVariables, typeof(string), typeof(ReciprocatingCompressorCurveData));
                Add("JYR_ƒu~w", "JYR_ƒu~wσqpn", CoreResourceStrings.Curve, string.Empty, SpecialUnitsConstant.STRING, true, tempResultVariables, typeof(string), typeof(ReciprocatingCompressorCurveData));
                Add("JYR_xyr6", "JYR_Χ6y5z", CoreResourceStrings.Speed, string.Empty, "JYR_wps", true, tempResultVariables, typeof(double), typeof(ReciprocatingCompressorCurveData));
                Add("JYR_}tYzuď", string.Empty, CoreResourceStrings.Flowrate, string.Empty, "JYR_φcd", true, tempResultVariables, typeof(double), typeof(ReciprocatingCompressorCurveData));
                Add("JYR_Φt{", "JYR_σpnmly", CoreResourceStrings.SuctionPressure, string.Empty, "JYR_T_VE", true, tempResultVariables, typeof(double), typeof(ReciprocatingCompressorCurveData));
                Add("JYR_}ďY~t{p", "JYR_Ϋut~", CoreResourceStrings.DischargePressure, string.Empty, "JYR_T_VE", true, tempResultVariables, typeof(double), typeof(ReciprocatingCompressorCurveData));

                // This assignment is the last step, so a non-null field always holds all twelve
                // entries.
                ResultMapping.recipVarMap = tempResultVariables;
            }
        }

        /// <summary>
        /// Fills horizontalCompletionVarMap once with eight entries, all typeof(double) and tied to
        /// HorizontalCompletionResult.
        /// </summary>
        private static void EnsureHorizontalCompletionMapInitialized()
        {
            // This lock object is separate from the one guarding the compressor map.
            lock (s_syncRoot17)
            {
                if (horizontalCompletionVarMap != null)
                {
                    // Maps are already initialized
                    return;
                }

                // A local dictionary keeps a partly built map out of the static field.
                var tempResultVariables = new Dictionary<string, ResultVariableInfo>();

                // The two drawdown entries share the fifth argument "JYR_T_VE6", and the two
                // bottom-hole temperature entries share "JYR_56".
                Add("JYR_}t{uttYXWz", string.Empty, CoreResourceStrings.StaticReservoirPressure, string.Empty, "JYR_T_VE", true, tempResultVariables, typeof(double), typeof(HorizontalCompletionResult));
                Add("JYRsp_Cvx", "JYRqown", CoreResourceStrings.HeelDrawdown, string.Empty, "JYR_T_VE6", true, tempResultVariables, typeof(double), typeof(HorizontalCompletionResult));
                Add("JYRΦzpt", "JYRπΦuzt", CoreResourceStrings.ToeDrawdown, string.Empty, "JYR_T_VE6", true, tempResultVariables, typeof(double), typeof(HorizontalCompletionResult));
                Add("JYRζ", string.Empty, CoreResourceStrings.StaticBHT, string.Empty, "JYR_56", true, tempResultVariables, typeof(double), typeof(HorizontalCompletionResult));
                Add("JYRΞ|vwtuώ", string.Empty, CoreResourceStrings.FlowingBHT, string.Empty, "JYR_56", true, tempResultVariables, typeof(double), typeof(HorizontalCompletionResult));
                Add("JYRy-{y_Χvw", string.Empty, CoreResourceStrings.LiquidFlowrate, string.Empty, "JYR_}TE", true, tempResultVariables, typeof(double), typeof(HorizontalCompletionResult));
                Add("JYR|nĨϐžńυľ", string.Empty, CoreResourceStrings.GasFlowrate, string.Empty, "JYR_φcd", true, tempResultVariables, typeof(double), typeof(HorizontalCompletionResult));
                Add("JYRoĿπτĨĢ", string.Empty, CoreResourceStrings.MassFlowrate, string.Empty, "JYR_xcd", true, tempResultVariables, typeof(double), typeof(HorizontalCompletionResult));

                // Storing the field only after all eight Add calls means the early return can rely
                // on the map being complete.
                ResultMapping.horizontalCompletionVarMap = tempResultVariables;
            }
        }
    }
}
