/*
 * JsonResultItem is a JSON-serialisable record of one result item, and ResultDbType and its
 * subclasses hold a column name with an SQL type string for building table definitions. Each
 * subclass fixes one type string, so a column's SQL type is chosen by which subclass is
 * constructed.
 */
namespace Velroren.Production.Engineering.ResultsDatabase.TableDefinitions
{
    using Newtonsoft.Json;
    using System;

    /// <summary>
    /// Json.NET serialises the private fields through their JsonProperty names, and the public
    /// properties are JsonIgnore, so each value is written only once under the field's name.
    /// </summary>
    public class JsonResultItem
    {
        /// <summary>
        /// NullValueHandling only affects the string fields; the bool, int and TypeCode fields are
        /// always written.
        /// </summary>
        [JsonProperty(PropertyName = "IsTabular", NullValueHandling = NullValueHandling.Ignore)]
        bool _isTabular;

        [JsonProperty(PropertyName = "Name", NullValueHandling = NullValueHandling.Ignore)]
        string _name;

        [JsonProperty(PropertyName = "TheIndex", NullValueHandling = NullValueHandling.Ignore)]
        int _index;

        [JsonProperty(PropertyName = "ItemType", NullValueHandling = NullValueHandling.Ignore)]
        string _itemType;

        [JsonProperty(PropertyName = "Description", NullValueHandling = NullValueHandling.Ignore)]
        string _description;

        [JsonProperty(PropertyName = "DictionaryKey", NullValueHandling = NullValueHandling.Ignore)]
        string _dictionary;

        [JsonProperty(PropertyName = "ItemValueMeasurement", NullValueHandling = NullValueHandling.Ignore)]
        string _measurement;

        /// <summary>
        /// Json.NET writes enums as their numeric value by default, so the JSON holds the TypeCode
        /// number.
        /// </summary>
        [JsonProperty(PropertyName = "ItemValueType", NullValueHandling = NullValueHandling.Ignore)]
        TypeCode _itemValueType;

        [JsonProperty(PropertyName = "Data", NullValueHandling = NullValueHandling.Ignore)]
        string _data;
        /// <summary>
        /// The output uses the attribute names, for example "TheIndex" for Index and
        /// "DictionaryKey" for Dictionary.
        /// </summary>
        public string Serialize()
        {
            return JsonConvert.SerializeObject(this);
        }

        [JsonIgnore]
        public bool IsTabular
        {
            get { return _isTabular; }
            set { _isTabular = value; }
        }
        [JsonIgnore]
        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }
        [JsonIgnore]
        public int Index
        {
            get { return _index; }
            set { _index = value; }
        }
        [JsonIgnore]
        public string ItemType
        {
            get { return _itemType; }
            set { _itemType = value; }
        }
        [JsonIgnore]
        public string Description
        {
            get { return _description; }
            set { _description = value; }
        }
        [JsonIgnore]
        public string Dictionary
        {
            get { return _dictionary; }
            set { _dictionary = value; }
        }
        [JsonIgnore]
        public string Measurement
        {
            get { return _measurement; }
            set { _measurement = value; }
        }
        [JsonIgnore]
        public TypeCode ItemValueType
        {
            get { return _itemValueType; }
            set { _itemValueType = value; }
        }
        [JsonIgnore]
        public string Data
        {
            get { return _data; }
            set { _data = value; }
        }
    }

    /// <summary>
    /// This class is only to keep string information about the Db columns, types, etc..
    /// When changes are done in the table definitions classes, new types should be handled by sub classes
    /// created (in this file) or by alteration of the sub classes.
    /// </summary>
    internal class ResultDbType
    {
        internal ResultDbType(string name, string type)
        {
            Name = name;
            Type = type;
        }

        internal string Name { get; }
        /// <summary>
        /// Private, so the type string can only be read through Combined.
        /// </summary>
        private string Type { get; }
        /// <summary>
        /// new IntResultDbType("Count").Combined gives " Count int DEFAULT 0"; the leading space
        /// lets column fragments be appended one after another.
        /// </summary>
        internal string Combined => " " + Name + " " + Type;
    }

    internal class InvolvedEntitiesResultDbType : ResultDbType
    {
        internal InvolvedEntitiesResultDbType(string name) : base(name, "TEXT NULL")
        {
        }
    }

    internal class DurableIdResultDbType : ResultDbType
    {
        internal DurableIdResultDbType(string name) : base(name, "TEXT NULL")
        {
        }
    }

    /// <summary>
    /// Unlike the text subclasses, this type string carries no NULL qualifier.
    /// </summary>
    internal class BlobDbType : ResultDbType
    {
        internal BlobDbType(string name) : base(name, "BLOB")
        {
        }
    }

    internal class String64ResultDbType : ResultDbType
    {
        internal String64ResultDbType(string name) : base(name, "NVARCHAR(64) NULL")
        {
        }
    }

    internal class IntResultDbType : ResultDbType
    {
        internal IntResultDbType(string name) : base(name, "int DEFAULT 0")
        {
        }
    }
}
