using System;
using System.Collections.Generic;
using Velroren.Production.Ofm.Api.Internals;

namespace Velroren.Production.Ofm.Api
{
    /// <summary>
    /// Creates and evaluates <see cref="Result{T}"/> objects.
    /// </summary>
    /// <remarks>
    /// Currently this is accessed through, and should be constructed from, a <see cref="Workspace"/> object.
    /// </remarks>
    public sealed class ResultsServices : IResultsServices
    {
        private readonly Workspace _workspace;
        /// <summary>
        /// One sample at DateTime.MinValue with an Infinity period makes a constant result that
        /// covers all earlier time.
        /// </summary>
        private static readonly DateTime[] MinTime = new[] { DateTime.MinValue };
        private static readonly DateTime[] NoTimes = new DateTime[0];
        /// <summary>
        /// Static cache shared by every ResultsServices instance and every workspace. It holds the
        /// first empty result made for each T, keyed by type only. Dictionary is not thread-safe,
        /// so every access takes a lock on it.
        /// </summary>
        private static readonly Dictionary<Type, Result> EmptyResults = new Dictionary<Type, Result>();

        internal ResultsServices(Workspace workspace)
        {
            _workspace = workspace;
        }

        #region Create new results

        /// <summary>
        /// Constructs a new <see cref="Result{T}"/> with no entity or variable information and the specified samples.
        /// </summary>
        /// <remarks>
        /// Note that timePeriodlength is not used to check the times in sampleTimes to any kind of expected granularity.
        /// It is only used to define the method of interpreting the times when determining results. It is permissable
        /// for some or all of the samples in sampleTimes to have a more granular time spacing or other specification
        /// than specified in timePeriodlength.
        /// </remarks>
        /// <typeparam name="T">The data type of result values.</typeparam>
        /// <param name="periodLength">The time spacing, if consistent among all points, or the method of specification for the time points in sampleTimes.</param>
        /// <param name="sampleTimes">A list of times at which values are evaluated.</param>
        /// <param name="values">A list of values.</param>
        /// <returns>A new <see cref="Result{T}"/>.</returns>
        public Result<T> CreateResult<T>(ResultTimePeriodLength periodLength, IList<DateTime> sampleTimes, IList<T> values)
        {
            // The (Entity) cast picks this constructor's entity parameter type for the null
            // literal.
            return new Result<T>(_workspace.WorkspaceId, periodLength, (Entity) null, null, sampleTimes, values);
        }

        /// <summary>
        /// Constructs a new <see cref="Result{T}"/> with the specified entity and variable and the specified samples.
        /// </summary>
        /// <remarks>
        /// Note that timePeriodlength is not used to check the times in sampleTimes to any kind of expected granularity.
        /// It is only used to define the method of interpreting the times when determining results. It is permissable
        /// for some or all of the samples in sampleTimes to have a more granular time spacing or other specification
        /// than specified in timePeriodlength.
        /// </remarks>
        /// <typeparam name="T">The data type of result values.</typeparam>
        /// <param name="periodLength">The time spacing, if consistent among all points, or the method of specification for the time points in sampleTimes.</param>
        /// <param name="sampleTimes">A list of times at which values are evaluated.</param>
        /// <param name="values">A list of values.</param>
        /// <param name="entity">The owning entity.</param>
        /// <param name="variable">The variable specifying these results.</param>
        /// <returns>A new <see cref="Result{T}"/>.</returns>
        public Result<T> CreateResult<T>(ResultTimePeriodLength periodLength, IList<DateTime> sampleTimes,
                                         IList<T> values, Entity entity, Variable variable)
        {
            return new Result<T>(_workspace.WorkspaceId, periodLength, entity, variable, sampleTimes, values);
        }

        /// <summary>
        /// Constructs a new <see cref="Result{T}"/> with no entity or variable, based on a list of values
        /// with a constant known periodicity.
        /// </summary>
        /// <remarks>
        /// The samples in the sampleTimes list are automatically generated from the startTime and period, with a number
        /// of sampleTimes specified by the number of values.
        /// </remarks>
        /// <typeparam name="T">The data type of result values.</typeparam>
        /// <param name="startTime">The time value corresponding to the first value.</param>
        /// <param name="periodLength">The <see cref="ResultTimePeriodLength"/>.</param>
        /// <param name="values">A list of values.</param>
        /// <returns>A new <see cref="Result{T}"/>.</returns>
        public Result<T> CreateResult<T>(DateTime startTime, ResultTimePeriodLength periodLength, IList<T> values)
        {
            // Needed here because values.Count is read to size the synthetic times. The internal
            // overload below has no such check and throws NullReferenceException instead.
            if (values == null)
            {
                throw new ArgumentNullException();
            }

            // Builds values.Count times that start at startTime and step by periodLength. For
            // example, a monthly start of January with 3 values gives January, February and March.
            var sampleTimes = new Internals.SyntheticTimes(startTime, periodLength, values.Count);
            return CreateResult(periodLength, sampleTimes, values);
        }

        internal Result<T> CreateResult<T>(DateTime startTime, ResultTimePeriodLength periodLength,
                                           IList<T> values, Entity entity, Variable variable)
        {
            var sampleTimes = new Internals.SyntheticTimes(startTime, periodLength, values.Count);
            return CreateResult(periodLength, sampleTimes, values, entity, variable);
        }

        /// <summary>
        /// The year-based builders read values.Count without a null check, so null values throws
        /// NullReferenceException.
        /// </summary>
        public Result<T> CreateYearResult<T>(int startYear, IList<T> values)
        {
            var sampleTimes = Internals.SyntheticTimes.MakeYearlyTimes(startYear, values.Count);
            return CreateResult(ResultTimePeriodLength.Year, sampleTimes, values);
        }

        public Result<T> CreateHalfYearResult<T>(int startYear, int startMonth, IList<T> values)
        {
            var sampleTimes = Internals.SyntheticTimes.MakeHalfYearlyTimes(startYear, startMonth, values.Count);
            return CreateResult(ResultTimePeriodLength.HalfYear, sampleTimes, values);

        }

        public Result<T> CreateQuarterlyResult<T>(int startYear, int startMonth, IList<T> values)
        {
            var sampleTimes = Internals.SyntheticTimes.MakeQuarterlyTimes(startYear, startMonth, values.Count);
            return CreateResult(ResultTimePeriodLength.Quarter, sampleTimes, values);

        }

        public Result<T> CreateMonthlyResult<T>(int startYear, int startMonth, IList<T> values)
        {
            var sampleTimes = Internals.SyntheticTimes.MakeMonthlyTimes(startYear, startMonth, values.Count);
            return CreateResult(ResultTimePeriodLength.Month, sampleTimes, values);

        }

        public Result<T> CreateDailyResult<T>(int startYear, int startMonth, int startDay, IList<T> values)
        {
            var sampleTimes = Internals.SyntheticTimes.MakeDailyTimes(startYear, startMonth, startDay, values.Count);
            return CreateResult(ResultTimePeriodLength.Day, sampleTimes, values);
        }

        /// <summary>
        /// Constructs a new constant-value <see cref="Result{T}"/> which extends infinitely backward in time.
        /// </summary>
        /// <typeparam name="T">The value type.</typeparam>
        /// <param name="constant">The constant value.</param>
        /// <returns>A new <see cref="Result{T}"/>.</returns>
        public Result<T> CreateConstantResult<T>(T constant)
        {
            // A single-element series. The constant is returned for any query period that ends at
            // or after DateTime.MinValue, which is every period.
            return CreateResult(ResultTimePeriodLength.Infinity, MinTime, new[] { constant });
        }

        internal Result<T> CreateConstantResult<T>(T constant, Entity entity, Variable variable)
        {
            return CreateResult(ResultTimePeriodLength.Infinity, MinTime, new[] { constant }, entity, variable);
        }

        public Result<double> CreateConstantDoubleResult(double constant)
        {
            return CreateConstantResult<double>(constant);
        }

        internal Result<double> CreateConstantDoubleResult(double constant, Entity entity, Variable variable)
        {
            return CreateConstantResult<double>(constant, entity, variable);
        }

        public Result<string> CreateConstantStringResult(string constant)
        {
            return CreateConstantResult<string>(constant);
        }

        internal Result<string> CreateConstantStringResult(string constant, Entity entity, Variable variable)
        {
            return CreateConstantResult<string>(constant, entity, variable);
        }

        public Result<DateTime> CreateConstantDateResult(DateTime constant)
        {
            return CreateConstantResult<DateTime>(constant);
        }

        internal Result<DateTime> CreateConstantDateResult(DateTime constant, Entity entity, Variable variable)
        {
            return CreateConstantResult<DateTime>(constant, entity, variable);
        }

        /// <summary>
        /// Constructs a new empty <see cref="Result{T}"/> (no rows) of the specified type.
        /// </summary>
        /// <typeparam name="T">The value type.</typeparam>
        /// <returns>A new <see cref="Result{T}"/>.</returns>
        public Result<T> CreateEmptyResult<T>()
        {
            Result result;
            lock (EmptyResults)
            {
                // A cache hit returns the result built for the workspace that first asked for this T,
                // so its workspace id may differ from this service's.
                if (EmptyResults.TryGetValue(typeof (T), out result))
                {
                    return (Result<T>) result;
                }
                // Instant period, no times and no values. Callers share this instance, so its value
                // list must not be changed.
                var emptyResults = new Result<T>(_workspace.WorkspaceId, ResultTimePeriodLength.Instant, null, null, NoTimes, new List<T>());
                EmptyResults.Add(typeof(T), emptyResults);
                return emptyResults;
            }
        }

        /// <summary>
        /// Not cached, because entity and variable differ from call to call.
        /// </summary>
        public Result<T> CreateEmptyResult<T>(Entity entity, Variable variable)
        {
            return new Result<T>(_workspace.WorkspaceId, ResultTimePeriodLength.Instant, entity, variable, NoTimes, new List<T>());
        }

        #endregion

        #region Evaluate variable

        public Result EvaluateVariable(Entity entity, Variable variable)
        {
            return WorkspaceItem.Platform.Results.EvaluateVariable(entity, variable);
        }

        /// <summary>
        /// The typed overloads convert through ConvertTo. Values that cannot convert become
        /// default(T) at the end of the array; they are not reported as errors.
        /// </summary>
        public Result<T> EvaluateVariable<T>(Entity entity, Variable variable)
        {
            return EvaluateVariable(entity, variable).ConvertTo<T>();
        }

        public Result EvaluateVariable(IEntitySource entitySource, Variable variable)
        {
            // The entity is resolved once here and then handed to the entity-based overload.
            var entity =  entitySource.GetEntity();
            return EvaluateVariable(entity, variable);
        }

        public Result<T> EvaluateVariable<T>(IEntitySource entitySource, Variable variable)
        {
            return EvaluateVariable(entitySource, variable).ConvertTo<T>();
        }

        public Result EvaluateAdHocVariable(Entity entity, string variable)
        {
            return WorkspaceItem.Platform.Results.EvaluateAdHocVariable(entity, variable);
        }

        public Result<T> EvaluateAdHocVariable<T>(Entity entity, string variable)
        {
            return EvaluateAdHocVariable(entity, variable).ConvertTo<T>();
        }

        public Result EvaluateAdHocVariable(IEntitySource entitySource, string variable)
        {
            var entity = entitySource.GetEntity();
            return EvaluateAdHocVariable(entity, variable);
        }

        public Result<T> EvaluateAdHocVariable<T>(IEntitySource entitySource, string variable)
        {
            return EvaluateAdHocVariable(entitySource, variable).ConvertTo<T>();
        }

        public IList<Result> EvaluateVariables(IList<Entity> entities, IList<Variable> variables, IList<ResultsContext> contexts)
        {
            return WorkspaceItem.Platform.Results.EvaluateVariables(entities, variables, contexts);
        }

        #endregion

        #region Evaluate variable with context

        public Result EvaluateVariable(Entity entity, Variable variable, ResultsContext resultsContext)
        {
            return WorkspaceItem.Platform.Results.EvaluateVariable(entity, variable, resultsContext);

        }

        public Result<T> EvaluateVariable<T>(Entity entity, Variable variable, ResultsContext resultsContext)
        {
            return EvaluateVariable(entity, variable, resultsContext).ConvertTo<T>();
        }

        public Result EvaluateVariable(IEntitySource entitySource, Variable variable, ResultsContext resultsContext)
        {
            var entity = entitySource.GetEntity();
            return EvaluateVariable(entity, variable, resultsContext);

        }

        public Result<T> EvaluateVariable<T>(IEntitySource entitySource, Variable variable, ResultsContext resultsContext)
        {
            return EvaluateVariable(entitySource, variable, resultsContext).ConvertTo<T>();
        }

        #endregion
    }
}
