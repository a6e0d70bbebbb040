/*
 * Collects drawing-surface input and viewport notifications into Rx streams. Mouse callbacks
 * arrive through the EventReceiver overrides, and the other events arrive through the Publish
 * methods. Each entry point pushes its argument into a private subject, and subscribers see that
 * subject through a read-only observable. The viewport stream replays its latest value to late
 * subscribers, while the other streams deliver only events raised after subscribing. A shared
 * disposed flag turns any later publish into a silent no-op.
 */
using System;
using System.Reactive.Linq;
using System.Reactive.Subjects;
using Velroren.Production.Common.Visualization.Drawing.Impl.Events;
using Velroren.Production.Common.Visualization.Drawing.Events;

namespace Velroren.Production.Common.Visualization.Drawing.Impl
{
    /// <inheritdoc />
    /// <summary>
    /// Provides an observable event aggregator that retains the latest broadcasted viewport change 
    /// for observers that receive it after it was broadcasted. 
    /// </summary>
    internal class EventHandlerHost : EventReceiver, IEventHandlerHostInternal
    {
        private readonly ReplaySubject<ViewPortChangedEventArg> _viewportChangedSubject;
        private readonly Subject<IMouseClickEventTranslator> _mouseButtonBeginClickSubject;
        private readonly Subject<IMouseDragEventTranslator> _mouseButtonBeginDragSubject;
        private readonly Subject<IKeyPressEventTranslator> _globalKeyBeginPressSubject;
        private readonly Subject<IMouseWheelEventInfo> _mouseWheelScrolledSubject;
        private readonly Subject<IMouseEventInfo> _mouseMoveSubject;
        private readonly Subject<IMouseButtonEventInfo> _mouseUpSubject;
        private readonly Subject<IMousePressEventInfo> _mouseDownSubject;

        /// <summary>
        /// Checked first by every Publish method and every mouse override, so events raised after
        /// disposal are dropped instead of reaching a disposed subject.
        /// </summary>
        public bool IsDisposed { get; private set; }

        public EventHandlerHost()
        {
            // A buffer of one means that if changes A and then B are published, a subscriber
            // attaching afterwards receives B at once, followed by any later changes.
            _viewportChangedSubject = new ReplaySubject<ViewPortChangedEventArg>(1);
            _mouseButtonBeginClickSubject = new Subject<IMouseClickEventTranslator>();
            _mouseButtonBeginDragSubject = new Subject<IMouseDragEventTranslator>();
            _globalKeyBeginPressSubject = new Subject<IKeyPressEventTranslator>();
            _mouseWheelScrolledSubject = new Subject<IMouseWheelEventInfo>();
            _mouseMoveSubject = new Subject<IMouseEventInfo>();
            _mouseUpSubject = new Subject<IMouseButtonEventInfo>();
            _mouseDownSubject = new Subject<IMousePressEventInfo>();
        }

        /// <summary>
        /// Runs only if Dispose was never called. It passes false, so no subject is touched and
        /// only the flag is set.
        /// </summary>
        ~EventHandlerHost()
        {
            Dispose(false);
        }

        public void Dispose()
        {
            Dispose(true);
            // Explicit disposal has already done the finalizer's work, so the finalizer is
            // skipped.
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Explicit interface member, reachable only through an IEventHandlerHost reference.
        /// AsObservable wraps the subject so consumers cannot cast it back and push values into it.
        /// </summary>
        IObservable<ViewPortChangedEventArg> IEventHandlerHost.ViewportChanged => _viewportChangedSubject.AsObservable();

        public IObservable<IMouseClickEventTranslator> MouseButtonBeginClick => _mouseButtonBeginClickSubject.AsObservable();

        public IObservable<IMouseDragEventTranslator> MouseButtonBeginDrag => _mouseButtonBeginDragSubject.AsObservable();

        public IObservable<IMouseButtonEventInfo> MouseUp => _mouseUpSubject.AsObservable();

        public IObservable<IMouseEventInfo> MouseMove => _mouseMoveSubject.AsObservable();

        public IObservable<IMousePressEventInfo> MouseDown => _mouseDownSubject.AsObservable();

        public IObservable<IKeyPressEventTranslator> GlobalKeyBeginPress => _globalKeyBeginPressSubject.AsObservable();

        public IObservable<IMouseWheelEventInfo> MouseWheelScrolled => _mouseWheelScrolledSubject.AsObservable();

        /// <summary>
        /// Forwards the translator unchanged to current subscribers. Nothing is buffered, so
        /// subscribers added later never see it.
        /// </summary>
        public void PublishMouseButtonBeginClick(IMouseClickEventTranslator translator)
        {
            if (IsDisposed) return;
            _mouseButtonBeginClickSubject.OnNext(translator);
        }

        public void PublishMouseButtonBeginDrag(IMouseDragEventTranslator translator)
        {
            if (IsDisposed) return;
            _mouseButtonBeginDragSubject.OnNext(translator);
        }

        public void PublishGlobalKeyBeginPress(IKeyPressEventTranslator translator)
        {
            if (IsDisposed) return;
            _globalKeyBeginPressSubject.OnNext(translator);
        }

        public void PublishViewportChanged(ViewPortChangedEventArg viewportInfo)
        {
            if (IsDisposed) return;
            _viewportChangedSubject.OnNext(viewportInfo);
        }

        /// <summary>
        /// The base receiver calls these overrides with raw mouse input, and each one rebroadcasts
        /// its argument on the matching stream.
        /// </summary>
        public override void OnMouseButtonDown(IMousePressEventInfo args)
        {
            if (IsDisposed) return;
            _mouseDownSubject.OnNext(args);
        }

        public override void OnMouseMove(IMouseEventInfo args)
        {
            if (IsDisposed) return;
            _mouseMoveSubject.OnNext(args);
        }

        public override void OnMouseButtonUp(IMouseButtonEventInfo args)
        {
            if (IsDisposed) return;
            _mouseUpSubject.OnNext(args);
        }

        public override void OnMouseWheelScroll(IMouseWheelEventInfo info)
        {
            if (IsDisposed) return;
            _mouseWheelScrolledSubject.OnNext(info);
        }

        /// <summary>
        /// The early return makes repeated calls harmless. The subjects listed here are disposed
        /// only on the explicit path, while the flag is set on either path.
        /// </summary>
        protected virtual void Dispose(bool isDisposing)
        {
            if (IsDisposed) return;
            if (isDisposing)
            {
                _globalKeyBeginPressSubject.Dispose();
                _mouseButtonBeginClickSubject.Dispose();
                _mouseButtonBeginDragSubject.Dispose();
                _mouseMoveSubject.Dispose();
                _viewportChangedSubject.Dispose();
            }
            IsDisposed = true;
        }
    }
}
