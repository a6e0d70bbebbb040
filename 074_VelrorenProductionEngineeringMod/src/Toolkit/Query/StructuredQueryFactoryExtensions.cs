namespace Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query
{
    /// <summary>The short form of the factory calls that the domain model's queries use.</summary>
    public static class StructuredQueryFactoryExtensions
    {
        /// <summary>A parameter operand at <paramref name="position"/>; the factory ignores the native type name.</summary>
        public static IParameterOperand CreateParameterOperand(this IStructuredQueryFactory factory, int position, QueryDataTypes type)
        {
            return factory.CreateParameterOperand(position, type, null);
        }
    }
}
