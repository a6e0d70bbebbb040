using System;
using System.Collections.Generic;
using Velroren.Production.Common.Diagnostics;
using Velroren.Production.Common.PackMan.Tests;

// This test assembly doubles as the plug-in assembly that the package manager finds.
[assembly: SamplePlugInAssembly("Sample plug-ins")]

namespace Velroren.Production.Common.PackMan.Tests
{
    [AttributeUsage(AttributeTargets.Assembly)]
    public class SamplePlugInAssemblyAttribute : Attribute
    {
        public SamplePlugInAssemblyAttribute(string name) { }
    }

    public class SampleModuleAttribute : Attribute
    {
        public SampleModuleAttribute(string name) { }
    }

    public class SampleComponentAttribute : Attribute
    {
        public SampleComponentAttribute(string name, string description) { }
    }

    public class BrokenModuleAttribute : Attribute
    {
    }

    [SampleComponent("Greeter", "Says hello")]
    public class GreeterComponent
    {
    }

    /// <summary>Named by its properties; a component may leave any of them unset.</summary>
    public class TitledComponentAttribute : Attribute
    {
        public string Title { get; set; }

        public string Summary { get; set; }
    }

    [TitledComponent(Title = "Clock")]
    public class ClockComponent
    {
    }

    /// <summary>Writes each lifecycle call into the log that the host hands in.</summary>
    [SampleModule("Recorder")]
    public class RecorderModule : IDisposable
    {
        private List<string> _log;

        public void Initialize(List<string> log, IStatus status)
        {
            _log = log;
            _log.Add("Initialize");
            status.SignalMessage("Recorder initialized");
        }

        public void Integrate(List<string> log)
        {
            log.Add("Integrate");
        }

        public void Disintegrate()
        {
            _log.Add("Disintegrate");
        }

        public void Dispose()
        {
            _log.Add("Dispose");
        }
    }

    public class FailingModuleAttribute : Attribute
    {
    }

    /// <summary>Is created, but its Initialize throws.</summary>
    [FailingModule]
    public class FailingModule
    {
        public void Initialize()
        {
            throw new InvalidOperationException("not ready");
        }
    }

    /// <summary>Cannot be created: it has no parameterless constructor.</summary>
    [BrokenModule]
    public class BrokenModule
    {
        public BrokenModule(int unused) { }
    }
}
