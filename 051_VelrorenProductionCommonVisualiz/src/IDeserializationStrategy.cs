/*
 * Turns a stream into a T. Covariance in T lets a DeserializationStrategy<ArcGisMapServiceInfo> be
 * passed where an IDeserializationStrategy<IArcGisMapServiceInfo> is expected.
 */
using System.IO;

namespace Velroren.Production.Common.Visualization.Basemaps.Impl
{
    internal interface IDeserializationStrategy<out T>
    {
        T Deserialize(Stream stream);
    }
}
