/*
 * Turns a mouse drag into a zoom to the dragged rectangle. Start records the start point and
 * whether Shift was held at that moment. Move redraws a dashed red outline and commits early once
 * the pointer leaves the view. Commit fits the canvas to the rectangle's lower and upper corners,
 * returns to the default module state unless Shift was held, and then disposes the interaction,
 * which deletes the outline.
 */
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Drawing;
using System.Reactive.Disposables;
using System.Windows.Input;
using Velroren.Production.Common.Visualization.Drawing;
using Velroren.Production.Common.Visualization.Drawing.Events;
using Velroren.Production.Common.Visualization.Model;
using Velroren.Production.Common.Visualization.Primitives;

namespace Velroren.Production.Common.Visualization.Integration
{
    internal class ZoomAreaInteraction : ContinuousInteraction, IMouseDragInteraction
    {
        private readonly ICanvas _canvas;
        private readonly IDisposable _disposeAction;
        private readonly IKeyboardWrapper _keyboard;
        private readonly IModuleStateManager _stateManager;

        /// <summary>
        /// Once set at Start it stays set, so holding Shift at either the start or the end of the
        /// drag keeps the current state.
        /// </summary>
        private bool _isShiftKeyDown;
        private Coordinates2D<ModelCT> _start;

        /// <summary>
        /// Created in the constructor; Move replaces its lines on each step.
        /// </summary>
        internal IPolygon Rectangle { get; set; }

        public ZoomAreaInteraction(IModel model, ICanvas canvas, IModuleStateManager stateManager, IKeyboardWrapper keyboard)
            : base(model)
        {
            _canvas = canvas;
            _stateManager = stateManager;
            _keyboard = keyboard;

            Rectangle = new Polygon(GetInteractionContext())
            {
                Color = Color.Red,
                IsDashed = true,
                IsVisible = true,
                Style = PolygonStyle.Lines
            };

            // Ties deleting the outline to disposal, so both a normal commit and an early commit
            // remove it.
            _disposeAction = Disposable.Create(() => Rectangle.Delete());
        }

        public void Commit(IMouseButtonEventInfo info)
        {
            // Keeps a release that arrives after an early commit from zooming a second time.
            if (IsDisposed)
            {
                return;
            }

            Commit(info.ModelPosition);
        }

        public void Move(IMouseEventInfo info)
        {
            if (IsDisposed)
            {
                return;
            }

            Rectangle.Lines = GetRectangleLines(_start, info.ModelPosition);

            var bounds = _canvas.GetViewBounds();

            // Leaving the visible area commits at the exit position, and disposal then makes later
            // moves return early.
            if (!bounds.Contains2D(info.ModelPosition))
            {
                Commit(info.ModelPosition);
            }
        }

        public void Start(IMouseButtonEventInfo info)
        {
            _start = info.ModelPosition;
            if (_keyboard.IsKeyDown(Key.LeftShift) || _keyboard.IsKeyDown(Key.RightShift))
            {
                _isShiftKeyDown = true;
            }
        }

        protected override void Dispose(bool isDisposing)
        {
            _disposeAction.Dispose();
            base.Dispose(isDisposing);
        }

        private void Commit(Coordinates2D<ModelCT> finalPosition)
        {
            var endPosition = finalPosition;

            // Orders the corners regardless of drag direction; for example, start (10, 40) and end
            // (30, 5) give lower corner (10, 5) and upper corner (30, 40).
            var smallerStart = Math.Min(_start.X, endPosition.X);

            var smallerEnd = Math.Min(_start.Y, endPosition.Y);

            var biggerStart = Math.Max(_start.X, endPosition.X);

            var biggerEnd = Math.Max(_start.Y, endPosition.Y);

            _canvas.SetBoundingBox(
                       new Coordinates2D<ModelCT>(smallerStart, smallerEnd),
                       new Coordinates2D<ModelCT>(biggerStart, biggerEnd));

            _canvas.ToggleIconification(false, true);

            // Shift held at Start or held now skips the return to the default state.
            if (!_isShiftKeyDown &&
                !_keyboard.IsKeyDown(Key.LeftShift) &&
                !_keyboard.IsKeyDown(Key.RightShift))
            {
                _stateManager.MoveToDefaultState();
            }

            // Deletes the outline through _disposeAction and sets IsDisposed, which stops Move and
            // Commit from acting again.
            Dispose();
        }

        private IImmutableList<ImmutableList<Coordinates2D<ModelCT>>> GetRectangleLines(
            Coordinates2D<ModelCT> start, Coordinates2D<ModelCT> end)
        {
            // Five points close the ring, with the last repeating the first; for example, start
            // (0, 0) and end (4, 2) give (0,0), (4,0), (4,2), (0,2), (0,0).
            var points = new List<Coordinates2D<ModelCT>>
                             {
                                 new Coordinates2D<ModelCT>(start.X, start.Y),
                                 new Coordinates2D<ModelCT>(end.X, start.Y),
                                 new Coordinates2D<ModelCT>(end.X, end.Y),
                                 new Coordinates2D<ModelCT>(start.X, end.Y),
                                 new Coordinates2D<ModelCT>(start.X, start.Y)
                             };

            // The rectangle is returned as a single line inside the list of lines.
            var lines = new List<ImmutableList<Coordinates2D<ModelCT>>>
                            {
                                points.ToImmutableList()
                            };

            return lines.ToImmutableList();
        }
    }
}
