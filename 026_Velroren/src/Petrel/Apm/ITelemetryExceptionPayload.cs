/*
 * Defines an exception payload that pairs an exception with a string property map filled by single
 * or bulk adds.
 */
using System;
using System.Collections.Generic;


namespace Velroren.Petrel.Apm
{
    public interface ITelemetryExceptionPayload
    {
        void Add(string key, string value);

        void Add(IDictionary<string, string> dictionary);

        Exception Exception { get; set; }

        IDictionary<string, string> Properties { get; }
    }
}
