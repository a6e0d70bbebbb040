using System;
using System.Diagnostics;

namespace Velroren.Ocean.Core
{
  /// <summary>
  /// Implements the invoker of the process
  /// </summary>
  internal interface IProcessInvoker
  {
    /// <summary>
    /// Starts a process and can block until it exits.
    /// </summary>
    void Invoke(ProcessStartInfo startInfo, bool waitForProcessFinish);

    /// <summary>
    /// Returns whether the process finished within the timeout.
    /// </summary>
    bool Invoke(ProcessStartInfo startInfo, TimeSpan waitTimeout);
  }
}
