/*
 * Holds the settings of one ratio forecast. These cover phase and method; the date, cumulative,
 * ratio and filter variables; the data filter type and confidence level; the report date choices
 * and fit method; and how the start and end ratios are set. Unlike the method plans, Method here
 * is stored and settable. The full constructor covers the ratio and filter settings, and the four
 * report and fit properties are set afterwards, which Clone does in that order.
 */
using System;

namespace Velroren.Production.Ofm.Api.Dca
{
    public class RatioForecastPlan : IForecastPlan
    {
        internal RatioForecastPlan()
        {
        }

        /// <summary>
        /// Takes every setting except ReportDate, ReportDateVariable, FitMethod and
        /// ReportDateTypeMethod, which keep their defaults until set. No argument is checked.
        /// </summary>
        internal RatioForecastPlan(
            ForecastPhase phase,
            ForecastMethod method,
            Variable dateVar,
            Variable cumVar,
            Variable ratioVar,
            DataFilterType dataFilterType,
            double confidenceLevel,
            Variable variableFilter,
            HistoricalRatioFunction ratioFunction,
            StartRatioType startRatioType,
            double userStartRatio,
            EndRatioType endRatioType,
            double userEndRatio)
        {
            Phase = phase;
            Method = method;
            DateVariable = dateVar;
            CumVariable = cumVar;
            RatioVariable = ratioVar;
            DataFilterType = dataFilterType;
            ConfidenceLevel = confidenceLevel;
            VariableFilter = variableFilter;
            RatioFunction = ratioFunction;
            StartRatioType = startRatioType;
            UserStartRatio = userStartRatio;
            EndRatioType = endRatioType;
            UserEndRatio = userEndRatio;
        }

        public ForecastPhase Phase { get; set; }

        /// <summary>
        /// Settable here, so it takes part in Equals and GetHashCode as a real field rather than a
        /// constant.
        /// </summary>
        public ForecastMethod Method { get; set; }

        public Variable DateVariable { get; set; }

        public Variable CumVariable { get; set; }

        public Variable RatioVariable { get; set; }

        public DataFilterType DataFilterType { get; set; }

        public double ConfidenceLevel { get; set; }

        public Variable VariableFilter { get; set; }

        /// <summary>
        /// ReportDate and ReportDateTypeMethod are copied by Clone but read by neither Equals nor
        /// GetHashCode. Two plans that differ only in them compare equal and hash alike.
        /// </summary>
        public DateTime ReportDate { get; set; }

        public Variable ReportDateVariable { get; set; }

        public FitMethodType FitMethod { get; set; }

        public ReportDateType ReportDateTypeMethod { get; set; }

        public HistoricalRatioFunction RatioFunction { get; set; }

        public StartRatioType StartRatioType { get; set; }

        public double UserStartRatio { get; set; }

        public EndRatioType EndRatioType { get; set; }

        public double UserEndRatio { get; set; }


        /// <summary>
        /// Built through the constructor, then ReportDate, ReportDateVariable, FitMethod and
        /// ReportDateTypeMethod are set. Variable
        /// and Phase references are shared with the original.
        /// </summary>
        public RatioForecastPlan Clone()
        {
            return new RatioForecastPlan(Phase, Method, DateVariable, CumVariable, RatioVariable, DataFilterType, ConfidenceLevel, VariableFilter, RatioFunction, StartRatioType, UserStartRatio, EndRatioType, UserEndRatio)
            {
                ReportDate = ReportDate,
                ReportDateVariable = ReportDateVariable,
                FitMethod = FitMethod,
                ReportDateTypeMethod = ReportDateTypeMethod
            };
        }

        protected bool Equals(RatioForecastPlan other)
        {
            // Enums go through == or the static object.Equals; the latter boxes them but gives the
            // same answer. ConfidenceLevel, passed to the static object.Equals, ends up in
            // double.Equals, so NaN matches NaN. other must not be null.
            return Equals(Phase, other.Phase) && Method == other.Method && Equals(DateVariable, other.DateVariable) && Equals(CumVariable, other.CumVariable) && Equals(RatioVariable, other.RatioVariable) && Equals(ReportDateVariable, other.ReportDateVariable) && Equals(DataFilterType, other.DataFilterType) && Equals(FitMethod, other.FitMethod) && Equals(ConfidenceLevel, other.ConfidenceLevel) && Equals(VariableFilter, other.VariableFilter) && RatioFunction == other.RatioFunction && StartRatioType == other.StartRatioType && UserStartRatio.Equals(other.UserStartRatio) && EndRatioType == other.EndRatioType && UserEndRatio.Equals(other.UserEndRatio);
        }

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(null, obj))
            {
                return false;
            }

            // The exact type check keeps a derived-type instance from ever equalling a base
            // instance, so a.Equals(b) and b.Equals(a) agree.
            if (obj.GetType() != GetType())
            {
                return false;
            }

            return Equals((RatioForecastPlan)obj);
        }

        public override int GetHashCode()
        {
            unchecked
            {
                // The mixing order differs from the order in Equals, with FitMethod placed after
                // StartRatioType. Order only shapes the number, and the fields are the same ones
                // Equals reads; each enum adds its underlying integer value.
                int hashCode = (Phase != null ? Phase.GetHashCode() : 0);
                hashCode = (hashCode * 397) ^ (int)Method;
                hashCode = (hashCode * 397) ^ (DateVariable != null ? DateVariable.GetHashCode() : 0);
                hashCode = (hashCode * 397) ^ (CumVariable != null ? CumVariable.GetHashCode() : 0);
                hashCode = (hashCode * 397) ^ (RatioVariable != null ? RatioVariable.GetHashCode() : 0);
                hashCode = (hashCode * 397) ^ (ReportDateVariable != null ? ReportDateVariable.GetHashCode() : 0);
                hashCode = (hashCode * 397) ^ (int)DataFilterType;
                hashCode = (hashCode * 397) ^ ConfidenceLevel.GetHashCode();
                hashCode = (hashCode * 397) ^ (VariableFilter != null ? VariableFilter.GetHashCode() : 0);
                hashCode = (hashCode * 397) ^ (int)RatioFunction;
                hashCode = (hashCode * 397) ^ (int)StartRatioType;
                hashCode = (hashCode * 397) ^ (int)FitMethod;
                hashCode = (hashCode * 397) ^ UserStartRatio.GetHashCode();
                hashCode = (hashCode * 397) ^ (int)EndRatioType;
                hashCode = (hashCode * 397) ^ UserEndRatio.GetHashCode();
                return hashCode;
            }
        }

        /// <summary>
        /// Two nulls are equal and a null never equals an instance; otherwise the virtual Equals
        /// decides.
        /// </summary>
        public static bool operator ==(RatioForecastPlan left, RatioForecastPlan right)
        {
            return Equals(left, right);
        }

        public static bool operator !=(RatioForecastPlan left, RatioForecastPlan right)
        {
            return !Equals(left, right);
        }
    }
}
