using System.Collections.Generic;

namespace Velroren.Production.Ofm.Api
{
    /// <summary>
    /// Class holds a pair of entity and variable 
    /// </summary>
    public sealed class EntityVariablePair<T>
    {
        /// <summary>
        /// Creates a EntityVariablePair object 
        /// </summary>
        /// <param name="entities">Entity.</param>
        /// <param name="variable">Variable.</param>
        /// <param name="overrideOutputmultiplier">Multiplier.</param>
        /// <param name="periodLength">ResultPeriodLength specifies the temporal span of the results</param>
        /// <param name="pattern">Pattern specifies the dates to analyze</param>
        public EntityVariablePair(IEnumerable<T> entities, Variable variable, Multiplier overrideOutputmultiplier, ResultTimePeriodLength periodLength, Entity pattern)
        {
            Entities = entities;
            Variable = variable;
            OverrideOutputMultiplier = overrideOutputmultiplier;
            Pattern = pattern;
            PeriodLength = periodLength;
        }

        /// <summary>
        /// Creates a EntityVariablePair object 
        /// </summary>
        /// <param name="entities">The entities.</param>
        /// <param name="variable">The variable.</param>
        public EntityVariablePair(IList<T> entities, Variable variable)
        {
            Entities = entities;
            Variable = variable;
            OverrideOutputMultiplier = null;
            Pattern = null;
            PeriodLength = ResultTimePeriodLength.AllRows;
        }

        /// <summary>
        /// Gets the entity from the pair.
        /// </summary>
        public IEnumerable<T> Entities { get; private set; }

        /// <summary>
        /// Gets the variable from the pair.
        /// </summary>
        public Variable Variable { get; private set; }

        /// <summary>
        /// The alternative pattern
        /// </summary>
        public Entity Pattern { get; private set; }

        /// <summary>
        /// Override the multiplier used for output
        /// </summary>
        public Multiplier OverrideOutputMultiplier { get; private set; }

        /// <summary>
        /// The ResultTimePeriodLength
        /// </summary>
        public ResultTimePeriodLength PeriodLength { get; private set; }
    }
}
