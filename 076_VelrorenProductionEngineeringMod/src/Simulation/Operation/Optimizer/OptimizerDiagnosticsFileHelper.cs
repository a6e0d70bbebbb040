/*
 * Reads optimizer diagnostic settings from the text file named by
 * NuFeature.OptimizerDiagnosticsFile into a Diagnostic object, one line at a time. Each line is
 * offered to the level, enable and log parsers in that order. The first parser that finds its key
 * claims the line, and lines with none of the keys are ignored. The public AddDiagnostics entry
 * point does nothing, so request messages are left unchanged.
 */
using System;
using System.IO;
using Velroren.Production.EngineService;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.System;

namespace Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Optimizer
{
    public static class OptimizerDiagnosticsFileHelper
    {
        private const string DiagnosticsLockFileName = "OptimizerDiagnostic.lock";

        public static void AddDiagnostics(WellOptimizerRequestMessage request)
        {
            // NO OP: Diagnostics control in this environment not supported.
        }
        private static void TryAddDiagnostics(Diagnostic diagnostic)
        {
            // Any exception while reading or parsing is logged with the file path and stops the
            // remaining lines, but values already stored on the diagnostic stay set.
            try
            {
                var lines = File.ReadAllLines(NuFeature.OptimizerDiagnosticsFile);
                foreach (var line in lines)
                {
                    if (TryParseLevel(line, diagnostic))
                        continue; 
                    if (TryParseEnabled(line, diagnostic))
                        continue;
                    TryParseLog(line, diagnostic);
                }
            }
            catch (Exception e)
            {
                NuLogger.Error($"Failed to find diagnostics {NuFeature.OptimizerDiagnosticsFile}", e);
            }
        }

        /// <summary>
        /// A line counts as handled once it contains the key, even when the value after it does not
        /// parse, and enabled then keeps its previous value. For example "Enable: True" becomes "
        /// true" and sets enabled to true.
        /// </summary>
        private static bool TryParseEnabled(string line, Diagnostic diagnostic)
        {
            line = line.ToLower();
            var index = line.IndexOf("enable:", StringComparison.CurrentCultureIgnoreCase);
            if (index < 0)
                return false;

            line = line.Replace("enable:", "");
            if (bool.TryParse(line, out var enabled))
            {
                diagnostic.enabled = enabled;
            }

            return true;
        }

        private static bool TryParseLevel(string line, Diagnostic diagnostic)
        {
            line = line.ToLower();
            var index = line.IndexOf("level:", StringComparison.CurrentCultureIgnoreCase);
            if (index < 0)
                return false;
            
            line = line.Replace("level:", "");
            // int.TryParse tolerates the space left after the key, so "Level: 3" becomes " 3" and
            // yields 3.
            if (int.TryParse(line, out var level))
            {
                diagnostic.level = level;
            }

            return true;
        }

        private static bool TryParseLog(string line, Diagnostic diagnostic)
        {
            line = line.ToLower();
            var index = line.IndexOf("log:", StringComparison.CurrentCultureIgnoreCase);
            if (index < 0)
                return false;

            line = line.Replace("log:", "");
            if (string.IsNullOrEmpty(line))
                return true;

            var logFile = line;
            diagnostic.log = logFile;

            // This log file might grow if left, so always remove when adding for next run
            if (File.Exists(logFile))
            {
                // Remove to avoid a large file, it will be created again.
                try
                {
                    File.Delete(logFile);
                }
                catch (Exception e)
                {
                    NuLogger.Error("Failed to delete diagnostics log file", e);
                }
            }
            return true;
        }
    }
}
