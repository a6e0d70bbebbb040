/*
 * Holds the settings of one power-law forecast: phase, date, cumulative and rate variables,
 * forecast length, rate limit and the four parameters Qi, Dinf, Di and N, each paired with a Use
 * flag. Values and flags are stored apart, so a parameter can hold a number while its flag is off.
 * Clone copies every setting into a new instance. Equals, GetHashCode and the operators all work
 * over the same full field set, values and flags alike.
 */
namespace Velroren.Production.Ofm.Api.Dca
{
    public class PowerLawForecastPlan : IMethodPlan
    {
        internal PowerLawForecastPlan()
        {
        }

        /// <summary>
        /// Sets the four parameter values but none of the Use flags, so a plan built here has all
        /// four flags false until a caller sets them.
        /// </summary>
        internal PowerLawForecastPlan(
            ForecastPhase phase,
            Variable date,
            Variable cumVariable,
            Variable rateVariable,
            double forecastPeriod,
            double rateLimit,
            double qi,
            double dinf,
            double di,
            double n)
        {
            Phase = phase;
            DateVariable = date;
            CumVariable = cumVariable;
            RateVariable = rateVariable;
            ForecastPeriod = forecastPeriod;
            RateLimit = rateLimit;
            Qi = qi;
            Dinf = dinf;
            Di = di;
            N = n;
        }

        public ForecastPhase Phase { get; set; }

        /// <summary>
        /// Constant for this class, so it needs no setter and Clone skips it. Since it is not
        /// virtual, it always matches in Equals.
        /// </summary>
        public ForecastMethod Method => ForecastMethod.PowerLaw;

        public Variable DateVariable { get; set; }

        public Variable CumVariable { get; set; }

        public Variable RateVariable { get; set; }

        public double ForecastPeriod { get; set; }

        public double RateLimit { get; set; }

        /// <summary>
        /// A flag and its value are independent: Equals and GetHashCode check both, so two plans
        /// with the same Qi differ if only UseQi differs.
        /// </summary>
        public bool UseQi { get; set; }

        public double Qi { get; set; }

        public bool UseDinf { get; set; }

        public double Dinf { get; set; }

        public bool UseDi { get; set; }

        public double Di { get; set; }

        public bool UseN { get; set; }

        public double N { get; set; }
        
        /// <summary>
        /// Uses the empty constructor plus an initializer so that the four Use flags, which the
        /// full constructor does not take, are copied as well.
        /// </summary>
        public PowerLawForecastPlan Clone()
        {
            return new PowerLawForecastPlan
            {
                Phase = Phase,
                DateVariable = DateVariable,
                CumVariable = CumVariable,
                RateVariable = RateVariable,
                ForecastPeriod = ForecastPeriod,
                RateLimit = RateLimit,
                UseQi = UseQi,
                Qi = Qi,
                UseDinf = UseDinf,
                Dinf = Dinf,
                UseDi = UseDi,
                Di = Di,
                UseN = UseN,
                N = N
            };
        }

        protected bool Equals(PowerLawForecastPlan other)
        {
            // Each double uses double.Equals, so NaN matches NaN. The chain stops at the first
            // mismatch, and other must not be null.
            return Equals(Phase, other.Phase) && Method == other.Method && Equals(DateVariable, other.DateVariable) && Equals(CumVariable, other.CumVariable) && Equals(RateVariable, other.RateVariable) && ForecastPeriod.Equals(other.ForecastPeriod) && RateLimit.Equals(other.RateLimit) && UseQi == other.UseQi && Qi.Equals(other.Qi) && UseDinf == other.UseDinf && Dinf.Equals(other.Dinf) && UseDi == other.UseDi && Di.Equals(other.Di) && UseN == other.UseN && N.Equals(other.N);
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

            return Equals((PowerLawForecastPlan)obj);
        }

        public override int GetHashCode()
        {
            unchecked
            {
                // Fields are mixed in declaration order, each as hash * 397 ^ field, wrapping on
                // overflow. A true flag contributes 1 and a false one 0, so flipping UseQi changes
                // the low bit at that step before later multiplications spread it.
                int hashCode = (Phase != null ? Phase.GetHashCode() : 0);
                hashCode = (hashCode * 397) ^ (int)Method;
                hashCode = (hashCode * 397) ^ (DateVariable != null ? DateVariable.GetHashCode() : 0);
                hashCode = (hashCode * 397) ^ (CumVariable != null ? CumVariable.GetHashCode() : 0);
                hashCode = (hashCode * 397) ^ (RateVariable != null ? RateVariable.GetHashCode() : 0);
                hashCode = (hashCode * 397) ^ ForecastPeriod.GetHashCode();
                hashCode = (hashCode * 397) ^ RateLimit.GetHashCode();
                hashCode = (hashCode * 397) ^ UseQi.GetHashCode();
                hashCode = (hashCode * 397) ^ Qi.GetHashCode();
                hashCode = (hashCode * 397) ^ UseDinf.GetHashCode();
                hashCode = (hashCode * 397) ^ Dinf.GetHashCode();
                hashCode = (hashCode * 397) ^ UseDi.GetHashCode();
                hashCode = (hashCode * 397) ^ Di.GetHashCode();
                hashCode = (hashCode * 397) ^ UseN.GetHashCode();
                hashCode = (hashCode * 397) ^ N.GetHashCode();
                return hashCode;
            }
        }

        /// <summary>
        /// Two nulls are equal and a null never equals an instance; otherwise the virtual Equals
        /// decides.
        /// </summary>
        public static bool operator ==(PowerLawForecastPlan left, PowerLawForecastPlan right)
        {
            return Equals(left, right);
        }

        public static bool operator !=(PowerLawForecastPlan left, PowerLawForecastPlan right)
        {
            return !Equals(left, right);
        }
    }
}
