using Velroren.Production.Engineering.UI.Infrastructure;

namespace Velroren.Production.Engineering.Views.Fluid
{
    /// <summary>
    /// The editors of the single ratios: each is made again with the source's stored value, under
    /// the source property's name so that its error is the one the source reports.
    /// </summary>
    public partial class FluidSourceOverridePhaseRatiosViewModel
    {
        private void UpdateGLR() => _glr = UpdateRatio(_glr, "GLR", "Gas_To_Liquid_Ratio", OverrideFluidSource.GLR);

        private void UpdateGOR() => _gor = UpdateRatio(_gor, "GOR", "Gas_To_Liquid_Ratio", OverrideFluidSource.GOR);

        private void UpdateLGR() => _lgr = UpdateRatio(_lgr, "LGR", "Liquid_To_Gas_Ratio", OverrideFluidSource.LGR);

        private void UpdateOGR() => _ogr = UpdateRatio(_ogr, "OGR", "Liquid_To_Gas_Ratio", OverrideFluidSource.OGR);

        private void UpdateWaterCut() => _waterCut = UpdateRatio(_waterCut, "WaterCut", "Water_Cut", OverrideFluidSource.WaterCut);

        private void UpdateGWR() => _gwr = UpdateRatio(_gwr, "GWR", "Gas_To_Liquid_Ratio", OverrideFluidSource.GWR);

        private void UpdateWGR() => _wgr = UpdateRatio(_wgr, "WGR", "Liquid_To_Gas_Ratio", OverrideFluidSource.WGR);

        /// <summary>
        /// Drops the old editor and makes the new one. The stored value is set before any
        /// subscription watches the editor, so it is not written back to the source.
        /// </summary>
        private PropertyViewModel UpdateRatio(PropertyViewModel oldRatio, string propertyName, string unitMeasurement, double value)
        {
            UnregisterContent(oldRatio);
            var ratio = RegisterContent(viewModelFactory.Create(propertyName, unitMeasurement, double.NaN, GetPropertyError));
            ratio.StorageValue = value;
            return ratio;
        }
    }
}
