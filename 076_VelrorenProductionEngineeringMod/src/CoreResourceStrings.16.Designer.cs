namespace Velroren.Production.Engineering.Model.StandardDomain
{
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    public partial class CoreResourceStrings {
        
        public static string OV_Stock_tank_Gas_SN {
            get {
                return ResourceManager.GetString("OV_Stock_tank_Gas_SN", uhp59whgk_4xvh5);
            }
        }
        
        public static string OV_Stock_tank_Gas_Vol__Flowrate {
            get {
                return ResourceManager.GetString("OV_Stock_tank_Gas_Vol__Flowrate", uhp59whgk_4xvh5);
            }
        }
        
        public static string OV_Stock_tank_Gas_Vol__Flowrate_SN {
            get {
                return ResourceManager.GetString("OV_Stock_tank_Gas_Vol__Flowrate_SN", uhp59whgk_4xvh5);
            }
        }
        
        public static string OV_Stock_tank_Gas_Water_Ratio {
            get {
                return ResourceManager.GetString("OV_Stock_tank_Gas_Water_Ratio", uhp59whgk_4xvh5);
            }
        }
        
        public static string OV_Stock_tank_Gas_Water_Ratio_SN {
            get {
                return ResourceManager.GetString("OV_Stock_tank_Gas_Water_Ratio_SN", uhp59whgk_4xvh5);
            }
        }
        
        public static string OV_Stock_tank_GLR {
            get {
                return ResourceManager.GetString("OV_Stock_tank_GLR", uhp59whgk_4xvh5);
            }
        }
        
        public static string OV_Stock_tank_GLR_at_NA_point {
            get {
                return ResourceManager.GetString("OV_Stock_tank_GLR_at_NA_point", uhp59whgk_4xvh5);
            }
        }
        
        public static string OV_Stock_tank_GLR_at_NA_point_SN {
            get {
                return ResourceManager.GetString("OV_Stock_tank_GLR_at_NA_point_SN", uhp59whgk_4xvh5);
            }
        }
        
        public static string OV_Stock_tank_GLR_SN {
            get {
                return ResourceManager.GetString("OV_Stock_tank_GLR_SN", uhp59whgk_4xvh5);
            }
        }
        
        public static string OV_Stock_tank_GOR_at_Heel {
            get {
                return ResourceManager.GetString("OV_Stock_tank_GOR_at_Heel", uhp59whgk_4xvh5);
            }
        }
        
        public static string OV_Stock_tank_GOR_at_Heel_SN {
            get {
                return ResourceManager.GetString("OV_Stock_tank_GOR_at_Heel_SN", uhp59whgk_4xvh5);
            }
        }
        
        public static string OV_Stock_tank_GOR_at_inlet {
            get {
                return ResourceManager.GetString("OV_Stock_tank_GOR_at_inlet", uhp59whgk_4xvh5);
            }
        }
        
        public static string OV_Stock_tank_GOR_at_inlet_SN {
            get {
                return ResourceManager.GetString("OV_Stock_tank_GOR_at_inlet_SN", uhp59whgk_4xvh5);
            }
        }
        
        public static string OV_Stock_tank_GOR_at_outlet {
            get {
                return ResourceManager.GetString("OV_Stock_tank_GOR_at_outlet", uhp59whgk_4xvh5);
            }
        }
        
        public static string OV_Stock_tank_GOR_at_outlet_SN {
            get {
                return ResourceManager.GetString("OV_Stock_tank_GOR_at_outlet_SN", uhp59whgk_4xvh5);
            }
        }
        
        public static string OV_Stock_tank_GOR_at_wellhead {
            get {
                return ResourceManager.GetString("OV_Stock_tank_GOR_at_wellhead", uhp59whgk_4xvh5);
            }
        }
        
        public static string OV_Stock_tank_GOR_at_wellhead_SN {
            get {
                return ResourceManager.GetString("OV_Stock_tank_GOR_at_wellhead_SN", uhp59whgk_4xvh5);
            }
        }
        
        public static string OV_Stock_tank_H2 {
            get {
                return ResourceManager.GetString("OV_Stock_tank_H2", uhp59whgk_4xvh5);
            }
        }
        
        public static string OV_Stock_tank_H2_SN {
            get {
                return ResourceManager.GetString("OV_Stock_tank_H2_SN", uhp59whgk_4xvh5);
            }
        }
        
        public static string OV_Stock_tank_H2S {
            get {
                return ResourceManager.GetString("OV_Stock_tank_H2S", uhp59whgk_4xvh5);
            }
        }
        
        public static string OV_Stock_tank_H2S_SN {
            get {
                return ResourceManager.GetString("OV_Stock_tank_H2S_SN", uhp59whgk_4xvh5);
            }
        }
        
        public static string OV_Stock_tank_LGR {
            get {
                return ResourceManager.GetString("OV_Stock_tank_LGR", uhp59whgk_4xvh5);
            }
        }
        
        public static string OV_Stock_tank_LGR_at_NA_point {
            get {
                return ResourceManager.GetString("OV_Stock_tank_LGR_at_NA_point", uhp59whgk_4xvh5);
            }
        }
        
        public static string OV_Stock_tank_LGR_at_NA_point_SN {
            get {
                return ResourceManager.GetString("OV_Stock_tank_LGR_at_NA_point_SN", uhp59whgk_4xvh5);
            }
        }
        
        public static string OV_Stock_tank_LGR_at_outlet {
            get {
                return ResourceManager.GetString("OV_Stock_tank_LGR_at_outlet", uhp59whgk_4xvh5);
            }
        }
        
        public static string OV_Stock_tank_LGR_at_outlet_SN {
            get {
                return ResourceManager.GetString("OV_Stock_tank_LGR_at_outlet_SN", uhp59whgk_4xvh5);
            }
        }
        
        public static string OV_Stock_tank_LGR_SN {
            get {
                return ResourceManager.GetString("OV_Stock_tank_LGR_SN", uhp59whgk_4xvh5);
            }
        }
        
        public static string OV_Stock_tank_Liquid {
            get {
                return ResourceManager.GetString("OV_Stock_tank_Liquid", uhp59whgk_4xvh5);
            }
        }
        
        public static string OV_Stock_tank_Liquid_at_HEEL {
            get {
                return ResourceManager.GetString("OV_Stock_tank_Liquid_at_HEEL", uhp59whgk_4xvh5);
            }
        }
        
        public static string OV_Stock_tank_Liquid_at_HEEL_SN {
            get {
                return ResourceManager.GetString("OV_Stock_tank_Liquid_at_HEEL_SN", uhp59whgk_4xvh5);
            }
        }
        
        public static string OV_Stock_tank_Liquid_at_Inlet {
            get {
                return ResourceManager.GetString("OV_Stock_tank_Liquid_at_Inlet", uhp59whgk_4xvh5);
            }
        }
        
        public static string OV_Stock_tank_Liquid_at_Inlet_SN {
            get {
                return ResourceManager.GetString("OV_Stock_tank_Liquid_at_Inlet_SN", uhp59whgk_4xvh5);
            }
        }
        
        public static string OV_Stock_tank_Liquid_at_NA_point {
            get {
                return ResourceManager.GetString("OV_Stock_tank_Liquid_at_NA_point", uhp59whgk_4xvh5);
            }
        }
        
        public static string OV_Stock_tank_Liquid_at_NA_point_SN {
            get {
                return ResourceManager.GetString("OV_Stock_tank_Liquid_at_NA_point_SN", uhp59whgk_4xvh5);
            }
        }
        
        public static string OV_Stock_tank_Liquid_at_Wellhead {
            get {
                return ResourceManager.GetString("OV_Stock_tank_Liquid_at_Wellhead", uhp59whgk_4xvh5);
            }
        }
        
        public static string OV_Stock_tank_Liquid_at_Wellhead_SN {
            get {
                return ResourceManager.GetString("OV_Stock_tank_Liquid_at_Wellhead_SN", uhp59whgk_4xvh5);
            }
        }
        
        public static string OV_Stock_tank_Liquid_Density {
            get {
                return ResourceManager.GetString("OV_Stock_tank_Liquid_Density", uhp59whgk_4xvh5);
            }
        }
        
        public static string OV_Stock_tank_Liquid_Density_SN {
            get {
                return ResourceManager.GetString("OV_Stock_tank_Liquid_Density_SN", uhp59whgk_4xvh5);
            }
        }
        
        public static string OV_Stock_tank_Liquid_Flowrate_at_Outlet {
            get {
                return ResourceManager.GetString("OV_Stock_tank_Liquid_Flowrate_at_Outlet", uhp59whgk_4xvh5);
            }
        }
        
        public static string OV_Stock_tank_Liquid_Flowrate_at_Outlet_SN {
            get {
                return ResourceManager.GetString("OV_Stock_tank_Liquid_Flowrate_at_Outlet_SN", uhp59whgk_4xvh5);
            }
        }
        
        public static string OV_Stock_tank_Liquid_Gas_Ratio {
            get {
                return ResourceManager.GetString("OV_Stock_tank_Liquid_Gas_Ratio", uhp59whgk_4xvh5);
            }
        }
        
        public static string OV_Stock_tank_Liquid_Gas_Ratio_SN {
            get {
                return ResourceManager.GetString("OV_Stock_tank_Liquid_Gas_Ratio_SN", uhp59whgk_4xvh5);
            }
        }
        
        public static string OV_Stock_tank_Liquid_Mass_Flowrate {
            get {
                return ResourceManager.GetString("OV_Stock_tank_Liquid_Mass_Flowrate", uhp59whgk_4xvh5);
            }
        }
        
        public static string OV_Stock_tank_Liquid_Mass_Flowrate_SN {
            get {
                return ResourceManager.GetString("OV_Stock_tank_Liquid_Mass_Flowrate_SN", uhp59whgk_4xvh5);
            }
        }
        
        public static string OV_Stock_tank_Liquid_S_G_ {
            get {
                return ResourceManager.GetString("OV_Stock_tank_Liquid_S_G_", uhp59whgk_4xvh5);
            }
        }
        
        public static string OV_Stock_tank_Liquid_S_G__SN {
            get {
                return ResourceManager.GetString("OV_Stock_tank_Liquid_S_G__SN", uhp59whgk_4xvh5);
            }
        }
        
        public static string OV_Stock_tank_Liquid_SN {
            get {
                return ResourceManager.GetString("OV_Stock_tank_Liquid_SN", uhp59whgk_4xvh5);
            }
        }
        
        public static string OV_Stock_tank_Liquid_Vol__Flowrate {
            get {
                return ResourceManager.GetString("OV_Stock_tank_Liquid_Vol__Flowrate", uhp59whgk_4xvh5);
            }
        }
        
        public static string OV_Stock_tank_Liquid_Vol__Flowrate_SN {
            get {
                return ResourceManager.GetString("OV_Stock_tank_Liquid_Vol__Flowrate_SN", uhp59whgk_4xvh5);
            }
        }
        
        public static string OV_Stock_tank_Molar_Density {
            get {
                return ResourceManager.GetString("OV_Stock_tank_Molar_Density", uhp59whgk_4xvh5);
            }
        }
        
        public static string OV_Stock_tank_Molar_Density_SN {
            get {
                return ResourceManager.GetString("OV_Stock_tank_Molar_Density_SN", uhp59whgk_4xvh5);
            }
        }
        
        public static string OV_Stock_tank_Molar_Volume {
            get {
                return ResourceManager.GetString("OV_Stock_tank_Molar_Volume", uhp59whgk_4xvh5);
            }
        }
        
        public static string OV_Stock_tank_Molar_Volume_SN {
            get {
                return ResourceManager.GetString("OV_Stock_tank_Molar_Volume_SN", uhp59whgk_4xvh5);
            }
        }
        
        public static string OV_Stock_tank_N2 {
            get {
                return ResourceManager.GetString("OV_Stock_tank_N2", uhp59whgk_4xvh5);
            }
        }
        
        public static string OV_Stock_tank_N2_SN {
            get {
                return ResourceManager.GetString("OV_Stock_tank_N2_SN", uhp59whgk_4xvh5);
            }
        }
        
        public static string OV_Stock_tank_Oil {
            get {
                return ResourceManager.GetString("OV_Stock_tank_Oil", uhp59whgk_4xvh5);
            }
        }
        
        public static string OV_Stock_tank_Oil_at_HEEL {
            get {
                return ResourceManager.GetString("OV_Stock_tank_Oil_at_HEEL", uhp59whgk_4xvh5);
            }
        }
        
        public static string OV_Stock_tank_Oil_at_HEEL_SN {
            get {
                return ResourceManager.GetString("OV_Stock_tank_Oil_at_HEEL_SN", uhp59whgk_4xvh5);
            }
        }
        
        public static string OV_Stock_tank_Oil_at_inlet {
            get {
                return ResourceManager.GetString("OV_Stock_tank_Oil_at_inlet", uhp59whgk_4xvh5);
            }
        }
        
        public static string OV_Stock_tank_Oil_at_inlet_SN {
            get {
                return ResourceManager.GetString("OV_Stock_tank_Oil_at_inlet_SN", uhp59whgk_4xvh5);
            }
        }
        
        public static string OV_Stock_tank_Oil_at_NA_point {
            get {
                return ResourceManager.GetString("OV_Stock_tank_Oil_at_NA_point", uhp59whgk_4xvh5);
            }
        }
        
        public static string OV_Stock_tank_Oil_at_NA_point_SN {
            get {
                return ResourceManager.GetString("OV_Stock_tank_Oil_at_NA_point_SN", uhp59whgk_4xvh5);
            }
        }
        
        public static string OV_Stock_tank_Oil_at_Outlet {
            get {
                return ResourceManager.GetString("OV_Stock_tank_Oil_at_Outlet", uhp59whgk_4xvh5);
            }
        }
        
        public static string OV_Stock_tank_Oil_at_Outlet_SN {
            get {
                return ResourceManager.GetString("OV_Stock_tank_Oil_at_Outlet_SN", uhp59whgk_4xvh5);
            }
        }
        
        public static string OV_Stock_tank_Oil_at_Wellhead {
            get {
                return ResourceManager.GetString("OV_Stock_tank_Oil_at_Wellhead", uhp59whgk_4xvh5);
            }
        }
        
        public static string OV_Stock_tank_Oil_at_Wellhead_SN {
            get {
                return ResourceManager.GetString("OV_Stock_tank_Oil_at_Wellhead_SN", uhp59whgk_4xvh5);
            }
        }
        
        public static string OV_Stock_tank_Oil_Density {
            get {
                return ResourceManager.GetString("OV_Stock_tank_Oil_Density", uhp59whgk_4xvh5);
            }
        }
        
        public static string OV_Stock_tank_Oil_Density_SN {
            get {
                return ResourceManager.GetString("OV_Stock_tank_Oil_Density_SN", uhp59whgk_4xvh5);
            }
        }
        
        public static string OV_Stock_tank_Oil_Gas_Ratio {
            get {
                return ResourceManager.GetString("OV_Stock_tank_Oil_Gas_Ratio", uhp59whgk_4xvh5);
            }
        }
        
        public static string OV_Stock_tank_Oil_Gas_Ratio_SN {
            get {
                return ResourceManager.GetString("OV_Stock_tank_Oil_Gas_Ratio_SN", uhp59whgk_4xvh5);
            }
        }
        
        public static string OV_Stock_tank_Oil_mass_at_Outlet {
            get {
                return ResourceManager.GetString("OV_Stock_tank_Oil_mass_at_Outlet", uhp59whgk_4xvh5);
            }
        }
        
        public static string OV_Stock_tank_Oil_mass_at_Outlet_SN {
            get {
                return ResourceManager.GetString("OV_Stock_tank_Oil_mass_at_Outlet_SN", uhp59whgk_4xvh5);
            }
        }
        
        public static string OV_Stock_tank_Oil_Mass_Flowrate {
            get {
                return ResourceManager.GetString("OV_Stock_tank_Oil_Mass_Flowrate", uhp59whgk_4xvh5);
            }
        }
        
        public static string OV_Stock_tank_Oil_Mass_Flowrate_SN {
            get {
                return ResourceManager.GetString("OV_Stock_tank_Oil_Mass_Flowrate_SN", uhp59whgk_4xvh5);
            }
        }
        
        public static string OV_Stock_tank_Oil_S_G_ {
            get {
                return ResourceManager.GetString("OV_Stock_tank_Oil_S_G_", uhp59whgk_4xvh5);
            }
        }
        
        public static string OV_Stock_tank_Oil_S_G__SN {
            get {
                return ResourceManager.GetString("OV_Stock_tank_Oil_S_G__SN", uhp59whgk_4xvh5);
            }
        }
    }
}
