namespace Velroren.Production.Engineering.Model.StandardDomain
{
    /// <summary>The data an enum member refers to (<see cref="EnumElementAttribute"/>).</summary>
    public enum InterRefType
    {
        IPR,
    }
}
