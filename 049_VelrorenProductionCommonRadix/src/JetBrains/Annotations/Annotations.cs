using System;

namespace JetBrains.Annotations
{
// ReSharper disable All

/// <summary>
/// Indicates that the value of the marked element could never be <c>null</c>
/// </summary>
/// <example><code>
/// [NotNull] object Foo() {
///   return null; // Warning: Possible 'null' assignment
/// }
/// </code></example>
[AttributeUsage(
    AttributeTargets.Method | AttributeTargets.Parameter | AttributeTargets.Property | AttributeTargets.Delegate |
    AttributeTargets.Field)]
internal sealed class NotNullAttribute : Attribute { }

internal enum AssertionConditionType
{
  IS_TRUE = 0,
  IS_FALSE = 1,
  IS_NULL = 2,
  IS_NOT_NULL = 3,
}

/// <summary>
/// Flag enum values combine bitwise: UpdatedContent is 6, which is ModifyExistingContent (2) plus
/// the bit 4.
/// </summary>
[Flags]
internal enum CollectionAccessType
{
  None = 0,
  Read = 1,
  ModifyExistingContent = 2,
  UpdatedContent = 6,
}

/// <summary>
/// Default is 7, the union of Access, Assign and InstantiatedWithFixedConstructorSignature (1|2|4);
/// the value 8 lies outside it.
/// </summary>
[Flags]
internal enum ImplicitUseKindFlags
{
  Default = 7,
  Access = 1,
  Assign = 2,
  InstantiatedWithFixedConstructorSignature = 4,
  InstantiatedNoFixedConstructorSignature = 8,
}

/// <summary>
/// Itself and Default share the value 1; WithMembers is 3, which is Itself plus Members.
/// </summary>
[Flags]
internal enum ImplicitUseTargetFlags
{
  Default = 1,
  Itself = 1,
  Members = 2,
  WithMembers = 3,
}
// ReSharper restore All
}
