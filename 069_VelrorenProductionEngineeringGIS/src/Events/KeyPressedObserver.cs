using System;
using System.Windows.Input;
using Velroren.Production.Common.Visualization.Drawing;
using Velroren.Production.Common.Visualization.Drawing.Events;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.UI;

namespace Velroren.Production.Engineering.GISNetwork.Events
{
    /// <summary>
    /// Observer implementation for key presse events.
    /// </summary>
    public class KeyPressedObserver : CanvasEventObserver<IKeyPressEventTranslator>
    {
        private readonly IClipboardService clipboardService;
        private readonly IStateService stateService;

        /// <summary>
        /// Initialises a new instance of the <see cref="KeyPressedObserver"/> class.
        /// </summary>
        /// <param name="translator">Event provider.</param>
        /// <param name="canvas">Drawing canvas instance.</param>
        public KeyPressedObserver(IObservable<IKeyPressEventTranslator> translator, ICanvas canvas)
            : this(translator, canvas, ServiceDirectory.GetService<IClipboardService>(), ServiceDirectory.GetService<IStateService>())
        {
        }

        /// <summary>
        /// Initialises a new instance of the <see cref="KeyPressedObserver"/> class.
        /// </summary>
        /// <param name="translator">Event provider.</param>
        /// <param name="canvas">Drawing canvas instance.</param>
        /// <param name="clipboardService">Clipboard service instance.</param>
        /// <param name="stateService">Application state service.</param>
        public KeyPressedObserver(IObservable<IKeyPressEventTranslator> translator, ICanvas canvas, IClipboardService clipboardService, IStateService stateService)
            : base(translator, canvas)
        {
            this.clipboardService = clipboardService;
            this.stateService = stateService;
        }

        /// <inheritdoc/>
        public override void OnNext(IKeyPressEventTranslator value)
        {
            if (value.Key == Key.Escape)
            {
                this.clipboardService.Clear();

                this.stateService.SetInputContext(new DurableId[0], this);
            }
        }
    }
}
