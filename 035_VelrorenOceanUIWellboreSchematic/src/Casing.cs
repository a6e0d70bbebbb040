/*
 * Casing is a tubular whose default fill is a gradient derived from its OD. Changing the OD
 * rebuilds that gradient. During serialization, a fill that still looks like the default for the
 * current OD is left out, as is IsDrawShoe in the default case.
 */
using System.Windows;
using System.Windows.Interop;
using System.Windows.Media;
using System.Windows.Controls;
using System.Windows.Media.Media3D;

namespace Velroren.Ocean.UI.WellboreSchematic
{
    /// <summary>
    /// Represents a Casing
    /// </summary>
    public class Casing : Tubular
    {
        static Casing()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(Casing), new FrameworkPropertyMetadata(typeof(Casing)));
        }

        public Casing()
        {
            TubularType = TubularType.Casing;
        }

        /// <summary>
        /// Returns true only when IsDrawShoe is false and nothing is connected below.
        /// </summary>
        public override bool ShouldSerializeIsDrawShoe()
        {
            return !IsDrawShoe && ConnectedBelow == null;
        }

        /// <summary>
        /// Gets/Set the outer diameter.
        /// </summary>
        public override double OD
        {
            get
            {
                return base.OD;
            }
            set
            {
                base.OD = value;
                // A null FillBrush stays null. Any existing brush, including a custom one, is
                // replaced with the default casing brush for the new OD.
                if (FillBrush == null)
                    return;
                FillBrush = MaterialBrushes.CreateCasingBrush(OD);
            }
        }

		protected override bool ShouldSerializeProperty(DependencyProperty dp)
        {
            if (dp == FillBrushProperty)
            {
                if (FillBrush is LinearGradientBrush)
                {
                    //Not Serailize default Fill brushes
                    var fillBrush = FillBrush as LinearGradientBrush;
                    // The fill is treated as default when both it and a fresh default brush for
                    // the current OD have two stops with the same second offset. Colours are not
                    // compared.
                    var defaultBrushes = MaterialBrushes.CreateCasingBrush(OD) as LinearGradientBrush;
                    if (fillBrush.GradientStops.Count == 2 &&
                        defaultBrushes.GradientStops.Count == 2 &&
                        fillBrush.GradientStops[1].Offset == defaultBrushes.GradientStops[1].Offset)
                        return false;
                }
            }
            // All other properties, and any non-default fill, defer to the base rules.
            return base.ShouldSerializeProperty(dp);                
        }
    }    
}
