namespace Velroren.Production.Engineering.Shell
{
    using System;
    using Velroren.Production.Engineering.Common;
    using Velroren.Production.Engineering.Model.Infrastructure;
    using Velroren.Production.Engineering.Model.Infrastructure.Basics;
    using Velroren.Production.Engineering.Model.Infrastructure.Engine;
    using Velroren.Production.Engineering.Model.Infrastructure.Plugins;
    using Velroren.Production.Engineering.Model.StandardDomain;
    using Velroren.Production.Engineering.Model.StandardDomain.Impl;
    using Velroren.Production.Engineering.Shell.Services;

    /// <summary>
    /// This class provides a module for the main application "from the outside",
    /// for this project any service assemblies and the application module
    /// itself need to provide this sort of module.
    /// </summary>
    /// <remarks>
    /// Although this is an abuse of the Prism modularity, the main wizard application
    /// does not play nicely with Prism so for our purposes we use this alternative.
    /// </remarks>
    public class ShellModule : IPipesimModule, IDisposable
    {
        /// <summary>
        /// The validation service registered by this module.
        /// </summary>
        private IValidationService m_ValidationService;

        /// <summary>
        /// The state service registered by this module.
        /// </summary>
        private AppContextService m_stateService;

        /// <summary>
        /// This is the initialization part of the module, which registers the services of the shell.
        /// </summary>
        public void Initialize()
        {
            ServiceDirectory.AddService(typeof(ISettingsService), new SettingsService());
            this.m_stateService = new AppContextService();
            ServiceDirectory.AddService(typeof(IStateService), this.m_stateService);
            ServiceDirectory.AddService(typeof(IAdvancedWellCopyPasteService), new AdvancedWellCopyPasteService());
            ServiceDirectory.AddService(typeof(Common.Services.IStudyService), new StudyService());

            var validationService = new ValidationService();
            this.m_ValidationService = validationService;
            ServiceDirectory.AddService(typeof(IValidationService), validationService);
            ServiceDirectory.AddService(typeof(IMdbExchangeServiceFactory), new MdbExchangeServiceFactory());
            ServiceDirectory.AddService(typeof(Common.Services.IResultViewProviderService), new ResultViewProviderService());
            ServiceDirectory.AddService(typeof(IEnginePathProviderService), new EnginePathProviderService());
            ServiceDirectory.AddService(typeof(ICatalogNameService), new CatalogNameService());
            ServiceDirectory.AddService(typeof(ICatalogService), new CatalogService());
        }

        /// <summary>
        /// This is the integration part of the module - in this implementation it is just a stub.
        /// </summary>
        public void Integrate()
        {
        }

        /// <summary>
        /// This method implements the integration with the "presentation layer", i.e. this is
        /// where the plugins are initialized.
        /// </summary>
        public void IntegratePresentation()
        {
            this.RegisterPlugins();
        }

        /// <summary>
        /// This method unloads what was loaded in Initialize: it stops the validation service,
        /// disposes the state service and removes the registered services.
        /// </summary>
        public void Disintegrate()
        {
            if (this.m_ValidationService != null)
            {
                this.m_ValidationService.Stop();
                if (this.m_ValidationService is ValidationService)
                {
                    (this.m_ValidationService as ValidationService).Dispose();
                }
            }

            if (this.m_stateService != null)
            {
                this.m_stateService.Dispose();
            }

            ServiceDirectory.RemoveService(typeof(ISettingsService));
            ServiceDirectory.RemoveService(typeof(IStateService));
            ServiceDirectory.RemoveService(typeof(Common.Services.IWellImportService));
            ServiceDirectory.RemoveService(typeof(Common.Services.IStudyService));
            ServiceDirectory.RemoveService(typeof(IValidationService));
            ServiceDirectory.RemoveService(typeof(IResultService));
            ServiceDirectory.RemoveService(typeof(Common.Services.IResultViewProviderService));
            ServiceDirectory.RemoveService(typeof(ICatalogService));
            ServiceDirectory.RemoveService(typeof(Common.Services.IUnitSystemService));
            ServiceDirectory.RemoveService(typeof(IEnginePathProviderService));
        }

        /// <summary>
        /// This method implements the dispose stuff.
        /// </summary>
        public void Dispose()
        {
        }

        /// <summary>
        /// Initialize the registered plugins
        /// </summary>
        private void RegisterPlugins()
        {
            // first initialize all registered 3rd party plugins
            ServiceDirectory.GetService<IPluginService>().InitializePlugins();

            // then all internal plugins
            ((PluginService)ServiceDirectory.GetService<BuiltinPluginService>()).InitializePlugins();
        }
    }
}
