/*
 * Holds one icon scale factor and pushes every change to the canvas through the ScaleFactor
 * setter. Three settings-model events drive Increase, Decrease and Reset, and the constructor
 * subscribes to them before resetting.
 */
namespace Velroren.Production.Engineering.GISNetwork.Managers
{
    using System;

    using Model.Infrastructure.Basics;
    using Model.Infrastructure.Subscription;

    using Velroren.Production.Common.Visualization.Drawing;

    internal class IconScaleController : DisposableBase, IOverlayManager
    {
        private const float DefaultScale = 1f;
        private const float MaxScale = 1.5f;
        private const float MinScale = 0.5f;
        private const float ScaleStep = 1.1f;

        private readonly ICanvas canvas;
        private readonly ISettingsModel settingsModel;
        private float scaleFactor = 1f;

        public IconScaleController(ICanvas canvas, ISettingsModel settingsModel)
        {
            this.canvas = canvas;
            this.settingsModel = settingsModel;
            SubscribeToSettings();
            // Goes through the setter so the canvas receives the default scale, which the field
            // initializer alone never sends.
            Reset();
        }

        private float ScaleFactor
        {
            get
            {
                return scaleFactor;
            }
            set
            {
                scaleFactor = value;
                // Every assignment, even of an unchanged value, is forwarded to the canvas.
                canvas.SetDynamicScalerFactor(scaleFactor);
            }
        }

        public void Increase()
        {
            // The limit is checked before multiplying, so the last step can pass MaxScale: from 1
            // the values run 1.1, 1.21, 1.331, 1.4641, then about 1.61, after which calls do
            // nothing.
            if (ScaleFactor >= MaxScale)
            {
                return;
            }

            ScaleFactor *= ScaleStep;
        }

        public void Decrease()
        {
            // The floor is checked before dividing: from 1 the value falls to about 0.513, then
            // one more call gives about 0.467.
            if (ScaleFactor <= MinScale)
            {
                return;
            }

            ScaleFactor /= ScaleStep;
        }

        public void Reset()
        {
            ScaleFactor = DefaultScale;
        }

        private void SubscribeToSettings()
        {
            // Each subscription takes the add and remove lambdas for one event and is registered
            // with the base class, tying it to this controller's lifetime.
            RegisterDisposable(new StandardEventSubscription<ISettingsModel, EventArgs>(settingsModel, OnIconSizeDecrease, (x, y) => x.IconSizeDecreaseEvent += y, (x, y) => x.IconSizeDecreaseEvent -= y));
            RegisterDisposable(new StandardEventSubscription<ISettingsModel, EventArgs>(settingsModel, OnIconSizeReset, (x, y) => x.IconSizeResetEvent += y, (x, y) => x.IconSizeResetEvent -= y));
            RegisterDisposable(new StandardEventSubscription<ISettingsModel, EventArgs>(settingsModel, OnIconSizeIncrease, (x, y) => x.IconSizeIncreaseEvent += y, (x, y) => x.IconSizeIncreaseEvent -= y));
        }

        private void OnIconSizeDecrease(object sender, EventArgs e)
        {
            Decrease();
        }

        private void OnIconSizeReset(object sender, EventArgs e)
        {
            Reset();
        }

        private void OnIconSizeIncrease(object sender, EventArgs e)
        {
            Increase();
        }
    }
}
