/*
 * Provides pipe diagnostics and a Newtonsoft.Json serialization binder that limits type names in
 * JSON to a fixed list. PrintToken writes a token's fields to the console in hex.
 * TelemetryTypesBinder writes assembly and type names on serialization and, on deserialization,
 * resolves a name only if it appears in TelemetryTypes; KnownTypes supplies the standard list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json.Serialization;

namespace Velroren.Petrel.Apm.Pipes;

public static class TelemetryUtils
{
    public static void PrintToken(TelemetryPipeToken token, string preface = null)
    {
        // Token prints as eight hex digits, MagicBits and Length as at least four, and Type both
        // by name and as its value cast to ushort.
        Console.WriteLine(
            $"{preface} Token: 0x{token.Token:X8}, Magic: 0x{token.MagicBits:X4}, Type: {token.Type}/(0x{(ushort) token.Type:X4}), Length: 0x{token.Length:X4}");
    }
}

public class TelemetryTypesBinder : ISerializationBinder
{
    IList<Type> types;

    public IList<Type> TelemetryTypes
    {
        get => types;
        set
        {
            // A null assignment is ignored, so the list can be replaced but never cleared; until
            // the first set it stays null, and BindToType would then throw from SingleOrDefault.
            if (value == null) return;
            types = value;
        }
    }

    public void BindToName(Type serializedType, out string assemblyName, out string typeName)
    {
        // NullReferenceException is written with assembly name "System.Runtime", and any type
        // whose full name contains ConcurrentDictionary with "System.Collections.Concurrent";
        // every other type uses its defining assembly's simple name.
        if (serializedType == typeof(NullReferenceException))
        {
            assemblyName = "System.Runtime";
        }
        else
        {
            assemblyName = serializedType.FullName.Contains("ConcurrentDictionary")
                ? "System.Collections.Concurrent"
                : serializedType.Assembly.GetName().Name;
        }

        // Type.ToString gives the full name, so ConcurrentDictionary<string,string> becomes
        // "System.Collections.Concurrent.ConcurrentDictionary`2[System.String,System.String]".
        // BindToType compares against that same form.
        typeName = serializedType.ToString();
    }

    public Type BindToType(string assemblyName, string typeName)
    {
        // Ignores assemblyName and matches typeName against the ToString of each listed type; no
        // match returns null, and two equal names would make SingleOrDefault throw.
        return TelemetryTypes.SingleOrDefault(t => t.ToString() == typeName);
    }

    public static TelemetryTypesBinder KnownTypes()
    {
        // Only the types in this list can be resolved back from type names in JSON.
        return new TelemetryTypesBinder
        {
            TelemetryTypes = new List<Type>
            {
                typeof(NullReferenceException),
                typeof(TelemetryPipeToken),
                typeof(Microsoft.ApplicationInsights.DataContracts.EventTelemetry),
                typeof(Microsoft.ApplicationInsights.DataContracts.ExceptionTelemetry),
                typeof(Microsoft.ApplicationInsights.DataContracts.MetricTelemetry),
                typeof(Microsoft.ApplicationInsights.DataContracts.TraceTelemetry),
                typeof(Microsoft.ApplicationInsights.DataContracts.TelemetryContext),
                typeof(Microsoft.ApplicationInsights.Extensibility.Implementation.ComponentContext),
                typeof(Microsoft.ApplicationInsights.Extensibility.Implementation.DeviceContext),
                typeof(Microsoft.ApplicationInsights.Extensibility.Implementation.CloudContext),
                typeof(Microsoft.ApplicationInsights.Extensibility.Implementation.SessionContext),
                typeof(Microsoft.ApplicationInsights.Extensibility.Implementation.UserContext),
                typeof(Microsoft.ApplicationInsights.Extensibility.Implementation.OperationContext),
                typeof(Microsoft.ApplicationInsights.Extensibility.Implementation.LocationContext),
                typeof(System.Collections.Concurrent.ConcurrentDictionary<string, string>),
                typeof(System.Collections.Concurrent.ConcurrentDictionary<string, double>)
            }
        };
    }
}
