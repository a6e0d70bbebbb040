using System;

namespace PipesimCSLink
{
    /// <summary>
    /// Reports a failed engine call: as an exception while IsErrorReportedAsException is set (the
    /// default), else as an error message (severity 5) to PsLink.OnNoteOfErrorMessage, and the
    /// caller goes on.
    /// </summary>
    internal static class ExceptionHelper
    {
        private const int ErrorSeverity = 5;

        internal static bool IsErrorReportedAsException { get; set; } = true;

        internal static void ThrowIfNonZero(int rcode, string message)
        {
            ThrowIfFalse(rcode == 0, message);
        }

        internal static void ThrowIfFalse(bool condition, string message)
        {
            if (condition) return;
            if (IsErrorReportedAsException) throw new InvalidOperationException(message);
            PsLink.ReportErrorAsMessage(ErrorSeverity, message);
        }
    }
}
