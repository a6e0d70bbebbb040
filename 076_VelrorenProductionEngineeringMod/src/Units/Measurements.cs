/*
 * Holds the string names of measurement kinds, such as the Diameter key that DiameterInInch passes
 * to ModelUnitConverterFactory to get a converter, plus two back-pressure unit symbols.
 * ToDifferential swaps an absolute temperature or pressure name for its differential name.
 * DiameterInInch turns a diameter into text of the form Inch(value) after running it through the
 * converter for Diameter. The strings are compile-time constants, so callers get copies of the
 * text; the text, not the identifier, is what any lookup on it matches.
 */
using Velroren.Production.Engineering.Model.Infrastructure;
using System.Globalization;

namespace Velroren.Production.Engineering.Model.StandardDomain.Units
{
    public static class Measurements
    {
        /// <summary>
        /// Most values spell the words of the identifier with underscores between them, so the
        /// identifier and the key text can differ while meaning the same quantity.
        /// </summary>
        public const string Length = "Length";
        public const string InsideDiameter = "Inside_Diameter";
        public const string OutsideDiameter = "Outside_Diameter";
        public const string TubeWallThickness = "Tube_Wall_Thickness";
        public const string AbsoluteRoughness = "Absolute_Roughness";
        public const string ScreenMeshSize = "Screen_Mesh_Size";
        public const string PerforationDiameter = "Perforation_Diameter";
        public const string PenetrationDepth = "Penetration_Depth";
        public const string ChokeSize = "Choke_Size";
        public const string PerforationShotDensity = "Perforation_Shot_Density";
        
        // Speed
        public const string RotationalVelocity = "Rotational_Velocity";
        /// <summary>
        /// Motor speed has its own key, separate from rotational velocity, even though both
        /// describe speed.
        /// </summary>
        public const string MotorSpeed = "Motor_Speed";
        /// <summary>
        /// With nameof the value is exactly the identifier text, here Frequency, so renaming this
        /// constant also changes the key string; this holds for every nameof entry below.
        /// </summary>
        public const string Frequency = nameof(Frequency);

        // Pressure
        public const string Pressure = "Pressure";
        /// <summary>
        /// ToDifferential returns this name when it is given Pressure.
        /// </summary>
        public const string DifferentialPressure = "Differential_Pressure";

        // Temperature
        public const string Temperature = "Temperature";
        /// <summary>
        /// ToDifferential returns this name when it is given Temperature.
        /// </summary>
        public const string DifferentialTemperature = "Differential_Temperature";
        /// <summary>
        /// Oil and fluid temperatures are keys of their own; ToDifferential returns them unchanged,
        /// because it only maps the plain Temperature name.
        /// </summary>
        public const string OilTemperature = "Oil_Temperature";
        public const string FluidTemperature = "Fluid_Temperature";

        // Density/Viscosity
        public const string Viscosity = "Viscosity";
        public const string Density = "Density";
        public const string DrillingDensity = "Drilling_Density";

        // Fraction/ Ratio            
        public const string GasToLiquidRatio = "Gas_To_Liquid_Ratio";
        public const string LiquidToGasRatio = "Liquid_To_Gas_Ratio";
        public const string Porosity = "Porosity";
        public const string WaterCut = "Water_Cut";
        public const string Efficiency = nameof(Efficiency);
        public const string Tolerance = nameof(Tolerance);
        /// <summary>
        /// The identifier is Percentage but the key text is Percent, so a search by identifier text
        /// will not find matches in stored data.
        /// </summary>
        public const string Percentage = "Percent";
        public const string MoleFraction = "Mole_Fraction";
        public const string GasGravity = "Gas_Gravity";
        public const string WaterGravity = "Water_Gravity";

        /// <summary>
        /// Heat transfer and flow rate keys follow; the Flowing variants are separate keys from the
        /// plain ones.
        /// </summary>
        public const string HeatTransferCoefficient = "Heat_Transfer_Coefficient";
        public const string LiquidFlowrate = "Liquid_Flowrate";
        public const string FlowingLiquidFlowrate = "Flowing_Liquid_Flowrate";
        public const string FlowingLiquidProductionVolume = "Flowing_Liquid_Production_Volume";
        public const string GasFlowrate = "Gas_Flowrate";
        public const string FlowingGasFlowrate = "Flowing_Gas_Flowrate";
        public const string FlowingGasProductionVolume = "Flowing_Gas_Production_Volume";
        public const string SurfaceGasFlowrate = "Surface_Gas_Flowrate";
        public const string MassFlowrate = "Mass_Flowrate";
        /// <summary>
        /// The Inverse flow rate keys below are separate quantities from the plain flow rates, not
        /// aliases of them.
        /// </summary>
        public const string InverseGasFlowrate = "Inverse_Gas_Flowrate";
        public const string FlowingInverseGasFlowrate = "Flowing_Inverse_Gas_Flowrate";

        public const string InverseFlowrate = "Inverse_Flowrate";
        public const string FlowingInverseLiquidFlowrate = "Flowing_Inverse_Liquid_Flowrate";

        public const string PlaneAngle = "Plane_Angle";
        public const string Power = nameof(Power);
        public const string HeatCapacity = "Heat_Capacity";
        public const string Permeability = nameof(Permeability);
        public const string Compressibility = nameof(Compressibility);
        public const string FlowVelocity = "Flow_Velocity";
        public const string Time = nameof(Time);
        public const string CompressorHead = "Compressor_Head";
        public const string HeatPerMass = "Heat_Per_Mass";
        public const string MassPerLength = "Mass_Per_Length";
        public const string CorrosionRate = "Corrosion_Rate";
        public const string TotalFlowrate = "Total_Flowrate";
        public const string SurfaceTension = "Surface_Tension";
        public const string TemperaturePerPressure = "Temperature_Per_Pressure";
        public const string Area = nameof(Area);
		/// <summary>
		/// Small_Area and Small_Volume are separate keys from Area and Volume.
		/// </summary>
		public const string SmallArea = "Small_Area";
        public const string Salinity = nameof(Salinity);
        public const string Volume = nameof(Volume);
		public const string SmallVolume = "Small_Volume";
        public const string PressureGradient = "Pressure_Gradient";
        public const string Mass = nameof(Mass);
        public const string Distance = nameof(Distance);
        public const string Elevation = nameof(Elevation);
        public const string ReservoirDistance = "Reservoir_Distance";
        public const string Diameter = nameof(Diameter);
        public const string IntervalLength = "Interval_Length";
        public const string TrueVerticalDepth = "True_Vertical_Depth";
        public const string MeasuredDepth = "Measured_Depth";
        public const string ProducingThickness = "Producing_Thickness";
        public const string GasViscosity = "Gas_Viscosity";
        public const string OilViscosity = "Oil_Viscosity";
        public const string SolidMassFlowrate = "Solid_Mass_Flowrate";
        public const string Longitude = nameof(Longitude);
        public const string Latitude = nameof(Latitude);
        public const string Azimuth = nameof(Azimuth);
        public const string Deviation = nameof(Deviation);
        public const string Inclination = nameof(Inclination);
        public const string DirectionalPermeability = "Directional_Permeability";
        public const string APIOilGravity = "API_Oil_Gravity";
        public const string Fraction = nameof(Fraction);
        public const string LiquidProductivityIndex = "Liquid_Productivity_Index";
        public const string EnergyPerMass = "Energy_Per_Mass";
        public const string Velocity = nameof(Velocity);
        public const string FlowratePerPressurePerLength = "Flowrate_Per_Pressure_Per_Length";
        public const string DistributedLiquidProductivityIndex = "Distributed_Liquid_Productivity_Index";
        public const string FlowratePerPressurePerPressurePerLength = "Flowrate_Per_Pressure_Per_Pressure_Per_Length";
        public const string DistributedGasProductivityIndexPerPressure = "Distributed_Gas_Productivity_Index_Per_Pressure";
        public const string FlowratePerPressurePerPressure = "Flowrate_Per_Pressure_Per_Pressure";
        public const string GasProductivityIndexPerPressure = "Gas_Productivity_Index_Per_Pressure";
        public const string TimePerVolume = "Time_Per_Volume";
        public const string JonesGasCoeffB = "Jones_Gas_Coeff_B";
        public const string JonesGasCoeffA = "Jones_Gas_Coeff_A";
        public const string JonesLiquidCoeffB = "Jones_Liquid_Coeff_B";
        public const string JonesLiquidCoeffA = "Jones_Liquid_Coeff_A";
        public const string MassPerTime = "Mass_Per_Time";
        public const string ThermalConductivity = "Thermal_Conductivity";
        public const string PowerGradient = "Power_Gradient";


        public const string GeothermalGradient = "Geothermal_Gradient";
        public const string SpecificHeatCapacity = "Specific_Heat_Capacity";
        public const string Dimensionless = nameof(Dimensionless);


        public const string LiquidProductionVolume = "Liquid_Production_Volume";
        public const string GasProductionVolume = "Gas_Production_Volume";
        public const string Ratio = nameof(Ratio);
        public const string Flowrate = nameof(Flowrate);
        public const string WaterFlowrate = "Water_Flowrate";
        public const string Duty = nameof(Duty);

        /// <summary>
        /// This entry uses nameof, so its text is BackPressureEquation with no underscore, while
        /// the distributed variant below mixes an underscore with the joined words.
        /// </summary>
        public const string BackPressureEquation = nameof(BackPressureEquation);
        public const string DistributedBackPressureEquation = "Distributed_BackPressureEquation";
        public const string InverseTemperature = "Inverse_Temperature";
        public const string MolarEnergy = "Molar_Energy";
        public const string MolarVolume = "Molar_Volume";
        public const string MolePerVolume = "Mole_Per_Volume";
        public const string MolarHeatCapacity = "Molar_Heat_Capacity";
        public const string Torque = nameof(Torque);
        /// <summary>
        /// The key text here is Specific_Energy, not Specific_Enthalpy, so lookups by text must use
        /// that string.
        /// </summary>
        public const string SpecificEnthalpy = "Specific_Energy";
        public const string SpecificEntropy = "Specific_Entropy";
        public const string MolarEntropy = "Molar_Entropy";
        public const string CylinderDiameter = "Cylinder_Diameter";
        /// <summary>
        /// The key text keeps WatsonK joined and puts an underscore only before Factor.
        /// </summary>
        public const string WatsonKFactor = "WatsonK_Factor";
        public const string InverseTemperatureSquared = "Inverse_Temperature_Squared";
        public const string InverseTemperatureCubed = "Inverse_Temperature_Cubed";
        public const string InverseTemperatureFoured = "Inverse_Temperature_Foured";
        public const string InverseTemperatureFived = "Inverse_Temperature_Fived";
        public const string ErosionalVelocityK = "Erosional_Velocity_K";
        public const string LiquidFlowratePerLength = "Liquid_Flowrate_Per_Length";
        public const string GasFlowratePerLength = "Gas_Flowrate_Per_Length";
        public const string MassPerTimePerLength = "Mass_Per_Time_Per_Length";
        public const string MolarEnthalpy = "Molar_Enthalpy";
        public const string ChargeMass = "Charge_Mass";
        public const string AreaOpenToFlow = "Area_Open_To_Flow";
        public const string ActualGasFlowrate = "Actual_Gas_Flowrate";
        public const string PowerMargin = "Power_Margin";
        public const string ElectricCurrent = "Electric_Current";
        public const string ElectricPotential = "Electric_Potential";
        
        /// <summary>
        /// Matches with an ordinal, case-sensitive switch. Example: Pressure gives
        /// Differential_Pressure, Temperature gives Differential_Temperature, and Length or an
        /// already differential name comes back as it was. A lowercase pressure does not match, and
        /// null falls through to the default case and comes back as null.
        /// </summary>
        public static string ToDifferential(string unitMeasurement)
        {
            switch (unitMeasurement)
            {
                case Temperature:
                    return DifferentialTemperature;
                case Pressure:
                    return DifferentialPressure;
                default:
                    return unitMeasurement;
            }
        }

        /// <summary>
        /// These two strings are unit symbols for back-pressure coefficients, one for field units
        /// and one for SI units, not measurement keys like the constants above.
        /// </summary>
        public const string BackPressureFieldUnitDisplaySymbol = "mmscf/d/psi^2n";
        public const string BackPressureSiUnitDisplaySymbol = "mmsm3d/Bar**2n";

        /// <summary>
        /// Gets its converter from ModelUnitConverterFactory by the Diameter key and wraps the
        /// converted number in Inch().
        /// </summary>
        public static string DiameterInInch(double value)
        {
            // A NaN input gives an empty string, not the text Inch(NaN).
            if(DataHelper.IsNaN(value)) { return ""; }
            // Formatting uses the current culture, so a converted value of 2.5 shows as Inch(2,5)
            // under a culture that uses a decimal comma.
            return string.Format(CultureInfo.CurrentCulture, @"Inch({0})", ModelUnitConverterFactory.ToEngineConverter(Diameter)(value));
        }
    }
}
