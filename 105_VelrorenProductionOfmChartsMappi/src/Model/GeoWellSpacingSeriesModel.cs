// Written for this build: the first commit uses this model of the map's well-spacing layer but no
// part holds it. Only the members that its callers use.
using System.Windows.Media;
using Velroren.Production.Ofm.Api.PlugIn;
using Velroren.Production.Ofm.Charts.Mapping.Shape;
using Velroren.Production.Ofm.Common.Extensions;
using Velroren.Production.Ofm.Common.Models;

namespace Velroren.Production.Ofm.Charts.Mapping.Model
{
    /// <summary>
    /// Settings of the well-spacing layer: a circle of the drainage area around each well, and
    /// optionally the Voronoi cells of the wells.
    /// </summary>
    public class GeoWellSpacingSeriesModel : GeoSeriesModel
    {
        public GeoWellSpacingSeriesModel()
        {
            IsVisible = true;
            DefaultRadius = 10;
            DefaultBubbleSize = 10;
            DefaultShape = GeoShape.Circle.ToString();
            AreaUnit = string.Empty;
            PointColorAction = GeoPointAction.Global.ToString();
            PointSizeAction = GeoPointAction.Global.ToString();
            PointShapeAction = GeoPointAction.Global.ToString();
            FillColor = new OfmCompoundColor { DefaultColor = Colors.Blue.ToOfmColor(), CustomColor = Colors.Blue.ToOfmColor() };
            VoronoiColor = new OfmCompoundColor { DefaultColor = Colors.Black.ToOfmColor(), CustomColor = Colors.Black.ToOfmColor() };
            VoronoiLineWidth = 1;
            Offsets = new OfmList<GeoPointOffset>();
        }

        public override GeoLayer Layer => GeoLayer.WellSpacing;

        public string PointSizeAction
        {
            get => GetPropertyValue<string>();
            set => SetPropertyValue(value);
        }

        public string PointColorAction
        {
            get => GetPropertyValue<string>();
            set => SetPropertyValue(value);
        }

        public string PointShapeAction
        {
            get => GetPropertyValue<string>();
            set => SetPropertyValue(value);
        }

        /// <summary>The drainage area of a well, in AreaUnit.</summary>
        public double Area
        {
            get => GetPropertyValue<double>();
            set => SetPropertyValue(value);
        }

        public string AreaUnit
        {
            get => GetPropertyValue<string>();
            set => SetPropertyValue(value);
        }

        public bool ShowVoronoi
        {
            get => GetPropertyValue<bool>();
            set => SetPropertyValue(value);
        }

        public bool SplitOverlaps
        {
            get => GetPropertyValue<bool>();
            set => SetPropertyValue(value);
        }

        public int DefaultRadius
        {
            get => GetPropertyValue<int>();
            set => SetPropertyValue(value);
        }

        public int DefaultBubbleSize
        {
            get => GetPropertyValue<int>();
            set => SetPropertyValue(value);
        }

        public string DefaultShape
        {
            get => GetPropertyValue<string>();
            set => SetPropertyValue(value);
        }

        public OfmCompoundColor FillColor
        {
            get => GetPropertyValue<OfmCompoundColor>();
            set => SetPropertyValue(value);
        }

        public OfmCompoundColor VoronoiColor
        {
            get => GetPropertyValue<OfmCompoundColor>();
            set => SetPropertyValue(value);
        }

        public int VoronoiLineWidth
        {
            get => GetPropertyValue<int>();
            set => SetPropertyValue(value);
        }

        public bool LockDefaultColor
        {
            get => GetPropertyValue<bool>();
            set => SetPropertyValue(value);
        }

        public OfmList<GeoPointOffset> Offsets
        {
            get => GetPropertyValue<OfmList<GeoPointOffset>>();
            set => SetPropertyValue(value);
        }

        protected override void CreateOfmType(OfmTypeBuilder typeBuilder)
        {
            base.CreateOfmType(typeBuilder);
            typeBuilder.AddProperty(this, x => x.PointSizeAction, nameof(PointSizeAction), null).SetShowInPropertiesPane(false).SetShowInRibbon(false);
            typeBuilder.AddProperty(this, x => x.PointColorAction, nameof(PointColorAction), null).SetShowInPropertiesPane(false).SetShowInRibbon(false);
            typeBuilder.AddProperty(this, x => x.PointShapeAction, nameof(PointShapeAction), null).SetShowInPropertiesPane(false).SetShowInRibbon(false);
            typeBuilder.AddProperty(this, x => x.Area, nameof(Area), null).SetShowInPropertiesPane(false).SetShowInRibbon(false);
            typeBuilder.AddProperty(this, x => x.AreaUnit, nameof(AreaUnit), null).SetShowInPropertiesPane(false).SetShowInRibbon(false);
            typeBuilder.AddProperty(this, x => x.ShowVoronoi, nameof(ShowVoronoi), null).SetShowInPropertiesPane(false).SetShowInRibbon(false);
            typeBuilder.AddProperty(this, x => x.SplitOverlaps, nameof(SplitOverlaps), null).SetShowInPropertiesPane(false).SetShowInRibbon(false);
            typeBuilder.AddProperty(this, x => x.DefaultRadius, nameof(DefaultRadius), null).SetShowInPropertiesPane(false).SetShowInRibbon(false);
            typeBuilder.AddProperty(this, x => x.DefaultBubbleSize, nameof(DefaultBubbleSize), null).SetShowInPropertiesPane(false).SetShowInRibbon(false);
            typeBuilder.AddProperty(this, x => x.DefaultShape, nameof(DefaultShape), null).SetShowInPropertiesPane(false).SetShowInRibbon(false);
            typeBuilder.AddProperty(this, x => x.FillColor, nameof(FillColor), null).SetShowInPropertiesPane(false).SetShowInRibbon(false);
            typeBuilder.AddProperty(this, x => x.VoronoiColor, nameof(VoronoiColor), null).SetShowInPropertiesPane(false).SetShowInRibbon(false);
            typeBuilder.AddProperty(this, x => x.VoronoiLineWidth, nameof(VoronoiLineWidth), null).SetShowInPropertiesPane(false).SetShowInRibbon(false);
            typeBuilder.AddProperty(this, x => x.LockDefaultColor, nameof(LockDefaultColor), null).SetShowInPropertiesPane(false).SetShowInRibbon(false);
            typeBuilder.AddProperty(this, x => x.Offsets, nameof(Offsets), null).SetShowInPropertiesPane(false).SetShowInRibbon(false);
        }
    }
}
