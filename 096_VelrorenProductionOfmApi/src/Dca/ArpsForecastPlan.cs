/*
 * Holds the settings for an Arps-method forecast of one phase: the date, cumulative and rate
 * variables, analysis and regression choices, b-value and decline limits, and an ordered list of
 * segment definitions. Clone gives a copy whose segment list is rebuilt from per-segment clones,
 * so editing the copy's segments leaves the source plan alone. Equals compares the scalar settings
 * first and then the two segment lists position by position. The == and != operators and
 * GetHashCode are built on those same members.
 */
namespace Velroren.Production.Ofm.Api.Dca
{
    using System.Collections.Generic;
    public class ArpsForecastPlan: IMethodPlan
    {
        /// <summary>
        /// Leaves every member at its default: null references, zero numbers, false flags and zero
        /// enum values. Clone starts from here and then fills the members through an object
        /// initializer.
        /// </summary>
        internal ArpsForecastPlan()
        {
        }
        /// <summary>
        /// Copies each argument into the property of the same role. RateLimit and ForecastPeriod
        /// have no parameter and stay 0 until they are set. The segment list is stored as given,
        /// not copied, so later changes to the caller's list show up in this plan.
        /// </summary>
        internal ArpsForecastPlan(ForecastPhase phase,Variable date, Variable cumVariable, Variable rateVariable, bool isMonthlyRates, ArpsAnalysisType analysisType, ArpsRegressionType regressionType, BValueLimit bValueType, double userBvalue, bool isMinBvalue, double minBvalue, bool isMaxBvalue, double maxBvalue, DiValueLimit diValueType,
            bool useMinDeclineLimit, double minDeclineLimit, bool useMaxDeclineLimit, double maxDeclineLimit, List<ArpsSegmentDefinition> segmentDefinitions)
        {
            Phase = phase;
            DateVariable = date;
            CumVariable = cumVariable;
            RateVariable = rateVariable;
            this.IsMonthlyRates = isMonthlyRates;
            AnalysisType = analysisType;
            RegressionType = regressionType;
            BValueType = bValueType;
            UserBvalue = userBvalue;
            IsMinBvalue = isMinBvalue;
            MinBvalue = minBvalue;
            IsMaxBvalue = isMaxBvalue;
            MaxBvalue = maxBvalue;
            DiValueType = diValueType;
            UseMinDeclineLimit = useMinDeclineLimit;
            MinDeclineLimit = minDeclineLimit;
            UseMaxDeclineLimit = useMaxDeclineLimit;
            MaxDeclineLimit = maxDeclineLimit;
            SegmentDefinitions = segmentDefinitions;
        }

        public ForecastPhase Phase { get; set; }

        /// <summary>
        /// Fixed at Arps with no setter, so the Method test in Equals and its hash term come out
        /// the same for every instance.
        /// </summary>
        public ForecastMethod Method { get { return ForecastMethod.Arps; } }

        public Variable DateVariable { get; set; }
        public Variable CumVariable { get; set; }
        public Variable RateVariable { get; set; }

        public bool IsMonthlyRates { get; set; }
        public ArpsAnalysisType AnalysisType { get; set; }
        public ArpsRegressionType RegressionType { get; set; }
        public BValueLimit BValueType { get; set; }
        public double UserBvalue { get; set; }
        public bool IsMinBvalue { get; set; }
        public double MinBvalue { get; set; }
        public bool IsMaxBvalue { get; set; }
        public double MaxBvalue { get; set; }
        public DiValueLimit DiValueType { get; set; }
        public bool UseMinDeclineLimit { get; set; }
        public double MinDeclineLimit { get; set; }
        public bool UseMaxDeclineLimit { get; set; }
        public double MaxDeclineLimit { get; set; }
        /// <summary>
        /// Order matters: Equals matches entries by position, so the same segments in another order
        /// make two plans unequal. Null entries can be stored here, but Clone drops them.
        /// </summary>
        public List<ArpsSegmentDefinition> SegmentDefinitions { get; set; }

        public double RateLimit
        {
            get;
            set;
        }
        public double ForecastPeriod
        {
            get; set;
        }

        /// <summary>
        /// Builds a new segment list holding clones of the non-null segments in the same order. The
        /// Variable members and the other settings are assigned as they are, without cloning.
        /// SegmentDefinitions must be non-null because the loop enumerates it directly. Because
        /// nulls are skipped, a source list of [A, null, B] yields a clone list of [A', B'], which
        /// has two entries instead of three.
        /// </summary>
        public ArpsForecastPlan Clone()
        {
            var clonedSegments = new List<ArpsSegmentDefinition>();
            foreach (var segmentDefinition in this.SegmentDefinitions)
            {
                // Null slots are skipped instead of having Clone called on them.
                if (segmentDefinition != null)
                {
                    clonedSegments.Add(segmentDefinition.Clone());
                }
            }

            return new ArpsForecastPlan
            {
                Phase = this.Phase,
                DateVariable = this.DateVariable,
                CumVariable = this.CumVariable,
                RateVariable = this.RateVariable,
                IsMonthlyRates = this.IsMonthlyRates,
                AnalysisType = this.AnalysisType,
                RegressionType = this.RegressionType,
                BValueType = this.BValueType,
                UserBvalue = this.UserBvalue,
                IsMinBvalue = this.IsMinBvalue,
                MinBvalue = this.MinBvalue,
                IsMaxBvalue = this.IsMaxBvalue,
                MaxBvalue = this.MaxBvalue,
                DiValueType = this.DiValueType,
                UseMinDeclineLimit = this.UseMinDeclineLimit,
                MinDeclineLimit = this.MinDeclineLimit,
                UseMaxDeclineLimit = this.UseMaxDeclineLimit,
                MaxDeclineLimit = this.MaxDeclineLimit,
                ForecastPeriod = this.ForecastPeriod,
                SegmentDefinitions = clonedSegments,
            };
        }
        /// <summary>
        /// Returns false at the first differing scalar setting. It then handles the segment lists:
        /// both null is equal, exactly one null is unequal, and otherwise the counts and then every
        /// position must match. Doubles are compared with double.Equals, so two NaN values count as
        /// equal, unlike with ==.
        /// </summary>
        protected bool Equals(ArpsForecastPlan other)
        {
            if (!Equals(Phase, other.Phase) || this.Method != other.Method || !Equals(DateVariable, other.DateVariable) || !Equals(CumVariable, other.CumVariable) || !Equals(RateVariable, other.RateVariable) || this.IsMonthlyRates != other.IsMonthlyRates || this.AnalysisType != other.AnalysisType || this.RegressionType != other.RegressionType || this.BValueType != other.BValueType || UserBvalue.Equals(other.UserBvalue) == false || this.IsMinBvalue != other.IsMinBvalue || MinBvalue.Equals(other.MinBvalue) == false || this.IsMaxBvalue != other.IsMaxBvalue || MaxBvalue.Equals(other.MaxBvalue) == false || this.DiValueType != other.DiValueType || UseMinDeclineLimit.Equals(other.UseMinDeclineLimit) == false || MinDeclineLimit.Equals(other.MinDeclineLimit) == false || UseMaxDeclineLimit.Equals(other.UseMaxDeclineLimit) == false || MaxDeclineLimit.Equals(other.MaxDeclineLimit) == false || ForecastPeriod.Equals(other.ForecastPeriod) == false)
            {
                return false;
            }
            
            if (SegmentDefinitions == null && other.SegmentDefinitions == null)
            {
                // No need to check any further
                return true;
            }

            // This check and the next one guarantee that both lists are non-null before Count is
            // read below.
            if (SegmentDefinitions != null && other.SegmentDefinitions == null)
            {
                return false;
            }

            if (SegmentDefinitions == null && other.SegmentDefinitions != null)
            {
                return false;
            }

            if (SegmentDefinitions.Count != other.SegmentDefinitions.Count)
            {
                // counts are different
                return false;
            }

            for (var idx = 0; idx < SegmentDefinitions.Count; idx++)
            {
                // Static object.Equals treats two null entries as equal; otherwise it calls the
                // segment's Equals override.
                if (Equals(SegmentDefinitions[idx], other.SegmentDefinitions[idx]) == false)
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// The exact GetType test means an instance of a derived type never equals an
        /// ArpsForecastPlan, even with matching values. It also guarantees that the cast below
        /// succeeds.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (ReferenceEquals(null, obj)) return false;
            if (ReferenceEquals(this, obj)) return true;
            if (obj.GetType() != this.GetType()) return false;
            return Equals((ArpsForecastPlan)obj);
        }

        /// <summary>
        /// Folds the members into one value: each step multiplies the running hash by 397 and XORs
        /// in the next member's hash, and a null reference contributes 0. For example, a running
        /// value of 1 and a next term of 2 give 1 * 397 ^ 2 = 399. The inputs are mutable
        /// properties, so a plan changed after it is stored in a hash-based collection will hash
        /// differently.
        /// </summary>
        public override int GetHashCode()
        {
            // unchecked lets the multiplications wrap on overflow instead of throwing when the
            // build checks arithmetic.
            unchecked
            {
                var hashCode = Phase != null ? Phase.GetHashCode() : 0;
                hashCode = (hashCode * 397) ^ (int)this.Method;
                hashCode = (hashCode * 397) ^ (DateVariable != null ? DateVariable.GetHashCode() : 0);
                hashCode = (hashCode * 397) ^ (CumVariable != null ? CumVariable.GetHashCode() : 0);
                hashCode = (hashCode * 397) ^ (RateVariable != null ? RateVariable.GetHashCode() : 0);
                hashCode = (hashCode * 397) ^ this.IsMonthlyRates.GetHashCode();
                hashCode = (hashCode * 397) ^ (int)this.AnalysisType;
                hashCode = (hashCode * 397) ^ (int)this.RegressionType;
                hashCode = (hashCode * 397) ^ (int)this.BValueType;
                hashCode = (hashCode * 397) ^ this.UserBvalue.GetHashCode();
                hashCode = (hashCode * 397) ^ this.IsMinBvalue.GetHashCode();
                hashCode = (hashCode * 397) ^ this.MinBvalue.GetHashCode();
                hashCode = (hashCode * 397) ^ this.IsMaxBvalue.GetHashCode();
                hashCode = (hashCode * 397) ^ this.MaxBvalue.GetHashCode();
                hashCode = (hashCode * 397) ^ (int)this.DiValueType;
                hashCode = (hashCode * 397) ^ this.UseMinDeclineLimit.GetHashCode();
                hashCode = (hashCode * 397) ^ this.MinDeclineLimit.GetHashCode();
                hashCode = (hashCode * 397) ^ this.UseMaxDeclineLimit.GetHashCode();
                hashCode = (hashCode * 397) ^ this.MaxDeclineLimit.GetHashCode();
                hashCode = (hashCode * 397) ^ (this.SegmentDefinitions != null ? this.SegmentDefinitions.GetHashCode() : 0);
                hashCode = (hashCode * 397) ^ this.ForecastPeriod.GetHashCode();
                return hashCode;
            }
        }

        /// <summary>
        /// Equals(left, right) here is the static object.Equals. It returns true for two nulls and
        /// false for one null, and otherwise calls the virtual Equals override, so the operator
        /// never calls itself.
        /// </summary>
        public static bool operator ==(ArpsForecastPlan left, ArpsForecastPlan right)
        {
            return Equals(left, right);
        }

        public static bool operator !=(ArpsForecastPlan left, ArpsForecastPlan right)
        {
            return !Equals(left, right);
        }
    }

}
