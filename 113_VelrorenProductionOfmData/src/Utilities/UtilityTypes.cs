// Written for this build: the first commit uses these utility types but does not hold them.
using System;
using System.Collections.Generic;

namespace Velroren.Production.Ofm.Data.Utilities
{
    /// <summary>
    /// A named value, such as one extended property of a result column.
    /// </summary>
    public class StringPair
    {
        public StringPair(string key, string value)
        {
            Key = key;
            Value = value;
        }

        public string Key { get; }

        public string Value { get; }
    }

    /// <summary>
    /// The dictionary that connection-string parts are passed in.
    /// </summary>
    public class SerializableDictionary<TKey, TValue> : Dictionary<TKey, TValue>
    {
    }

    /// <summary>
    /// Implemented by classes that finish their set-up after XmlUtils has deserialized them.
    /// </summary>
    public interface IAfterDeserialize
    {
        void AfterDeserialize();
    }

    /// <summary>
    /// How XmlUtils.ToString lays out a document: compact for storage, indented for viewing.
    /// </summary>
    public enum XmlDocumentStringStyle
    {
        Storage,
        Viewing
    }

    /// <summary>
    /// A setting is missing or wrong.
    /// </summary>
    public class ConfigurationException : Exception
    {
        public ConfigurationException(string message) : base(message)
        {
        }
    }

    /// <summary>
    /// A call does not fit the state of the object it is made on.
    /// </summary>
    public class AppLogicException : Exception
    {
        public AppLogicException(string message) : base(message)
        {
        }
    }

    /// <summary>
    /// Data does not have the form the code requires.
    /// </summary>
    public class VmLogicalException : Exception
    {
        public VmLogicalException(string message) : base(message)
        {
        }
    }

    /// <summary>
    /// A switch met a value that it has no case for.
    /// </summary>
    public class UnhandledCaseException : Exception
    {
        public UnhandledCaseException(object value) : base(string.Format("Unhandled case: {0}", value))
        {
        }
    }
}
