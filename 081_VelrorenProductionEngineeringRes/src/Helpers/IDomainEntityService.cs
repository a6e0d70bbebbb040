namespace Velroren.Production.Engineering.ResultsDatabase.Helpers
{
    /// <summary>
    /// Written for the build: the service that finds a domain object by its id and type name, as
    /// InvolveEntityEncoder.Decode(string) asks it of the service directory. No part registers one,
    /// so that decoding finds no entity.
    /// </summary>
    public interface IDomainEntityService
    {
        object GetSpotObject(string id, string typeName);
    }
}
