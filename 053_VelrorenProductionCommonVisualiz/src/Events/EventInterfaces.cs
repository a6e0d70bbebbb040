using System;
using Velroren.Production.Common.Visualization.Drawing.Events;

namespace Velroren.Production.Common.Visualization.Drawing.Impl.Events
{
    /// <summary>
    /// Dispatches the canvas's input to the receivers installed on it.
    /// </summary>
    internal interface IEventDispatcherInternal : IEventDispatcher, IEventReceiver, IDisposable
    {
    }

    /// <summary>
    /// A translator that follows dispatched input and drives the interactions installed on it.
    /// </summary>
    internal interface IDispatchedEventTranslator : IDispatchedEventReceiver, IEventTranslatorBase, IDisposable
    {
    }

    /// <summary>
    /// Win32's low-level keyboard hook.
    /// </summary>
    internal static class GlobalKeyboard
    {
        public delegate IntPtr LowLevelKeyboardProc(int nCode, IntPtr wParam, IntPtr lParam);
    }
}
namespace Velroren.Production.Common.Visualization.Drawing.Impl
{
    using System;
    using Velroren.Production.Common.Visualization.Drawing.Events;

    /// <summary>
    /// The canvas's event host as its receivers see it: it also publishes what they translate.
    /// </summary>
    internal interface IEventHandlerHostInternal : IEventHandlerHost, IDispatchedEventReceiver, IDisposable
    {
        void PublishMouseButtonBeginClick(IMouseClickEventTranslator translator);

        void PublishMouseButtonBeginDrag(IMouseDragEventTranslator translator);

        void PublishGlobalKeyBeginPress(IKeyPressEventTranslator translator);

        void PublishViewportChanged(ViewPortChangedEventArg viewportInfo);
    }
}
