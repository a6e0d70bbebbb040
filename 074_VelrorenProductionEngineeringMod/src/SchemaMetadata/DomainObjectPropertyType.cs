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
    /// <summary>
    /// No type given (the web API's request hints).
    /// </summary>
    NONE,
    /// <summary>
    /// The names the web API (088) gives these types.
    /// </summary>
    String = StringType, STRING = StringType, @string = StringType, Path = StringType,
    Double = DoubleType, Float = DoubleType, Number = DoubleType,
    Integer = IntegerType, integer = IntegerType, INT = IntegerType,
    Boolean = BooleanType, Bool = BooleanType, BOOLEAN = BooleanType, boolean = BooleanType,
    DateTime = DateTimeType,
    Link = LinkType, Uri = LinkType, Resource = LinkType, reference = LinkType, ReferenceToObject = LinkType, ObjectRef = LinkType,
    Custom = SpecialType, CustomType = SpecialType, Object = SpecialType, OBJECT = SpecialType, EMBEDDED_OBJECT = SpecialType,
    Composite = SpecialType, LazyComposite = SpecialType, listObject = SpecialType, Array = SpecialType, Enumerable = SpecialType,
    ObjectArray = SpecialType, ObjectList = SpecialType, ArrayOfObjects = SpecialType,
  }
}
