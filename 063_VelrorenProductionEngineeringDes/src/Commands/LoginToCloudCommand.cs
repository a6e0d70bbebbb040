namespace Velroren.Production.Engineering.Desktop.Commands
{
    using System.Diagnostics.CodeAnalysis;

    using Velroren.Production.Engineering.Common;
    using Velroren.Production.Engineering.Model.Cloud.Utils.Services;
    using Velroren.Production.Engineering.Model.Infrastructure.Basics;

    /// <summary>
    /// Signs the user in to the cloud through the sign-in service; it can run while nobody is signed in.
    /// </summary>
    [ExcludeFromCodeCoverage]
    internal class LoginToCloudCommand : RelayCommand
    {
        public LoginToCloudCommand()
            : base(
                p => ServiceDirectory.GetService<IAuthManager>()?.LogInOrOutAsync(true),
                p => ServiceDirectory.GetService<IAuthManager>()?.IsAuthorized == false)
        {
        }
    }
}
