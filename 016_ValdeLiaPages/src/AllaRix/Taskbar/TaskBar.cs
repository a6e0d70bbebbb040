#region Using

using System;
using System.Windows;
using System.Windows.Interop;
using System.Windows.Shell;

#endregion

namespace AllaRix.Taskbar
{
    /// <summary>
    /// Offers a simple interface to the underlying taskbar available in Windows 7
    /// </summary>
    public class TaskBar : TaskbarBase
    {
        #region Public Methods

        // Sets a taskbar button's to the desired state
        public void SetProgressState(TaskbarProgressBarStates state, Window window)
        {
            // Call the base version of this method
            BaseSetProgressState(state, window);
        }

        // Sets a taskbar button's current progress, to the desired value
        public void SetProgressValue(int currentValue, int maximumValue, Window window)
        {
            // Call the base version of this method
            BaseSetProgressValue(currentValue, maximumValue, window);
        }

        #endregion

        /// <summary>
        /// Invokes the specified method on the specified window's dispatcher.
        /// If not called on dispatcher thread, it will invoke on the dispatcher.
        /// </summary>
        /// <param name="window">window to invoke method on</param>
        /// <param name="method">method or delegate to invoke</param>
        /// <param name="args">any arguments to pass to the method</param>
        protected override void Invoke(object window, Delegate method, params object[] args)
        {
            // Make sure we are dealing with a Window
            Window real_win = window as Window;
            // A non-Window argument is silently ignored, so a progress update aimed at anything
            // else never reaches the taskbar.
            if (real_win == null)
                return;

            // Dispatcher.Invoke runs the delegate synchronously on the window's UI thread, so the
            // caller blocks until it finishes; calling from that same thread runs it directly
            // without queuing.
            real_win.Dispatcher.Invoke(method, args);
        }

        /// <summary>
        /// Returns IntPtr.Zero when the argument is not a WPF Window.
        /// </summary>
        protected override IntPtr GetWindowHandle(object window)
        {
            // Make sure we are dealing with a Window
            Window real_win = window as Window;
            if (real_win == null)
                return IntPtr.Zero;

            // Handle is IntPtr.Zero until the window's native handle has been created, so taskbar
            // calls made before the window is shown have no button to act on.
            return new WindowInteropHelper(real_win).Handle;
        }
    }
}
