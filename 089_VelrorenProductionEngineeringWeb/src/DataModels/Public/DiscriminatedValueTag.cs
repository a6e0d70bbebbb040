namespace Velroren.Production.Engineering.WebApiClient.DataModels.Public
{
    /// <summary>
    /// The kind of value a <see cref="DiscriminatedValue"/> or a web API type carries.
    /// </summary>
    public enum DiscriminatedValueTag
    {
        Boolean,
        Double,
        Integer,
        String,
        DateTime,
        Link
    }
}
