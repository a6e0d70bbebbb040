using Velroren.Production.Engineering.Model.StandardDomain;

namespace Velroren.Production.Engineering.Views.Well
{
    /// <summary>
    /// Navigation from a validation issue
    /// </summary>
    public interface IPelriTecNavigateFromValidation
    {
        /// <summary>
        /// Navigates to the given validation issue.
        /// </summary>
        bool NavigateTo(ValidationIssue issue);

        /// <summary>
        /// Gets a value indicating whether this instance is disposed.
        /// </summary>
        bool IsDisposed { get; }
    }
}
