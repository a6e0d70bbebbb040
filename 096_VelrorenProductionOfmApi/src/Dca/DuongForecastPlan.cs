/*
 * Holds the settings for a Duong-method forecast of one phase: the date, cumulative and rate
 * variables, forecast period, rate limit, and a Qinf value with its flag. Clone, Equals and
 * GetHashCode cover the same settings, with Method fixed at Duong. The == and != operators use
 * that equality and treat two nulls as equal.
 */
namespace Velroren.Production.Ofm.Api.Dca
{
    public class DuongForecastPlan: IMethodPlan
    {
        /// <summary>
        /// Leaves every member at its default; Clone fills them in afterwards.
        /// </summary>
        internal DuongForecastPlan()
        {
        }
        /// <summary>
        /// UseQinf has no parameter and stays false even when qinf is passed, until it is set
        /// separately.
        /// </summary>
        internal DuongForecastPlan(ForecastPhase phase,Variable date, Variable cumVariable, Variable rateVariable, double forecastPeriod, double rateLimit, double qinf)
        {
            Phase = phase;
            DateVariable = date;
            CumVariable = cumVariable;
            RateVariable = rateVariable;
            ForecastPeriod = forecastPeriod;
            RateLimit = rateLimit;
            Qinf = qinf;
        }

        public ForecastPhase Phase { get; set; }
        /// <summary>
        /// Constant with no setter, so the Method term in Equals always holds and adds the same
        /// hash contribution to every instance.
        /// </summary>
        public ForecastMethod Method { get { return ForecastMethod.Duong; } }
        public Variable DateVariable { get; set; }
        public Variable CumVariable { get; set; }
        public Variable RateVariable { get; set; }
        public double ForecastPeriod { get; set; }
        public double RateLimit { get; set; }
        public bool UseQinf { get; set; }
        public double Qinf { get; set; }

        /// <summary>
        /// Phase and the three Variable members are assigned as they are, without cloning. The
        /// remaining members are values, so changing them on the copy leaves the source unchanged.
        /// </summary>
        public DuongForecastPlan Clone()
        {
            var clonedDuongPlan = new DuongForecastPlan()
            {
                Phase = this.Phase,
                DateVariable = this.DateVariable,
                CumVariable = this.CumVariable,
                RateVariable = this.RateVariable,
                ForecastPeriod = this.ForecastPeriod,
                RateLimit = this.RateLimit,
                UseQinf = this.UseQinf,
                Qinf = this.Qinf,
            };
            return clonedDuongPlan;
        }

        /// <summary>
        /// Equals(Method, other.Method) boxes both enums and compares them through object.Equals;
        /// since Method is constant, this term is always true. Doubles go through double.Equals, so
        /// NaN matches NaN.
        /// </summary>
        protected bool Equals(DuongForecastPlan other)
        {
            return Equals(Phase, other.Phase) && Equals(Method, other.Method) && Equals(DateVariable, other.DateVariable) && Equals(CumVariable, other.CumVariable) && Equals(RateVariable, other.RateVariable) && ForecastPeriod.Equals(other.ForecastPeriod) && RateLimit.Equals(other.RateLimit) && UseQinf == other.UseQinf && Qinf.Equals(other.Qinf);
        }

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(null, obj)) return false;
            if (ReferenceEquals(this, obj)) return true;
            if (obj.GetType() != this.GetType()) return false;
            return Equals((DuongForecastPlan) obj);
        }

        /// <summary>
        /// Multiplies the running hash by 397 and XORs in each member's hash, with 0 for null
        /// references. For example, a running value of 2 becomes 794 before the next term is XORed
        /// in.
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
                hashCode = (hashCode * 397) ^ ForecastPeriod.GetHashCode();
                hashCode = (hashCode * 397) ^ RateLimit.GetHashCode();
                hashCode = (hashCode * 397) ^ UseQinf.GetHashCode();
                hashCode = (hashCode * 397) ^ Qinf.GetHashCode();
                return hashCode;
            }
        }

        /// <summary>
        /// Static object.Equals handles nulls (two nulls are equal, one null is not) before calling
        /// the Equals override.
        /// </summary>
        public static bool operator ==(DuongForecastPlan left, DuongForecastPlan right)
        {
            return Equals(left, right);
        }

        public static bool operator !=(DuongForecastPlan left, DuongForecastPlan right)
        {
            return !Equals(left, right);
        }
    }
}
