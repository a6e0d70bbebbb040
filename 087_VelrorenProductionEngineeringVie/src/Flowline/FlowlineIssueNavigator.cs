/*
 * Registers the main flowline riser hub view with the view service and, for validation issues
 * whose root item is a flowline, opens that flowline's context view. Registration happens once,
 * when the navigator is constructed. Later, the view service can rebuild the view model from a
 * deserialized FlowlineModelContext through ViewModelFactory. Navigate works on its own and only
 * reads the issue's RedirectTo and RootItem.
 */
using System;
using Velroren.Production.Engineering.Common.Services;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.UI;
using Velroren.Production.Engineering.UI.Infrastructure;
using IModelContext = Velroren.Production.Engineering.UI.Infrastructure.ViewModelContexts.IModelContext;
using Velroren.Production.Engineering.Common;

namespace Velroren.Production.Engineering.Views.Flowline
{
    using Flowline = Velroren.Production.Engineering.Model.StandardDomain.Flowline;
    using Model = Velroren.Production.Engineering.Model.StandardDomain.Model;

    public class FlowlineIssueNavigator : IValidationIssueNavigator
    {
        private readonly IViewService _viewService;

        /// <summary>
        /// The parameterless constructor resolves the view service from the ServiceDirectory, so
        /// the directory must already hold an IViewService.
        /// </summary>
        public FlowlineIssueNavigator()
            : this(ServiceDirectory.GetService<IViewService>())
        {
        }

        public FlowlineIssueNavigator(IViewService viewService)
        {
            if (viewService == null)
            {
                throw new ArgumentNullException("viewService");
            }

            _viewService = viewService;

            // Register view for Flowline.
            _viewService.RegisterMainView<IModelContext, FlowlineRiserHubViewModel,
                FlowlineRiserHubView>(ViewModelFactory, StreamSerializer.Deserialize<FlowlineModelContext>,
                (context, model) => false, true);
        }

        private static FlowlineRiserHubViewModel ViewModelFactory(IModelContext modelContext)
        {
            FlowlineRiserHubViewModel viewModel = null;

            // Any other context type makes the factory return null.
            if (modelContext is FlowlineModelContext)
            {
                // The flowline is looked up again by its DurableId, because the context carries
                // only the id and the index, not the object.
                var flowline = FacadeAccessor.Resolve<Flowline>(((FlowlineModelContext) modelContext).DurableId);
                var contextIndex = ((FlowlineModelContext) modelContext).ContextIndex;
                
                viewModel = new FlowlineRiserHubViewModel(flowline, contextIndex);
            }

            return viewModel;
        }

        /// <summary>
        /// Returns true only when a flowline view was shown, and false otherwise.
        /// </summary>
        public bool Navigate(ValidationIssue issue)
        {
            // The model is not handled by this plugin (Validation issue is not coming from a flowline object)
            if (issue.RedirectTo is Model)
            {
                return false;
            }

            var flowline = issue.RootItem as Flowline;

            if (flowline == null)
            {
                return false;
            }

            // The view service is looked up from the directory here, not taken from the
            // _viewService field.
            var viewService = ServiceDirectory.GetService<IViewService>();
            viewService.ShowActiveContextView(flowline);

            return true;
        }
    }
}
