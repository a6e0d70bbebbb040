namespace Velroren.Production.Engineering.Model.StandardDomain.Simulation
{
    using System;

    /// <summary>The model object type that an <see cref="EquipmentDataType"/> member stands for.</summary>
    [AttributeUsage(AttributeTargets.Field)]
    public sealed class EquipmentDataTypeLabelAttribute : Attribute
    {
        public Type DataType { get; set; }
    }
}
