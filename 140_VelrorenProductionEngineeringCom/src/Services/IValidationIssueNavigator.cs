using Velroren.Production.Engineering.Model.StandardDomain;

namespace Velroren.Production.Engineering.Common.Services
{
    /// <summary>
    /// Opens the editor of a validation issue's item and shows the input the issue is about; one
    /// is registered in the service directory per kind of item.
    /// </summary>
    public interface IValidationIssueNavigator
    {
        /// <summary>Shows the issue's input; false when this navigator can't show it.</summary>
        bool Navigate(ValidationIssue issue);
    }
}
