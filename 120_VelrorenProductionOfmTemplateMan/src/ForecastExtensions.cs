using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Xml.Serialization;
using Velroren.Production.Ofm.Api;
using Velroren.Production.Ofm.Api.Dca;
using Velroren.Production.Ofm.Common.Forecast;
using Velroren.Production.Ofm.Common.ForecastTemplates;
using Velroren.Production.Ofm.Common.TemplateModels;

namespace Velroren.Production.Ofm.TemplateManager
{
    /// <summary>
    /// Converts between the API forecast methods and the editor's forecast type options, and builds
    /// default templates and plans with their sub-plans.
    /// </summary>
    public static class ForecastExtensions
    {
        /// <summary>
        /// Many-to-one: every static method except StaticEndRate maps to StaticDeclineRate, so a
        /// round trip through ToForecastMethod loses the EUR and time variants.
        /// </summary>
        public static ForecastTypeOptions ToForecastTypeOptions(this ForecastMethod method)
        {
            switch (method)
            {
                case ForecastMethod.StaticDeclineRate:
                    return ForecastTypeOptions.StaticDeclineRate;
                case ForecastMethod.StaticReservesEURRate:
                    return ForecastTypeOptions.StaticDeclineRate;
                case ForecastMethod.StaticGrossEURRate:
                    return ForecastTypeOptions.StaticDeclineRate;
                case ForecastMethod.StaticSalesEURRate:
                    return ForecastTypeOptions.StaticDeclineRate;
                case ForecastMethod.StaticTimeRate:
                    return ForecastTypeOptions.StaticDeclineRate;
                // StaticEndRate is the only static method kept apart; it shows as EndOfLife and
                // maps back to StaticEndRate.
                case ForecastMethod.StaticEndRate:
                    return ForecastTypeOptions.EndOfLife;
                case ForecastMethod.Depletion:
                    return ForecastTypeOptions.Depletion;
                case ForecastMethod.MaintainRate:
                    return ForecastTypeOptions.MaintainRate;
                case ForecastMethod.MaintainFluid:
                    return ForecastTypeOptions.MaintainFluid;
                // Any method not listed, including ones added later to the enum, shows as
                // StaticDeclineRate rather than failing.
                default:
                    return ForecastTypeOptions.StaticDeclineRate;
            }
        }

        /// <summary>
        /// Inverse mapping; StaticDeclineRate comes back as plain StaticDeclineRate even if it
        /// started as StaticReservesEURRate or another static variant.
        /// </summary>
        public static ForecastMethod ToForecastMethod(this ForecastTypeOptions method)
        {
            switch (method)
            {
                case ForecastTypeOptions.StaticDeclineRate:
                    return ForecastMethod.StaticDeclineRate;
                case ForecastTypeOptions.Depletion:
                    return ForecastMethod.Depletion;
                case ForecastTypeOptions.MaintainFluid:
                    return ForecastMethod.MaintainFluid;
                case ForecastTypeOptions.MaintainRate:
                    return ForecastMethod.MaintainRate;
                case ForecastTypeOptions.EndOfLife:
                    return ForecastMethod.StaticEndRate;
                default:
                    return ForecastMethod.StaticDeclineRate;
            }
        }

        /// <summary>
        /// Build and return a default forecast template object.
        /// </summary>
        /// <param name="templateName">Name to use for the new template</param>
        /// <returns></returns>
        public static ForecastTemplate BuildDefaultTemplate(string templateName)
        {
            // Reflection with NonPublic binding lets this reach a constructor that is not public;
            // a null result gives a null template to the caller.
            var template = Activator.CreateInstance(
                typeof(ForecastTemplate),
                BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic, null, null, CultureInfo.InvariantCulture)
                as ForecastTemplate;
            if (template == null)
            {
                return null;
            }
            // Without the forecast service there are no phases or variables, so the bare template
            // is returned unnamed and without plans.
            if (TemplateManagerAnalysis.ForecastService == null)
            {
                return template;
            }
            template.TemplateName = templateName;

            // Phases that match no named case land here, so the list exists even when there are no
            // user phases.
            template.UserPhasePlans = new List<ForecastPlan>();
            // Only usable phases get plans; a phase missing from the service leaves its plan
            // property unset.
            foreach (var phase in TemplateManagerAnalysis.ForecastService.ForecastPhases.Where(x => x.CanBeUsed).ToList())
            {
                // Set the default primary phase.
                switch (phase.Name)
                {
                    case "OIL":
                        template.OilPlan = BuildDefaultForecastPlan(phase, ForecastMethod.StaticDeclineRate);
                        break;
                    case "GAS":
                        template.GasPlan = BuildDefaultForecastPlan(phase, ForecastMethod.StaticDeclineRate);
                        break;
                    case "WATER":
                        template.WaterPlan = BuildDefaultForecastPlan(phase, ForecastMethod.StaticDeclineRate);
                        break;

                    // Apply default ratio plans
                    case "GOR":
                        template.GorPlan = BuildDefaultRatioPlan(phase, ForecastMethod.StaticGrossEURRate);
                        break;

                    case "WOR":
                        template.WorPlan = BuildDefaultRatioPlan(phase, ForecastMethod.StaticReservesEURRate);
                        break;
                    case "WCUT":
                        template.WcutPlan = BuildDefaultRatioPlan(phase, ForecastMethod.StaticTimeRate);
                        break;
                    case "OCUT":
                        template.OcutPlan = BuildDefaultRatioPlan(phase, ForecastMethod.StaticSalesEURRate);
                        break;
                    default:
                        // User defined secondary phases.
                        template.UserPhasePlans.Add(BuildDefaultForecastPlan(phase, ForecastMethod.StaticDeclineRate));
                        break;
                }
            }

            return template;
        }

        /// <summary>
        /// Builds a ratio plan over the default date variable and the phase's cumulative and rate
        /// variables. A null phase gives null.
        /// </summary>
        internal static RatioForecastPlan BuildDefaultRatioPlan(ForecastPhase phase, ForecastMethod method)
        {
            if (phase == null)
            {
                return null;
            }

            var dateVariable = TemplateManagerAnalysis.WorkspaceService.GetDefaultDateVariable();
            // Passing null and false asks the service for the phase's default variables; both
            // helpers read the same three variables so the plans agree.
            var cumVariable = TemplateManagerAnalysis.ForecastService.GetCumlativeRateVariable(null, phase, false);
            var rateVariable = TemplateManagerAnalysis.ForecastService.GetRateVariable(null, phase, false);
            // Arguments are matched to the constructor by position, so this order must follow the
            // parameter order given in the comments; a mismatch makes CreateInstance throw.
            var plan = Activator.CreateInstance(
                typeof(RatioForecastPlan),
                BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic, null,
                new object[] 
                { 
                    phase, // ForecastPhase phase
                    method, // ForecastMethod method
                    dateVariable, // Variable dateVariable
                    cumVariable, // Variable cumVariable
                    rateVariable, // Variable rateVariable
                    DataFilterType.Percentage, // DataFilterType dataFilterType
                    60, // double minTimeUsedInForecast
                    TemplateManagerAnalysis.WorkspaceService.GetNoneVariable(),  // Variable dependentCumVariable

                    HistoricalRatioFunction.Average, //HistoricalRatioFunction historicalRatioFunction, 
                    StartRatioType.AbsoluteStartTime, //StartRatioType startRatioType, 
                    0, //double startTimeAfterSegment, 
                    EndRatioType.AbsoluteEndTime, //EndRatioType endRatioType, 
                    0 //double endTimeAfterSegment
                },
                CultureInfo.InvariantCulture)
                as RatioForecastPlan;
            return plan;
        }

        /// <summary>
        /// Builds a phase plan and attaches default Arps, Duong, SEPD and power-law sub-plans that
        /// all share the phase's date, rate and cumulative variables.
        /// </summary>
        internal static ForecastPlan BuildDefaultForecastPlan(ForecastPhase phase, ForecastMethod method)
        {
            if (phase == null)
            {
                return null;
            }

            var dateVariable = TemplateManagerAnalysis.WorkspaceService.GetDefaultDateVariable();
            var cumVariable = TemplateManagerAnalysis.ForecastService.GetCumlativeRateVariable(null, phase, false);
            var rateVariable = TemplateManagerAnalysis.ForecastService.GetRateVariable(null, phase, false);
            // The data range filter date is the time of the call, so two defaults built at
            // different times differ in that field.
            var plan = Activator.CreateInstance(
                typeof(ForecastPlan),
                BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic, null,
                new object[] 
                { 
                    phase, // ForecastPhase phase
                    method, // ForecastMethod method
                    dateVariable, // Variable dateVariable
                    cumVariable, // Variable cumVariable
                    rateVariable, // Variable rateVariable
                    true, // bool autoTimeAxis
                    DataFilterType.Percentage, // DataFilterType dataFilterType
                    100, // double dataFilterValue
                    DateTime.Now, // DateTime dataRangeFilterDate
                    null, // TimeFilterType? timeFilterType
                    null // Variable dependentCumVariable
                },
                CultureInfo.InvariantCulture)
                as ForecastPlan;
            // Sub-plans are attached only after the plan exists; a null plan is returned without
            // them.
            if (plan == null)
            {
                return null;
            }

            plan.ArpsPlan = DefaultArpsForecastPlan(phase, dateVariable, rateVariable, cumVariable);
            plan.DuongPlan = DefaultDuongForecastPlan(phase, dateVariable, rateVariable, cumVariable);
            plan.SepdPlan = DefaultSepdForecastPlan(phase, dateVariable, rateVariable, cumVariable);
            plan.PowerLawPlan = DefaultPowerLawForecastPlan(phase, dateVariable, rateVariable, cumVariable);
            return plan;
        }

        /// <summary>
        /// Arps defaults: exponential-hyperbolic optimized regression with positive b and Di
        /// limits, and one starting segment added after construction.
        /// </summary>
        internal static ArpsForecastPlan DefaultArpsForecastPlan(
            ForecastPhase phase,
            Variable dateVariable,
            Variable rateVariable,
            Variable cumVariable)
        {
            var plan = Activator.CreateInstance(
                typeof(ArpsForecastPlan),
                BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic, null,
                new object[] 
                { 
                    phase, 
                    dateVariable, 
                    cumVariable, 
                    rateVariable,
                    rateVariable.DefaulTimePeriodLength == TimePeriodUnit.Month,
                    ArpsAnalysisType.DCA_ARPS_ANALYSIS__EXPONNTIAL_HYPERBOLIC,
                    ArpsRegressionType.DCA_ARPS_REGRESSION__OPTIMIZED,
                    BValueLimit.Positive,
                    0,
                    false,
                    0,
                    false, 
                    0,
                    DiValueLimit.Positive,
                    false,
                    0,
                    false,
                    0,
                    new List<ArpsSegmentDefinition>()
                },
                CultureInfo.InvariantCulture)
                as ArpsForecastPlan;
            if (plan == null)
            {
                return null;
            }

            // The segment list starts empty so that segment 1 can be added here with its defaults.
            plan.SegmentDefinitions.Add(DefaultArpsSegmentDefinition(1));

            return plan;
        }

        internal static DuongForecastPlan DefaultDuongForecastPlan(
            ForecastPhase phase,
            Variable dateVariable,
            Variable rateVariable,
            Variable cumVariable)
        {
            // Qi is NaN, so there is no fixed initial rate in the default.
            var plan = Activator.CreateInstance(
                typeof(DuongForecastPlan),
                BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic, null,
                new object[] 
                { 
                    phase, 
                    dateVariable, 
                    cumVariable, 
                    rateVariable,
                    60.00, // FitMinTime
                    2.0, // MinQR
                    double.NaN // Qi
                },
                CultureInfo.InvariantCulture)
                as DuongForecastPlan;
            if (plan == null)
            {
                return null;
            }
            return plan;
        }

        internal static SepdForecastPlan DefaultSepdForecastPlan(
            ForecastPhase phase,
            Variable dateVariable,
            Variable rateVariable,
            Variable cumVariable)
        {
            var plan = Activator.CreateInstance(
                typeof(SepdForecastPlan),
                BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic, null,
                new object[] 
                { 
                    phase, 
                    dateVariable, 
                    cumVariable, 
                    rateVariable,
                    60.00, // FitMinTime
                    2.0, // MinQR
                    double.NaN, // Qi
                    double.NaN,
                    double.NaN
                },
                CultureInfo.InvariantCulture)
                as SepdForecastPlan;
            if (plan == null)
            {
                return null;
            }
            return plan;
        }

        internal static PowerLawForecastPlan DefaultPowerLawForecastPlan(
            ForecastPhase phase,
            Variable dateVariable,
            Variable rateVariable,
            Variable cumVariable)
        {
            var plan = Activator.CreateInstance(
                typeof(PowerLawForecastPlan),
                BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic, null,
                new object[] 
                { 
                    phase, 
                    dateVariable, 
                    cumVariable, 
                    rateVariable,
                    60.00, // FitMinTime
                    2.0, // MinQR
                    double.NaN, // Qi
                    double.NaN,
                    double.NaN,
                    double.NaN
                },
                CultureInfo.InvariantCulture)
                as PowerLawForecastPlan;
            if (plan == null)
            {
                return null;
            }
            return plan;
        }

        /// <summary>
        /// Not called by the shown builders; gives a decline-type calculated plan with no source
        /// plans and a zero percent value.
        /// </summary>
        internal static CalculatedForecastPlan DefaultCalculatedForecastPlan(
            ForecastPhase phase,
            Variable dateVariable,
            Variable rateVariable,
            Variable cumVariable)
        {
            var plan = Activator.CreateInstance(
                typeof(CalculatedForecastPlan),
                BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic, null,
                new object[] 
                { 
                    phase, 
                    dateVariable, 
                    cumVariable, 
                    rateVariable,
                    60.00, // FitMinTime
                    2.0, // MinQR
                    rateVariable.DefaulTimePeriodLength == TimePeriodUnit.Month, // bool monthData,
                    CalculatedForecastOption.Decline, // CalculatedForecastOption calcForecastOption,
                    null, // ForecastPlan plan1,
                    null, // ForecastPlan plan2
                    0.0, // double percentValue,
                    null, // Variable percentSource
                    null // Variable endDateCriteria 
                },
                CultureInfo.InvariantCulture)
                as CalculatedForecastPlan;
            if (plan == null)
            {
                return null;
            }
            return plan;
        }

        /// <summary>
        /// Segment indexes start at 1: index 1 starts at the first data point and any later index
        /// starts at the previous segment's rate.
        /// </summary>
        internal static ArpsSegmentDefinition DefaultArpsSegmentDefinition(int segmentIndex)
        {
            var def = Activator.CreateInstance(
                typeof(ArpsSegmentDefinition),
                BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic, null, null, CultureInfo.InvariantCulture)
                as ArpsSegmentDefinition;
            if (def == null)
            {
                return null;
            }
            def.Index = segmentIndex;
            def.Name = "Schedule " + segmentIndex;
            def.StartTimeType = StartTimeType.AbsoluteStartTime;
            def.StartRateType = def.Index > 1 ? StartRateType.Start_Rate_Of_Previous_Segment : StartRateType.Start_Rate_At_First_Data_Point;
            def.PrimaryPhase = string.Empty;
            def.EndTimeType = EndTimeType.AbsoluteDateTime;
            // The default segment runs 120 months, that is 10 years, from its start.
            def.EndTime_MonthsFromStart = 120;
            def.EndRateType = EndRateType.EndRate;
            def.EndRate = 0.1; // first value in the range of end rate options
            def.SegmentReservesType = ReservesType.NoReserves;
            def.SegmentReserves = 0;
            def.TotalReservesType = ReservesType.NoReserves;
            def.TotalReserves = 0;
            def.UserDeclineType = UserDeclineType.None;
            def.UserDeclineRateType = UserDeclineRateType.None;
            return def;
        }

        /// <summary>
        /// Serializes any object to an XML string; XmlSerializer needs a public type with a
        /// parameterless constructor.
        /// </summary>
        private static string ToXml(this Object obj)
        {
            using (var stringwriter = new System.IO.StringWriter())
            {
                var serializer = new XmlSerializer(obj.GetType());
                serializer.Serialize(stringwriter, obj);
                return stringwriter.ToString();
            }
        }
    }
}
