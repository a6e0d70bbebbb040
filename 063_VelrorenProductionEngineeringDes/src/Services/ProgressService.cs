/*
 * Drives the state service's shared synchronous progress indicator. Both start methods switch it
 * to indeterminate mode with the workspace-opening message and return a disposable token, and
 * DisplayMessage replaces the text. A private SuppressProgress flag is set and cleared by the
 * actions given to that token. While the flag is set, start calls return a token with an empty
 * action, so they leave the indicator alone. StartOpenModel also announces the engineering work
 * item through a state change event.
 */
#region using

using System;
using Velroren.Production.Engineering.CommonInterfaces;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.Model.StandardDomain.Properties;

#endregion

namespace Velroren.Production.Engineering.Desktop.Services
{
    public class ProgressService:IProgressService
    {
        IStateService stateService;
        private bool suppressProgress;

        private bool SuppressProgress
        {
            get { return suppressProgress; }
            set { suppressProgress = value; }
        }

        IStateService StateService
        {
            // Resolved on first use and then cached. If the directory returns null, nothing is
            // cached and the lookup runs again on the next access.
            get { return stateService ?? (stateService = ServiceDirectory.GetService<IStateService>()); }
        }

        /// <summary>
        /// Starts the progress.
        /// </summary>
        /// <param name="message">The message.</param>
        /// <returns></returns>
        public IDisposable StartProgress(string message)
        {
            // if I have started a new progress inside an old one, just return a dummy token
            if (SuppressProgress)
            {
                return new Model.Infrastructure.DisposableToken(
                    () =>
                        {
                        });
            }

            StateService.SynchronousProgress.IsIndeterminate = true;

            StateService.SynchronousProgress.Message = CoreStrings.OpenWorkspace_ProgressMessage;

            // return a disposable token to stop the progress.
            return new Model.Infrastructure.DisposableToken(
                () =>
                    {
                        SuppressProgress = true;
                    },
                () =>
                    {
                        SuppressProgress = false;
                        // Resets both the flag and the indicator, so a later start call is no
                        // longer treated as nested.
                        StateService.SynchronousProgress.IsIndeterminate = false;
                    },
                true);
        }

        public IDisposable StartOpenModel()
        {
            // if I have started a new progress inside an old one, just return a dummy token
            if (SuppressProgress)
            {
                return new Model.Infrastructure.DisposableToken(
                    () =>
                    {
                    });
            }

            StateService.SynchronousProgress.IsIndeterminate = true;

            StateService.SynchronousProgress.Message = CoreStrings.OpenWorkspace_ProgressMessage;

            // Unlike StartProgress, this announces the engineering workspace as the new current
            // work item, with this service as the third argument.
            StateService.FireStateChangedEvent(new ActionEventArgs<string, object, object>("CurrentWorkitem", WorkspaceType.Engineering, this));

            // return a disposable token to stop the progress.
            return new Model.Infrastructure.DisposableToken(
                () =>
                {
                    SuppressProgress = true;
                },
                () =>
                {
                    SuppressProgress = false;
                    StateService.SynchronousProgress.IsIndeterminate = false;
                },
                true);
        }

        public void DisplayMessage(string message)
        {
            // Only the text changes; the indeterminate state stays as it is.
            StateService.SynchronousProgress.Message = message;
        }
    }
}
