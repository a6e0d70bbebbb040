namespace Velroren.Production.Engineering.CommonInterfaces
{
    /// <summary>One named parameter of a gas-lift design export with its value and display unit.</summary>
    public interface IParameterAndUnit
    {
        string Name { get; }

        string Unit { get; }

        string StringValue { get; }
    }
}
