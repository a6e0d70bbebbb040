using System;
using Velroren.Production.Common.Visualization.Primitives;

namespace Velroren.Production.Common.Visualization.Basemaps.Impl.ImageLayers
{
    /// <summary>
    /// Defines the behavior of a class that fetches an image from a map service.
    /// </summary>
    public interface IWebImageFetcher
    {
        /// <summary>
        /// Fetches an image from the server given the url.
        /// </summary>
        /// <param name="id"><see cref="Id"/> used for diagnostic purposes only.</param>
        /// <param name="queryUrl">The full query url for the map image.</param>
        /// <returns>
        /// An instance of <see cref="IImageWrapper"/>, which is a proxy backed by a System.Drawing.Image instance.
        /// </returns>
        /// <exception cref="ArgumentNullException"><paramref name="queryUrl"/> is null.</exception>
        IImageWrapper Fetch(Id id, string queryUrl);
    }
}
