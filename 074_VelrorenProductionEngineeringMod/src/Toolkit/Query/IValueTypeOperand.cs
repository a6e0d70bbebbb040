namespace Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query
{
    using global::System;

    /// <summary>
    /// An operand that stands for a value: a literal (<see cref="IValueOperand"/>) or a parameter
    /// bound at execution (<see cref="IParameterOperand"/>).
    /// </summary>
    public interface IValueTypeOperand : IOperand, IComparable
    {
    }
}
