using System;
using System.Collections.Generic;
using System.Linq;
using System.Reactive;
using System.Windows.Input;
using System.Reactive.Linq;
using Velroren.Production.Common.Visualization.Model;
using Velroren.Production.Common.Visualization.Drawing;
using Velroren.Production.Common.Visualization.Drawing.Events;
using Velroren.Production.Common.Visualization.Drawing.Impl;
using Velroren.Production.Common.Visualization.Integration;

namespace Velroren.Production.Common.Visualization.Integration
{
    /// <summary>
    /// Represents an activity that moves an item within the canvas.
    /// </summary>
    public sealed class MoveBehavior : Behavior
    {
        readonly IKeyboardWrapper _keyboard;
        readonly ISelectStrategy _selectStrategy;
        readonly IModel _model;
        /// <summary>
        /// Keyed by the picked item's type; entries map each movable type to a new drag
        /// interaction.
        /// </summary>
        readonly Dictionary<string, Func<IPickedItem, IMouseDragInteraction>> _movementHandlers;

        internal IObserver<IMouseDragEventTranslator> MouseDragObserver { get; private set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="MoveBehavior"/> class.
        /// </summary>
        /// <param name="model">The model containing the item to be moved.</param>
        /// <param name="canvas">Displays the contents of the associated model.</param>
        /// <param name="keyboard">Monitors the state of the keyboard.</param>
        /// <param name="nodeStrategy">The strategy for updating the position.</param>
        /// <param name="connectionStrategy">The strategy for updating the connection-point.</param>
        /// <param name="annotationStrategy">The strategy for updating the annotation model.</param>
        /// <param name="moveCommentStrategy">The strategy for updating the comment model.</param>
        /// <param name="selectStrategy">The strategy for updating the selection state of the tracker.</param>
        public MoveBehavior(IModel model, ICanvas canvas, IKeyboardWrapper keyboard, IMoveNodeStrategy nodeStrategy,
            IMoveConnectionStrategy connectionStrategy, IAnnotationStrategy annotationStrategy, 
            IMoveNodeStrategy moveCommentStrategy, ISelectStrategy selectStrategy) : base(canvas.EventHandlerHost)
        {
            _keyboard = keyboard;
            _selectStrategy = selectStrategy;
            _model = model;
            // Kept as a property so the same observer instance is subscribed on every activation.
            MouseDragObserver = Observer.Create<IMouseDragEventTranslator>(this.OnMouseBeginDrag);
            _movementHandlers = new Dictionary<string, Func<IPickedItem, IMouseDragInteraction>>
            {
                { ClusterRenderer.Node, p => new MoveNodeInteraction(model, p.ItemId, nodeStrategy) },
                { ClusterRenderer.Port, p => new MoveNodeInteraction(model, p.ItemId, nodeStrategy) },
                { "ConnectionRenderer.ConnectionPoint", p => new MoveConnectionPointInteraction(model, canvas, p.ItemId, p.PointIndex, connectionStrategy) },
                { AnnotationRenderer.Annotation, p => new MoveAnnotationInteraction(model, p.ItemId, annotationStrategy) },
                { CommentRenderer.Comment, p => new MoveNodeInteraction(model, p.ItemId, moveCommentStrategy) },
            };
        }

        /// <summary>
        /// Completes initialization of the behavior instance and overrides the setup operation for the Moveable object.
        /// </summary>
        /// <param name="host">The host associated with the event subscription.</param>
        protected internal override void Activate(IEventHandlerHost host)
        {
            RegisterDisposable(host.MouseButtonBeginDrag.Subscribe(MouseDragObserver));
        }

        private void OnMouseBeginDrag(IMouseDragEventTranslator translator)
        {
            // Only left-button drags without Ctrl start a move, which leaves Ctrl-drag free for
            // other behaviors.
            if ((translator.Start.Button != MouseButton.Left) || _keyboard.IsKeyDown(Key.LeftCtrl) || _keyboard.IsKeyDown(Key.RightCtrl) ||
                !translator.Start.PickedItems.Any())
            {
                return;
            }

            // The first picked item with a handler wins, so items without one do not block those
            // below.
            var item = translator.Start.PickedItems.FirstOrDefault(i => _movementHandlers.ContainsKey(i.ItemType));
            if (item == null)
            {
                return;
            }
            // A new move interaction is created per drag and installed before the selection
            // interaction.
            translator.Install(_movementHandlers[item.ItemType](item));
            // Installed for every move, so the dragged item is also selected through the select
            // strategy.
            translator.Install(new SelectMovingItemInteraction(_model, item.ItemId, _selectStrategy));
        }
    }
}
