using System.Collections.Generic;

namespace Velroren.Production.Ofm.Api
{
    /// <summary>
    /// Represents an interface to allow different types of variables and results to have custom combination formulas.
    /// 
    /// Provide and implementation of this interface as an argument to either <see cref="Variable.GetValueData{T}(System.Collections.Generic.IList{System.DateTime},IValueAccumulator{T})"/> 
    /// or <see cref="Result{T}.CombineToEqualTimePeriods(ResultsContext, IValueAccumulator{T})"/> to give each value or row the
    /// desired OFM combination type.
    /// </summary>
    public interface IValueAccumulator<T>
    {
        /// <summary>
        /// Merges values from several source periods into one destination period, e.g. monthly rows
        /// into a quarter.
        /// </summary>
        T Combine(IEnumerable<KeyValuePair<ResultTimePeriod, T>> data, ITimePeriod destinationTimePeriod);
        /// <summary>
        /// Opposite direction to Combine: one source period's value is mapped onto a destination
        /// period.
        /// </summary>
        T Expand(ResultTimePeriod sourceTimePeriod, T value, ITimePeriod destinationTimePeriod);
    }
}
