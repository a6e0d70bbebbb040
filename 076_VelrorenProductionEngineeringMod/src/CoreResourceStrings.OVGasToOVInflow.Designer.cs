namespace Velroren.Production.Engineering.Model.StandardDomain {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    public partial class CoreResourceStrings {
        
        /// <summary>
        ///   Looks up a localized string similar to Gas Flowrate at Sandface.
        /// </summary>
        public static string OV_Gas_Flowrate_at_Inlet_SN {
            get {
                return ResourceManager.GetString("OV_Gas_Flowrate_at_Inlet_SN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Gas Flowrate at internal node.
        /// </summary>
        public static string OV_Gas_Flowrate_at_NA_point {
            get {
                return ResourceManager.GetString("OV_Gas_Flowrate_at_NA_point", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Gas Flowrate at internal node.
        /// </summary>
        public static string OV_Gas_Flowrate_at_NA_point_SN {
            get {
                return ResourceManager.GetString("OV_Gas_Flowrate_at_NA_point_SN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Gas Flowrate at Outlet.
        /// </summary>
        public static string OV_Gas_Flowrate_at_Outlet {
            get {
                return ResourceManager.GetString("OV_Gas_Flowrate_at_Outlet", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Gas Flowrate at Outlet.
        /// </summary>
        public static string OV_Gas_Flowrate_at_Outlet_SN {
            get {
                return ResourceManager.GetString("OV_Gas_Flowrate_at_Outlet_SN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Gas Flowrate at Wellhead.
        /// </summary>
        public static string OV_Gas_Flowrate_at_Wellhead {
            get {
                return ResourceManager.GetString("OV_Gas_Flowrate_at_Wellhead", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Gas Flowrate at Wellhead.
        /// </summary>
        public static string OV_Gas_Flowrate_at_Wellhead_SN {
            get {
                return ResourceManager.GetString("OV_Gas_Flowrate_at_Wellhead_SN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Gas Froude number.
        /// </summary>
        public static string OV_Gas_Froude_number {
            get {
                return ResourceManager.GetString("OV_Gas_Froude_number", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Gas Froude number.
        /// </summary>
        public static string OV_Gas_Froude_number_SN {
            get {
                return ResourceManager.GetString("OV_Gas_Froude_number_SN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Gas FVF.
        /// </summary>
        public static string OV_Gas_FVF {
            get {
                return ResourceManager.GetString("OV_Gas_FVF", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Gas FVF.
        /// </summary>
        public static string OV_Gas_FVF_SN {
            get {
                return ResourceManager.GetString("OV_Gas_FVF_SN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Gas injection depth.
        /// </summary>
        public static string OV_Gas_Injection_depth {
            get {
                return ResourceManager.GetString("OV_Gas_Injection_depth", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Gas Inj. Depth.
        /// </summary>
        public static string OV_Gas_Injection_depth_SN {
            get {
                return ResourceManager.GetString("OV_Gas_Injection_depth_SN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Gas Inside Film Grashof Number.
        /// </summary>
        public static string OV_Gas_Inside_Film_Grashof_Number {
            get {
                return ResourceManager.GetString("OV_Gas_Inside_Film_Grashof_Number", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Inside Gr.
        /// </summary>
        public static string OV_Gas_Inside_Film_Grashof_Number_SN {
            get {
                return ResourceManager.GetString("OV_Gas_Inside_Film_Grashof_Number_SN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Gas inside film heat xfer coef..
        /// </summary>
        public static string OV_Gas_Inside_film_heat_xfer_coef_ {
            get {
                return ResourceManager.GetString("OV_Gas_Inside_film_heat_xfer_coef_", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Gas in film HTC.
        /// </summary>
        public static string OV_Gas_Inside_film_heat_xfer_coef__SN {
            get {
                return ResourceManager.GetString("OV_Gas_Inside_film_heat_xfer_coef__SN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Gas inside film Nusselt number.
        /// </summary>
        public static string OV_Gas_Inside_film_Nusselt_number {
            get {
                return ResourceManager.GetString("OV_Gas_Inside_film_Nusselt_number", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Gas in film Nu.
        /// </summary>
        public static string OV_Gas_Inside_film_Nusselt_number_SN {
            get {
                return ResourceManager.GetString("OV_Gas_Inside_film_Nusselt_number_SN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Gas Inside Film Prandtl Number.
        /// </summary>
        public static string OV_Gas_Inside_film_Prandtl_number {
            get {
                return ResourceManager.GetString("OV_Gas_Inside_film_Prandtl_number", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Inside Pr.
        /// </summary>
        public static string OV_Gas_Inside_film_Prandtl_number_SN {
            get {
                return ResourceManager.GetString("OV_Gas_Inside_film_Prandtl_number_SN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Gas inside film Reynolds number.
        /// </summary>
        public static string OV_Gas_Inside_film_Reynolds_number {
            get {
                return ResourceManager.GetString("OV_Gas_Inside_film_Reynolds_number", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Gas in film Re.
        /// </summary>
        public static string OV_Gas_Inside_film_Reynolds_number_SN {
            get {
                return ResourceManager.GetString("OV_Gas_Inside_film_Reynolds_number_SN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Gas Liquid Ratio at Outlet.
        /// </summary>
        public static string OV_Gas_Liquid_Ratio_at_Outlet {
            get {
                return ResourceManager.GetString("OV_Gas_Liquid_Ratio_at_Outlet", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Gas liquid Ratio at outlet.
        /// </summary>
        public static string OV_Gas_Liquid_Ratio_at_Outlet_SN {
            get {
                return ResourceManager.GetString("OV_Gas_Liquid_Ratio_at_Outlet_SN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Gas Liquid slip ratio.
        /// </summary>
        public static string OV_Gas_Liquid_slip_ratio {
            get {
                return ResourceManager.GetString("OV_Gas_Liquid_slip_ratio", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Slip ratio.
        /// </summary>
        public static string OV_Gas_Liquid_slip_ratio_SN {
            get {
                return ResourceManager.GetString("OV_Gas_Liquid_slip_ratio_SN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Gas Specific Gravity at Outlet.
        /// </summary>
        public static string OV_Gas_Specific_Gravity_at_Outlet {
            get {
                return ResourceManager.GetString("OV_Gas_Specific_Gravity_at_Outlet", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Gas Specific Gravity at Outlet.
        /// </summary>
        public static string OV_Gas_Specific_Gravity_at_Outlet_SN {
            get {
                return ResourceManager.GetString("OV_Gas_Specific_Gravity_at_Outlet_SN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Gas superficial velocity.
        /// </summary>
        public static string OV_Gas_Superficial_Velocity {
            get {
                return ResourceManager.GetString("OV_Gas_Superficial_Velocity", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Vsg.
        /// </summary>
        public static string OV_Gas_Superficial_Velocity_SN {
            get {
                return ResourceManager.GetString("OV_Gas_Superficial_Velocity_SN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Gas velocity.
        /// </summary>
        public static string OV_Gas_Velocity {
            get {
                return ResourceManager.GetString("OV_Gas_Velocity", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Gas velocity at sandface.
        /// </summary>
        public static string OV_Gas_Velocity_at_Inlet {
            get {
                return ResourceManager.GetString("OV_Gas_Velocity_at_Inlet", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Gas Rate.
        /// </summary>
        public static string OV_Gas_Velocity_at_Inlet_SN {
            get {
                return ResourceManager.GetString("OV_Gas_Velocity_at_Inlet_SN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Gas velocity at Outlet.
        /// </summary>
        public static string OV_Gas_Velocity_at_Outlet {
            get {
                return ResourceManager.GetString("OV_Gas_Velocity_at_Outlet", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Gas Rate.
        /// </summary>
        public static string OV_Gas_Velocity_at_Outlet_SN {
            get {
                return ResourceManager.GetString("OV_Gas_Velocity_at_Outlet_SN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Gas velocity maximum.
        /// </summary>
        public static string OV_Gas_Velocity_maximum {
            get {
                return ResourceManager.GetString("OV_Gas_Velocity_maximum", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Max Gas Velocity.
        /// </summary>
        public static string OV_Gas_Velocity_maximum_SN {
            get {
                return ResourceManager.GetString("OV_Gas_Velocity_maximum_SN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Gas Velocity.
        /// </summary>
        public static string OV_Gas_Velocity_SN {
            get {
                return ResourceManager.GetString("OV_Gas_Velocity_SN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Gas Viscosity.
        /// </summary>
        public static string OV_Gas_viscosity {
            get {
                return ResourceManager.GetString("OV_Gas_viscosity", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Vis.
        /// </summary>
        public static string OV_Gas_viscosity_SN {
            get {
                return ResourceManager.GetString("OV_Gas_viscosity_SN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Gas Z factor.
        /// </summary>
        public static string OV_Gas_Z_factor {
            get {
                return ResourceManager.GetString("OV_Gas_Z_factor", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Z.
        /// </summary>
        public static string OV_Gas_Z_factor_SN {
            get {
                return ResourceManager.GetString("OV_Gas_Z_factor_SN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Gravel pack skin.
        /// </summary>
        public static string OV_gravelpack_skin {
            get {
                return ResourceManager.GetString("OV_gravelpack_skin", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Gravel Skin.
        /// </summary>
        public static string OV_gravelpack_skin_SN {
            get {
                return ResourceManager.GetString("OV_gravelpack_skin_SN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Ground Conductivity.
        /// </summary>
        public static string OV_Ground_conductivity {
            get {
                return ResourceManager.GetString("OV_Ground_conductivity", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Conductivity.
        /// </summary>
        public static string OV_Ground_conductivity_SN {
            get {
                return ResourceManager.GetString("OV_Ground_conductivity_SN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Ground heat transfer coefficient.
        /// </summary>
        public static string OV_Ground_heat_xfer_coefficient {
            get {
                return ResourceManager.GetString("OV_Ground_heat_xfer_coefficient", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Ground HTC.
        /// </summary>
        public static string OV_Ground_heat_xfer_coefficient_SN {
            get {
                return ResourceManager.GetString("OV_Ground_heat_xfer_coefficient_SN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Ground HTC (no adjustment by area ratio).
        /// </summary>
        public static string OV_Ground_HTC__no_adjustment_by_area_ratio {
            get {
                return ResourceManager.GetString("OV_Ground_HTC__no_adjustment_by_area_ratio", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Ground HTC.
        /// </summary>
        public static string OV_Ground_HTC__no_adjustment_by_area_ratio_SN {
            get {
                return ResourceManager.GetString("OV_Ground_HTC__no_adjustment_by_area_ratio_SN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to H2 at Outlet.
        /// </summary>
        public static string OV_H2_at_outlet {
            get {
                return ResourceManager.GetString("OV_H2_at_outlet", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to H2.
        /// </summary>
        public static string OV_H2_at_outlet_SN {
            get {
                return ResourceManager.GetString("OV_H2_at_outlet_SN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to H2S at Outlet.
        /// </summary>
        public static string OV_H2S_at_outlet {
            get {
                return ResourceManager.GetString("OV_H2S_at_outlet", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to H2S.
        /// </summary>
        public static string OV_H2S_at_outlet_SN {
            get {
                return ResourceManager.GetString("OV_H2S_at_outlet_SN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Pressure.
        /// </summary>
        public static string OV_Head {
            get {
                return ResourceManager.GetString("OV_Head", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Head factor.
        /// </summary>
        public static string OV_Head_factor {
            get {
                return ResourceManager.GetString("OV_Head_factor", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Head Factor.
        /// </summary>
        public static string OV_Head_factor_SN {
            get {
                return ResourceManager.GetString("OV_Head_factor_SN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Pressure.
        /// </summary>
        public static string OV_Head_SN {
            get {
                return ResourceManager.GetString("OV_Head_SN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Heat Transfer Coeficient.
        /// </summary>
        public static string OV_Heat_Transfer_Coeficient {
            get {
                return ResourceManager.GetString("OV_Heat_Transfer_Coeficient", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to HTC.
        /// </summary>
        public static string OV_Heat_Transfer_Coeficient_SN {
            get {
                return ResourceManager.GetString("OV_Heat_Transfer_Coeficient_SN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Horizontal Distance.
        /// </summary>
        public static string OV_Horizontal_Distance {
            get {
                return ResourceManager.GetString("OV_Horizontal_Distance", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Horizontal Distance.
        /// </summary>
        public static string OV_Horizontal_Distance_SN {
            get {
                return ResourceManager.GetString("OV_Horizontal_Distance_SN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Horizontal Position.
        /// </summary>
        public static string OV_Horizontal_Position {
            get {
                return ResourceManager.GetString("OV_Horizontal_Position", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Horizontal Position.
        /// </summary>
        public static string OV_Horizontal_Position_SN {
            get {
                return ResourceManager.GetString("OV_Horizontal_Position_SN", resourceCulture);
            }
        }
        
        public static string OV_Hydrate_Formation_Temperature {
            get {
                return ResourceManager.GetString("OV_Hydrate_Formation_Temperature", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Hydrate Formation Temperature.
        /// </summary>
        public static string OV_Hydrate_Formation_Temperature_SN {
            get {
                return ResourceManager.GetString("OV_Hydrate_Formation_Temperature_SN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Hydrate SubCooling Deta Temperature.
        /// </summary>
        public static string OV_Hydrate_Sub_Cooling_Delta_Temperature {
            get {
                return ResourceManager.GetString("OV_Hydrate_Sub_Cooling_Delta_Temperature", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to HSDT.
        /// </summary>
        public static string OV_Hydrate_Sub_Cooling_Delta_Temperature_SN {
            get {
                return ResourceManager.GetString("OV_Hydrate_Sub_Cooling_Delta_Temperature_SN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Hydrostatic head.
        /// </summary>
        public static string OV_Hydrostatic_Head {
            get {
                return ResourceManager.GetString("OV_Hydrostatic_Head", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Hydrostatic Head.
        /// </summary>
        public static string OV_Hydrostatic_Head_SN {
            get {
                return ResourceManager.GetString("OV_Hydrostatic_Head_SN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Gas flowrate at External Node.
        /// </summary>
        public static string OV_Inflow__ideal__gas_flowrate {
            get {
                return ResourceManager.GetString("OV_Inflow__ideal__gas_flowrate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Gas Rate.
        /// </summary>
        public static string OV_Inflow__ideal__gas_flowrate_SN {
            get {
                return ResourceManager.GetString("OV_Inflow__ideal__gas_flowrate_SN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Inflow Bubblepoint Pressure.
        /// </summary>
        public static string OV_Inflow_Bubble_Point_Pressure {
            get {
                return ResourceManager.GetString("OV_Inflow_Bubble_Point_Pressure", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Bub Pt.
        /// </summary>
        public static string OV_Inflow_Bubble_Point_Pressure_SN {
            get {
                return ResourceManager.GetString("OV_Inflow_Bubble_Point_Pressure_SN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Enthalpy.
        /// </summary>
        public static string OV_Inflow_Enthalpy {
            get {
                return ResourceManager.GetString("OV_Inflow_Enthalpy", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to Enthalpy.
        /// </summary>
        public static string OV_Inflow_Enthalpy_SN {
            get {
                return ResourceManager.GetString("OV_Inflow_Enthalpy_SN", resourceCulture);
            }
        }
    }
}
