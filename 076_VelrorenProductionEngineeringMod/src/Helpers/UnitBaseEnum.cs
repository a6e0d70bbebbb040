namespace Velroren.Production.Engineering.Model.StandardDomain.Helpers
{
    // <summary>
    // Enumeration Class of all unit systems.
    // </summary>
    public enum UnitBaseEnum
    {
        // <summary>
        // SI units.
        // </summary>
        SiBased = 0,
        // <summary>
        // Field units.
        // </summary>
        FieldBase = 1
    }
}
