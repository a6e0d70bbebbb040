using System;

namespace Velroren.Production.Engineering.Common.Ribbon.Commands
{
    /// <summary>How a command parameter's display name is given.</summary>
    public enum ParameterNameType
    {
        Description,
        Value,
    }

    /// <summary>How a command parameter's stored value is read.</summary>
    public enum ParameterValueType
    {
        None,
        Bool,
        StringValue,
        ValidValuesList,
    }

    /// <summary>Describes a ribbon command parameter: its display name, stored key and kind of value.</summary>
    [AttributeUsage(AttributeTargets.Field)]
    public sealed class ParameterValueAttribute : Attribute
    {
        public string DisplayName { get; set; }

        public ParameterNameType NameType { get; set; }

        public string Value { get; set; }

        public ParameterValueType ValueType { get; set; }

        /// <summary>The only values the parameter takes, in the order they are offered.</summary>
        public string[] ValidValues { get; set; }
    }
}
