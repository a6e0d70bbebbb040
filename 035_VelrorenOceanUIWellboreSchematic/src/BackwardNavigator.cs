/*
 * Draws a hand-cursor marker that scales with the viewport and is centred on the wellbore's zero
 * position; clicking it raises the wellbore's navigation event with a null argument.
 */
using System.Windows;
using System.Windows.Input;

namespace Velroren.Ocean.UI.WellboreSchematic
{
    public class BackwardNavigator : BaseDownholeItem
    {
        public BackwardNavigator()
        {
            IsLabelVisible = false;

            ToolTip = WellboreResourceManager.GetInstance().GetString(
                "BackwordNavigatorToolTip");

            Cursor = Cursors.Hand;
        }

        static BackwardNavigator()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(BackwardNavigator),
                new FrameworkPropertyMetadata(typeof(BackwardNavigator)));
        }

        protected override void CalculateBounds()
        {
            double defaultSize = 20;

            double height = Wellbore.Transform.Viewport.Height;

            // The size follows viewport height with a floor of 20: a 900-high viewport gives 30,
            // and a 450-high one gives 15, so 20 is used.
            double size = System.Math.Max(defaultSize, height / 30);

            // The width is two thirds of the height, so a size of 30 gives 20 by 30.
            Bounds = new Rect(new Size(size / 1.5, size));
            RightBounds = LeftBounds = Bounds;                     
        }

        protected override void CalculateLocation()
        {
            // Subtracting half of each dimension centres the marker on wellbore X of zero and on Y
            // zero.
            Location = new Point(
                Wellbore.Transform.ToXWellbore(0) - Bounds.Width / 2,
                                 -Bounds.Height / 2);
        }

        protected override void OnMouseDown(MouseButtonEventArgs e)
        {
            Wellbore.RaiseNavigationEvent(null);

            // Marking the event handled stops it bubbling on to parent elements.
            e.Handled = true;
            
            base.OnMouseDown(e);
        }
    }
}
