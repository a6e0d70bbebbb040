using System;
using System.Collections.Generic;
using System.IO;
using Avro;
using Avro.IO;
using Avro.Specific;

namespace Velroren.Production.EngineService.Tests
{
    /// <summary>
    /// Test helper: records whose required fields hold empty values, so that a test sets only the
    /// fields it checks, and the binary round trip the engine service client uses.
    /// </summary>
    public static class AvroRecords
    {
        public static T New<T>() where T : ISpecificRecord, new()
        {
            var record = new T();
            Fill(record);
            return record;
        }

        public static T RoundTrip<T>(T message) where T : ISpecificRecord, new()
        {
            var stream = new MemoryStream();
            new SpecificDefaultWriter(message.Schema).Write(message, new BinaryEncoder(stream));
            var reader = new SpecificDefaultReader(message.Schema, message.Schema);
            return reader.Read(default(T), new BinaryDecoder(new MemoryStream(stream.ToArray())));
        }

        private static void Fill(ISpecificRecord record)
        {
            foreach (var field in ((RecordSchema)record.Schema).Fields)
            {
                if (record.Get(field.Pos) != null) continue;
                var type = record.GetType().GetProperty(field.Name).PropertyType;
                record.Put(field.Pos, Empty(field.Schema, type));
            }
        }

        private static object Empty(Schema schema, Type type)
        {
            switch (schema.Tag)
            {
                case Schema.Type.String: return "";
                case Schema.Type.Bytes: return new byte[0];
                case Schema.Type.Array: return Activator.CreateInstance(typeof(List<>).MakeGenericType(type.IsArray ? type.GetElementType() : type.GetGenericArguments()[0]));
                case Schema.Type.Record:
                    var record = (ISpecificRecord)Activator.CreateInstance(type);
                    Fill(record);
                    return record;
                case Schema.Type.Union:
                    var union = (UnionSchema)schema;
                    return union.Schemas[0].Tag == Schema.Type.Null ? null : 0.0;
                default: return null;
            }
        }
    }
}
