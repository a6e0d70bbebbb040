/*
 * Holds the settings for a gridded surface layer, each stored by name in the base property bag
 * through GetPropertyValue and SetPropertyValue. The constructor fills in every default, including
 * the color scale inside Dimensions, and picks the opacity from Layer. Because Layer is virtual,
 * grid and contour subclasses get different opacities from this same constructor. CreateOfmType
 * registers all eighteen declared properties with the type builder and hides each one from the
 * properties pane and the ribbon, so they can only be edited through other code.
 */
using Velroren.Production.Ofm.Api.PlugIn;
using Velroren.Production.Ofm.Charts.Common;
using Velroren.Production.Ofm.Charts.Common.Models;
using Velroren.Production.Ofm.Common.Models;
using System.Linq.Expressions;
using Velroren.Production.Ofm.Common;



namespace Velroren.Production.Ofm.Charts.Mapping.Model
{
    /// <summary>
    /// Property bag for the Grid element of the <see cref="GeoMap"/>.
    /// </summary>
    public class GeoAreaSeriesModel : GeoSeriesModel
    {

        #region Constructor

        /// <summary>
        /// Default constructor.
        /// </summary>
        public GeoAreaSeriesModel()
        {
            IsVisible = true;
            // Grid type is stored as the enum name string, here "NearestNeighbor". Code reading it
            // back must parse that name.
            GridType = GeoGridType.NearestNeighbor.ToString();
            ColorByRangeMin = 0;
            ColorByRangeMax = 100;
            // Each compound value starts with identical default and custom parts. For example,
            // MaxGridSize has 50 for both.
            MaxGridSize = new OfmCompoundValue<int> { DefaultValue = 50, CustomValue = 50 };
            Neighbors = new OfmCompoundValue<int> { DefaultValue = 5, CustomValue = 5 };
            MaxColors = new OfmCompoundValue<int>() { DefaultValue = 16, CustomValue = 16 };
            Radius = new OfmCompoundValue<double>() { DefaultValue = 3600000, CustomValue = 3600000 };
            // The four grid bounds get no values set, so they keep whatever OfmCompoundValue
            // starts with.
            GridXMin = new OfmCompoundValue<double>();
            GridXMax = new OfmCompoundValue<double>();
            GridYMin = new OfmCompoundValue<double>();
            GridYMax = new OfmCompoundValue<double>();
            MinFilter = -9999;
            // The nested ColorScale initializer has no "new", so it sets members on the ColorScale
            // object that Dimensions already built. That object must therefore be non-null after
            // the Dimensions constructor. Spectrum and interpolation are stored as enum name
            // strings, and Steps of 16 equals the MaxColors default.
            Dimensions = new Dimensions(50)
            {
                ColorScale =
                {
                    SelectedSpectrum = ColorSpectrum.Hot.ToString(),
                    Steps = 16,
                    Interpolation = ColorInterpolation.Hsl.ToString()
                }
            };

            // Layer is virtual, so this call reaches the subclass override even during
            // construction. A grid layer gets 0.8 and any other layer, such as contour, gets 1.
            // The override must therefore not depend on subclass fields set later in their own
            // constructors.
            Opacity = Layer == GeoLayer.Grid ? 0.8 : 1;

            // Point lists start empty rather than null, so callers can enumerate or add without a
            // null check.
            VisualClipPoints = new OfmList<OfmPoint>();
            PolygonClipPoints = new OfmList<OfmPoint>();
            VirtualPoints = new OfmList<VirtualGeoPoint>();
            ShowGridValues = false;
            // Contour line thickness defaults to 2 for both parts, and is set even on layers that
            // are not contours.
            ContourThickness = new OfmCompoundValue<double> { DefaultValue = 2, CustomValue = 2 };
        }

        #endregion

        #region	Properties

        /// <summary>
        /// Stored as a string rather than GeoGridType, so any value can be assigned here. Only
        /// names that match enum members will parse back.
        /// </summary>
        public string GridType
        {
            get { return GetPropertyValue<string>("GridType"); }
            set { SetPropertyValue(value, "GridType"); }
        }

        public bool ShowGridValues
        {
            get { return GetPropertyValue<bool>("ShowGridValues"); }
            set { SetPropertyValue(value, "ShowGridValues"); }
        }

        /// <summary>
        /// Together with ColorByRangeMax, this forms an integer range that defaults to 0 to 100.
        /// Neither setter checks that the minimum stays below the maximum.
        /// </summary>
        public int ColorByRangeMin
        {
            get { return GetPropertyValue<int>("ColorByRangeMin"); }
            set { SetPropertyValue(value, "ColorByRangeMin"); }
        }

        public int ColorByRangeMax
        {
            get { return GetPropertyValue<int>("ColorByRangeMax"); }
            set { SetPropertyValue(value, "ColorByRangeMax"); }
        }

        public OfmCompoundValue<double> GridXMin
        {
            get { return GetPropertyValue<OfmCompoundValue<double>>("GridXMin"); }
            set { SetPropertyValue(value, "GridXMin"); }
        }

        public OfmCompoundValue<double> GridXMax
        {
            get { return GetPropertyValue<OfmCompoundValue<double>>("GridXMax"); }
            set { SetPropertyValue(value, "GridXMax"); }
        }

        public OfmCompoundValue<double> GridYMin
        {
            get { return GetPropertyValue<OfmCompoundValue<double>>("GridYMin"); }
            set { SetPropertyValue(value, "GridYMin"); }
        }

        public OfmCompoundValue<double> GridYMax
        {
            get { return GetPropertyValue<OfmCompoundValue<double>>("GridYMax"); }
            set { SetPropertyValue(value, "GridYMax"); }
        }

        public OfmCompoundValue<int> MaxGridSize
        {
            get { return GetPropertyValue<OfmCompoundValue<int>>("MaxGridSize"); }
            set { SetPropertyValue(value, "MaxGridSize"); }
        }

        public OfmCompoundValue<int> Neighbors
        {
            get { return GetPropertyValue<OfmCompoundValue<int>>("Neighbors"); }
            set { SetPropertyValue(value, "Neighbors"); }
        }

        public OfmCompoundValue<int> MaxColors
        {
            get { return GetPropertyValue<OfmCompoundValue<int>>("MaxColors"); }
            set { SetPropertyValue(value, "MaxColors"); }
        }

        public OfmCompoundValue<double> Radius
        {
            get { return GetPropertyValue<OfmCompoundValue<double>>("Radius"); }
            set { SetPropertyValue(value, "Radius"); }
        }

        /// <summary>
        /// A double stored by name, initially -9999 from the constructor.
        /// </summary>
        public double MinFilter
        {
            get { return GetPropertyValue<double>("MinFilter"); }
            set { SetPropertyValue(value, "MinFilter"); }
        }

        /// <summary>
        /// Replacing Dimensions swaps the whole object, including its color scale, so the
        /// constructor's spectrum defaults are lost unless the new object has its own.
        /// </summary>
        public Dimensions Dimensions
        {
            get { return GetPropertyValue<Dimensions>("Dimensions"); }
            set { SetPropertyValue(value, "Dimensions"); }
        }

        /// <summary>
        /// PolygonClipPoints and VisualClipPoints are two separate point lists. Setting one does
        /// not change the other.
        /// </summary>
        public OfmList<OfmPoint> PolygonClipPoints
        {
            get { return GetPropertyValue<OfmList<OfmPoint>>("PolygonClipPoints"); }
            set { SetPropertyValue(value, "PolygonClipPoints"); }
        }

        /// <summary>
        /// Holds VirtualGeoPoint items rather than OfmPoint, unlike the two clip lists.
        /// </summary>
        public OfmList<VirtualGeoPoint> VirtualPoints
        {
            get { return GetPropertyValue<OfmList<VirtualGeoPoint>>("VirtualPoints"); }
            set { SetPropertyValue(value, "VirtualPoints"); }
        }

        public OfmList<OfmPoint> VisualClipPoints
        {
            get { return GetPropertyValue<OfmList<OfmPoint>>("VisualClipPoints"); }
            set { SetPropertyValue(value, "VisualClipPoints"); }
        }

        public OfmCompoundValue<double> ContourThickness
        {
            get { return GetPropertyValue<OfmCompoundValue<double>>("ContourThickness"); }
            set { SetPropertyValue(value, "ContourThickness"); }
        }

        #endregion

        #region	Overridden Methods

        /// <summary>
        /// Calls the base first so the inherited properties are registered before these.
        /// </summary>
        protected override void CreateOfmType(OfmTypeBuilder typeBuilder)
        {
            base.CreateOfmType(typeBuilder);

            // Registration order here differs from the declaration order above. Every property is
            // hidden the same way, so the order only affects the sequence in which the type
            // builder receives them.
            typeBuilder
                .AddProperty(this, x => x.GridType)
                .SetShowInPropertiesPane(false)
                .SetShowInRibbon(false);
            typeBuilder
                .AddProperty(this, x => x.ColorByRangeMin)
                .SetShowInPropertiesPane(false)
                .SetShowInRibbon(false);
            typeBuilder
                .AddProperty(this, x => x.ColorByRangeMax)
                .SetShowInPropertiesPane(false)
                .SetShowInRibbon(false);
            typeBuilder
                .AddProperty(this, x => x.GridXMin)
                .SetShowInPropertiesPane(false)
                .SetShowInRibbon(false);
            typeBuilder
                .AddProperty(this, x => x.GridXMax)
                .SetShowInPropertiesPane(false)
                .SetShowInRibbon(false);
            typeBuilder
                .AddProperty(this, x => x.GridYMin)
                .SetShowInPropertiesPane(false)
                .SetShowInRibbon(false);
            typeBuilder
                .AddProperty(this, x => x.GridYMax)
                .SetShowInPropertiesPane(false)
                .SetShowInRibbon(false);
            typeBuilder
                .AddProperty(this, x => x.MaxGridSize)
                .SetShowInPropertiesPane(false)
                .SetShowInRibbon(false);
            typeBuilder
                .AddProperty(this, x => x.Neighbors)
                .SetShowInPropertiesPane(false)
                .SetShowInRibbon(false);
            typeBuilder
                .AddProperty(this, x => x.Radius)
                .SetShowInPropertiesPane(false)
                .SetShowInRibbon(false);
            typeBuilder
                .AddProperty(this, x => x.MaxColors)
                .SetShowInPropertiesPane(false)
                .SetShowInRibbon(false);
            typeBuilder
                .AddProperty(this, x => x.Dimensions)
                .SetShowInPropertiesPane(false)
                .SetShowInRibbon(false);
            typeBuilder
                .AddProperty(this, x => x.MinFilter)
                .SetShowInPropertiesPane(false)
                .SetShowInRibbon(false);
            typeBuilder
                .AddProperty(this, x => x.PolygonClipPoints)
                .SetShowInPropertiesPane(false)
                .SetShowInRibbon(false);
            typeBuilder
                .AddProperty(this, x => x.VisualClipPoints)
                .SetShowInPropertiesPane(false)
                .SetShowInRibbon(false);
            typeBuilder
                .AddProperty(this, x => x.ShowGridValues)
                .SetShowInPropertiesPane(false)
                .SetShowInRibbon(false);
            typeBuilder
                .AddProperty(this, x => x.VirtualPoints)
                .SetShowInPropertiesPane(false)
                .SetShowInRibbon(false);
            // ContourThickness is registered on this base type, so both grid and contour
            // subclasses expose it even though they add no registrations of their own.
            typeBuilder
                .AddProperty(this, x => x.ContourThickness)
                .SetShowInPropertiesPane(false)
                .SetShowInRibbon(false);
        }

        #endregion
    }
}
