/*
 * Builds default forecast templates for the template editor and maps the stored forecast method to
 * the option the editor shows. BuildDefaultTemplate creates an empty template, then walks the
 * usable forecast phases and routes each one by name. OIL, GAS and WATER go to a primary plan,
 * GOR, WOR, WCUT and OCUT go to a ratio plan, and any other name goes to a user phase plan. Each
 * plan is built from date, cumulative and rate variables taken from the workspace and forecast
 * services on TemplateManagerAnalysis. A primary or user plan also gets default Arps, Duong, SEPD
 * and power-law sub-plans. Every object is made through Activator.CreateInstance with public and
 * non-public constructors allowed, and each builder returns null when the result is not of the
 * expected type.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Xml.Serialization;
using Velroren.Production.Ofm.Api;
using Velroren.Production.Ofm.Api.Dca;
using Velroren.Production.Ofm.Common.TemplateModels;

namespace Velroren.Production.Ofm.TemplateManager
{
    public static class ForecastExtensions
    {
        /// <summary>
        /// The editor shows one option per fitted method; the ratio methods (GOR, WOR, WCUT, OCUT)
        /// are fitted with Arps, so they show as Arps.
        /// </summary>
        public static ForecastTypeOptions ToForecastTypeOptions(this ForecastMethod method)
        {
            // Only Duong, PowerLaw, StretchedExponential and Calculated have their own option;
            // every other value falls to the default, so Gor, Wor, Wcut, Ocut and Arps itself all
            // map to Arps.
            switch (method)
            {
                case ForecastMethod.Duong:
                    return ForecastTypeOptions.Duong;
                case ForecastMethod.PowerLaw:
                    return ForecastTypeOptions.PowerLaw;
                case ForecastMethod.StretchedExponential:
                    return ForecastTypeOptions.SEPD;
                case ForecastMethod.Calculated:
                    return ForecastTypeOptions.Calculated;
                default:
                    return ForecastTypeOptions.Arps;
            }
        }

        /// <summary>
        /// Inverse mapping; Arps comes back as plain Arps even if it started as a ratio method.
        /// </summary>
        public static ForecastMethod ToForecastMethod(this ForecastTypeOptions method)
        {
            // Any option not listed, Arps included, gives ForecastMethod.Arps, so
            // ForecastMethod.Wcut turned into an option and back comes out as Arps.
            switch (method)
            {
                case ForecastTypeOptions.Duong:
                    return ForecastMethod.Duong;
                case ForecastTypeOptions.PowerLaw:
                    return ForecastMethod.PowerLaw;
                case ForecastTypeOptions.SEPD:
                    return ForecastMethod.StretchedExponential;
                case ForecastTypeOptions.Calculated:
                    return ForecastMethod.Calculated;
                default:
                    return ForecastMethod.Arps;
            }
        }

        /// <summary>
        /// Build and return a default forecast template object.
        /// </summary>
        /// <param name="templateName">Name to use for the new template</param>
        /// <returns></returns>
        public static ForecastTemplate BuildDefaultTemplate(string templateName)
        {
            // With no constructor arguments, CreateInstance uses the parameterless constructor,
            // even a non-public one; the as cast turns a result of any other type into null.
            var template = Activator.CreateInstance(
                typeof(ForecastTemplate),
                BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic, null, null, CultureInfo.InvariantCulture)
                as ForecastTemplate;
            if (template == null)
            {
                return null;
            }
            // This check comes before the name is set, so without a forecast service the caller
            // gets a template with no name and no plans.
            if (TemplateManagerAnalysis.ForecastService == null)
            {
                return template;
            }
            template.TemplateName = templateName;

            // The list is replaced before the loop because the default branch below only appends
            // to it.
            template.UserPhasePlans = new List<ForecastPlan>();
            // Names are matched exactly and case-sensitively, so a phase called "oil" would become
            // a user phase plan. If two usable phases share a fixed name, the later one overwrites
            // the earlier plan, while duplicate user phases are both added.
            foreach (var phase in TemplateManagerAnalysis.ForecastService.ForecastPhases.Where(x => x.CanBeUsed).ToList())
            {
                // Set the default primary phase.
                switch (phase.Name)
                {
                    case "OIL":
                        template.OilPlan = BuildDefaultForecastPlan(phase, ForecastMethod.Arps);
                        break;
                    case "GAS":
                        template.GasPlan = BuildDefaultForecastPlan(phase, ForecastMethod.Arps);
                        break;
                    case "WATER":
                        template.WaterPlan = BuildDefaultForecastPlan(phase, ForecastMethod.Arps);
                        break;

                    // Apply default ratio plans
                    case "GOR":
                        // Ratio phases get a RatioForecastPlan carrying the ratio method itself,
                        // and ToForecastTypeOptions later shows that method as Arps.
                        template.GorPlan = BuildDefaultRatioPlan(phase, ForecastMethod.Gor);
                        break;

                    case "WOR":
                        template.WorPlan = BuildDefaultRatioPlan(phase, ForecastMethod.Wor);
                        break;
                    case "WCUT":
                        template.WcutPlan = BuildDefaultRatioPlan(phase, ForecastMethod.Wcut);
                        break;
                    case "OCUT":
                        template.OcutPlan = BuildDefaultRatioPlan(phase, ForecastMethod.Ocut);
                        break;
                    default:
                        // User defined secondary phases.
                        template.UserPhasePlans.Add(BuildDefaultForecastPlan(phase, ForecastMethod.Arps));
                        break;
                }
            }

            return template;
        }

        internal static RatioForecastPlan BuildDefaultRatioPlan(this ForecastPhase phase, ForecastMethod method)
        {
            if (phase == null)
            {
                return null;
            }

            // The variables are looked up again for each phase, so every plan holds the cumulative
            // and rate variables that belong to its own phase.
            var dateVariable = TemplateManagerAnalysis.WorkspaceService.GetDefaultDateVariable();
            var cumVariable = TemplateManagerAnalysis.ForecastService.GetCumlativeRateVariable(null, phase, false);
            var rateVariable = TemplateManagerAnalysis.ForecastService.GetRateVariable(null, phase, false);
            // Arguments are passed by position and the constructor is chosen by their runtime
            // types. Their order must match the constructor signature named in the trailing
            // comments, or CreateInstance finds no constructor and throws MissingMethodException.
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
                    DataFilterType.ConfidenceInterval, // DataFilterType dataFilterType
                    60, // double minTimeUsedInForecast
                    TemplateManagerAnalysis.WorkspaceService.GetNoneVariable(),  // Variable dependentCumVariable

                    HistoricalRatioFunction.Linear, //HistoricalRatioFunction historicalRatioFunction, 
                    StartRatioType.LastHistorical, //StartRatioType startRatioType, 
                    0, //double startTimeAfterSegment, 
                    EndRatioType.Default, //EndRatioType endRatioType, 
                    0 //double endTimeAfterSegment
                },
                CultureInfo.InvariantCulture)
                as RatioForecastPlan;
            // Unlike BuildDefaultForecastPlan, no method sub-plans are attached here, so the ratio
            // plan carries only what its constructor sets up.
            return plan;
        }

        internal static ForecastPlan BuildDefaultForecastPlan(ForecastPhase phase, ForecastMethod method)
        {
            // A null phase yields a null plan, which BuildDefaultTemplate stores or adds as it is.
            if (phase == null)
            {
                return null;
            }

            var dateVariable = TemplateManagerAnalysis.WorkspaceService.GetDefaultDateVariable();
            var cumVariable = TemplateManagerAnalysis.ForecastService.GetCumlativeRateVariable(null, phase, false);
            var rateVariable = TemplateManagerAnalysis.ForecastService.GetRateVariable(null, phase, false);
            // Here the filter value is 100 with a time axis set automatically, while the ratio
            // plan above passes 60 as its minimum forecast time and does not pass these two
            // settings.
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
                    DataFilterType.ConfidenceInterval, // DataFilterType dataFilterType
                    100, // double dataFilterValue
                    DateTime.Now, // DateTime dataRangeFilterDate
                    null, // TimeFilterType? timeFilterType
                    null // Variable dependentCumVariable
                },
                CultureInfo.InvariantCulture)
                as ForecastPlan;
            // Sub-plans are attached only when construction gave a real ForecastPlan.
            if (plan == null)
            {
                return null;
            }

            // All four sub-plans are built whatever method was passed in, and they share the same
            // three variables. No calculated sub-plan is assigned here.
            plan.ArpsPlan = DefaultArpsForecastPlan(phase, dateVariable, rateVariable, cumVariable);
            plan.DuongPlan = DefaultDuongForecastPlan(phase, dateVariable, rateVariable, cumVariable);
            plan.SepdPlan = DefaultSepdForecastPlan(phase, dateVariable, rateVariable, cumVariable);
            plan.PowerLawPlan = DefaultPowerLawForecastPlan(phase, dateVariable, rateVariable, cumVariable);
            return plan;
        }

        /// <summary>
        /// Arps defaults: rate-time analysis, best-fit regression with optimized b and Di, and one
        /// starting segment added after construction.
        /// </summary>
        internal static ArpsForecastPlan DefaultArpsForecastPlan(
            this ForecastPhase phase,
            Variable dateVariable,
            Variable rateVariable,
            Variable cumVariable)
        {
            // The monthly-data flag is true only when the rate variable's default period length is
            // Month. The rate variable is dereferenced here, so it must not be null.
            var plan = Activator.CreateInstance(
                typeof(ArpsForecastPlan),
                BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic, null,
                new object[] 
                { 
                    phase, 
                    dateVariable, 
                    cumVariable, 
                    rateVariable,
                    rateVariable.DefaulTimePeriodLength == ResultTimePeriodLength.Month,
                    ArpsAnalysisType.RateTime,
                    ArpsRegressionType.BestFit,
                    BValueLimit.Optimize,
                    0,
                    false,
                    0,
                    false, 
                    0,
                    DiValueLimit.Optimize,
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

            // The segment list starts empty in the constructor call, and the single segment is
            // added afterwards. Index 1 makes that segment take its start rate from history.
            plan.SegmentDefinitions.Add(DefaultArpsSegmentDefinition(1));

            return plan;
        }

        internal static DuongForecastPlan DefaultDuongForecastPlan(
            this ForecastPhase phase,
            Variable dateVariable,
            Variable rateVariable,
            Variable cumVariable)
        {
            // Duong, SEPD and power law share a 60 minimum fit time, a minimum QR of 2.0 and a NaN
            // Qi. SEPD adds two more NaN arguments and power law adds three.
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
            // The null check and this return give the same value either way; the cast has already
            // produced null for a wrong type.
            return plan;
        }

        internal static SepdForecastPlan DefaultSepdForecastPlan(
            this ForecastPhase phase,
            Variable dateVariable,
            Variable rateVariable,
            Variable cumVariable)
        {
            // The two trailing NaN arguments are passed as they stand, with no name given for
            // them.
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
            this ForecastPhase phase,
            Variable dateVariable,
            Variable rateVariable,
            Variable cumVariable)
        {
            // Three unnamed NaN arguments follow Qi here, one more than for SEPD.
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
        /// Not called by the shown builders; gives a not-yet-calculated plan with no source plans
        /// and a zero percent value.
        /// </summary>
        internal static CalculatedForecastPlan DefaultCalculatedForecastPlan(
            this ForecastPhase phase,
            Variable dateVariable,
            Variable rateVariable,
            Variable cumVariable)
        {
            // The monthly-data flag is derived from the rate variable as it is for Arps, so this
            // builder also needs a non-null rate variable.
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
                    rateVariable.DefaulTimePeriodLength == ResultTimePeriodLength.Month, // bool monthData,
                    CalculatedForecastOption.None, // CalculatedForecastOption calcForecastOption,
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

        internal static ArpsSegmentDefinition DefaultArpsSegmentDefinition(int segmentIndex)
        {
            // The segment is created with no arguments, and every setting is then assigned field
            // by field below.
            var def = Activator.CreateInstance(
                typeof(ArpsSegmentDefinition),
                BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic, null, null, CultureInfo.InvariantCulture)
                as ArpsSegmentDefinition;
            if (def == null)
            {
                return null;
            }
            def.Index = segmentIndex;
            // For example, segmentIndex 1 gives the name "Schedule 1".
            def.Name = "Schedule " + segmentIndex;
            def.StartTimeType = StartTimeType.FromHistorical;
            // Index 1 starts from the historical rate, and index 2 or higher starts from the
            // previous segment's rate. Only index 1 is used in this code.
            def.StartRateType = def.Index > 1 ? StartRateType.Previous : StartRateType.FromHistorical;
            def.PrimaryPhase = string.Empty;
            def.EndTimeType = EndTimeType.MonthsFromStart;
            // The segment ends 120 months, or ten years, after its start unless the end rate is
            // reached first by the end-rate rule.
            def.EndTime_MonthsFromStart = 120;
            def.EndRateType = EndRateType.Rate;
            // Reserves are user input set to zero, and both decline settings come from the
            // historical regression.
            def.EndRate = 0.1; // first value in the range of end rate options
            def.SegmentReservesType = ReservesType.UserInput;
            def.SegmentReserves = 0;
            def.TotalReservesType = ReservesType.UserInput;
            def.TotalReserves = 0;
            def.UserDeclineType = UserDeclineType.HistoricalRegression;
            def.UserDeclineRateType = UserDeclineRateType.HistoricalRegression;
            return def;
        }

        private static string ToXml(this Object obj)
        {
            // The writer is disposed when the block ends, and its text is read before that
            // happens.
            using (var stringwriter = new System.IO.StringWriter())
            {
                // A new serializer is built from the runtime type on each call, so derived types
                // serialize with their own members. A null obj throws at GetType.
                var serializer = new XmlSerializer(obj.GetType());
                serializer.Serialize(stringwriter, obj);
                return stringwriter.ToString();
            }
        }
    }
}
