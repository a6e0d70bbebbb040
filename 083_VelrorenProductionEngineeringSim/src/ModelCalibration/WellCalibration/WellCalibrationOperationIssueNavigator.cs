/*
 * Takes the user from a validation issue to the well calibration task view. The constructor
 * obtains the view service and registers the main view with a factory, a deserializer for the
 * model context, and a matcher. Navigate declines issues redirected to the model or a well head,
 * and issues whose root item is not a well calibration operation. Otherwise it activates the view
 * whose data source is the issue's root item and passes the issue to that view model.
 */
using Velroren.Production.Engineering.Common;
using Velroren.Production.Engineering.Common.Services;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.UI.Infrastructure;
using Velroren.Production.Engineering.UI.Infrastructure.ViewModelContexts;
using System;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;

namespace Velroren.Production.Engineering.Simulation.ModelCalibration.WellCalibration
{
    public class WellCalibrationOperationIssueNavigator : IValidationIssueNavigator
    {
        private readonly IViewService _viewService;

        /// <summary>
        /// Delegates to the private constructor with the view service from the service directory.
        /// </summary>
        public WellCalibrationOperationIssueNavigator() : this(ServiceDirectory.GetService<IViewService>())
        {
        }

        /// <summary>
        /// Returns false for declined issues; otherwise returns whatever ActivateView returns.
        /// </summary>
        public bool Navigate(ValidationIssue issue)
        {
            if (issue.RedirectTo is Model.StandardDomain.Model)
            {
                return false;
            }
            if (issue.RedirectTo is WellHead)
            {
                return false;
            }
            if (!(issue.RootItem is WellCalibrationOperation))
                return false;

            return _viewService.ActivateView<TaskView, WellCalibrationOperationViewModel>(WellCalibrationOperationViewModelEqualityComparer(issue));
        }

        private WellCalibrationOperationIssueNavigator(IViewService viewService)
        {
            _viewService = viewService;

            // If the directory returned no view service, a service reference is tried instead.
            if (_viewService == null)
            {
                var viewServiceReference = new ServiceReference<IViewService>();
                _viewService = viewServiceReference.Get();
            }
            
            // Registration is skipped when neither lookup produced a view service.
            _viewService?.RegisterMainView<IModelContext, WellCalibrationOperationViewModel, TaskView>(
                ViewModelFactory, StreamSerializer.Deserialize<WellCalibrationOperationModelContext>,
                ViewModelEqualityComparer, false);
        }

        /// <summary>
        /// Builds a predicate that matches a view model on its data source. On a match it also
        /// passes the issue to that view model before returning true.
        /// </summary>
        private static Func<WellCalibrationOperationViewModel, bool> WellCalibrationOperationViewModelEqualityComparer(ValidationIssue issue)
        {
            return viewModel =>
            {
                if (!viewModel.DataSource.Equals(issue.RootItem))
                    return false;

                viewModel.OnValidationIssueSelected(issue);
                return true;
            };
        }

        /// <summary>
        /// Matches a stored context to an open view. The context's durable id must be valid and
        /// must resolve to the view model's data source.
        /// </summary>
        private static bool ViewModelEqualityComparer(IModelContext context, WellCalibrationOperationViewModel model)
        {
            return context.DurableIdValid &&
                   model.DataSource.Equals(
                       FacadeAccessor.Resolve<WellCalibrationOperation>(context.DurableId));
        }

        /// <summary>
        /// Creates the view model inside the context's CreateView callback. Returns null unless the
        /// context is a well calibration context with a valid durable id.
        /// </summary>
        private static WellCalibrationOperationViewModel ViewModelFactory(IModelContext modelContext)
        {
            WellCalibrationOperationViewModel viewModel = null;

            if (modelContext is WellCalibrationOperationModelContext {DurableIdValid: true})
            {
                modelContext.CreateView(() =>
                    viewModel = new WellCalibrationOperationViewModel(FacadeAccessor.Resolve<WellCalibrationOperation>(
                        ((WellCalibrationOperationModelContext) modelContext).DurableId)));
            }

            return viewModel;
        }
    }
}
