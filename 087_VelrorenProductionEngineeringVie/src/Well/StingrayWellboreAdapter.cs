using System.Windows;
using Velroren.Ocean.UI.WellboreSchematic;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.Views.Well.WellboreSchematic;

namespace Velroren.Production.Engineering.Views.Well
{
    /// <summary>
    /// Joins the well schematic's view model to the canvas of its view: it redraws the canvas's
    /// wellbore, and makes the symbols of the measurement points and perforations that the
    /// schematic's palette offers.
    /// </summary>
    public class StingrayWellboreAdapter
    {
        private const string SymbolStencilName = "Wellbore Schematic Stencils";

        private readonly WellboreSchematicCanvas canvas;

        public StingrayWellboreAdapter(WellboreSchematicCanvas canvas)
        {
            this.canvas = canvas;
        }

        /// <summary>
        /// Lays the canvas's wellbore out and draws it again; the given item, if any, is selected
        /// afterwards.
        /// </summary>
        public void RedrawWell(BaseWellboreItem selectedItem)
        {
            if (canvas.Wellbore == null)
            {
                return;
            }

            canvas.Wellbore.InvalidateModel();
            if (selectedItem != null)
            {
                canvas.SelectedItem = selectedItem;
            }
        }

        /// <summary>A gauge symbol; a null gauge gives one tied to no gauge of the model.</summary>
        public static BaseWellboreItem NewGauge(MeasurementPoint gauge, bool active)
        {
            return NewMeasurementPointSymbol(gauge, active ? "Gauge Active" : "Gauge Inactive");
        }

        /// <summary>A nodal point symbol; a null point gives one tied to no point of the model.</summary>
        public static BaseWellboreItem NewNodal(MeasurementPoint nodalPoint, bool active)
        {
            return NewMeasurementPointSymbol(nodalPoint, active ? "Nodal Point Active" : "Nodal Point Inactive");
        }

        /// <summary>A perforation symbol, its bullets drawn outside its string when asked.</summary>
        public static BaseWellboreItem NewPerforationSymbol(bool isAlignedOutside)
        {
            return new Velroren.Ocean.UI.WellboreSchematic.Perforation { IsAlignedOutside = isAlignedOutside };
        }

        private static BaseWellboreItem NewMeasurementPointSymbol(MeasurementPoint point, string shapeName)
        {
            var symbol = new GenericDownholeItem
            {
                VerticalAlignment = VerticalAlignment.Center,
                DockVolumeType = DockVolumeType.Tubular,
                StencilName = SymbolStencilName,
                ShapeName = shapeName,
            };
            symbol.Shape = symbol.GetShapeFromStencilNameAndShapeName();
            if (point != null)
            {
                symbol.Name = point.Name;
                symbol.Tag = point;
            }

            return symbol;
        }
    }
}
