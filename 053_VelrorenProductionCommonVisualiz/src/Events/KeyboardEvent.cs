using System;
using Velroren.Production.Common.Visualization.Drawing.Events;

namespace Velroren.Production.Common.Visualization.Drawing.Impl.Events
{
    /// <summary>
    /// Integration point for global keyboard event handling.
    /// </summary>
    internal interface IKeyboardEventIntegrator : IDisposable
    {
        /// <summary>
        /// Wires global keyboard events to the given receiver; the integrator is disposable, so
        /// whatever it installs is released on disposal.
        /// </summary>
        void InstallKeyboardSupport(IEventReceiver dispatcher);
    }

    /// <summary>
    /// Defines a delegate for creating a callback that will be registered.
    /// </summary>
    /// <param name="wParam">wParam parameter from the low level callback</param>
    /// <param name="lParam">lParam parameter from the low level callback</param>
    internal delegate void LowLevelKeyboardProcCore(IntPtr wParam, IntPtr lParam);

    /// <summary>
    /// Facade interface for component, abstracting complex behaviour.
    /// </summary>
    internal interface IKeyboardRegistrar
    {
        /// <summary>
        /// Disposing the returned handle is the only way this contract offers to remove the hook
        /// again.
        /// </summary>
        IDisposable RegisterHook(LowLevelKeyboardProcCore callback);
    }

    /// <summary>
    /// Interface to strategy implementing the communication with windows.
    /// </summary>
    internal interface IKeyboardRegistrationStrategy
    {
        /// <summary>
        /// Parameters mirror the Win32 hook call, so tests can supply a strategy that never touches
        /// the operating system.
        /// </summary>
        IntPtr SetWindowsHookEx(int idhook, GlobalKeyboard.LowLevelKeyboardProc lpfn, IntPtr hmod, uint dwthreadid);
        bool UnhookWindowsHookEx(IntPtr hhk);
        IntPtr CallNextHookEx(IntPtr hhk, int ncode, IntPtr wparam, IntPtr lparam);
        IntPtr GetModuleHandle();
    }
}
