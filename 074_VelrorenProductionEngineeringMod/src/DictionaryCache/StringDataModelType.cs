namespace Velroren.Production.Engineering.Model.Infrastructure.DictionaryCache
{
    using global::System;

    /// <summary>
    /// A data model type named by its entity (table) name; two of them are equal when the names are.
    /// </summary>
    public sealed class StringDataModelType : IDataModelType, IEquatable<StringDataModelType>
    {
        public StringDataModelType(string type)
        {
            Type = type;
        }

        /// <summary>The entity name.</summary>
        public string Type { get; }

        public string Name
        {
            get { return Type; }
        }

        public bool Equals(StringDataModelType other)
        {
            return other != null && string.Equals(Type, other.Type, StringComparison.Ordinal);
        }

        public override bool Equals(object obj)
        {
            return Equals(obj as StringDataModelType);
        }

        public override int GetHashCode()
        {
            return Type == null ? 0 : Type.GetHashCode();
        }

        public override string ToString()
        {
            return Type;
        }
    }
}
