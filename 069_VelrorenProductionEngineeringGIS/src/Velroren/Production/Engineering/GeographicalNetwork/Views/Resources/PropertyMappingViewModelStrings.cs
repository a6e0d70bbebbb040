namespace Velroren.Production.Engineering.GeographicalNetwork.Views.Resources
{
    /// <summary>The strings of the property mapping view model, from the module's resources.</summary>
    internal static class PropertyMappingViewModelStrings
    {
        internal static string PropertyMappingViewModel_NullFactory =>
            GISNetwork.Properties.Resources.ResourceManager.GetString(nameof(PropertyMappingViewModel_NullFactory), GISNetwork.Properties.Resources.Culture);
    }
}
