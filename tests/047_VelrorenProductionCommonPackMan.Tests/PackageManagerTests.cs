using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Velroren.Production.Common.Diagnostics;
using Xunit;

namespace Velroren.Production.Common.PackMan.Tests
{
    public class PackageManagerTests : IDisposable
    {
        private readonly string _folder = Path.Combine(Path.GetTempPath(), "packman-" + Guid.NewGuid().ToString("N"));

        public PackageManagerTests()
        {
            // The plug-in sits in a subfolder, which the catalog scans as well.
            var plugIns = Directory.CreateDirectory(Path.Combine(_folder, "plugins")).FullName;
            var assembly = typeof(RecorderModule).Assembly.Location;
            File.Copy(assembly, Path.Combine(plugIns, Path.GetFileName(assembly)));
            // Not a plug-in: it lacks the plug-in assembly attribute.
            var other = typeof(IStatus).Assembly.Location;
            File.Copy(other, Path.Combine(_folder, Path.GetFileName(other)));
        }

        public void Dispose()
        {
            try { Directory.Delete(_folder, true); } catch (IOException) { } catch (UnauthorizedAccessException) { }
        }

        private PackageManager CreateManager()
        {
            var manager = new PackageManager { WorkingDirectory = _folder, RequirePlugInAssemblyAttribute = true };
            manager.AddAssemblyPlugInAttributeType(typeof(SamplePlugInAssemblyAttribute), "0", null);
            manager.AddModulePlugInAttributeType(typeof(SampleModuleAttribute), "0", null);
            manager.AddComponentPlugInAttributeType(typeof(SampleComponentAttribute), "0", "1");
            return manager;
        }

        [Fact]
        public void PlugInRunner_FindsComponents_AndDrivesModulesThroughTheirLifecycle()
        {
            var log = new List<string>();
            var status = Status.New();
            var manager = CreateManager();
            var runner = manager.PlugInRunner;
            runner.ApplicationObject = log;

            var component = runner.GetEnabledComponents(status).Single();
            Assert.Equal(typeof(GreeterComponent).FullName, component.ComponentType.FullName);
            Assert.IsType<SampleComponentAttribute>(component.PlugInAttribute);
            Assert.Equal(typeof(GreeterComponent).FullName, component.CreateInstance().GetType().FullName);
            Assert.Equal(new[] { "Initialize" }, log);
            Assert.Equal(ModuleState.Initialized, runner.State);

            runner.SetState(ModuleState.Integrated, status);
            manager.Dispose();

            Assert.Equal(new[] { "Initialize", "Integrate", "Disintegrate", "Dispose" }, log);
            Assert.Equal(ModuleState.Disposed, runner.State);
            Assert.False(status.HasErrors);
            var messages = StatusReader.Realize(status).Flatten().Select(r => r.Message).ToList();
            Assert.Contains("Recorder initialized", messages);
            Assert.Contains("Assembly has no (required) Plug In assembly attribute.  It is not a Plug In!", messages);
            Assert.Throws<ArgumentOutOfRangeException>(() => runner.SetState(ModuleState.Created, status));
        }

        [Fact]
        public void PlugInRunner_ListsAComponentThatLeavesANamedArgumentUnset()
        {
            var status = Status.New();
            using (var manager = CreateManager())
            {
                manager.AddComponentPlugInAttributeType(typeof(TitledComponentAttribute), "Title", "Summary");

                var components = manager.PlugInRunner.GetEnabledComponents(status);
                Assert.Contains(components, c => c.ComponentType.FullName == typeof(ClockComponent).FullName);
                Assert.False(status.HasErrors);
            }
        }

        [Fact]
        public void PlugInRunner_AModuleThatCannotBeCreated_DisablesItsAssembly()
        {
            var status = Status.New();
            using (var manager = CreateManager())
            {
                manager.AddModulePlugInAttributeType(typeof(BrokenModuleAttribute), null, null);

                Assert.Empty(manager.PlugInRunner.GetEnabledComponents(status));
                Assert.True(status.HasErrors);
                Assert.Contains(StatusReader.Realize(status).Flatten(), r => r.Kind == StatusEntryKind.Error && r.Message.Contains("BrokenModule"));
            }
        }

        [Fact]
        public void PlugInRunner_AModuleWhoseInitializeThrows_DisablesItsAssembly()
        {
            var status = Status.New();
            using (var manager = CreateManager())
            {
                manager.AddModulePlugInAttributeType(typeof(FailingModuleAttribute), null, null);

                Assert.Empty(manager.PlugInRunner.GetEnabledComponents(status));
                Assert.True(status.HasErrors);
                Assert.Contains(StatusReader.Realize(status).Flatten(), r => r.Kind == StatusEntryKind.Error && r.Message.Contains("FailingModule"));
            }
        }

        [Fact]
        public void PlugInRunner_DisposedBeforeItListedAnyComponent_IsDisposed()
        {
            var manager = CreateManager();
            var runner = manager.PlugInRunner;

            manager.Dispose();

            Assert.Equal(ModuleState.Disposed, runner.State);
        }
    }
}
