/*
 * Routes a validation issue raised on a perforation analysis operation to the place where it can
 * be edited. An issue whose property owner is a tubing section sets the operation's well head as
 * the input context and launches the well command. Any other such issue activates the task view
 * whose data source is the issue's root item, and that view model then selects the issue. Issues
 * rooted anywhere else are reported as not handled.
 */
#region Using Directives

using System;
using Velroren.Production.Engineering.Common.Services;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.Simulation;
using Velroren.Production.Engineering.Views.Well;

#endregion

namespace Velroren.Production.Engineering.PerforationAnalysis
{
    /// <summary>
    /// Defines a navigator that navigates to a corresponding location (model element, UI) for a validation issue
    /// </summary>
    public class PerforationAnalysisValidationIssueNavigator : IValidationIssueNavigator
    {
        private readonly IStateService _stateService;
        private readonly IViewService _viewService;

        public PerforationAnalysisValidationIssueNavigator()
            : this(ServiceDirectory.GetService<IStateService>(), ServiceDirectory.GetService<IViewService>())
        {
        }

        /// <summary>
        /// View activation in Navigate goes through this service reference, not through the
        /// injected _viewService.
        /// </summary>
        private readonly ServiceReference<IViewService> _serviceRef = new ServiceReference<IViewService>();

        public PerforationAnalysisValidationIssueNavigator(IStateService stateService, IViewService viewService)
        {
            if (stateService == null)
                throw new ArgumentNullException("stateService");

            if (viewService == null)
                throw new ArgumentNullException("viewService");

            _stateService = stateService;
            _viewService = viewService;
        }

        /// <summary>
        /// The returned predicate matches a view model by its data source. On a match it also
        /// selects the issue in that view model, so the matching has a side effect.
        /// </summary>
        private static Func<PerforationAnalysisViewModel, bool> PerforationAnalysisViewModelEqualityComparer(ValidationIssue issue)
        {
            return viewModel =>
            {
                if (viewModel.DataSource.Equals(issue.RootItem))
                {
                    viewModel.OnValidationIssueSelected(issue);
                    return true;
                }
                return false;
            };
        }

        public bool Navigate(ValidationIssue issue)
        {
            bool isHandled = false;

            var operation = issue.RootItem as Operation; // The RootItem of a validation issue is the element on which the validation command is executed.
            // Only issues whose root item is a perforation analysis operation are handled; any
            // other issue returns false.
            if (operation != null && (issue.RootItem as PerforationAnalysisOperation) != null)
            {
                // If the validation issue is with a tubular joint then navigate to the well completion UI.
                if (issue.PropertyOwner is TubingSection)
                {
                    var wellContext = operation.Context as WellHead;
                    // If the operation's context is not a well head, the issue stays unhandled and
                    // false is returned.
                    if (wellContext != null)
                    {
                        // The well is made the input context, with this navigator as the source,
                        // before the well command runs.
                        _stateService.SetInputContext(wellContext.DurableId, this);
                        WellCommands.Launch.Execute(issue);
                        isHandled = true;
                    }
                }
                else
                {
                    // ActivateView's result is returned directly as the handled flag.
                    return _serviceRef.Get().ActivateView<TaskView, PerforationAnalysisViewModel>(PerforationAnalysisViewModelEqualityComparer(issue));
                }
            }
            return isHandled;
        }
    }
}
