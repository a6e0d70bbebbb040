/*
 * Holds the settings for a chart crosshair: an X and a Y position, line thickness, visibility and
 * color. Each value is kept in the base class's property store through
 * GetPropertyValue/SetPropertyValue. CreateOfmType registers all five with the type builder,
 * hidden from both the properties pane and the ribbon.
 */
using System;
using System.Windows.Media;
using Velroren.Production.Ofm.Api.PlugIn;
using Velroren.Production.Ofm.Common.Extensions;

namespace Velroren.Production.Ofm.Charts.Common.Models
{
    public class CrossHair:AnalysisProperty<CrossHair>
    {
	    public CompoundDoubleProperty X
	    {
		    // Unlike the other properties here, X and Y pass their property name to the store
		    // explicitly.
		    get => GetPropertyValue<CompoundDoubleProperty>(nameof(X));
		    set => SetPropertyValue(value, nameof(X));
	    }

	    public CompoundDoubleProperty Y
	    {
			get => GetPropertyValue<CompoundDoubleProperty>(nameof(Y));
		    set => SetPropertyValue(value, nameof(Y));
	    }

		public Double Thickness
	    {
		    get => GetPropertyValue<Double>();
		    set => SetPropertyValue(value);
	    }

		/// <summary>
		/// YES/NO
		/// </summary>
		public Boolean IsVisible
	    {
		    get => GetPropertyValue<Boolean>();
		    set => SetPropertyValue(value);
	    }

	    public OfmColor Color
	    {
		    get => GetPropertyValue<OfmColor>();
		    set
		    {
			    // Skips the store write when the old and new colors convert to the same Color, so
			    // the two are compared by their converted value rather than by reference; if
			    // either side is null, the value is always stored.
			    if (value != null && Color != null && value.ToColor() == Color.ToColor())
				    return;
			    SetPropertyValue(value);
		    }
	    }

	    /// <summary>
	    /// Both axes start as fresh CompoundDoubleProperty objects whose IsDefault is true, so
	    /// X.Value and Y.Value give each axis's DefaultValue until IsDefault is cleared and a
	    /// UserValue is set.
	    /// </summary>
	    public CrossHair()
	    {
		    Color = Colors.Black.ToOfmColor();
		    Thickness = 2;
		    IsVisible = false;
		    X = new CompoundDoubleProperty();
		    Y = new CompoundDoubleProperty();
	    }

		/// <summary>
		/// Registers every crosshair property with the builder; each call chain hides that property
		/// from the properties pane and the ribbon.
		/// </summary>
		protected override void CreateOfmType(OfmTypeBuilder typeBuilder)
		{
			typeBuilder.AddProperty(this, x => x.IsVisible, nameof(IsVisible)).SetShowInPropertiesPane(false).SetShowInRibbon(false);
			typeBuilder.AddProperty(this, x => x.Color, nameof(Color)).SetShowInPropertiesPane(false).SetShowInRibbon(false);
			typeBuilder.AddProperty(this, x => x.Thickness, nameof(Thickness)).SetShowInPropertiesPane(false).SetShowInRibbon(false);
			typeBuilder.AddProperty(this, x => x.X, nameof(X)).SetShowInPropertiesPane(false).SetShowInRibbon(false);
			typeBuilder.AddProperty(this, x => x.Y, nameof(Y)).SetShowInPropertiesPane(false).SetShowInRibbon(false);
	    }
    }
}
