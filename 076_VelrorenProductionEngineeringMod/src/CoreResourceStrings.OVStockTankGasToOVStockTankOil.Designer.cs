namespace Velroren.Production.Engineering.Model.StandardDomain
{
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    public partial class CoreResourceStrings {
        
        public static string OV_Stock_tank_Gas_SN {
            get {
                return ResourceManager.GetString("OV_Stock_tank_Gas_SN", resourceCulture);
            }
        }
        
        public static string OV_Stock_tank_Gas_Vol__Flowrate {
            get {
                return ResourceManager.GetString("OV_Stock_tank_Gas_Vol__Flowrate", resourceCulture);
            }
        }
        
        public static string OV_Stock_tank_Gas_Vol__Flowrate_SN {
            get {
                return ResourceManager.GetString("OV_Stock_tank_Gas_Vol__Flowrate_SN", resourceCulture);
            }
        }
        
        public static string OV_Stock_tank_Gas_Water_Ratio {
            get {
                return ResourceManager.GetString("OV_Stock_tank_Gas_Water_Ratio", resourceCulture);
            }
        }
        
        public static string OV_Stock_tank_Gas_Water_Ratio_SN {
            get {
                return ResourceManager.GetString("OV_Stock_tank_Gas_Water_Ratio_SN", resourceCulture);
            }
        }
        
        public static string OV_Stock_tank_GLR {
            get {
                return ResourceManager.GetString("OV_Stock_tank_GLR", resourceCulture);
            }
        }
        
        public static string OV_Stock_tank_GLR_at_NA_point {
            get {
                return ResourceManager.GetString("OV_Stock_tank_GLR_at_NA_point", resourceCulture);
            }
        }
        
        public static string OV_Stock_tank_GLR_at_NA_point_SN {
            get {
                return ResourceManager.GetString("OV_Stock_tank_GLR_at_NA_point_SN", resourceCulture);
            }
        }
        
        public static string OV_Stock_tank_GLR_SN {
            get {
                return ResourceManager.GetString("OV_Stock_tank_GLR_SN", resourceCulture);
            }
        }
        
        public static string OV_Stock_tank_GOR_at_Heel {
            get {
                return ResourceManager.GetString("OV_Stock_tank_GOR_at_Heel", resourceCulture);
            }
        }
        
        public static string OV_Stock_tank_GOR_at_Heel_SN {
            get {
                return ResourceManager.GetString("OV_Stock_tank_GOR_at_Heel_SN", resourceCulture);
            }
        }
        
        public static string OV_Stock_tank_GOR_at_inlet {
            get {
                return ResourceManager.GetString("OV_Stock_tank_GOR_at_inlet", resourceCulture);
            }
        }
        
        public static string OV_Stock_tank_GOR_at_inlet_SN {
            get {
                return ResourceManager.GetString("OV_Stock_tank_GOR_at_inlet_SN", resourceCulture);
            }
        }
        
        public static string OV_Stock_tank_GOR_at_outlet {
            get {
                return ResourceManager.GetString("OV_Stock_tank_GOR_at_outlet", resourceCulture);
            }
        }
        
        public static string OV_Stock_tank_GOR_at_outlet_SN {
            get {
                return ResourceManager.GetString("OV_Stock_tank_GOR_at_outlet_SN", resourceCulture);
            }
        }
        
        public static string OV_Stock_tank_GOR_at_wellhead {
            get {
                return ResourceManager.GetString("OV_Stock_tank_GOR_at_wellhead", resourceCulture);
            }
        }
        
        public static string OV_Stock_tank_GOR_at_wellhead_SN {
            get {
                return ResourceManager.GetString("OV_Stock_tank_GOR_at_wellhead_SN", resourceCulture);
            }
        }
        
        public static string OV_Stock_tank_H2 {
            get {
                return ResourceManager.GetString("OV_Stock_tank_H2", resourceCulture);
            }
        }
        
        public static string OV_Stock_tank_H2_SN {
            get {
                return ResourceManager.GetString("OV_Stock_tank_H2_SN", resourceCulture);
            }
        }
        
        public static string OV_Stock_tank_H2S {
            get {
                return ResourceManager.GetString("OV_Stock_tank_H2S", resourceCulture);
            }
        }
        
        public static string OV_Stock_tank_H2S_SN {
            get {
                return ResourceManager.GetString("OV_Stock_tank_H2S_SN", resourceCulture);
            }
        }
        
        public static string OV_Stock_tank_LGR {
            get {
                return ResourceManager.GetString("OV_Stock_tank_LGR", resourceCulture);
            }
        }
        
        public static string OV_Stock_tank_LGR_at_NA_point {
            get {
                return ResourceManager.GetString("OV_Stock_tank_LGR_at_NA_point", resourceCulture);
            }
        }
        
        public static string OV_Stock_tank_LGR_at_NA_point_SN {
            get {
                return ResourceManager.GetString("OV_Stock_tank_LGR_at_NA_point_SN", resourceCulture);
            }
        }
        
        public static string OV_Stock_tank_LGR_at_outlet {
            get {
                return ResourceManager.GetString("OV_Stock_tank_LGR_at_outlet", resourceCulture);
            }
        }
        
        public static string OV_Stock_tank_LGR_at_outlet_SN {
            get {
                return ResourceManager.GetString("OV_Stock_tank_LGR_at_outlet_SN", resourceCulture);
            }
        }
        
        public static string OV_Stock_tank_LGR_SN {
            get {
                return ResourceManager.GetString("OV_Stock_tank_LGR_SN", resourceCulture);
            }
        }
        
        public static string OV_Stock_tank_Liquid {
            get {
                return ResourceManager.GetString("OV_Stock_tank_Liquid", resourceCulture);
            }
        }
        
        public static string OV_Stock_tank_Liquid_at_HEEL {
            get {
                return ResourceManager.GetString("OV_Stock_tank_Liquid_at_HEEL", resourceCulture);
            }
        }
        
        public static string OV_Stock_tank_Liquid_at_HEEL_SN {
            get {
                return ResourceManager.GetString("OV_Stock_tank_Liquid_at_HEEL_SN", resourceCulture);
            }
        }
        
        public static string OV_Stock_tank_Liquid_at_Inlet {
            get {
                return ResourceManager.GetString("OV_Stock_tank_Liquid_at_Inlet", resourceCulture);
            }
        }
        
        public static string OV_Stock_tank_Liquid_at_Inlet_SN {
            get {
                return ResourceManager.GetString("OV_Stock_tank_Liquid_at_Inlet_SN", resourceCulture);
            }
        }
        
        public static string OV_Stock_tank_Liquid_at_NA_point {
            get {
                return ResourceManager.GetString("OV_Stock_tank_Liquid_at_NA_point", resourceCulture);
            }
        }
        
        public static string OV_Stock_tank_Liquid_at_NA_point_SN {
            get {
                return ResourceManager.GetString("OV_Stock_tank_Liquid_at_NA_point_SN", resourceCulture);
            }
        }
        
        public static string OV_Stock_tank_Liquid_at_Wellhead {
            get {
                return ResourceManager.GetString("OV_Stock_tank_Liquid_at_Wellhead", resourceCulture);
            }
        }
        
        public static string OV_Stock_tank_Liquid_at_Wellhead_SN {
            get {
                return ResourceManager.GetString("OV_Stock_tank_Liquid_at_Wellhead_SN", resourceCulture);
            }
        }
        
        public static string OV_Stock_tank_Liquid_Density {
            get {
                return ResourceManager.GetString("OV_Stock_tank_Liquid_Density", resourceCulture);
            }
        }
        
        public static string OV_Stock_tank_Liquid_Density_SN {
            get {
                return ResourceManager.GetString("OV_Stock_tank_Liquid_Density_SN", resourceCulture);
            }
        }
        
        public static string OV_Stock_tank_Liquid_Flowrate_at_Outlet {
            get {
                return ResourceManager.GetString("OV_Stock_tank_Liquid_Flowrate_at_Outlet", resourceCulture);
            }
        }
        
        public static string OV_Stock_tank_Liquid_Flowrate_at_Outlet_SN {
            get {
                return ResourceManager.GetString("OV_Stock_tank_Liquid_Flowrate_at_Outlet_SN", resourceCulture);
            }
        }
        
        public static string OV_Stock_tank_Liquid_Gas_Ratio {
            get {
                return ResourceManager.GetString("OV_Stock_tank_Liquid_Gas_Ratio", resourceCulture);
            }
        }
        
        public static string OV_Stock_tank_Liquid_Gas_Ratio_SN {
            get {
                return ResourceManager.GetString("OV_Stock_tank_Liquid_Gas_Ratio_SN", resourceCulture);
            }
        }
        
        public static string OV_Stock_tank_Liquid_Mass_Flowrate {
            get {
                return ResourceManager.GetString("OV_Stock_tank_Liquid_Mass_Flowrate", resourceCulture);
            }
        }
        
        public static string OV_Stock_tank_Liquid_Mass_Flowrate_SN {
            get {
                return ResourceManager.GetString("OV_Stock_tank_Liquid_Mass_Flowrate_SN", resourceCulture);
            }
        }
        
        public static string OV_Stock_tank_Liquid_S_G_ {
            get {
                return ResourceManager.GetString("OV_Stock_tank_Liquid_S_G_", resourceCulture);
            }
        }
        
        public static string OV_Stock_tank_Liquid_S_G__SN {
            get {
                return ResourceManager.GetString("OV_Stock_tank_Liquid_S_G__SN", resourceCulture);
            }
        }
        
        public static string OV_Stock_tank_Liquid_SN {
            get {
                return ResourceManager.GetString("OV_Stock_tank_Liquid_SN", resourceCulture);
            }
        }
        
        public static string OV_Stock_tank_Liquid_Vol__Flowrate {
            get {
                return ResourceManager.GetString("OV_Stock_tank_Liquid_Vol__Flowrate", resourceCulture);
            }
        }
        
        public static string OV_Stock_tank_Liquid_Vol__Flowrate_SN {
            get {
                return ResourceManager.GetString("OV_Stock_tank_Liquid_Vol__Flowrate_SN", resourceCulture);
            }
        }
        
        public static string OV_Stock_tank_Molar_Density {
            get {
                return ResourceManager.GetString("OV_Stock_tank_Molar_Density", resourceCulture);
            }
        }
        
        public static string OV_Stock_tank_Molar_Density_SN {
            get {
                return ResourceManager.GetString("OV_Stock_tank_Molar_Density_SN", resourceCulture);
            }
        }
        
        public static string OV_Stock_tank_Molar_Volume {
            get {
                return ResourceManager.GetString("OV_Stock_tank_Molar_Volume", resourceCulture);
            }
        }
        
        public static string OV_Stock_tank_Molar_Volume_SN {
            get {
                return ResourceManager.GetString("OV_Stock_tank_Molar_Volume_SN", resourceCulture);
            }
        }
        
        public static string OV_Stock_tank_N2 {
            get {
                return ResourceManager.GetString("OV_Stock_tank_N2", resourceCulture);
            }
        }
        
        public static string OV_Stock_tank_N2_SN {
            get {
                return ResourceManager.GetString("OV_Stock_tank_N2_SN", resourceCulture);
            }
        }
        
        public static string OV_Stock_tank_Oil {
            get {
                return ResourceManager.GetString("OV_Stock_tank_Oil", resourceCulture);
            }
        }
        
        public static string OV_Stock_tank_Oil_at_HEEL {
            get {
                return ResourceManager.GetString("OV_Stock_tank_Oil_at_HEEL", resourceCulture);
            }
        }
        
        public static string OV_Stock_tank_Oil_at_HEEL_SN {
            get {
                return ResourceManager.GetString("OV_Stock_tank_Oil_at_HEEL_SN", resourceCulture);
            }
        }
        
        public static string OV_Stock_tank_Oil_at_inlet {
            get {
                return ResourceManager.GetString("OV_Stock_tank_Oil_at_inlet", resourceCulture);
            }
        }
        
        public static string OV_Stock_tank_Oil_at_inlet_SN {
            get {
                return ResourceManager.GetString("OV_Stock_tank_Oil_at_inlet_SN", resourceCulture);
            }
        }
        
        public static string OV_Stock_tank_Oil_at_NA_point {
            get {
                return ResourceManager.GetString("OV_Stock_tank_Oil_at_NA_point", resourceCulture);
            }
        }
        
        public static string OV_Stock_tank_Oil_at_NA_point_SN {
            get {
                return ResourceManager.GetString("OV_Stock_tank_Oil_at_NA_point_SN", resourceCulture);
            }
        }
        
        public static string OV_Stock_tank_Oil_at_Outlet {
            get {
                return ResourceManager.GetString("OV_Stock_tank_Oil_at_Outlet", resourceCulture);
            }
        }
        
        public static string OV_Stock_tank_Oil_at_Outlet_SN {
            get {
                return ResourceManager.GetString("OV_Stock_tank_Oil_at_Outlet_SN", resourceCulture);
            }
        }
        
        public static string OV_Stock_tank_Oil_at_Wellhead {
            get {
                return ResourceManager.GetString("OV_Stock_tank_Oil_at_Wellhead", resourceCulture);
            }
        }
        
        public static string OV_Stock_tank_Oil_at_Wellhead_SN {
            get {
                return ResourceManager.GetString("OV_Stock_tank_Oil_at_Wellhead_SN", resourceCulture);
            }
        }
        
        public static string OV_Stock_tank_Oil_Density {
            get {
                return ResourceManager.GetString("OV_Stock_tank_Oil_Density", resourceCulture);
            }
        }
        
        public static string OV_Stock_tank_Oil_Density_SN {
            get {
                return ResourceManager.GetString("OV_Stock_tank_Oil_Density_SN", resourceCulture);
            }
        }
        
        public static string OV_Stock_tank_Oil_Gas_Ratio {
            get {
                return ResourceManager.GetString("OV_Stock_tank_Oil_Gas_Ratio", resourceCulture);
            }
        }
        
        public static string OV_Stock_tank_Oil_Gas_Ratio_SN {
            get {
                return ResourceManager.GetString("OV_Stock_tank_Oil_Gas_Ratio_SN", resourceCulture);
            }
        }
        
        public static string OV_Stock_tank_Oil_mass_at_Outlet {
            get {
                return ResourceManager.GetString("OV_Stock_tank_Oil_mass_at_Outlet", resourceCulture);
            }
        }
        
        public static string OV_Stock_tank_Oil_mass_at_Outlet_SN {
            get {
                return ResourceManager.GetString("OV_Stock_tank_Oil_mass_at_Outlet_SN", resourceCulture);
            }
        }
        
        public static string OV_Stock_tank_Oil_Mass_Flowrate {
            get {
                return ResourceManager.GetString("OV_Stock_tank_Oil_Mass_Flowrate", resourceCulture);
            }
        }
        
        public static string OV_Stock_tank_Oil_Mass_Flowrate_SN {
            get {
                return ResourceManager.GetString("OV_Stock_tank_Oil_Mass_Flowrate_SN", resourceCulture);
            }
        }
        
        public static string OV_Stock_tank_Oil_S_G_ {
            get {
                return ResourceManager.GetString("OV_Stock_tank_Oil_S_G_", resourceCulture);
            }
        }
        
        public static string OV_Stock_tank_Oil_S_G__SN {
            get {
                return ResourceManager.GetString("OV_Stock_tank_Oil_S_G__SN", resourceCulture);
            }
        }
    }
}
