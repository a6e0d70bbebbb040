#pragma warning disable 1591


namespace Velroren.Production.Engineering.Model.StandardDomain {
    
    
    public partial class CoreResourceStrings {
        
        /// <summary>
        ///   Looks up a localized string similar to Density ratio to Std. Conditions.
        /// </summary>
        public static string OV_Flowing_Water_Density {
            get {
                return ResourceManager.GetString(@"STANDARD_DOMAIN.VECTOR_UH_.VALUE_TYPES.OV_Flowing_Water_Density", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Density Ratio.
        /// </summary>
        public static string OV_Flowing_Water_Density_SN {
            get {
                return ResourceManager.GetString(@"STANDARD_DOMAIN.VECTOR_UH_.VALUE_TYPES.OV_Flowing_Water_Density_SN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Water Volume Flow Rate.
        /// </summary>
        public static string OV_Flowing_Water_Flowrate {
            get {
                return ResourceManager.GetString(@"STANDARD_DOMAIN.VECTOR_UH_.VALUE_TYPES.OV_Flowing_Water_Flowrate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Flow Rate.
        /// </summary>
        public static string OV_Flowing_Water_Flowrate_SN {
            get {
                return ResourceManager.GetString(@"STANDARD_DOMAIN.VECTOR_UH_.VALUE_TYPES.OV_Flowing_Water_Flowrate_SN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Water surface tension to Std. Conditions.
        /// </summary>
        public static string OV_Flowing_Water_gas_Surface_Tension {
            get {
                return ResourceManager.GetString(@"STANDARD_DOMAIN.VECTOR_UH_.VALUE_TYPES.OV_Flowing_Water_gas_Surface_Tension", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Water Surface Tension.
        /// </summary>
        public static string OV_Flowing_Water_gas_Surface_Tension_SN {
            get {
                return ResourceManager.GetString(@"STANDARD_DOMAIN.VECTOR_UH_.VALUE_TYPES.OV_Flowing_Water_gas_Surface_Tension_SN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Water Heat capacity Ratio to Std. Conditions.
        /// </summary>
        public static string OV_Flowing_Water_Heat_Capacity {
            get {
                return ResourceManager.GetString(@"STANDARD_DOMAIN.VECTOR_UH_.VALUE_TYPES.OV_Flowing_Water_Heat_Capacity", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Heat Capacity Ratio.
        /// </summary>
        public static string OV_Flowing_Water_Heat_Capacity_SN {
            get {
                return ResourceManager.GetString(@"STANDARD_DOMAIN.VECTOR_UH_.VALUE_TYPES.OV_Flowing_Water_Heat_Capacity_SN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Water Mass Flow Rate.
        /// </summary>
        public static string OV_Flowing_Water_Mass_Flowrate {
            get {
                return ResourceManager.GetString(@"STANDARD_DOMAIN.VECTOR_UH_.VALUE_TYPES.OV_Flowing_Water_Mass_Flowrate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Water Flow Rate.
        /// </summary>
        public static string OV_Flowing_Water_Mass_Flowrate_SN {
            get {
                return ResourceManager.GetString(@"STANDARD_DOMAIN.VECTOR_UH_.VALUE_TYPES.OV_Flowing_Water_Mass_Flowrate_SN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Water Viscosity Ratio to Std. Conditions.
        /// </summary>
        public static string OV_Flowing_Water_Viscosity {
            get {
                return ResourceManager.GetString(@"STANDARD_DOMAIN.VECTOR_UH_.VALUE_TYPES.OV_Flowing_Water_Viscosity", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Viscosity Ratio.
        /// </summary>
        public static string OV_Flowing_Water_Viscosity_SN {
            get {
                return ResourceManager.GetString(@"STANDARD_DOMAIN.VECTOR_UH_.VALUE_TYPES.OV_Flowing_Water_Viscosity_SN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Water Volume flow rate Ratio to Std. Conditions.
        /// </summary>
        public static string OV_Flowing_Water_Volume_Flowrate {
            get {
                return ResourceManager.GetString(@"STANDARD_DOMAIN.VECTOR_UH_.VALUE_TYPES.OV_Flowing_Water_Volume_Flowrate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Flow Rate Ratio.
        /// </summary>
        public static string OV_Flowing_Water_Volume_Flowrate_SN {
            get {
                return ResourceManager.GetString(@"STANDARD_DOMAIN.VECTOR_UH_.VALUE_TYPES.OV_Flowing_Water_Volume_Flowrate_SN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Watercut.
        /// </summary>
        public static string OV_Flowing_Watercut {
            get {
                return ResourceManager.GetString(@"STANDARD_DOMAIN.VECTOR_UH_.VALUE_TYPES.OV_Flowing_Watercut", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Watercut at No-Adjustment Point.
        /// </summary>
        public static string OV_Flowing_Watercut_at_NA_point {
            get {
                return ResourceManager.GetString(@"STANDARD_DOMAIN.VECTOR_UH_.VALUE_TYPES.OV_Flowing_Watercut_at_NA_point", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Watercut at No-Adjustment Point.
        /// </summary>
        public static string OV_Flowing_Watercut_at_NA_point_SN {
            get {
                return ResourceManager.GetString(@"STANDARD_DOMAIN.VECTOR_UH_.VALUE_TYPES.OV_Flowing_Watercut_at_NA_point_SN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Watercut.
        /// </summary>
        public static string OV_Flowing_Watercut_SN {
            get {
                return ResourceManager.GetString(@"STANDARD_DOMAIN.VECTOR_UH_.VALUE_TYPES.OV_Flowing_Watercut_SN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Water-Liquid Fraction (Water Cut).
        /// </summary>
        public static string OV_Flowing_WCT {
            get {
                return ResourceManager.GetString(@"STANDARD_DOMAIN.VECTOR_UH_.VALUE_TYPES.OV_Flowing_WCT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Water Cut.
        /// </summary>
        public static string OV_Flowing_WCT_SN {
            get {
                return ResourceManager.GetString(@"STANDARD_DOMAIN.VECTOR_UH_.VALUE_TYPES.OV_Flowing_WCT_SN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Water-Gas Ratio.
        /// </summary>
        public static string OV_Flowing_WGR {
            get {
                return ResourceManager.GetString(@"STANDARD_DOMAIN.VECTOR_UH_.VALUE_TYPES.OV_Flowing_WGR", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Flowrate correction factor.
        /// </summary>
        public static string OV_Flowrate_factor {
            get {
                return ResourceManager.GetString(@"STANDARD_DOMAIN.VECTOR_UH_.VALUE_TYPES.OV_Flowrate_factor", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Correction Factor.
        /// </summary>
        public static string OV_Flowrate_factor_SN {
            get {
                return ResourceManager.GetString(@"STANDARD_DOMAIN.VECTOR_UH_.VALUE_TYPES.OV_Flowrate_factor_SN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Flowrate_Residual.
        /// </summary>
        public static string OV_Flowrate_Residual {
            get {
                return ResourceManager.GetString(@"STANDARD_DOMAIN.VECTOR_UH_.VALUE_TYPES.OV_Flowrate_Residual", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Flow Residual.
        /// </summary>
        public static string OV_Flowrate_Residual_SN {
            get {
                return ResourceManager.GetString(@"STANDARD_DOMAIN.VECTOR_UH_.VALUE_TYPES.OV_Flowrate_Residual_SN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Fluid Enthalpy.
        /// </summary>
        public static string OV_Fluid_Enthalpy {
            get {
                return ResourceManager.GetString(@"STANDARD_DOMAIN.VECTOR_UH_.VALUE_TYPES.OV_Fluid_Enthalpy", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Fluid enthalpy at no- adjustment point.
        /// </summary>
        public static string OV_Fluid_Enthalpy_at_NA_point {
            get {
                return ResourceManager.GetString(@"STANDARD_DOMAIN.VECTOR_UH_.VALUE_TYPES.OV_Fluid_Enthalpy_at_NA_point", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Enthalpy @ NA.
        /// </summary>
        public static string OV_Fluid_Enthalpy_at_NA_point_SN {
            get {
                return ResourceManager.GetString(@"STANDARD_DOMAIN.VECTOR_UH_.VALUE_TYPES.OV_Fluid_Enthalpy_at_NA_point_SN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Fluid Enthalpy.
        /// </summary>
        public static string OV_Fluid_Enthalpy_SN {
            get {
                return ResourceManager.GetString(@"STANDARD_DOMAIN.VECTOR_UH_.VALUE_TYPES.OV_Fluid_Enthalpy_SN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Mean Coefficient of Thermal Expansion.
        /// </summary>
        public static string OV_Fluid_Mean_Coef_Of_Expansion {
            get {
                return ResourceManager.GetString(@"STANDARD_DOMAIN.VECTOR_UH_.VALUE_TYPES.OV_Fluid_Mean_Coef_Of_Expansion", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Thermal Expansion Coeff.
        /// </summary>
        public static string OV_Fluid_Mean_Coef_Of_Expansion_SN {
            get {
                return ResourceManager.GetString(@"STANDARD_DOMAIN.VECTOR_UH_.VALUE_TYPES.OV_Fluid_Mean_Coef_Of_Expansion_SN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Fluid Mean Velocity.
        /// </summary>
        public static string OV_Fluid_Mean_Velocity {
            get {
                return ResourceManager.GetString(@"STANDARD_DOMAIN.VECTOR_UH_.VALUE_TYPES.OV_Fluid_Mean_Velocity", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Velocity.
        /// </summary>
        public static string OV_Fluid_Mean_Velocity_SN {
            get {
                return ResourceManager.GetString(@"STANDARD_DOMAIN.VECTOR_UH_.VALUE_TYPES.OV_Fluid_Mean_Velocity_SN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Media Temperature.
        /// </summary>
        public static string OV_Fluid_Temperature {
            get {
                return ResourceManager.GetString(@"STANDARD_DOMAIN.VECTOR_UH_.VALUE_TYPES.OV_Fluid_Temperature", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Fluid Mixture Temperature at Inlet. 
        /// </summary>
        public static string OV_Fluid_temperature_at_segment_inlet {
            get {
                return ResourceManager.GetString(@"STANDARD_DOMAIN.VECTOR_UH_.VALUE_TYPES.OV_Fluid_temperature_at_segment_inlet", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Mixture Air (I).
        /// </summary>
        public static string OV_Fluid_temperature_at_segment_inlet_SN {
            get {
                return ResourceManager.GetString(@"STANDARD_DOMAIN.VECTOR_UH_.VALUE_TYPES.OV_Fluid_temperature_at_segment_inlet_SN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Fluid Mixture Temperature at Mid-interval.
        /// </summary>
        public static string OV_Fluid_temperature_at_segment_mid_point {
            get {
                return ResourceManager.GetString(@"STANDARD_DOMAIN.VECTOR_UH_.VALUE_TYPES.OV_Fluid_temperature_at_segment_mid_point", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Mixture Air (M).
        /// </summary>
        public static string OV_Fluid_temperature_at_segment_mid_point_SN {
            get {
                return ResourceManager.GetString(@"STANDARD_DOMAIN.VECTOR_UH_.VALUE_TYPES.OV_Fluid_temperature_at_segment_mid_point_SN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Fluid Mixture Temperature at Outlet.
        /// </summary>
        public static string OV_Fluid_temperature_at_segment_outlet {
            get {
                return ResourceManager.GetString(@"STANDARD_DOMAIN.VECTOR_UH_.VALUE_TYPES.OV_Fluid_temperature_at_segment_outlet", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Mixture Air (O).
        /// </summary>
        public static string OV_Fluid_temperature_at_segment_outlet_SN {
            get {
                return ResourceManager.GetString(@"STANDARD_DOMAIN.VECTOR_UH_.VALUE_TYPES.OV_Fluid_temperature_at_segment_outlet_SN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Mixture Air.
        /// </summary>
        public static string OV_Fluid_Temperature_SN {
            get {
                return ResourceManager.GetString(@"STANDARD_DOMAIN.VECTOR_UH_.VALUE_TYPES.OV_Fluid_Temperature_SN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Forced Convection Temperature Gradient.
        /// </summary>
        public static string OV_Forced_Convection_Temperature_Gradient {
            get {
                return ResourceManager.GetString(@"STANDARD_DOMAIN.VECTOR_UH_.VALUE_TYPES.OV_Forced_Convection_Temperature_Gradient", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Forced Convection Gradient.
        /// </summary>
        public static string OV_Forced_Convection_Temperature_Gradient_SN {
            get {
                return ResourceManager.GetString(@"STANDARD_DOMAIN.VECTOR_UH_.VALUE_TYPES.OV_Forced_Convection_Temperature_Gradient_SN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Liquid Fraction at No-Adjustment Point.
        /// </summary>
        public static string OV_Fraction_Liquid_at_NA_point {
            get {
                return ResourceManager.GetString(@"STANDARD_DOMAIN.VECTOR_UH_.VALUE_TYPES.OV_Fraction_Liquid_at_NA_point", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Liquid Fraction @ NA.
        /// </summary>
        public static string OV_Fraction_Liquid_at_NA_point_SN {
            get {
                return ResourceManager.GetString(@"STANDARD_DOMAIN.VECTOR_UH_.VALUE_TYPES.OV_Fraction_Liquid_at_NA_point_SN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Free Convection Temperature Gradient.
        /// </summary>
        public static string OV_Free_Convection_Temperature_Gradient {
            get {
                return ResourceManager.GetString(@"STANDARD_DOMAIN.VECTOR_UH_.VALUE_TYPES.OV_Free_Convection_Temperature_Gradient", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Free Convection Gradient.
        /// </summary>
        public static string OV_Free_Convection_Temperature_Gradient_SN {
            get {
                return ResourceManager.GetString(@"STANDARD_DOMAIN.VECTOR_UH_.VALUE_TYPES.OV_Free_Convection_Temperature_Gradient_SN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Friction Pressure Drop for PNET.
        /// </summary>
        public static string OV_Friction_DP_for_PNET {
            get {
                return ResourceManager.GetString(@"STANDARD_DOMAIN.VECTOR_UH_.VALUE_TYPES.OV_Friction_DP_for_PNET", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to DP Friction (PNET).
        /// </summary>
        public static string OV_Friction_DP_for_PNET_SN {
            get {
                return ResourceManager.GetString(@"STANDARD_DOMAIN.VECTOR_UH_.VALUE_TYPES.OV_Friction_DP_for_PNET_SN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Fraction of total pressure drop due to friction losses.
        /// </summary>
        public static string OV_Friction_Pressure_Drop_ratio {
            get {
                return ResourceManager.GetString(@"STANDARD_DOMAIN.VECTOR_UH_.VALUE_TYPES.OV_Friction_Pressure_Drop_ratio", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Friction Ratio.
        /// </summary>
        public static string OV_Friction_Pressure_Drop_ratio_SN {
            get {
                return ResourceManager.GetString(@"STANDARD_DOMAIN.VECTOR_UH_.VALUE_TYPES.OV_Friction_Pressure_Drop_ratio_SN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Pressure Drop due to Friction.
        /// </summary>
        public static string OV_Friction_Pressure_Gradient {
            get {
                return ResourceManager.GetString(@"STANDARD_DOMAIN.VECTOR_UH_.VALUE_TYPES.OV_Friction_Pressure_Gradient", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to DP (Friction).
        /// </summary>
        public static string OV_Friction_Pressure_Gradient_SN {
            get {
                return ResourceManager.GetString(@"STANDARD_DOMAIN.VECTOR_UH_.VALUE_TYPES.OV_Friction_Pressure_Gradient_SN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Frictional Resistance Coefficient G.
        /// </summary>
        public static string OV_Frictional_Resistance {
            get {
                return ResourceManager.GetString(@"STANDARD_DOMAIN.VECTOR_UH_.VALUE_TYPES.OV_Frictional_Resistance", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Frictional Resistance Coefficient G used in PNET.
        /// </summary>
        public static string OV_Frictional_Resistance_in_PNET {
            get {
                return ResourceManager.GetString(@"STANDARD_DOMAIN.VECTOR_UH_.VALUE_TYPES.OV_Frictional_Resistance_in_PNET", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Frictional Resistance Coefficient (PNET).
        /// </summary>
        public static string OV_Frictional_Resistance_in_PNET_SN {
            get {
                return ResourceManager.GetString(@"STANDARD_DOMAIN.VECTOR_UH_.VALUE_TYPES.OV_Frictional_Resistance_in_PNET_SN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Frictional Resistance (G).
        /// </summary>
        public static string OV_Frictional_Resistance_SN {
            get {
                return ResourceManager.GetString(@"STANDARD_DOMAIN.VECTOR_UH_.VALUE_TYPES.OV_Frictional_Resistance_SN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Frictional Resistance Coefficient Squared Term G2.
        /// </summary>
        public static string OV_Frictional_Resistance_square_term {
            get {
                return ResourceManager.GetString(@"STANDARD_DOMAIN.VECTOR_UH_.VALUE_TYPES.OV_Frictional_Resistance_square_term", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Friction Squared (G2).
        /// </summary>
        public static string OV_Frictional_Resistance_square_term_SN {
            get {
                return ResourceManager.GetString(@"STANDARD_DOMAIN.VECTOR_UH_.VALUE_TYPES.OV_Frictional_Resistance_square_term_SN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Gas Coefficient of Thermal Expansion.
        /// </summary>
        public static string OV_Gas_Coef_Of_Expansion {
            get {
                return ResourceManager.GetString(@"STANDARD_DOMAIN.VECTOR_UH_.VALUE_TYPES.OV_Gas_Coef_Of_Expansion", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Gas Thermal Expansion Coeff.
        /// </summary>
        public static string OV_Gas_Coef_Of_Expansion_SN {
            get {
                return ResourceManager.GetString(@"STANDARD_DOMAIN.VECTOR_UH_.VALUE_TYPES.OV_Gas_Coef_Of_Expansion_SN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Density of live  Gas.
        /// </summary>
        public static string OV_Gas_density {
            get {
                return ResourceManager.GetString(@"STANDARD_DOMAIN.VECTOR_UH_.VALUE_TYPES.OV_Gas_density", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Density.
        /// </summary>
        public static string OV_Gas_density_SN {
            get {
                return ResourceManager.GetString(@"STANDARD_DOMAIN.VECTOR_UH_.VALUE_TYPES.OV_Gas_density_SN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Gas Flow Rate Distr. (P/I).
        /// </summary>
        public static string OV_Gas_Distributed_P_I_ {
            get {
                return ResourceManager.GetString(@"STANDARD_DOMAIN.VECTOR_UH_.VALUE_TYPES.OV_Gas_Distributed_P_I_", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Gas Inj. Point Distr.
        /// </summary>
        public static string OV_Gas_Distributed_P_I__SN {
            get {
                return ResourceManager.GetString(@"STANDARD_DOMAIN.VECTOR_UH_.VALUE_TYPES.OV_Gas_Distributed_P_I__SN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Gas Injection Valve DP.
        /// </summary>
        public static string OV_Gas_DP_across_Injection_Valve {
            get {
                return ResourceManager.GetString(@"STANDARD_DOMAIN.VECTOR_UH_.VALUE_TYPES.OV_Gas_DP_across_Injection_Valve", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Gas Inj. Valve DP.
        /// </summary>
        public static string OV_Gas_DP_across_Injection_Valve_SN {
            get {
                return ResourceManager.GetString(@"STANDARD_DOMAIN.VECTOR_UH_.VALUE_TYPES.OV_Gas_DP_across_Injection_Valve_SN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Temperature Drop across Injection Valve.
        /// </summary>
        public static string OV_Gas_DT_across_injection_valve {
            get {
                return ResourceManager.GetString(@"STANDARD_DOMAIN.VECTOR_UH_.VALUE_TYPES.OV_Gas_DT_across_injection_valve", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to DT across Inj Valve.
        /// </summary>
        public static string OV_Gas_DT_across_injection_valve_SN {
            get {
                return ResourceManager.GetString(@"STANDARD_DOMAIN.VECTOR_UH_.VALUE_TYPES.OV_Gas_DT_across_injection_valve_SN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Gas Volume Flow Rate.
        /// </summary>
        public static string OV_Gas_Flowrate_at_HEEL {
            get {
                return ResourceManager.GetString(@"STANDARD_DOMAIN.VECTOR_UH_.VALUE_TYPES.OV_Gas_Flowrate_at_HEEL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Gas Volume Flow Rate.
        /// </summary>
        public static string OV_Gas_Flowrate_at_HEEL_SN {
            get {
                return ResourceManager.GetString(@"STANDARD_DOMAIN.VECTOR_UH_.VALUE_TYPES.OV_Gas_Flowrate_at_HEEL_SN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Gas Volume Flow Rate.
        /// </summary>
        public static string OV_Gas_Flowrate_at_Inlet {
            get {
                return ResourceManager.GetString(@"STANDARD_DOMAIN.VECTOR_UH_.VALUE_TYPES.OV_Gas_Flowrate_at_Inlet", resourceCulture);
            }
        }
    }
}
