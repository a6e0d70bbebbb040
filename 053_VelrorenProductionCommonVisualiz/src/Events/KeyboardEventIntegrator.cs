using System;
using System.Reactive.Disposables;
using System.Runtime.InteropServices;
using System.Windows.Input;
using Velroren.Production.Common.Visualization.Drawing.Events;

namespace Velroren.Production.Common.Visualization.Drawing.Impl.Events
{
    /// <summary>
    /// Hands the keys pressed anywhere (a Win32 low-level keyboard hook) to the receiver.
    /// </summary>
    internal sealed class KeyboardEventIntegrator : IKeyboardEventIntegrator
    {
        private const int WM_KEYDOWN = 0x100;
        private const int WM_KEYUP = 0x101;
        private const int WM_SYSKEYDOWN = 0x104;
        private const int WM_SYSKEYUP = 0x105;

        private readonly IKeyboardRegistrar _registrar;
        private IDisposable _hook;

        public KeyboardEventIntegrator()
            : this(new KeyboardRegistrar(new KeyboardRegistrationStrategy()))
        {
        }

        internal KeyboardEventIntegrator(IKeyboardRegistrar registrar)
        {
            _registrar = registrar;
        }

        public void InstallKeyboardSupport(IEventReceiver dispatcher)
        {
            _hook = _registrar.RegisterHook((wParam, lParam) =>
            {
                // lParam points at a KBDLLHOOKSTRUCT, whose first field is the virtual key code.
                var key = KeyInterop.KeyFromVirtualKey(Marshal.ReadInt32(lParam));
                switch (wParam.ToInt32())
                {
                    case WM_KEYDOWN:
                    case WM_SYSKEYDOWN:
                        dispatcher.OnGlobalKeyDown(key);
                        break;
                    case WM_KEYUP:
                    case WM_SYSKEYUP:
                        dispatcher.OnGlobalKeyUp(key);
                        break;
                }
            });
        }

        public void Dispose()
        {
            _hook?.Dispose();
            _hook = null;
        }
    }

    internal sealed class KeyboardRegistrar : IKeyboardRegistrar
    {
        private const int WH_KEYBOARD_LL = 13;

        private readonly IKeyboardRegistrationStrategy _strategy;

        public KeyboardRegistrar(IKeyboardRegistrationStrategy strategy)
        {
            _strategy = strategy;
        }

        public IDisposable RegisterHook(LowLevelKeyboardProcCore callback)
        {
            var handle = IntPtr.Zero;
            // Kept in a local the disposable holds, so the delegate lives as long as the hook.
            GlobalKeyboard.LowLevelKeyboardProc proc = (nCode, wParam, lParam) =>
            {
                if (nCode >= 0)
                    callback(wParam, lParam);
                return _strategy.CallNextHookEx(handle, nCode, wParam, lParam);
            };
            handle = _strategy.SetWindowsHookEx(WH_KEYBOARD_LL, proc, _strategy.GetModuleHandle(), 0);
            return Disposable.Create(() =>
            {
                _strategy.UnhookWindowsHookEx(handle);
                GC.KeepAlive(proc);
            });
        }
    }

    internal sealed class KeyboardRegistrationStrategy : IKeyboardRegistrationStrategy
    {
        [DllImport("user32.dll", EntryPoint = "SetWindowsHookEx", SetLastError = true)]
        private static extern IntPtr NativeSetWindowsHookEx(int idHook, GlobalKeyboard.LowLevelKeyboardProc lpfn, IntPtr hMod, uint dwThreadId);

        [DllImport("user32.dll", EntryPoint = "UnhookWindowsHookEx", SetLastError = true)]
        private static extern bool NativeUnhookWindowsHookEx(IntPtr hhk);

        [DllImport("user32.dll", EntryPoint = "CallNextHookEx")]
        private static extern IntPtr NativeCallNextHookEx(IntPtr hhk, int nCode, IntPtr wParam, IntPtr lParam);

        [DllImport("kernel32.dll", EntryPoint = "GetModuleHandle", CharSet = CharSet.Unicode)]
        private static extern IntPtr NativeGetModuleHandle(string lpModuleName);

        public IntPtr SetWindowsHookEx(int idhook, GlobalKeyboard.LowLevelKeyboardProc lpfn, IntPtr hmod, uint dwthreadid)
        {
            return NativeSetWindowsHookEx(idhook, lpfn, hmod, dwthreadid);
        }

        public bool UnhookWindowsHookEx(IntPtr hhk)
        {
            return NativeUnhookWindowsHookEx(hhk);
        }

        public IntPtr CallNextHookEx(IntPtr hhk, int ncode, IntPtr wparam, IntPtr lparam)
        {
            return NativeCallNextHookEx(hhk, ncode, wparam, lparam);
        }

        public IntPtr GetModuleHandle()
        {
            return NativeGetModuleHandle(null);
        }
    }
}
