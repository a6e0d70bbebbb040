namespace Velroren.Production.Engineering.Model.StandardDomain
{
    /// <summary>
    /// The string table that FluidViewExtensions reads the names of the special library components
    /// from (IDS_SALT, IDS_CO2, IDS_NITROGEN): the entries of CoreResourceStrings of that name. Only
    /// the salt component's name is given by the code ("Salt", ComponentData.IsSaltComponent); an id
    /// with no entry stands as its own value.
    /// </summary>
    internal static class LanguagePrimitives
    {
        internal static string GetStringResource(string id)
        {
            return CoreResourceStrings.ResourceManager.GetString(id, CoreResourceStrings.Culture) ?? id;
        }
    }
}
