/*
 * Groups the forecast plans of one template: one plan each for oil, gas and water, a list of extra
 * phase plans and four ratio plans. It also holds the template's name, id, default case, unit type
 * and list of valid cases. A new instance starts with the fixed id that MarkAsNewTemplate sets.
 * Clone builds a copy with fresh lists and each plan copied through its own Clone. Equals compares
 * the scalar fields, each plan through its own Equals, and both lists item by item in order;
 * GetHashCode mixes in only parts that Equals also reads, so equal templates hash alike.
 */
using System.Collections.Generic;
using System.Linq;

namespace Velroren.Production.Ofm.Api.Dca
{
    public class ForecastTemplate
    {
        public string TemplateName { get; set; }

        public int TemplateId { get; set; }

        /// <summary>
        /// OrderIndex takes part in neither Equals nor GetHashCode, so templates that differ only
        /// here compare equal.
        /// </summary>
        public int OrderIndex { get; set; }

        public string DefaultCaseName { get; set; }

        public string DbUnitType { get; set; }

        public List<string> ValidCases { get; set; }

        public ForecastPlan OilPlan { get; set; }

        public ForecastPlan GasPlan { get; set; }

        public List<ForecastPlan> UserPhasePlans { get; set; }

        public ForecastPlan WaterPlan { get; set; }

        public RatioForecastPlan GorPlan { get; set; }

        public RatioForecastPlan WorPlan { get; set; }

        public RatioForecastPlan OcutPlan { get; set; }

        public RatioForecastPlan WcutPlan { get; set; }

        /// <summary>
        /// Internal, so code outside the assembly cannot call new ForecastTemplate(). The id starts
        /// at the value MarkAsNewTemplate assigns.
        /// </summary>
        internal ForecastTemplate()
        {
            MarkAsNewTemplate();
        }

        /// <summary>
        /// Overwrites TemplateId with the fixed value 99999 and touches nothing else, so calling it
        /// on a loaded template changes its equality and hash.
        /// </summary>
        public void MarkAsNewTemplate()
        {
            TemplateId = 99999;
        }

        /// <summary>
        /// ValidCases and UserPhasePlans get new lists, so adding or removing items on the copy
        /// leaves the source's lists untouched. A null list stays null, and a null entry in
        /// UserPhasePlans stays null through x?.Clone().
        /// </summary>
        public ForecastTemplate Clone()
        {
            return new ForecastTemplate
            {
                TemplateName = TemplateName,
                TemplateId = TemplateId,
                DefaultCaseName = DefaultCaseName,
                DbUnitType = DbUnitType,
                ValidCases = ValidCases == null ? null : ValidCases.ToList(),
                OilPlan = OilPlan?.Clone(),
                GasPlan = GasPlan?.Clone(),
                UserPhasePlans = UserPhasePlans == null ? null : UserPhasePlans.Select(x => x?.Clone()).ToList(),
                WaterPlan = WaterPlan?.Clone(),
                GorPlan = GorPlan?.Clone(),
                WorPlan = WorPlan?.Clone(),
                OcutPlan = OcutPlan?.Clone(),
                WcutPlan = WcutPlan?.Clone()
            };
        }

        protected bool Equals(ForecastTemplate other)
        {
            // The four scalar fields and the seven single plans are checked first. String fields
            // use ordinal, case-sensitive comparison with two nulls counting as equal. Each plan
            // goes through the static object.Equals, which calls that plan's own Equals unless one
            // side is null.
            if (!string.Equals(TemplateName, other.TemplateName) ||
                TemplateId != other.TemplateId ||
                !string.Equals(DefaultCaseName, other.DefaultCaseName) ||
                !string.Equals(DbUnitType, other.DbUnitType) ||
                !Equals(OilPlan, other.OilPlan) ||
                !Equals(GasPlan, other.GasPlan) ||
                !Equals(WaterPlan, other.WaterPlan) ||
                !Equals(GorPlan, other.GorPlan) ||
                !Equals(WorPlan, other.WorPlan) ||
                !Equals(OcutPlan, other.OcutPlan) ||
                !Equals(WcutPlan, other.WcutPlan))
            {
                return false;
            }

            // A null list and an empty list are not equal: only both-null or both-present lists go
            // on to the element check.
            if (UserPhasePlans != null && other.UserPhasePlans == null)
            {
                return false;
            }

            if (UserPhasePlans == null && other.UserPhasePlans != null)
            {
                return false;
            }

            if (UserPhasePlans != null)
            {
                // Both lists are non-null here because of the two checks above. Comparison is by
                // position, so the same plans in a different order make the templates unequal.
                if (UserPhasePlans.Count != other.UserPhasePlans.Count)
                {
                    return false;
                }

                for (int i = 0; i < UserPhasePlans.Count; i++)
                {
                    if (!Equals(UserPhasePlans[i], other.UserPhasePlans[i]))
                    {
                        return false;
                    }
                }
            }

            // Returning true when both ValidCases are null is correct only because every other
            // field has already matched by this point.
            if (ValidCases == null && other.ValidCases == null)
            {
                return true;
            }

            if (ValidCases != null && other.ValidCases == null)
            {
                return false;
            }

            if (ValidCases == null && other.ValidCases != null)
            {
                return false;
            }

            // Case names are compared in order with ordinal string equality, so [A, B] differs
            // from [B, A].
            if (ValidCases.Count != other.ValidCases.Count)
            {
                return false;
            }

            for (int i = 0; i < ValidCases.Count; i++)
            {
                if (!Equals(ValidCases[i], other.ValidCases[i]))
                {
                    return false;
                }
            }

            return true;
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

            return Equals((ForecastTemplate)obj);
        }

        public override int GetHashCode()
        {
            unchecked
            {
                var hashCode = TemplateName != null ? TemplateName.GetHashCode() : 0;
                hashCode = (hashCode * 397) ^ TemplateId;
                hashCode = (hashCode * 397) ^ (DefaultCaseName != null ? DefaultCaseName.GetHashCode() : 0);
                hashCode = (hashCode * 397) ^ (DbUnitType != null ? DbUnitType.GetHashCode() : 0);
                // Each item is folded in as current * 397 ^ item hash, so list order changes the
                // hash just as it changes Equals. A null list and an empty list both add nothing
                // and hash alike, which is allowed since unequal objects may share a hash.
                if (ValidCases != null)
                {
                    hashCode = ValidCases.Aggregate(hashCode, (current, t) => (current * 397) ^ (t != null ? t.GetHashCode() : 0));
                }

                hashCode = (hashCode * 397) ^ (OilPlan != null ? OilPlan.GetHashCode() : 0);
                hashCode = (hashCode * 397) ^ (GasPlan != null ? GasPlan.GetHashCode() : 0);
                if (UserPhasePlans != null)
                {
                    hashCode = UserPhasePlans.Aggregate(hashCode, (current, t) => (current * 397) ^ (t != null ? t.GetHashCode() : 0));
                }

                hashCode = (hashCode * 397) ^ (WaterPlan != null ? WaterPlan.GetHashCode() : 0);
                hashCode = (hashCode * 397) ^ (GorPlan != null ? GorPlan.GetHashCode() : 0);
                hashCode = (hashCode * 397) ^ (WorPlan != null ? WorPlan.GetHashCode() : 0);
                hashCode = (hashCode * 397) ^ (OcutPlan != null ? OcutPlan.GetHashCode() : 0);
                hashCode = (hashCode * 397) ^ (WcutPlan != null ? WcutPlan.GetHashCode() : 0);
                return hashCode;
            }
        }

        public static bool operator ==(ForecastTemplate left, ForecastTemplate right)
        {
            return Equals(left, right);
        }

        public static bool operator !=(ForecastTemplate left, ForecastTemplate right)
        {
            return !Equals(left, right);
        }
    }
}
