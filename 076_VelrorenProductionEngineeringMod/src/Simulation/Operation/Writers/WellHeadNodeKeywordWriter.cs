/*
 * Builds the well head node block of the output text. Each row of ConstraintOptions is read as a
 * model bool: enabled names go into one CaseConstraint line and the rest into one #GetResults
 * line. An optional #GetProfileResults line follows, and the block ends with WELLHEADNODE( plus
 * the case count. Append writes the block as a line into the caller's builder.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Velroren.Production.Engineering.Model.StandardDomain.Extension.FlowPathNodes;

namespace Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Writers
{
    internal static class WellHeadNodeKeywordWriter
    {
        public static void Append(Model model, StringBuilder stringBuilder, int numOperationCases)
        {
            // The returned text always contains the WELLHEADNODE part, so it is appended even when
            // no constraint lines exist.
            string wellHeadNodeString = GetWellHeadNodeString(model, numOperationCases);
            if (!string.IsNullOrWhiteSpace(wellHeadNodeString))
            {
                stringBuilder.AppendLine(wellHeadNodeString);
            }
        }
        private static string GetWellHeadNodeString(Model model, int numOperationCases)
        {
            string caseConstraintStr;
            string getResultsStr;
            GetConstraintStrings(model, out caseConstraintStr, out getResultsStr);

            var builder = new StringBuilder();
            if (!string.IsNullOrWhiteSpace(caseConstraintStr))
            {
                builder.AppendLine(caseConstraintStr);
            }

            if (!string.IsNullOrWhiteSpace(getResultsStr))
            {
                builder.AppendLine(getResultsStr);
            }

            // This line is off unless the model option is set, since its default is false.
            if (model.GetBoolOption("WellHeadAtlasOutputTrajectoryData", false))
            {
                builder.AppendLine("#GetProfileResults");
            }

            // The larger of the model's NumberCases option (default 1) and the caller's count
            // wins, e.g. an option of 2 with 3 operation cases writes 3.
            var numOfCases = System.Math.Max(GetNumberOfCases(model), numOperationCases);
            builder.Append("WELLHEADNODE(" + numOfCases.ToString());
            return builder.ToString();
        }

        private static int GetNumberOfCases(Model model)
        {
            var numberCases = model.GetDefaultOption("NumberCases", 1.0);
            return System.Convert.ToInt32(numberCases);
        }
        /// <summary>
        /// Each option lands in exactly one of the two lists, in table order, so every listed name
        /// appears once, either as a constraint or as a requested result. With all defaults this
        /// yields CaseConstraint TubingHeadPressure,OilMassFlow,WaterMassFlow, and #GetResults with
        /// the other seven names.
        /// </summary>
        private static void GetConstraintStrings(Model model, out string caseConstraintStr, out string getResultsStr)
        
        {
            // An empty string means GetWellHeadNodeString skips that line; the #GetResults line is
            // empty only when every option is enabled.
            caseConstraintStr = string.Empty;
            getResultsStr = string.Empty;
            var constrained = new List<string>();
            var unconstrained = new List<string>();
            
            foreach (var item in ConstraintOptions)
            {
                var getResult = model.GetBoolOption(item.Item1, item.Item2);
                if (getResult)
                {
                    constrained.Add(item.Item3);
                }
                else
                {
                    unconstrained.Add(item.Item3);
                }
            }

            if (constrained.Any())
            {
                caseConstraintStr = "CaseConstraint " + string.Join(",", constrained);
            }

            if (unconstrained.Any())
            {
                getResultsStr = "#GetResults " + string.Join(",", unconstrained);
            }
        }
        /// <summary>
        /// Each tuple holds the model option name, its default when the model has no value, and the
        /// name written to the output. Adding a row adds a name to one of the two lines.
        /// </summary>
        private static readonly List<System.Tuple<string, bool, string>> ConstraintOptions = new List<System.Tuple<string, bool, string>>()
        {
            // option name, default value, value
            new System.Tuple<string, bool, string>("WellHeadAtlasConstraintProdPressure", true, "TubingHeadPressure"),
            new System.Tuple<string, bool, string>("WellHeadAtlasConstraintFluidRate", true, "OilMassFlow"),
            new System.Tuple<string, bool, string>("WellHeadAtlasConstraintFluidMoleFlow", false, "OilMoleFlow"),
            new System.Tuple<string, bool, string>("WellHeadAtlasConstraintFluidVolRate", false, "OilVolumeFlow"),
            new System.Tuple<string, bool, string>("WellHeadAtlasConstraintWaterRate", true, "WaterMassFlow"),
            new System.Tuple<string, bool, string>("WellHeadAtlasConstraintWaterMoleFlow", false, "WaterMoleFlow"),
            new System.Tuple<string, bool, string>("WellHeadAtlasConstraintWaterVolRate", false, "WaterVolumeFlow"),
            new System.Tuple<string, bool, string>("WellHeadAtlasConstraintGasFluidRatio", false, "GasOilMassRatio"),
            new System.Tuple<string, bool, string>("WellHeadAtlasConstraintSolidRate", false, "SolidMassFlow"),
            new System.Tuple<string, bool, string>("WellHeadAtlasConstraintSolidMoleFlow", false, "SolidMoleFlow")
        };
    }
}
