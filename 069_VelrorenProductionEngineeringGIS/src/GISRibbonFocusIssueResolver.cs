using Velroren.Production.Common.Visualization.Drawing.Events;
using Velroren.Production.Common.Visualization.Drawing.Impl;
using Velroren.Production.Engineering.GISNetwork.Services;
using System;
using System.Reactive;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Interop;
using System.Windows.Media;

namespace Velroren.Production.Engineering.GISNetwork
{
    public class GISRibbonFocusIssueResolver: IDisposable
    {
        private IDisposable m_mouseUpSubscription;
        private DependencyObject m_dependencyObject;
        private IObserver<IMouseButtonEventInfo> m_CanvasViewMouseUpObserver;

        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        internal static extern IntPtr GetFocus();

        [DllImport("user32.dll")]
        private static extern IntPtr SetFocus(HandleRef hWnd);

        /// <summary>
        /// Constructor of <see cref="GISRibbonFocusIssueResolver"/>
        /// </summary>
        public GISRibbonFocusIssueResolver()
        {
            // The observer is built once, so every subscription shares it.
            this.m_CanvasViewMouseUpObserver = new AnonymousObserver<IMouseEventInfo>((mouseEventInfo)=>this.OnCanvasMouseUp(mouseEventInfo));
        }

        /// <inheritdoc />
        public void Dispose()
        {
            this.m_mouseUpSubscription.TryDispose();
        }

        /// <summary>
        /// Establishes the connection between the Gis ribbon focus issue resolver and the canvas view's mouse-up event,
        /// so that focus switching can be triggered when the user interacts with the canvas.
        /// </summary>
        /// <param name="canvas"> The canvas view's event handler host is subscribed to provide mouse-up event notifications. </param>
        public void SetCanvasViewObject(Canvas canvas)
        {
            this.m_dependencyObject = canvas;
            // Subscribes the resolver to mouse-up events from the canvas. When the user interacts with the canvas,
            // this triggers SwitchFocus().
            this.m_mouseUpSubscription = (canvas.EventHandlerHost.MouseUp.Subscribe(this.m_CanvasViewMouseUpObserver));
        }

        /// <summary>
        /// This depends on SetCanvasViewObject having set the canvas first.
        /// </summary>
        internal void SwitchFocus()
        {
            // Capture the native focus handle before any WPF Focus() call, because moving WPF
            // focus also changes the Win32 focused window.
            IntPtr currentFocusedControlHandle = GetFocus();
            SwitchFocus(this.m_dependencyObject);
            // Hand focus back to the window captured above, so the focused element's state changes
            // while the user keeps typing into the same window.
            SetFocus(new HandleRef(null, currentFocusedControlHandle));
        }

        private static void SwitchFocus(DependencyObject dependencyObject)
        {
            // The search starts at the parent, so the canvas itself is never focused, even when it
            // is focusable.
            var parentObject = VisualTreeHelper.GetParent(dependencyObject);

            // Reaching the visual root without a match leaves focus unchanged.
            if (parentObject == null)
                return;

            // An ancestor that already has focus is skipped, and the walk keeps climbing to find
            // one that can actually change focus.
            if (parentObject is UIElement parentElement && (parentElement.Focusable && !parentElement.IsFocused))
            {
                parentElement.Focus();
                // Once found the first focusable UIElement, stop the search.
                return;
            }

            SwitchFocus(parentObject);
        }

        private void OnCanvasMouseUp(IMouseEventInfo mouseEventInfo)
        {
            this.SwitchFocus();
        }
    }
}
