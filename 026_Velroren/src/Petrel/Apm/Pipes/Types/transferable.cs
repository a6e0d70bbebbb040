/*
 * Defines JSON-friendly copies of Application Insights event and exception telemetry so they can
 * be written to a pipe and rebuilt on the other side. PipeTelemetry.Cast picks a converter by
 * type. Events copy their name, time and dictionaries directly. Exceptions are first serialized by
 * the telemetry's own SerializeData into a JSON object, and that text is parsed back into
 * PipeExceptionDetails objects. On the receiving side, each pipe type's Restore builds a fresh
 * telemetry object from the stored fields.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization;
using Microsoft.ApplicationInsights.Channel;
using Microsoft.ApplicationInsights.DataContracts;
using Newtonsoft.Json;

namespace Velroren.Petrel.Apm.Pipes.Types;

public abstract class APipeTelemetry<T> : IPipeTelemetry where T : ITelemetry
{
    /// <summary>
    /// Public, so it is written to JSON along with the data; the constructor sets it to typeof(T),
    /// for example EventTelemetry for PipeEventTelemetry.
    /// </summary>
    public Type Type;

    /// <summary>
    /// Builds a new telemetry object from the fields; JsonIgnore keeps this computed value out of
    /// the JSON.
    /// </summary>
    [JsonIgnore] public abstract T Restore { get; }

    public APipeTelemetry()
    {
        Type = typeof(T);
    }
}

public class IPipeTelemetry : ISerializable
{
    public void GetObjectData(SerializationInfo info, StreamingContext context)
    {
    }
}

class PipeEventTelemetry : APipeTelemetry<EventTelemetry>
{
    public string Name;
    public DateTime Timestamp;

    [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
    public IDictionary<string, double> Metrics;

    [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
    public IDictionary<string, string> Properties;

    /// <summary>
    /// The parameterless constructor lets Newtonsoft.Json create an empty instance and fill the
    /// public fields during deserialization.
    /// </summary>
    public PipeEventTelemetry()
    {
    }

    public PipeEventTelemetry(EventTelemetry e)
    {
        Name = e.Name;
        // Stores the DateTimeOffset as a UTC DateTime so the instant survives the round trip.
        Timestamp = e.Timestamp.UtcDateTime;
        // Null dictionaries leave these fields null, and NullValueHandling.Ignore then omits them
        // from the JSON.
        if (e.Properties != null) Properties = e.Properties;
        if (e.Metrics != null) Metrics = e.Metrics;
    }

    public override EventTelemetry Restore
    {
        get
        {
            var o = new EventTelemetry(Name) {Timestamp = Timestamp};

            // Null or empty dictionaries add nothing, so the restored event keeps the empty
            // collections it was created with.
            if (Properties != null && Properties.Count > 0)
            {
                foreach (var pair in Properties)
                {
                    o.Properties.Add(pair.Key, pair.Value);
                }
            }

            if (Metrics != null && Metrics.Count > 0)
            {
                foreach (var pair in Metrics)
                {
                    o.Metrics.Add(pair.Key, pair.Value);
                }
            }

            return o;
        }
    }
}

public class PipeExceptionDetails
{
    public int Id;
    public int OuterId;
    public string TypeName;
    public string Message;
    public bool HasFullStack;

    /// <summary>
    /// Binds to the "parsedStack" key rather than to the field name; the other fields bind by their
    /// own names.
    /// </summary>
    [JsonProperty("parsedStack")] public IList<PipeStackFrame> StackFrames;

    public PipeExceptionDetails()
    {
    }

    [JsonIgnore]
    public IList<StackFrame> ParsedStacks
    {
        get
        {
            List<StackFrame> o = new();

            // StackFrames is null when the parsed JSON had no "parsedStack" array; that yields
            // an empty list.
            foreach (var f in StackFrames ?? Array.Empty<PipeStackFrame>())
            {
                // Each pipe frame becomes an Application Insights StackFrame with the same
                // assembly, file, level, line and method, kept in list order.
                var sf = new StackFrame(f.Assembly, f.FileName, f.Level, f.Line, f.Method);
                o.Add(sf);
            }

            return o;
        }
    }
}

public class PipeExceptionDetailsInfo
{
    public int Ver;
    /// <summary>
    /// Filled by parsing the JSON object that CastExceptionTelemetry builds; Newtonsoft.Json
    /// matches these field names to the JSON keys.
    /// </summary>
    public IList<PipeExceptionDetails> Exceptions;

    public PipeExceptionDetailsInfo()
    {
    }
}

class PipeExceptionTelemetry : APipeTelemetry<ExceptionTelemetry>
{
    public string ProblemId;

    /// <summary>
    /// Written under the key "PipeExceptionDetailsInfo", the nameof value, rather than under
    /// "Exceptions".
    /// </summary>
    [JsonProperty(PropertyName = nameof(PipeExceptionDetailsInfo))]
    public PipeExceptionDetailsInfo Exceptions;

    [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
    public SeverityLevel? SeverityLevel;

    [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
    public IDictionary<string, string> Properties;

    [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
    public IDictionary<string, double> Metrics;

    public PipeExceptionTelemetry()
    {
    }

    /// <summary>
    /// Copies only severity, problem id and the dictionaries; CastExceptionTelemetry sets
    /// Exceptions afterwards from the serialized details.
    /// </summary>
    public PipeExceptionTelemetry(ExceptionTelemetry ex)
    {
        SeverityLevel = ex.SeverityLevel;
        ProblemId = ex.ProblemId;
        if (ex.Properties != null) Properties = ex.Properties;
        if (ex.Metrics != null) Metrics = ex.Metrics;
    }

    [JsonIgnore]
    public override ExceptionTelemetry Restore
    {
        get
        {
            List<ExceptionDetailsInfo> arr = new();
            foreach (var e in Exceptions.Exceptions)
            {
                // When ProblemId is empty, the first exception's OuterId becomes the id. For
                // example, OuterId 0 gives "0", and because ProblemId is then set, later entries
                // leave it alone. The fallback writes to the field, so it persists after Restore.
                if (string.IsNullOrEmpty(ProblemId))
                {
                    ProblemId = e.OuterId.ToString();
                }

                // Stack frames come only from ParsedStacks, in parsed order.
                var edi = new ExceptionDetailsInfo(e.Id, e.OuterId, e.TypeName, e.Message, e.HasFullStack, "",
                    e.ParsedStacks);
                arr.Add(edi);
            }

            return new ExceptionTelemetry(arr, SeverityLevel, ProblemId, Properties, Metrics);
        }
    }
}

public class PipeStackFrame
{
    public int Level;
    public string Method;
    public string Assembly;
    public string FileName;
    public int Line;

    public PipeStackFrame()
    {
    }
}

public static class PipeTelemetry
{
    /// <summary>
    /// Convert Exception Telemetry
    /// </summary>
    static PipeExceptionTelemetry CastExceptionTelemetry(ITelemetry telemetry)
    {
        // Builds a one-object JSON string by wrapping SerializeData between start-object and
        // end-object calls, then parses that text into PipeExceptionDetailsInfo.
        var builder = new StringWriter();
        var writer = new Json.JsonSerializationWriter(builder);
        writer.WriteStartObject();
        (telemetry as ExceptionTelemetry).SerializeData(writer);
        var ex = telemetry as ExceptionTelemetry;
        writer.WriteEndObject();
        // Keys that match no PipeExceptionDetailsInfo field are ignored by default. Severity,
        // problem id and dictionaries are copied from the original telemetry instead.
        var strings = JsonConvert.DeserializeObject<PipeExceptionDetailsInfo>(builder.ToString());
        var et = new PipeExceptionTelemetry(ex) {Exceptions = strings};
        return et;
    }

    /// <summary>
    /// Convert Event Telemetry </summary>
    static PipeEventTelemetry CastEventTelemetry(ITelemetry telemetry)
    {
        PipeEventTelemetry et = new(telemetry as EventTelemetry);
        return et;
    }

    /// <summary>
    /// Keyed by exact telemetry type, so only ExceptionTelemetry and EventTelemetry can be
    /// converted.
    /// </summary>
    static readonly Dictionary<Type, Func<ITelemetry, IPipeTelemetry>> converters = new()
    {
        [typeof(ExceptionTelemetry)] = CastExceptionTelemetry,
        [typeof(EventTelemetry)] = CastEventTelemetry,
    };

    public static IPipeTelemetry Cast<T>(ITelemetry telemetry)
    {
        // The key comes from T, not from the runtime type of telemetry, so T must match the object
        // passed, because each converter casts it with as; any other T throws
        // KeyNotFoundException.
        return converters[typeof(T)](telemetry);
    }
}
