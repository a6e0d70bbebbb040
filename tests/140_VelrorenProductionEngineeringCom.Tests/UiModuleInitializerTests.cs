using System;
using System.Collections.Generic;
using Velroren.Production.Engineering.DatabaseManager;
using Velroren.Production.Engineering.Model.Infrastructure.OceanServices;
using Velroren.Production.Engineering.Model.Infrastructure.System;
using Velroren.Production.Engineering.Model.StandardDomain.Initialization;
using Xunit;

namespace Velroren.Production.Engineering.Common.Tests
{
    /// <summary>A module that writes each lifecycle call into <see cref="Calls"/>.</summary>
    public class RecordingModule : IPipesimModule, IDisposable
    {
        public static readonly List<string> Calls = new List<string>();

        protected virtual string Name => "A";

        public virtual void Initialize() => Calls.Add(Name + ".Initialize");

        public void Integrate() => Calls.Add(Name + ".Integrate");

        public void IntegratePresentation() => Calls.Add(Name + ".IntegratePresentation");

        public void Disintegrate() => Calls.Add(Name + ".Disintegrate");

        public void Dispose() => Calls.Add(Name + ".Dispose");
    }

    public class SecondModule : RecordingModule
    {
        protected override string Name => "B";
    }

    public class FailingModule : RecordingModule
    {
        protected override string Name => "F";

        public override void Initialize()
        {
            base.Initialize();
            throw new InvalidOperationException("no catalog");
        }
    }

    /// <summary>
    /// Starts modules by their "Type, Assembly" names as the model converter (020) does: it sets
    /// the module names, sets up the base system and the database service, then Startup (after
    /// the Ocean services), and ShutDown before the system's teardown.
    /// </summary>
    [Collection("NuSystem")]
    public class UiModuleInitializerTests : IDisposable
    {
        private static string NameOf<T>() => typeof(T).FullName + ", " + typeof(T).Assembly.GetName().Name;

        public UiModuleInitializerTests()
        {
            RecordingModule.Calls.Clear();
            UiModuleInitializer.NoEsriNeeded = true;
            Assert.Empty(NuSystem.SetupBase(new ZeelandSystemFactory(), new PipesimSystemFactory(), out _));
            DatabaseSelector.StartDatabaseService();
        }

        public void Dispose()
        {
            UiModuleInitializer.Instance.ShutDown();
            UiModuleInitializer.GetModuleNamesFunc = null;
            UiModuleInitializer.GetDelayedModuleNamesFunc = null;
            NuSystem.Teardown();
        }

        [Fact]
        public void StartupTakesEachModuleThroughItsPhasesAndShutDownDisintegratesThemLastFirst()
        {
            UiModuleInitializer.GetModuleNamesFunc = () => new[] { NameOf<RecordingModule>(), NameOf<SecondModule>() };

            UiModuleInitializer.Instance.Startup(false);
            Assert.Equal(new[]
            {
                "A.Initialize", "B.Initialize", "A.Integrate", "B.Integrate",
                "A.IntegratePresentation", "B.IntegratePresentation",
            }, RecordingModule.Calls);

            RecordingModule.Calls.Clear();
            UiModuleInitializer.Instance.ShutDown();
            Assert.Equal(new[] { "B.Disintegrate", "B.Dispose", "A.Disintegrate", "A.Dispose" }, RecordingModule.Calls);

            // The delayed list starts only when asked for, as the desktop's bootstrapper does.
            RecordingModule.Calls.Clear();
            UiModuleInitializer.GetDelayedModuleNamesFunc = () => new[] { NameOf<SecondModule>() };
            UiModuleInitializer.Instance.Startup(true);
            Assert.Equal(new[] { "B.Initialize", "B.Integrate", "B.IntegratePresentation" }, RecordingModule.Calls);
        }

        [Fact]
        public void AFailingModuleStopsTheStartAndIsStillDisintegrated()
        {
            UiModuleInitializer.GetModuleNamesFunc = () => new[] { NameOf<RecordingModule>(), NameOf<FailingModule>(), NameOf<SecondModule>() };

            Assert.Equal("no catalog", Assert.Throws<InvalidOperationException>(() => UiModuleInitializer.Instance.Startup(false)).Message);
            Assert.Equal(new[] { "A.Initialize", "F.Initialize" }, RecordingModule.Calls);

            RecordingModule.Calls.Clear();
            UiModuleInitializer.Instance.ShutDown();
            Assert.Equal(new[] { "F.Disintegrate", "F.Dispose", "A.Disintegrate", "A.Dispose" }, RecordingModule.Calls);

            UiModuleInitializer.GetModuleNamesFunc = () => new[] { "Velroren.NoSuchModule, Velroren.NoSuchAssembly" };
            // A missing assembly: FileNotFoundException on .NET, TypeLoadException under Mono.
            Assert.ThrowsAny<SystemException>(() => UiModuleInitializer.Instance.Startup(false));
        }
    }
}
