using System;

namespace PipesimCSLink
{
    /// <summary>
    /// An engine message published by PsLink.OnNoteOfErrorMessage: its severity (5 and above are
    /// errors) and text.
    /// </summary>
    public class ErrorCallbackEventArgs : EventArgs
    {
        public ErrorCallbackEventArgs(int severity, string errorMessage)
        {
            Severity = severity;
            ErrorMessage = errorMessage;
        }

        public int Severity { get; }

        public string ErrorMessage { get; }
    }
}
