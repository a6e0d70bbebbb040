namespace Velroren.Production.Engineering.Model.Infrastructure.SchemaMetadata
{
  /// <summary>
  /// Defines the type for a DomainObject property.
  /// </summary>
  public enum DomainObjectPropertyType
  {
    /// <summary>
    /// Implicit values start at 0 in this order. Add new members at the end to keep existing
    /// values.
    /// </summary>
    IntegerType,
    StringType,
    DoubleType,
    BooleanType,
    DateTimeType,
    LinkType,
    SpecialType,
  }
}
