/*
 * Opens the compositional fluid editor for a validation issue whose root item is a
 * CompositionalFluid, and picks which section to show from the issue's path. The constructor
 * registers a view model factory and a deserializer for CompositionalFluidModelContext with the
 * view service, so the service can build a CompositionalFluidViewModel from a context passed to
 * AddOrActivateView or read back from a byte stream. Navigate builds that context from the fluid
 * and the index from GetContextIndex. The factory then resolves the fluid again by its DurableId
 * and hands the index to the view model.
 */
using System;
using Velroren.Production.Engineering.Common.Services;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.UI;
using Velroren.Production.Engineering.UI.Infrastructure;
using Velroren.Production.Engineering.UI.Infrastructure.ViewModelContexts;
using Velroren.Production.Engineering.Common;

namespace Velroren.Production.Engineering.Views.Fluid
{
    public class CompositionalFluidIssueNavigator : IValidationIssueNavigator
    {
        private readonly IViewService _viewService;

        /// <summary>
        /// Resolves IViewService from ServiceDirectory; if the lookup gives null, the chained
        /// constructor throws ArgumentNullException.
        /// </summary>
        public CompositionalFluidIssueNavigator()
            : this(ServiceDirectory.GetService<IViewService>())
        { }

        public CompositionalFluidIssueNavigator(IViewService viewService)
        {
            _viewService = viewService ?? throw new ArgumentNullException(nameof(viewService));
            _viewService.RegisterMainView<IModelContext, CompositionalFluidViewModel, CompositionalFluidView>(ViewModelFactory, StreamSerializer.Deserialize<CompositionalFluidModelContext>, (context, model) => false, true);
        }

        private static CompositionalFluidViewModel ViewModelFactory(IModelContext modelContext)
        {
            CompositionalFluidViewModel viewModel = null;
            // Any other kind of context gives a null view model.
            if (modelContext is CompositionalFluidModelContext compositionalFluidModelContext)
            {
                CompositionalFluid fluid = FacadeAccessor.Resolve<CompositionalFluid>(compositionalFluidModelContext.DurableId);
                int index = compositionalFluidModelContext.ContextIndex;
                viewModel = new CompositionalFluidViewModel(fluid, index);
            }
            return viewModel;
        }

        public bool Navigate(ValidationIssue issue)
        {
            // When the root item is not a CompositionalFluid, the method returns false and opens
            // nothing.
            CompositionalFluid compFluid = issue.RootItem as CompositionalFluid;
            if(compFluid != null)
            {
                _viewService.AddOrActivateView<IModelContext, CompositionalFluidViewModel>(new CompositionalFluidModelContext(compFluid, GetContextIndex(issue)));
                return true;
            }
            return false;
        }

        /// <summary>
        /// Checks run in order, so the salinity path wins over the others: a path containing both
        /// the salinity and the viscosity strings gives 2. Matching is by substring, and emulsion
        /// data shares index 1 with viscosity. Any path matching neither check gives 0.
        /// </summary>
        private static int GetContextIndex(ValidationIssue issue) { 
            if(issue.Path.Contains(Model.StandardDomain.CoreResourceStrings.SalinityAnalysis))
                return 2; // Salinity Analysis
            if(issue.Path.Contains(Model.StandardDomain.CoreResourceStrings.Viscosity) || issue.Path.Contains(Model.StandardDomain.CoreResourceStrings.Validation_BOFluid_EmulsionData))
                return 1; // Viscosity
            return 0; // Composition
        }
    }
}
