namespace Velroren.Production.Engineering.ESPDesign
{
    using Velroren.Production.Engineering.Common.Services;
    using Velroren.Production.Engineering.Model.Infrastructure.Basics;
    using Velroren.Production.Engineering.Model.StandardDomain;
    using Velroren.Production.Engineering.Simulation;

    /// <summary>
    /// This class navigates to the corresponding views when double clicks a validation issue.
    /// </summary>
    [ServiceDescriptor(typeof(IValidationIssueNavigator))]
    internal class ESPDesignValidationIssueNavigator : IValidationIssueNavigator
    {
        /// <summary>
        /// Tries to activate the related view when user double clicks a validation issue. 
        /// </summary>
        /// <param name="issue">The validation issue.</param>
        /// <returns>Whether navigation is successful.</returns>
        public bool Navigate(ValidationIssue issue)
        {
            var viewService = ServiceDirectory.GetService<IViewService>();
            var success = false;
            // Only ESPDesignOperation roots are navigated; every other root returns false without
            // touching any view.
            var modelOperation = issue.RootItem as Operation;
            if (modelOperation != null && issue.RootItem is ESPDesignOperation)
            {
                // Activates only a view already open for this operation and never creates one;
                // success stays false when no such view is open.
                success = viewService.ActivateView<TaskView, ESPDesignViewModel>(i => i.DataSource.Equals(issue.RootItem));
            }

            return success;
        }
    }
}
