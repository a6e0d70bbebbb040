using System;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.Model.StandardDomain.Properties;

namespace Velroren.Production.Engineering.LogicalNetwork
{
    /// <summary>
    /// Shows the diagram's messages (where a connection may start or end, why it can't) in the
    /// status bar: the message of the state service's synchronous progress.
    /// </summary>
    internal static class StateMessageDisplayHelper
    {
        public static void DisplayStateMessage(string format, params object[] args)
        {
            var progress = ServiceDirectory.GetService<IStateService>()?.SynchronousProgress;
            if (progress != null)
                progress.Message = args == null || args.Length == 0 ? format : string.Format(format, args);
        }

        public static void SetToReadyMessage() => DisplayStateMessage(CoreStrings.Ready);

        public static void SetToWorkspaceReadyMessage() => DisplayStateMessage(CoreStrings.Message_WorkspaceReady);
    }
}
