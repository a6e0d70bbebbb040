namespace Velroren.Production.Engineering.WebApiHost
{
    internal static class Constants
    {
        /// <summary>The shared setting that names the multiphase booster pump catalog (as the desktop's results and the model converter read it).</summary>
        public const string BoosterPumpCatalogFileNameConfigName = "FRAMOPUMPS";
    }
}
