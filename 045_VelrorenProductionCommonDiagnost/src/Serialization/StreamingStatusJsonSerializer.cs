using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Velroren.Production.Common.Diagnostics.JsonStream;

namespace Velroren.Production.Common.Diagnostics.Serialization
{
    /// <summary>How a streamed status entry writes its time and classification.</summary>
    public enum StreamingJsonStyle
    {
        /// <summary>As the status file does: Base64 of the binary time and of the Guid bytes.</summary>
        Minimal,
        /// <summary>As plain text: the round-trip time ("o") and the Guid's own string.</summary>
        StringableList
    }

    /// <summary>
    /// Writes status entries as a flat JSON list, depth first, one object per entry with the keys
    /// of <see cref="StatusJsonSerializer"/> and, below the top, "l": its depth. Regions are
    /// written before their entries.
    /// </summary>
    public class StreamingStatusJsonSerializer
    {
        internal static readonly string anEntryLevel = "l";

        private readonly StreamingJsonStyle _style;

        public StreamingStatusJsonSerializer()
            : this(StreamingJsonStyle.Minimal)
        {
        }

        public StreamingStatusJsonSerializer(StreamingJsonStyle style)
        {
            _style = style;
        }

        /// <summary>
        /// Writes the entries below reader (not reader itself) as one JSON array and disposes
        /// them. False, with the error on status, when writing fails.
        /// </summary>
        public bool WriteToJson(IStatusReader reader, JsonWriter writer, IStatus status)
        {
            using (IStatus region = status.EnterNestedRegion("StreamingStatusJsonSerializer.WriteToJson", "Writing status data as a JSON entry list"))
            {
                try
                {
                    var first = true;

                    writer.Write(TokenKind.ArrayStart);
                    WriteChildren(reader, writer, 0, ref first);
                    writer.Write(TokenKind.ArrayEnd);
                    return true;
                }
                catch (Exception e)
                {
                    region.SignalException(e);
                    region.SignalError("Failed to write status data to JSON");
                    return false;
                }
            }
        }

        private void WriteChildren(IStatusReader reader, JsonWriter writer, int level, ref bool first)
        {
            var children = reader.Children;
            if (children == null)
            {
                return;
            }

            foreach (var child in children)
            {
                if (!first)
                {
                    writer.Write(TokenKind.Comma);
                }
                first = false;
                WriteEntry(writer, level, child);
                WriteChildren(child, writer, level + 1, ref first);
                child.Dispose();
            }
        }

        internal void WriteEntry(JsonWriter writer, int level, IStatusEntry entry)
        {
            var text = _style == StreamingJsonStyle.StringableList;

            writer.Write(TokenKind.ObjectStart);
            WriteValue(writer, StatusXmlSerializer.anEntryKind, StatusXmlSerializer.KindToElementName(entry.Kind), false);
            WriteValue(writer, StatusXmlSerializer.anEntryTimestamp, text ? entry.Timestamp.ToString("o", CultureInfo.InvariantCulture) : Convert.ToBase64String(BitConverter.GetBytes(entry.Timestamp.ToBinary())), true);
            if (entry.Classification != Guid.Empty)
            {
                WriteValue(writer, StatusXmlSerializer.anEntryClassification, text ? entry.Classification.ToString() : Convert.ToBase64String(entry.Classification.ToByteArray()), true);
            }
            if (level > 0)
            {
                WriteValue(writer, anEntryLevel, level.ToString(CultureInfo.InvariantCulture), true);
            }
            if (entry.Message != null)
            {
                WriteValue(writer, StatusXmlSerializer.anEntryMessage, entry.Message, true);
            }
            if (entry.Description != null)
            {
                WriteValue(writer, StatusXmlSerializer.anEntryDescription, entry.Description, true);
            }

            var properties = entry.AdditionalProperties;
            if (properties != null && properties.Any())
            {
                writer.Write(TokenKind.Comma);
                writer.Write(StatusXmlSerializer.anEntryAdditionalProperties);
                writer.Write(TokenKind.Colon);
                writer.Write(TokenKind.ObjectStart);
                var comma = false;
                foreach (var property in properties)
                {
                    WriteValue(writer, property.Key, property.Value, comma);
                    comma = true;
                }
                writer.Write(TokenKind.ObjectEnd);
            }
            writer.Write(TokenKind.ObjectEnd);
        }

        private static void WriteValue(JsonWriter writer, string key, string value, bool comma)
        {
            if (comma)
            {
                writer.Write(TokenKind.Comma);
            }
            writer.Write(key);
            writer.Write(TokenKind.Colon);
            writer.Write(value);
        }
    }

    /// <summary>
    /// The instance form of <see cref="StatusJsonSerializer"/>: each entry is one object with its
    /// children nested inside it.
    /// </summary>
    public class HierarchicalStatusJsonSerializer
    {
        public IStatus ReadFromJson(JsonReader reader, IStatus writer, IStatus status)
        {
            return StatusJsonSerializer.ReadFromJson(reader, writer, status);
        }
    }
}
