/*
 * Places a centred grid of labelled pins over the visible model area on every viewport change.
 * Install subscribes OnViewportChanged to the host's viewport stream and returns the subscription.
 * Each event derives a square step from the shorter visible side, lays out the grid, and creates
 * every pin inside one visual host transaction. Pins come from an IPinFactory, which the internal
 * constructor lets callers replace.
 */
using System;
using System.Linq;
using Velroren.Production.Common.Visualization.Drawing;
using Velroren.Production.Common.Visualization.Drawing.Events;
using Velroren.Production.Common.Visualization.Model;
using Velroren.Production.Common.Visualization.Primitives;

namespace Velroren.Production.Common.Visualization.Basemaps
{
    public sealed class PinDriver : IDriver
    {
        /// <summary>
        /// Default number of pin rows or columns along the shorter visible side.
        /// </summary>
        private const int DefaultMinimumPinRowsCols = 5;

        private readonly IPinFactory _pinFactory;
        private readonly IVisualHost _visualHost;
        private readonly double _minimumPinCount;

        public PinDriver(IVisualHost visualHost, int minimumPinRowsCols = DefaultMinimumPinRowsCols)
            : this(visualHost, minimumPinRowsCols, new PinFactory())
        {
        }

        internal PinDriver(IVisualHost visualHost, int minimumPinRowsCols, IPinFactory pinFactory)
        {
            _visualHost = visualHost;
            _pinFactory = pinFactory;
            _minimumPinCount = Convert.ToDouble(minimumPinRowsCols);
        }

        public IDisposable Install(IEventHandlerHost host)
        {
            // Disposing the returned subscription stops further viewport handling.
            return host.ViewportChanged.Subscribe(OnViewportChanged);
        }

        private void OnViewportChanged(ViewPortChangedEventArg args)
        {
            var visibleBoundaries = args.VisibleBounds.VisibleModel;

            var visibleModel = visibleBoundaries.Max - visibleBoundaries.Min;

            // Example: a 10 by 20 view with 5 gives step 2, steps (5, 10), and a 5 by 10 grid
            // around the middle (5, 10).
            double stepSize = Math.Min(visibleModel.X, visibleModel.Y) / _minimumPinCount;

            var middle = (visibleBoundaries.Min + visibleBoundaries.Max) / 2;
            var steps = visibleModel / stepSize;
            // Rounding to one decimal before flooring lets 4.96 count as 5 steps, while 4.94 still
            // floors to 4.
            var stepsMaxY = Convert.ToInt32(Math.Floor(Math.Round(steps.Y, 1)));
            var stepsMaxX = Convert.ToInt32(Math.Floor(Math.Round(steps.X, 1)));

            // Steps back half the grid span from the middle, so in the example the first pin sits
            // at (1, 1), half a step in from each edge.
            double bottomLeftX = middle.X - stepSize * ((double)stepsMaxX - 1) / 2.0;
            double bottomLeftY = middle.Y - stepSize * ((double)stepsMaxY - 1) / 2.0;
            var gridCoordinates =
                Enumerable.Range(0, stepsMaxX)
                .SelectMany(
                    stepX => Enumerable.Range(0, stepsMaxY),
                    (stepX, stepY) => new Coordinates2D<ModelCT>(bottomLeftX + stepX * stepSize, bottomLeftY + stepY * stepSize));
                
            using (var transactionContext = _visualHost.CreateTransaction())
            {
                foreach (var coordinates in gridCoordinates)
                {
                    _pinFactory.Create(transactionContext, coordinates);
                }
                transactionContext.CommitAsync();
            }
        }
    }

    internal class PinFactory : IPinFactory
    {
        public IVisual Create(ITransactionContext context, Coordinates2D<ModelCT> pos)
        {
            // Labels each pin with its X and Y to two decimals and lifts it to height 0.2.
            return new Pin(context,
                                string.Format("({0:N2}, {1:N2})", pos.X, pos.Y),
                                new Coordinates3D<ModelCT>(pos.X, pos.Y, 0.2));
        }
    }

    internal interface IPinFactory
    {
        IVisual Create(ITransactionContext context, Coordinates2D<ModelCT> pos);
    }
}
