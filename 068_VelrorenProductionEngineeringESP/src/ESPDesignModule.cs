/********************************************************************
    ESPDesign Module: Descibes the integration of ESPDesign Operation into Studio +
*********************************************************************/
using Velroren.Production.Engineering.Common;
using Velroren.Production.Engineering.Common.Services;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;
using Velroren.Production.Engineering.Model.Infrastructure.Subscription;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.Model.StandardDomain.Properties;
using System;
using System.Windows;

namespace Velroren.Production.Engineering.ESPDesign
{
    using System.Diagnostics.CodeAnalysis;

    /// <summary>
    /// This class represents the ESPDesign Module
    /// </summary>
    public class ESPDesignModule : IPipesimModule
    {

        #region Fields
        /// <summary>
        /// Kept so that Disintegrate can dispose it; it stays null until it is assigned.
        /// </summary>
        ISubscription _stateChangedSubscription = null;

        #endregion

        /// <summary>
        /// Disintegrates this Instance.
        /// </summary>
        public void Disintegrate()
        {
            // Nulling the field after Dispose makes repeated Disintegrate calls harmless.
            if (_stateChangedSubscription != null)
            {
                _stateChangedSubscription.Dispose();
                _stateChangedSubscription = null;
            }
        }

        ///<summary>
        /// Initializes this Instance.
        ///<para>Called only when the module has been loaded and before opening or creating any PIPESIM data set.
        ///<para>Typical implementation tasks: 
        //      </para> 
        ///</para>
        //  -Data template merging.
        //  ///</summary>
        public void Initialize()
        {
            // Application.Current is null when no WPF application is hosting the module, so the
            // templates are merged only when a UI exists.
            if (Application.Current != null)
            {
                // This is a relative pack URI into this assembly's resources; renaming the
                // assembly or the XAML file breaks the lookup at runtime.
                ResourceDictionary resources = new ResourceDictionary { Source = new Uri("/Velroren.Production.Engineering.ESPDesign;component/DataTemplates.xaml", UriKind.Relative) };
                Application.Current.Resources.MergedDictionaries.Add(resources);
            }

            // Register ESPDesignValidationIssueNavigator
            ServiceDirectory.AddService(typeof(ESPDesignOperation), typeof(IValidationIssueNavigator), new ESPDesignValidationIssueNavigator());
        }


        ///<summary>
        ///<para>Called only when the module has been loaded after opening or creating any PIPESIM data set.
        ///</para>
        ///<para>Typical implementation tasks: 
        ///</para>
        //  -Model integration tasks that can only done after the model has been loaded.
        ///		E.g. reading extensibility object.
        ///</summary>
        public void Integrate()
        {
        }

        // </summary>
        //  -Model integration tasks that can only done after the model has been loaded.
        //  -Integrating presentation related services E.g. Registering Result provider, 
        //      Integrating UI artifacts E.g. Adding buttons to the Ribbon. 
        ///  -Registering tasks
        ///		-Localization of UI.
        ///		-Applying OEM configuration.
        ///</summary>
        public void IntegratePresentation()
        {
            // Tasks are registered before the results provider; both are skipped without error
            // when their service is not present.
            RegisterTasks();
            RegisterResultsProvider();
        }


        ///<summary>
        ///</summary><para>Called before the PIPESIM main window closes, used to clean up any unmanaged resources.
        ///		-Plug-ins should saves simulation results and plug-in specific data to XML here.
        ///		-Most unmanaged COM objects should be closed here (any unclosed COM objects could prevent PIPESIM from closing, especially PT-OLGAWrapper, Excel, PowerPoint and Word).
        ///</summary>
        public void Dispose()
        {
        }

        private void RegisterTasks()
        {
            ITaskService taskService = ServiceDirectory.GetService<ITaskService>();
            if (taskService != null)
            {
                ITask ESPDesignTask = new ESPDesignTask();
                taskService.RegisterTask(ESPDesignTask);
            }
        }

        /// <summary>
        /// Registers under CoreStrings.ESPDesign only if no provider is registered yet, so a second
        /// presentation integration does not register it twice.
        /// </summary>
        private void RegisterResultsProvider()
        {
            IResultViewProviderService resultProviderService = ServiceDirectory.GetService<IResultViewProviderService>();
            if (resultProviderService != null)
            {
                var providerExists = resultProviderService.GetProvider(CoreStrings.ESPDesign);
                if (providerExists == null)
                {
                    resultProviderService.Register(CoreStrings.ESPDesign, new ESPDesignResultsProvider());
                }
            }
        }
    }
}
