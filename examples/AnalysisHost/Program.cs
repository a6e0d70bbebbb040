using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using OFMCalcEngine;
using Velroren.Production.Common.Diagnostics;
using Velroren.Production.Ofm.Api;
using Velroren.Production.Ofm.Api.PlugIn;
using Velroren.Production.Ofm.Linguacode;

namespace AnalysisHost
{
    /// <summary>
    /// Does the part of the analysis application's native host that an analysis plug-in needs to
    /// export, and no more: it starts the engine and the API platform, opens a workspace whose
    /// tables come from a data file, creates the plug-in's [OfmAnalysis] class, sets its folder,
    /// file prefix (the data file's name) and tick boxes as the properties pane does, raises its
    /// Export command as the ribbon does, and prints what the message centre got and the files
    /// written. Usage: AnalysisHost.exe plugin.dll data.txt folder
    /// </summary>
    internal static class Program
    {
        private static int Main(string[] args)
        {
            if (args.Length < 3)
            {
                Console.Error.WriteLine("Usage: AnalysisHost.exe <plugin.dll> <data file> <folder>");
                return 2;
            }

            var manager = CPluginManager.Instance();
            manager.SetApiTaskQueue(new OfmTaskQueue());
            manager.Initialize();
            Platform.Singleton.SetCurrentThread();
            manager.OpenWorkspace(ReadTables(args[1]));

            Type[] types;
            try
            {
                types = Assembly.LoadFrom(args[0]).GetTypes();
            }
            catch (ReflectionTypeLoadException ex)
            {
                // Mono has no WPF, so the plug-in's view classes don't load; the analysis does.
                types = ex.Types;
            }
            var type = types.FirstOrDefault(t => t != null && typeof(Analysis).IsAssignableFrom(t) && !t.IsAbstract && t.IsDefined(typeof(OfmAnalysisAttribute), true));
            if (type == null)
            {
                Console.Error.WriteLine("No [OfmAnalysis] class in {0}", args[0]);
                return 2;
            }
            var analysis = (Analysis)Activator.CreateInstance(type);
            var members = analysis.GetOfmType().GetMembers();
            var prefix = Path.GetFileNameWithoutExtension(args[1]);
            foreach (var property in members.Values.OfType<OfmTypeProperty>())
            {
                if (property.Name == "ExportFolder")
                    property.SetValueAsObject(analysis, args[2]);
                else if (property.Name == "ExportFilePrefix")
                    property.SetValueAsObject(analysis, prefix);
                else if (property.ValueType == typeof(bool))
                    property.SetValueAsObject(analysis, true);
            }

            // The ribbon's button: a failure goes to the message centre, with the inner message.
            var export = (OfmTypeCommand)members["Export"];
            var status = manager.GetMessageCenterStatus();
            try
            {
                if (Raise(export.MayBeEnabled, analysis) as bool? == false)
                    status.SignalError("{0} is not enabled", export.DisplayName);
                else
                    Raise(export.Execute, analysis);
            }
            catch (Exception ex)
            {
                status.SignalError("{0}: {1}", export.DisplayName, ex.InnerException != null ? ex.InnerException.Message : ex.Message);
            }

            var entries = ((IStatusReaderSource)status).GetSourcedObject().Flatten().Where(e => e.Message != null).ToList();
            foreach (var entry in entries)
                Console.Error.WriteLine("{0}: {1}", entry.Kind, entry.Message);
            if (entries.Any(e => e.Kind == StatusEntryKind.Error))
                return 1;
            foreach (var file in Directory.GetFiles(args[2], prefix + "_*.csv").OrderBy(f => f))
                Console.WriteLine("{0}: {1} rows", file, Math.Max(0, File.ReadAllLines(file).Length - 1));
            return 0;
        }

        private static object Raise<TDelegate>(TDelegate handler, Analysis analysis) where TDelegate : class
        {
            if (handler == null)
                return null;
            var router = new DelegateRouter<TDelegate>(analysis.GetType());
            router.Add(handler);
            return router.Raise(analysis, null);
        }

        /// <summary>
        /// Reads the workspace tables: sections [Completions] (name, alias, wellbore, x, y, then
        /// one column per category), [Variables], [Deviations] (one survey station a row),
        /// [Patterns] (one entry a row) and [Forecasts] (monthly rates from Start, space-separated);
        /// each starts with a header line.
        /// </summary>
        private static EngineWorkspace ReadTables(string path)
        {
            var tables = new EngineWorkspace { Path = path };
            string section = null;
            string[] header = null;
            foreach (var line in File.ReadAllLines(path).Where(l => l.Trim().Length > 0))
            {
                if (line.StartsWith("["))
                {
                    section = line.Trim().Trim('[', ']');
                    header = null;
                    continue;
                }
                var cells = line.Split(new[] { ',' }, header == null ? int.MaxValue : header.Length).Select(c => c.Trim()).ToArray();
                if (header == null)
                {
                    header = cells;
                    continue;
                }
                switch (section)
                {
                    case "Completions":
                        var completion = new EngineCompletion { Name = cells[0], Alias = cells[1], Wellbore = cells[2], X = Number(cells[3]), Y = Number(cells[4]) };
                        for (int i = 5; i < header.Length; i++)
                            completion.CategoryValues[header[i]] = cells[i];
                        tables.Completions.Add(completion);
                        break;
                    case "Variables":
                        tables.Variables.Add(new EngineVariable { Name = cells[0], Type = (VariableType)Enum.Parse(typeof(VariableType), cells[1]), Equation = cells[2] });
                        break;
                    case "Deviations":
                        tables.Deviations.Add(new EngineDeviation { Wellbore = cells[0], Md = Number(cells[1]), Tvd = Number(cells[2]), Xdelt = Number(cells[3]), Ydelt = Number(cells[4]) });
                        break;
                    case "Patterns":
                        tables.Patterns.Add(new EnginePatternEntry { PatternSet = cells[0], Pattern = cells[1], Completion = cells[2], Date = Date(cells[3]), Factor = Number(cells[4]), Loss = Number(cells[5]) });
                        break;
                    case "Forecasts":
                        var forecast = new EngineForecast { Name = cells[0], Entity = cells[1], Case = cells[2], Phase = cells[3], DcaId = (int)Number(cells[4]), Start = Date(cells[5]) };
                        forecast.Rates.AddRange(cells[6].Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries).Select(Number));
                        tables.Forecasts.Add(forecast);
                        break;
                }
            }
            return tables;
        }

        private static double Number(string text)
        {
            return double.Parse(text, CultureInfo.InvariantCulture);
        }

        private static DateTime Date(string text)
        {
            return DateTime.Parse(text, CultureInfo.InvariantCulture);
        }
    }
}
