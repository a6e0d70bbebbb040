using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Velroren.Production.Ofm.Api;
using Velroren.Production.Ofm.Charts.Common.Helpers;
using Velroren.Production.Ofm.Charts.Common.ViewModels;
using Velroren.Production.Ofm.Common.Extensions;

namespace Velroren.Production.Ofm.Charts.Common.DataCache
{
    /// <summary>
    /// A dated value stored as object, so enumerators can test emptiness without knowing the value
    /// type.
    /// </summary>
    public abstract class DateValue
    {
        protected DateValue(DateTime dt)
        {
            Date = dt;
        }
        public abstract bool IsEmpty { get; }
        public abstract bool IsPeekEmpty { get; }
        public DateTime Date { get; }
        public object ObjectValue { get; set; }
        public object ObjectEmptyValue { get; set; }
    }
    public class DateValue<T> : DateValue
    {
        public DateValue(DateTime dt, T value, T emptyValue):base(dt)
        {
            Value = value;
            EmptyValue = emptyValue;
        }
        public T Value
        {
            get
            {
                return (T)ObjectValue;
            }
            set { ObjectValue = value; }
        }
        public T EmptyValue
        {
            get { return (T) ObjectEmptyValue; }
            set { ObjectEmptyValue = value; }
        }
        public override bool IsEmpty
        {
            get
            {
                if (typeof (T) == typeof (double))
                {
                    // A double counts as empty when it is NaN as well as when it equals its empty
                    // marker.
                    return double.IsNaN((double) ObjectValue) || Value.Equals(EmptyValue);
                }
                return Value.Equals(EmptyValue);
            }
        }
        public override bool IsPeekEmpty
        {
            get
            {
                // For doubles the skip marker is double.MinValue rather than EmptyValue, so an
                // empty NaN value is still visited by PeekEnumerator.
                return (typeof(T) == typeof(double)) ? Value.Equals(double.MinValue) : Value.Equals(EmptyValue);
            }
        }
    }
    /// <summary>
    /// Walks dated values one step ahead, skipping peek-empty entries for the lookahead and
    /// remembering the last non-peek-empty value as Prior.
    /// </summary>
    public class PeekEnumerator : IEnumerator
    {
        private readonly IEnumerable<DateValue> collection;
        private Queue<DateValue> queue;
        private bool currentSet;
        private bool priorSet;
        private bool peekSet;
        private DateValue current;
        private DateValue prior;
        private DateValue peek;
        public DateValue Current
        {
            get { return currentSet ? current : null; }
        }
        public bool Peek(out DateValue value)
        {
            value = null;
            if(!peekSet)
                return false;
            value = peek;
            return true;
        }
        public bool Prior(out DateValue value)
        {
            value = null;
            if(!priorSet)
                return false;
            value = prior;
            return true;
        }
        public PeekEnumerator(IEnumerable<DateValue> collection)
        {
            this.collection = collection;
            Reset();
        }
        public bool MoveNext()
        {
            // Current becomes valid only if a lookahead existed before this step; the
            // constructor's first call leaves Current unset and only loads Peek.
            currentSet = peekSet;
            // Prior is updated only from non-peek-empty values, so it can lag several steps
            // behind.
            if (current != null && !current.IsPeekEmpty)
            {
                priorSet = true;
                prior = current;
            }
            current = peek;
            if (queue.Count == 0)
            {
                peekSet = false;
                return currentSet;
            }
                
            peekSet = true;
            peek = queue.Dequeue();
            // Skipping stops with one item left, so the final peek can still be peek-empty; a null
            // item ends the skipping as well.
            while (queue.Count > 0 && peek != null && peek.IsPeekEmpty)
            {
                peek = queue.Dequeue();
            }
            return true;
         }
        public void Reset()
        {
            // Reset re-reads the source collection, so it must still be enumerable, and it clears
            // nothing in Prior.
            queue = new Queue<DateValue>(collection);
            MoveNext();
        }
        public virtual void Dispose(){}
        object IEnumerator.Current
        {
            get { return Current; }
        }
    }
    /// <summary>
    /// One variable's series for one entity pair, built either from an interop Result or from
    /// copied times and values.
    /// </summary>
    public class AnalysisResult : IDisposable
    {
         internal readonly ContainerVariableViewModel containerVariableViewModel;
        /// <summary>
         /// Analysis Result build from Result interop instance
         /// </summary>
         /// <param name="entityPair"></param>
         /// <param name="result"></param>
         /// <param name="variableViewModel"></param>
         public AnalysisResult(EntityPair entityPair, Result result,
             ContainerVariableViewModel variableViewModel)
         {
             EntityPair = entityPair;
             UnmanagedResult = result;
             TypeCode = result.TypeCode;
             // A copy of the view model is stored, and VariableViewModel hands out a fresh copy
             // each time, so callers cannot change this result's settings.
             containerVariableViewModel = new ContainerVariableViewModel(variableViewModel);
             IsSporadic = variableViewModel.IsSporadic;
             FillType = variableViewModel.FillType.ParseEnum(CollectionFillType.None);
             // Forward fill is switched off when the variable has a condition.
             if (!string.IsNullOrWhiteSpace(variableViewModel.Condition) && FillType == CollectionFillType.FillForward)
             {
                 FillType = CollectionFillType.None;
             }
             // Zero is treated as empty only for forward-filled cumulative variables; a result
             // with no variable counts as non-cumulative.
             HasZeroEmpty = FillType == CollectionFillType.FillForward && (result.Variable?.IsCumulative ?? false);
             IsForecastData = result.Variable?.IsForecast ?? false;
             IsPatternData = result.Variable?.IsPattern ?? false;
             IsSporadicFill = IsSporadic && FillType != CollectionFillType.None;
             IsEquation = variableViewModel.IsEquation;

         }

         /// <summary>
        /// New Analysis Result from cloned work item
        /// </summary>
        /// <param name="entityPair"></param>
        /// <param name="variableViewModel"></param>
        /// <param name="periodLength"></param>
        /// <param name="sampleTimes"></param>
        /// <param name="values"></param>
        /// <param name="typeCode"></param>
        public AnalysisResult(EntityPair entityPair, ContainerVariableViewModel variableViewModel,
            ResultTimePeriodLength periodLength, IList<DateTime> sampleTimes, IList<object> values, ResultValueTypeCode typeCode)
        {
            EntityPair = entityPair;
            containerVariableViewModel = new ContainerVariableViewModel(variableViewModel);
            PeriodLength = periodLength;
            SampleTimes = sampleTimes;
            ValuesAsObjects = values;
            IsSporadic = variableViewModel.IsSporadic;
            FillType = variableViewModel.FillType.ParseEnum(CollectionFillType.None);
            if (!string.IsNullOrWhiteSpace(variableViewModel.Condition) &&
                FillType == CollectionFillType.FillForward)
            {
                FillType = CollectionFillType.None;
            }
            // Same rule as the interop constructor, but the flags come from the view model instead
            // of the result's variable.
            HasZeroEmpty = FillType == CollectionFillType.FillForward && variableViewModel.IsCumulative;
            IsForecastData = variableViewModel.IsForecast;
            IsPatternData = variableViewModel.IsPattern;
            IsSporadicFill = IsSporadic && FillType != CollectionFillType.None;
            IsEquation = variableViewModel.IsEquation;
            TypeCode = typeCode;
        }

        /// <summary>
        /// Interop object
        /// </summary>
        internal Result UnmanagedResult { get; set; }

        /// <summary>
        /// Is variable sporadic.
        /// </summary>
        public bool IsSporadic { get; }
        /// <summary>
        /// Is variable an equation
        /// </summary>
        public bool IsEquation { get; }
        /// <summary>
        /// Is fill necessary
        /// </summary>
        public bool IsSporadicFill { get; }

        /// <summary>
        /// Fill Settings
        /// </summary>
        public CollectionFillType FillType { get; }

        /// <summary>
        /// Whether a sporadic variable updates with zero or not
        /// </summary>
        public bool HasZeroEmpty { get; }

        /// <summary>
        /// Entity pair this result is for.
        /// </summary>
        public EntityPair EntityPair { get; }
        /// <summary>
        /// Whether this is forecast data or not
        /// </summary>
        public bool IsForecastData { get; }

        /// <summary>
        /// Whether this is pattern data or not
        /// </summary>
        public bool IsPatternData { get; }

        /// <summary>
        /// Time period for each point (daily, weekly, monthly, etc.)
        /// </summary>
        public ResultTimePeriodLength PeriodLength { get; }

        /// <summary>
        /// Elapsed time since request was generated (for measuring performance)
        /// </summary>
        public DateTime LastRequestTime { get; set; }

        /// <summary>
        /// Start time of analysis
        /// </summary>
        public DateTime StartTime { get; set; }

        /// <summary>
        /// Elapsed time of each request
        /// </summary>
        public IList<double> ElapsedTime { get; set; }

        /// <summary>
        /// Date/Time of each data point.
        /// </summary>
        public IList<DateTime> SampleTimes { get; set; }

        /// <summary>
        /// The actual data values cast to objects
        /// </summary>
        public IList<object> ValuesAsObjects { get; set; }

        /// <summary>
        /// Data type of each data value
        /// </summary>
        public ResultValueTypeCode TypeCode { get; }

        /// <summary>
        /// Range of data values
        /// </summary>
        public Range ValueRange { get; set; }

        /// <summary>
        /// Container view model
        /// </summary>
        public ContainerVariableViewModel VariableViewModel => new ContainerVariableViewModel(containerVariableViewModel);
        /// <summary>
        /// Get value for an exact matching sample time
        /// </summary>
        /// <param name="date"></param>
        /// <returns></returns>
        public object GetValueAtTime(DateTime date)
        {
            if (SampleTimes == null)
                return null;
            if (ValuesAsObjects == null)
                return null;
            // Binary search needs SampleTimes in ascending order, and only an exact time match
            // returns a value; the list is copied to an array on every call.
            var index = Array.BinarySearch(SampleTimes.ToArray(),date);
            if (index < 0)
                return null;
            // Assumes ValuesAsObjects lines up index for index with SampleTimes.
            return ValuesAsObjects[index];
        }

        /// <summary>
        /// Remove references from memory.
        /// </summary>
         public void Dispose()
         {
             UnmanagedResult = null;
             SampleTimes = null;
             ElapsedTime = null;
             ValuesAsObjects = null;
         }
    }
}
