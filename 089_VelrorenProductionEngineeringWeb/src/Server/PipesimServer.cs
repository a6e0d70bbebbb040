using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using JetBrains.Annotations;
using Velroren.Production.Common.Diagnostics;
using Velroren.Production.Common.Diagnostics.JsonStream;
using Velroren.Production.Common.Diagnostics.Serialization;

namespace Velroren.Production.Engineering.WebApiClient.Server
{
    /// <summary>
    /// Starts the web service host for a model and follows the status entries it streams to its
    /// standard error, one JSON entry a line, to learn the address it serves the model on.
    /// </summary>
    internal sealed class PipesimServer : IDisposable
    {
        private const string VersionFileName = "project.version";

        private Process _process;

        /// <summary>
        /// Starts hostExecutable with the model path as its argument. Failure when the host can't
        /// be started, ends, or reports no address.
        /// </summary>
        public Task<ServerUrlProvider> GetServerUrlFor([NotNull] string hostExecutable, [NotNull] string modelFilePath)
        {
            var started = new TaskCompletionSource<ServerUrlProvider>();
            var observer = new StatusEntryObserver(started, ReadHostVersion(hostExecutable), Status.DoNothing());
            try
            {
                var startInfo = new ProcessStartInfo(hostExecutable, "\"" + modelFilePath + "\"")
                {
                    UseShellExecute = false,
                    CreateNoWindow = true,
                    RedirectStandardError = true,
                    WorkingDirectory = Path.GetDirectoryName(Path.GetFullPath(hostExecutable)) ?? string.Empty
                };
                _process = Process.Start(startInfo);
            }
            catch (Exception e)
            {
                observer.OnError(e);
                return started.Task;
            }

            var stderr = _process.StandardError;
            Task.Run(() => ReadStatusEntries(stderr, observer));
            return started.Task;
        }

        /// <summary>
        /// Hands each line of a streamed status (a JSON entry list, one entry a line) to the observer,
        /// with its line number; a line that holds no entry comes with a null entry.
        /// </summary>
        private static void ReadStatusEntries([NotNull] TextReader reader, [NotNull] IObserver<StreamingStatusEntry<long>> observer)
        {
            try
            {
                long position = 0;
                string line;
                while ((line = reader.ReadLine()) != null)
                {
                    observer.OnNext(new StreamingStatusEntry<long>(position++, ParseEntry(line)));
                }
            }
            catch (Exception e)
            {
                observer.OnError(e);
                return;
            }

            observer.OnCompleted();
        }

        private static IStatusEntry ParseEntry(string line)
        {
            var text = line.Trim().TrimStart('[', ',').TrimEnd(']').Trim();
            if (!text.StartsWith("{"))
            {
                return null;
            }

            var log = new Status.TestingImplementation();
            new HierarchicalStatusJsonSerializer().ReadFromJson(new JsonReader(new StringReader(text)), log, Status.DoNothing());
            return StatusReader.Realize(log)?.Children?.FirstOrDefault();
        }

        /// <summary>
        /// The version in the host's project.version file, else 0.0 (a host that reports its
        /// address only).
        /// </summary>
        private static Version ReadHostVersion(string hostExecutable)
        {
            var file = Path.Combine(Path.GetDirectoryName(Path.GetFullPath(hostExecutable)) ?? string.Empty, VersionFileName);
            return File.Exists(file) && Version.TryParse(File.ReadAllText(file).Trim(), out var version) ? version : new Version();
        }

        public void Dispose()
        {
            if (_process == null)
            {
                return;
            }

            try
            {
                if (!_process.HasExited && !_process.WaitForExit(5000))
                {
                    _process.Kill();
                }
            }
            catch (InvalidOperationException)
            {
                // Already gone.
            }

            _process.Dispose();
            _process = null;
        }
    }
}
