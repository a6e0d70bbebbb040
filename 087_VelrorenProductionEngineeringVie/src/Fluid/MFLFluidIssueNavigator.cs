/*
 * Opens the editor for a validation issue whose root item is an MFL fluid and switches it to the
 * tab the issue points at. Navigate returns true for any MFL fluid root, even when the opened view
 * is not an MFLFluidViewModel, and false for any other root.
 */
using Velroren.Production.Engineering.Common.Services;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;
using Velroren.Production.Engineering.Model.StandardDomain;

namespace Velroren.Production.Engineering.Views.Fluid
{
    public class MFLFluidIssueNavigator : IValidationIssueNavigator
    {
        private readonly IViewService _viewService;

        public MFLFluidIssueNavigator() : this(ServiceDirectory.GetService<IViewService>())
        {

        }

        public MFLFluidIssueNavigator(IViewService viewService)
        {
            _viewService = viewService ?? throw new System.ArgumentNullException("viewService");
        }

        public bool Navigate(ValidationIssue issue)
        {
            if (issue.RootItem is MFLFluid mflFluid)
            {
                if (_viewService.ShowActiveContextView(mflFluid) is MFLFluidViewModel mflFluidVm)
                {
                    mflFluidVm.SelectedTabIndex = GetContextIndex(issue);
                }
                
                return true;
            }

            return false;
        }

        private static int GetContextIndex(ValidationIssue issue)
        {
            if (issue == null)
            {
                return 0;
            }

            // A path mentioning viscosity or emulsion data selects the second tab (index 1). Every
            // other path, and a null issue, selects the first tab (index 0).
            if (issue.Path.Contains(CoreResourceStrings.Viscosity) || issue.Path.Contains(CoreResourceStrings.Validation_BOFluid_EmulsionData))
            {
                return 1;
            }

            return 0;
        }
    }
}
