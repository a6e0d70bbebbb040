namespace Velroren.Production.Engineering.WebApiClient.Server
{
    public enum CollisionPolicyEnum
    {
        /// <summary>
        /// The first member, so a default-initialised value is UseExisting.
        /// </summary>
        UseExisting, // Default to this if unspecified
        Replace,
        Fail
    }
}
