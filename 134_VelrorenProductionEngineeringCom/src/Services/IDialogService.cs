using System;

namespace Velroren.Production.Engineering.CommonInterfaces
{
    /// <summary>
    /// Shows messages to the user.
    /// </summary>
    public interface IDialogService
    {
        /// <summary>Shows an error from any thread.</summary>
        void ErrorThreadSafe(string caption, string message, Exception exception = null);

        /// <summary>Shows an error on the calling thread and waits until it is closed.</summary>
        void Error(string caption, string message, Exception exception = null);

        /// <summary>Closes the modal dialog whose view model is of the given type, with the given result.</summary>
        void CloseDialog(bool result, Type viewModelType);
    }
}
