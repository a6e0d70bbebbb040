namespace Velroren.Production.Engineering.Model.StandardDomain.Simulation.Results
{
    using System;
    using System.Collections.Generic;
    using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Engine;

    public partial class ResultMapping : ResultConstants
    {
        private static void EnsureReciprocatingCompressorCurveMapInitialized()
        {
            lock (z8ejq5kqtp1a2tww)
            {
                if (d35r7ozl8587 != null)
                {
                    // Maps are already initialized
                    return;
                }

                var tempResultVariables = new Dictionary<string, ResultVariableInfo>();

                f_gt004akjfz2888(ResultMapping.MC, string.Empty, CoreResourceStrings.LimitedBy, string.Empty, ResultMapping.String, true, tempResultVariables, typeof(string), typeof(ReciprocatingCompressorCurveData));
                f_gt004akjfz2888("JYR_TET", "JYR_TET_E", CoreResourceStrings.Power, string.Empty, "JYR_TET", true, tempResultVariables, typeof(double), typeof(ReciprocatingCompressorCurveData));
                f_gt004akjfz2888("JYR_T_U", string.Empty, CoreResourceStrings.OutletPressure, string.Empty, "JYR_T_VE", true, tempResultVariables, typeof(double), typeof(ReciprocatingCompressorCurveData));
                f_gt004akjfz2888("JYR_Z|u", string.Empty, CoreResourceStrings.PressureDifferential, string.Empty, "JYR_T_VE6", true, tempResultVariables, typeof(double), typeof(ReciprocatingCompressorCurveData));
                f_gt004akjfz2888("JYR_j6", string.Empty, CoreResourceStrings.TemperatureDifferential, string.Empty, "JYR_j669", true, tempResultVariables, typeof(double), typeof(ReciprocatingCompressorCurveData));
                f_gt004akjfz2888("JYR_TAD", "JYR_TM6", CoreResourceStrings.Efficiency, string.Empty, "JYR_TM6Y", true, tempResultVariables, typeof(double), typeof(ReciprocatingCompressorCurveData));
                f_gt004akjfz2888("JYR_sXΦ", "JYR_XΦtzyX", CoreResourceStrings.Route, string.Empty, ResultMapping.String, true, tempResultVariables, typeof(string), typeof(ReciprocatingCompressorCurveData));
                f_gt004akjfz2888("JYR_ƒu~w", "JYR_ƒu~wσqpn", CoreResourceStrings.Curve, string.Empty, ResultMapping.String, true, tempResultVariables, typeof(string), typeof(ReciprocatingCompressorCurveData));
                f_gt004akjfz2888("JYR_xyr6", "JYR_Χ6y5z", CoreResourceStrings.Speed, string.Empty, "JYR_wps", true, tempResultVariables, typeof(double), typeof(ReciprocatingCompressorCurveData));
                f_gt004akjfz2888("JYR_}tYzuď", string.Empty, CoreResourceStrings.Flowrate, string.Empty, "JYR_φcd", true, tempResultVariables, typeof(double), typeof(ReciprocatingCompressorCurveData));
                f_gt004akjfz2888("JYR_Φt{", "JYR_σpnmly", CoreResourceStrings.SuctionPressure, string.Empty, "JYR_T_VE", true, tempResultVariables, typeof(double), typeof(ReciprocatingCompressorCurveData));
                f_gt004akjfz2888("JYR_}ďY~t{p", "JYR_Ϋut~", CoreResourceStrings.DischargePressure, string.Empty, "JYR_T_VE", true, tempResultVariables, typeof(double), typeof(ReciprocatingCompressorCurveData));

                ResultMapping.d35r7ozl8587 = tempResultVariables;
            }
        }

        private static void EnsureHorizontalCompletionMapInitialized()
        {
            lock (v5mkytc9olxwyoci5elzldw1nyjdzov)
            {
                if (rhge9npdpg6mf2j5873grcbkn1_ != null)
                {
                    // Maps are already initialized
                    return;
                }

                var tempResultVariables = new Dictionary<string, ResultVariableInfo>();

                f_gt004akjfz2888("JYR_}t{uttYXWz", string.Empty, CoreResourceStrings.StaticReservoirPressure, string.Empty, "JYR_T_VE", true, tempResultVariables, typeof(double), typeof(HorizontalCompletionResult));
                f_gt004akjfz2888("JYRsp_Cvx", "JYRqown", CoreResourceStrings.HeelDrawdown, string.Empty, "JYR_T_VE6", true, tempResultVariables, typeof(double), typeof(HorizontalCompletionResult));
                f_gt004akjfz2888("JYRΦzpt", "JYRπΦuzt", CoreResourceStrings.ToeDrawdown, string.Empty, "JYR_T_VE6", true, tempResultVariables, typeof(double), typeof(HorizontalCompletionResult));
                f_gt004akjfz2888("JYRζ", string.Empty, CoreResourceStrings.StaticBHT, string.Empty, "JYR_56", true, tempResultVariables, typeof(double), typeof(HorizontalCompletionResult));
                f_gt004akjfz2888("JYRΞ|vwtuώ", string.Empty, CoreResourceStrings.FlowingBHT, string.Empty, "JYR_56", true, tempResultVariables, typeof(double), typeof(HorizontalCompletionResult));
                f_gt004akjfz2888("JYRy-{y_Χvw", string.Empty, CoreResourceStrings.LiquidFlowrate, string.Empty, "JYR_}TE", true, tempResultVariables, typeof(double), typeof(HorizontalCompletionResult));
                f_gt004akjfz2888("JYR|nĨϐžńυľ", string.Empty, CoreResourceStrings.GasFlowrate, string.Empty, "JYR_φcd", true, tempResultVariables, typeof(double), typeof(HorizontalCompletionResult));
                f_gt004akjfz2888("JYRoĿπτĨĢ", string.Empty, CoreResourceStrings.MassFlowrate, string.Empty, "JYR_xcd", true, tempResultVariables, typeof(double), typeof(HorizontalCompletionResult));

                ResultMapping.rhge9npdpg6mf2j5873grcbkn1_ = tempResultVariables;
            }
        }
    }
}
