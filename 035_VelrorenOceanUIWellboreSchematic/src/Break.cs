/*
 * Break is a downhole marker with its labels hidden and a minimum height of 15. When docked, it
 * attaches to the wellbore's annotation tubular string at the depth under the drag test point. It
 * then spans the full viewport width.
 */
using System.Windows;
using System.Windows.Interop;
using System.Windows.Media;
using System.Windows.Controls;
using System.Windows.Media.Media3D;

namespace Velroren.Ocean.UI.WellboreSchematic
{
    public class Break : BaseDownholeItem
    {
        public Break()
        {
            IsLabelVisible = false;
            MinHeight = 15;
            IsTopDepthLabelVisible = false;
        }

        static Break()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(Break), new FrameworkPropertyMetadata(typeof(Break)));
        }

        /// <summary>
        /// The drag point's Y is converted to a depth for docking. The OD is set to the radial
        /// distance of the whole viewport width, and the ID is set to zero, so the break covers the
        /// entire width.
        /// </summary>
        protected internal override void TryDocking()
        {
            DockToTubularString(
                Wellbore.AnnotationItemsTubularString,
                Wellbore.Transform.ToDepth(GetTestPointForDragItem().Y));
            OD = Wellbore.Transform.ToRadialDistance(Wellbore.Transform.Viewport.Width);
            ID = 0;
        }

        /// <summary>
        /// Left empty, so no guideline set is added when drawing.
        /// </summary>
        protected override void AddGuidelineSet(DrawingContext drawingContext)
        {
        }

        /// <summary>
        /// MinHeight is skipped only while it equals the constructor default of 15.
        /// </summary>
        protected override bool ShouldSerializeProperty(DependencyProperty dp)
        {
            return (dp != FrameworkElement.MinHeightProperty || MinHeight != 15.0) &&
                   base.ShouldSerializeProperty(dp);
        }
    }    
}
