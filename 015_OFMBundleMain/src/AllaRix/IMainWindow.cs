/*
 * Contract for the installer window. It shows each wizard page, updates the progress bar and
 * messages, and sets text on the failed and files-in-use pages. It also holds the owning bundle
 * object, the engine, the result and flags for cancellation and for an already-running instance.
 */
using System.Collections.Generic;
using Microsoft.Tools.WindowsInstallerXml.Bootstrapper;
using OFMBundleInterface;

namespace AllaRix
{
    public interface IMainWindow
    {
        IBundleMain Main { get; set; }
        Result BundleResult { get; set; }
        Engine Engine { get; set; }
        void SetWindowTitle(string title);
        void ShowPages(bool installed);
        /// <summary>
        /// These page methods take a sender and ShowPageEventArgs, so they can be attached directly
        /// as event handlers.
        /// </summary>
        void ShowNvidiaPage(object sender, ShowPageEventArgs e);
        void ShowRebootPage(object sender, ShowPageEventArgs e);
        void ShowRebootLaterPage(object sender, ShowPageEventArgs e);
        /// <summary>
        /// This overload is called directly with the outcome, log files and last error, unlike the
        /// handler-shaped overload below.
        /// </summary>
        void ShowDonePage(bool success, IList<string> logFiles, string lastErrorMessage);
        void ShowDonePage(object sender, ShowPageEventArgs e);
        void ShowWelcomePage(object sender, ShowPageEventArgs e);
        void ShowLicensePage(object sender, ShowPageEventArgs e);
        void ShowSelectFolderPage(object sender, ShowPageEventArgs e);
        void ShowProgressPage(object sender, ShowPageEventArgs e);
        /// <summary>
        /// Extends the handler signature with log files and the last received error so the failed
        /// page can show them.
        /// </summary>
        void ShowFailedPage(object sender, ShowPageEventArgs e, IList<string> logFiles, string lastReceivedError);
        void ShowFilesInUsePage(object sender, ShowPageEventArgs e);
        void ShowStartupPage();
        /// <summary>
        /// Receives the found version text, an error text and a flag that says whether the upgrade
        /// must stop.
        /// </summary>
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
        bool Canceled { get; set; }
        bool ShowAlreadyRunning { get; set; }

    }
}
