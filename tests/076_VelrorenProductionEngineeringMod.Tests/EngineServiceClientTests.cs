using System;
using System.Collections.Generic;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using Moq;
using Velroren.Production.Engineering.EngineService.Client.Managed;
using Xunit;

namespace Velroren.Production.Engineering.Model.StandardDomain.Tests
{
    /// <summary>The engine-service client that the model's module registers and disposes.</summary>
    public class EngineServiceClientTests
    {
        /// <summary>Runs what an async void method posts at once and keeps what it throws, which would otherwise end the process.</summary>
        private sealed class RecordingContext : SynchronizationContext
        {
            public readonly List<Exception> Thrown = new List<Exception>();

            public override void Post(SendOrPostCallback d, object state)
            {
                try { d(state); }
                catch (Exception e) { Thrown.Add(e); }
            }
        }

        [Fact]
        public void DisposingTwiceTerminatesTheEngineOnceAndThrowsNothing()
        {
            // The engine process stands in for the one the client's lazy factory would start.
            var engine = new Mock<IEngineService>();
            var client = new EngineServiceClient();
            typeof(EngineServiceClient).GetField("_lazyEngineServiceClient", BindingFlags.NonPublic | BindingFlags.Instance)
                .SetValue(client, new Lazy<Task<IEngineService>>(() => Task.FromResult(engine.Object)));
            Assert.Same(engine.Object, client.EngineServiceHandler.Result);

            var context = new RecordingContext();
            var previous = SynchronizationContext.Current;
            SynchronizationContext.SetSynchronizationContext(context);
            try
            {
                client.Dispose();
                client.Dispose();
            }
            finally
            {
                SynchronizationContext.SetSynchronizationContext(previous);
            }

            Assert.Empty(context.Thrown);
            engine.Verify(e => e.Terminate(), Times.Once());
        }
    }
}
