namespace Velroren.Production.Engineering.Model.StandardDomain
{
    public partial class CoreResourceStrings
    {
        public static string OV_Single_Phase_Friction_Factor_SN {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.StringDecryptor.Decrypt("jL8+ei5j", 35006), resourceCulture);
            }
        }   
          
        public static string OV_Single_phase_Friction_Gradient {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.StringDecryptor.Decrypt("PjhxcDlJaw==", 15979), resourceCulture);
            }
        }   
          
        public static string OV_Single_phase_Friction_Gradient_SN {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.StringDecryptor.Decrypt("mj9ccGJq", 56858), resourceCulture);
            }
        }   
          
        public static string OV_Single_phase_total_Pres__Gradient {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.StringDecryptor.Decrypt("AEwkm7cDDYOKJo+/LkwrJkhD", 25221), resourceCulture);
            }
        }   
          
        public static string OV_Single_phase_total_Pres__Gradient_SN {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.StringDecryptor.Decrypt("6QwqBoQp", 55804), resourceCulture);
            }
        }   
          
        public static string OV_Skin_due_to_compacted_zone {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.StringDecryptor.Decrypt("Q29tcGFjdGVkT1ZfU2tpbl9kdWVfdG9fY29tcGFjdGVkX3pvbmU=", 24161), resourceCulture);
            }
        }   
          
        public static string OV_Skin_due_to_compacted_zone_SN {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.StringDecryptor.Decrypt("AEwkm7dm0VOoXKx1NrcwmN3l", 59451), resourceCulture);
            }
        }   
          
        public static string OV_Skin_due_to_damaged_wellbore {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.StringDecryptor.Decrypt("ˍ˔˝ˑ˩˫ˬ˝˦˷˧˝˶˭˝˦ˣ˯ˣ˥˧˦˝˵˧ˮˮˠ˭˰˧", 642), resourceCulture);
            }
        }   
          
        public static string OV_Skin_due_to_damaged_wellbore_SN {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.StringDecryptor.Decrypt("BLYdSFa7", 14832), resourceCulture);
            }
        }   
          
        public static string OV_Skin_due_to_gravel_pack {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.StringDecryptor.Decrypt("VE4sseyzgRFMm6ebZkNtIKgeeD0_", 7302), resourceCulture);
            }
        }   
          
        public static string OV_Skin_due_to_gravel_pack_SN {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.StringDecryptor.Decrypt("Y/HZdMq2k4tQjvjR42Wqq65Vr", 39384), resourceCulture);
            }
        }   
          
        public static string OV_Skin_due_to_Perforation_geometry {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.StringDecryptor.Decrypt("AAFWeXhoI3Obf+KemZk+7Ke1WbWlTA", 4237), resourceCulture);
            }
        }   
          
        public static string OV_Skin_due_to_Perforation_geometry_SN {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.StringDecryptor.Decrypt("WLq6NE29e9Ba", 48374), resourceCulture);
            }
        }   
          
        public static string OV_Sonic_velocity_in_fluid {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.StringDecryptor.Decrypt("T1ZfU29uaWNfdmVsb2NpdHlfaW5fZmxvdWlk", 15912), resourceCulture);
            }
        }   
          
        public static string OV_Sonic_velocity_in_fluid_SN {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.StringDecryptor.Decrypt("AAAAGf0Q7J8AAA==", 55610), resourceCulture);
            }
        }   
          
        public static string OV_Speed {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.StringDecryptor.Decrypt("AAAAE4wCMKM=", 49578), resourceCulture);
            }
        }   
          
        public static string OV_Speed_SN {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.StringDecryptor.Decrypt("YiieInnIbluuL7QXqJU1AHwmsuaf0RXL8hyp3p8GOfeKCvpHssQGqFLFtkaPhf5lfA3knVu+ik0vQsViLH/1PfpJoaLxThd+U9OabWHX5z+XD8cIQbN1MpCpQsiu8kDkAZaa6r4Gabu8MuZZEA/TqKMBlHtT1EactVsFg2Rl8KE=", 28735), resourceCulture);
            }
        }   
          
        public static string OV_Sphere_generated_liquid_volume {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.StringDecryptor.Decrypt("U3BoZXJlX2dlbmVyYXRlZF9saXF1aWRfdm9sdW1l", 28763), resourceCulture);
            }
        }   
          
        public static string OV_Sphere_generated_liquid_volume_SN {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.StringDecryptor.Decrypt("AAB+e+/5eK01trm5QThSjtQazQ==", 29829), resourceCulture);
            }
        }   
          
        public static string OV_Sphere_time_in_pipeline {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.StringDecryptor.Decrypt("U3BoZXJlX3RpbWVfaW5fcGlwZWxpbmU=", 59738), resourceCulture);
            }
        }   
          
        public static string OV_Sphere_time_in_pipeline_SN {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.StringDecryptor.Decrypt("5oEOOX9rC7NUzIKQTU+iBIrbImB5ATxJaMAcHjeBLw==", 21409), resourceCulture);
            }
        }   
          
        public static string OV_Sphere_transit_time {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.StringDecryptor.Decrypt("5oEOOX9rC7NUzIKQTU+iBIrbImB5ATxJaMAcHjeBLw==", 57991), resourceCulture);
            }
        }   
          
        public static string OV_Sphere_Transit_Time_From_Section {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.StringDecryptor.Decrypt("+2M6uaok9ilypdvVsg==", 19379), resourceCulture);
            }
        }   
          
        public static string OV_Sphere_Transit_Time_From_Section_SN {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.StringDecryptor.Decrypt("0RNYKGkpdVcZ", 39258), resourceCulture);
            }
        }   
          
        public static string OV_Sphere_transit_time_SN {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.StringDecryptor.Decrypt("0RNYKGkpdVcZ", 23955), resourceCulture);
            }
        }   
          
        public static string OV_Stages {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.StringDecryptor.Decrypt("K8fe0ObN", 43089), resourceCulture);
            }
        }   
          
        public static string OV_Stages_SN {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.StringDecryptor.Decrypt("AFGNewkLAiM=", 14431), resourceCulture);
            }
        }   
          
        public static string OV_Static_DP_for_PNET {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.StringDecryptor.Decrypt("U3RhdGljX0RQX2Zvcl9QTkVU", 38204), resourceCulture);
            }
        }   
          
        public static string OV_Static_DP_for_PNET_SN {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.StringDecryptor.Decrypt("AAAAU3RhdGljX0RQX2Zvcl9QTkVU", 45909), resourceCulture);
            }
        }   
          
        public static string OV_Static_Liquid {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.StringDecryptor.Decrypt("U3RhdGljX0xpcXVpZA==", 13334), resourceCulture);
            }
        }   
          
        public static string OV_Static_liquid_in_section {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.StringDecryptor.Decrypt("U3RhdGljX2xpcXVpZF9pbl9zZWN0aW9u", 63701), resourceCulture);
            }
        }   
          
        public static string OV_Static_liquid_in_section_SN {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.StringDecryptor.Decrypt("AFoyS/clVBFtozwDPn1dSZ+tr7h3F51v", 25397), resourceCulture);
            }
        }   
          
        public static string OV_Static_Liquid_SN {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.StringDecryptor.Decrypt("fs3n8tLS5P7C2uv4wsrf+eflR9LV", 20214), resourceCulture);
            }
        }   
          
        public static string OV_Static_pressure__PWS {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.StringDecryptor.Decrypt("AAAAU3RhdGljX1ByZXNzdXJlX0NQV1Mp", 44797), resourceCulture);
            }
        }   
          
        public static string OV_Static_pressure__PWS_SN {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.StringDecryptor.Decrypt("U3RhdGljX1ByZXNzdXJlIChQV1Mp", 25381), resourceCulture);
            }
        }   
          
        public static string OV_Static_Pressure_Gradient {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.StringDecryptor.Decrypt("IjlueTtXlzwMZfAcKlKomstypS7tGrzijEfKQDtaFVPnyWS2MQ==", 3310), resourceCulture);
            }
        }   
          
        public static string OV_Static_Pressure_Gradient_SN {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.StringDecryptor.Decrypt("IjlueTtXlzwMZfAcKlKomstypS7tGrzijEfKQDtaFVPnyWS2MQ==", 4773), resourceCulture);
            }
        }   
          
        public static string OV_Stock_tank_CO {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.StringDecryptor.Decrypt("SZnevJgu0lWiTHJ/+5HBUP4j5u0UE4sLMV4N9wNvNQ==", 11911), resourceCulture);
            }
        }   
          
        public static string OV_Stock_tank_CO_SN {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.StringDecryptor.Decrypt("SZnevJgu0lWiTHJ/+5HBUP4j5u0UE4sLMV4N9wNvNQ==", 29002), resourceCulture);
            }
        }   
          
        public static string OV_Stock_tank_CO2 {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.StringDecryptor.Decrypt("SZnevJgu0lWiTHJ/+5HBUP4j5u0UE4sLMV6NCj7Yp4XI/fm2DQ==", 54895), resourceCulture);
            }
        }   
          
        public static string OV_Stock_tank_CO2_SN {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.StringDecryptor.Decrypt("SZnevJgu0lWiTHJ/+5HBUP4j5u0UE4sLMV6NCj7Yp4XI/fm2DQ==", 3870), resourceCulture);
            }
        }   
          
        public static string OV_Stock_tank_flowrate_at_Heel {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.StringDecryptor.Decrypt("U3RvY2tfdGFua19mbG93cmF0ZV9hdF9IZWVs", 51904), resourceCulture);
            }
        }   
          
        public static string OV_Stock_tank_flowrate_at_Heel_SN {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.StringDecryptor.Decrypt("U3RvY2tfdGFua19mbG93cmF0ZV9hdF9IZWVs", 65111), resourceCulture);
            }
        }   
          
        public static string OV_Stock_tank_flowrate_at_Inlet {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.StringDecryptor.Decrypt("U3RvY2tfdGFua19mbG93cmF0ZV9hdF9Jbmxldg==", 14013), resourceCulture);
            }
        }   
          
        public static string OV_Stock_tank_flowrate_at_Inlet_SN {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.StringDecryptor.Decrypt("U3RvY2tfdGFua19mbG93cmF0ZV9hdF9Jbmxldg==", 49505), resourceCulture);
            }
        }   
          
        public static string OV_Stock_tank_flowrate_at_NA_Point {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.StringDecryptor.Decrypt("U3RvY2tfdGFua19mbG93cmF0ZV9hdF9OQV9Qb2ludA==", 11006), resourceCulture);
            }
        }   
          
        public static string OV_Stock_tank_flowrate_at_NA_Point_SN {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.StringDecryptor.Decrypt("U3RvY2tfdGFua19mbG93cmF0ZV9hdF9OQV9Qb2ludA==", 36717), resourceCulture);
            }
        }   
          
        public static string OV_Stock_tank_flowrate_at_Outlet {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.StringDecryptor.Decrypt("U3RvY2tfdGFua19mbG93cmF0ZV9hdF9PdXRsZXQ=", 45937), resourceCulture);
            }
        }   
          
        public static string OV_Stock_tank_flowrate_at_Outlet_SN {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.StringDecryptor.Decrypt("U3RvY2tfdGFua19mbG93cmF0ZV9hdF9PdXRsZXQ=", 36601), resourceCulture);
            }
        }   
          
        public static string OV_Stock_tank_flowrate_at_Wellhead {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.StringDecryptor.Decrypt("U3RvY2tfdGFua19mbG93cmF0ZV9hdF9XZWxsaGVhZA==", 33723), resourceCulture);
            }
        }   
          
        public static string OV_Stock_tank_flowrate_at_Wellhead_SN {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.StringDecryptor.Decrypt("U3RvY2tfdGFua19mbG93cmF0ZV9hdF9XZWxsaGVhZA==", 36185), resourceCulture);
            }
        }   
          
        public static string OV_Stock_tank_Fraction_Liquid {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.StringDecryptor.Decrypt("U3RvY2tfdGFua19GcmFjdGlvbl9MaXF1aWQ=", 57391), resourceCulture);
            }
        }   
          
        public static string OV_Stock_tank_Fraction_Liquid_SN {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.StringDecryptor.Decrypt("U3RvY2tfdGFua19GcmFjdGlvbl9MaXF1aWQ=", 126), resourceCulture);
            }
        }   
          
        public static string OV_Stock_tank_Gas {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.StringDecryptor.Decrypt("U3RvY2tfdGFua19HYXM=", 25765), resourceCulture);
            }
        }   
          
        public static string OV_Stock_tank_Gas_at_HEEL {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.StringDecryptor.Decrypt("U3RvY2tfdGFua19HYXMgYXQgSEVFTA==", 55396), resourceCulture);
            }
        }   
          
        public static string OV_Stock_tank_Gas_at_HEEL_SN {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.StringDecryptor.Decrypt("U3RvY2tfdGFua19HYXMgYXRfSEVFTA==", 46434), resourceCulture);
            }
        }   
          
        public static string OV_Stock_tank_Gas_at_Inlet {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.StringDecryptor.Decrypt("U3RvY2tfdGFua19HYXNfYXRfSW5sZXQ=", 50506), resourceCulture);
            }
        }   
          
        public static string OV_Stock_tank_Gas_at_Inlet_SN {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.StringDecryptor.Decrypt("U3RvY2tfdGFua19HYXNfYXRfSW5sZXQ=", 36351), resourceCulture);
            }
        }   
          
        public static string OV_Stock_tank_Gas_at_NA_point {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.StringDecryptor.Decrypt("U3RvY2tfdGFua19HYXNfYXRfTkFfcG9pbnQ=", 50371), resourceCulture);
            }
        }   
          
        public static string OV_Stock_tank_Gas_at_NA_point_SN {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.StringDecryptor.Decrypt("U3RvY2tfdGFua19HYXNfYXRfTkFfcG9pbnQ=", 34471), resourceCulture);
            }
        }   
          
        public static string OV_Stock_tank_Gas_at_Outlet {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.StringDecryptor.Decrypt("U3RvY2tfdGFua19HYXNfYXRfT3V0bGV0", 15724), resourceCulture);
            }
        }   
          
        public static string OV_Stock_tank_Gas_at_Outlet_SN {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.StringDecryptor.Decrypt("U3RvY2tfdGFua19HYXNfYXRfT3V0bGV0", 1144), resourceCulture);
            }
        }   
          
        public static string OV_Stock_tank_Gas_at_Wellhead {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.StringDecryptor.Decrypt("U3RvY2tfdGFua19HYXNfYXRfV2VsbGhlYWQ=", 18017), resourceCulture);
            }
        }   
          
        public static string OV_Stock_tank_Gas_at_Wellhead_SN {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.StringDecryptor.Decrypt("U3RvY2tfdGFua19HYXNfYXRfV2VsbGhlYWQ=", 48514), resourceCulture);
            }
        }   
          
        public static string OV_Stock_tank_Gas_Density {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.StringDecryptor.Decrypt("VOFJmvzrFmxwrF^xjF]|wjpm`", 25), resourceCulture);
            }
        }   
          
        public static string OV_Stock_tank_Gas_Density_SN {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.StringDecryptor.Decrypt("BLYckVB7", 37185), resourceCulture);
            }
        }   
          
        public static string OV_Stock_tank_Gas_Liquid_Ratio {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.StringDecryptor.Decrypt("U3RvY2tfdGFua19HYXNfTGlxdWlkX1JhdGlv", 53497), resourceCulture);
            }
        }   
          
        public static string OV_Stock_tank_Gas_Liquid_Ratio_SN {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.StringDecryptor.Decrypt("U3RvY2tfdGFua19HYXNfTGlxdWlkX1JhdGlv", 25251), resourceCulture);
            }
        }   
          
        public static string OV_Stock_tank_Gas_mass_at_Outlet {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.StringDecryptor.Decrypt("U3RvY2tfdGFua19HYXNfbWFzc19hdF9PdXRsZXQ=", 5531), resourceCulture);
            }
        }   
          
        public static string OV_Stock_tank_Gas_mass_at_Outlet_SN {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.StringDecryptor.Decrypt("U3RvY2tfdGFua19HYXNfbWFzc19hdF9PdXRsZXQ=", 55614), resourceCulture);
            }
        }   
          
        public static string OV_Stock_tank_Gas_Mass_Flowrate {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.StringDecryptor.Decrypt("U3RvY2tfdGFua19HYXNfTWFzc19GbG93cmF0ZQ==", 56278), resourceCulture);
            }
        }   
          
        public static string OV_Stock_tank_Gas_Mass_Flowrate_SN {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.StringDecryptor.Decrypt("U3RvY2tfdGFua19HYXNfTWFzc19GbG93cmF0ZQ==", 39558), resourceCulture);
            }
        }   
          
        public static string OV_Stock_tank_Gas_Oil_Ratio {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.StringDecryptor.Decrypt("U3RvY2tfdGFua19HYXNfT2lsX1JhdGlv", 5960), resourceCulture);
            }
        }   
          
        public static string OV_Stock_tank_Gas_Oil_Ratio_SN {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.StringDecryptor.Decrypt("U3RvY2tfdGFua19HYXNfT2lsX1JhdGlv", 29949), resourceCulture);
            }
        }   
          
        public static string OV_Stock_tank_Gas_S_G_ {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.StringDecryptor.Decrypt("U3RvY2tfdGFua19HYXNfKFMuRy4p", 13997), resourceCulture);
            }
        }   
          
        public static string OV_Stock_tank_Gas_S_G__SN {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.StringDecryptor.Decrypt("U3RvY2tfdGFua19HYXNfKFMuRy4p", 13737), resourceCulture);
            }
        }   
    }
}
