namespace Velroren.Production.Engineering.WebApi.Stingray
{
    /// <summary>
    /// What to do when an imported item collides with an existing one.
    /// </summary>
    public enum CollisionPolicyEnum
    {

        Replace, // always replace with what's being imported -- only supported scenario right now


        UseExisting, // use well that already exists: won't ever happen from webapi right now


        Fail // never in our case, but might in the future.
    };
}
