// Stand-in for Prism 4's bootstrapper, logging and region types (Microsoft.Practices.Prism), which
// can't be had here: only the members the desktop (063) calls. Run creates the logger and the
// container, configures them and the region adapter mappings, then creates the shell.
using System;
using System.Collections.Generic;
using System.Windows;
using Microsoft.Practices.Prism.Logging;
using Microsoft.Practices.Prism.Regions;

namespace Microsoft.Practices.Prism
{
    public abstract class Bootstrapper
    {
        protected ILoggerFacade Logger { get; set; }

        protected DependencyObject Shell { get; set; }

        public void Run()
        {
            Run(true);
        }

        public abstract void Run(bool runWithDefaultConfiguration);

        protected abstract ILoggerFacade CreateLogger();

        protected abstract DependencyObject CreateShell();

        protected virtual void InitializeShell()
        {
        }

        protected virtual RegionAdapterMappings ConfigureRegionAdapterMappings()
        {
            return new RegionAdapterMappings();
        }
    }
}

namespace Microsoft.Practices.Prism.Logging
{
    public enum Category
    {
        Debug,
        Exception,
        Info,
        Warn,
    }

    public enum Priority
    {
        None,
        High,
        Medium,
        Low,
    }

    public interface ILoggerFacade
    {
        void Log(string message, Category category, Priority priority);
    }
}

namespace Microsoft.Practices.Prism.Regions
{
    /// <summary>Adapts a control that hosts views (a region target) to a region.</summary>
    public interface IRegionAdapter
    {
    }

    /// <summary>The views' regions of the shell.</summary>
    public interface IRegionManager
    {
    }

    public class RegionManager : IRegionManager
    {
    }

    /// <summary>The region adapter to use for each kind of control.</summary>
    public class RegionAdapterMappings
    {
        private readonly Dictionary<Type, IRegionAdapter> mappings = new Dictionary<Type, IRegionAdapter>();

        public void RegisterMapping(Type controlType, IRegionAdapter adapter)
        {
            mappings.Add(controlType, adapter);
        }
    }
}
