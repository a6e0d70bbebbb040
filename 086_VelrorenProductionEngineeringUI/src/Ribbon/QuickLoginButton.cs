/*
 * Ribbon button that logs in to or out of the cloud through a command taken from the service
 * directory, shown only when the session is neither PTS nor tied to a model with an id. It
 * registers with the auth manager for token status changes, drops that registration on unload and
 * restores it on the next load, and swaps its label, tip and icons whenever the authorized status
 * is reported.
 */
using ActiproSoftware.Windows.Controls.Ribbon.Controls;
using Velroren.Production.Engineering.Common;
using Velroren.Production.Engineering.CommonInterfaces;
using Velroren.Production.Engineering.Model.Cloud.Utils.Services;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;
using Velroren.Production.Engineering.Model.Infrastructure.CommandLine;
using Velroren.Production.Engineering.Model.StandardDomain.Properties;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Media;

namespace Velroren.Production.Engineering.UI.Ribbon
{
    [ExcludeFromCodeCoverage]
    public class QuickLoginButton : Button, ITokenStatusChanged
    {
        private readonly ImageSource LoginIcon;
        private readonly ImageSource LogoutIcon;
        /// <summary>
        /// True while this button is registered with the auth manager; it stays false when no auth
        /// manager was found, so a later load tries the lookup again.
        /// </summary>
        private bool isSubscribed;

        public QuickLoginButton()
        {
            LoginIcon = ImageKey.Login.ToImageSource(ImageSizes.Size16);
            LogoutIcon = ImageKey.Logout.ToImageSource(ImageSizes.Size16);

            // Visibility is decided once at construction; later changes to PTS mode or the model
            // id do not update it.
            Visibility = IsOnPrem() ? Visibility.Visible : Visibility.Collapsed;

            var authManager = ServiceDirectory.GetService<IAuthManager>();
            authManager?.SubscribeToStatusChange(this);
            isSubscribed = authManager != null;

            Command = ServiceDirectory.GetService<IPipesimCommandsService>()?.LoginToCloudCommand;

            // Unload removes the status subscription, and Load adds it again.
            Loaded += QuickLoginButton_Loaded;
            Unloaded += QuickLoginButton_Unloaded;
        }

        private void QuickLoginButton_Loaded(object sender, RoutedEventArgs e)
        {
            // The first load after construction finds the constructor's registration already in
            // place, so the button is not added twice.
            if (isSubscribed)
            {
                return;
            }

            var authManager = ServiceDirectory.GetService<IAuthManager>();
            authManager?.SubscribeToStatusChange(this);
            isSubscribed = authManager != null;
        }

        private void QuickLoginButton_Unloaded(object sender, RoutedEventArgs e)
        {
            var authManager = ServiceDirectory.GetService<IAuthManager>();
            authManager?.UnSubscribeFromStatusChange(this);
            isSubscribed = false;
        }

        /// <summary>
        /// True means the user is authorized, so the button offers logout; false switches it to the
        /// login appearance.
        /// </summary>
        public void OnAuthorizedStatusChanged(bool canExecute)
        {
            if (canExecute)
            {
                InitializeLogout();
            }
            else
            {
                InitializeLogin();
            }
        }

        /// <summary>
        /// These notifications belong to the interface but need no change to the button.
        /// </summary>
        public void OnNewAuthorizationStarted() { }

        public void OnNewAuthorizationCompleted(ITokenInfo newTokenInfo) { }

        private void InitializeLogout()
        {
            Label = CoreStrings.Logout;
            ScreenTipDescription = CoreStrings.LogOutOfDelfi;
            ImageSourceSmall = LogoutIcon;
            ImageSourceLarge = LogoutIcon;
            ScreenTipImageSource = LogoutIcon;
        }

        private void InitializeLogin()
        {
            Label = CoreStrings.Login;
            ScreenTipDescription = CoreStrings.LoginToDelfi;
            ImageSourceSmall = LoginIcon;
            ImageSourceLarge = LoginIcon;
            ScreenTipImageSource = LoginIcon;
        }

        private static bool IsPts()
        {
            var isPtsService = ServiceDirectory.GetService<IModelManagementConfigurationService>();

            return isPtsService?.IsPts == true;
        }

        private static bool IsOnPrem()
        {
            if (IsPts())
            {
                return false;
            }

            var pipesimFileService = ServiceDirectory.GetService<IPipesimFileService>();
            // A non-blank model id such as "abc" makes the button hidden; a missing service or a
            // blank id leaves it counted as on-prem.
            if (!string.IsNullOrWhiteSpace(pipesimFileService?.ModelId))
            {
                return false;
            }

            return true;
        }
    }
}
