/*
 * Defines the heat-layer settings of a geo chart series. Each setting is kept through the base
 * class's GetPropertyValue and SetPropertyValue, keyed by the property's own name. The constructor
 * gives every setting a default, including a Dimensions object with colour and size ranges and a
 * colour scale. CreateOfmType then registers these settings with the type builder after the base
 * class's own registrations, and marks each one hidden from both the properties pane and the
 * ribbon.
 */
using Velroren.Production.Ofm.Api;
using Velroren.Production.Ofm.Api.PlugIn;
using Velroren.Production.Ofm.Charts.Common.Models;
using Velroren.Production.Ofm.Charts.Mapping.Shape;
using Velroren.Production.Ofm.Common.Extensions;
using Infragistics.Controls.Maps;
using System.Windows.Media;

namespace Velroren.Production.Ofm.Charts.Mapping.Model
{
    public class GeoHeatSeriesModel : GeoSeriesModel
    {
        #region Properties

        /// <summary>
        /// Fixed to GeoLayer.Heat with no setter, so every instance reports the same layer.
        /// </summary>
        public override GeoLayer Layer => GeoLayer.Heat;

        /// <summary>
        /// The three point actions hold enum member names as text; the constructor sets each one to
        /// GeoPointAction.Global.ToString(), which yields "Global".
        /// </summary>
        public string PointSizeAction
        {
            get { return GetPropertyValue<string>(nameof(PointSizeAction)); }
            set { SetPropertyValue(value, nameof(PointSizeAction)); }
        }

        public string PointColorAction
        {
            get { return GetPropertyValue<string>(nameof(PointColorAction)); }
            set { SetPropertyValue(value, nameof(PointColorAction)); }
        }

        public string PointShapeAction
        {
            get { return GetPropertyValue<string>(nameof(PointShapeAction)); }
            set { SetPropertyValue(value, nameof(PointShapeAction)); }
        }

        /// <summary>
        /// The constructor leaves this setting unset, unlike every other setting declared here.
        /// </summary>
        public bool SplitOverlaps
        {
            get { return GetPropertyValue<bool>(nameof(SplitOverlaps)); }
            set { SetPropertyValue(value, nameof(SplitOverlaps)); }
        }

        /// <summary>
        /// Defaults to 5 in the constructor. DefaultShape and ChartType also hold enum names,
        /// starting as "Circle" and "Point".
        /// </summary>
        public int DefaultRadius
        {
            get { return GetPropertyValue<int>(nameof(DefaultRadius)); }
            set { SetPropertyValue(value, nameof(DefaultRadius)); }
        }

        public string DefaultShape
        {
            get { return GetPropertyValue<string>(nameof(DefaultShape)); }
            set { SetPropertyValue(value, nameof(DefaultShape)); }
        }

        public string ChartType
        {
            get { return GetPropertyValue<string>(nameof(ChartType)); }
            set { SetPropertyValue(value, nameof(ChartType)); }
        }

        public Dimensions Dimensions
        {
            get { return GetPropertyValue<Dimensions>(nameof(Dimensions)); }
            set { SetPropertyValue(value, nameof(Dimensions)); }
        }

        #endregion

        #region ctor

        public GeoHeatSeriesModel()
        {
            DefaultRadius = 5;
            DefaultShape = GeoShape.Circle.ToString();
            ChartType = GeoChartType.Point.ToString();
            PointColorAction = GeoPointAction.Global.ToString();
            PointSizeAction = GeoPointAction.Global.ToString();
            PointShapeAction = GeoPointAction.Global.ToString();
            // IsVisible and LabelNameType are not declared in this class, but the constructor
            // gives them defaults here as well.
            IsVisible = true;
            LabelNameType = CompletionLabelType.EntityName.ToString();
            // Min values start blue with size 0 and max values start red with size 15. The default
            // and custom versions are equal, and every IsDefault flag is true.
            Dimensions = new Dimensions(50)
            {
                DefaultMinColor = Colors.Blue.ToOfmColor(),
                CustomMinColor = Colors.Blue.ToOfmColor(),
                DefaultMaxColor = Colors.Red.ToOfmColor(),
                CustomMaxColor = Colors.Red.ToOfmColor(),
                IsDefaultMinColor = true,
                IsDefaultMaxColor = true,
                CustomMinSize = 0,
                DefaultMinSize = 0,
                CustomMaxSize = 15,
                DefaultMaxSize = 15,
                IsDefaultMinSize = true,
                IsDefaultMaxSize = true
            };
            // Set on the Dimensions object after it is built, with 15 steps, a spectrum stored by
            // enum name, and gray as the variable colour.
            Dimensions.ColorScale = new OfmColorScale(50)
            {
                Steps = 15,
                SelectedSpectrum = ColorSpectrum.ColorWheelFullRangeWithWhiteInMiddle.ToString(),
                VariableColor = Colors.Gray.ToOfmColor()
            };
        }


        #endregion

        #region create type

        /// <summary>
        /// The base call comes first, so its registrations precede these. All eight settings
        /// declared here are then added, each with both visibility flags set to false.
        /// </summary>
        protected override void CreateOfmType(OfmTypeBuilder typeBuilder)
        {
            base.CreateOfmType(typeBuilder);
            typeBuilder.AddProperty(this, x => x.ChartType).SetShowInPropertiesPane(false).SetShowInRibbon(false);
            typeBuilder.AddProperty(this, x => x.DefaultRadius).SetShowInPropertiesPane(false).SetShowInRibbon(false);
            typeBuilder.AddProperty(this, x => x.DefaultShape).SetShowInPropertiesPane(false).SetShowInRibbon(false);
            typeBuilder.AddProperty(this, x => x.SplitOverlaps).SetShowInPropertiesPane(false).SetShowInRibbon(false);
            typeBuilder.AddProperty(this, x => x.PointColorAction).SetShowInPropertiesPane(false).SetShowInRibbon(false);
            typeBuilder.AddProperty(this, x => x.PointShapeAction).SetShowInPropertiesPane(false).SetShowInRibbon(false);
            typeBuilder.AddProperty(this, x => x.PointSizeAction).SetShowInPropertiesPane(false).SetShowInRibbon(false);
            typeBuilder.AddProperty(this, x => x.Dimensions).SetShowInPropertiesPane(false).SetShowInRibbon(false);
        }

        #endregion

      
    }
}
