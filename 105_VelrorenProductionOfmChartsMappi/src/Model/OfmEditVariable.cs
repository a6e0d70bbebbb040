namespace Velroren.Production.Ofm.Charts.Mapping.Model
{
    using Velroren.Production.Ofm.Api.PlugIn;

    /// <summary>
    /// OFM Edit Variable.
    /// </summary>
    public class OfmEditVariable : AnalysisProperty<OfmEditVariable>
    {
        /// <summary>
        /// Gets or sets a value indicating whether this instance is visible.
        /// </summary>
        public bool IsVisible
        {
            get { return GetPropertyValue<bool>("IsVisible"); }
            set { SetPropertyValue<bool>(value, "IsVisible"); }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="OfmEditVariable"/> class.
        /// </summary>
        public OfmEditVariable()
        {
            // New variables start visible.
            IsVisible = true;
        }

        /// <summary>
        /// Information about what could be changed in the analysis model.
        /// </summary>
        /// <param name="typeBuilder">Type builder.</param>
        protected override void CreateOfmType(OfmTypeBuilder typeBuilder)
        {
            // IsVisible is the only property registered here, and it is hidden from both the
            // properties pane and the ribbon.
            typeBuilder.AddProperty(this, x => x.IsVisible).SetShowInPropertiesPane(false).SetShowInRibbon(false);
        }
    }
}
