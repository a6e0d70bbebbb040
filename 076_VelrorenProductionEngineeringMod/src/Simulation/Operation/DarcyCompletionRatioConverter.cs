/*
 * Extension methods on a Darcy completion model that read completion values according to
 * RatioType. In Absolute mode they return the stored absolute values. Otherwise they return
 * ratios, or values scaled from ratios: permeability against reservoir permeability, and interval
 * length against reservoir thickness measured along the well. The key methods return the property
 * name and unit key that match each mode.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation
{
    using System;
    using System.Collections.Generic;

    public static class DarcyCompletionRatioConverter
    {
        /// <summary>
        /// Absolute mode returns value unchanged; otherwise it returns ratio times reservoir
        /// permeability. Ratio 0.5 with permeability 200 gives 100. A NaN reservoir permeability
        /// gives NaN.
        /// </summary>
        public static double AbsolutePermValue(this DarcyCompletionModel compModel, double value, double ratio)
        {
            if (compModel.RatioType == CompletionRatioType.Absolute)
                return value;

            if (DataHelper.IsNaN(compModel.ReservoirPermeability))
                return double.NaN;

            return ratio * compModel.ReservoirPermeability;
        }

        /// <summary>
        /// Returns the ratio or the absolute value, whichever the current mode stores. PermC, PermV
        /// and Interval follow the same pattern.
        /// </summary>
        public static double PermD(this DarcyCompletionModel compModel)
        {
            if (compModel.RatioType != CompletionRatioType.Absolute)
            {
                return compModel.DamagedZonePermRatio;
            }
            return compModel.DamagedZonePermeability;
        }

        public static double PermC(this DarcyCompletionModel compModel)
        {
            if (compModel.RatioType != CompletionRatioType.Absolute)
            {
                return compModel.CompactedZonePermRatio;
            }
            return compModel.CompactedZonePermeability;
        }

        public static double PermV(this DarcyCompletionModel compModel)
        {
            if (compModel.RatioType != CompletionRatioType.Absolute)
            {
                return compModel.CompletionVerticalPermRatio;
            }
            return compModel.CompletionVerticalPermeability;
        }

        public static double Interval(this DarcyCompletionModel compModel)
        {
            if (compModel.RatioType != CompletionRatioType.Absolute)
                return compModel.CompletionIntervalRatio;

            return compModel.CompletionInterval;
        }

        /// <summary>
        /// Absolute mode returns the stored interval. Otherwise it returns the interval ratio times
        /// the reservoir thickness converted to measured depth. Ratio 0.25 with 40 of measured
        /// thickness gives 10.
        /// </summary>
        public static double CompletionIntervalMD(this DarcyCompletionModel compModel)
        {
            if (compModel.RatioType == CompletionRatioType.Absolute)
                return compModel.CompletionInterval;

            IEnumerable<TrajectoryMeasurement> sortedSurveys = new List<TrajectoryMeasurement>();

            // With survey type Nil the survey list stays empty and is passed on as such.
            if (compModel.FluidLink.WellString.Borehole.Trajectory.SurveyType != DeviationSurveyType.Nil)
            {
                sortedSurveys = WellTrajectory.GetSortedTrajectoryMeasurements(compModel.FluidLink.WellString.Borehole.Trajectory);
            }

            DeviationSurveyType surveyType = compModel.FluidLink.WellString.Borehole.Trajectory.SurveyType;

            // NaN thickness returns NaN before any depth conversion.
            if (DataHelper.IsNaN(compModel.ReservoirThickness))
                return double.NaN;

            return CompletionIntervalMD(compModel, surveyType, sortedSurveys);
        }

        /// <summary>
        /// The same as CompletionIntervalMD, but the thickness along the hole comes from the
        /// deviation angle at the location instead of the trajectory surveys.
        /// </summary>
        public static double CompletionIntervalMDPhase(this DarcyCompletionModel compModel)
        {
            if (compModel.RatioType == CompletionRatioType.Absolute)
            {
                return compModel.CompletionInterval;
            }

            if (DataHelper.IsNaN(compModel.ReservoirThickness))
            {
                return double.NaN;
            }

            var thicknessAlongPhase = ReservoirThicknessMDPhase(compModel);
            var completionPhaseIntervalMD = compModel.CompletionIntervalRatio * thicknessAlongPhase;
            return completionPhaseIntervalMD;
        }

        /// <summary>
        /// Thickness divided by cos(angle). Math.Cos takes radians, so a thickness of 10 at π/3
        /// gives 20. NaN in the angle or thickness gives NaN, and angles near horizontal make the
        /// result grow without bound.
        /// </summary>
        public static double ReservoirThicknessMDPhase(this DarcyCompletionModel compModel)
        {
            var angle = compModel.FluidLink.GetDeviationAngleAtLocation();

            if (DataHelper.IsNaN(angle) || DataHelper.IsNaN(compModel.ReservoirThickness))
            {
                return double.NaN;
            }

            var thicknessAlongPhase = compModel.ReservoirThickness/Math.Cos(angle);
            return thicknessAlongPhase;
        }

        /// <summary>
        /// Loads sorted surveys unless the survey type is Nil, then delegates to the private
        /// overload.
        /// </summary>
        public static double ReservoirThicknessMD(this DarcyCompletionModel compModel)
        {
            IEnumerable<TrajectoryMeasurement> sortedSurveys = new List<TrajectoryMeasurement>();

            if (compModel.FluidLink.WellString.Borehole.Trajectory.SurveyType != DeviationSurveyType.Nil)
            {
                sortedSurveys = WellTrajectory.GetSortedTrajectoryMeasurements(compModel.FluidLink.WellString.Borehole.Trajectory);
            }

            DeviationSurveyType surveyType = compModel.FluidLink.WellString.Borehole.Trajectory.SurveyType;

            return ReservoirThicknessMD(compModel, surveyType, sortedSurveys);
        }

        private static double CompletionIntervalMD(DarcyCompletionModel compModel, DeviationSurveyType surveyType, IEnumerable<TrajectoryMeasurement> sortedSurveys)
        {
            var reservoirThicknessMD = ReservoirThicknessMD(compModel, surveyType, sortedSurveys);
            var completionIntervalMD = compModel.CompletionIntervalRatio * reservoirThicknessMD;
            return completionIntervalMD;
        }

        /// <summary>
        /// Converts the top measured depth to TVD, goes half the thickness above and below in TVD,
        /// and converts both bounds back to MD. The result is their difference. In a vertical hole,
        /// where MD equals TVD, a thickness of 20 gives 20; a deviated hole gives more.
        /// </summary>
        private static double ReservoirThicknessMD(DarcyCompletionModel compModel, DeviationSurveyType surveyType, IEnumerable<TrajectoryMeasurement> sortedSurveys)
        {
            var location = compModel.FluidLink.Location as DownholeLocation;

            var topReservoirMD = location.TopMeasuredDepth;

            var topReservoirTVD = TrajectoryCommon.GetTVDFromMD(topReservoirMD, surveyType, sortedSurveys);

            // The thickness is centred on the location's top depth rather than starting at it.
            var upperReservoirTVD = topReservoirTVD - compModel.ReservoirThickness / 2;
            var lowerReservoirTVD = topReservoirTVD + compModel.ReservoirThickness / 2;

            var upperReservoirMD = TrajectoryCommon.GetMDFromTVD(upperReservoirTVD, surveyType, sortedSurveys);
            var lowerReservoirMD = TrajectoryCommon.GetMDFromTVD(lowerReservoirTVD, surveyType, sortedSurveys);

            var actualMeasuredDepthForPerf = lowerReservoirMD - upperReservoirMD;

            return actualMeasuredDepthForPerf;
        }

        private static double CompletionIntervalMD(double reservoirThickness, DownholeLocation location, IEnumerable<TrajectoryMeasurement> sortedSurveys, DeviationSurveyType surveyType)
        {
            var topReservoirMD = location.TopMeasuredDepth;

            var upperReservoirMD = topReservoirMD - reservoirThickness / 2;
            var lowerReservoirMD = topReservoirMD + reservoirThickness / 2;

            var upperReservoirTVD = TrajectoryCommon.GetTVDFromMD(upperReservoirMD, surveyType, sortedSurveys);
            var lowerReservoirTVD = TrajectoryCommon.GetTVDFromMD(lowerReservoirMD, surveyType, sortedSurveys);

            var actualMeasuredDepthForPerf = lowerReservoirTVD - upperReservoirTVD;
            return actualMeasuredDepthForPerf;
        }

        /// <summary>
        /// Each key method pairs the property name used in the given mode with its unit key: a
        /// permeability unit for Absolute and "FRACTION" for ratios. The interval uses
        /// "MEASUREDDEPTH" in Absolute mode.
        /// </summary>
        public static (string key, string unitKey) DamagedZonePermKey(CompletionRatioType ctype)
        {
            if (ctype == CompletionRatioType.Absolute) return (nameof(DarcyCompletionModel.DamagedZonePermeability), "k_md"); else return (nameof(DarcyCompletionModel.DamagedZonePermRatio), "FRACTION");
        }
        public static (string key, string unitKey) CompactedZonePermKey(CompletionRatioType ctype)
        {
            if (ctype == CompletionRatioType.Absolute) return (nameof(DarcyCompletionModel.CompactedZonePermeability), "k_md"); else return (nameof(DarcyCompletionModel.CompactedZonePermRatio), "FRACTION");
        }
        public static (string key, string unitKey) VerticalZonePermKey(CompletionRatioType ctype)
        {
            if (ctype == CompletionRatioType.Absolute) return (nameof(DarcyCompletionModel.CompletionVerticalPermeability), "k_md"); else return (nameof(DarcyCompletionModel.CompletionVerticalPermRatio), "FRACTION");
        }
        public static (string key, string unitKey) CompletionIntervalKey(CompletionRatioType ctype)
        {
            if (ctype == CompletionRatioType.Absolute) return (nameof(DarcyCompletionModel.CompletionInterval), "MEASUREDDEPTH");
            else return (nameof(DarcyCompletionModel.CompletionIntervalRatio), "FRACTION");
        }
    }
}
