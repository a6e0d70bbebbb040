/*
 * Static entry point for starting processes that forwards every call to a replaceable
 * IProcessInvoker. It begins with a ProcessInvoker. SetProcessInvoker swaps in another, such as
 * the logging TestProcessInvoker, and ResetDefaultProcessInvoker restores the original. The
 * invoker is static shared state, so a swap affects every caller in the app domain until reset.
 */
using System.Diagnostics;

namespace Velroren.Ocean.Core
{
    using System;

    internal static class ExternalProcess
    {
        #region Private Fields

        private static IProcessInvoker defaultProcessInvoker = new ProcessInvoker();
        private static IProcessInvoker processInvoker = defaultProcessInvoker;

        #endregion

        #region Public Methods

        public static void SetProcessInvoker(IProcessInvoker processInvoker)
        {
            ArgumentValidation.CheckForNullReference(processInvoker, "processInvoker");
            ExternalProcess.processInvoker = processInvoker;
        }

        public static void ResetDefaultProcessInvoker()
        {
            processInvoker = defaultProcessInvoker;
        }

        public static void Invoke(ProcessStartInfo startInfo, bool waitForProcessFinish)
        {
            processInvoker.Invoke(startInfo, waitForProcessFinish);
        }

        public static bool Invoke(ProcessStartInfo startInfo, TimeSpan waitTimeout)
        {
            return processInvoker.Invoke(startInfo, waitTimeout);
        }

        #endregion
    }
}
