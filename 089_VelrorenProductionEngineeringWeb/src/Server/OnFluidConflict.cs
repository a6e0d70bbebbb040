namespace Velroren.Production.Engineering.WebApiClient.Server
{
    public enum OnFluidConflict
    {
        /// <summary>
        /// The first member, so a default-initialised value is CreateNew.
        /// </summary>
        CreateNew, //default if not specified
        DontImport,
        UseExisting
    }
}
