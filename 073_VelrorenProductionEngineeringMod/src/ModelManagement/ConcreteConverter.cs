using Newtonsoft.Json;
using System;

namespace Velroren.Production.Engineering.Model.Cloud.ModelManagement
{
    // Needed to make Deserialize treat IModelApi as ModelApi, since interface don't have know how to deserialize
    public class ConcreteConverter<T> : JsonConverter
    {
        /// <summary>
        /// Always true, because this converter is only attached through attributes on the members
        /// it should handle.
        /// </summary>
        public override bool CanConvert(Type objectType) => true;

        public override object ReadJson(
            JsonReader reader,
            Type objectType,
            object existingValue,
            JsonSerializer serializer) =>
            serializer.Deserialize<T>(reader);

        /// <summary>
        /// Writes the value as its runtime type, so no conversion is needed on output.
        /// </summary>
        public override void WriteJson(
            JsonWriter writer,
            object value,
            JsonSerializer serializer) =>
            serializer.Serialize(writer, value);
    }
}
