/*
 * Holds the settings of a bubble-layer geo chart series as named values, read and written through
 * the base class's GetPropertyValue and SetPropertyValue with string keys. The constructor seeds
 * defaults through those same setters: a point chart type, Dimensions built from 50, radius 10, a
 * blue fill, a circle shape, an empty offset list, "Global" for the colour, size and shape
 * actions, and the visibility and point-display flags. CreateOfmType first runs the base
 * registration, then registers every property declared here with the type builder, hidden from
 * both the properties pane and the ribbon. Enum-valued settings are kept as the strings their
 * ToString calls produce.
 */
using Velroren.Production.Ofm.Api.PlugIn;
using Velroren.Production.Ofm.Charts.Common.Models;
using Velroren.Production.Ofm.Charts.Mapping.Shape;
using Velroren.Production.Ofm.Common.Extensions;
using Velroren.Production.Ofm.Charts.Mapping.Model;
using Velroren.Production.Ofm.Common.Models;

namespace Velroren.Production.Ofm.Charts.Mapping.Model
{
    public class GeoBubbleSeriesModel : GeoSeriesModel
    {
        /// <summary>
        /// SplitOverlaps, LockDefaultColor and SynchronizeRange get no value here, so until set
        /// they return whatever the base store yields for a missing key.
        /// </summary>
        public GeoBubbleSeriesModel()
        {
            // The enum name is stored as text, so code that reads ChartType must compare it with,
            // or parse it back from, that name.
            ChartType = GeoChartType.Point.ToString();
            Dimensions = new Dimensions(50);
            DefaultRadius = 10;
            // DefaultColor and CustomColor both get the same converted WPF blue, so whichever half
            // a reader uses, a new series starts blue.
            FillColor = new OfmCompoundColor
            { DefaultColor = System.Windows.Media.Colors.Blue.ToOfmColor(), CustomColor = System.Windows.Media.Colors.Blue.ToOfmColor() }; //Default value changed to blue since we want to make default to blue.
            DefaultShape = GeoShape.Circle.ToString();
            // Offsets starts as an empty list rather than null, so code can enumerate it on a
            // fresh series without a null check.
            Offsets = new OfmList<GeoPointOffset>();
            // All three point actions start as the "Global" name, so colour, size and shape begin
            // from the series-wide settings (FillColor, DefaultRadius, DefaultShape) rather than
            // from per-point values.
            PointColorAction = GeoPointAction.Global.ToString();
            PointSizeAction = GeoPointAction.Global.ToString();
            PointShapeAction = GeoPointAction.Global.ToString();
            IsVisible = true;
            ShowEmptyPoints = false;
            ShowHollowPoints = false;
            ShowZeroPoints = true;
            ShowAllTooltips = false;
        }

        /// <summary>
        /// This fixed value tells the rest of the chart which layer this series model supplies.
        /// </summary>
        public override GeoLayer Layer => GeoLayer.Bubble;



        #region Bubble related properties

        /// <summary>
        /// Each accessor's key string equals its property name; if the two differ, the getter and
        /// setter use a slot other than the one that CreateOfmType registers by property.
        /// </summary>
        public string PointSizeAction
        {
            get { return GetPropertyValue<string>("PointSizeAction"); }
            set { SetPropertyValue(value, "PointSizeAction"); }
        }

        public string PointColorAction
        {
            get { return GetPropertyValue<string>("PointColorAction"); }
            set { SetPropertyValue(value, "PointColorAction"); }
        }

        public string PointShapeAction
        {
            get { return GetPropertyValue<string>("PointShapeAction"); }
            set { SetPropertyValue(value, "PointShapeAction"); }
        }

        public bool ShowEmptyPoints
        {
            get { return GetPropertyValue<bool>("ShowEmptyPoints"); }
            set { SetPropertyValue(value, "ShowEmptyPoints"); }
        }

        public bool ShowHollowPoints
        {
            get { return GetPropertyValue<bool>("ShowHollowPoints"); }
            set { SetPropertyValue(value, "ShowHollowPoints"); }
        }

        public bool ShowZeroPoints
        {
            get { return GetPropertyValue<bool>("ShowZeroPoints"); }
            set { SetPropertyValue(value, "ShowZeroPoints"); }
        }

        public bool SplitOverlaps
        {
            get { return GetPropertyValue<bool>("SplitOverlaps"); }
            set { SetPropertyValue(value, "SplitOverlaps"); }
        }

        /// <summary>
        /// DefaultRadius is an int, so fractional radii are not kept; the constructor sets 10.
        /// </summary>
        public int DefaultRadius
        {
            get { return GetPropertyValue<int>("DefaultRadius"); }
            set { SetPropertyValue(value, "DefaultRadius"); }
        }

        public string DefaultShape
        {
            get { return GetPropertyValue<string>("DefaultShape"); }
            set { SetPropertyValue(value, "DefaultShape"); }
        }

        /// <summary>
        /// ChartType is plain text, so any string can be stored, not only the names of GeoChartType
        /// members.
        /// </summary>
        public string ChartType
        {
            get { return GetPropertyValue<string>("ChartType"); }
            set { SetPropertyValue(value, "ChartType"); }
        }

        #endregion

        #region Common Properties

        /// <summary>
        /// FillColor holds both a default and a custom colour, and callers choose between them.
        /// </summary>
        public OfmCompoundColor FillColor
        {
            get { return GetPropertyValue<OfmCompoundColor>("FillColor"); }
            set { SetPropertyValue(value, "FillColor"); }
        }

        public OfmList<GeoPointOffset> Offsets
        {
            get { return GetPropertyValue<OfmList<GeoPointOffset>>("Offsets"); }
            set { SetPropertyValue(value, "Offsets"); }
        }

        public Dimensions Dimensions
        {
            get { return GetPropertyValue<Dimensions>("Dimensions"); }
            set { SetPropertyValue(value, "Dimensions"); }
        }

        public bool LockDefaultColor
        {
            get { return GetPropertyValue<bool>("LockDefaultColor"); }
            set { SetPropertyValue(value, "LockDefaultColor"); }
        }

        public bool ShowAllTooltips
        {
            get { return GetPropertyValue<bool>("ShowAllTooltips"); }
            set { SetPropertyValue(value, "ShowAllTooltips"); }
        }

        public bool SynchronizeRange
        {
            get { return GetPropertyValue<bool>("SynchronizeRange"); }
            set { SetPropertyValue(value, "SynchronizeRange"); }
        }

        #endregion

        #region Base Method Override

        /// <summary>
        /// Calling the base method first registers the inherited properties before the ones
        /// declared here. A property added to this class must also be added below, or the builder
        /// will not register it.
        /// </summary>
        protected override void CreateOfmType(OfmTypeBuilder typeBuilder)
        {
            base.CreateOfmType(typeBuilder);

            //Region for general bubbles
            typeBuilder.AddProperty(this, x => x.ChartType).SetShowInPropertiesPane(false).SetShowInRibbon(false);
            // Every registration in this method sets both SetShowInPropertiesPane and
            // SetShowInRibbon to false, so none of these settings appear in the properties pane or
            // the ribbon.
            typeBuilder.AddProperty(this, x => x.FillColor).SetShowInPropertiesPane(false).SetShowInRibbon(false);
            typeBuilder.AddProperty(this, x => x.DefaultRadius).SetShowInPropertiesPane(false).SetShowInRibbon(false);
            typeBuilder.AddProperty(this, x => x.DefaultShape).SetShowInPropertiesPane(false).SetShowInRibbon(false);
            typeBuilder.AddProperty(this, x => x.SplitOverlaps).SetShowInPropertiesPane(false).SetShowInRibbon(false);

            //Bubble related property
            typeBuilder.AddProperty(this, x => x.PointColorAction).SetShowInPropertiesPane(false).SetShowInRibbon(false);
            typeBuilder.AddProperty(this, x => x.PointShapeAction).SetShowInPropertiesPane(false).SetShowInRibbon(false);
            typeBuilder.AddProperty(this, x => x.PointSizeAction).SetShowInPropertiesPane(false).SetShowInRibbon(false);
            // Dimensions and Offsets are object-valued properties, registered through the same
            // call as the string and bool ones.
            typeBuilder.AddProperty(this, x => x.Dimensions).SetShowInPropertiesPane(false).SetShowInRibbon(false);
            typeBuilder.AddProperty(this, x => x.Offsets).SetShowInPropertiesPane(false).SetShowInRibbon(false);
            typeBuilder.AddProperty(this, x => x.LockDefaultColor).SetShowInPropertiesPane(false).SetShowInRibbon(false);
            typeBuilder.AddProperty(this, x => x.ShowAllTooltips).SetShowInPropertiesPane(false).SetShowInRibbon(false);
            typeBuilder.AddProperty(this, x => x.ShowEmptyPoints).SetShowInPropertiesPane(false).SetShowInRibbon(false);
            typeBuilder.AddProperty(this, x => x.ShowZeroPoints).SetShowInPropertiesPane(false).SetShowInRibbon(false);
            typeBuilder.AddProperty(this, x => x.ShowHollowPoints).SetShowInPropertiesPane(false).SetShowInRibbon(false);
            // SynchronizeRange is the last registration and, like SplitOverlaps and
            // LockDefaultColor, has no constructor default.
            typeBuilder.AddProperty(this, x => x.SynchronizeRange).SetShowInPropertiesPane(false).SetShowInRibbon(false);
        }

        #endregion
    }
}
