using Velroren.Production.Engineering.Common.Services;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;
using Velroren.Production.Engineering.Model.StandardDomain;

namespace Velroren.Production.Engineering.Views.Well
{
    /// <summary>
    /// Opens the well editor for a validation issue whose root item is a well head and shows the
    /// issue there; other issues are left to the other navigators.
    /// </summary>
    public class WellHeadIssueNavigator : IValidationIssueNavigator
    {
        public bool Navigate(ValidationIssue issue)
        {
            if (issue.RedirectTo is Model.StandardDomain.Model)
            {
                return false;
            }

            var wellHead = issue.RootItem as WellHead;
            if (wellHead == null)
            {
                return false;
            }

            var editor = ServiceDirectory.GetService<IViewService>().ShowActiveContextView(wellHead, null) as WellHeadViewModel;
            editor?.NavigateTo(issue);
            return true;
        }
    }
}
