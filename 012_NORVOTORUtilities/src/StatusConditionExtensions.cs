using System;
using System.Linq;

namespace NORVOTOR.Utilities
{
    public static class StatusConditionExtensions
    {
        /// <summary>
        /// The condition a stored status name starts with, as "Error 1", "Warning 2" or
        /// "Missing Required 1" (the trailing number counts the statuses of one kind); the name
        /// may also be the condition's display name. Any other name gives Unknown.
        /// </summary>
        public static StatusCondition GetStatusCondition(string statusName)
        {
            if (string.IsNullOrWhiteSpace(statusName))
                return StatusCondition.Unknown;

            var name = statusName.Trim().TrimEnd("0123456789".ToCharArray()).Trim();
            var compact = name.Replace(" ", string.Empty);
            foreach (StatusCondition condition in Enum.GetValues(typeof(StatusCondition)))
            {
                if (string.Equals(condition.ToString(), compact, StringComparison.OrdinalIgnoreCase)
                    || string.Equals(EnumParser.GetDisplayName(condition), name, StringComparison.OrdinalIgnoreCase))
                    return condition;
            }
            return StatusCondition.Unknown;
        }
    }
}
