using System;

namespace Velroren.Production.Ofm.Api
{
    /// <summary>
    /// Represents the Entity Types that a Forecast may be associated with.
    /// </summary>
    public enum ForecastEntityType
    {
        /// <summary>
        /// Unknown Entity Type
        /// </summary>
        Unknown = -1,

        /// <summary>
        /// Completion specific Entities
        /// </summary>
        Completion = 0,

        /// <summary>
        /// Groups
        /// </summary>
        Group = 1,
    }
}
