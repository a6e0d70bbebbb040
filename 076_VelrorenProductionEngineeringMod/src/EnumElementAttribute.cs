namespace Velroren.Production.Engineering.Model.StandardDomain
{
    using System;

    /// <summary>
    /// Marks an enum member with where its data comes from and whether users may change it or
    /// must calibrate an allocation for it.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field)]
    public sealed class EnumElementAttribute : Attribute
    {
        public InterRefType DataSourceReference { get; set; }

        public bool AllowUserChange { get; set; }

        public bool CalibratableAllocationRequired { get; set; }
    }
}
