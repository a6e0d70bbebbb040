using System.IO;
using System.Runtime.Serialization.Json;

namespace Velroren.Production.Common.Visualization.Basemaps.Impl
{
  /// <summary>
  /// Generates a <see cref="IDeserializationStrategy{T}"/> for json data.
  /// </summary>
  internal class DeserializationStrategy<T> : IDeserializationStrategy<T>
  {
    /// <summary>
    /// Converts a <see cref="Stream"/> to an object type.
    /// </summary>
    public T Deserialize(Stream stream)
    {
      // A new serializer is built on every call, so one strategy instance can serve any number of
      // streams.
      var dcs = new DataContractJsonSerializer(typeof(T));
      return (T)dcs.ReadObject(stream);
    }
  }
}
