/*
 * Holds the settings of one stretched-exponential forecast: phase, date, cumulative and rate
 * variables, forecast length, rate limit and the parameters Qi, Tau and N, each with its own Use
 * flag. Clone copies all of them into a new instance. Equals, GetHashCode and the operators work
 * over the same set of fields, values and flags alike.
 */
namespace Velroren.Production.Ofm.Api.Dca
{
    public class SepdForecastPlan : IMethodPlan
    {
        internal SepdForecastPlan()
        {
        }

        /// <summary>
        /// Sets the three parameter values but leaves UseQi, UseTau and UseN false until a caller
        /// sets them.
        /// </summary>
        internal SepdForecastPlan(
            ForecastPhase phase,
            Variable date,
            Variable cumVariable,
            Variable rateVariable,
            double forecastPeriod,
            double rateLimit,
            double qi,
            double tau,
            double n)
        {
            Phase = phase;
            DateVariable = date;
            CumVariable = cumVariable;
            RateVariable = rateVariable;
            ForecastPeriod = forecastPeriod;
            RateLimit = rateLimit;
            Qi = qi;
            Tau = tau;
            N = n;
        }

        public ForecastPhase Phase { get; set; }

        /// <summary>
        /// Fixed, so Clone does not copy it and it always matches between two plans of this type.
        /// </summary>
        public ForecastMethod Method => ForecastMethod.StretchedExponential;

        public Variable DateVariable { get; set; }

        public Variable CumVariable { get; set; }

        public Variable RateVariable { get; set; }

        public double ForecastPeriod { get; set; }

        public double RateLimit { get; set; }

        /// <summary>
        /// Flag and value are stored apart: a plan keeps its Qi even while UseQi is false, and both
        /// count in equality.
        /// </summary>
        public bool UseQi { get; set; }

        public double Qi { get; set; }

        public bool UseTau { get; set; }

        public double Tau { get; set; }

        public bool UseN { get; set; }

        public double N { get; set; }

        /// <summary>
        /// The empty constructor plus an initializer lets the three Use flags be copied, which the
        /// full constructor could not do.
        /// </summary>
        public SepdForecastPlan Clone()
        {
            return new SepdForecastPlan
            {
                Phase = Phase,
                DateVariable = DateVariable,
                CumVariable = CumVariable,
                RateVariable = RateVariable,
                ForecastPeriod = ForecastPeriod,
                RateLimit = RateLimit,
                UseQi = UseQi,
                Qi = Qi,
                UseTau = UseTau,
                Tau = Tau,
                UseN = UseN,
                N = N
            };
        }

        protected bool Equals(SepdForecastPlan other)
        {
            // Stops at the first mismatch in field order. double.Equals treats NaN as equal to
            // NaN, and other must not be null.
            return Equals(Phase, other.Phase) && Method == other.Method && Equals(DateVariable, other.DateVariable) && Equals(CumVariable, other.CumVariable) && Equals(RateVariable, other.RateVariable) && ForecastPeriod.Equals(other.ForecastPeriod) && RateLimit.Equals(other.RateLimit) && UseQi == other.UseQi && Qi.Equals(other.Qi) && UseTau == other.UseTau && Tau.Equals(other.Tau) && UseN == other.UseN && N.Equals(other.N);
        }

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(null, obj))
            {
                return false;
            }

            if (obj.GetType() != GetType())
            {
                return false;
            }

            return Equals((SepdForecastPlan)obj);
        }

        public override int GetHashCode()
        {
            unchecked
            {
                // A null Phase seeds the hash with 0. Each later step is hash * 397 ^ field, with
                // a true flag adding 1 and a false one 0, wrapping on overflow under unchecked.
                int hashCode = (Phase != null ? Phase.GetHashCode() : 0);
                hashCode = (hashCode * 397) ^ (int)Method;
                hashCode = (hashCode * 397) ^ (DateVariable != null ? DateVariable.GetHashCode() : 0);
                hashCode = (hashCode * 397) ^ (CumVariable != null ? CumVariable.GetHashCode() : 0);
                hashCode = (hashCode * 397) ^ (RateVariable != null ? RateVariable.GetHashCode() : 0);
                hashCode = (hashCode * 397) ^ ForecastPeriod.GetHashCode();
                hashCode = (hashCode * 397) ^ RateLimit.GetHashCode();
                hashCode = (hashCode * 397) ^ UseQi.GetHashCode();
                hashCode = (hashCode * 397) ^ Qi.GetHashCode();
                hashCode = (hashCode * 397) ^ UseTau.GetHashCode();
                hashCode = (hashCode * 397) ^ Tau.GetHashCode();
                hashCode = (hashCode * 397) ^ UseN.GetHashCode();
                hashCode = (hashCode * 397) ^ N.GetHashCode();
                return hashCode;
            }
        }

        /// <summary>
        /// Two nulls are equal and a null never equals an instance; otherwise the virtual Equals
        /// decides.
        /// </summary>
        public static bool operator ==(SepdForecastPlan left, SepdForecastPlan right)
        {
            return Equals(left, right);
        }

        public static bool operator !=(SepdForecastPlan left, SepdForecastPlan right)
        {
            return !Equals(left, right);
        }
    }
}
