namespace Velroren.Production.Engineering.Model.Infrastructure
{
    #region Using Directives

    using global::System;
    using global::System.Diagnostics.CodeAnalysis;

    #endregion

    /// <summary>
    /// This attribute marks methods, fields, properties or types that are used only by Dog.
    /// An element marked with this attribute should not be used anywhere else in the codebase (tests are also
    /// considered a usage). 
    /// <para />
    /// Test cases should use the <see cref="TestUsageOnlyAttribute"/> instead.
    /// In the extremely rare cases that an element needs both markings, then the element should be decorated with
    /// both attributes.
    /// </summary>
    [AttributeUsage(AttributeTargets.All)]
    [SuppressMessage("Microsoft.Maintainability", "CA1501:AvoidExcessiveInheritance", Justification = "Flexible (all) Attribute Target")]
    public class UsedByDogAttribute : Attribute
    {
    }
}
