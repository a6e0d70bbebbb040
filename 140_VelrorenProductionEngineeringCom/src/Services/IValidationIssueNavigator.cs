using Velroren.Production.Engineering.Model.StandardDomain;

namespace Velroren.Production.Engineering.Common.Services
{
    /// <summary>
    /// Registered per model item type (ServiceDirectory.AddService(itemType, typeof(IValidationIssueNavigator), ...));
    /// opens the view where a validation issue of that item can be fixed.
    /// </summary>
    public interface IValidationIssueNavigator
    {
        /// <summary>True when a view for the issue was shown.</summary>
        bool Navigate(ValidationIssue issue);
    }
}
