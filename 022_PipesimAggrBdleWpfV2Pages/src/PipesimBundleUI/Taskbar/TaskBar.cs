using System;
using System.Windows;
using System.Windows.Shell;
using System.Windows.Interop;

namespace PipesimBundleUI.Taskbar
{
    /// <summary>
    /// Taskbar Extension for WinForms/WPF
    /// WinForm use the Top Level window for the Owner window
    /// WPF use the Window for the Owner window
    /// For WPF application, if the window is top level wiindow, window cannot be null.
    /// For WinForm application, if the window is top level form, windown can be null.
    /// When using this control in pop-up dialog, explicitly set to which window you will set.
    /// <example>This sample shows how to set.
    /// <code>
    /// Taskbar.SetProgressState(TaskbarStates.Indeterminate,this);
    /// Taskbar.SetProgressValue(40,100,this);
    /// </code>
    /// </example>
    /// WinForm/WPF 용 작업 표시줄 확장
    /// WinForm이 상위 수준 창에 창을 소유
    /// WPF 창의 창 소유자에 대한 용도
    /// WPF 응용 프로그램의 경우, 창 최상위 lvel 창, 창이 될 수 없습니다.
    /// WinForm 응용 프로그램의 경우, 최상위 레벨의 양식 windown은 반드시 유효한 될 수 여부에 따라 사용할 수 있습니다.
    /// 을 사용하여 팝업 대화 상자에서이 컨트롤을하는 경우 명시 적으로 설정 어떤 창 창이 설정합니다.
    /// <example>이 샘플은 설정 방법을 보여줍니다.
    ///<code>
    /// Taskbar.SetProgressState(TaskbarStates.Indeterminate,this);
    /// Taskbar.SetProgressValue(40,100,this);
    /// </code>
    /// </example>
    /// </summary>
    public class TaskBar : TaskbarBase
    {
        /// <summary>
        /// Set the current state
        /// </summary>
        /// <param name="state"></param>
        /// <param name="window"></param>
        public void SetProgressState(TaskbarProgressBarStates state, Window window)
        {
            // The state is passed through unchanged; any thread marshalling happens in the base
            // class through the Invoke override below.
            base.BaseSetProgressState(state, window);
        }

        /// <summary>
        /// Set the progress value
        /// </summary>
        /// <param name="currentValue"></param>
        /// <param name="maximumValue"></param>
        /// <param name="window"></param>
        public void SetProgressValue(int currentValue, int maximumValue, Window window)
        {
            // The cast is redundant because the parameter is already a WPF Window; a null window
            // reaches the base class unchanged.
            base.BaseSetProgressValue(currentValue, maximumValue, window as System.Windows.Window);
        }

        /// <summary>
        /// Invoke the task bar
        /// </summary>
        /// <param name="window"></param>
        /// <param name="method"></param>
        /// <param name="args"></param>
        protected override void Invoke(object window, Delegate method, params object[] args)
        {
            // Anything that is not a WPF Window, including null, is ignored silently: the update
            // is dropped rather than run on the calling thread.
            Window handle = window as Window;

            // Dispatcher.Invoke is synchronous, so the caller blocks until the window's UI thread
            // runs the update; calling this from that same UI thread runs the update directly.
            if (handle != null)
                handle.Dispatcher.Invoke(method, args);
        }

        /// <summary>
        /// Get the handle 
        /// </summary>
        /// <param name="window"></param>
        /// <returns></returns>
        protected override IntPtr GetWindowHandle(object window)
        {
            Window handle = window as Window;

            // WindowInteropHelper.Handle is IntPtr.Zero until the WPF window has been shown and
            // its native window created, so progress set before then has no window to attach to.
            return handle == null ? IntPtr.Zero : new WindowInteropHelper(handle).Handle;
        }
    }
}
