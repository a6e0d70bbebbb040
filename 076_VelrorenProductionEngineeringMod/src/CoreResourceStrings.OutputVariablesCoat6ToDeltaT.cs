/*
 * Exposes read-only static string properties, each of which fetches one localized text by a fixed
 * key through the class's ResourceManager, passing resourceCulture as the culture. Nothing is
 * cached at this level: every get runs a fresh lookup and reads resourceCulture at that moment, so
 * a culture change affects the next read of any property. In every property shown the key is the
 * property's own name, character for character, so a rename must change the property, the literal
 * key and the resource entry together. The members run in case-insensitive alphabetical order by
 * key, from the coat 6 entries through the coat, corrosion, critical, cumulative holdup and skin
 * keys to OV_Delta_T.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    public partial class CoreResourceStrings {
        
        /// <summary>
        /// This is the only coat 6 key in the listing. The double underscore after "temp" is part
        /// of the key and must be kept, because the lookup matches the name exactly.
        /// </summary>
        public static string OV_Coat_6_outside_temp__exposed_part_SN {
            get {
                // With the standard ResourceManager, a null resourceCulture means the current UI
                // culture is used. A culture without this entry falls back through its parent
                // cultures to the neutral resources.
                return ResourceManager.GetString("OV_Coat_6_outside_temp__exposed_part_SN", resourceCulture);
            }
        }
        
        /// <summary>
        /// The plain outside_temperature key is a separate entry from the exposed and buried
        /// variants, so each of them gets its own translation rather than sharing one.
        /// </summary>
        public static string OV_Coat_6_outside_temperature {
            get {
                return ResourceManager.GetString("OV_Coat_6_outside_temperature", resourceCulture);
            }
        }
        
        public static string OV_Coat_6_outside_temperature_SN {
            get {
                return ResourceManager.GetString("OV_Coat_6_outside_temperature_SN", resourceCulture);
            }
        }
        
        /// <summary>
        /// Thickness is the last base key of each coat group. Keeping it there preserves the
        /// alphabetical order, because "thickness" sorts after "outside_temperature_SN".
        /// </summary>
        public static string OV_Coat_6_thickness {
            get {
                return ResourceManager.GetString("OV_Coat_6_thickness", resourceCulture);
            }
        }
        
        public static string OV_Coat_6_thickness_SN {
            get {
                return ResourceManager.GetString("OV_Coat_6_thickness_SN", resourceCulture);
            }
        }
        
        /// <summary>
        /// Coat 7 starts a repeating group of twelve properties. The group has six base keys,
        /// conductivity, heat_xfer_coefficient, outside_temp__buried_part,
        /// outside_temp__exposed_part, outside_temperature and thickness, and each is followed by
        /// its _SN form.
        /// </summary>
        public static string OV_Coat_7_conductivity {
            get {
                return ResourceManager.GetString("OV_Coat_7_conductivity", resourceCulture);
            }
        }
        
        public static string OV_Coat_7_conductivity_SN {
            get {
                return ResourceManager.GetString("OV_Coat_7_conductivity_SN", resourceCulture);
            }
        }
        
        /// <summary>
        /// The abbreviation "xfer" is part of the key as stored. Spelling it out in the property or
        /// in the literal would make the lookup miss the resource entry.
        /// </summary>
        public static string OV_Coat_7_heat_xfer_coefficient {
            get {
                return ResourceManager.GetString("OV_Coat_7_heat_xfer_coefficient", resourceCulture);
            }
        }
        
        public static string OV_Coat_7_heat_xfer_coefficient_SN {
            get {
                return ResourceManager.GetString("OV_Coat_7_heat_xfer_coefficient_SN", resourceCulture);
            }
        }
        
        /// <summary>
        /// Within each coat group the buried part sorts before the exposed part, and both come
        /// before outside_temperature. Because of this alphabetical placement, the shorter key
        /// outside_temperature does not come directly after outside_temp.
        /// </summary>
        public static string OV_Coat_7_outside_temp__buried_part {
            get {
                return ResourceManager.GetString("OV_Coat_7_outside_temp__buried_part", resourceCulture);
            }
        }
        
        public static string OV_Coat_7_outside_temp__buried_part_SN {
            get {
                return ResourceManager.GetString("OV_Coat_7_outside_temp__buried_part_SN", resourceCulture);
            }
        }
        
        public static string OV_Coat_7_outside_temp__exposed_part {
            get {
                return ResourceManager.GetString("OV_Coat_7_outside_temp__exposed_part", resourceCulture);
            }
        }
        
        /// <summary>
        /// Each _SN getter is an independent lookup with its own key. A translation added only for
        /// the base key leaves the _SN entry on its fallback culture.
        /// </summary>
        public static string OV_Coat_7_outside_temp__exposed_part_SN {
            get {
                return ResourceManager.GetString("OV_Coat_7_outside_temp__exposed_part_SN", resourceCulture);
            }
        }
        
        public static string OV_Coat_7_outside_temperature {
            get {
                return ResourceManager.GetString("OV_Coat_7_outside_temperature", resourceCulture);
            }
        }
        
        public static string OV_Coat_7_outside_temperature_SN {
            get {
                return ResourceManager.GetString("OV_Coat_7_outside_temperature_SN", resourceCulture);
            }
        }
        
        public static string OV_Coat_7_thickness {
            get {
                return ResourceManager.GetString("OV_Coat_7_thickness", resourceCulture);
            }
        }
        
        public static string OV_Coat_7_thickness_SN {
            get {
                return ResourceManager.GetString("OV_Coat_7_thickness_SN", resourceCulture);
            }
        }
        
        /// <summary>
        /// Coat 8 repeats the same twelve-property group as coat 7. A new coat needs all twelve
        /// properties and twelve matching resource entries; otherwise the absent keys come back as
        /// null from the standard ResourceManager.
        /// </summary>
        public static string OV_Coat_8_conductivity {
            get {
                return ResourceManager.GetString("OV_Coat_8_conductivity", resourceCulture);
            }
        }
        
        public static string OV_Coat_8_conductivity_SN {
            get {
                return ResourceManager.GetString("OV_Coat_8_conductivity_SN", resourceCulture);
            }
        }
        
        public static string OV_Coat_8_heat_xfer_coefficient {
            get {
                return ResourceManager.GetString("OV_Coat_8_heat_xfer_coefficient", resourceCulture);
            }
        }
        
        public static string OV_Coat_8_heat_xfer_coefficient_SN {
            get {
                return ResourceManager.GetString("OV_Coat_8_heat_xfer_coefficient_SN", resourceCulture);
            }
        }
        
        public static string OV_Coat_8_outside_temp__buried_part {
            get {
                return ResourceManager.GetString("OV_Coat_8_outside_temp__buried_part", resourceCulture);
            }
        }
        
        public static string OV_Coat_8_outside_temp__buried_part_SN {
            get {
                return ResourceManager.GetString("OV_Coat_8_outside_temp__buried_part_SN", resourceCulture);
            }
        }
        
        public static string OV_Coat_8_outside_temp__exposed_part {
            get {
                return ResourceManager.GetString("OV_Coat_8_outside_temp__exposed_part", resourceCulture);
            }
        }
        
        public static string OV_Coat_8_outside_temp__exposed_part_SN {
            get {
                return ResourceManager.GetString("OV_Coat_8_outside_temp__exposed_part_SN", resourceCulture);
            }
        }
        
        public static string OV_Coat_8_outside_temperature {
            get {
                return ResourceManager.GetString("OV_Coat_8_outside_temperature", resourceCulture);
            }
        }
        
        public static string OV_Coat_8_outside_temperature_SN {
            get {
                return ResourceManager.GetString("OV_Coat_8_outside_temperature_SN", resourceCulture);
            }
        }
        
        public static string OV_Coat_8_thickness {
            get {
                return ResourceManager.GetString("OV_Coat_8_thickness", resourceCulture);
            }
        }
        
        public static string OV_Coat_8_thickness_SN {
            get {
                return ResourceManager.GetString("OV_Coat_8_thickness_SN", resourceCulture);
            }
        }
        
        /// <summary>
        /// Coat 9 closes the coat groups. Its keys differ from the coat 8 keys only in the digit,
        /// so a copy-and-edit that misses a digit silently returns the coat 8 text.
        /// </summary>
        public static string OV_Coat_9_conductivity {
            get {
                return ResourceManager.GetString("OV_Coat_9_conductivity", resourceCulture);
            }
        }
        
        public static string OV_Coat_9_conductivity_SN {
            get {
                return ResourceManager.GetString("OV_Coat_9_conductivity_SN", resourceCulture);
            }
        }
        
        public static string OV_Coat_9_heat_xfer_coefficient {
            get {
                return ResourceManager.GetString("OV_Coat_9_heat_xfer_coefficient", resourceCulture);
            }
        }
        
        public static string OV_Coat_9_heat_xfer_coefficient_SN {
            get {
                return ResourceManager.GetString("OV_Coat_9_heat_xfer_coefficient_SN", resourceCulture);
            }
        }
        
        public static string OV_Coat_9_outside_temp__buried_part {
            get {
                return ResourceManager.GetString("OV_Coat_9_outside_temp__buried_part", resourceCulture);
            }
        }
        
        public static string OV_Coat_9_outside_temp__buried_part_SN {
            get {
                return ResourceManager.GetString("OV_Coat_9_outside_temp__buried_part_SN", resourceCulture);
            }
        }
        
        public static string OV_Coat_9_outside_temp__exposed_part {
            get {
                return ResourceManager.GetString("OV_Coat_9_outside_temp__exposed_part", resourceCulture);
            }
        }
        
        public static string OV_Coat_9_outside_temp__exposed_part_SN {
            get {
                return ResourceManager.GetString("OV_Coat_9_outside_temp__exposed_part_SN", resourceCulture);
            }
        }
        
        public static string OV_Coat_9_outside_temperature {
            get {
                return ResourceManager.GetString("OV_Coat_9_outside_temperature", resourceCulture);
            }
        }
        
        public static string OV_Coat_9_outside_temperature_SN {
            get {
                return ResourceManager.GetString("OV_Coat_9_outside_temperature_SN", resourceCulture);
            }
        }
        
        public static string OV_Coat_9_thickness {
            get {
                return ResourceManager.GetString("OV_Coat_9_thickness", resourceCulture);
            }
        }
        
        public static string OV_Coat_9_thickness_SN {
            get {
                return ResourceManager.GetString("OV_Coat_9_thickness_SN", resourceCulture);
            }
        }
        
        /// <summary>
        /// From here on the keys mix lower-case and capitalized words, for example compaction_skin
        /// next to Conduction_Temperature_Gradient. The listing orders them without regard to case,
        /// but the lookup compares case by default, so the casing must be copied exactly from the
        /// resource entry.
        /// </summary>
        public static string OV_compaction_skin {
            get {
                return ResourceManager.GetString("OV_compaction_skin", resourceCulture);
            }
        }
        
        public static string OV_compaction_skin_SN {
            get {
                return ResourceManager.GetString("OV_compaction_skin_SN", resourceCulture);
            }
        }
        
        public static string OV_Conduction_Temperature_Gradient {
            get {
                return ResourceManager.GetString("OV_Conduction_Temperature_Gradient", resourceCulture);
            }
        }
        
        public static string OV_Conduction_Temperature_Gradient_SN {
            get {
                return ResourceManager.GetString("OV_Conduction_Temperature_Gradient_SN", resourceCulture);
            }
        }
        
        /// <summary>
        /// Coned_Gas_GOR sorts after Conduction because "Cone" comes after "Cond" alphabetically.
        /// The acronym stays upper-case in the key.
        /// </summary>
        public static string OV_Coned_Gas_GOR {
            get {
                return ResourceManager.GetString("OV_Coned_Gas_GOR", resourceCulture);
            }
        }
        
        public static string OV_Coned_Gas_GOR_SN {
            get {
                return ResourceManager.GetString("OV_Coned_Gas_GOR_SN", resourceCulture);
            }
        }
        
        /// <summary>
        /// The corrosion keys cover cumulative loss, pit rate, rate and risk.
        /// </summary>
        public static string OV_Corrosion_Cumulative_Loss {
            get {
                return ResourceManager.GetString("OV_Corrosion_Cumulative_Loss", resourceCulture);
            }
        }
        
        public static string OV_Corrosion_Cumulative_Loss_SN {
            get {
                return ResourceManager.GetString("OV_Corrosion_Cumulative_Loss_SN", resourceCulture);
            }
        }
        
        public static string OV_Corrosion_Pit_Rate {
            get {
                return ResourceManager.GetString("OV_Corrosion_Pit_Rate", resourceCulture);
            }
        }
        
        public static string OV_Corrosion_Pit_Rate_SN {
            get {
                return ResourceManager.GetString("OV_Corrosion_Pit_Rate_SN", resourceCulture);
            }
        }
        
        public static string OV_Corrosion_rate {
            get {
                return ResourceManager.GetString("OV_Corrosion_rate", resourceCulture);
            }
        }
        
        /// <summary>
        /// rate_maximum and rate_maximum_SN come before rate_SN because "m" sorts before "S" when
        /// case is ignored. The same ordering applies to risk_maximum and risk_SN below.
        /// </summary>
        public static string OV_Corrosion_rate_maximum {
            get {
                return ResourceManager.GetString("OV_Corrosion_rate_maximum", resourceCulture);
            }
        }
        
        public static string OV_Corrosion_rate_maximum_SN {
            get {
                return ResourceManager.GetString("OV_Corrosion_rate_maximum_SN", resourceCulture);
            }
        }
        
        public static string OV_Corrosion_rate_SN {
            get {
                return ResourceManager.GetString("OV_Corrosion_rate_SN", resourceCulture);
            }
        }
        
        public static string OV_Corrosion_risk {
            get {
                return ResourceManager.GetString("OV_Corrosion_risk", resourceCulture);
            }
        }
        
        public static string OV_Corrosion_risk_maximum {
            get {
                return ResourceManager.GetString("OV_Corrosion_risk_maximum", resourceCulture);
            }
        }
        
        public static string OV_Corrosion_risk_maximum_SN {
            get {
                return ResourceManager.GetString("OV_Corrosion_risk_maximum_SN", resourceCulture);
            }
        }
        
        public static string OV_Corrosion_risk_SN {
            get {
                return ResourceManager.GetString("OV_Corrosion_risk_SN", resourceCulture);
            }
        }
        
        /// <summary>
        /// DeltaP is written as one word here, while the key at the end of the listing is Delta_T
        /// with an underscore. Each must keep its own form for the lookup to succeed.
        /// </summary>
        public static string OV_Critical_DeltaP {
            get {
                return ResourceManager.GetString("OV_Critical_DeltaP", resourceCulture);
            }
        }
        
        public static string OV_Critical_DeltaP_SN {
            get {
                return ResourceManager.GetString("OV_Critical_DeltaP_SN", resourceCulture);
            }
        }
        
        /// <summary>
        /// Critical_Pressure_Ratio follows Critical_DeltaP, and Critical_Wax_Deposition_Temperature
        /// comes after it. This keeps the Critical group in alphabetical order by the word that
        /// follows "Critical".
        /// </summary>
        public static string OV_Critical_Pressure_Ratio {
            get {
                return ResourceManager.GetString("OV_Critical_Pressure_Ratio", resourceCulture);
            }
        }
        
        public static string OV_Critical_Pressure_Ratio_SN {
            get {
                return ResourceManager.GetString("OV_Critical_Pressure_Ratio_SN", resourceCulture);
            }
        }
        
        public static string OV_Critical_Wax_Deposition_Temperature {
            get {
                return ResourceManager.GetString("OV_Critical_Wax_Deposition_Temperature", resourceCulture);
            }
        }
        
        public static string OV_Critical_Wax_Deposition_Temperature_SN {
            get {
                return ResourceManager.GetString("OV_Critical_Wax_Deposition_Temperature_SN", resourceCulture);
            }
        }
        
        /// <summary>
        /// Cross_Section_Area_for_flow keeps the lower-case "for" and "flow". A key that differs
        /// only in case will not find this entry under the default lookup.
        /// </summary>
        public static string OV_Cross_Section_Area_for_flow {
            get {
                return ResourceManager.GetString("OV_Cross_Section_Area_for_flow", resourceCulture);
            }
        }
        
        public static string OV_Cross_Section_Area_for_flow_SN {
            get {
                return ResourceManager.GetString("OV_Cross_Section_Area_for_flow_SN", resourceCulture);
            }
        }
        
        /// <summary>
        /// The cumulative holdup keys cover four phases, Gas, Liquid, Oil and Water, listed
        /// alphabetically. Each one has its own _SN entry.
        /// </summary>
        public static string OV_Cumulative_Gas_Holdup {
            get {
                return ResourceManager.GetString("OV_Cumulative_Gas_Holdup", resourceCulture);
            }
        }
        
        public static string OV_Cumulative_Gas_Holdup_SN {
            get {
                return ResourceManager.GetString("OV_Cumulative_Gas_Holdup_SN", resourceCulture);
            }
        }
        
        public static string OV_Cumulative_Liquid_Holdup {
            get {
                return ResourceManager.GetString("OV_Cumulative_Liquid_Holdup", resourceCulture);
            }
        }
        
        public static string OV_Cumulative_Liquid_Holdup_SN {
            get {
                return ResourceManager.GetString("OV_Cumulative_Liquid_Holdup_SN", resourceCulture);
            }
        }
        
        public static string OV_Cumulative_Oil_Holdup {
            get {
                return ResourceManager.GetString("OV_Cumulative_Oil_Holdup", resourceCulture);
            }
        }
        
        public static string OV_Cumulative_Oil_Holdup_SN {
            get {
                return ResourceManager.GetString("OV_Cumulative_Oil_Holdup_SN", resourceCulture);
            }
        }
        
        public static string OV_Cumulative_Water_Holdup {
            get {
                return ResourceManager.GetString("OV_Cumulative_Water_Holdup", resourceCulture);
            }
        }
        
        public static string OV_Cumulative_Water_Holdup_SN {
            get {
                return ResourceManager.GetString("OV_Cumulative_Water_Holdup_SN", resourceCulture);
            }
        }
        
        /// <summary>
        /// damage_skin starts with a lower-case "d", like compaction_skin. It still sorts after the
        /// Cumulative keys because the ordering ignores case.
        /// </summary>
        public static string OV_damage_skin {
            get {
                return ResourceManager.GetString("OV_damage_skin", resourceCulture);
            }
        }
        
        public static string OV_damage_skin_SN {
            get {
                return ResourceManager.GetString("OV_damage_skin_SN", resourceCulture);
            }
        }
        
        /// <summary>
        /// This is the last key in the listing, and it follows the same pattern as every getter
        /// above. Each read performs a lookup on the spot, so a culture change made just before the
        /// read is honoured.
        /// </summary>
        public static string OV_Delta_T {
            get {
                return ResourceManager.GetString("OV_Delta_T", resourceCulture);
            }
        }
    }
}
