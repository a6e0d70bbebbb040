using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Globalization;

namespace Velroren.Production.Engineering.Model.StandardDomain.Simulation.Results
{
    /// <summary>
    /// A curve is a container for a number of result points.
    /// The different points can have a different number of associated result values.
    /// </summary>
    public class ResultCurve
    {
        /// <summary>
        /// The curve name is very useful for queries
        /// </summary>
        /// <param name="id">The curve id</param>
        /// <param name="name">The curve name, if missing the id will be used for the name as well</param>
        public ResultCurve(int id, string name)
        {
            this.Id = id;
            this.Name = name ?? id.ToString(CultureInfo.CurrentUICulture);
        }

        /// <summary>
        /// Name for the curve
        /// </summary>
        public string Name { get; }

        /// <summary>
        /// Id for the curve
        /// </summary>
        public int Id { get; }

        private readonly ConcurrentDictionary<int, ResultPoint> points = new ConcurrentDictionary<int, ResultPoint>();
        /// <summary>
        /// The associated result points
        /// </summary>
        public IEnumerable<ResultPoint> Points
        {
            get { return this.points.Values; }
        }

        internal ResultPoint AddPointIfNone(int index)
        {
            return this.points.GetOrAdd(index, x => new ResultPoint());
        }

        /// <summary>
        /// Merges the values from the other case into this one. Does not overwrite any existing values
        /// </summary>
        /// <param name="otherCurve">The other curve whose values will be added when possible</param>
        /// <returns>The updated case - the same reference as the applied reference</returns>
        public ResultCurve MergeWith(ResultCurve otherCurve)
        {
            foreach (var kvp in otherCurve.points)
            {
                this.points.GetOrAdd(kvp.Key, kvp.Value).MergeWith(kvp.Value);
            }

            return this;
        }
    }
}
