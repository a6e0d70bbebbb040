/*
 * Builds an image wrapper from a stream of image data.
 */
using Velroren.Production.Common.Visualization.Primitives;
using System.IO;

namespace Velroren.Production.Common.Visualization.Drawing
{
    public interface IImageFactory
    {
        IImageWrapper Create(Stream stream);
    }
}
