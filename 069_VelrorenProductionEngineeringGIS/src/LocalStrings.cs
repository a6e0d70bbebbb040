namespace Velroren.Production.Engineering.GISNetwork
{
    internal static class LocalStrings
    {
        /// <summary>The folder beside the program that holds the built-in base map files.</summary>
        public const string BasemapBuiltinLocation = "Basemaps";
    }
}
