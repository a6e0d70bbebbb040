namespace Velroren.Production.Engineering.Model.StandardDomain.Properties
{
    // Texts the GIS network view (069) reads that the generated parts of this class lack; their keys are in the .resx.
    public partial class CoreStrings
    {
        public static string CaptureElevation => ResourceManager.GetString("CaptureElevation", resourceCulture);

        public static string CaptureElevation_Tooltip => ResourceManager.GetString("CaptureElevation_Tooltip", resourceCulture);

        public static string Common_Pattern_ErrorMessageWithActions => ResourceManager.GetString("Common_Pattern_ErrorMessageWithActions", resourceCulture);

        public static string DeleteBookmark => ResourceManager.GetString("DeleteBookmark", resourceCulture);

        public static string DeleteLayer => ResourceManager.GetString("DeleteLayer", resourceCulture);

        public static string Finalizing => ResourceManager.GetString("Finalizing", resourceCulture);

        public static string FlowlineName => ResourceManager.GetString("FlowlineName", resourceCulture);

        public static string LoadServiceError => ResourceManager.GetString("LoadServiceError", resourceCulture);

        public static string Map_Tooltip => ResourceManager.GetString("Map_Tooltip", resourceCulture);

        public static string PipeInsideDiameter => ResourceManager.GetString("PipeInsideDiameter", resourceCulture);

        public static string PipeRoughness => ResourceManager.GetString("PipeRoughness", resourceCulture);

        public static string PipeWallThickness => ResourceManager.GetString("PipeWallThickness", resourceCulture);
    }
}
