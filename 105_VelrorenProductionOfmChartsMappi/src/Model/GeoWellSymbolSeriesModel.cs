/*
 * Holds the settings for a well-symbol point layer on a map chart. Each settable property is kept
 * in the base class's named store through GetPropertyValue and SetPropertyValue, keyed by a
 * string. The constructor seeds defaults: point chart type, dimensions built from 50, an empty
 * offsets list, global color, size and shape actions, radius 10, the well-symbol shape, and
 * visible. CreateOfmType adds this class's properties to the type builder after the base class
 * adds its own, and hides all of them from the properties pane and the ribbon.
 */
using Velroren.Production.Ofm.Api.PlugIn;
using Velroren.Production.Ofm.Charts.Common.Models;
using Velroren.Production.Ofm.Charts.Mapping.Shape;

namespace Velroren.Production.Ofm.Charts.Mapping.Model
{
    public class GeoWellSymbolSeriesModel : GeoSeriesModel
    {
        public override GeoLayer Layer
        {
            // Returns a constant instead of reading the property store, so every instance reports
            // the well-symbol layer and no setter can change it.
            get { return GeoLayer.WellSymbol; }
        }

        public GeoWellSymbolSeriesModel()
        {
            // Enum choices are stored as their name strings; for example GeoChartType.Point is
            // kept as "Point".
            ChartType = GeoChartType.Point.ToString();
            Dimensions = new Dimensions(50);

            // Starts with an empty list rather than null, so the Offsets getter returns a usable
            // list on a new instance.
            Offsets = new OfmList<GeoPointOffset>();
            // All three actions start with the same Global name and are stored as separate
            // strings, so each can be changed on its own.
            PointColorAction = GeoPointAction.Global.ToString();
            PointSizeAction = GeoPointAction.Global.ToString();
            PointShapeAction = GeoPointAction.Global.ToString();
            DefaultRadius = 10;
            DefaultShape = GeoShape.WellSymbol.ToString();
            IsVisible = true;


        }

        public string PointSizeAction
        {
            // This key must match the one passed to SetPropertyValue and the name registered in
            // CreateOfmType. A different spelling reads or writes a separate entry.
            get { return GetPropertyValue<string>("PointSizeAction");}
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

        public bool SplitOverlaps
        {
            get { return GetPropertyValue<bool>("SplitOverlaps"); }
            set { SetPropertyValue(value, "SplitOverlaps"); }
        }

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

        public string ChartType 
        {
            get { return GetPropertyValue<string>("ChartType"); }
            set { SetPropertyValue(value, "ChartType"); }
        }

        public OfmList<GeoPointOffset> Offsets
        {
            get { return GetPropertyValue<OfmList<GeoPointOffset>>("Offsets"); }
            set { SetPropertyValue(value, "Offsets"); }
        }

        public Dimensions Dimensions
        {
            get{return GetPropertyValue<Dimensions>("Dimensions");}
            set { SetPropertyValue(value, "Dimensions"); }
        }

        public bool LockDefaultColor
        {
            get { return GetPropertyValue<bool>("LockDefaultColor"); }
            set { SetPropertyValue(value, "LockDefaultColor"); }
        }


        protected override void CreateOfmType(OfmTypeBuilder typeBuilder)
        {
            // The base registrations run first, and then this class's ten properties are appended.
            base.CreateOfmType(typeBuilder);
            // Each registration takes a lambda and a name that repeats the property key, and hides
            // the property from both the properties pane and the ribbon, so neither one offers it
            // for editing.
            typeBuilder.AddProperty<GeoWellSymbolSeriesModel, string>(this, x => x.ChartType, "ChartType").SetShowInPropertiesPane(false).SetShowInRibbon(false);
            typeBuilder.AddProperty<GeoWellSymbolSeriesModel, int>(this, x => x.DefaultRadius, "DefaultRadius").SetShowInPropertiesPane(false).SetShowInRibbon(false);
            typeBuilder.AddProperty<GeoWellSymbolSeriesModel, string>(this, x => x.DefaultShape, "DefaultShape").SetShowInPropertiesPane(false).SetShowInRibbon(false);
            typeBuilder.AddProperty<GeoWellSymbolSeriesModel, bool>(this, x => x.SplitOverlaps, "SplitOverlaps").SetShowInPropertiesPane(false).SetShowInRibbon(false);
            typeBuilder.AddProperty<GeoWellSymbolSeriesModel, string>(this, x => x.PointColorAction, "PointColorAction").SetShowInPropertiesPane(false).SetShowInRibbon(false);
            typeBuilder.AddProperty<GeoWellSymbolSeriesModel, string>(this, x => x.PointShapeAction, "PointShapeAction").SetShowInPropertiesPane(false).SetShowInRibbon(false);
            typeBuilder.AddProperty<GeoWellSymbolSeriesModel, string>(this, x => x.PointSizeAction, "PointSizeAction").SetShowInPropertiesPane(false).SetShowInRibbon(false);
            typeBuilder.AddProperty<GeoWellSymbolSeriesModel, Dimensions>(this, x => x.Dimensions, "Dimensions").SetShowInPropertiesPane(false).SetShowInRibbon(false);
            typeBuilder.AddProperty<GeoWellSymbolSeriesModel, OfmList<GeoPointOffset>>(this, x => x.Offsets, "Offsets").SetShowInPropertiesPane(false).SetShowInRibbon(false);
            // LockDefaultColor is not set in the constructor, so it starts as whatever the store
            // returns for an unset bool.
            typeBuilder.AddProperty<GeoWellSymbolSeriesModel, bool>(this, x => x.LockDefaultColor, "LockDefaultColor").SetShowInPropertiesPane(false).SetShowInRibbon(false);

        }
    }
}
