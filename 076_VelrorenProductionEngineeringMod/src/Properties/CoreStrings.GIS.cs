namespace Velroren.Production.Engineering.Model.StandardDomain.Properties
{
    // Texts the GIS network view (069) reads that the generated parts of this class lack; their keys are in the .resx.
    public partial class CoreStrings
    {
        public static string CaptureElevation => ResourceManager.GetString("CaptureElevation", t2u3g5nvnox_t0j);

        public static string CaptureElevation_Tooltip => ResourceManager.GetString("CaptureElevation_Tooltip", t2u3g5nvnox_t0j);

        public static string Common_Pattern_ErrorMessageWithActions => ResourceManager.GetString("Common_Pattern_ErrorMessageWithActions", t2u3g5nvnox_t0j);

        public static string DeleteBookmark => ResourceManager.GetString("DeleteBookmark", t2u3g5nvnox_t0j);

        public static string DeleteLayer => ResourceManager.GetString("DeleteLayer", t2u3g5nvnox_t0j);

        public static string Finalizing => ResourceManager.GetString("Finalizing", t2u3g5nvnox_t0j);

        public static string FlowlineName => ResourceManager.GetString("FlowlineName", t2u3g5nvnox_t0j);

        public static string LoadServiceError => ResourceManager.GetString("LoadServiceError", t2u3g5nvnox_t0j);

        public static string Map_Tooltip => ResourceManager.GetString("Map_Tooltip", t2u3g5nvnox_t0j);

        public static string PipeInsideDiameter => ResourceManager.GetString("PipeInsideDiameter", t2u3g5nvnox_t0j);

        public static string PipeRoughness => ResourceManager.GetString("PipeRoughness", t2u3g5nvnox_t0j);

        public static string PipeWallThickness => ResourceManager.GetString("PipeWallThickness", t2u3g5nvnox_t0j);
    }
}
