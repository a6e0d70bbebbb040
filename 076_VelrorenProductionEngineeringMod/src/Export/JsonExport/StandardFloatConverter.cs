/*
 * Json.NET converter used only for writing: it emits double, float and int values and writes JSON
 * null for an int equal to int.MaxValue and for any NaN or infinite value.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain.Export.JsonExport
{
    using System;
    using Newtonsoft.Json;

    public partial class JsonExportManager
    {
        public class StandardFloatConverter : JsonConverter
        {
            /// <summary>
            /// With CanRead false, Json.NET does not use this converter during deserialization, so
            /// ReadJson is not reached that way.
            /// </summary>
            public override Boolean CanRead
            {
                get { return false; }
            }

            public override Boolean CanWrite
            {
                get { return true; }
            }

            public override void WriteJson(JsonWriter writer, Object value, JsonSerializer serializer)
            {
                if (value == null)
                {
                    writer.WriteNull();
                    return;
                }

                // An int equal to int.MaxValue is written as null, so that value never appears as
                // a number in the output; other ints are widened to Int64 before writing.
                if (value is int)
                {
                    var intvalue = Convert.ToInt64(value);
                    if (intvalue == 2147483647)
                    {
                        writer.WriteNull();
                        return;
                    }

                    writer.WriteValue(intvalue);
                    return;
                }

                var doubleValue = Convert.ToDouble(value);

                if (Double.IsNaN(doubleValue) || Double.IsInfinity(doubleValue))
                {   // Workaround for types not supporting NaN values
                    writer.WriteNull();
                    return;
                }

                // A float is written as Single so that it prints as, for example, 0.1 rather than
                // the widened 0.10000000149011612.
                if (value is Single)
                {
                    var valAsFloat = (Single)value;

                    writer.WriteValue(valAsFloat);

                    return;
                }

                // Given CanConvert, only a boxed double reaches this point, so the unboxing cast
                // matches the boxed type.
                writer.WriteValue((Double)value);
            }

            public override Object ReadJson(JsonReader reader, Type objectType, Object existingValue,
                JsonSerializer serializer)
            {
                throw new NotSupportedException();
            }

            public override Boolean CanConvert(Type objectType)
            {
                return objectType == typeof(Double) || objectType == typeof(Single) || objectType == typeof(Int32);
            }
        }
    }
}
