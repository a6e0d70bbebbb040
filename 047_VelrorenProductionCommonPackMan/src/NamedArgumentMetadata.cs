/*
 * An immutable name/value string pair, serialized through its private fields and convertible to
 * KeyValuePair<string, string>.
 */
using System.Runtime.Serialization;
using System.Collections.Generic;

namespace Velroren.Production.Common.PackMan
{
    [DataContract()]
    public struct NamedArgumentMetadata
    {
        public
        NamedArgumentMetadata
        (
            string name,
            string value
        )
        {
            _name = name;
            _value = value;
        }

        /// <summary>
        /// Copies both strings into a pair; a default-constructed struct yields a null key and a
        /// null value.
        /// </summary>
        public static implicit operator KeyValuePair<string, string> (NamedArgumentMetadata nam)
        {
            return new KeyValuePair<string, string>(nam.Name, nam.Value);
        }

        public string Name
        {
            get { return _name; }
        }

        public string Value
        {
            get { return _value; }
        }

        /// <summary>
        /// The data-contract members are the fields, not the get-only properties, so they are
        /// written and restored under the names Name and Value.
        /// </summary>
        [DataMember(Name = "Name")]
        private string _name;
        [DataMember(Name = "Value")]
        private string _value;
    }
}
