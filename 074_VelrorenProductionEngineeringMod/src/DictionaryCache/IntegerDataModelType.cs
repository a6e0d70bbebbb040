namespace Velroren.Production.Engineering.Model.Infrastructure.DictionaryCache
{
    /// <summary>
    /// The data model type of integer values (keys and durable ids bound as query parameters).
    /// </summary>
    public sealed class IntegerDataModelType : IDataModelType
    {
        /// <summary>The type name, as the query layer names integer values.</summary>
        public string Type
        {
            get { return "INTEGER"; }
        }

        public override bool Equals(object obj)
        {
            return obj is IntegerDataModelType;
        }

        public override int GetHashCode()
        {
            return Type.GetHashCode();
        }

        public override string ToString()
        {
            return Type;
        }
    }
}
