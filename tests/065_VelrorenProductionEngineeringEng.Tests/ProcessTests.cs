using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Pipes;
using System.Reactive;
using System.Reactive.Disposables;
using System.Threading;
using Velroren.Production.Engineering.EngineService.Client.Managed.Process_management;
using Xunit;

namespace Velroren.Production.Engineering.EngineService.Client.Managed.Tests
{
    /// <summary>
    /// What the process actors watch of an engine process: its exit and its output.
    /// </summary>
    public class ProcessTests
    {
        [Fact]
        public void AnExitBetweenTheCheckAndTheSubscriptionStillCancelsTheToken()
        {
            var supervision = new ProcessStateSupervision(new ExitsWhileSubscribing());

            Assert.True(supervision.CancellationToken.IsCancellationRequested);
        }

        [Fact]
        public void StoppingKeepsTheOutputThatArrivesWhileALineIsBeingRead()
        {
            using (var engine = new AnonymousPipeServerStream(PipeDirection.Out))
            using (var output = new AnonymousPipeClientStream(PipeDirection.In, engine.ClientSafePipeHandle))
            {
                var writer = new StreamWriter(engine) { AutoFlush = true };
                var adapter = new StreamToObservableAdapter(new StreamReader(output), CancellationToken.None);
                var lines = new List<string>();
                var started = new ManualResetEventSlim();
                var completed = new ManualResetEventSlim();
                adapter.Subscribe(Observer.Create<string>(line => { lock (lines) lines.Add(line); started.Set(); }, completed.Set));
                adapter.Start();
                writer.WriteLine("started");
                Assert.True(started.Wait(TimeSpan.FromSeconds(10)));
                // Let the reader wait for the next line, as it does while the engine runs.
                Thread.Sleep(500);

                adapter.Stop();
                writer.WriteLine("last words");
                engine.Dispose();

                Assert.True(completed.Wait(TimeSpan.FromSeconds(10)));
                lock (lines) Assert.Contains("last words", string.Concat(lines));
            }
        }

        private sealed class ExitsWhileSubscribing : IProcess
        {
            public StreamReader StandardOutput => null;
            public StreamReader StandardError => null;
            public bool HasExited { get; private set; }

            /// <summary>The exit event is raised before the subscription takes effect, so it misses it.</summary>
            public IDisposable SubscribeToProcessExit(IObserver<object> observer)
            {
                HasExited = true;
                return Disposable.Empty;
            }

            public void Kill()
            {
            }
        }
    }
}
