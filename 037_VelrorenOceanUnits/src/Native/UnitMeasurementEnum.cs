namespace Velroren.Units
{
    /// <summary>
    /// The unit engine's measurements by name, as the editors name them in their unit attributes
    /// (the name is the measurement's name in the unit catalog); only the measurements named.
    /// </summary>
    public enum UnitMeasurementEnum
    {
        Dimensionless,
        Pressure,
        Density,
        Gas_To_Liquid_Ratio,
        Oil_Viscosity,
        Gas_Viscosity
    }
}
