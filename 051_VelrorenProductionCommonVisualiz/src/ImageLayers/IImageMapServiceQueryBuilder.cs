using Velroren.Production.Common.Visualization.Primitives;

namespace Velroren.Production.Common.Visualization.Basemaps.Impl.ImageLayers 
{
    /// <summary>
    /// Implementors of <see cref="IImageMapServiceQueryBuilder"/> define the url for retrieving images from a map service.
    /// </summary>
    public interface IImageMapServiceQueryBuilder
    {
        /// <summary>
        /// Builds a query url for the entire bounds of a map service.
        /// </summary>
        /// <param name="height">The height in pixels of the image returned from the query.</param>
        /// <param name="width">The width in pixels of the image returned from the query.</param>
        /// <param name="extent">The bounds of the entire map service in model coordinates.</param>
        string Build(double height, double width, IBounds<Coordinates2D<ModelCT>> extent);
    }
}
