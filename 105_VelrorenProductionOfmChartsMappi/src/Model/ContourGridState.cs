/*
 * Captures the contour grid settings of a GeoAreaSeriesViewModel as a JSON-serializable snapshot
 * and writes them back. The constructor that takes a view model reads every setting, converting
 * OfmColor values to WPF Color and OfmPoint values to Point. UpdateViewModel runs the same mapping
 * in reverse, building new OfmList and PointCollection instances for the view model. The
 * parameterless constructor leaves every list null for Newtonsoft.Json to fill, so a state must be
 * built from a view model or deserialized before UpdateViewModel is called.
 */
namespace Velroren.Production.Ofm.Charts.Mapping.Model
{
    using Charts.Common.ViewModels;
    using Charts.Mapping.ViewModel;
    using Velroren.Production.Ofm.Api.PlugIn;
    using Velroren.Production.Ofm.Common.Extensions;
    using Velroren.Production.Ofm.Common.Models;
    using Newtonsoft.Json;
    using System.Collections.Generic;
    using System.Windows;
    using System.Windows.Media;

    /// <summary>
    /// With opt-in serialization, only members marked JsonProperty are written. Each key string is
    /// the name stored in saved JSON, so changing one stops existing saved states from filling that
    /// member.
    /// </summary>
    [JsonObject(MemberSerialization.OptIn)]
    public class ContourGridState
    {
        /// <summary>
        /// GridType is a field, not a property, but it is still serialized because it carries
        /// JsonProperty.
        /// </summary>
        [JsonProperty("GridType")]
        public GeoGridType GridType;

        [JsonProperty("VirtualPoints")]
        public List<VirtualGeoPoint> VirtualPoints { get; set; }

        [JsonProperty("PolygonClipPoints")]
        public List<Point> PolygonClipPoints { get; set; }

        [JsonProperty("VisualClipPoints")]
        public List<Point> VisualClipPoints { get; set; }

        /// <summary>
        /// Each grid setting is stored as a pair of default flag and custom value, and both are
        /// restored. A state saved with MaxGridSize_IsDefaultValue true and MaxGridSize_CustomValue
        /// 200 gives back the flag and the 200, not only the flag.
        /// </summary>
        [JsonProperty("MaxGridSize_IsDefaultValue")]
        public bool MaxGridSize_IsDefaultValue { get; set; }

        [JsonProperty("MaxGridSize_CustomValue")]
        public int MaxGridSize_CustomValue { get; set; }

        [JsonProperty("Neighbors_IsDefaultValue")]
        public bool Neighbors_IsDefaultValue { get; set; }

        [JsonProperty("Neighbors_CustomValue")]
        public int Neighbors_CustomValue { get; set; }

        [JsonProperty("Radius_IsDefaultValue")]
        public bool Radius_IsDefaultValue { get; set; }

        [JsonProperty("Radius_CustomValue")]
        public double Radius_CustomValue { get; set; }

        [JsonProperty("GridXMin_IsDefaultValue")]
        public bool GridXMin_IsDefaultValue { get; set; }

        [JsonProperty("GridXMin_CustomValue")]
        public double GridXMin_CustomValue { get; set; }

        [JsonProperty("GridXMax_IsDefaultValue")]
        public bool GridXMax_IsDefaultValue { get; set; }

        [JsonProperty("GridXMax_CustomValue")]
        public double GridXMax_CustomValue { get; set; }

        [JsonProperty("GridYMin_IsDefaultValue")]
        public bool GridYMin_IsDefaultValue { get; set; }

        [JsonProperty("GridYMin_CustomValue")]
        public double GridYMin_CustomValue { get; set; }

        [JsonProperty("GridYMax_IsDefaultValue")]
        public bool GridYMax_IsDefaultValue { get; set; }

        [JsonProperty("GridYMax_CustomValue")]
        public double GridYMax_CustomValue { get; set; }

        [JsonProperty("ColorByRangeMin")]
        public int ColorByRangeMin { get; set; }

        [JsonProperty("ColorByRangeMax")]
        public int ColorByRangeMax { get; set; }

        [JsonProperty("MinFilter")]
        public double MinFilter { get; set; }

        /// <summary>
        /// Held as WPF colors; the view model side uses OfmColor, converted with ToColor when
        /// saving and ToOfmColor when restoring.
        /// </summary>
        [JsonProperty("ColorScale_CustomSpectrum")]
        public List<Color> ColorScale_CustomSpectrum { get; set; }

        [JsonProperty("ColorScale_Interpolation")]
        public string ColorScale_Interpolation { get; set; }

        [JsonProperty("ColorScale_Steps")]
        public int ColorScale_Steps { get; set; }

        [JsonProperty("ColorScale_SelectedSpectrum")]
        public string ColorScale_SelectedSpectrum { get; set; }
        [JsonProperty("ColorScale_VariableColor")]
        public Color ColorScale_VariableColor { get; set; }

        /// <summary>
        /// Gives Newtonsoft.Json a constructor to use. No list is created here, so any member
        /// missing from the JSON stays null.
        /// </summary>
        public ContourGridState()
        { }

        /// <summary>
        /// Every list is rebuilt into a new collection, so the state does not hold the view model's
        /// own list objects.
        /// </summary>
        public ContourGridState(GeoAreaSeriesViewModel viewModel)
        {
            this.GridType = viewModel.GridType;

            this.MaxGridSize_IsDefaultValue = viewModel.MaxGridSize.IsDefaultValue;
            this.MaxGridSize_CustomValue = viewModel.MaxGridSize.CustomValue;

            this.Neighbors_IsDefaultValue = viewModel.Neighbors.IsDefaultValue;
            this.Neighbors_CustomValue = viewModel.Neighbors.CustomValue;

            this.Radius_IsDefaultValue = viewModel.Radius.IsDefaultValue;
            this.Radius_CustomValue = viewModel.Radius.CustomValue;

            this.GridXMax_IsDefaultValue = viewModel.GridXMax.IsDefaultValue;
            this.GridXMax_CustomValue = viewModel.GridXMax.CustomValue;

            this.GridXMin_IsDefaultValue = viewModel.GridXMin.IsDefaultValue;
            this.GridXMin_CustomValue = viewModel.GridXMin.CustomValue;

            this.GridYMax_IsDefaultValue = viewModel.GridYMax.IsDefaultValue;
            this.GridYMax_CustomValue = viewModel.GridYMax.CustomValue;

            this.GridYMin_IsDefaultValue = viewModel.GridYMin.IsDefaultValue;
            this.GridYMin_CustomValue = viewModel.GridYMin.CustomValue;

            this.ColorByRangeMin = viewModel.ColorByRangeMin;
            this.ColorByRangeMax = viewModel.ColorByRangeMax;

            this.MinFilter = viewModel.MinFilter;

            List<Color> colorScale_CustomSpectrum = new List<Color>();
            foreach (var item in viewModel.DimensionsViewModel.ColorScale.CustomSpectrum)
            {
                OfmColor c = (OfmColor)item;
                colorScale_CustomSpectrum.Add(c.ToColor());
            }
            this.ColorScale_CustomSpectrum = colorScale_CustomSpectrum;

            this.ColorScale_Interpolation = viewModel.DimensionsViewModel.ColorScale.Interpolation;

            this.ColorScale_SelectedSpectrum = viewModel.DimensionsViewModel.ColorScale.SelectedSpectrum;

            this.ColorScale_Steps = viewModel.DimensionsViewModel.ColorScale.Steps;

            // VariableColor is a single OfmColor converted with ToColor here, and it is restored
            // with ToOfmColor near the end of UpdateViewModel.
            this.ColorScale_VariableColor = viewModel.DimensionsViewModel.ColorScale.VariableColor.ToColor();

            this.VirtualPoints = new List<VirtualGeoPoint>();
            // Points are added without conversion; only the list object is new.
            foreach (VirtualGeoPoint item in viewModel.VirtualPoints)
            {
                this.VirtualPoints.Add(item);
            }

            this.PolygonClipPoints = new List<Point>();
            foreach (OfmPoint point in viewModel.PolygonClipPoints)
            {
                this.PolygonClipPoints.Add(new Point(point.X, point.Y));
            }

            this.VisualClipPoints = new List<Point>();
            foreach (var item in viewModel.VisualClipPoints)
            {
                this.VisualClipPoints.Add(new Point(item.X, item.Y));
            }
        }

        /// <summary>
        /// Writes every stored setting onto the view model, replacing its color spectrum, virtual
        /// points and clip point collections with new ones rather than editing the ones it holds.
        /// Only PolygonClipPoints is null-checked. ColorScale_CustomSpectrum, VirtualPoints and
        /// VisualClipPoints are iterated directly, so they must be non-null when this is called.
        /// </summary>
        public void UpdateViewModel(GeoAreaSeriesViewModel viewModel)
        {
            viewModel.GridType = this.GridType;

            viewModel.MaxGridSize.IsDefaultValue = this.MaxGridSize_IsDefaultValue;
            viewModel.MaxGridSize.CustomValue = this.MaxGridSize_CustomValue;

            viewModel.Neighbors.IsDefaultValue = this.Neighbors_IsDefaultValue;
            viewModel.Neighbors.CustomValue = this.Neighbors_CustomValue;

            viewModel.Radius.IsDefaultValue = this.Radius_IsDefaultValue;
            viewModel.Radius.CustomValue = this.Radius_CustomValue;

            viewModel.GridXMax.IsDefaultValue = this.GridXMax_IsDefaultValue;
            viewModel.GridXMax.CustomValue = this.GridXMax_CustomValue;

            viewModel.GridXMin.IsDefaultValue = this.GridXMin_IsDefaultValue;
            viewModel.GridXMin.CustomValue = this.GridXMin_CustomValue;

            viewModel.GridYMax.IsDefaultValue = this.GridYMax_IsDefaultValue;
            viewModel.GridYMax.CustomValue = this.GridYMax_CustomValue;

            viewModel.GridYMin.IsDefaultValue = this.GridYMin_IsDefaultValue;
            viewModel.GridYMin.CustomValue = this.GridYMin_CustomValue;

            viewModel.ColorByRangeMin = this.ColorByRangeMin;
            viewModel.ColorByRangeMax = this.ColorByRangeMax;

            viewModel.MinFilter = this.MinFilter;

            // Built as a fresh OfmList and assigned whole, so the view model's CustomSpectrum
            // property receives a new list object.
            OfmList<OfmColor> colorScale_CustomSpectrum = new OfmList<OfmColor>();
            foreach (var item in this.ColorScale_CustomSpectrum)
            {
                colorScale_CustomSpectrum.Add(item.ToOfmColor());
            }
            viewModel.DimensionsViewModel.ColorScale.CustomSpectrum = colorScale_CustomSpectrum;

            viewModel.DimensionsViewModel.ColorScale.Interpolation = this.ColorScale_Interpolation;

            viewModel.DimensionsViewModel.ColorScale.SelectedSpectrum = this.ColorScale_SelectedSpectrum;

            viewModel.DimensionsViewModel.ColorScale.Steps = this.ColorScale_Steps;

            viewModel.DimensionsViewModel.ColorScale.VariableColor = this.ColorScale_VariableColor.ToOfmColor();

            OfmList<VirtualGeoPoint> virtualPoints = new OfmList<VirtualGeoPoint>();
            foreach (var item in this.VirtualPoints)
            {
                virtualPoints.Add(item);
            }
            viewModel.VirtualPoints = virtualPoints;

            OfmList<OfmPoint> polygonPoints = new OfmList<OfmPoint>();
            // A missing PolygonClipPoints key leaves this null after deserialization. Replacing it
            // with an empty list, and storing that back on the state, gives the view model an
            // empty polygon instead of failing in the loop.
            this.PolygonClipPoints = this.PolygonClipPoints ?? new List<Point>();
            foreach (Point point in this.PolygonClipPoints)
            {
                polygonPoints.Add(new OfmPoint() { X = point.X, Y = point.Y });
            }
            viewModel.PolygonClipPoints = polygonPoints;


            // The view model takes visual clip points as a WPF PointCollection, so they are
            // rebuilt from the stored list rather than assigned.
            PointCollection visualPoints = new PointCollection();
            foreach (var item in this.VisualClipPoints)
            {
                visualPoints.Add(new Point(item.X, item.Y));
            }
            viewModel.VisualClipPoints = visualPoints;
        }
    }
}
