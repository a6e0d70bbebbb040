// Stand-in for Prism 4's Unity bootstrapper (Microsoft.Practices.Prism.UnityExtensions), which can't
// be had here; the container is the served Unity package's. Run creates the logger, then the
// container, which it configures (the logger, the region manager and the region adapter mappings
// as single instances), then the region adapter mappings and the shell.
using System;
using Microsoft.Practices.Prism.Logging;
using Microsoft.Practices.Prism.Regions;
using Unity;
using Unity.Lifetime;

namespace Microsoft.Practices.Prism.UnityExtensions
{
    public abstract class UnityBootstrapper : Bootstrapper
    {
        private bool useDefaultConfiguration = true;

        public IUnityContainer Container { get; protected set; }

        public override void Run(bool runWithDefaultConfiguration)
        {
            useDefaultConfiguration = runWithDefaultConfiguration;
            Logger = CreateLogger();
            Container = CreateContainer();
            ConfigureContainer();
            ConfigureRegionAdapterMappings();
            Shell = CreateShell();
            if (Shell != null)
            {
                InitializeShell();
            }
        }

        protected virtual IUnityContainer CreateContainer()
        {
            return new UnityContainer();
        }

        protected virtual void ConfigureContainer()
        {
            Container.RegisterInstance(Logger);
            if (useDefaultConfiguration)
            {
                RegisterTypeIfMissing(typeof(RegionAdapterMappings), typeof(RegionAdapterMappings), true);
                RegisterTypeIfMissing(typeof(IRegionManager), typeof(RegionManager), true);
            }
        }

        protected override RegionAdapterMappings ConfigureRegionAdapterMappings()
        {
            return Container.TryResolve<RegionAdapterMappings>() ?? base.ConfigureRegionAdapterMappings();
        }

        /// <summary>Registers <paramref name="toType"/> for <paramref name="fromType"/> unless the container has a registration for it.</summary>
        protected void RegisterTypeIfMissing(Type fromType, Type toType, bool registerAsSingleton)
        {
            if (Container.IsRegistered(fromType))
            {
                Logger.Log("Type is already registered: " + fromType.Name, Category.Debug, Priority.Low);
                return;
            }

            if (registerAsSingleton)
            {
                Container.RegisterType(fromType, toType, new ContainerControlledLifetimeManager());
            }
            else
            {
                Container.RegisterType(fromType, toType);
            }
        }
    }

    public static class UnityContainerHelper
    {
        /// <summary>Resolves <typeparamref name="T"/>, or gives null when the container can't build it.</summary>
        public static T TryResolve<T>(this IUnityContainer container)
        {
            try
            {
                return container.Resolve<T>();
            }
            catch (ResolutionFailedException)
            {
                return default(T);
            }
        }
    }
}
