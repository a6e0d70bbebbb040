using System;

namespace Velroren.Production.Engineering.Desktop.Services
{
    /// <summary>Shows the desktop's progress while a long job runs, and its status bar message.</summary>
    public interface IProgressService
    {
        /// <summary>Shows the message with a busy progress until the returned object is disposed.</summary>
        IDisposable StartProgress(string message);

        IDisposable StartOpenModel();

        void DisplayMessage(string message);
    }
}
