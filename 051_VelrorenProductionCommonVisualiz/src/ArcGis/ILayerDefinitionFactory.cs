namespace Velroren.Production.Common.Visualization.Basemaps.Impl.ArcGis
{
    /// <summary>
    /// The ArcGIS-specific implementation of the ILayerDefinitionFactory.
    /// </summary>
    internal interface ILayerDefinitionFactory
    {
        /// <summary>
        /// Builds the definition for the single level of detail given to the factory.
        /// </summary>
        TiledLayerDefinition CreateLayerDefinition();
    }
}
