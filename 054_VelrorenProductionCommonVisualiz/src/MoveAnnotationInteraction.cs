using Velroren.Production.Common.Visualization.Drawing.Events;
using Velroren.Production.Common.Visualization.Model.Impl;
using Velroren.Production.Common.Visualization.Model;
using Velroren.Production.Common.Visualization.Primitives;

namespace Velroren.Production.Common.Visualization.Integration
{
    /// <summary>
    /// Represents a mouse-drag interaction for move annotations.
    /// </summary>
    public class MoveAnnotationInteraction : ContinuousInteraction, IMouseDragInteraction
    {
        readonly IModel _model;
        /// <summary>
        /// Null until the first in-viewport move, and Commit uses that to detect a drag that never
        /// moved.
        /// </summary>
        Coordinates2D<ModelCT> _offset;
        Coordinates2D<ModelCT> _start;

        internal IMovableStrategy AnnotationStrategy { get; private set; }
        internal Id Id { get; private set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="MoveAnnotationInteraction"/> class.
        /// </summary>
        /// <param name="model">The model being reviewed.</param>
        /// <param name="itemId">The identifier of the annotation being moved.</param>
        /// <param name="annotationStrategy">The strategy for updating the annotation model.</param>
        public MoveAnnotationInteraction(IModel model, Id itemId, IMovableStrategy annotationStrategy) : base(model)
        {
            _model = model;
            Id = itemId;
            AnnotationStrategy = annotationStrategy;
        }

        /// <summary>
        /// Commits the move interaction at the specified mouse position.
        /// </summary>
        public void Commit(IMouseButtonEventInfo info)
        {
            // Ignored once the interaction is disposed, for example after the annotation could not
            // be resolved.
            if (IsDisposed)
            {
                return;
            }
            Move(info);
            // If the drag produced no move, or the annotation disappeared, the strategy is not
            // called.
            if (_offset == null)
            {
                Dispose();
                return;
            }
            AnnotationStrategy.UpdateOffset(Id, _offset);
            // The strategy is updated first, and then the moving flag is cleared in a transaction.
            SetFinalOffset(_offset);
        }

        /// <summary>
        /// Moves the annotation to the specified mouse position.
        /// </summary>
        /// <param name="info">The current state of the mouse buttons associated with the event and the model coordinates of the mouse.</param>
        public void Move(IMouseEventInfo info)
        {
            if (IsDisposed)
            {
                return;
            }
            // Positions outside the viewport are dropped, so the last in-viewport offset remains.
            if (!info.IsInViewport)
            {
                return;
            }
            Move(info.ModelPosition);
        }

        /// <summary>
        /// Starts the move interaction at the specified mouse position.
        /// </summary>
        /// <param name="info">The current state of the mouse buttons associated with the event and the model coordinates of the mouse.</param>
        public void Start(IMouseButtonEventInfo info)
        {
            // The offset is always measured from this start position, not from the previous move.
            _start = info.ModelPosition;
        }

        private void Move(Coordinates2D<ModelCT> position)
        {
            IAnnotation annotation;
            if (!GetInteractionContext().TryResolve(Id, out annotation))
            {
                Dispose();
                return;
            }

            // Only the first move sets IsMoving; later moves just replace the offset.
            if (_offset == null)
            {
                annotation.IsMoving = true;
            }
            // The offset is position minus start; a start of (10,10) with a position of (13,7)
            // gives (3,-3).
            _offset = new Coordinates2D<ModelCT>(position.X - _start.X, position.Y - _start.Y);
            annotation.MovementOffset = _offset;
        }

        private void SetFinalOffset(Coordinates2D<ModelCT> offset)
        {
            using (var transactionContext = _model.CreateTransaction())
            {
                IAnnotation annotation;
                if (transactionContext.TryResolve(Id, out annotation))
                {
                    annotation.MovementOffset = offset;
                    annotation.IsMoving = false;
                }
                // The commit is not awaited; the transaction is disposed right after it is
                // started.
                transactionContext.CommitAsync();
            }
        }
    }
}
