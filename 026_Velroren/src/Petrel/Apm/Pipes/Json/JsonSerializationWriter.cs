namespace Velroren.Petrel.Apm.Pipes.Json;

using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using Microsoft.ApplicationInsights.Extensibility;
using Newtonsoft.Json;

/// <summary>
/// Writes what Application Insights telemetry serializes through its writer calls as JSON text;
/// null values are left out.
/// </summary>
public class JsonSerializationWriter : ISerializationWriter
{
    private readonly JsonTextWriter writer;

    public JsonSerializationWriter(TextWriter textWriter)
    {
        writer = new JsonTextWriter(textWriter);
    }

    public void WriteStartObject() => writer.WriteStartObject();

    public void WriteStartObject(string name)
    {
        writer.WritePropertyName(name);
        writer.WriteStartObject();
    }

    public void WriteEndObject()
    {
        writer.WriteEndObject();
        writer.Flush();
    }

    public void WriteProperty(string name, string value) => Write(name, value);

    public void WriteProperty(string name, double? value) => Write(name, value);

    public void WriteProperty(string name, int? value) => Write(name, value);

    public void WriteProperty(string name, bool? value) => Write(name, value);

    public void WriteProperty(string name, TimeSpan? value) => Write(name, value?.ToString("c", CultureInfo.InvariantCulture));

    public void WriteProperty(string name, DateTimeOffset? value) => Write(name, value?.ToString("o", CultureInfo.InvariantCulture));

    public void WriteProperty(string name, ISerializableWithWriter value)
    {
        if (value == null) return;
        WriteStartObject(name);
        value.Serialize(this);
        WriteEndObject();
    }

    /// <summary>
    /// Writes the members of <paramref name="value"/> into the object being written.
    /// </summary>
    public void WriteProperty(ISerializableWithWriter value) => value?.Serialize(this);

    public void WriteProperty(string name, IList<string> items)
    {
        if (items == null) return;
        writer.WritePropertyName(name);
        writer.WriteStartArray();
        foreach (var item in items) writer.WriteValue(item);
        writer.WriteEndArray();
    }

    public void WriteProperty(string name, IList<ISerializableWithWriter> items)
    {
        if (items == null) return;
        writer.WritePropertyName(name);
        writer.WriteStartArray();
        foreach (var item in items)
        {
            WriteStartObject();
            item.Serialize(this);
            WriteEndObject();
        }
        writer.WriteEndArray();
    }

    public void WriteProperty(string name, IDictionary<string, string> values) => WriteDictionary(name, values);

    public void WriteProperty(string name, IDictionary<string, double> values) => WriteDictionary(name, values);

    private void WriteDictionary<T>(string name, IDictionary<string, T> values)
    {
        if (values == null) return;
        WriteStartObject(name);
        foreach (var pair in values) Write(pair.Key, pair.Value);
        WriteEndObject();
    }

    private void Write(string name, object value)
    {
        if (value == null) return;
        writer.WritePropertyName(name);
        writer.WriteValue(value);
    }
}
