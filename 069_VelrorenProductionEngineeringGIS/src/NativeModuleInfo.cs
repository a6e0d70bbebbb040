namespace Velroren.Production.Engineering.GISNetwork
{
    /// <summary>
    /// Stand-in for the code protector's runtime helper that the protected start-up code calls: it
    /// would patch the module's protected methods before they run. Here nothing is protected, so
    /// there is nothing to patch and both calls return at once.
    /// </summary>
    internal static class NativeModuleInfo
    {
        internal static void BuildPatchList()
        {
        }

        internal static void ApplyPatches()
        {
        }
    }
}
