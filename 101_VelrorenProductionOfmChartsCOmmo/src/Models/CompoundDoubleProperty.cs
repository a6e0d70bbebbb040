using System;
using Velroren.Production.Ofm.Api.PlugIn;

namespace Velroren.Production.Ofm.Charts.Common.Models
{
    /// <summary>
    /// Stores a double so that it can result the default value or the user selected one
    /// </summary>
    public class CompoundDoubleProperty : AnalysisProperty<CompoundDoubleProperty>
    {
	    /// <summary>
	    /// A new instance reads its DefaultValue, which is unset until assigned, because IsDefault
	    /// starts true and no user value exists.
	    /// </summary>
	    public CompoundDoubleProperty()
	    {
		    IsDefault = true;
		    IsUserValueSet = false;
	    }

	    /// <summary>
	    /// TRUE = return the default value
	    /// </summary>
	    public Boolean IsDefault
	    {
		    get => GetPropertyValue<Boolean>();
		    set => SetPropertyValue(value);
	    }

	    /// <summary>
	    /// Returns Default Value - if IsDefault is true
	    /// Returns User Value = if IsUserValueSet is true and IsDefault false
	    /// Return Default Value - if none of the above two conditions are true
	    /// </summary>
	    public Double Value
	    {
		    get
		    {
			    // IsDefault overrides a stored user value. Turning it back off brings the earlier
			    // UserValue back without setting it again.
			    if (IsDefault)
				    return DefaultValue;

			    // With IsDefault false but no user value ever set, DefaultValue is still returned.
			    // For example, DefaultValue 2 and UserValue 0 that was never assigned give 2, not
			    // 0.
			    if (IsUserValueSet)
				    return UserValue;

				return DefaultValue;
			}
	    }

	    /// <summary>
	    /// Value set by the Developer
	    /// </summary>
	    public Double DefaultValue
	    {
		    get => GetPropertyValue<Double>();
		    set => SetPropertyValue(value);
	    }

	    /// <summary>
	    /// Value chosen by the user
	    /// </summary>
	    public Double UserValue
	    {
		    get => GetPropertyValue<Double>();
		    set
		    {
			    // Any assignment counts as a user choice, including a value equal to the default
			    // or zero. Only setting IsUserValueSet to false directly clears it.
			    SetPropertyValue(value);

			    //When a value is set , we want to show that this value should be saved
			    //and returned next time
				   IsUserValueSet=true;
		    }
	    }

		/// <summary>
		/// FALSE, if the user has not chosen 
		/// </summary>
		public Boolean IsUserValueSet
	    {
		    get => GetPropertyValue<Boolean>();
		    set => SetPropertyValue(value);
	    }

		/// <summary>
		/// All four fields are registered, so both values and both flags persist independently of
		/// which one Value currently returns.
		/// </summary>
		protected override void CreateOfmType(OfmTypeBuilder typeBuilder)
		{
			typeBuilder.AddProperty(this, x => x.DefaultValue, nameof(DefaultValue)).SetShowInPropertiesPane(false).SetShowInRibbon(false);
			typeBuilder.AddProperty(this, x => x.UserValue, nameof(UserValue)).SetShowInPropertiesPane(false).SetShowInRibbon(false);
			typeBuilder.AddProperty(this, x => x.IsDefault, nameof(IsDefault)).SetShowInPropertiesPane(false).SetShowInRibbon(false);
			typeBuilder.AddProperty(this, x => x.IsUserValueSet, nameof(IsUserValueSet)).SetShowInPropertiesPane(false).SetShowInRibbon(false);
	    }
    }
}
