using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using Velroren.Production.Common.Diagnostics;
using Velroren.Production.Ofm.Api;
using Velroren.Production.Ofm.Api.PlugIn;

namespace FunctionHost
{
    /// <summary>
    /// Does the part of the analysis application's native plug-in manager that function plug-ins
    /// need, and no more: it loads a plug-in assembly, finds its [OfmFunction] classes, prints the
    /// description the host reads, marshals a daily series from a CSV file (date,value) and any
    /// scalar arguments into results, evaluates through the plug-in API's own entry
    /// (IFunctionInternals.EvaluateFunction) and prints the resulting series as date,value.
    /// Usage: FunctionHost.exe plugin.dll FunctionName data.csv [scalar ...]
    /// </summary>
    internal static class Program
    {
        private static int Main(string[] args)
        {
            if (args.Length < 3)
            {
                Console.Error.WriteLine("Usage: FunctionHost.exe <plugin.dll> <function> <data.csv> [scalar ...]");
                return 2;
            }

            var function = Assembly.LoadFrom(args[0]).GetTypes()
                .Where(t => typeof(BaseFunction).IsAssignableFrom(t) && !t.IsAbstract && t.IsDefined(typeof(OfmFunctionAttribute), true))
                .Select(t => (BaseFunction)Activator.CreateInstance(t))
                .FirstOrDefault(f => f.Name == args[1]);
            if (function == null)
            {
                Console.Error.WriteLine("No [OfmFunction] named {0} in {1}", args[1], args[0]);
                return 2;
            }

            var internals = (IFunctionInternals)function;
            Console.WriteLine("# {0}: {1}", function.Name, function.Description);
            foreach (var parameter in internals.ParameterDescriptions)
                Console.WriteLine("# {0}: {1} {2}", parameter.Name, parameter.TypeCode, parameter.IsScalar ? "scalar" : "series");
            Console.WriteLine("# returns {0}", internals.TypeCode);

            var workspace = new Workspace(1, null);
            var results = workspace.ResultsServices;
            var series = ReadDailySeries(results, args[2]);
            var scalars = new Queue<string>(args.Skip(3));

            // The series goes to the first vector parameter, the scalars to the other parameters in
            // order. Missing or extra arguments are left for the plug-in API to report.
            var parameters = new List<Result>();
            foreach (var parameter in internals.ParameterDescriptions)
            {
                if (series != null && !parameter.IsScalar)
                {
                    parameters.Add(series);
                    series = null;
                }
                else if (scalars.Count > 0)
                    parameters.Add(Scalar(results, scalars.Dequeue()));
            }
            parameters.AddRange(scalars.Select(s => Scalar(results, s)));
            if (series != null)
                parameters.Add(series);

            var status = Status.New();
            var result = internals.EvaluateFunction(status, workspace, parameters.ToArray());
            if (result == null)
            {
                foreach (var entry in ((IStatusReaderSource)status).GetSourcedObject().Flatten().Where(e => e.Kind == StatusEntryKind.Error))
                    Console.Error.WriteLine(entry.Message);
                return 1;
            }

            var values = result.ValuesAsObjects.ToList();
            for (int i = 0; i < result.Count; i++)
                Console.WriteLine("{0:yyyy-MM-dd},{1}", result.GetSampleTimeAt(i), Convert.ToString(values[i], CultureInfo.InvariantCulture));
            return 0;
        }

        /// <summary>
        /// A number becomes a constant double result, anything else a constant string result.
        /// </summary>
        private static Result Scalar(ResultsServices results, string text)
        {
            double number;
            return double.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out number)
                ? (Result)results.CreateConstantDoubleResult(number)
                : results.CreateConstantStringResult(text);
        }

        /// <summary>
        /// Reads date,value lines (a header line is skipped); an empty value is missing (NaN).
        /// </summary>
        private static Result<double> ReadDailySeries(ResultsServices results, string path)
        {
            var times = new List<DateTime>();
            var values = new List<double>();
            foreach (var line in File.ReadAllLines(path))
            {
                var cells = line.Split(',');
                DateTime time;
                if (cells.Length < 2 || !DateTime.TryParse(cells[0].Trim(), CultureInfo.InvariantCulture, DateTimeStyles.None, out time))
                    continue;
                times.Add(time);
                values.Add(cells[1].Trim().Length == 0 ? double.NaN : double.Parse(cells[1], CultureInfo.InvariantCulture));
            }
            return results.CreateResult(ResultTimePeriodLength.Day, times, values);
        }
    }
}
