/*
 * Shows the mouse position over the wellbore canvas, in screen units and as world coordinates
 * mapped through the canvas transform, in the position text while diagnostics are enabled.
 */
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows;

namespace Velroren.Production.Engineering.Views.Well
{
    public partial class WellboreSchematicView : UserControl
    {
        private void Canvas_OnPreviewMouseMove(object sender, MouseEventArgs e)
        {
            base.OnPreviewMouseMove(e);
            // The flag is set once in the constructor, so without the feature this handler leaves
            // the text untouched.
            if (!this._diagnosticsFeaturesAvailable)
            {
                return;
            }

            Point screenPoint = e.GetPosition(Canvas.Wellbore);
            Point modelPoint = Canvas.Wellbore.Transform.ToWorld(screenPoint);

            // The 0.## format keeps up to two decimals and drops trailing zeros, so 12.345 shows
            // as 12.35 and 3.0 shows as 3.
            string screenCoordinates = $"X:{screenPoint.X:0.##},  Y:{screenPoint.Y:0.##}";
            string modelCoordinates = $"X:{modelPoint.X:0.##},  Y:{modelPoint.Y:0.##}";
            this.PositionText.Text = $"{screenCoordinates},  SI: {modelCoordinates}";
        }
    }
}
