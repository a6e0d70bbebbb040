/*
 * Defines a WPF label type that theme lookup resolves by its own type rather than its base
 * label's.
 */
using System.Windows;

namespace Velroren.Ocean.UI.WellboreSchematic
{
    public class LabelTrackTitle : WellboreLabel
    {
        static LabelTrackTitle()
        {
            // Without this override, the control would pick up the inherited base type's default
            // style key.
            DefaultStyleKeyProperty.OverrideMetadata(typeof (LabelTrackTitle), new FrameworkPropertyMetadata(typeof (LabelTrackTitle)));
        }
        public LabelTrackTitle()
        {
        }
    }
}
