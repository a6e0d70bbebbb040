namespace Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.MetaData
{
    /// <summary>
    /// Creates a meta data provider.
    /// </summary>
    /// <returns>The meta data provider.</returns>
    public delegate IMetaProvider MetaProviderFactory();
}
