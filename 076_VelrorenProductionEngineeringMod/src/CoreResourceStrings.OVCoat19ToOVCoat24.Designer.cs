namespace Velroren.Production.Engineering.Model.StandardDomain {
    public partial class CoreResourceStrings {
        
        public static string OV_Coat_19_outside_temp__buried_part_SN => ((string)(ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 17066), resourceCulture)));

        public static string OV_Coat_19_outside_temp__exposed_part => ((string)(ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 51441), resourceCulture)));

        public static string OV_Coat_19_outside_temp__exposed_part_SN => ((string)(ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 27625), resourceCulture)));

        public static string OV_Coat_19_outside_temperature => ((string)(ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 50230), resourceCulture)));

        public static string OV_Coat_19_outside_temperature_SN => ((string)(ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 19187), resourceCulture)));

        public static string OV_Coat_19_thickness => ((string)(ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 54077), resourceCulture)));

        public static string OV_Coat_19_thickness_SN => ((string)(ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 4197), resourceCulture)));

        public static string OV_Coat_2_conductivity => ((string)(ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 30916), resourceCulture)));

        public static string OV_Coat_2_conductivity_SN => ((string)(ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 34526), resourceCulture)));

        public static string OV_Coat_2_heat_xfer_coefficient => ((string)(ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 36399), resourceCulture)));

        public static string OV_Coat_2_heat_xfer_coefficient_SN => ((string)(ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 26246), resourceCulture)));

        public static string OV_Coat_2_outside_temp__buried_part => ((string)(ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 59199), resourceCulture)));

        public static string OV_Coat_2_outside_temp__buried_part_SN => ((string)(ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 63077), resourceCulture)));

        public static string OV_Coat_2_outside_temp__exposed_part => ((string)(ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 49234), resourceCulture)));

        public static string OV_Coat_2_outside_temp__exposed_part_SN => ((string)(ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 25524), resourceCulture)));

        public static string OV_Coat_2_outside_temperature => ((string)(ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 61788), resourceCulture)));

        public static string OV_Coat_2_outside_temperature_SN => ((string)(ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 3223), resourceCulture)));

        public static string OV_Coat_2_thickness => ((string)(ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 54323), resourceCulture)));

        public static string OV_Coat_2_thickness_SN => ((string)(ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 13353), resourceCulture)));

        public static string OV_Coat_20_conductivity => ((string)(ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 39027), resourceCulture)));

        public static string OV_Coat_20_conductivity_SN => ((string)(ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 43410), resourceCulture)));

        public static string OV_Coat_20_heat_xfer_coefficient => ((string)(ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 23321), resourceCulture)));

        public static string OV_Coat_20_heat_xfer_coefficient_SN => ((string)(ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 20448), resourceCulture)));

        public static string OV_Coat_20_outside_temp__buried_part => ((string)(ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 58591), resourceCulture)));

        public static string OV_Coat_20_outside_temp__buried_part_SN => ((string)(ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 39066), resourceCulture)));

        public static string OV_Coat_20_outside_temp__exposed_part => ((string)(ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 62225), resourceCulture)));

        public static string OV_Coat_20_outside_temp__exposed_part_SN => ((string)(ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 61073), resourceCulture)));

        public static string OV_Coat_20_outside_temperature => ((string)(ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 44791), resourceCulture)));

        public static string OV_Coat_20_outside_temperature_SN => ((string)(ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 7262), resourceCulture)));

        public static string OV_Coat_20_thickness => ((string)(ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 33093), resourceCulture)));

        public static string OV_Coat_20_thickness_SN => ((string)(ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 23940), resourceCulture)));

        public static string OV_Coat_21_conductivity => ((string)(ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 16190), resourceCulture)));

        public static string OV_Coat_21_conductivity_SN => ((string)(ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 43630), resourceCulture)));

        public static string OV_Coat_21_heat_xfer_coefficient => ((string)(ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 42976), resourceCulture)));

        public static string OV_Coat_21_heat_xfer_coefficient_SN => ((string)(ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 2342), resourceCulture)));

        public static string OV_Coat_21_outside_temp__buried_part => ((string)(ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 36709), resourceCulture)));

        public static string OV_Coat_21_outside_temp__buried_part_SN => ((string)(ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 20503), resourceCulture)));

        public static string OV_Coat_21_outside_temp__exposed_part => ((string)(ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 49923), resourceCulture)));

        public static string OV_Coat_21_outside_temp__exposed_part_SN => ((string)(ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 16712), resourceCulture)));

        public static string OV_Coat_21_outside_temperature => ((string)(ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 57948), resourceCulture)));

        public static string OV_Coat_21_outside_temperature_SN => ((string)(ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 27866), resourceCulture)));

        public static string OV_Coat_21_thickness => ((string)(ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 41808), resourceCulture)));

        public static string OV_Coat_21_thickness_SN => ((string)(ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 40456), resourceCulture)));

        public static string OV_Coat_22_conductivity => ((string)(ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 61862), resourceCulture)));

        public static string OV_Coat_22_conductivity_SN => ((string)(ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 30523), resourceCulture)));

        public static string OV_Coat_22_heat_xfer_coefficient => ((string)(ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 62462), resourceCulture)));

        public static string OV_Coat_22_heat_xfer_coefficient_SN => ((string)(ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 7329), resourceCulture)));

        public static string OV_Coat_22_outside_temp__buried_part => ((string)(ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 33092), resourceCulture)));

        public static string OV_Coat_22_outside_temp__buried_part_SN => ((string)(ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 40526), resourceCulture)));

        public static string OV_Coat_22_outside_temp__exposed_part => ((string)(ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 22508), resourceCulture)));

        public static string OV_Coat_22_outside_temp__exposed_part_SN => ((string)(ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 4122), resourceCulture)));

        public static string OV_Coat_22_outside_temperature => ((string)(ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 5180), resourceCulture)));

        public static string OV_Coat_22_outside_temperature_SN => ((string)(ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 19444), resourceCulture)));

        public static string OV_Coat_22_thickness => ((string)(ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 19437), resourceCulture)));

        public static string OV_Coat_22_thickness_SN => ((string)(ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 55056), resourceCulture)));

        public static string OV_Coat_23_conductivity => ((string)(ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 27659), resourceCulture)));

        public static string OV_Coat_23_conductivity_SN => ((string)(ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 5717), resourceCulture)));

        public static string OV_Coat_23_heat_xfer_coefficient => ((string)(ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 32177), resourceCulture)));

        public static string OV_Coat_23_heat_xfer_coefficient_SN => ((string)(ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 14373), resourceCulture)));

        public static string OV_Coat_23_outside_temp__buried_part => ((string)(ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 13082), resourceCulture)));

        public static string OV_Coat_23_outside_temp__buried_part_SN => ((string)(ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 10460), resourceCulture)));

        public static string OV_Coat_23_outside_temp__exposed_part => ((string)(ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 39818), resourceCulture)));

        public static string OV_Coat_23_outside_temp__exposed_part_SN => ((string)(ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 31658), resourceCulture)));

        public static string OV_Coat_23_outside_temperature => ((string)(ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 53768), resourceCulture)));

        public static string OV_Coat_23_outside_temperature_SN => ((string)(ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 54110), resourceCulture)));

        public static string OV_Coat_23_thickness => ((string)(ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 43505), resourceCulture)));

        public static string OV_Coat_23_thickness_SN => ((string)(ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 51694), resourceCulture)));

        public static string OV_Coat_24_conductivity => ((string)(ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 25918), resourceCulture)));

        public static string OV_Coat_24_conductivity_SN => ((string)(ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 46828), resourceCulture)));

        public static string OV_Coat_24_heat_xfer_coefficient => ((string)(ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 53034), resourceCulture)));

        public static string OV_Coat_24_heat_xfer_coefficient_SN => ((string)(ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 58694), resourceCulture)));

        public static string OV_Coat_24_outside_temp__buried_part => ((string)(ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 7635), resourceCulture)));
    }
}
