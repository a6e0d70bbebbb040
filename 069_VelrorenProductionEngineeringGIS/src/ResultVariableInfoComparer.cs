namespace Velroren.Production.Engineering.GISNetwork
{
    using System;
    using System.Collections.Generic;
    using Velroren.Production.Engineering.Model.StandardDomain.Simulation;

    /// <summary>
    /// Comparer for result variable info
    /// </summary>
    public class ResultVariableInfoComparer : IEqualityComparer<ResultVariableInfo>
    {
        /// <summary>
        /// Compares the specified result variable info
        /// </summary>
        /// <param name="x">Result variable</param>
        /// <param name="y">Result variable</param>
        /// <returns>Returns a value indicating whether the specified result variable info are equal</returns>
        public bool Equals(ResultVariableInfo x, ResultVariableInfo y)
        {
            // Keys that differ only in letter case count as the same variable, so "Pressure" and
            // "PRESSURE" match. Neither argument is checked for null, and a null key on x throws.
            return x.VariableResourceKey.Equals(y.VariableResourceKey, StringComparison.InvariantCultureIgnoreCase);
        }

        /// <summary>
        /// Gets the hash code of the specified result variable
        /// </summary>
        /// <param name="obj">Object for which hash code is to be returned</param>
        /// <returns>Returns hash code of the specified result variable</returns>
        public int GetHashCode(ResultVariableInfo obj)
        {
            // Must use the same case-insensitive rule as Equals, or sets and dictionaries would
            // put equal keys in different buckets and keep duplicates.
            return StringComparer.InvariantCultureIgnoreCase.GetHashCode(obj.VariableResourceKey);
        }
    }
}
