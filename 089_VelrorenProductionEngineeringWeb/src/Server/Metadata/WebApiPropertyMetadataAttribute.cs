using System;

namespace Velroren.Production.Engineering.WebApiClient.Server.Metadata
{
    /// <summary>
    /// How a property that refers to another node is held by its owner.
    /// </summary>
    public enum ForeignType
    {
        Child,
        Relationship
    }

    /// <summary>
    /// Describes a property of a generated proxy type as the server names and types it; the
    /// further arguments tell how a reference to another node is held.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public sealed class WebApiPropertyMetadataAttribute : Attribute
    {
        public WebApiPropertyMetadataAttribute(string name, Type type, params object[] reference)
        {
            Name = name;
            Type = type;
        }

        /// <summary>
        /// A property whose value the server computes with the named method.
        /// </summary>
        public WebApiPropertyMetadataAttribute(string name, string getterName)
        {
            Name = name;
        }

        public string Name { get; }

        public Type Type { get; }
    }
}
