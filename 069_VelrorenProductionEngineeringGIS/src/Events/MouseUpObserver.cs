using System;
using System.Windows.Input;
using Velroren.Production.Common.Visualization.Drawing;
using Velroren.Production.Common.Visualization.Drawing.Events;
using Velroren.Production.Common.Visualization.Primitives;

namespace Velroren.Production.Engineering.GISNetwork.Events
{
    /// <summary>
    /// Implementation of canvas event observer listening to mouse up events.
    /// </summary>
    public class MouseUpObserver : CanvasEventObserver<IMouseButtonEventInfo>
    {
        private Coordinates2D<ModelCT> mouseUpLocation;

        /// <summary>
        /// Default initialiser of <see cref="MouseUpObserver"/>.
        /// </summary>
        /// <param name="provider">Sequence provider to subscribe to.</param>
        /// <param name="canvas">Instance of canvas.</param>
        public MouseUpObserver(IObservable<IMouseButtonEventInfo> provider, ICanvas canvas) : base(provider, canvas)
        {
        }

        /// <inheritdoc />
        public override void OnNext(IMouseButtonEventInfo value)
        {
            if (!value.IsInViewport)
            {
                return;
            }

            if (value.Button == MouseButton.Left || value.Button == MouseButton.Right)
            {
                this.mouseUpLocation = value.ModelPosition;
            }
        }

        /// <summary>
        /// Returns the last mouse up coordinates.
        /// </summary>
        /// <returns>Last mouse up coordinates.</returns>
        public Coordinates2D<ModelCT> GetLastMouseUpLocation()
        {
            return this.mouseUpLocation;
        }

        /// <summary>
        /// Clears the last mouse up coordinates.
        /// </summary>
        public void ResetLastMouseUpLocation()
        {
            this.mouseUpLocation = null;
        }
    }
}
