namespace Velroren.Production.Engineering.Model.StandardDomain {
    public partial class CoreResourceStrings {
        
        public static string OV_Coat_19_outside_temp__buried_part_SN => ((string)(ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 17066), uhp59whgk_4xvh5)));

        public static string OV_Coat_19_outside_temp__exposed_part => ((string)(ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 51441), uhp59whgk_4xvh5)));

        public static string OV_Coat_19_outside_temp__exposed_part_SN => ((string)(ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 27625), uhp59whgk_4xvh5)));

        public static string OV_Coat_19_outside_temperature => ((string)(ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 50230), uhp59whgk_4xvh5)));

        public static string OV_Coat_19_outside_temperature_SN => ((string)(ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 19187), uhp59whgk_4xvh5)));

        public static string OV_Coat_19_thickness => ((string)(ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 54077), uhp59whgk_4xvh5)));

        public static string OV_Coat_19_thickness_SN => ((string)(ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 4197), uhp59whgk_4xvh5)));

        public static string OV_Coat_2_conductivity => ((string)(ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 30916), uhp59whgk_4xvh5)));

        public static string OV_Coat_2_conductivity_SN => ((string)(ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 34526), uhp59whgk_4xvh5)));

        public static string OV_Coat_2_heat_xfer_coefficient => ((string)(ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 36399), uhp59whgk_4xvh5)));

        public static string OV_Coat_2_heat_xfer_coefficient_SN => ((string)(ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 26246), uhp59whgk_4xvh5)));

        public static string OV_Coat_2_outside_temp__buried_part => ((string)(ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 59199), uhp59whgk_4xvh5)));

        public static string OV_Coat_2_outside_temp__buried_part_SN => ((string)(ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 63077), uhp59whgk_4xvh5)));

        public static string OV_Coat_2_outside_temp__exposed_part => ((string)(ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 49234), uhp59whgk_4xvh5)));

        public static string OV_Coat_2_outside_temp__exposed_part_SN => ((string)(ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 25524), uhp59whgk_4xvh5)));

        public static string OV_Coat_2_outside_temperature => ((string)(ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 61788), uhp59whgk_4xvh5)));

        public static string OV_Coat_2_outside_temperature_SN => ((string)(ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 3223), uhp59whgk_4xvh5)));

        public static string OV_Coat_2_thickness => ((string)(ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 54323), uhp59whgk_4xvh5)));

        public static string OV_Coat_2_thickness_SN => ((string)(ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 13353), uhp59whgk_4xvh5)));

        public static string OV_Coat_20_conductivity => ((string)(ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 39027), uhp59whgk_4xvh5)));

        public static string OV_Coat_20_conductivity_SN => ((string)(ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 43410), uhp59whgk_4xvh5)));

        public static string OV_Coat_20_heat_xfer_coefficient => ((string)(ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 23321), uhp59whgk_4xvh5)));

        public static string OV_Coat_20_heat_xfer_coefficient_SN => ((string)(ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 20448), uhp59whgk_4xvh5)));

        public static string OV_Coat_20_outside_temp__buried_part => ((string)(ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 58591), uhp59whgk_4xvh5)));

        public static string OV_Coat_20_outside_temp__buried_part_SN => ((string)(ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 39066), uhp59whgk_4xvh5)));

        public static string OV_Coat_20_outside_temp__exposed_part => ((string)(ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 62225), uhp59whgk_4xvh5)));

        public static string OV_Coat_20_outside_temp__exposed_part_SN => ((string)(ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 61073), uhp59whgk_4xvh5)));

        public static string OV_Coat_20_outside_temperature => ((string)(ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 44791), uhp59whgk_4xvh5)));

        public static string OV_Coat_20_outside_temperature_SN => ((string)(ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 7262), uhp59whgk_4xvh5)));

        public static string OV_Coat_20_thickness => ((string)(ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 33093), uhp59whgk_4xvh5)));

        public static string OV_Coat_20_thickness_SN => ((string)(ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 23940), uhp59whgk_4xvh5)));

        public static string OV_Coat_21_conductivity => ((string)(ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 16190), uhp59whgk_4xvh5)));

        public static string OV_Coat_21_conductivity_SN => ((string)(ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 43630), uhp59whgk_4xvh5)));

        public static string OV_Coat_21_heat_xfer_coefficient => ((string)(ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 42976), uhp59whgk_4xvh5)));

        public static string OV_Coat_21_heat_xfer_coefficient_SN => ((string)(ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 2342), uhp59whgk_4xvh5)));

        public static string OV_Coat_21_outside_temp__buried_part => ((string)(ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 36709), uhp59whgk_4xvh5)));

        public static string OV_Coat_21_outside_temp__buried_part_SN => ((string)(ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 20503), uhp59whgk_4xvh5)));

        public static string OV_Coat_21_outside_temp__exposed_part => ((string)(ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 49923), uhp59whgk_4xvh5)));

        public static string OV_Coat_21_outside_temp__exposed_part_SN => ((string)(ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 16712), uhp59whgk_4xvh5)));

        public static string OV_Coat_21_outside_temperature => ((string)(ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 57948), uhp59whgk_4xvh5)));

        public static string OV_Coat_21_outside_temperature_SN => ((string)(ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 27866), uhp59whgk_4xvh5)));

        public static string OV_Coat_21_thickness => ((string)(ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 41808), uhp59whgk_4xvh5)));

        public static string OV_Coat_21_thickness_SN => ((string)(ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 40456), uhp59whgk_4xvh5)));

        public static string OV_Coat_22_conductivity => ((string)(ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 61862), uhp59whgk_4xvh5)));

        public static string OV_Coat_22_conductivity_SN => ((string)(ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 30523), uhp59whgk_4xvh5)));

        public static string OV_Coat_22_heat_xfer_coefficient => ((string)(ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 62462), uhp59whgk_4xvh5)));

        public static string OV_Coat_22_heat_xfer_coefficient_SN => ((string)(ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 7329), uhp59whgk_4xvh5)));

        public static string OV_Coat_22_outside_temp__buried_part => ((string)(ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 33092), uhp59whgk_4xvh5)));

        public static string OV_Coat_22_outside_temp__buried_part_SN => ((string)(ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 40526), uhp59whgk_4xvh5)));

        public static string OV_Coat_22_outside_temp__exposed_part => ((string)(ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 22508), uhp59whgk_4xvh5)));

        public static string OV_Coat_22_outside_temp__exposed_part_SN => ((string)(ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 4122), uhp59whgk_4xvh5)));

        public static string OV_Coat_22_outside_temperature => ((string)(ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 5180), uhp59whgk_4xvh5)));

        public static string OV_Coat_22_outside_temperature_SN => ((string)(ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 19444), uhp59whgk_4xvh5)));

        public static string OV_Coat_22_thickness => ((string)(ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 19437), uhp59whgk_4xvh5)));

        public static string OV_Coat_22_thickness_SN => ((string)(ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 55056), uhp59whgk_4xvh5)));

        public static string OV_Coat_23_conductivity => ((string)(ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 27659), uhp59whgk_4xvh5)));

        public static string OV_Coat_23_conductivity_SN => ((string)(ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 5717), uhp59whgk_4xvh5)));

        public static string OV_Coat_23_heat_xfer_coefficient => ((string)(ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 32177), uhp59whgk_4xvh5)));

        public static string OV_Coat_23_heat_xfer_coefficient_SN => ((string)(ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 14373), uhp59whgk_4xvh5)));

        public static string OV_Coat_23_outside_temp__buried_part => ((string)(ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 13082), uhp59whgk_4xvh5)));

        public static string OV_Coat_23_outside_temp__buried_part_SN => ((string)(ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 10460), uhp59whgk_4xvh5)));

        public static string OV_Coat_23_outside_temp__exposed_part => ((string)(ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 39818), uhp59whgk_4xvh5)));

        public static string OV_Coat_23_outside_temp__exposed_part_SN => ((string)(ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 31658), uhp59whgk_4xvh5)));

        public static string OV_Coat_23_outside_temperature => ((string)(ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 53768), uhp59whgk_4xvh5)));

        public static string OV_Coat_23_outside_temperature_SN => ((string)(ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 54110), uhp59whgk_4xvh5)));

        public static string OV_Coat_23_thickness => ((string)(ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 43505), uhp59whgk_4xvh5)));

        public static string OV_Coat_23_thickness_SN => ((string)(ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 51694), uhp59whgk_4xvh5)));

        public static string OV_Coat_24_conductivity => ((string)(ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 25918), uhp59whgk_4xvh5)));

        public static string OV_Coat_24_conductivity_SN => ((string)(ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 46828), uhp59whgk_4xvh5)));

        public static string OV_Coat_24_heat_xfer_coefficient => ((string)(ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 53034), uhp59whgk_4xvh5)));

        public static string OV_Coat_24_heat_xfer_coefficient_SN => ((string)(ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 58694), uhp59whgk_4xvh5)));

        public static string OV_Coat_24_outside_temp__buried_part => ((string)(ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 7635), uhp59whgk_4xvh5)));
    }
}
