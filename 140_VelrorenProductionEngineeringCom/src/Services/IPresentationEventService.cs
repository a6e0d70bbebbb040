using System;
using Velroren.Production.Engineering.Common.Events;

namespace Velroren.Production.Engineering.Common.Services
{
    /// <summary>
    /// Publishes the presentations of the network items as they are added, changed and removed
    /// (its implementation is the shell's PresentationEventService).
    /// </summary>
    public interface IPresentationEventService
    {
        event EventHandler<PresentationEventArgs> PresentationChanged;

        /// <summary>Whether no notification is queued or running.</summary>
        bool IsIdle { get; }
    }

    /// <summary>Shows a message in the shell's status bar through the state service.</summary>
    public static class StateMessageDisplayHelper
    {
        /// <summary>The state-changed key under which the message is published.</summary>
        public const string StateMessageKey = "StateMessage";

        public static void DisplayStateMessage(string message)
        {
            var stateService = Model.Infrastructure.Basics.ServiceDirectory.GetService<Model.StandardDomain.IStateService>();
            stateService?.FireStateChangedEvent(new Model.StandardDomain.ActionEventArgs<string, object, object>(StateMessageKey, message, null));
        }

        public static void SetToReadyMessage()
        {
            DisplayStateMessage(Model.StandardDomain.Properties.CoreStrings.Ready);
        }

        public static void SetToWorkspaceReadyMessage()
        {
            SetToReadyMessage();
        }
    }
}
