namespace Velroren.Production.Engineering.Model.StandardDomain {
    public partial class CoreResourceStrings {
        
        /// <summary>
        ///   Looks up a localized string similar to OV 1 in 1000 Slug Volume.
        /// </summary>
        public static string OV_1_in_1000_Slug_Volume {
            get {
                return ResourceManager.GetString("OV_1_in_1000_Slug_Volume", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to OV_1_in_1000_Slug_Volume_SN.
        /// </summary>
        public static string OV_1_in_1000_Slug_Volume_SN {
            get {
                return ResourceManager.GetString("OV_1_in_1000_Slug_Volume_SN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to OV Acceleration pressure Gradient.
        /// </summary>
        public static string OV_Acceleration_Pressure_Gradient {
            get {
                return ResourceManager.GetString("OV_Acceleration_Pressure_Gradient", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to OV_Acceleration_Pressure_Gradient_SN.
        /// </summary>
        public static string OV_Acceleration_Pressure_Gradient_SN {
            get {
                return ResourceManager.GetString("OV_Acceleration_Pressure_Gradient_SN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to OV Alhanati_Criterion_1.
        /// </summary>
        public static string OV_Alhanati_Criterion_1 {
            get {
                return ResourceManager.GetString("OV_Alhanati_Criterion_1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to OV_Alhanati_Criterion_1_SN.
        /// </summary>
        public static string OV_Alhanati_Criterion_1_SN {
            get {
                return ResourceManager.GetString("OV_Alhanati_Criterion_1_SN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to OV Alhanati_Criterion_2.
        /// </summary>
        public static string OV_Alhanati_Criterion_2 {
            get {
                return ResourceManager.GetString("OV_Alhanati_Criterion_2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to OV_Alhanati_Criterion_2_SN.
        /// </summary>
        public static string OV_Alhanati_Criterion_2_SN {
            get {
                return ResourceManager.GetString("OV_Alhanati_Criterion_2_SN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to OV Ambient Fluid coef. of expansion.
        /// </summary>
        public static string OV_Ambient_Fluid_coef__of_expansion {
            get {
                return ResourceManager.GetString("OV_Ambient_Fluid_coef__of_expansion", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to OV_Ambient_Fluid_coef__of_expansion_SN.
        /// </summary>
        public static string OV_Ambient_Fluid_coef__of_expansion_SN {
            get {
                return ResourceManager.GetString("OV_Ambient_Fluid_coef__of_expansion_SN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to OV Ambient Fluid Conductivity.
        /// </summary>
        public static string OV_Ambient_Fluid_Conductivity {
            get {
                return ResourceManager.GetString("OV_Ambient_Fluid_Conductivity", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to OV_Ambient_Fluid_Conductivity_SN.
        /// </summary>
        public static string OV_Ambient_Fluid_Conductivity_SN {
            get {
                return ResourceManager.GetString("OV_Ambient_Fluid_Conductivity_SN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to OV Ambient Fluid Density.
        /// </summary>
        public static string OV_Ambient_Fluid_Density {
            get {
                return ResourceManager.GetString("OV_Ambient_Fluid_Density", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to OV_Ambient_Fluid_Density_SN.
        /// </summary>
        public static string OV_Ambient_Fluid_Density_SN {
            get {
                return ResourceManager.GetString("OV_Ambient_Fluid_Density_SN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to OV Ambient Fluid Heat Capacity.
        /// </summary>
        public static string OV_Ambient_Fluid_Heat_Capacity {
            get {
                return ResourceManager.GetString("OV_Ambient_Fluid_Heat_Capacity", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to OV_Ambient_Fluid_Heat_Capacity_SN.
        /// </summary>
        public static string OV_Ambient_Fluid_Heat_Capacity_SN {
            get {
                return ResourceManager.GetString("OV_Ambient_Fluid_Heat_Capacity_SN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to OV Ambient fluid velocity.
        /// </summary>
        public static string OV_Ambient_fluid_velocity {
            get {
                return ResourceManager.GetString("OV_Ambient_fluid_velocity", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to OV_Ambient_fluid_velocity_SN.
        /// </summary>
        public static string OV_Ambient_fluid_velocity_SN {
            get {
                return ResourceManager.GetString("OV_Ambient_fluid_velocity_SN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to OV Ambient Fluid Viscosity.
        /// </summary>
        public static string OV_Ambient_Fluid_Viscosity {
            get {
                return ResourceManager.GetString("OV_Ambient_Fluid_Viscosity", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to OV_Ambient_Fluid_Viscosity_SN.
        /// </summary>
        public static string OV_Ambient_Fluid_Viscosity_SN {
            get {
                return ResourceManager.GetString("OV_Ambient_Fluid_Viscosity_SN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to OV Ambient Temperature at Node.
        /// </summary>
        public static string OV_Ambient_Temperature_at_Node {
            get {
                return ResourceManager.GetString("OV_Ambient_Temperature_at_Node", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to OV_Ambient_Temperature_at_Node_SN.
        /// </summary>
        public static string OV_Ambient_Temperature_at_Node_SN {
            get {
                return ResourceManager.GetString("OV_Ambient_Temperature_at_Node_SN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to OV Ambient temperature at segment inlet.
        /// </summary>
        public static string OV_Ambient_temperature_at_segment_inlet {
            get {
                return ResourceManager.GetString("OV_Ambient_temperature_at_segment_inlet", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to OV_Ambient_temperature_at_segment_inlet_SN.
        /// </summary>
        public static string OV_Ambient_temperature_at_segment_inlet_SN {
            get {
                return ResourceManager.GetString("OV_Ambient_temperature_at_segment_inlet_SN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to OV Ambient temperature at segment mid point.
        /// </summary>
        public static string OV_Ambient_temperature_at_segment_mid_point {
            get {
                return ResourceManager.GetString("OV_Ambient_temperature_at_segment_mid_point", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to OV_Ambient_temperature_at_segment_mid_point_SN.
        /// </summary>
        public static string OV_Ambient_temperature_at_segment_mid_point_SN {
            get {
                return ResourceManager.GetString("OV_Ambient_temperature_at_segment_mid_point_SN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to OV Ambient temperature at segment outlet.
        /// </summary>
        public static string OV_Ambient_temperature_at_segment_outlet {
            get {
                return ResourceManager.GetString("OV_Ambient_temperature_at_segment_outlet", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to OV_Ambient_temperature_at_segment_outlet_SN.
        /// </summary>
        public static string OV_Ambient_temperature_at_segment_outlet_SN {
            get {
                return ResourceManager.GetString("OV_Ambient_temperature_at_segment_outlet_SN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to OV Annulus inside Diameter.
        /// </summary>
        public static string OV_Annulus_Inside_Diameter {
            get {
                return ResourceManager.GetString("OV_Annulus_Inside_Diameter", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to OV_Annulus_Inside_Diameter_SN.
        /// </summary>
        public static string OV_Annulus_Inside_Diameter_SN {
            get {
                return ResourceManager.GetString("OV_Annulus_Inside_Diameter_SN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to OV Annulus outside Diameter.
        /// </summary>
        public static string OV_Annulus_Outside_Diameter {
            get {
                return ResourceManager.GetString("OV_Annulus_Outside_Diameter", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to OV_Annulus_Outside_Diameter_SN.
        /// </summary>
        public static string OV_Annulus_Outside_Diameter_SN {
            get {
                return ResourceManager.GetString("OV_Annulus_Outside_Diameter_SN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to OV Art. Slug Length at Outlet.
        /// </summary>
        public static string OV_Art__Slug_Length_at_Outlet {
            get {
                return ResourceManager.GetString("OV_Art__Slug_Length_at_Outlet", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to OV_Art__Slug_Length_at_Outlet_SN.
        /// </summary>
        public static string OV_Art__Slug_Length_at_Outlet_SN {
            get {
                return ResourceManager.GetString("OV_Art__Slug_Length_at_Outlet_SN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to OV Artificial Lift Quantity.
        /// </summary>
        public static string OV_Artificial_Lift_Quantity {
            get {
                return ResourceManager.GetString("OV_Artificial_Lift_Quantity", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to OV_Artificial_Lift_Quantity_SN.
        /// </summary>
        public static string OV_Artificial_Lift_Quantity_SN {
            get {
                return ResourceManager.GetString("OV_Artificial_Lift_Quantity_SN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to OV Artificial Slug Length.
        /// </summary>
        public static string OV_Artificial_Slug_Length {
            get {
                return ResourceManager.GetString("OV_Artificial_Slug_Length", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to OV_Artificial_Slug_Length_SN.
        /// </summary>
        public static string OV_Artificial_Slug_Length_SN {
            get {
                return ResourceManager.GetString("OV_Artificial_Slug_Length_SN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to OV Artificial Slug Tail Velocity.
        /// </summary>
        public static string OV_Artificial_Slug_Tail_Velocity {
            get {
                return ResourceManager.GetString("OV_Artificial_Slug_Tail_Velocity", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to OV_Artificial_Slug_Tail_Velocity_SN.
        /// </summary>
        public static string OV_Artificial_Slug_Tail_Velocity_SN {
            get {
                return ResourceManager.GetString("OV_Artificial_Slug_Tail_Velocity_SN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to OV Artificial Slug total DeltaP.
        /// </summary>
        public static string OV_Artificial_Slug_total_DeltaP {
            get {
                return ResourceManager.GetString("OV_Artificial_Slug_total_DeltaP", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to OV_Artificial_Slug_total_DeltaP_SN.
        /// </summary>
        public static string OV_Artificial_Slug_total_DeltaP_SN {
            get {
                return ResourceManager.GetString("OV_Artificial_Slug_total_DeltaP_SN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to OV Asphaltene Formation Temperature.
        /// </summary>
        public static string OV_Asphaltene_Formation_Temperature {
            get {
                return ResourceManager.GetString("OV_Asphaltene_Formation_Temperature", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to OV_Asphaltene_Formation_Temperature_SN.
        /// </summary>
        public static string OV_Asphaltene_Formation_Temperature_SN {
            get {
                return ResourceManager.GetString("OV_Asphaltene_Formation_Temperature_SN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to OV Asphaltene Sub Cooling Delta Temperature.
        /// </summary>
        public static string OV_Asphaltene_Sub_Cooling_Delta_Temperature {
            get {
                return ResourceManager.GetString("OV_Asphaltene_Sub_Cooling_Delta_Temperature", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to OV_Asphaltene_Sub_Cooling_Delta_Temperature_SN.
        /// </summary>
        public static string OV_Asphaltene_Sub_Cooling_Delta_Temperature_SN {
            get {
                return ResourceManager.GetString("OV_Asphaltene_Sub_Cooling_Delta_Temperature_SN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to OV Average fluid density.
        /// </summary>
        public static string OV_Average_fluid_density {
            get {
                return ResourceManager.GetString("OV_Average_fluid_density", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to OV_Average_fluid_density_SN.
        /// </summary>
        public static string OV_Average_fluid_density_SN {
            get {
                return ResourceManager.GetString("OV_Average_fluid_density_SN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to OV Average Gas (P I).
        /// </summary>
        public static string OV_Average_Gas_P_I_ {
            get {
                return ResourceManager.GetString("OV_Average_Gas_P_I_", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to OV_Average_Gas_P_I__SN.
        /// </summary>
        public static string OV_Average_Gas_P_I__SN {
            get {
                return ResourceManager.GetString("OV_Average_Gas_P_I__SN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to OV Average Liquid (P I).
        /// </summary>
        public static string OV_Average_Liquid_P_I_ {
            get {
                return ResourceManager.GetString("OV_Average_Liquid_P_I_", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to OV_Average_Liquid_P_I__SN.
        /// </summary>
        public static string OV_Average_Liquid_P_I__SN {
            get {
                return ResourceManager.GetString("OV_Average_Liquid_P_I__SN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to OV Bottom Hole Pressure.
        /// </summary>
        public static string OV_Bottom_Hole_Pressure {
            get {
                return ResourceManager.GetString("OV_Bottom_Hole_Pressure", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to OV_Bottom_Hole_Pressure_SN.
        /// </summary>
        public static string OV_Bottom_Hole_Pressure_SN {
            get {
                return ResourceManager.GetString("OV_Bottom_Hole_Pressure_SN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to OV BP_1_in_1000_bubble_length.
        /// </summary>
        public static string OV_BP_1_in_1000_bubble_length {
            get {
                return ResourceManager.GetString("OV_BP_1_in_1000_bubble_length", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to OV_BP_1_in_1000_bubble_length_SN.
        /// </summary>
        public static string OV_BP_1_in_1000_bubble_length_SN {
            get {
                return ResourceManager.GetString("OV_BP_1_in_1000_bubble_length_SN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to OV BP_1_in_1000_Slug_frequency.
        /// </summary>
        public static string OV_BP_1_in_1000_Slug_frequency {
            get {
                return ResourceManager.GetString("OV_BP_1_in_1000_Slug_frequency", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to OV_BP_1_in_1000_Slug_frequency_SN.
        /// </summary>
        public static string OV_BP_1_in_1000_Slug_frequency_SN {
            get {
                return ResourceManager.GetString("OV_BP_1_in_1000_Slug_frequency_SN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to OV BP_1_in_1000_slug_length.
        /// </summary>
        public static string OV_BP_1_in_1000_slug_length {
            get {
                return ResourceManager.GetString("OV_BP_1_in_1000_slug_length", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to OV_BP_1_in_1000_slug_length_SN.
        /// </summary>
        public static string OV_BP_1_in_1000_slug_length_SN {
            get {
                return ResourceManager.GetString("OV_BP_1_in_1000_slug_length_SN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to OV BP_equilibrium_stratified_liquid_holdup.
        /// </summary>
        public static string OV_BP_equilibrium_stratified_liquid_holdup {
            get {
                return ResourceManager.GetString("OV_BP_equilibrium_stratified_liquid_holdup", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to OV_BP_equilibrium_stratified_liquid_holdup_SN.
        /// </summary>
        public static string OV_BP_equilibrium_stratified_liquid_holdup_SN {
            get {
                return ResourceManager.GetString("OV_BP_equilibrium_stratified_liquid_holdup_SN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to OV BP_mean_bubble_length.
        /// </summary>
        public static string OV_BP_mean_bubble_length {
            get {
                return ResourceManager.GetString("OV_BP_mean_bubble_length", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to OV_BP_mean_bubble_length_SN.
        /// </summary>
        public static string OV_BP_mean_bubble_length_SN {
            get {
                return ResourceManager.GetString("OV_BP_mean_bubble_length_SN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to OV bp_mean_slug_length.
        /// </summary>
        public static string OV_BP_mean_slug_length {
            get {
                return ResourceManager.GetString("OV_BP_mean_slug_length", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to OV_BP_mean_slug_length_SN.
        /// </summary>
        public static string OV_BP_mean_slug_length_SN {
            get {
                return ResourceManager.GetString("OV_BP_mean_slug_length_SN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to OV BP_Slug_frequency.
        /// </summary>
        public static string OV_BP_Slug_frequency {
            get {
                return ResourceManager.GetString("OV_BP_Slug_frequency", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to OV_BP_Slug_frequency_SN.
        /// </summary>
        public static string OV_BP_Slug_frequency_SN {
            get {
                return ResourceManager.GetString("OV_BP_Slug_frequency_SN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to OV BP_slug_liquid_holdup.
        /// </summary>
        public static string OV_BP_slug_liquid_holdup {
            get {
                return ResourceManager.GetString("OV_BP_slug_liquid_holdup", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to OV_BP_slug_liquid_holdup_SN.
        /// </summary>
        public static string OV_BP_slug_liquid_holdup_SN {
            get {
                return ResourceManager.GetString("OV_BP_slug_liquid_holdup_SN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to OV BP_status.
        /// </summary>
        public static string OV_BP_status {
            get {
                return ResourceManager.GetString("OV_BP_status", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to OV_BP_status_SN.
        /// </summary>
        public static string OV_BP_status_SN {
            get {
                return ResourceManager.GetString("OV_BP_status_SN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to OV Branch Equipment Ordinal.
        /// </summary>
        public static string OV_Branch_Equipment_Ordinal {
            get {
                return ResourceManager.GetString("OV_Branch_Equipment_Ordinal", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to OV_Branch_Equipment_Ordinal_SN.
        /// </summary>
        public static string OV_Branch_Equipment_Ordinal_SN {
            get {
                return ResourceManager.GetString("OV_Branch_Equipment_Ordinal_SN", resourceCulture);
            }
        }
    }
}
