using System.Linq;
using System.Reactive;
using System.Windows.Input;
using Velroren.Production.Common.Visualization.Drawing;
using Velroren.Production.Common.Visualization.Drawing.Events;

namespace Velroren.Production.Common.Visualization.Integration
{
    /// <summary>
    /// A network zoomed out so far that it is drawn as an icon opens again when the icon is
    /// clicked: the network is shown and zoomed to fit.
    /// </summary>
    public sealed class IconifyBehavior : Behavior
    {
        private const string NetworkIcon = "NetworkIconViewObject";
        private readonly ICanvas _canvas;
        private readonly IZoomToFitStrategy _zoomToFitStrategy;

        public IconifyBehavior(ICanvas canvas, IZoomToFitStrategy zoomToFitStrategy)
            : base(canvas.EventHandlerHost)
        {
            _canvas = canvas;
            _zoomToFitStrategy = zoomToFitStrategy;
        }

        protected internal override void Activate(IEventHandlerHost host)
        {
            RegisterDisposable(host.MouseButtonBeginClick.Subscribe(Observer.Create<IMouseClickEventTranslator>(OnMouseBeginClick)));
        }

        private void OnMouseBeginClick(IMouseClickEventTranslator translator)
        {
            if (translator.Start.Button != MouseButton.Left || !translator.Start.PickedItems.Any(p => p.ItemType == NetworkIcon))
            {
                return;
            }
            translator.Install(new ClickInteraction(info =>
            {
                _canvas.ToggleIconification(true);
                _zoomToFitStrategy.ZoomToFit();
            }));
        }
    }
}
