namespace Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Cdm
{
    using global::System;

    // Markers of the domain model's public interfaces: a value property, a child collection, an
    // association (optionally traced), and the data id of a model object. Nothing reads them back.

    [AttributeUsage(AttributeTargets.Property)]
    public sealed class ModelPropertyAttribute : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Property)]
    public sealed class ModelChildAttribute : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Property)]
    public sealed class ModelAssociationAttribute : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Property)]
    public sealed class ModelAssociationWithNuTraceAttribute : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Property)]
    public sealed class MODataAttribute : Attribute
    {
        public int Id { get; set; }
    }
}
