namespace Velroren.Production.Engineering.WebApiClient.Server
{
    public enum OnPvtFluidConflict
    {
        /// <summary>
        /// The first member, so a default-initialised value is Overwrite.
        /// </summary>
        Overwrite, // default if not specified
        DontImport
    }
}
