/*
 * Holds the settings of one calculated-method forecast. These are the phase; the date, cumulative
 * and rate variables; the forecast length, rate limit and monthly-rates flag; and the source
 * phase, ratio source, multiplier, multiplier variable and source variable the calculation draws
 * from. An instance is either filled in one step by the full constructor or built empty and filled
 * through setters, as Clone does. Equals compares the settings field by field, GetHashCode folds
 * them into one number, and the two operators route through Equals. Method is fixed at Calculated
 * rather than stored.
 */
namespace Velroren.Production.Ofm.Api.Dca
{
    public class CalculatedForecastPlan : IMethodPlan
    {
        /// <summary>
        /// Leaves every reference property null, the numbers at zero and the flag false. Clone
        /// starts from here and then sets each property through its object initializer.
        /// </summary>
        internal CalculatedForecastPlan()
        {
        }

        /// <summary>
        /// Copies each argument into its matching property without checks, so null variables and
        /// any numeric value, zero or negative, are kept as given.
        /// </summary>
        internal CalculatedForecastPlan(
            ForecastPhase phase,
            Variable date,
            Variable cumVariable,
            Variable rateVariable,
            double forecastPeriod,
            double rateLimit,
            bool isMonthlyRates,
            CalculatedForecastOption calculatedForecastOption,
            ForecastPhase calculatedPhaseSource,
            ForecastPhase calculatedRatioSource,
            double calculatedMultiplier,
            Variable calculatedMultiplierVariable,
            Variable calculatedVariableSource)
        {
            Phase = phase;
            DateVariable = date;
            CumVariable = cumVariable;
            RateVariable = rateVariable;
            ForecastPeriod = forecastPeriod;
            RateLimit = rateLimit;
            IsMonthlyRates = isMonthlyRates;
            CalculatedForecastOption = calculatedForecastOption;
            CalculatedPhaseSource = calculatedPhaseSource;
            CalculatedRatioSource = calculatedRatioSource;
            CalculatedMultiplier = calculatedMultiplier;
            CalculatedMultiplierVariable = calculatedMultiplierVariable;
            CalculatedVariableSource = calculatedVariableSource;
        }

        public ForecastPhase Phase { get; set; }

        /// <summary>
        /// Fixed for this class rather than stored, so it needs no constructor argument and Clone
        /// does not copy it. Equals and GetHashCode see the same value for every instance.
        /// </summary>
        public ForecastMethod Method => ForecastMethod.Calculated;

        public Variable DateVariable { get; set; }

        public Variable CumVariable { get; set; }

        public Variable RateVariable { get; set; }

        public bool IsMonthlyRates { get; set; }

        public double ForecastPeriod { get; set; }

        public double RateLimit { get; set; }

        public CalculatedForecastOption CalculatedForecastOption { get; set; }

        public ForecastPhase CalculatedPhaseSource { get; set; }

        public ForecastPhase CalculatedRatioSource { get; set; }

        public double CalculatedMultiplier { get; set; }

        public Variable CalculatedMultiplierVariable { get; set; }

        public Variable CalculatedVariableSource { get; set; }

        /// <summary>
        /// Makes a shallow copy: the numbers, the flag and the option are copied by value, while
        /// the three ForecastPhase and five Variable properties point at the same objects as the
        /// source.
        /// </summary>
        public CalculatedForecastPlan Clone()
        {
            return new CalculatedForecastPlan
            {
                Phase = Phase,
                DateVariable = DateVariable,
                CumVariable = CumVariable,
                RateVariable = RateVariable,
                IsMonthlyRates = IsMonthlyRates,
                ForecastPeriod = ForecastPeriod,
                RateLimit = RateLimit,
                CalculatedForecastOption = CalculatedForecastOption,
                CalculatedPhaseSource = CalculatedPhaseSource,
                CalculatedRatioSource = CalculatedRatioSource,
                CalculatedMultiplier = CalculatedMultiplier,
                CalculatedMultiplierVariable = CalculatedMultiplierVariable,
                CalculatedVariableSource = CalculatedVariableSource
            };
        }

        /// <summary>
        /// Reference properties go through the static object.Equals, which treats two nulls as
        /// equal and otherwise calls the left object's Equals. The doubles use double.Equals, so
        /// two NaN values match here where == would not. Callers must not pass null, since other is
        /// dereferenced at once.
        /// </summary>
        protected bool Equals(CalculatedForecastPlan other)
        {
            return Equals(Phase, other.Phase) && Method == other.Method && Equals(DateVariable, other.DateVariable) && Equals(CumVariable, other.CumVariable) && Equals(RateVariable, other.RateVariable) && IsMonthlyRates == other.IsMonthlyRates && ForecastPeriod.Equals(other.ForecastPeriod) && RateLimit.Equals(other.RateLimit) && Equals(CalculatedForecastOption, other.CalculatedForecastOption) && Equals(CalculatedPhaseSource, other.CalculatedPhaseSource) && Equals(CalculatedRatioSource, other.CalculatedRatioSource) && CalculatedMultiplier.Equals(other.CalculatedMultiplier) && Equals(CalculatedMultiplierVariable, other.CalculatedMultiplierVariable) && Equals(CalculatedVariableSource, other.CalculatedVariableSource);
        }

        /// <summary>
        /// The null check runs first so obj.GetType cannot throw. The exact type check means a
        /// derived-type instance never equals a base instance, which keeps the comparison
        /// symmetric.
        /// </summary>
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

            return Equals((CalculatedForecastPlan)obj);
        }

        public override int GetHashCode()
        {
            // unchecked lets each multiply by 397 wrap around on overflow instead of throwing in a
            // checked build.
            unchecked
            {
                // A null reference adds 0 at its step. Example: with Phase null the seed is 0, and
                // the next step gives 0 * 397 ^ (int)Method, which is just the numeric value of
                // Method. Each later field is mixed in the same way, so the order of the steps
                // shapes the result.
                var hashCode = (Phase != null ? Phase.GetHashCode() : 0);
                hashCode = (hashCode * 397) ^ (int)Method;
                hashCode = (hashCode * 397) ^ (DateVariable != null ? DateVariable.GetHashCode() : 0);
                hashCode = (hashCode * 397) ^ (CumVariable != null ? CumVariable.GetHashCode() : 0);
                hashCode = (hashCode * 397) ^ (RateVariable != null ? RateVariable.GetHashCode() : 0);
                hashCode = (hashCode * 397) ^ IsMonthlyRates.GetHashCode();
                hashCode = (hashCode * 397) ^ ForecastPeriod.GetHashCode();
                hashCode = (hashCode * 397) ^ RateLimit.GetHashCode();
                hashCode = (hashCode * 397) ^ (int)CalculatedForecastOption;
                hashCode = (hashCode * 397) ^ (CalculatedPhaseSource != null ? CalculatedPhaseSource.GetHashCode() : 0);
                hashCode = (hashCode * 397) ^ (CalculatedRatioSource != null ? CalculatedRatioSource.GetHashCode() : 0);
                hashCode = (hashCode * 397) ^ CalculatedMultiplier.GetHashCode();
                hashCode = (hashCode * 397) ^ (CalculatedMultiplierVariable != null ? CalculatedMultiplierVariable.GetHashCode() : 0);
                hashCode = (hashCode * 397) ^ (CalculatedVariableSource != null ? CalculatedVariableSource.GetHashCode() : 0);
                hashCode = (hashCode * 397) ^ (DateVariable != null ? DateVariable.GetHashCode() : 0);
                hashCode = (hashCode * 397) ^ (DateVariable != null ? DateVariable.GetHashCode() : 0);
                hashCode = (hashCode * 397) ^ (DateVariable != null ? DateVariable.GetHashCode() : 0);
                return hashCode;
            }
        }

        /// <summary>
        /// Routes to the static object.Equals. Two nulls are equal, a null and an instance are not,
        /// and the same reference returns true without comparing fields.
        /// </summary>
        public static bool operator ==(CalculatedForecastPlan left, CalculatedForecastPlan right)
        {
            return Equals(left, right);
        }

        public static bool operator !=(CalculatedForecastPlan left, CalculatedForecastPlan right)
        {
            return !Equals(left, right);
        }
    }
}
