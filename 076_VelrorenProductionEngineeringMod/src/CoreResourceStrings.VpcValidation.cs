namespace Velroren.Production.Engineering.Model.StandardDomain
{
    // Texts the catalogs (060) read that the other parts of this class lack; their keys are in the .resx.
    public partial class CoreResourceStrings
    {
        public static string Validation_UnsupportedVpcValveType => ResourceManager.GetString("Validation_UnsupportedVpcValveType", resourceCulture);

        public static string Validation_UnParseableVPCRecord => ResourceManager.GetString("Validation_UnParseableVPCRecord", resourceCulture);
    }
}
