using System.IO;
using System.Runtime.Serialization.Formatters.Binary;

namespace Velroren.Production.Engineering.Common
{
    /// <summary>Saves a view's serializable context to bytes and reads it back, as open views are restored.</summary>
    public static class StreamSerializer
    {
        public static byte[] Serialize<T>(T graph)
        {
            using (var stream = new MemoryStream())
            {
                new BinaryFormatter().Serialize(stream, graph);
                return stream.ToArray();
            }
        }

        public static T Deserialize<T>(byte[] data)
        {
            using (var stream = new MemoryStream(data))
                return (T)new BinaryFormatter().Deserialize(stream);
        }

        /// <summary>Reads a context back through a binder that maps the names an older version saved.</summary>
        public static T Deserialize<T>(byte[] data, System.Runtime.Serialization.SerializationBinder binder)
        {
            using (var stream = new MemoryStream(data))
                return (T)new BinaryFormatter { Binder = binder }.Deserialize(stream);
        }
    }
}
