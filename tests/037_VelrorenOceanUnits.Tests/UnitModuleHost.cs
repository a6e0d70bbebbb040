using System;
using System.Collections.Generic;
using System.Diagnostics;
using Velroren.Ocean.Core;
using Velroren.Ocean.Units.Extensible;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Velroren.Ocean.Units.Tests
{
    /// <summary>
    /// Starts the unit modules on the Ocean core, as a host does, and stops them afterwards.
    /// </summary>
    public abstract class UnitModuleHost : IDisposable
    {
        protected UnitModuleHost()
        {
            CoreSystem.Setup(new Factory(typeof(UnitServiceModule), typeof(ExtensibleUnitServiceModule)));
            this.Catalog = CoreSystem.GetService<IUnitService>().GetCatalog("OSDD");
        }

        protected IUnitCatalog Catalog { get; }

        public void Dispose()
        {
            CoreSystem.Teardown();
        }

        private class Factory : SystemFactory
        {
            private readonly Type[] modules;

            public Factory(params Type[] modules)
            {
                this.modules = modules;
            }

            protected override Logger CreateLogger() => new NoLogger();

            protected override IEnumerable<ModuleTrust> InitialModuleTrusts => new[] { new ModuleTrust("Test") };

            protected override IDictionary<ModuleReferenceCollection, string> InitialModuleCollections =>
                new Dictionary<ModuleReferenceCollection, string> { { new ModuleReferenceCollection(this.modules), "Test" } };
        }

        private class NoLogger : Logger
        {
            public override void Write(string message, string category, TraceEventType severity)
            {
            }
        }
    }
}
