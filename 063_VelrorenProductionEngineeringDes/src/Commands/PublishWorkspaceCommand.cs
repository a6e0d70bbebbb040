namespace Velroren.Production.Engineering.Desktop.Commands
{
    using System;
    using System.Diagnostics.CodeAnalysis;

    using Velroren.Production.Engineering.Common;
    using Velroren.Production.Engineering.Common.Services;
    using Velroren.Production.Engineering.Model.Infrastructure.Basics;
    using Velroren.Production.Engineering.Model.StandardDomain;
    using Velroren.Production.Engineering.Model.StandardDomain.Helpers;
    using Velroren.Production.Engineering.Model.StandardDomain.Properties;

    /// <summary>
    /// Publishes the open project back to the server it came from, after the user confirms it.
    /// </summary>
    [ExcludeFromCodeCoverage]
    internal class PublishWorkspaceCommand : RelayCommand
    {
        private static int verifySuspensions;

        public PublishWorkspaceCommand()
            : base(p => { if (Verify()) Publish(); }, p => ProjectSaveGuard.CanSaveProject(false))
        {
        }

        /// <summary>
        /// Leaves out the confirmation while the returned scope is open (the caller has asked already).
        /// </summary>
        public static IDisposable SuspendVerifyDialog()
        {
            verifySuspensions++;
            return new VerifySuspension();
        }

        /// <summary>
        /// Publishes the open project; false where it failed.
        /// </summary>
        public static bool Publish()
        {
            try
            {
                using (UI.Utilities.NewWaitCursorScope())
                {
                    ServiceDirectory.GetService<IArchiveService>().Publish(WorkspaceRuntimeInfo.OriginatingWorkspaceLocation);
                    WorkspaceRuntimeInfo.IsWorkspaceDirty = false;
                    return true;
                }
            }
            catch (Exception ex)
            {
                ServiceDirectory.GetService<IViewService>().Error(CoreStrings.Publish, ex.Message, ex);
                return false;
            }
        }

        private static bool Verify()
        {
            return verifySuspensions > 0 || ServiceDirectory.GetService<IViewService>().Confirm(
                CoreStrings.Publish,
                string.Format(CoreStrings.MsgUnsavedChangesPublish, DataHelperExtension.GetCurrentWorkspaceName())) == true;
        }

        private sealed class VerifySuspension : IDisposable
        {
            public void Dispose()
            {
                verifySuspensions--;
            }
        }
    }
}
