/*
 * Runs one SPAN server executable as a child actor. It starts the process with redirected output,
 * watches for its exit and health, and reads a kill queue name and a schema version from its
 * output. StartProcess, called from OnPostRestartScheduled, creates the process and its
 * supervisions. Initialize then reads the kill queue name, which OnPreRestartScheduled needs to
 * ask the process to end before killing it. The message connection is opened at start and released
 * only when the actor stops.
 */
namespace Velroren.Production.Engineering.EngineService.Client.Managed.Process_management.SPAN
{
    using System;
    using System.Diagnostics;
    using System.Reactive.Linq;
    using System.Threading;
    using System.Threading.Tasks;
    using Velroren.Production.Common.ActiveServices.ActiveObjects;
    using Velroren.Production.EngineService.SPAN;

    internal class SPANProcessActor : ActiveObject<SPANProcessActorInitialState>, ISPANProcessActor
    {
        private string SchemaVersion { get; set; }

        private string KillQueue { get; set; }

        private string _processArguments;

        private string _serverProcessLocation;

        private IProcess _process;
        private ProcessStateSupervision _processStateSupervision;
        private RedirectedProcessAdapter _redirectedProcess;
        private ProcessHealthSupervision _processHealthSupervision;
        private CancellationToken _cancellationToken;
        private TerminateProcessCapability _terminateProcessCapability;
        private IMessageConnection _messageConnection;
        private IObserver<string> _filter;
        
        Task ISPANProcessActor.Initialize()
        {
            return ScheduleFunction<Task>(InitializeScheduled).Unwrap();
        }

        Task ISPANProcessActor.Terminate()
        {
            return ScheduleFunction<Task>(TerminateScheduled).Unwrap();
        }

        protected override void OnStopScheduled()
        {
            // The base runs OnPreRestartScheduled, which ends the process; the connection it
            // terminates through is released after it.
            base.OnStopScheduled();
            _messageConnection?.Dispose();
        }

        protected override void OnPreRestartScheduled()
        {
            // There is nothing to clean up when no process exists, which also makes repeated
            // cleanup a no-op.
            if (_process == null)
            {
                return;
            }

            // The health monitor, stream readers and exit subscription are released before the
            // process is ended.
            _processHealthSupervision.Dispose();
            _redirectedProcess.Dispose();
            _processStateSupervision.Dispose();

            // A running process is first asked to end through the kill queue and then killed at
            // once, without waiting. _terminateProcessCapability exists only after
            // InitializeProcess has run.
            if (!_process.HasExited)
            {
                _terminateProcessCapability.Terminate();
                _process.Kill();
            }

            // Clearing the field marks the process as gone, so a later stop or restart skips this
            // block.
            _process = null;
            base.OnPreRestartScheduled();
        }

        protected override void OnPostRestartScheduled()
        {
            // Launches a fresh process with the stored arguments, path and filter, giving it new
            // supervisions, a new token and new redirected streams.
            StartProcess(_filter);
            base.OnPostRestartScheduled();
        }

        protected override void OnStartScheduled(SPANProcessActorInitialState initialState)
        {
            _processArguments = initialState.ProcessArguments;
            // This connection later carries the terminate request; OnStopScheduled disposes it.
            _messageConnection = initialState.MessageSystem.CreateConnection();
            _serverProcessLocation = initialState.ServerProcessLocation;
            _filter = initialState.Filter;
            base.OnStartScheduled(initialState);
        }

        private Task InitializeScheduled()
        {
            // Reads _redirectedProcess, which StartProcess sets, so StartProcess must have run
            // before Initialize.
            return InitializeProcess(_redirectedProcess);
        }

        private Task TerminateScheduled()
        {
            return TakePoisonPill(false);
        }

        private void StartProcess(IObserver<string> filter)
        {
            _process = CreatePhysicalProcess(_processArguments, _serverProcessLocation);
            _processStateSupervision = new ProcessStateSupervision(_process);

            // The token is cancelled when the process exits, and the same token also stops the
            // stream readers and the health supervision.
            _cancellationToken = _processStateSupervision.CancellationToken;
            _redirectedProcess = new RedirectedProcessAdapter(_process, _processStateSupervision.CancellationToken);
            _processHealthSupervision = StartMonitoringProcessHealth(_redirectedProcess, filter);

            // Process exit leads to TakePoisonPill(true), while an explicit Terminate passes
            // false. If the process had already exited, the token is already cancelled and
            // Register runs the callback immediately.
            _cancellationToken.Register(() => TakePoisonPill(true));
        }

        private static IProcess CreatePhysicalProcess(string arguments, string serverProcessLocation)
        {
            var processStartInfo = new ProcessStartInfo
            {
                CreateNoWindow = true,
                UseShellExecute = false,
                RedirectStandardOutput = true,
                RedirectStandardError = true,
                FileName = serverProcessLocation,
                WindowStyle = ProcessWindowStyle.Normal,
                Arguments = arguments
            };

            // UseShellExecute must be false for the stream redirection to work.
            // EnableRaisingEvents makes the Process raise its Exited event.
            var p = Process.Start(processStartInfo);
            p.EnableRaisingEvents = true;
            return new ProcessImpl(p);
        }

        private ProcessHealthSupervision StartMonitoringProcessHealth(IRedirectedProcess redirectedRedirectedProcess, IObserver<string> filter)
        {
            return new ProcessHealthSupervision(redirectedRedirectedProcess, filter, _processStateSupervision.CancellationToken);
        }

        private async Task InitializeProcess(IRedirectedProcess redirectedRedirectedProcess)
        {
            redirectedRedirectedProcess.InitializeRedirectStreams();
            // The readers are started first, and then the kill queue name is awaited before the
            // schema version, both from standard output. The terminate capability can only be
            // built once the kill queue is known.
            KillQueue = await RxHelper.KillQueueFilter(redirectedRedirectedProcess.StandardOutput).GetAwaiter();
            SchemaVersion = await RxHelper.SchemaVersionFilter(redirectedRedirectedProcess.StandardOutput).GetAwaiter();
            Validate();
            _terminateProcessCapability = new TerminateProcessCapability(_messageConnection, KillQueue);
        }

        private void Validate()
        {
        }
    }
}
