/*
 * Hooks perforation analysis into the host application. Initialize merges the module's data
 * templates into application resources when a WPF Application exists, registers an operation
 * service for PerforationAnalysisOperation, and registers a validation issue navigator for it.
 * IntegratePresentation registers the analysis task and the results provider, each only if the
 * needed service is available. The operation service receives GetCoefficients as a delegate, which
 * reads Coefficient entries from the catalog service. Disintegrate, Integrate and Dispose do
 * nothing.
 */
using System.Collections.Generic;
using System.Windows;
using Velroren.Production.Engineering.Catalogs;
using Velroren.Production.Engineering.Catalogs.SPAN;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.Common.Services;
using Velroren.Production.Engineering.Common;

namespace Velroren.Production.Engineering.PerforationAnalysis
{
    public class PerforationAnalysisModule : IPipesimModule, System.IDisposable
    {
        #region Methods

        /// <summary>
        /// Disintegrate the service.
        /// </summary>
        public void Disintegrate()
        {
        }

        /// <summary>
        /// Initialize the service.
        /// </summary>
        public void Initialize()
        {
            //DataTemplates
            if (Application.Current != null)
            {
                // The pack URI points at DataTemplates.xaml inside this assembly; merging it makes
                // those templates available application-wide.
                var returnDictionary = new ResourceDictionary
                {
                    Source = new System.Uri("/Velroren.Production.Engineering.PerforationAnalysis;component/DataTemplates.xaml", System.UriKind.RelativeOrAbsolute)
                };
                Application.Current.Resources.MergedDictionaries.Add(returnDictionary);
            }

            // The operation service is added only when none is registered, so an existing one is
            // not replaced; the navigator below is added on every call.
            if (ServiceDirectory.GetService<IOperationService>(typeof(PerforationAnalysisOperation)) == null)
            {
                ServiceDirectory.AddService(typeof(PerforationAnalysisOperation), typeof(IOperationService), new PerforationAnalysisOperationService(GetCoefficients));
            }

            ServiceDirectory.AddService(typeof(PerforationAnalysisOperation), typeof(IValidationIssueNavigator), new PerforationAnalysisValidationIssueNavigator());
        }

        /// <summary>
        /// Integrate the service.
        /// </summary>
        public void Integrate()
        {
        }

        /// <summary>
        /// Integrates the presentation.
        /// </summary>
        public void IntegratePresentation()
        {
            // The task is registered first, then the results provider.
            RegisterTasks();
            RegisterResultsProvider();
        }

        /// <summary>
        /// Releases all resources.
        /// </summary>
        public void Dispose()
        {
        }

        private void RegisterTasks()
        {
            ITaskService registry = ServiceDirectory.GetService<ITaskService>();
            // Without a task service, no task is registered and no error is raised.
            if (registry != null)
            {
                ITask task = new PerforationAnalysisTask();
                registry.RegisterTask(task);
            }
        }

        private void RegisterResultsProvider()
        {
            IResultViewProviderService registry = ServiceDirectory.GetService<IResultViewProviderService>();
            // Registers under the key "PerforationAnalysis" only when no provider already holds
            // that key, so repeated calls leave the first provider in place.
            if (registry != null && registry.GetProvider("PerforationAnalysis") == null)
            {
                registry.Register("PerforationAnalysis", new PerforationAnalysisResultsProvider());
            }
        }

        private IEnumerable<Coefficient> GetCoefficients()
        {
            var service = ServiceDirectory.GetService<ICatalogDataService>();
            // Falls back to an empty array when no catalog service is registered, so callers
            // always get a non-null sequence.
            return service != null ? service.Get<Coefficient>(false) : new Coefficient[] { };
        }

        #endregion
    }
}
