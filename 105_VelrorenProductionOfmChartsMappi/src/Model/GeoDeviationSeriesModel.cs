/*
 * Holds the settings for a map layer that draws well deviation paths as red, solid, one-unit-thick
 * lines. The constructor seeds every setting except the two depth variable names. Each property
 * reads and writes a value stored under its own name through the base class's GetPropertyValue and
 * SetPropertyValue. CreateOfmType then registers all eight properties with the type builder, after
 * the base registration, with each hidden from the properties pane and the ribbon.
 */
using Velroren.Production.Ofm.Api.PlugIn;
using Velroren.Production.Ofm.Charts.Common;
using Velroren.Production.Ofm.Charts.Common.Models;
using Velroren.Production.Ofm.Common;
using Velroren.Production.Ofm.Common.Extensions;
using Velroren.Production.Ofm.Common.Models;
using Velroren.Production.Ofm.Common.Series;

namespace Velroren.Production.Ofm.Charts.Mapping.Model
{
    /// <summary>
    /// Binds to the deviation layer through the Layer override; everything else is styling and
    /// depth-range state.
    /// </summary>
    public class GeoDeviationSeriesModel : GeoSeriesModel
    {
        public override GeoLayer Layer => GeoLayer.Deviation;

        public GeoDeviationSeriesModel()
        {
            IsVisible = true;
            Opacity = 1;

            // Enum values are stored as their names (here the All member of DeviationDisplay), so
            // renaming an enum member changes the stored text and breaks matching against saved
            // values.
            DeviationLocation = DeviationDisplay.All.ToString();
            IsDefaultGridStyle = true;
            // Default and custom halves start identical, so the line looks the same whichever half
            // is in effect until one is edited.
            LineColor = new OfmCompoundColor { DefaultColor = OfmColorExtensions.ToOfmColor(System.Windows.Media.Colors.Red), CustomColor = OfmColorExtensions.ToOfmColor(System.Windows.Media.Colors.Red) };
            LineThickness = new OfmCompoundValue<int> { DefaultValue = 1, CustomValue = 1 };
            LineType = new OfmCompoundValue<string> { DefaultValue = OfmLineType.Solid.ToString(), CustomValue = OfmLineType.Solid.ToString() };
            // Sizes run from 1 to 10 for both default and custom bounds, coloured on a 16-step
            // discrete scale with flat interpolation; min must stay below max for a usable range.
            Dimensions = new Dimensions(50) { ColorScale = { SelectedSpectrum = ColorSpectrum.Discrete.ToString(), Steps = 16, Interpolation = ColorInterpolation.Flat.ToString() }, DefaultMaxSize = 10, CustomMaxSize = 10, DefaultMinSize = 1, CustomMinSize = 1 };
        }

        /// <summary>
        /// The string key in the getter and setter must match the key used by the other accessor,
        /// otherwise reads and writes land on different entries.
        /// </summary>
        public bool IsDefaultGridStyle
        {
            get { return GetPropertyValue<bool>("IsDefaultGridStyle"); }
            set { SetPropertyValue<bool>(value, "IsDefaultGridStyle"); }
        }

        public OfmCompoundValue<string> LineType
        {
            get { return GetPropertyValue<OfmCompoundValue<string>>("LineType"); }
            set { SetPropertyValue<OfmCompoundValue<string>>(value, "LineType"); }
        }

        public OfmCompoundValue<int> LineThickness
        {
            get { return GetPropertyValue<OfmCompoundValue<int>>("LineThickness"); }
            set { SetPropertyValue<OfmCompoundValue<int>>(value, "LineThickness"); }
        }

        public OfmCompoundColor LineColor
        {
            get { return GetPropertyValue<OfmCompoundColor>("LineColor"); }
            set { SetPropertyValue<OfmCompoundColor>(value, "LineColor"); }
        }

        public string DeviationLocation
        {
            get { return GetPropertyValue<string>("DeviationLocation"); }
            set { SetPropertyValue<string>(value, "DeviationLocation"); }
        }

        /// <summary>
        /// The two depth variable names are not set in the constructor, so they hold whatever the
        /// property store returns until assigned.
        /// </summary>
        public string StartDepthVariableName
        {
            get { return GetPropertyValue<string>("StartDepthVariableName"); }
            set { SetPropertyValue<string>(value, "StartDepthVariableName"); }
        }

        public string EndDepthVariableName
        {
            get { return GetPropertyValue<string>("EndDepthVariableName"); }
            set { SetPropertyValue<string>(value, "EndDepthVariableName"); }
        }

        public Dimensions Dimensions
        {
            get { return GetPropertyValue<Dimensions>("Dimensions"); }
            set { SetPropertyValue<Dimensions>(value, "Dimensions"); }
        }

        /// <summary>
        /// Base registration runs first so the inherited properties are declared before these
        /// layer-specific ones.
        /// </summary>
        protected override void CreateOfmType(Api.PlugIn.OfmTypeBuilder typeBuilder)
        {
            base.CreateOfmType(typeBuilder);

            // Every property here is registered but hidden from both the properties pane and the
            // ribbon, so any UI that edits them has to do so outside those two surfaces.
            typeBuilder.AddProperty(this, x => x.LineType).SetShowInPropertiesPane(false).SetShowInRibbon(false);
            typeBuilder.AddProperty(this, x => x.LineThickness).SetShowInPropertiesPane(false).SetShowInRibbon(false);
            typeBuilder.AddProperty(this, x => x.LineColor).SetShowInPropertiesPane(false).SetShowInRibbon(false);
            typeBuilder.AddProperty(this, x => x.DeviationLocation).SetShowInPropertiesPane(false).SetShowInRibbon(false);
            typeBuilder.AddProperty(this, x => x.IsDefaultGridStyle).SetShowInPropertiesPane(false).SetShowInRibbon(false);
            typeBuilder.AddProperty(this, x => x.StartDepthVariableName).SetShowInPropertiesPane(false).SetShowInRibbon(false);
            typeBuilder.AddProperty(this, x => x.EndDepthVariableName).SetShowInPropertiesPane(false).SetShowInRibbon(false);
            typeBuilder.AddProperty(this, x => x.Dimensions).SetShowInPropertiesPane(false).SetShowInRibbon(false);
        }
    }
}
