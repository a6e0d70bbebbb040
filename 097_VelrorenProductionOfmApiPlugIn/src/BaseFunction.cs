using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Velroren.Production.Common.Diagnostics;

namespace Velroren.Production.Ofm.Api.PlugIn
{
  /// <summary>
  /// Abstract base class for all Plug-In functions.
  /// </summary>
  public abstract class BaseFunction : BaseAbstractFunction, IResultsServices
  {
    #region reflection ///////////////////////////////////////////////////////

    /// <summary>
    /// Get the function name from the <c>OfmFunctionAttribute</c>.
    /// </summary>
    public string Name
    {
      get
      {
        // Metadata is read on first use, not in a constructor, because a base constructor runs
        // before the derived class has initialised itself.
        DoReflectionIfNeeded();
        return _functionName;
      }
    }

    /// <summary>
    /// Get the description from the <c>OfmFunctionAttribute</c>.
    /// </summary>
    public string Description
    {
      get
      {
        DoReflectionIfNeeded();
        return _functionDescription;
      }
    }

    /// <summary>
    /// The parameter list doubles as the "already reflected" flag. It is assigned only after the
    /// name, the Evaluate method and the return type have passed their checks, so a failure there
    /// leaves it null and the next access reflects and throws again.
    /// </summary>
    private void DoReflectionIfNeeded()
    {
      if (_parameterDescriptions == null) DoReflection();
    }

    /// <summary>
    /// Reads the OfmFunctionAttribute, finds the single public instance Evaluate method, and
    /// classifies its return type and every parameter as a type code plus a scalar/vector flag.
    /// </summary>
    private void DoReflection()
    {
      // Function name and description from attribute
      // The reflection approach to checking this is there because we cannot
      // rely on having a constructor in this base class - it will be called
      // before the derived class has initialized itself.
      Type functionClass = GetType();
      // inherit is true, so an attribute declared on a base class also counts. The first
      // OfmFunctionAttribute returned is used.
      foreach (var attribute in functionClass.GetCustomAttributes(typeof(OfmFunctionAttribute), true))
      {
        var functionAttribute = attribute as OfmFunctionAttribute;
        if (functionAttribute != null)
        {
          _functionName = functionAttribute.Name;
          _functionDescription = functionAttribute.Description;
          break;
        }
      }

      // Both a missing attribute and an attribute with a null or empty name end up here.
      if (string.IsNullOrEmpty(_functionName))
      {
        throw new InvalidOperationException(
          "OFM Plug-In function does not have a name.");
      }

      // Function interface
      _evaluateMethod = functionClass.GetMethod(
        "Evaluate", BindingFlags.Instance | BindingFlags.Public);

      // GetMethod by name alone throws AmbiguousMatchException when more than one public Evaluate
      // overload exists, so a function must declare exactly one.
      if (_evaluateMethod == null)
      {
        throw new InvalidOperationException(
          "OFM Plug-In function does not have an Evaluate() method.");
      }

      // The return type goes through the same classification as the parameters. It must therefore
      // be DateTime, double, string, int or a Result<T> of one of those, or reflection throws.
      ReflectOnParameterType(_evaluateMethod.ReturnType,
        out _resultValueTypeCode, out _resultValueIsScalar);

      // Parameter descriptions
      ParameterInfo[] parameters = _evaluateMethod.GetParameters();

      // Assigned here, before the parameter loop, so from this point the lazy check treats
      // reflection as done.
      _parameterDescriptions = new List<FunctionParameterDescription>();
      foreach (var parameter in parameters)
      {
        ResultValueTypeCode typeCode;
        bool isScalar;
        ReflectOnParameterType(parameter.ParameterType, out typeCode, out isScalar);
        _parameterDescriptions.Add(new FunctionParameterDescription(
          parameter.Name, typeCode, isScalar));
      }
    }

    /// <summary>
    /// Plain DateTime, double and string are scalars: the caller unwraps one value from the
    /// incoming Result. Result&lt;T&gt; types are vectors and are passed on as results. Any other
    /// type throws, so, for example, a bool or float parameter makes the function unusable.
    /// </summary>
    private static void ReflectOnParameterType(Type type, out ResultValueTypeCode resultTypeCode, out bool scalarHint)
    {
      switch (Type.GetTypeCode(type))
      {
        case System.TypeCode.DateTime:
          resultTypeCode = ResultValueTypeCode.DateTime;
          scalarHint = true;
          break;
        case System.TypeCode.Double:
          resultTypeCode = ResultValueTypeCode.Double;
          scalarHint = true;
          break;
        case System.TypeCode.String:
          resultTypeCode = ResultValueTypeCode.String;
          scalarHint = true;
          break;
        case System.TypeCode.Int32:
          resultTypeCode = ResultValueTypeCode.Int;
          scalarHint = false;
          break;
        // Type.GetTypeCode reports Object for every class, so Result<T> types are recognised by
        // assignability. A subclass of Result<double> is therefore accepted as Double, and the
        // first matching check wins.
        case System.TypeCode.Object:
          if (typeof(Result<DateTime>).IsAssignableFrom(type))
          {
            resultTypeCode = ResultValueTypeCode.DateTime;
            scalarHint = false;
            break;
          }
          if (typeof(Result<double>).IsAssignableFrom(type))
          {
            resultTypeCode = ResultValueTypeCode.Double;
            scalarHint = false;
            break;
          }
          if (typeof(Result<string>).IsAssignableFrom(type))
          {
            resultTypeCode = ResultValueTypeCode.String;
            scalarHint = false;
            break;
          }
          if (typeof(Result<int>).IsAssignableFrom(type))
          {
            resultTypeCode = ResultValueTypeCode.Int;
            scalarHint = false;
            break;
          }
          throw new InvalidOperationException(
            "Plug-In function does not return a valid Result<T> type.");
        // Reached for every other primitive, such as Boolean, Single, Int64 or Decimal.
        default:
          throw new InvalidOperationException(
            "Plug-In function does not return a valid type.");
      }
    }

    /// <summary>
    /// These fields are written only by DoReflection.
    /// </summary>
    private MethodInfo _evaluateMethod;
    private string _functionDescription;
    private string _functionName;
    private List<FunctionParameterDescription> _parameterDescriptions;
    private bool _resultValueIsScalar;
    private ResultValueTypeCode _resultValueTypeCode;

    #endregion

    #region IFuntion implementation //////////////////////////////////////////

    // IFunctoin implementation - functions have complete freedom over time range
    // since individual functions are responsible for aligning their inputs. Eg.
    // we might be calculating rate of buildup in a well over a time period when
    // formation pressure isn't surveyed - it doesn't make sense to restrict the
    // range here, but such a function might choose to in order to improve user
    // experience.
    protected override DateTime RangeBegin { get { return DateTime.MinValue; } }
    protected override DateTime RangeEnd { get { return DateTime.MaxValue; } }

    /// <summary>
    /// The host may ask for metadata before any evaluation, so this also triggers reflection.
    /// </summary>
    protected override ResultValueTypeCode TypeCode
    {
      get
      {
        DoReflectionIfNeeded();
        return _resultValueTypeCode;
      }
    }

    /// <summary>
    /// Sealed, so a derived function describes its parameters only through the signature of its
    /// Evaluate method.
    /// </summary>
    protected sealed override IEnumerable<FunctionParameterDescription> ParameterDescriptions
    {
      get
      {
        DoReflectionIfNeeded();
        return _parameterDescriptions;
      }
    }

    protected IStatus Status;

    /// <summary>
    /// Status and Workspace hold values only while EvaluateFunction is running, and the finally
    /// block resets both to null. Every facade method below dereferences Workspace, so it works
    /// only from inside Evaluate.
    /// </summary>
    protected Workspace Workspace { get; set; }

    /// <summary>
    /// Converts host results into Evaluate's argument types, invokes Evaluate, and wraps a scalar
    /// return value into a constant result. Any exception is reported to status and null is
    /// returned instead of rethrowing.
    /// </summary>
    protected sealed override Result EvaluateFunction(
      IStatus status, Workspace workspace, params Result[] parameters)
    {
      DoReflectionIfNeeded();

      try
      {
        Status = status;
        Workspace = workspace;

        // The count must match exactly, so Evaluate cannot have optional parameters.
        if (parameters.Length != _parameterDescriptions.Count)
        {
          throw new ArgumentOutOfRangeException(
            "Parameter count does not match metadata.");
        }

        // Convert input arg[] to array of objects
        // Scalar results are converted to raw objects, everything else is passed unchanged

        int parameterCount = _parameterDescriptions.Count;
        var processedParameters = new object[parameterCount];
        for (int i = 0; i < parameterCount; i++)
        {
          // A scalar parameter receives only the first value. For example, a Result<double>
          // holding 10, 12, 15 passed to a double parameter delivers 10. An empty input gives
          // whatever GetFirstValueOrDefault returns.
          if (_parameterDescriptions[i].IsScalar)
          {
            switch (_parameterDescriptions[i].TypeCode)
            {
              case ResultValueTypeCode.Double:
                processedParameters[i] =
                  ((Result<double>)parameters[i]).GetFirstValueOrDefault();
                break;

              case ResultValueTypeCode.String:
                processedParameters[i] =
                  ((Result<string>)parameters[i]).GetFirstValueOrDefault();
                break;

              // Date inputs arrive as Result<double> in the host's numeric date form, not as
              // Result<DateTime>. A NaN first value counts as missing, and the argument is left
              // null.
              case ResultValueTypeCode.DateTime:
                // Convert OFM Date to DateTime
                double doubleValue =
                  ((Result<double>)parameters[i]).GetFirstValueOrDefault();
                if (!double.IsNaN(doubleValue))
                {
                  processedParameters[i] = DateUtilities.OfmDateToDateTime(doubleValue);
                }
                break;

              default:
                throw new InvalidOperationException(
                  "BaseAbstractFunction called with parameters that don't match metadata.");
            }
          }
          else
          {
            // Vector date results are passed to the derived function as Result<DateTime>
            if (_parameterDescriptions[i].TypeCode == ResultValueTypeCode.DateTime)
            {
              // Convert OFM Date to DateTime
              // In this case we need to "stretch" the result into a full vector data set

              var processedResult = new List<DateTime>();
              // NaN samples are dropped, so the vector can end up shorter than its input and its
              // indices no longer line up with other parameters. Each remaining date serves as
              // both sample time and value: inputs d1, NaN, d3 become times [d1, d3] with values
              // [d1, d3].
              for (int j = 0, count = parameters[i].Count; j < count; j++)
              {
                var doubleResult = ((Result<double>)parameters[i]).GetValueAt(j);
                if (!double.IsNaN(doubleResult))
                {
                  processedResult.Add(
                    DateUtilities.OfmDateToDateTime(doubleResult));
                }
              }

              // An empty or all-NaN input becomes a constant of default(DateTime), which is
              // DateTime.MinValue, instead of an empty result.
              if (processedResult.Count == 0)
              {
                processedParameters[i] =
                  workspace.ResultsServices.CreateConstantDateResult(new DateTime());
              }
              else
              {
                processedParameters[i] =
                  workspace.ResultsServices.CreateResult(
                    ResultTimePeriodLength.Instant, processedResult, processedResult);
              }
            }
            else
            {
              // Other vector parameters are handed to Evaluate as the host's Result object itself.
              processedParameters[i] = parameters[i];
            }
          }
        }

        // Evaluate
        // ---------
        object rawResult = _evaluateMethod.Invoke(this, processedParameters);

        // Process result
        // --------------

        // If our result is scalar, output is a raw object, so construct a specific Result type.
        if (_resultValueIsScalar)
        {
          // rawResult is unboxed by an exact cast, so Evaluate must return precisely the declared
          // double, string or DateTime.
          switch (_resultValueTypeCode)
          {
            case ResultValueTypeCode.Double:
              return workspace.ResultsServices.CreateConstantDoubleResult((double)rawResult);
            case ResultValueTypeCode.String:
              return workspace.ResultsServices.CreateConstantStringResult((string)rawResult);
            case ResultValueTypeCode.DateTime:
              // Convert .NET DateTime to OFM Date for reporting purposes
              return workspace.ResultsServices.CreateConstantDateResult((DateTime)rawResult);
            default:
              throw new InvalidCastException(
                "BaseAbstractFunction evaluation did not produce the expected result type.");
          }
        }

        // Output is already a valid result object
        return (Result)rawResult;
      }
      catch (Exception ex)
      {
        // MethodInfo.Invoke wraps exceptions thrown by Evaluate in TargetInvocationException, so
        // the inner exception's message is reported when there is one. Callers receive null on any
        // failure.
        status.SignalException(ex);
        var innerEx = ex.InnerException;
        status.SignalError(
          "BaseAbstractFunction {0} evaluation threw exception \"{1}\"",
          Name, innerEx != null ? ex.InnerException.Message : ex.Message);
        return null;
      }
      finally
      {
        // Cleared even after a failure, so no later call can reach the workspace of a finished
        // evaluation.
        Status = null;
        Workspace = null;
      }
    }

    ///////////////////////////////////////////////////////////////////////////

    /// <summary>
    /// Evaluates a set of formulae variables (fast evaluation).
    /// </summary>
    /// <param name="entities">The list of entities for which the specified variables will be evaluated.</param>
    /// <param name="variables">The formulae variables to evaluate.</param>
    /// <param name="contexts">The context under which the formulae variables are evaluated.</param>
    /// <returns>A list of results from evaluation (for market and well class channels).</returns>
    public IList<Result> EvaluateVariables(IList<Entity> entities, IList<Variable> variables, IList<ResultsContext> contexts)
    {
      // Forwards to the current Workspace, so this works only during EvaluateFunction.
      return Workspace.ResultsServices.EvaluateVariables(entities, variables, contexts);
    }

    #endregion

    #region IResultsServices Members (facade)

    /// <summary>
    /// Creates a <see cref="Result<T>"/> holding constant values
    /// over a time span, sampled at specified times.
    /// </summary>
    /// <param name="periodLength">
    /// Time span over which the constant value in <paramref name="values"/> is to
    /// be held constant.
    /// </param>
    /// <param name="sampleTimes">
    /// List of all sample times begining with the earliest sample, ending with
    /// the latest sample.
    /// </param>
    /// <param name="values">
    /// Corresponding list of values for each sample.
    /// </param>
    /// <returns>
    /// A <see cref="Result<T>"/> with the supplied values.
    /// </returns>
    public Result<T> CreateResult<T>(
      ResultTimePeriodLength periodLength,
      IList<DateTime> sampleTimes,
      IList<T> values)
    {
      // Like every facade method in this region, this forwards to the current Workspace and so
      // works only while EvaluateFunction is running.
      return Workspace.ResultsServices.CreateResult(periodLength, sampleTimes, values);
    }

    /// <summary>
    /// Creates a <see cref="Result<T>"/> holding constant values
    /// over a time span, sampled at specified times together with a set of formulae identifier
    /// </summary>
    /// <param name="periodLength">
    /// Time span over which the constant value in <paramref name="values"/> is to
    /// be held constant.
    /// </param>
    /// <param name="sampleTimes">
    /// List of all sample times begining with the earliest sample, ending with
    /// the latest sample.
    /// </param>
    /// <param name="values">
    /// Corresponding list of values for each sample.
    /// </param>
    /// <param name="entity">
    /// Corresponding presentation object, typically the one for which the results were created.
    /// </param>
    /// <param name="variable">
    /// The formulae variable responsible for creating the results.
    /// </param>
    /// <returns>
    /// A <see cref="Result<T>"/> with the supplied values.
    /// </returns>
    public Result<T> CreateResult<T>(
      ResultTimePeriodLength periodLength,
      IList<DateTime> sampleTimes,
      IList<T> values,
      Entity entity,
      Variable variable)
    {
      return Workspace.ResultsServices.CreateResult(periodLength, sampleTimes, values, entity, variable);
    }

    /// <summary>
    /// Creates a <see cref="Result<T>"/> holding constant values sampled at intervals
    /// of specified length.
    /// </summary>
    /// <param name="startTime">
    /// Start time for the first element in <paramref name="values"/>.
    /// </param>
    /// <param name="periodLength">
    /// Time span over which the constant value in <paramref name="values"/> is to
    /// be held constant.
    /// </param>
    /// <param name="values">
    /// List of all sample values begining with the earliest, ending with
    /// the latest.
    /// </param>
    /// <returns>
    /// A <see cref="Result<T>"/> with the supplied values.
    /// </returns>
    public Result<T> CreateResult<T>(
      DateTime startTime,
      ResultTimePeriodLength periodLength,
      IList<T> values)
    {
      return Workspace.ResultsServices.CreateResult(startTime, periodLength, values);
    }

    /// <summary>
    /// Creates a <see cref="Result<T>"/> holding constant values spanning one
    /// month each.
    /// </summary>
    /// <param name="startYear">
    /// Year part of start time for the first element of <paramref name="values"/>.
    /// </param>
    /// <param name="startMonth">
    /// Month part of start time for the first element of <paramref name="values"/>.
    /// </param>
    /// <param name="values">
    /// List of all sample values begining with the earliest, ending with
    /// the latest.
    /// </param>
    /// <returns>
    /// A <see cref="Result<T>"/> with the supplied values.
    /// </returns>
    public Result<T> CreateMonthlyResult<T>(
      Int32 startYear,
      Int32 startMonth,
      IList<T> values)
    {
      return Workspace.ResultsServices.CreateMonthlyResult(startYear, startMonth, values);
    }

    /// <summary>
    /// Creates a <see cref="Result<T>"/> holding constant values spanning 24 hours
    /// each.
    /// </summary>
    /// <param name="startYear">
    /// Year part of start time for the first element of <paramref name="values"/>.
    /// </param>
    /// <param name="startMonth">
    /// Month part of start time for the first element of <paramref name="values"/>.
    /// </param>
    /// <param name="startDay">
    /// Day part of start time for the first element of <paramref name="values"/>.
    /// </param>
    /// <param name="values">
    /// List of all sample values begining with the earliest, ending with
    /// the latest.
    /// </param>
    /// <returns>
    /// A <see cref="Result<T>"/> with the supplied values.
    /// </returns>
    public Result<T> CreateDailyResult<T>(
      Int32 startYear,
      Int32 startMonth,
      Int32 startDay,
      IList<T> values)
    {
      return Workspace.ResultsServices.CreateDailyResult(startYear, startMonth, startDay, values);
    }

    /// <summary>
    /// Creates a <see cref="Result<T>"/> holding a constant value.
    /// </summary>
    /// <param name="constant">
    /// The <typeparamref name="T"/> value to hold.
    /// </param>
    /// <returns>
    /// A <see cref="Result<T>"/> holding a constant value.
    /// </returns>
    public Result<T> CreateConstantResult<T>(T constant)
    {
      return Workspace.ResultsServices.CreateConstantResult(constant);
    }

    /// <summary>
    /// Creates a <see cref="Result<Double>"/> holding a constant value.
    /// </summary>
    /// <param name="constant">
    /// The <see cref="System.Double"/> value to hold.
    /// </param>
    /// <returns>
    /// A <see cref="Result<Double>"/> holding a constant value.
    /// </returns>
    public Result<Double> CreateConstantDoubleResult(Double constant)
    {
      return Workspace.ResultsServices.CreateConstantDoubleResult(constant);
    }

    /// <summary>
    /// Creates a <see cref="Result<String>"/> holding a constant value.
    /// </summary>
    /// <param name="constant">
    /// The <see cref="System.String"/> value to hold.
    /// </param>
    /// <returns>
    /// A <see cref="Result<String>"/> holding a constant value.
    /// </returns>
    public Result<String> CreateConstantStringResult(String constant)
    {
      return Workspace.ResultsServices.CreateConstantStringResult(constant);
    }

    /// <summary>
    /// Creates a <see cref="Result<DateTime>"/> holding a constant value.
    /// </summary>
    /// <param name="constant">
    /// The <see cref="System.DateTime"/> to hold.
    /// </param>
    /// <returns>
    /// A <see cref="Result<DateTime>"/> holding a constant value.
    /// </returns>
    public Result<DateTime> CreateConstantDateResult(DateTime constant)
    {
      return Workspace.ResultsServices.CreateConstantDateResult(constant);
    }

    /// <summary>
    /// Creates an empty <see cref="Result<T>"/>.
    /// </summary>
    /// <returns>
    /// An empty <see cref="Result<T>"/>.
    /// </returns>
    public Result<T> CreateEmptyResult<T>()
    {
      return Workspace.ResultsServices.CreateEmptyResult<T>();
    }

    /// <summary>
    /// Evaluate a "formulae variable" on a given entity.
    /// </summary>
    /// <remarks>
    /// The result's <see cref="ResultValueTypeCode"/> and valid <see cref="Velroren.Production.Ofm.Api.PlugIn.ResultTimePeriodLength"/>'s
    /// are defined by analysis metadata. <see cref="Workspace.GetResultValueTypeCodeFor"/> and <see cref="Workspace.GetResultTimePeriodLengthsFor"/>.
    /// </remarks>
    public Result EvaluateVariable(
      Entity entity,
      Variable variable)
    {
      return Workspace.ResultsServices.EvaluateVariable(entity, variable);
    }

    /// <summary>
    /// Evaluate a "formulae variable" on a given entity, casting result to a specific type.
    /// </summary>
    /// <typeparam name="T">One of {DateTime, String, Double}.</typeparam>
    /// <param name="entity">The entity on which to evaluate.</param>
    /// <param name="variable">The variable to evaluate.</param>
    /// <returns></returns>
    /// <remarks>
    /// The type of the returned <see cref="Result"/> is defined by
    /// analysis metadata. <see cref="Workspace.GetResultValueTypeCodeFor"/>.
    /// </remarks>
    public Result<T> EvaluateVariable<T>(
      Entity entity,
      Variable variable)
    {
      return Workspace.ResultsServices.EvaluateVariable<T>(entity, variable);
    }

    /// <summary>
    /// Same as EvaluateVariable(Entity, Variable), but takes an IEntitySource in place of a single
    /// entity.
    /// </summary>
    public Result EvaluateVariable(IEntitySource entitySource, Variable variable)
    {
      return Workspace.ResultsServices.EvaluateVariable(entitySource, variable);
    }

    public Result<T> EvaluateVariable<T>(IEntitySource entitySource, Variable variable)
    {
      return Workspace.ResultsServices.EvaluateVariable<T>(entitySource, variable);
    }
    #endregion
  }
}
