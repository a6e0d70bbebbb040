/*
 * Collapses or expands an annotation when it is clicked. Activation subscribes to the start of
 * mouse clicks. A plain left click, with neither Ctrl key held, installs a click interaction whose
 * release handler resolves the first picked item. If that item resolves as an annotation, its
 * Collapse flag is flipped inside a model interaction and the strategy is told the new value.
 */
using System;
using System.Linq;
using System.Reactive;
using System.Reactive.Linq;
using System.Windows.Input;
using Velroren.Production.Common.Visualization.Drawing;
using Velroren.Production.Common.Visualization.Drawing.Events;
using Velroren.Production.Common.Visualization.Model;
using Velroren.Production.Common.Visualization.Primitives;

namespace Velroren.Production.Common.Visualization.Integration
{
    public sealed class ToggleBehavior : Behavior
    {
        private readonly IModel _model;
        private readonly IAnnotationStrategy _strategy;
        private readonly IKeyboardWrapper _keyboard;

        public ToggleBehavior(
            IModel model,
            ICanvas canvas,
            IKeyboardWrapper keyboard,
            IAnnotationStrategy strategy)
            : base(canvas.EventHandlerHost)
        {
            _model = model;
            _keyboard = keyboard;
            _strategy = strategy;

            // Created once here and exposed internally, so each activation subscribes this same
            // observer.
            MouseClickObserver = Observer.Create<IMouseClickEventTranslator>(OnMouseBeginClick);
        }

        internal IObserver<IMouseClickEventTranslator> MouseClickObserver { get; private set; }

        protected internal override void Activate(IEventHandlerHost host)
        {
            // The subscription is handed to RegisterDisposable rather than kept in a field.
            RegisterDisposable(host.MouseButtonBeginClick.Subscribe(MouseClickObserver));
        }

        private void OnMouseBeginClick(IMouseClickEventTranslator translator)
        {
            // Clicks with any button other than left, or with either Ctrl key held, are left to
            // other behaviors.
            if (translator.Start.Button != MouseButton.Left ||
               _keyboard.IsKeyDown(Key.LeftCtrl) ||
               _keyboard.IsKeyDown(Key.RightCtrl))
            {
                return;
            }

            translator.Install(new ClickInteraction(new InteractionStrategy(OnMouseRelease)));
        }

        private void OnMouseRelease(IMouseButtonEventInfo info)
        {
            // Takes only the first picked item; when nothing is picked, the id is default(Id).
            var id = info.PickedItems.Select(i => i.ItemId).FirstOrDefault();
            ToggleAnnotation(id);
        }

        private void ToggleAnnotation(Id id)
        {
            using (var transaction = _model.CreateInteraction())
            {
                IAnnotation annotation;
                // Both the strategy call and the commit happen only when the id resolves as an
                // annotation.
                if (transaction.TryResolve(id, out annotation))
                {
                    annotation.Collapse = !annotation.Collapse;

                    // Receives the value after the flip; for example, an expanded annotation
                    // passes true.
                    _strategy.Toggle(id, annotation.Collapse);

                    transaction.CommitAsync();
                }
            }
        }
    }
}
