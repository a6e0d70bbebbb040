/*
 * Imports MDB and DBF data by delegating to a separate importer executable over a WCF named pipe.
 * The constructor creates a random pipe id and a named manual-reset event, then launches the
 * importer on a background task that waits for the event. Each import blocks until startup has
 * finished, calls the importer through a client bound to that pipe id, and then sets and releases
 * the event. Dispose also sets and releases the event if it is still held, then gives the child
 * five seconds to exit before killing it.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain.Impl
{
    using System;
    using System.Diagnostics;
    using System.Data;
    using System.Globalization;
    using System.IO;
    using System.ServiceModel;
    using System.Threading;
    using System.Threading.Tasks;

    using Velroren.Production.Engineering.Model.Infrastructure;
    using Velroren.Production.Engineering.Model.Infrastructure.System;

    internal class MdbExchangeService : IMdbExchangeService
    {
        private static readonly string MdbImporterPath = Path.Combine(
            AppDomain.CurrentDomain.BaseDirectory,
            "Velroren.Production.Engineering.MdbImporter.exe");

        /// <summary>
        /// Shared by every client. Opening may take up to 10 minutes, and sends and receives up to
        /// one hour each. Messages and buffers are capped at 104857600 bytes (100 MiB), and pipe
        /// security is off.
        /// </summary>
        private static readonly NetNamedPipeBinding MdbImporterPipeBinding = new NetNamedPipeBinding
        {
            CloseTimeout = new TimeSpan(0, 1, 0),
            OpenTimeout = new TimeSpan(0, 10, 0),
            ReceiveTimeout = new TimeSpan(1, 0, 0),
            SendTimeout = new TimeSpan(1, 0, 0),
            TransactionFlow = false,
            TransferMode = TransferMode.Buffered,
            TransactionProtocol = TransactionProtocol.OleTransactions,
            HostNameComparisonMode = HostNameComparisonMode.StrongWildcard,
            MaxBufferPoolSize = 524288L,
            MaxBufferSize = 104857600,
            MaxConnections = 10,
            MaxReceivedMessageSize = 104857600L,
            Security = new NetNamedPipeSecurity { Mode = NetNamedPipeSecurityMode.None },
        };

        private readonly string pipeAddress;
        private readonly Task<bool> resultTask;
        private volatile Process process;
        private EventWaitHandle eventWaitHandle;

        public MdbExchangeService()
        {
            // Format N gives 32 hex digits without hyphens. The same id names both the pipe
            // endpoint and the event, so each instance has its own pair.
            this.pipeAddress = Guid.NewGuid().ToString("N", CultureInfo.InvariantCulture);
            // Created before the startup task, so the named event already exists when StartProcess
            // opens a handle of the same name; both handles refer to one OS event.
            this.eventWaitHandle = new EventWaitHandle(
                initialState: false,
                mode: EventResetMode.ManualReset,
                name: @"MdbImporterProcessSignallingEvent" + this.pipeAddress);

            this.resultTask = Task.Factory.StartNew(this.StartProcess);
        }

        public bool ImportMdbFile(string dbFilePathProperty, string selectQuery, out DataSet data)
        {
            return this.ExecuteFunctionUsingWcf(client => client.GetDataSet(dbFilePathProperty, selectQuery), out data);
        }

        public bool ImportDbfFile(string dbFilePathProperty, out DataSet data)
        {
            return this.ExecuteFunctionUsingWcf(client => client.GetDbfDataSet(dbFilePathProperty), out data);
        }

        public void Dispose()
        {
            if (this.eventWaitHandle != null)
            {
                this.eventWaitHandle.Set();
                this.eventWaitHandle.Dispose();
                this.eventWaitHandle = null;
            }

            var process = this.process;
            // Any error from Kill, such as the process having already exited, is swallowed.
            if (process != null && !process.WaitForExit(5000))
            {
                try
                {
                    process.Kill();
                }
                catch
                {
                }
            }
        }

        private bool ExecuteFunctionUsingWcf(Func<MdbImporterServiceClient, DataSet> command, out DataSet data)
        {
            var success = false;
            data = null;
            // Blocks until startup completes. If the importer was missing, failed to start or did
            // not signal within two minutes, no call is made and false is returned with data null.
            if (this.resultTask.Result)
            {
                try
                {
                    using (var channel = new MdbImporterServiceClient(
                        MdbImporterPipeBinding,
                        new EndpointAddress(
                            new Uri(@"net.pipe://localhost/MdbImporterPipes/" + this.pipeAddress))))
                    {
                        try
                        {
                            data = command(channel);
                            // Success requires a non-null DataSet, whereas a faulted channel is
                            // logged and reported as failure.
                            success = data != null;
                        }
                        catch (CommunicationObjectFaultedException ex)
                        {
                            NuLogger.Error(ex.Message);
                            success = false;
                        }
                        catch (Exception ex)
                        {
                            // Any other error is logged and rethrown, and the outer handler logs
                            // it again.
                            NuLogger.Error(ex.Message);
                            throw;
                        }
                    }
                }
                catch (CommunicationObjectFaultedException ex)
                {
                    // Catches faults raised outside the inner try, which includes leaving the
                    // using block that disposes the channel.
                    NuLogger.Error(ex.Message);
                    success = false;
                }
                catch (Exception ex)
                {
                    NuLogger.Error(ex.Message);
                    throw;
                }
                finally
                {
                    // Runs after every attempt. Clearing the field afterwards makes Dispose skip
                    // the handle.
                    this.eventWaitHandle.Set();
                    this.eventWaitHandle.Dispose();
                    this.eventWaitHandle = null;
                }
            }

            return success;
        }

        private bool StartProcess()
        {
            return this.StartProcess(this.pipeAddress);
        }

        private bool StartProcess(string pipeAddress)
        {
            if (string.IsNullOrWhiteSpace(MdbImporterPath) || !File.Exists(MdbImporterPath))
            {
                NuLogger.Error(string.Format(CultureInfo.CurrentCulture, CoreResourceStrings.MdbImporterrHostNotFound, MdbImporterPath));
                return false;
            }

            var program = new Process();
            program.StartInfo.UseShellExecute = false;
            program.StartInfo.FileName = MdbImporterPath;
            program.StartInfo.WorkingDirectory = Path.GetDirectoryName(MdbImporterPath);
            // Passes the pipe id and this process's id as two space-separated arguments.
            program.StartInfo.Arguments = string.Join(" ", pipeAddress, Process.GetCurrentProcess().Id);
            program.StartInfo.RedirectStandardOutput = true;
            program.StartInfo.CreateNoWindow = true;
            program.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
            program.OutputDataReceived += (sender, e) =>
                                          {
                                          };

            // Opens the same named event as the constructor; the two-minute wait ends as soon as
            // the event is set.
            using (var readyEvent = new EventWaitHandle(
                initialState: false,
                mode: EventResetMode.ManualReset,
                name: @"MdbImporterProcessSignallingEvent" + this.pipeAddress))
            {
                if (program.Start())
                {
                    program.EnableRaisingEvents = false;
                    // Output is read and discarded so the redirected stream keeps being drained.
                    program.BeginOutputReadLine();
                    // Volatile because Dispose may read it on a different thread from the startup
                    // task.
                    this.process = program;
                    return readyEvent.WaitOne(new TimeSpan(0, 2, 0));
                }

                return false;
            }
        }
    }
}
