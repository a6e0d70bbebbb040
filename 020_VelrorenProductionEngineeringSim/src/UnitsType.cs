namespace Velroren.Production.Engineering.Model.StandardDomain
{
    /// <summary>The measurement kinds of the case converter (020); it names them under the model's namespace.</summary>
    public static class UnitsType
    {
        /// <summary>
        /// The measurements the converter writes; each is looked up in the unit catalog by its
        /// name.
        /// </summary>
        public enum ParameterType
        {
            Length,
            Temperature,
            Time,
            Pressure,
            Water_Cut,
            Liquid_Flowrate,
            Flowing_Liquid_Flowrate,
            Gas_Flowrate,
            Mass_Flowrate,
            Mass_Per_Time,
            Rotational_Velocity,
            Heat_Transfer_Coefficient,
            Liquid_To_Gas_Ratio,
            Gas_To_Liquid_Ratio,
            Power,
            Fraction,
            Velocity,
            Thermal_Conductivity,
            Heat_Capacity,
            Permeability,
            Density,
            Torque
        }
    }
}
