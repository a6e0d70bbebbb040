namespace Velroren.Production.Engineering.Model.StandardDomain {
    using System;
    
    
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    public partial class CoreResourceStrings {
        
        /// <summary>
        ///   Looks up a localized string similar to Number of Stages.
        /// </summary>
        public static string SV_Number_of_Stages {
            get {
                return ResourceManager.GetString("SV_Number_of_Stages", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Number Parallel Boosters.
        /// </summary>
        public static string SV_Number_Parallel_Boosters {
            get {
                return ResourceManager.GetString("SV_Number_Parallel_Boosters", resourceCulture);
            }
        }
        
        public static string SV_Number_Units_WetGas {
            get {
                return ResourceManager.GetString("SV_Number_Units_WetGas", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Operating Frequency.
        /// </summary>
        public static string SV_Operating_Frequency {
            get {
                return ResourceManager.GetString("SV_Operating_Frequency", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Operating Speed.
        /// </summary>
        public static string SV_Operating_Speed {
            get {
                return ResourceManager.GetString("SV_Operating_Speed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Outer Pipe Inside Diameter.
        /// </summary>
        public static string SV_Outer_Pipe_Inside_Diameter {
            get {
                return ResourceManager.GetString("SV_Outer_Pipe_Inside_Diameter", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Outer Pipe Wall Thickness.
        /// </summary>
        public static string SV_Outer_Pipe_Wall_Thickness {
            get {
                return ResourceManager.GetString("SV_Outer_Pipe_Wall_Thickness", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Outlet Pressure.
        /// </summary>
        public static string SV_Outlet_Pressure {
            get {
                return ResourceManager.GetString("SV_Outlet_Pressure", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Partial penetration vertical permeability.
        /// </summary>
        public static string SV_Partial_penetration_vertical_permeability {
            get {
                return ResourceManager.GetString("SV_Partial_penetration_vertical_permeability", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Partial penetration vertical permeability ratio.
        /// </summary>
        public static string SV_Partial_penetration_vertical_permeability_ratio {
            get {
                return ResourceManager.GetString("SV_Partial_penetration_vertical_permeability_ratio", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Penetration depth of perforation.
        /// </summary>
        public static string SV_Penetration_depth_of_perforation {
            get {
                return ResourceManager.GetString("SV_Penetration_depth_of_perforation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Perforation Diameter.
        /// </summary>
        public static string SV_Perforation_Diameter {
            get {
                return ResourceManager.GetString("SV_Perforation_Diameter", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Perforation Phase Angle.
        /// </summary>
        public static string SV_Perforation_Phase_Angle {
            get {
                return ResourceManager.GetString("SV_Perforation_Phase_Angle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Perforation Shot Density.
        /// </summary>
        public static string SV_Perforation_Shot_Density {
            get {
                return ResourceManager.GetString("SV_Perforation_Shot_Density", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Pipe burial depth.
        /// </summary>
        public static string SV_Pipe_burial_depth {
            get {
                return ResourceManager.GetString("SV_Pipe_burial_depth", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Pipe conductivity.
        /// </summary>
        public static string SV_Pipe_conductivity {
            get {
                return ResourceManager.GetString("SV_Pipe_conductivity", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Plunger Diameter.
        /// </summary>
        public static string SV_Plunger_Diameter {
            get {
                return ResourceManager.GetString("SV_Plunger_Diameter", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Porosity.
        /// </summary>
        public static string SV_Porosity {
            get {
                return ResourceManager.GetString("SV_Porosity", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Power.
        /// </summary>
        public static string SV_Power {
            get {
                return ResourceManager.GetString("SV_Power", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Pressure.
        /// </summary>
        public static string SV_Pressure {
            get {
                return ResourceManager.GetString("SV_Pressure", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Pressure Differential.
        /// </summary>
        public static string SV_Pressure_Differential {
            get {
                return ResourceManager.GetString("SV_Pressure_Differential", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Pressure Drop Ratio.
        /// </summary>
        public static string SV_Pressure_Drop_Ratio {
            get {
                return ResourceManager.GetString("SV_Pressure_Drop_Ratio", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Pressure Ratio.
        /// </summary>
        public static string SV_Pressure_Ratio {
            get {
                return ResourceManager.GetString("SV_Pressure_Ratio", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Pump Efficiency.
        /// </summary>
        public static string SV_Pump_Efficiency {
            get {
                return ResourceManager.GetString("SV_Pump_Efficiency", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Rate dependent gas skin.
        /// </summary>
        public static string SV_Rate_dependent_gas_skin {
            get {
                return ResourceManager.GetString("SV_Rate_dependent_gas_skin", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Rate dependent liquid skin.
        /// </summary>
        public static string SV_Rate_dependent_liquid_skin {
            get {
                return ResourceManager.GetString("SV_Rate_dependent_liquid_skin", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Recirc Flowrate.
        /// </summary>
        public static string SV_Recirc_Flowrate {
            get {
                return ResourceManager.GetString("SV_Recirc_Flowrate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Recirc Rate.
        /// </summary>
        public static string SV_Recirc_Rate {
            get {
                return ResourceManager.GetString("SV_Recirc_Rate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Reservoir area.
        /// </summary>
        public static string SV_Reservoir_area {
            get {
                return ResourceManager.GetString("SV_Reservoir_area", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Reservoir Extent.
        /// </summary>
        public static string SV_Reservoir_Extent {
            get {
                return ResourceManager.GetString("SV_Reservoir_Extent", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Reservoir permeability.
        /// </summary>
        public static string SV_Reservoir_permeability {
            get {
                return ResourceManager.GetString("SV_Reservoir_permeability", resourceCulture);
            }
        }
        
        public static string SV_Reservoir_Pressure {
            get {
                return ResourceManager.GetString("SV_Reservoir_Pressure", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Reservoir Radius.
        /// </summary>
        public static string SV_Reservoir_Radius {
            get {
                return ResourceManager.GetString("SV_Reservoir_Radius", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Reservoir Temperature.
        /// </summary>
        public static string SV_Reservoir_Temperature {
            get {
                return ResourceManager.GetString("SV_Reservoir_Temperature", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Reservoir Thickness.
        /// </summary>
        public static string SV_Reservoir_Thickness {
            get {
                return ResourceManager.GetString("SV_Reservoir_Thickness", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Reservoir X Dim.
        /// </summary>
        public static string SV_Reservoir_X_Dim {
            get {
                return ResourceManager.GetString("SV_Reservoir_X_Dim", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Reservoir Y Dim.
        /// </summary>
        public static string SV_Reservoir_Y_Dim {
            get {
                return ResourceManager.GetString("SV_Reservoir_Y_Dim", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Rod Diameter.
        /// </summary>
        public static string SV_Rod_Diameter {
            get {
                return ResourceManager.GetString("SV_Rod_Diameter", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Roughness.
        /// </summary>
        public static string SV_Roughness {
            get {
                return ResourceManager.GetString("SV_Roughness", resourceCulture);
            }
        }
        
        public static string SV_Scaler {
            get {
                return ResourceManager.GetString("SV_Scaler", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Shape factor.
        /// </summary>
        public static string SV_Shape_factor {
            get {
                return ResourceManager.GetString("SV_Shape_factor", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Slip Coefficient.
        /// </summary>
        public static string SV_Slip_Coefficient {
            get {
                return ResourceManager.GetString("SV_Slip_Coefficient", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Slip Factor.
        /// </summary>
        public static string SV_Slip_Factor {
            get {
                return ResourceManager.GetString("SV_Slip_Factor", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Slope n.
        /// </summary>
        public static string SV_Slope_n {
            get {
                return ResourceManager.GetString("SV_Slope_n", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Specified Skin.
        /// </summary>
        public static string SV_Specified_Skin {
            get {
                return ResourceManager.GetString("SV_Specified_Skin", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Speed Limit.
        /// </summary>
        public static string SV_Speed_Limit {
            get {
                return ResourceManager.GetString("SV_Speed_Limit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Speed Set Point.
        /// </summary>
        public static string SV_Speed_Set_Point {
            get {
                return ResourceManager.GetString("SV_Speed_Set_Point", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Stroke Length.
        /// </summary>
        public static string SV_Stroke_Length {
            get {
                return ResourceManager.GetString("SV_Stroke_Length", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Strokes Per Minute.
        /// </summary>
        public static string SV_Strokes_Per_Minute {
            get {
                return ResourceManager.GetString("SV_Strokes_Per_Minute", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Min Valve Injection ΔP.
        /// </summary>
        public static string SV_Surface_gas_injection_MinValveInjectionDP {
            get {
                return ResourceManager.GetString("SV_Surface_gas_injection_MinValveInjectionDP", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Surface gas injection pressure.
        /// </summary>
        public static string SV_Surface_gas_injection_pressure {
            get {
                return ResourceManager.GetString("SV_Surface_gas_injection_pressure", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Surface Injection Rate.
        /// </summary>
        public static string SV_Surface_gas_injection_SurfaceInjectionRate {
            get {
                return ResourceManager.GetString("SV_Surface_gas_injection_SurfaceInjectionRate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Target Injection Rate.
        /// </summary>
        public static string SV_Surface_gas_injection_TargetInjectionRate {
            get {
                return ResourceManager.GetString("SV_Surface_gas_injection_TargetInjectionRate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Surrounding Fluid Velocity.
        /// </summary>
        public static string SV_Surrounding_Fluid_Velocity {
            get {
                return ResourceManager.GetString("SV_Surrounding_Fluid_Velocity", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Temperature.
        /// </summary>
        public static string SV_Temperature {
            get {
                return ResourceManager.GetString("SV_Temperature", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Temperature differential.
        /// </summary>
        public static string SV_Temperature_differential {
            get {
                return ResourceManager.GetString("SV_Temperature_differential", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Time.
        /// </summary>
        public static string SV_Time {
            get {
                return ResourceManager.GetString("SV_Time", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Tolerance.
        /// </summary>
        public static string SV_Tolerance {
            get {
                return ResourceManager.GetString("SV_Tolerance", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to TotalPower.
        /// </summary>
        public static string SV_TotalPower {
            get {
                return ResourceManager.GetString("SV_TotalPower", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Tuning Factor.
        /// </summary>
        public static string SV_Tuning_Factor {
            get {
                return ResourceManager.GetString("SV_Tuning_Factor", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Upstream Pipe ID.
        /// </summary>
        public static string SV_Upstream_Pipe_ID {
            get {
                return ResourceManager.GetString("SV_Upstream_Pipe_ID", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Valve port diameter.
        /// </summary>
        public static string SV_Valve_port_diameter {
            get {
                return ResourceManager.GetString("SV_Valve_port_diameter", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Valve Position.
        /// </summary>
        public static string SV_Valve_Position {
            get {
                return ResourceManager.GetString("SV_Valve_Position", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Vogel Coefficient.
        /// </summary>
        public static string SV_Vogel_Coefficient {
            get {
                return ResourceManager.GetString("SV_Vogel_Coefficient", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Wall Thickness.
        /// </summary>
        public static string SV_Wall_Thickness {
            get {
                return ResourceManager.GetString("SV_Wall_Thickness", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Water Cut.
        /// </summary>
        public static string SV_Water_Cut {
            get {
                return ResourceManager.GetString("SV_Water_Cut", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Water Specific Gravity.
        /// </summary>
        public static string SV_Water_Specific_Gravity {
            get {
                return ResourceManager.GetString("SV_Water_Specific_Gravity", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Well Length.
        /// </summary>
        public static string SV_Well_Length {
            get {
                return ResourceManager.GetString("SV_Well_Length", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to No licence found for Symmetry Release and associated components..
        /// </summary>
        public static string SymmetryReleaseLicenseFailure {
            get {
                return ResourceManager.GetString("SymmetryReleaseLicenseFailure", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to CaseRunName {0}- CaseRudId {1}- duration: {2}ms.
        /// </summary>
        public static string SystemPerformance_CaseRunFinished {
            get {
                return ResourceManager.GetString("SystemPerformance_CaseRunFinished", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Start Running {0} cases for reach from {1} to {2}.
        /// </summary>
        public static string SystemPerformance_StartRunningCases {
            get {
                return ResourceManager.GetString("SystemPerformance_StartRunningCases", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to TailPipe.
        /// </summary>
        public static string TailPipeLabel {
            get {
                return ResourceManager.GetString("TailPipeLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Temperature.
        /// </summary>
        public static string Temperature {
            get {
                return ResourceManager.GetString("Temperature", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Temperature Difference.
        /// </summary>
        public static string TemperatureDifference {
            get {
                return ResourceManager.GetString("TemperatureDifference", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Temperature Differential.
        /// </summary>
        public static string TemperatureDifferential {
            get {
                return ResourceManager.GetString("TemperatureDifferential", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Temperature Drop.
        /// </summary>
        public static string TemperatureDrop {
            get {
                return ResourceManager.GetString("TemperatureDrop", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Thermal Data.
        /// </summary>
        public static string ThermalData {
            get {
                return ResourceManager.GetString("ThermalData", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Toe Drawdown.
        /// </summary>
        public static string ToeDrawdown {
            get {
                return ResourceManager.GetString("ToeDrawdown", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Import casing specification from a casing catalog.
        /// </summary>
        public static string ToolTip_UseCasingCatalog {
            get {
                return ResourceManager.GetString("ToolTip_UseCasingCatalog", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Import tubing specification from a tubing catalog.
        /// </summary>
        public static string ToolTip_UseTubingCatalog {
            get {
                return ResourceManager.GetString("ToolTip_UseTubingCatalog", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Total Injection Gas.
        /// </summary>
        public static string Total_Injection_Gas {
            get {
                return ResourceManager.GetString("Total_Injection_Gas", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Total Injection Gas for serial number.
        /// </summary>
        public static string Total_Injection_Gas_SN {
            get {
                return ResourceManager.GetString("Total_Injection_Gas_SN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Total Distance.
        /// </summary>
        public static string TotalDistance {
            get {
                return ResourceManager.GetString("TotalDistance", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Total Pressure Difference.
        /// </summary>
        public static string TotalPressureDifference {
            get {
                return ResourceManager.GetString("TotalPressureDifference", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Total Volume.
        /// </summary>
        public static string TotalVolume {
            get {
                return ResourceManager.GetString("TotalVolume", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to q.
        /// </summary>
        public static string TotalVolumeRate_Abbreviation {
            get {
                return ResourceManager.GetString("TotalVolumeRate_Abbreviation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Type.
        /// </summary>
        public static string Type {
            get {
                return ResourceManager.GetString("Type", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Unsupported downhole equipment.
        /// </summary>
        public static string Unsupported_Downhole_Equipment {
            get {
                return ResourceManager.GetString("Unsupported_Downhole_Equipment", resourceCulture);
            }
        }
    }
}
