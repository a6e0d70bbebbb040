using System;
using System.ComponentModel;
using System.Linq;
using EquinoxPlugIn;
using Multiplier__C_Sharp_;
using Velroren.Production.Common.Diagnostics;
using Velroren.Production.Ofm.Api;
using Velroren.Production.Ofm.Api.Dca;
using Velroren.Production.Ofm.Api.PlugIn;
using Xunit;

namespace Velroren.Production.Ofm.Api.PlugIn.Tests
{
    /// <summary>
    /// Evaluates the two function plug-ins the way the host does, through IFunctionInternals.
    /// </summary>
    public class FunctionEvaluationTests
    {
        private static readonly Workspace Workspace = new Workspace(1, null);

        private static Result Evaluate(BaseFunction function, IStatus status, params Result[] parameters)
        {
            return ((IFunctionInternals)function).EvaluateFunction(status, Workspace, parameters);
        }

        private static Result<double> Series(DateTime[] times, params double[] values)
        {
            return Workspace.ResultsServices.CreateResult(ResultTimePeriodLength.Day, times, values);
        }

        private static string[] Errors(IStatus status)
        {
            return ((IStatusReaderSource)status).GetSourcedObject().Flatten()
                .Where(e => e.Kind == StatusEntryKind.Error).Select(e => e.Message).ToArray();
        }

        [Fact]
        public void Multiplier_scales_every_value_and_keeps_times_and_period()
        {
            var times = new[] { new DateTime(2024, 1, 1), new DateTime(2024, 1, 2), new DateTime(2024, 1, 3) };
            var result = (Result<double>)Evaluate(new MultiplierFunction(), Status.New(),
                Workspace.ResultsServices.CreateConstantDoubleResult(2.5), Series(times, 2, double.NaN, -4));

            Assert.Equal(new[] { 5, double.NaN, -10 }, result.Values);
            Assert.Equal(times, result.SampleTimes);
            Assert.Equal(ResultTimePeriodLength.Day, result.PeriodLength);
        }

        [Fact]
        public void Equinox_labels_each_day_and_answers_out_of_range_outside_the_table()
        {
            var times = new[]
            {
                new DateTime(1979, 12, 31), new DateTime(2024, 3, 19), new DateTime(2024, 3, 20),
                new DateTime(2024, 6, 20, 18, 0, 0), new DateTime(2026, 12, 21), new DateTime(2026, 12, 21, 6, 0, 0),
            };
            var result = (Result<string>)Evaluate(new EquinoxFunction(), Status.New(), Series(times, 1, 2, 3, 4, 5, 6));

            Assert.Equal(new[] { "OutOfRange", "OrdinaryDay", "VernalEquinox", "SummerSolstice", "WinterSolstice", "OutOfRange" },
                result.Values);
            Assert.Equal(times, result.SampleTimes);
        }

        [Fact]
        public void Description_comes_from_the_attribute_and_the_Evaluate_signature()
        {
            var function = new MultiplierFunction();
            var internals = (IFunctionInternals)function;

            Assert.Equal("Multiplier", function.Name);
            Assert.Equal("Returns the result parameter multiplied by the factor parameter", function.Description);
            Assert.Equal(new[] { "factor:Double:True", "inputResult:Double:False" },
                internals.ParameterDescriptions.Select(p => p.Name + ":" + p.TypeCode + ":" + p.IsScalar));
            Assert.Equal(ResultValueTypeCode.String, ((IFunctionInternals)new EquinoxFunction()).TypeCode);
        }

        [Fact]
        public void Wrong_argument_count_is_reported_and_gives_no_result()
        {
            var status = Status.New();
            var result = Evaluate(new MultiplierFunction(), status, Series(new[] { new DateTime(2024, 1, 1) }, 1));

            Assert.Null(result);
            Assert.Contains(Errors(status), m => m.Contains("Multiplier") && m.Contains("Parameter count does not match metadata."));
        }

        [Fact]
        public void Wrong_argument_type_is_reported_and_gives_no_result()
        {
            var status = Status.New();
            var result = Evaluate(new MultiplierFunction(), status,
                Workspace.ResultsServices.CreateConstantStringResult("two"), Series(new[] { new DateTime(2024, 1, 1) }, 1));

            Assert.Null(result);
            Assert.Contains(Errors(status), m => m.StartsWith("BaseAbstractFunction Multiplier evaluation threw exception"));
        }
    }

    /// <summary>
    /// The [TypeConverter] that the API's enums name shows each member's [Description].
    /// </summary>
    public class EnumDescriptionTypeConverterTests
    {
        [Fact]
        public void Enum_converter_shows_the_member_description()
        {
            var converter = TypeDescriptor.GetConverter(typeof(StartRateType));

            Assert.Equal("Last Historical Rate", converter.ConvertToString(StartRateType.LastHistoricalRate));
        }
    }
}
