/*
 * Holds one user-selectable P value as an OFM analysis property with a name, display name, integer
 * value and visibility flag, all read and written through the base class's property store.
 * CreateOfmType registers each of the four properties with OFM. TypeWell uses instances as keys of
 * its user-defined series dictionary.
 */
using Velroren.Production.Ofm.Api;
using Velroren.Production.Ofm.Api.PlugIn;

// ReSharper disable once CheckNamespace
namespace Velroren.Production.Ofm.Charts.TypeWell.Model
{
    /// <summary>
    /// Key object for the PValue selector dictionary. Cannot be a simple string/int pair due to issues in the WPF serialization mechanism in OFM.
    /// </summary>
    // ReSharper disable InconsistentNaming
    public class PValue : AnalysisProperty<PValue>
    {
        public string Name
        {
            get => GetPropertyValue<string>();
            set => SetPropertyValue(value);
        }
        public string DisplayName
        {
            get => GetPropertyValue<string>();
            set => SetPropertyValue(value);
        }
        /// <summary>
        /// TypeWell reads this as a percentile from the top, calling GetValue(100 - Value); for
        /// example, Value 10 gives GetValue(90), matching how the default P10 curve is built.
        /// </summary>
        public int Value
        {
            get => GetPropertyValue<int>();
            set => SetPropertyValue(value);
        }
        public bool IsVisible
        {
            get => GetPropertyValue<bool>();
            set => SetPropertyValue(value);
        }

        public PValue()
        {
        }

        /// <summary>
        /// When isVisible is omitted, the P value is visible.
        /// </summary>
        public PValue(string name, string displayName, int value, bool isVisible = true)
        {
            Name = name;
            DisplayName = displayName;
            Value = value;
            IsVisible = isVisible;
        }

        /// <summary>
        /// Each property is shown in both the properties pane and the ribbon.
        /// </summary>
        protected override void CreateOfmType(OfmTypeBuilder typeBuilder)
        {
            typeBuilder.AddProperty(this, x => x.Name).SetShowInPropertiesPane().SetShowInRibbon();
            typeBuilder.AddProperty(this, x => x.DisplayName).SetShowInPropertiesPane().SetShowInRibbon();
            typeBuilder.AddProperty(this, x => x.Value).SetShowInPropertiesPane().SetShowInRibbon();
            typeBuilder.AddProperty(this, x => x.IsVisible).SetShowInPropertiesPane().SetShowInRibbon();
        }
    }
}
