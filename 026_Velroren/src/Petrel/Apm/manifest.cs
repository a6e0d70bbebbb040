using System;
using System.Collections.Generic;
using Velroren.AppEvents;

namespace Velroren.Petrel.Apm;

/// <summary>
/// Registry of per-type payload formatters shared process-wide; the dictionary is not synchronized,
/// so registration should finish before formatting runs concurrently.
/// </summary>
public static class TelemetryFormatter
{
    /// <summary>
    /// Submit a specialized payload type function to transform the payload as desired
    /// </summary>
    public static void AddFormatFunc(string type, Func<KeyValuePair<string, string>, string> f)
    {
        // Indexer assignment replaces any formatter already registered for the same type instead
        // of throwing on a duplicate key.
        formatters[type] = f;
    }

    /// <summary>
    /// Determine if payload of 'type' requires formatting
    /// </summary>
    internal static bool RequireFormatting(string type)
    {
        return formatters.ContainsKey(type);
    }

    /// <summary>
    /// Retrive formatting function for payload of 'type'
    /// </summary>
    internal static Func<KeyValuePair<string, string>, string> GetFormatter(string type)
    {
        // Returns null rather than throwing when no formatter is registered, so callers must check
        // RequireFormatting or test for null.
        return formatters.TryGetValue(type, out var f) ? f : null;
    }

    private static IDictionary<string, Func<KeyValuePair<string, string>, string>> formatters =
        new Dictionary<string, Func<KeyValuePair<string, string>, string>>();
}

/// <summary>
/// Describes telemetry performance counter
/// </summary>
[Serializable]
public class TelemetryMetricContext
{
    /// <summary>
    /// Enabled for collection
    /// </summary>
    public bool Enabled;

    /// <summary>
    /// Metric namespace
    /// </summary>
    public string MetricNamespace;

    /// <summary>
    /// Metric type by name
    /// </summary>
    public string MetricType;
}
