/*
 * Converts depths between measured depth (MD) and true vertical depth (TVD) along a well
 * trajectory, and builds a combined TVD/MD display string. Both conversion methods pick two survey
 * stations around the requested depth, or the two nearest ones when it lies past either end. They
 * hand that pair to GetSurveyIntersectDepth, which reads the depths of both stations and passes
 * them to DataHelper.InterpolateBFromA in the order the direction needs. A Tabular survey type
 * skips the lookup and returns the input unchanged. The string methods call the conversions and
 * show any NaN as zero.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.StandardDomain.Helpers.Internals;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Engine;

namespace Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation
{
    internal static class FieldManagerUtilPlotTrajectory
    {
        #region Public static functions

        /// <summary>
        /// Picks the stations with FindIndex, which returns the first match, so the list must be in
        /// ascending MD order. Both sides are rounded to two decimals before comparing. With
        /// stations at MD 0, 500 and 1000: MD 750 first matches 1000 (index 2) and uses the pair
        /// 500/1000; MD 499.996 rounds to 500.00, matches index 1 and uses 0/500; MD 1200 matches
        /// nothing and also falls back to 500/1000.
        /// </summary>
        public static double GetTVDFromMD(double MD,
            DeviationSurveyType surveyType,
            IEnumerable<TrajectoryMeasurement> sortedSurveys)
        {
            double result = MD;
            if (surveyType != DeviationSurveyType.Tabular)
            {
                // The sequence is copied to a list once so that FindIndex and indexed access can
                // be used.
                var sortedList = sortedSurveys.ToList();

                int index = sortedList.FindIndex(node =>
                    Math.Round(MD, 2) <=
                    Math.Round(node.MeasuredDepth,
                        2));
                // At or above the first station there is no earlier station, so the first two
                // stations are used. ElementAtOrDefault yields null when only one station exists,
                // and the interpolation then receives NaN for the second point.
                if (index == 0)
                {
                    //Use first 2 nodes to extraplate TVD
                    result = GetSurveyIntersectDepth(MD, sortedList.ElementAtOrDefault(0), sortedList.ElementAtOrDefault(1));
                }
                else if (index > 0)
                {
                    result = GetSurveyIntersectDepth(MD, sortedList[index - 1], sortedList[index]);
                }
                else
                {
                    // Index -1 means the depth is deeper than every station, or the list is empty.
                    // With zero or one station there is no pair, so the input MD is returned as
                    // the TVD.
                    result = sortedList.Count <= 1
                        ? MD
                        : GetSurveyIntersectDepth(MD,
                            sortedList[sortedList.Count - 2], sortedList[sortedList.Count - 1]);
                }
            }
            return result;
        }

        /// <summary>
        /// Mirrors GetTVDFromMD but searches on TrueVerticalDepth, so the stations must also be in
        /// ascending TVD order. It passes false so that TVD is the known coordinate and MD is the
        /// result.
        /// </summary>
        public static double GetMDFromTVD(double TVD,
            Velroren.Production.Engineering.Model.StandardDomain.DeviationSurveyType surveyType,
            IEnumerable<TrajectoryMeasurement> sortedSurveys)
        {
            double result = TVD;
            if (surveyType != Velroren.Production.Engineering.Model.StandardDomain.DeviationSurveyType.Tabular)
            {
                var sortedList = sortedSurveys.ToList();
                int index = sortedList.FindIndex(node =>
                    Math.Round(TVD, 2) <=
                    Math.Round(node.TrueVerticalDepth, 2));
                if (index == 0)
                {
                    //Use first 2 nodes to extraplate MD
                    result = GetSurveyIntersectDepth(TVD, sortedList.ElementAtOrDefault(0), sortedList.ElementAtOrDefault(1), false);
                }
                else if (index > 0)
                {
                    result = GetSurveyIntersectDepth(TVD, sortedList[index - 1], sortedList[index], false);
                }
                else
                {
                    result = sortedList.Count <= 1 ? TVD : GetSurveyIntersectDepth(TVD, sortedList[sortedList.Count - 2], sortedList[sortedList.Count - 1], false);
                }
            }
            return result;
        }
        /// <summary>
        /// Return TVD with MD in display string combination for UI to show
        /// </summary>
        /// <param name="specificFormat">When need specific format then give the string.</param>
        public static string GetTVDFromMDString(double MD,
            DeviationSurveyType surveyType,
            IEnumerable<TrajectoryMeasurement> sortedSurveys, bool padding, string specificFormat = "")
        {
            // The TVD conversion gets padding and specificFormat, and both values are formatted
            // with them. The format resource receives the TVD text as its first argument and the
            // MD text as its second.
            var tvdValue = GetTVDFromMD(MD, surveyType, sortedSurveys);
            var mdValue = Double.IsNaN(MD) ? 0 : MD;
            var returnString = String.Format(Resources.TVDMD_DISPLAY_FORMAT,
                EngineHelper.Format(Resources.TVD, SITypes.Length,
                    double.IsNaN(tvdValue) ? 0 : tvdValue, padding,
                    specificFormat), EngineHelper.Format(Resources.MD, SITypes.Length,
                    mdValue, padding, specificFormat));
            return returnString;
        }

        /// <summary>
        /// Return MD with TVD in display string combination for UI to show
        /// </summary>
        public static string GetMDFromTVDString(double TVD,
            DeviationSurveyType surveyType,
            IEnumerable<TrajectoryMeasurement> sortedSurveys)
        {
            // Unlike GetTVDFromMDString, both values are formatted with no padding and an empty
            // format.
            var mdValue = GetMDFromTVD(TVD, surveyType, sortedSurveys);
            var tvdValue = Double.IsNaN(TVD) ? 0 : TVD;
            var returnString = String.Format(Resources.TVDMD_DISPLAY_FORMAT,
                EngineHelper.Format(Resources.TVD, SITypes.Length,
                    tvdValue, false, ""), EngineHelper.Format(Resources.MD, SITypes.Length,
                    double.IsNaN(mdValue) ? 0 : mdValue, false, ""));
            return returnString;
        }
        #endregion

        #region Private static functions
        /// <summary>
        /// A null station leaves its MD and TVD as NaN, so a missing second station reaches the
        /// interpolation as NaN instead of throwing. With isMD false the TVD/MD pairs are swapped
        /// so that TVD is the known coordinate.
        /// </summary>
        private static double GetSurveyIntersectDepth(double MorTVD, TrajectoryMeasurement startPoint, TrajectoryMeasurement endPoint, bool isMD = true)
        {
            double mOffStart = double.NaN;
            double tvdStart = double.NaN;
            double mOffEnd = double.NaN;
            double tvdEnd = double.NaN;

            if (startPoint != null)
            {
                mOffStart = startPoint.MeasuredDepth;
                tvdStart = startPoint.TrueVerticalDepth;
            }

            if (endPoint != null)
            {
                mOffEnd = endPoint.MeasuredDepth;
                tvdEnd = endPoint.TrueVerticalDepth;
            }

            if (!isMD)
            {
                return DataHelper.InterpolateBFromA(MorTVD, tvdStart, mOffStart, tvdEnd, mOffEnd);
            }

            return DataHelper.InterpolateBFromA(MorTVD, mOffStart, tvdStart, mOffEnd, tvdEnd);
        }
        #endregion
    }
}
