namespace Velroren.Production.Engineering.Model.StandardDomain.Properties
{
    // Texts the perforation analysis (079) reads that this class lacked; their keys are in the .resx.
    public partial class CoreStrings
    {
        public static string SV_Completion_interval_ratio_openhole => ResourceManager.GetString("SV_Completion_interval_ratio_openhole", resourceCulture);
    }
}
