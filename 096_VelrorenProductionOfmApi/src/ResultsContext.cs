using System;

namespace Velroren.Production.Ofm.Api
{
    /// <summary>
    /// Used when querying results. Defines the specific conditions for retrieving results.
    /// </summary>
    public class ResultsContext
    {
        /// <summary>
        /// Default constructor for ResultsContext class.
        /// </summary>
        public ResultsContext()
        {
            // Start is set to MaxValue and End to MinValue, an inverted range that stands for "not
            // set", so the query falls back to the full extent of the data.
            Multiplier = null;
            PeriodLength = ResultTimePeriodLength.Infinity;
            StartTime = DateTime.MaxValue;
            EndTime = DateTime.MinValue;
            ParentEntity = null;
            // An empty string means the query applies no filter. It is not null.
            Condition = string.Empty;
        }

        /// <summary>
        /// The <see cref="Multiplier"/> that should be used to convert values of the specified queried <see cref="Attribute"/>.
        /// null if not set or the default Multiplier is required.
        /// Multiplier can not be changed for Categorical data.
        /// </summary>
        public Multiplier Multiplier { get; set; }

        /// <summary>
        /// The time in which contiguous data should be combined into a single value.
        /// PeriodLength can not be changed for Categorical data.
        /// </summary>
        public ResultTimePeriodLength PeriodLength { get; set; }

        /// <summary>
        /// The start time in which results should be queried.
        /// Only <see cref="Property"/> values which have a time that occurs after or during <see cref="ResultsContext.StartTime"/> will be returned.
        /// If StartTime is not set then override default will use the earliest time the data exists that can be queried.
        /// </summary>
        public DateTime StartTime { get; set; }

        /// <summary>
        /// The end time in which results should be queried.
        /// Only <see cref="Property"/> values which have a time that occurs before or during <see cref="ResultsContext.EndTime"/> will be returned.
        /// If EndTime is not set then override default will use the latest time the data exists that can be queried.
        /// </summary>
        public DateTime EndTime { get; set; }

        /// <summary>
        /// The parent <see cref="Entity"/> in which child entities should be queried.
        /// Only Property data for the direct child <see cref="Entity "/>instances will be returned.
        /// If this value is null  then override default will use the root well entity will be the parent.
        /// Only one level parent-child hierarchy is valid. i.e. the parent entity must be contained at the root level.
        /// </summary>
        public Entity ParentEntity { get; set; }

        /// <summary>
        /// Empty default constant to be passed into queries without filter requirements.
        /// </summary>
        public string Condition { get; set; }
    }
}
