namespace Velroren.Production.Engineering.GISNetwork
{
    /// <summary>
    /// Keys the GIS view reads: the state-service key of a model upgrade's reset, and the names of
    /// the model's default options for pipes (each holds its own name, as options are stored by name).
    /// </summary>
    internal static class Constants
    {
        public const string UpgradeReset = "UpgradeReset";

        public const string SSet_PipeThicknessKey = "SSet_PipeThicknessKey";

        public const string SSet_PiperoughnessKey = "SSet_PiperoughnessKey";

        public const string SSet_PipeConductivityKey = "SSet_PipeConductivityKey";
    }
}
