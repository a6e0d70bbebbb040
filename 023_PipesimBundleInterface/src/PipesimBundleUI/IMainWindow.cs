/*
 * Declares the reboot-page and bundle-state enums and the contract the installer's main window
 * implements. The window holds the bundle entry object, engine, result and cancel flags, and
 * exposes methods to switch between wizard pages and to update progress and error text. Most page
 * methods take a sender and ShowPageEventArgs, so they match the event-handler signature and can
 * be attached directly to page events.
 */
using System.Collections.Generic;

using Microsoft.Tools.WindowsInstallerXml.Bootstrapper;

using PipesimBundleInterface;

namespace PipesimBundleUI
{
    /// <summary>
    /// Type of IBundleMain.DoAReboot; Reboot marks that the reboot page is wanted.
    /// </summary>
    public enum RebootPage
    {
        None,
        Reboot
    }

    /// <summary>
    /// Type of IBundleMain.BundleState, naming the operation the bundle is performing or that it
    /// has failed.
    /// </summary>
    public enum States
    {
        None,
        Install,
        Uninstall,
        Upgrade,
        Repair,
        Failed,
        Modify
    }

    public interface IMainWindow
    {
        // Properties
        IBundleMain Main { get; set; }
        Result BundleResult { get; set; }
        Engine Engine { get; set; }
        bool Canceled { get; set; }
        bool ShowAlreadyRunning { get; set; }

        // methods
        void SetWindowTitle(string title);
        void ShowPages(bool installed);
        void ShowNvidiaPage(object sender, ShowPageEventArgs e);
        void ShowRebootPage(object sender, ShowPageEventArgs e);
        void ShowRebootLaterPage(object sender, ShowPageEventArgs e);
        /// <summary>
        /// This overload takes the outcome, log files and last error directly; the overload below
        /// has the event-handler signature instead.
        /// </summary>
        void ShowDonePage(bool success, IList<string> logFiles, string lastErrorMessage);
        void ShowDonePage(object sender, ShowPageEventArgs e);
        void ShowWelcomePage(object sender, ShowPageEventArgs e);
        void ShowLicensePage(object sender, ShowPageEventArgs e);
        void ShowSelectFolderPage(object sender, ShowPageEventArgs e);
        void ShowProgressPage(object sender, ShowPageEventArgs e);
        /// <summary>
        /// Adds the log files and last error text to the handler arguments so the failed page can
        /// show them.
        /// </summary>
        void ShowFailedPage(object sender, ShowPageEventArgs e, IList<string> logFiles, string lastReceivedError);
        void ShowFilesInUsePage(object sender, ShowPageEventArgs e);
        void ShowStartupPage();
        void ShowUpgradePage(string foundVersionText, string errorCriticalStop, bool doCriticalStop);
        void ShowUninstallPage(object sender, ShowPageEventArgs e);
        void SetProgressBar(int percent);
        void ShowProgressMessage(string message);
        void PageFailedSetPageTitle(string text);
        void PageFailedSetDialogText(string text);
        void PageFileInUseSetErrorMessage(string fileInUseText);
        void ShowWindow();
        void SetUpgradeUISequence();
        void ShowErrorRetryPage(string errorMessage);
    }
}
