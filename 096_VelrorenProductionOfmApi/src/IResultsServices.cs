using System;
using System.Collections.Generic;

namespace Velroren.Production.Ofm.Api
{
    /// <summary>
    /// Creates and evaluates results.
    /// </summary>
    internal interface IResultsServices
    {
        /// <summary>
        /// The overloads differ in how time is given: an explicit list of sample times paired with
        /// values, or a start point with a period length.
        /// </summary>
        Result<T> CreateResult<T>(ResultTimePeriodLength periodLength, IList<DateTime> sampleTimes, IList<T> values);

        Result<T> CreateResult<T>(ResultTimePeriodLength periodLength, IList<DateTime> sampleTimes, IList<T> values,
            Entity entity, Variable variable);

        Result<T> CreateResult<T>(DateTime startTime, ResultTimePeriodLength periodLength, IList<T> values);

        /// <summary>
        /// Year, month and day are passed as separate integers rather than as a DateTime.
        /// </summary>
        Result<T> CreateMonthlyResult<T>(int startYear, int startMonth, IList<T> values);

        Result<T> CreateDailyResult<T>(int startYear, int startMonth, int startDay, IList<T> values);

        /// <summary>
        /// Typed constant overloads exist for double, string and DateTime. Any other type goes
        /// through this generic one.
        /// </summary>
        Result<T> CreateConstantResult<T>(T constant);

        Result<double> CreateConstantDoubleResult(double constant);

        Result<string> CreateConstantStringResult(string constant);

        Result<DateTime> CreateConstantDateResult(DateTime constant);

        Result<T> CreateEmptyResult<T>();

        /// <summary>
        /// Each evaluation comes in an untyped and a typed form, taking either one Entity or an
        /// IEntitySource.
        /// </summary>
        Result EvaluateVariable(Entity entity, Variable variable);

        Result<T> EvaluateVariable<T>(Entity entity, Variable variable);

        Result EvaluateVariable(IEntitySource entitySource, Variable variable);

        Result<T> EvaluateVariable<T>(IEntitySource entitySource, Variable variable);

        IList<Result> EvaluateVariables(IList<Entity> entities, IList<Variable> variables,
            IList<ResultsContext> contexts);
    }
}
