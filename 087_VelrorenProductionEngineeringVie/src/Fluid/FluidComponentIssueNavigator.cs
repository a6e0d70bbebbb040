/*
 * Navigates a validation issue by opening the fluid manager on its root item when that item is a
 * fluid component, returning true; for any other root item it does nothing and returns false.
 */
using Velroren.Production.Engineering.Common.Services;
using Velroren.Production.Engineering.Model.StandardDomain;

namespace Velroren.Production.Engineering.Views.Fluid
{
    public class FluidComponentIssueNavigator : IValidationIssueNavigator
    {
        public bool Navigate(ValidationIssue issue)
        {
            var fc = issue.RootItem as FluidComponent;
            if (fc != null)
            {
                Commands.LaunchFluidManagerCommand.Execute(fc);
                return true;
            }

            return false;
        }
    }
}
