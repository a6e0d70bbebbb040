/*
 * Combines the settings any forecast needs with one optional sub-plan per method: Arps, SEPD,
 * Duong, power law and calculated. The shared settings are the phase, method, date, cumulative and
 * rate variables, data filter, confidence level, report date and fit method. Clone copies the
 * shared settings as they are and clones each sub-plan that is present. Equals and GetHashCode
 * cover the shared settings plus every sub-plan slot, so a difference in any sub-plan, including
 * one that does not match Method, makes two plans unequal.
 */
using System;

namespace Velroren.Production.Ofm.Api.Dca
{
    public class ForecastPlan : IForecastPlan
    {
        internal ForecastPlan()
        {
        }
        /// <summary>
        /// Only the Arps sub-plan can be supplied here. The other sub-plans, ReportDateTypeMethod,
        /// ReportDateVariable and FitMethod stay at their defaults (null or zero) until they are
        /// set.
        /// </summary>
        internal ForecastPlan(ForecastPhase phase, ForecastMethod method, Variable dateVar, Variable cumVar, Variable rateVar, bool isMonthlyRates, DataFilterType dataFilterType, double confidenceLevel, DateTime reportDate, Variable variableFilter, ArpsForecastPlan arpsForecastPlan)
        {
            Phase = phase;
            Method = method;
            DateVariable = dateVar;
            CumVariable = cumVar;
            RateVariable = rateVar;
            IsMonthlyRates = isMonthlyRates;
            DataFilterType = dataFilterType;
            ConfidenceLevel = confidenceLevel;
            ReportDate = reportDate;
            ArpsPlan = arpsForecastPlan;
            VariableFilter = variableFilter;
        }

        public ForecastPhase Phase { get; set; }
        /// <summary>
        /// Unlike the sub-plans' fixed Method, this one is settable. Nothing in this class checks
        /// that it matches the sub-plan that is populated.
        /// </summary>
        public ForecastMethod Method { get; set; }
        public Variable DateVariable { get; set; }
        public Variable CumVariable { get; set; }
        public Variable RateVariable { get; set; }
        public bool IsMonthlyRates { get; set; }
        public DataFilterType DataFilterType { get; set; }
        public double ConfidenceLevel { get; set; }
        public Variable VariableFilter { get; set; }
        public ArpsForecastPlan ArpsPlan { get; set; }
        public SepdForecastPlan SepdPlan { get; set; }
        public DuongForecastPlan DuongPlan { get; set; }
        public PowerLawForecastPlan PowerLawPlan { get; set; }
        public CalculatedForecastPlan CalculatedPlan { get; set; }
        public DateTime ReportDate { get; set; }
        public ReportDateType ReportDateTypeMethod { get; set; }
        public Variable ReportDateVariable { get; set; }
        public FitMethodType FitMethod { get; set; }
        /// <summary>
        /// The Variable members are assigned as they are, without cloning. Each sub-plan is cloned
        /// only when present, so a null slot stays null. Cloning a present ArpsPlan requires its
        /// SegmentDefinitions list to be non-null.
        /// </summary>
        public ForecastPlan Clone()
        {
            var clonedForecastPlan = new ForecastPlan()
            {
                Phase = Phase,
                Method = Method,
                DateVariable = DateVariable,
                CumVariable = CumVariable,
                RateVariable = RateVariable,
                ReportDateVariable = ReportDateVariable,
                IsMonthlyRates = IsMonthlyRates,
                DataFilterType = DataFilterType,
                ConfidenceLevel = ConfidenceLevel,
                VariableFilter = VariableFilter,
                ReportDate = ReportDate,
                ReportDateTypeMethod = ReportDateTypeMethod,
                FitMethod = FitMethod,
                ArpsPlan = ArpsPlan == null ? null : ArpsPlan.Clone(),
                SepdPlan = SepdPlan == null ? null : SepdPlan.Clone(),
                DuongPlan = DuongPlan == null ? null : DuongPlan.Clone(),
                PowerLawPlan = PowerLawPlan == null ? null : PowerLawPlan.Clone(),
                CalculatedPlan = CalculatedPlan == null ? null : CalculatedPlan.Clone(),
            };

            return clonedForecastPlan;
        }
        /// <summary>
        /// VariableFilter is compared with the == operator, while the other Variable members use
        /// static object.Equals. If Variable does not overload ==, that comparison checks
        /// references only. Sub-plans go through object.Equals, which treats two nulls as equal and
        /// otherwise calls their own Equals overrides.
        /// </summary>
        protected bool Equals(ForecastPlan other)
        {
            return Equals(Phase, other.Phase) && Method == other.Method && Equals(DateVariable, other.DateVariable) && Equals(CumVariable, other.CumVariable) && Equals(RateVariable, other.RateVariable) && Equals(ReportDateVariable, other.ReportDateVariable) && IsMonthlyRates == other.IsMonthlyRates && DataFilterType == other.DataFilterType && ConfidenceLevel.Equals(other.ConfidenceLevel) && VariableFilter == other.VariableFilter && ReportDate.Equals(other.ReportDate) && ReportDateTypeMethod == other.ReportDateTypeMethod && FitMethod == other.FitMethod && Equals(ArpsPlan, other.ArpsPlan) && Equals(SepdPlan, other.SepdPlan) && Equals(DuongPlan, other.DuongPlan) && Equals(PowerLawPlan, other.PowerLawPlan) && Equals(CalculatedPlan, other.CalculatedPlan);
        }

        /// <summary>
        /// The exact GetType test keeps derived types unequal to ForecastPlan and guarantees that
        /// the cast below succeeds.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (ReferenceEquals(null, obj)) return false;
            if (ReferenceEquals(this, obj)) return true;
            if (obj.GetType() != this.GetType()) return false;
            return Equals((ForecastPlan)obj);
        }

        /// <summary>
        /// Folds the shared settings and then the five sub-plans with the multiply-by-397-then-XOR
        /// pattern. Null members contribute 0, so a plan with no sub-plans still hashes from its
        /// shared settings alone. unchecked lets the fold wrap on overflow.
        /// </summary>
        public override int GetHashCode()
        {
            unchecked
            {
                var hashCode = (Phase != null ? Phase.GetHashCode() : 0);
                hashCode = (hashCode * 397) ^ (int)Method;
                hashCode = (hashCode * 397) ^ (DateVariable != null ? DateVariable.GetHashCode() : 0);
                hashCode = (hashCode * 397) ^ (CumVariable != null ? CumVariable.GetHashCode() : 0);
                hashCode = (hashCode * 397) ^ (RateVariable != null ? RateVariable.GetHashCode() : 0);
                hashCode = (hashCode * 397) ^ (ReportDateVariable != null ? ReportDateVariable.GetHashCode() : 0);
                hashCode = (hashCode * 397) ^ IsMonthlyRates.GetHashCode();
                hashCode = (hashCode * 397) ^ (int)DataFilterType;
                hashCode = (hashCode * 397) ^ ConfidenceLevel.GetHashCode();
                hashCode = (hashCode * 397) ^ (VariableFilter != null ? VariableFilter.GetHashCode() : 0);
                hashCode = (hashCode * 397) ^ ReportDate.GetHashCode();
                hashCode = (hashCode * 397) ^ (int)ReportDateTypeMethod;
                hashCode = (hashCode * 397) ^ (int)FitMethod;
                hashCode = (hashCode * 397) ^ (ArpsPlan != null ? ArpsPlan.GetHashCode() : 0);
                hashCode = (hashCode * 397) ^ (SepdPlan != null ? SepdPlan.GetHashCode() : 0);
                hashCode = (hashCode * 397) ^ (DuongPlan != null ? DuongPlan.GetHashCode() : 0);
                hashCode = (hashCode * 397) ^ (PowerLawPlan != null ? PowerLawPlan.GetHashCode() : 0);
                hashCode = (hashCode * 397) ^ (CalculatedPlan != null ? CalculatedPlan.GetHashCode() : 0);
                return hashCode;
            }
        }

        /// <summary>
        /// Static object.Equals returns true for two nulls and false for one null, and otherwise
        /// defers to the Equals override.
        /// </summary>
        public static bool operator ==(ForecastPlan left, ForecastPlan right)
        {
            return Equals(left, right);
        }

        public static bool operator !=(ForecastPlan left, ForecastPlan right)
        {
            return !Equals(left, right);
        }
    }
}
