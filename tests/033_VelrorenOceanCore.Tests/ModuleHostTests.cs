using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.Linq;
using Velroren.Ocean.Core;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Velroren.Ocean.Core.Tests
{
    public interface IGreeting
    {
        string Greet();
    }

    public static class Calls
    {
        public static readonly List<string> Log = new List<string>();
    }

    public abstract class RecordingModule : IModule
    {
        public virtual void Initialize() { Calls.Log.Add(GetType().Name + ".Initialize"); }
        public virtual void Integrate() { Calls.Log.Add(GetType().Name + ".Integrate"); }
        public void IntegratePresentation() { Calls.Log.Add(GetType().Name + ".IntegratePresentation"); }
        public void Disintegrate() { Calls.Log.Add(GetType().Name + ".Disintegrate"); }
        public void Dispose() { Calls.Log.Add(GetType().Name + ".Dispose"); }
    }

    public class GreetingModule : RecordingModule, IGreeting
    {
        public override void Initialize()
        {
            base.Initialize();
            CoreSystem.Services.AddService(typeof(IGreeting), this);
        }

        public string Greet() { return "hello"; }
    }

    [ModuleDependency(typeof(GreetingModule))]
    public class ConsumerModule : RecordingModule
    {
        public string Greeting { get; private set; }

        public override void Integrate()
        {
            base.Integrate();
            Greeting = CoreSystem.GetService<IGreeting>().Greet();
        }
    }

    public class FailingModule : RecordingModule
    {
        public override void Initialize()
        {
            throw new InvalidOperationException("cannot start");
        }
    }

    public class ThrowingConstructorModule : RecordingModule
    {
        public ThrowingConstructorModule()
        {
            throw new InvalidOperationException("cannot construct");
        }
    }

    public class TestFactory : SystemFactory
    {
        public const string Trust = "TestTrust";
        private readonly Type[] modules;

        public TestFactory(params Type[] modules) { this.modules = modules; }

        public List<string> Errors { get; } = new List<string>();

        protected internal override Logger CreateLogger() { return new ListLogger(Errors); }

        protected internal override IEnumerable<ModuleTrust> InitialModuleTrusts
        {
            get { return new[] { new ModuleTrust(Trust) }; }
        }

        protected internal override IDictionary<ModuleReferenceCollection, string> InitialModuleCollections
        {
            get { return new Dictionary<ModuleReferenceCollection, string> { { new ModuleReferenceCollection(modules), Trust } }; }
        }

        private class ListLogger : Logger
        {
            private readonly List<string> errors;
            public ListLogger(List<string> errors) { this.errors = errors; }

            public override void Write(string message, string category, TraceEventType severity)
            {
                if (severity == TraceEventType.Error) errors.Add(message);
            }
        }
    }

    public class ModuleHostTests : IDisposable
    {
        public ModuleHostTests() { Calls.Log.Clear(); }

        public void Dispose()
        {
            if (CoreSystem.State == SystemState.Running || CoreSystem.State == SystemState.IntegratingPresentation)
            {
                CoreSystem.Teardown();
            }
        }

        [Fact]
        public void SetupRunsModulesInDependencyOrderThroughTheirLifecycle()
        {
            // The consumer is listed first but depends on the greeting module.
            CoreSystem.Setup(new TestFactory(typeof(ConsumerModule), typeof(GreetingModule)));

            Assert.Equal(SystemState.Running, CoreSystem.State);
            Assert.Equal("hello", CoreSystem.GetService<IGreeting>().Greet());
            Assert.Equal("hello", CoreSystem.Modules.GetModule<ConsumerModule>().Greeting);

            CoreSystem.Teardown();

            Assert.Equal(new[]
            {
                "GreetingModule.Initialize", "ConsumerModule.Initialize",
                "GreetingModule.Integrate", "ConsumerModule.Integrate",
                "GreetingModule.IntegratePresentation", "ConsumerModule.IntegratePresentation",
                "ConsumerModule.Disintegrate", "GreetingModule.Disintegrate",
                "ConsumerModule.Dispose", "GreetingModule.Dispose",
            }, Calls.Log);
            Assert.Equal(SystemState.None, CoreSystem.State);
        }

        [Fact]
        public void AModuleThatFailsAStageIsReportedAndTheOthersGoOn()
        {
            var factory = new TestFactory(typeof(FailingModule), typeof(GreetingModule));
            ReadOnlyCollection<Exception> errors = CoreSystem.SetupBase(factory);
            CoreSystem.SetupPresentation();

            Exception error = Assert.Single(errors);
            Assert.Equal("cannot start", error.Message);
            Assert.Equal("Initialized, " + typeof(FailingModule).AssemblyQualifiedName, error.Source);
            Assert.Equal(ModuleState.Initialized, error.Data[typeof(ModuleState)]);
            Assert.Equal(typeof(FailingModule), error.Data[typeof(Type)]);
            Assert.Contains(factory.Errors, message => message.Contains("failed to Initialized"));
            Assert.True(CoreSystem.Modules.GetOrCreateModuleStatistics(typeof(FailingModule)).ExceptionThrownInInitialize);

            // The failed module is still taken through the later stages, like every other.
            Assert.Equal(SystemState.Running, CoreSystem.State);
            Assert.Contains("FailingModule.IntegratePresentation", Calls.Log);
            Assert.Contains("GreetingModule.IntegratePresentation", Calls.Log);
        }

        [Fact]
        public void AModuleWhoseConstructorThrowsIsReportedAndNotLoaded()
        {
            ReadOnlyCollection<Exception> errors = CoreSystem.SetupBase(new TestFactory(typeof(ThrowingConstructorModule), typeof(GreetingModule)));

            Exception error = Assert.Single(errors);
            Assert.Equal("cannot construct", error.Message);
            Assert.StartsWith("ctor, ", error.Source);
            Assert.Equal(ModuleState.None, error.Data[typeof(ModuleState)]);
            Assert.Null(CoreSystem.Modules.GetModule(typeof(ThrowingConstructorModule)));
            Assert.NotNull(CoreSystem.Modules.GetModule(typeof(GreetingModule)));
        }

        [Fact]
        public void ARunningSystemTakesModulesOnlyUnderATrustThatValidatesThem()
        {
            CoreSystem.Setup(new TestFactory(typeof(GreetingModule)));
            var consumer = new ModuleReferenceCollection(new[] { typeof(ConsumerModule) });

            Assert.Throws<SystemInitializationException>(() => CoreSystem.SetupBase(new TestFactory()));
            Assert.Throws<ModuleTrustException>(() => CoreSystem.AddModules(consumer, "UnknownTrust"));

            // The test assembly is not signed with the trust's key.
            CoreSystem.Modules.AddModuleTrust(new ModuleTrust("Keyed", "0123456789abcdef"));
            ModuleTrustException refused = Assert.Throws<ModuleTrustException>(() => CoreSystem.AddModules(consumer, "Keyed"));
            Assert.Equal(typeof(ConsumerModule), refused.Data[typeof(Type)]);

            // Under a trust that validates it, the module runs through its stages at once.
            Assert.Empty(CoreSystem.AddModules(consumer, TestFactory.Trust));
            Assert.Equal("hello", CoreSystem.Modules.GetModule<ConsumerModule>().Greeting);
            Assert.Contains("ConsumerModule.IntegratePresentation", Calls.Log);
        }
    }
}
