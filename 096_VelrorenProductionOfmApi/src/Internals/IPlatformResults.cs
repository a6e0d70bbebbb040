using System.Collections.Generic;

namespace Velroren.Production.Ofm.Api.Internals
{
    /// <summary>
    /// Evaluates variables, ad hoc expressions and forecasts into Result objects.
    /// </summary>
    internal interface IPlatformResults
    {
        /// <summary>
        /// Performs a calculation on the calculated variable passed in to obtain the
        /// result of the calculation.
        /// </summary>
        /// <param name="entity">
        /// The entity to evaluate the variable of.
        /// </param>
        /// <param name="variable">
        /// The variable of the calculation to evaluate.
        /// </param>
        /// <exception cref="OfmException(MaximumRecursionDepthReachedException)"/>
        Result EvaluateVariable(Entity entity, Variable variable);

        /// <summary>
        /// Overload that takes an explicit ResultsContext. The two-argument form documents the
        /// recursion-depth exception.
        /// </summary>
        Result EvaluateVariable(Entity entity, Variable variable, ResultsContext resultsContext);

        /// <summary>
        /// Calls the native Results-> EvaluateVariables collection call.
        /// </summary>
        /// <exception cref="OfmException(MaximumRecursionDepthReachedException)"/>
        IList<Result> EvaluateVariables(IList<Entity> entities, IList<Variable> variables,
            IList<ResultsContext> contexts);

        /// <summary>
        /// Accepts the variable as a string in place of a Variable object.
        /// </summary>
        Result EvaluateAdHocVariable(Entity entity, string variable);

        /// <summary>
        /// Evaluate a Forecast and then convert to a Result.
        /// </summary>
        /// <param name="forecast">
        /// The forecast to evaluate.
        /// </param>
        Result<double> EvaluateForecastResult(Forecast forecast);
    }
}
