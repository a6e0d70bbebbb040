/*
 * Draws a valve downhole item. The static constructor reads its default name once from the
 * resource manager, and every new instance gets that name. Setting the annular flag requests a
 * redraw, and when the flag is set, rendering adds a white circle over the base drawing.
 */
using System;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Media;
using PP = Velroren.Ocean.UI.WellboreSchematic.WellboreResourceManager;

namespace Velroren.Ocean.UI.WellboreSchematic
{
    /// <summary>
    /// Valve item on the well schematic.
    /// </summary>
    public class Valve : BaseDownholeItem
    {
        private static string valveName;

        private bool isAnnularValve;

        #region constructor & finalizer
        static Valve()
        {
            valveName = PP.GetInstance().GetString("ValveName");
            DefaultStyleKeyProperty.OverrideMetadata(typeof(Valve),new FrameworkPropertyMetadata(typeof(Valve)));
        }
        public Valve()
        {
            Name = valveName;
        }
        #endregion

        public bool IsAnnularValve
        {
            get { return this.isAnnularValve; } 
            set
            {
                this.isAnnularValve = value;
                this.InvalidateVisual();
            }
        }
        protected override void OnRender(DrawingContext drawingContext)
        {
            base.OnRender(drawingContext);
            if (this.isAnnularValve)
            {
                // The radius is a quarter of the smaller bounds side, so the circle spans half of
                // it: bounds 40 wide and 20 high give a radius of 5, centred in the bounds.
                double radius = Math.Min(this.Bounds.Height, this.Bounds.Width)*.5/2;
                drawingContext.DrawEllipse(Brushes.White, this.BorderPen, new Point((this.Bounds.Right + this.Bounds.Left)/2, (this.Bounds.Top + this.Bounds.Bottom)/2), radius, radius); 
            }
        }
    }
}
