/*
 * Declares internal nullability marker attributes in the JetBrains.Annotations namespace, which
 * the NotNull parameters elsewhere rely on. They carry no runtime behavior and are read only by
 * static analysis tools that recognise this namespace. Each one is sealed and excluded from code
 * coverage.
 */
using System;

namespace JetBrains.Annotations
{
    [System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
    [AttributeUsage(
        AttributeTargets.Class              | AttributeTargets.Method | AttributeTargets.Property | AttributeTargets.Field |
        AttributeTargets.Event              | AttributeTargets.Interface | AttributeTargets.Parameter | AttributeTargets.Delegate |
        AttributeTargets.GenericParameter)]
    internal sealed class CanBeNullAttribute : Attribute {}

    [System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
    [AttributeUsage(
        AttributeTargets.Class              | AttributeTargets.Method | AttributeTargets.Property | AttributeTargets.Field |
        AttributeTargets.Event              | AttributeTargets.Interface | AttributeTargets.Parameter | AttributeTargets.Delegate |
        AttributeTargets.GenericParameter)]
    internal sealed class NotNullAttribute : Attribute {}

    /// <summary>
    /// ItemNotNull and ItemCanBeNull describe the elements of a collection or the result of a task,
    /// not the annotated value itself.
    /// </summary>
    [System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
    [AttributeUsage(AttributeTargets.Method | AttributeTargets.Property | AttributeTargets.Field | AttributeTargets.Parameter | AttributeTargets.Delegate)]
    internal sealed class ItemNotNullAttribute : Attribute {}

    [System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
    [AttributeUsage(AttributeTargets.Method | AttributeTargets.Property | AttributeTargets.Field | AttributeTargets.Parameter | AttributeTargets.Delegate)]
    internal sealed class ItemCanBeNullAttribute : Attribute {}

    /// <summary>
    /// ImplicitNotNull targets whole assemblies or types, marking their members as not null by
    /// default.
    /// </summary>
    [System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
    [AttributeUsage(AttributeTargets.Assembly | AttributeTargets.Class | AttributeTargets.Struct | AttributeTargets.Interface)]
    internal sealed class ImplicitNotNullAttribute : Attribute {}
}
