using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Velroren.Production.Common.ActiveServices.ActiveObjects;
using Velroren.Production.Common.ActiveServices.Awaitables;
using Velroren.Production.Common.ActiveServices.Navigation;
using Velroren.Production.Common.ActiveServices.Supervision;
using Velroren.Production.Common.ActiveServices.UntypedActors;
using Velroren.Production.Common.Diagnostics;
using Xunit;

namespace Velroren.Production.Common.ActiveServices.Tests
{
    public interface IWorker : IActiveObject
    {
        int Restarts { get; }

        Task<int> Run(Func<int> work);
    }

    public interface ISupervisor : IActiveObject
    {
        Task<IWorker> CreateWorker();
    }

    public class Worker : ActiveObject, IWorker
    {
        private int restarts;

        public int Restarts => restarts;

        public Task<int> Run(Func<int> work) => ScheduleFunction(work);

        protected override void OnPreRestartScheduled() => Interlocked.Increment(ref restarts);
    }

    public class Supervisor : ActiveObject<SupervisionStrategy>, ISupervisor
    {
        public Task<IWorker> CreateWorker() => this.CreateChildActiveObjectAsync<IWorker, Worker>("worker");

        protected override void OnStartScheduled(SupervisionStrategy strategy) => SupervisionStrategy = strategy;
    }

    public class EchoActor : ReceiveActor
    {
        public static int Created;

        public EchoActor() => Interlocked.Increment(ref Created);

        protected override ICanReceive MakeReceiver() => Receiver.ReceiveAlways<string>(text =>
        {
            if (text == "fail")
            {
                throw new IOException(text);
            }

            Tell(Sender, "echo:" + text);
        });
    }

    /// <summary>Fails to start the first time it is created; echoes like EchoActor once started.</summary>
    public class LateStartingActor : ReceiveActor
    {
        public static int Starts;

        protected override void OnStart()
        {
            if (Interlocked.Increment(ref Starts) == 1)
            {
                throw new IOException("not yet");
            }
        }

        protected override ICanReceive MakeReceiver() => Receiver.ReceiveAlways<string>(text => Tell(Sender, "echo:" + text));
    }

    /// <summary>Hands every text on to its child, which answers the original sender.</summary>
    public class ForwardingActor : ReceiveActor
    {
        private IActorRef child;

        protected override void OnStart() => child = ActorOf(ActorProps.Create<LateStartingActor>(), "late");

        protected override ICanReceive MakeReceiver() => Receiver.ReceiveAlways<string>(text => child.TellMe(text, Sender));
    }

    public class ActiveServicesTests
    {
        private static Task<ISupervisor> CreateSupervisor(IActiveSystem system, SupervisionStrategy strategy) =>
            system.CreateActiveObjectAsync<ISupervisor, Supervisor, SupervisionStrategy>("supervisor", strategy);

        [Fact(Timeout = 20000)]
        public async Task ActiveObject_RunsPostedWorkOneAtATimeInOrder()
        {
            var system = ActiveSystem.Create("orders", Status.DoNothing());
            var worker = await system.CreateActiveObjectAsync<IWorker, Worker>("worker");
            var running = 0;
            var handled = new List<int>();

            var results = await Task.WhenAll(Enumerable.Range(0, 40).Select(i => worker.Run(() =>
            {
                var overlapping = Interlocked.Increment(ref running) > 1;
                Thread.Sleep(i % 3);
                handled.Add(i);
                Interlocked.Decrement(ref running);
                return overlapping ? -1 : i;
            })));

            Assert.Equal(Enumerable.Range(0, 40), results);
            Assert.Equal(Enumerable.Range(0, 40), handled);
            await system.StopSystem();
        }

        [Fact(Timeout = 20000)]
        public async Task Actor_AnswersAnAsk_OrTheAskFails()
        {
            var system = ActiveSystem.Create("asks", Status.DoNothing());
            var echo = system.ActorOf(ActorProps.Create<EchoActor>(), "echo");

            Assert.Equal("echo:hi", await system.Ask<string>(echo, "hi"));
            await Assert.ThrowsAsync<InvalidCastException>(async () => await system.Ask<int>(echo, "hi"));
            await Assert.ThrowsAsync<AskTimeoutException>(async () => await system.Ask<string>(echo, 42, TimeSpan.FromMilliseconds(100)));
            await system.StopSystem();
        }

        [Fact(Timeout = 20000)]
        public async Task FailingActor_IsRestartedByItsSupervisor_AndKeepsItsMailbox()
        {
            var system = ActiveSystem.Create("restarts", Status.DoNothing());
            var echo = system.ActorOf(ActorProps.Create<EchoActor>(), "echo");
            await system.Ask<string>(echo, "start");
            var created = EchoActor.Created;

            echo.TellMe("fail", system.DeadLetters);
            echo.TellMe("queued", system.DeadLetters);

            Assert.Equal("echo:after", await system.Ask<string>(echo, "after"));
            Assert.Equal(created + 1, EchoActor.Created);
            await system.StopSystem();
        }

        [Fact(Timeout = 20000)]
        public async Task ActorThatFailsToStart_IsRestartedWhenItsSupervisorSaysSo()
        {
            var system = ActiveSystem.Create("latestart", Status.DoNothing());
            var strategy = new OneForOneSupervisionStrategy { Decider<ActorInitializationException>.Restart };
            var parent = system.ActorOf(ActorProps.Create<ForwardingActor>(strategy), "parent");

            Assert.Equal("echo:hi", await system.Ask<string>(parent, "hi", TimeSpan.FromSeconds(10)));
            Assert.Equal(2, LateStartingActor.Starts);
            await system.StopSystem();
        }

        [Fact(Timeout = 20000)]
        public async Task ActorPath_LeadsDownToAChildByName_AndWatchingDeadLettersEndsWithTheSystem()
        {
            var system = ActiveSystem.Create("paths", Status.DoNothing());
            var echo = system.ActorOf(ActorProps.Create<EchoActor>(), "echo");
            await system.Ask<string>(echo, "start");

            var child = (IActorPath)echo.Path.NavigateByPath("inbox", '/');
            Assert.Equal("inbox", child.Name);
            Assert.Equal(echo.Path, child.Parent);

            var watch = system.Watch(system.DeadLetters);
            Assert.False(watch.IsCompleted);
            await system.StopSystem();
            await watch;
        }

        [Fact(Timeout = 20000)]
        public async Task FailingActiveObject_IsStoppedOnlyWhenItsSupervisorsDeciderMatches()
        {
            var system = ActiveSystem.Create("deciders", Status.DoNothing());
            var supervisor = await CreateSupervisor(system, new OneForOneSupervisionStrategy { Decider<InvalidOperationException>.StopAndThrow });
            var worker = await supervisor.CreateWorker();
            Assert.Same(worker, system.GetActiveObjectByPath<IWorker>("supervisor/worker"));
            Assert.False(system.TryGetActiveObjectByPath<IWorker>("supervisor/none", out _));

            // No decider matches: the failure is escalated to the root, which resumes and rethrows.
            await Assert.ThrowsAsync<FormatException>(() => worker.Run(() => throw new FormatException()));
            Assert.Equal(1, await worker.Run(() => 1));

            var failure = await Assert.ThrowsAsync<InvalidOperationException>(() => worker.Run(() => throw new InvalidOperationException("boom")));
            Assert.Equal("boom", failure.Message);
            Assert.Equal(StopReason.Failure, await system.WatchActiveObject(worker));
            Assert.True(worker.Run(() => 1).IsCanceled);
            await system.StopSystem();
        }

        [Fact(Timeout = 20000)]
        public async Task RestartAndRetry_IsEscalatedOnceTheRestartBudgetIsSpent()
        {
            var system = ActiveSystem.Create("budget", Status.DoNothing());
            var supervisor = await CreateSupervisor(system, new OneForOneSupervisionStrategy(1) { Decider<IOException>.RestartAndRetry });
            var worker = await supervisor.CreateWorker();
            var attempts = 0;

            Assert.Equal(2, await worker.Run(() => ++attempts == 1 ? throw new IOException() : attempts));
            Assert.Equal(1, worker.Restarts);

            await Assert.ThrowsAsync<IOException>(() => worker.Run(() => throw new IOException()));
            Assert.Equal(1, worker.Restarts);
            await system.StopSystem();
        }

        [Fact(Timeout = 20000)]
        public async Task StopSystem_StopsTheActiveObjectsAndForgetsTheSystem()
        {
            var system = ActiveSystem.Create("stopping", Status.DoNothing());
            var worker = await system.CreateActiveObjectAsync<IWorker, Worker>("worker");
            Assert.Contains(system, ActiveSystem.CurrentActiveSystems);

            await system.StopSystem();

            Assert.Equal(StopReason.SystemStopped, await ((ActiveObjectBase)worker).Deathwatch);
            Assert.DoesNotContain(system, ActiveSystem.CurrentActiveSystems);
        }

        [Fact(Timeout = 20000)]
        public async Task Awaitables_ServeWaitersInOrder_AndFailThemOnDispose()
        {
            var queue = new AwaitableQueue<int>();
            var first = queue.DequeueAsync();
            var second = queue.DequeueAsync();
            queue.Enqueue(1);
            queue.Enqueue(2);
            queue.Enqueue(3);
            Assert.Equal(1, await first);
            Assert.Equal(2, await second);
            Assert.True(queue.TryDequeue(out var third) && third == 3);

            var pending = queue.DequeueAsync();
            queue.Dispose();
            await Assert.ThrowsAsync<ObjectDisposedException>(() => pending);

            var signal = new ManualResetAwaitable<string>();
            var waiting = Wait(signal);
            Assert.False(waiting.IsCompleted);
            signal.Set("go");
            Assert.Equal("go", await waiting);
            Assert.Equal("go", await Wait(signal));
            signal.Reset();
            Assert.False(Wait(signal).IsCompleted);
        }

        private static async Task<string> Wait(ManualResetAwaitable<string> signal) => await signal;
    }
}
