/*
 * Exposes CoreResourceStrings text entries as read-only static string properties, each a getter
 * that passes one fixed key literal and resourceCulture to ResourceManager.GetString. No value is
 * stored, so every read performs a new lookup and reflects whatever resourceCulture holds at that
 * moment. Names come mostly in pairs, a base name and the same name with _SN, whose keys share one
 * layout and differ only in the trailing name and the digit before it. Members are ordered
 * alphabetically ignoring case, which is why a few _SN partners are not directly below their base
 * entry.
 */
using System.Resources;
using System.Collections.Concurrent;
using System.Runtime.CompilerServices;
namespace Velroren.Production.Engineering.Model.StandardDomain {
    public partial class CoreResourceStrings {

        /// <summary>
        /// No backing field exists, so there is no caching: GetString runs again on every access.
        /// Lookup depends only on the literal, not on the property name. Renaming the property
        /// leaves lookup unchanged, while changing any character of the literal, including the
        /// embedded null characters, makes it ask for a different entry.
        /// </summary>
        public static string OV_Production_Temperature_after_gas_injection { get { return ResourceManager.GetString(".\0ThisAssembly.CompName\01\0Engineering.Model.StandardDomain.CoreResourceStrings.resources\04\0OV_Production_Temperature_after_gas_injection\0", resourceCulture); } }

        /// <summary>
        /// This key is the partner literal with _SN appended to the name and the digit before the
        /// name raised by one, here 5 against 4. The code treats that digit only as key text. A new
        /// entry's literal has to match its stored key character for character, digit included.
        /// </summary>
        public static string OV_Production_Temperature_after_gas_injection_SN { get { return ResourceManager.GetString(".\0ThisAssembly.CompName\01\0Engineering.Model.StandardDomain.CoreResourceStrings.resources\05\0OV_Production_Temperature_after_gas_injection_SN\0", resourceCulture); } }

        /// <summary>
        /// This base key carries 3 before the name rather than the 4 used above, so the digit is
        /// not constant across the file. Take it from the stored key instead of assuming a
        /// neighbour's value. Its _SN partner below follows the usual one-higher step, 3 to 4.
        /// </summary>
        public static string OV_Production_Temperature_before_gas_injection { get { return ResourceManager.GetString(".\0ThisAssembly.CompName\01\0Engineering.Model.StandardDomain.CoreResourceStrings.resources\03\0OV_Production_Temperature_before_gas_injection\0", resourceCulture); } }

        public static string OV_Production_Temperature_before_gas_injection_SN { get { return ResourceManager.GetString(".\0ThisAssembly.CompName\01\0Engineering.Model.StandardDomain.CoreResourceStrings.resources\04\0OV_Production_Temperature_before_gas_injection_SN\0", resourceCulture); } }

        /// <summary>
        /// C# "\0" is a single null-character escape with no octal form. "\01" is therefore a null
        /// character followed by the digit 1, and "\04" a null character followed by 4. Treating
        /// either as one escaped code would produce different key text and miss the entry.
        /// </summary>
        public static string OV_Rate_Dependent_Skin_Factor { get { return ResourceManager.GetString(".\0ThisAssembly.CompName\01\0Engineering.Model.StandardDomain.CoreResourceStrings.resources\04\0OV_Rate_Dependent_Skin_Factor\0", resourceCulture); } }

        public static string OV_Rate_Dependent_Skin_Factor_SN { get { return ResourceManager.GetString(".\0ThisAssembly.CompName\01\0Engineering.Model.StandardDomain.CoreResourceStrings.resources\05\0OV_Rate_Dependent_Skin_Factor_SN\0", resourceCulture); } }

        /// <summary>
        /// The text before the final digit and name is identical in every key: a leading period,
        /// then null-separated parts holding ThisAssembly.CompName and the .resources name. For
        /// example, reading OV_Record_count, changing resourceCulture, then reading again issues
        /// two GetString calls with this same key under the two cultures.
        /// </summary>
        public static string OV_Record_count { get { return ResourceManager.GetString(".\0ThisAssembly.CompName\01\0Engineering.Model.StandardDomain.CoreResourceStrings.resources\03\0OV_Record_count\0", resourceCulture); } }

        public static string OV_Record_count_SN { get { return ResourceManager.GetString(".\0ThisAssembly.CompName\01\0Engineering.Model.StandardDomain.CoreResourceStrings.resources\04\0OV_Record_count_SN\0", resourceCulture); } }

        public static string OV_Relative_Permeability_of_Oil { get { return ResourceManager.GetString(".\0ThisAssembly.CompName\01\0Engineering.Model.StandardDomain.CoreResourceStrings.resources\03\0OV_Relative_Permeability_of_Oil\0", resourceCulture); } }

        public static string OV_Relative_Permeability_of_Oil_SN { get { return ResourceManager.GetString(".\0ThisAssembly.CompName\01\0Engineering.Model.StandardDomain.CoreResourceStrings.resources\04\0OV_Relative_Permeability_of_Oil_SN\0", resourceCulture); } }

        public static string OV_Relative_Permeability_of_Water { get { return ResourceManager.GetString(".\0ThisAssembly.CompName\01\0Engineering.Model.StandardDomain.CoreResourceStrings.resources\03\0OV_Relative_Permeability_of_Water\0", resourceCulture); } }

        public static string OV_Relative_Permeability_of_Water_SN { get { return ResourceManager.GetString(".\0ThisAssembly.CompName\01\0Engineering.Model.StandardDomain.CoreResourceStrings.resources\04\0OV_Relative_Permeability_of_Water_SN\0", resourceCulture); } }

        /// <summary>
        /// This base entry's _SN partner appears after the at_heel and at_toe entries, not directly
        /// below. Under case-insensitive ordering "Drawdown_at" sorts before "Drawdown_SN" because
        /// a precedes s. New members placed by the same rule keep related keys in predictable
        /// positions.
        /// </summary>
        public static string OV_Reservoir_Drawdown { get { return ResourceManager.GetString(".\0ThisAssembly.CompName\01\0Engineering.Model.StandardDomain.CoreResourceStrings.resources\03\0OV_Reservoir_Drawdown\0", resourceCulture); } }

        /// <summary>
        /// The at_heel and at_toe keys use 4 before the name, one above the plain drawdown key's 3,
        /// and their _SN forms use 5. Each location is a separate key, so the getter requests only
        /// its own entry and never substitutes the plain drawdown text.
        /// </summary>
        public static string OV_Reservoir_Drawdown_at_heel { get { return ResourceManager.GetString(".\0ThisAssembly.CompName\01\0Engineering.Model.StandardDomain.CoreResourceStrings.resources\04\0OV_Reservoir_Drawdown_at_heel\0", resourceCulture); } }

        public static string OV_Reservoir_Drawdown_at_heel_SN { get { return ResourceManager.GetString(".\0ThisAssembly.CompName\01\0Engineering.Model.StandardDomain.CoreResourceStrings.resources\05\0OV_Reservoir_Drawdown_at_heel_SN\0", resourceCulture); } }

        public static string OV_Reservoir_Drawdown_at_toe { get { return ResourceManager.GetString(".\0ThisAssembly.CompName\01\0Engineering.Model.StandardDomain.CoreResourceStrings.resources\04\0OV_Reservoir_Drawdown_at_toe\0", resourceCulture); } }

        public static string OV_Reservoir_Drawdown_at_toe_SN { get { return ResourceManager.GetString(".\0ThisAssembly.CompName\01\0Engineering.Model.StandardDomain.CoreResourceStrings.resources\05\0OV_Reservoir_Drawdown_at_toe_SN\0", resourceCulture); } }

        public static string OV_Reservoir_Drawdown_SN { get { return ResourceManager.GetString(".\0ThisAssembly.CompName\01\0Engineering.Model.StandardDomain.CoreResourceStrings.resources\04\0OV_Reservoir_Drawdown_SN\0", resourceCulture); } }

        /// <summary>
        /// The getter returns GetString's result as is. It adds no default text, trimming or
        /// formatting, so whatever GetString yields for a missing entry or culture reaches the
        /// caller unchanged.
        /// </summary>
        public static string OV_Reservoir_Pressure { get { return ResourceManager.GetString(".\0ThisAssembly.CompName\01\0Engineering.Model.StandardDomain.CoreResourceStrings.resources\03\0OV_Reservoir_Pressure\0", resourceCulture); } }

        public static string OV_Reservoir_Pressure_SN { get { return ResourceManager.GetString(".\0ThisAssembly.CompName\01\0Engineering.Model.StandardDomain.CoreResourceStrings.resources\04\0OV_Reservoir_Pressure_SN\0", resourceCulture); } }

        public static string OV_Reservoir_Saturation { get { return ResourceManager.GetString(".\0ThisAssembly.CompName\01\0Engineering.Model.StandardDomain.CoreResourceStrings.resources\03\0OV_Reservoir_Saturation\0", resourceCulture); } }

        public static string OV_Reservoir_Saturation_SN { get { return ResourceManager.GetString(".\0ThisAssembly.CompName\01\0Engineering.Model.StandardDomain.CoreResourceStrings.resources\04\0OV_Reservoir_Saturation_SN\0", resourceCulture); } }

        public static string OV_Reservoir_Specific_Gas_Inflow { get { return ResourceManager.GetString(".\0ThisAssembly.CompName\01\0Engineering.Model.StandardDomain.CoreResourceStrings.resources\04\0OV_Reservoir_Specific_Gas_Inflow\0", resourceCulture); } }

        public static string OV_Reservoir_Specific_Gas_Inflow_SN { get { return ResourceManager.GetString(".\0ThisAssembly.CompName\01\0Engineering.Model.StandardDomain.CoreResourceStrings.resources\05\0OV_Reservoir_Specific_Gas_Inflow_SN\0", resourceCulture); } }

        /// <summary>
        /// As with drawdown, this base entry's _SN partner follows the at_toe pair because "_at"
        /// sorts before "_SN" ignoring case. Both at_toe keys here carry 4 and 5, and the base pair
        /// also uses 4 and 5, unlike the 3-and-4 reservoir keys nearby.
        /// </summary>
        public static string OV_Reservoir_Specific_Liquid_Inflow { get { return ResourceManager.GetString(".\0ThisAssembly.CompName\01\0Engineering.Model.StandardDomain.CoreResourceStrings.resources\04\0OV_Reservoir_Specific_Liquid_Inflow\0", resourceCulture); } }

        public static string OV_Reservoir_Specific_Liquid_Inflow_at_toe { get { return ResourceManager.GetString(".\0ThisAssembly.CompName\01\0Engineering.Model.StandardDomain.CoreResourceStrings.resources\04\0OV_Reservoir_Specific_Liquid_Inflow_at_toe\0", resourceCulture); } }

        public static string OV_Reservoir_Specific_Liquid_Inflow_at_toe_SN { get { return ResourceManager.GetString(".\0ThisAssembly.CompName\01\0Engineering.Model.StandardDomain.CoreResourceStrings.resources\05\0OV_Reservoir_Specific_Liquid_Inflow_at_toe_SN\0", resourceCulture); } }

        public static string OV_Reservoir_Specific_Liquid_Inflow_SN { get { return ResourceManager.GetString(".\0ThisAssembly.CompName\01\0Engineering.Model.StandardDomain.CoreResourceStrings.resources\05\0OV_Reservoir_Specific_Liquid_Inflow_SN\0", resourceCulture); } }

        public static string OV_Reservoir_Specific_Mass_Inflow { get { return ResourceManager.GetString(".\0ThisAssembly.CompName\01\0Engineering.Model.StandardDomain.CoreResourceStrings.resources\04\0OV_Reservoir_Specific_Mass_Inflow\0", resourceCulture); } }

        public static string OV_Reservoir_Specific_Mass_Inflow_SN { get { return ResourceManager.GetString(".\0ThisAssembly.CompName\01\0Engineering.Model.StandardDomain.CoreResourceStrings.resources\05\0OV_Reservoir_Specific_Mass_Inflow_SN\0", resourceCulture); } }

        public static string OV_Reservoir_Temperature { get { return ResourceManager.GetString(".\0ThisAssembly.CompName\01\0Engineering.Model.StandardDomain.CoreResourceStrings.resources\03\0OV_Reservoir_Temperature\0", resourceCulture); } }

        public static string OV_Reservoir_Temperature_SN { get { return ResourceManager.GetString(".\0ThisAssembly.CompName\01\0Engineering.Model.StandardDomain.CoreResourceStrings.resources\04\0OV_Reservoir_Temperature_SN\0", resourceCulture); } }

        /// <summary>
        /// The doubled and trailing underscores in this name are repeated inside the literal, so
        /// the stored key must contain exactly that run of underscores. The digits are 5 and 6,
        /// matching the single-phase elevation pair further down and higher than most neighbours.
        /// </summary>
        public static string OV_Resistance_of_outside_film_on_exp__port_ { get { return ResourceManager.GetString(".\0ThisAssembly.CompName\01\0Engineering.Model.StandardDomain.CoreResourceStrings.resources\05\0OV_Resistance_of_outside_film_on_exp__port_\0", resourceCulture); } }

        public static string OV_Resistance_of_outside_film_on_exp__port__SN { get { return ResourceManager.GetString(".\0ThisAssembly.CompName\01\0Engineering.Model.StandardDomain.CoreResourceStrings.resources\06\0OV_Resistance_of_outside_film_on_exp__port__SN\0", resourceCulture); } }

        public static string OV_Reynolds_Number { get { return ResourceManager.GetString(".\0ThisAssembly.CompName\01\0Engineering.Model.StandardDomain.CoreResourceStrings.resources\03\0OV_Reynolds_Number\0", resourceCulture); } }

        public static string OV_Reynolds_Number_SN { get { return ResourceManager.GetString(".\0ThisAssembly.CompName\01\0Engineering.Model.StandardDomain.CoreResourceStrings.resources\04\0OV_Reynolds_Number_SN\0", resourceCulture); } }

        public static string OV_Sand_Production_Rate { get { return ResourceManager.GetString(".\0ThisAssembly.CompName\01\0Engineering.Model.StandardDomain.CoreResourceStrings.resources\03\0OV_Sand_Production_Rate\0", resourceCulture); } }

        public static string OV_Sand_Production_Rate_SN { get { return ResourceManager.GetString(".\0ThisAssembly.CompName\01\0Engineering.Model.StandardDomain.CoreResourceStrings.resources\04\0OV_Sand_Production_Rate_SN\0", resourceCulture); } }

        /// <summary>
        /// The segment gradient keys do not share one digit: enthalpy uses 3 and 4, while inflow
        /// rate, pressure and temperature use 4 and 5. Editing one literal by copying another
        /// gradient's key would therefore change more than the name.
        /// </summary>
        public static string OV_Segment_Enthalpy_Gradient { get { return ResourceManager.GetString(".\0ThisAssembly.CompName\01\0Engineering.Model.StandardDomain.CoreResourceStrings.resources\03\0OV_Segment_Enthalpy_Gradient\0", resourceCulture); } }

        public static string OV_Segment_Enthalpy_Gradient_SN { get { return ResourceManager.GetString(".\0ThisAssembly.CompName\01\0Engineering.Model.StandardDomain.CoreResourceStrings.resources\04\0OV_Segment_Enthalpy_Gradient_SN\0", resourceCulture); } }

        public static string OV_Segment_Inflow_rate_Gradient { get { return ResourceManager.GetString(".\0ThisAssembly.CompName\01\0Engineering.Model.StandardDomain.CoreResourceStrings.resources\04\0OV_Segment_Inflow_rate_Gradient\0", resourceCulture); } }

        public static string OV_Segment_Inflow_rate_Gradient_SN { get { return ResourceManager.GetString(".\0ThisAssembly.CompName\01\0Engineering.Model.StandardDomain.CoreResourceStrings.resources\05\0OV_Segment_Inflow_rate_Gradient_SN\0", resourceCulture); } }

        public static string OV_Segment_Length { get { return ResourceManager.GetString(".\0ThisAssembly.CompName\01\0Engineering.Model.StandardDomain.CoreResourceStrings.resources\03\0OV_Segment_Length\0", resourceCulture); } }

        public static string OV_Segment_Length_SN { get { return ResourceManager.GetString(".\0ThisAssembly.CompName\01\0Engineering.Model.StandardDomain.CoreResourceStrings.resources\04\0OV_Segment_Length_SN\0", resourceCulture); } }

        public static string OV_Segment_Pressure_Gradient { get { return ResourceManager.GetString(".\0ThisAssembly.CompName\01\0Engineering.Model.StandardDomain.CoreResourceStrings.resources\04\0OV_Segment_Pressure_Gradient\0", resourceCulture); } }

        public static string OV_Segment_Pressure_Gradient_SN { get { return ResourceManager.GetString(".\0ThisAssembly.CompName\01\0Engineering.Model.StandardDomain.CoreResourceStrings.resources\05\0OV_Segment_Pressure_Gradient_SN\0", resourceCulture); } }

        public static string OV_Segment_Temperature_Gradient { get { return ResourceManager.GetString(".\0ThisAssembly.CompName\01\0Engineering.Model.StandardDomain.CoreResourceStrings.resources\04\0OV_Segment_Temperature_Gradient\0", resourceCulture); } }

        public static string OV_Segment_Temperature_Gradient_SN { get { return ResourceManager.GetString(".\0ThisAssembly.CompName\01\0Engineering.Model.StandardDomain.CoreResourceStrings.resources\05\0OV_Segment_Temperature_Gradient_SN\0", resourceCulture); } }

        /// <summary>
        /// OV_SGLV__ names come after the Segment entries because E precedes G, and before
        /// OV_SGLV_dumping because an underscore ranks below letters in this ordering. The
        /// corrected, inline, inline___corrected and original variants are four independent keys.
        /// </summary>
        public static string OV_SGLV__corrected { get { return ResourceManager.GetString(".\0ThisAssembly.CompName\01\0Engineering.Model.StandardDomain.CoreResourceStrings.resources\03\0OV_SGLV__corrected\0", resourceCulture); } }

        public static string OV_SGLV__corrected_SN { get { return ResourceManager.GetString(".\0ThisAssembly.CompName\01\0Engineering.Model.StandardDomain.CoreResourceStrings.resources\04\0OV_SGLV__corrected_SN\0", resourceCulture); } }

        /// <summary>
        /// OV_SGLV__inline's _SN partner comes after the inline___corrected pair because a third
        /// underscore sorts before the S of _SN. Its key uses 3 and 4, while the inline___corrected
        /// keys use 4 and 5.
        /// </summary>
        public static string OV_SGLV__inline { get { return ResourceManager.GetString(".\0ThisAssembly.CompName\01\0Engineering.Model.StandardDomain.CoreResourceStrings.resources\03\0OV_SGLV__inline\0", resourceCulture); } }

        public static string OV_SGLV__inline___corrected { get { return ResourceManager.GetString(".\0ThisAssembly.CompName\01\0Engineering.Model.StandardDomain.CoreResourceStrings.resources\04\0OV_SGLV__inline___corrected\0", resourceCulture); } }

        public static string OV_SGLV__inline___corrected_SN { get { return ResourceManager.GetString(".\0ThisAssembly.CompName\01\0Engineering.Model.StandardDomain.CoreResourceStrings.resources\05\0OV_SGLV__inline___corrected_SN\0", resourceCulture); } }

        public static string OV_SGLV__inline_SN { get { return ResourceManager.GetString(".\0ThisAssembly.CompName\01\0Engineering.Model.StandardDomain.CoreResourceStrings.resources\04\0OV_SGLV__inline_SN\0", resourceCulture); } }

        public static string OV_SGLV__original { get { return ResourceManager.GetString(".\0ThisAssembly.CompName\01\0Engineering.Model.StandardDomain.CoreResourceStrings.resources\03\0OV_SGLV__original\0", resourceCulture); } }

        public static string OV_SGLV__original_SN { get { return ResourceManager.GetString(".\0ThisAssembly.CompName\01\0Engineering.Model.StandardDomain.CoreResourceStrings.resources\04\0OV_SGLV__original_SN\0", resourceCulture); } }

        /// <summary>
        /// OV_SGLV_dumping_time and OV_SGLV_Dumping_Time_From_Section differ in letter case and in
        /// length, so they stay separate keys whatever case rule the lookup applies. The shorter
        /// name's _SN partner comes after the longer name's pair because "_from" sorts before
        /// "_sn".
        /// </summary>
        public static string OV_SGLV_dumping_time { get { return ResourceManager.GetString(".\0ThisAssembly.CompName\01\0Engineering.Model.StandardDomain.CoreResourceStrings.resources\03\0OV_SGLV_dumping_time\0", resourceCulture); } }

        public static string OV_SGLV_Dumping_Time_From_Section { get { return ResourceManager.GetString(".\0ThisAssembly.CompName\01\0Engineering.Model.StandardDomain.CoreResourceStrings.resources\04\0OV_SGLV_Dumping_Time_From_Section\0", resourceCulture); } }

        public static string OV_SGLV_Dumping_Time_From_Section_SN { get { return ResourceManager.GetString(".\0ThisAssembly.CompName\01\0Engineering.Model.StandardDomain.CoreResourceStrings.resources\05\0OV_SGLV_Dumping_Time_From_Section_SN\0", resourceCulture); } }

        public static string OV_SGLV_dumping_time_SN { get { return ResourceManager.GetString(".\0ThisAssembly.CompName\01\0Engineering.Model.StandardDomain.CoreResourceStrings.resources\04\0OV_SGLV_dumping_time_SN\0", resourceCulture); } }

        /// <summary>
        /// The from_section keys return to 3 and 4. So within the SGLV group the digit alternates
        /// between 3 and 4 for base names and is not tied to the SGLV prefix.
        /// </summary>
        public static string OV_SGLV_from_section { get { return ResourceManager.GetString(".\0ThisAssembly.CompName\01\0Engineering.Model.StandardDomain.CoreResourceStrings.resources\03\0OV_SGLV_from_section\0", resourceCulture); } }

        public static string OV_SGLV_from_section_SN { get { return ResourceManager.GetString(".\0ThisAssembly.CompName\01\0Engineering.Model.StandardDomain.CoreResourceStrings.resources\04\0OV_SGLV_from_section_SN\0", resourceCulture); } }

        /// <summary>
        /// The four wall shear-stress entries, for gas, liquid, oil and water, all use 4 before the
        /// name and 5 for the _SN form. Each getter requests only its own phase key, so a missing
        /// oil entry does not fall back to the liquid text.
        /// </summary>
        public static string OV_Shear_Stress_Gas_Wall { get { return ResourceManager.GetString(".\0ThisAssembly.CompName\01\0Engineering.Model.StandardDomain.CoreResourceStrings.resources\04\0OV_Shear_Stress_Gas_Wall\0", resourceCulture); } }

        public static string OV_Shear_Stress_Gas_Wall_SN { get { return ResourceManager.GetString(".\0ThisAssembly.CompName\01\0Engineering.Model.StandardDomain.CoreResourceStrings.resources\05\0OV_Shear_Stress_Gas_Wall_SN\0", resourceCulture); } }

        public static string OV_Shear_Stress_Liquid_Wall { get { return ResourceManager.GetString(".\0ThisAssembly.CompName\01\0Engineering.Model.StandardDomain.CoreResourceStrings.resources\04\0OV_Shear_Stress_Liquid_Wall\0", resourceCulture); } }

        public static string OV_Shear_Stress_Liquid_Wall_SN { get { return ResourceManager.GetString(".\0ThisAssembly.CompName\01\0Engineering.Model.StandardDomain.CoreResourceStrings.resources\05\0OV_Shear_Stress_Liquid_Wall_SN\0", resourceCulture); } }

        /// <summary>
        /// Oil and water follow the same key layout as gas and liquid. Adding another phase means
        /// one base property and one _SN property, each with a literal matching its stored key
        /// exactly.
        /// </summary>
        public static string OV_Shear_Stress_Oil_Wall { get { return ResourceManager.GetString(".\0ThisAssembly.CompName\01\0Engineering.Model.StandardDomain.CoreResourceStrings.resources\04\0OV_Shear_Stress_Oil_Wall\0", resourceCulture); } }

        public static string OV_Shear_Stress_Oil_Wall_SN { get { return ResourceManager.GetString(".\0ThisAssembly.CompName\01\0Engineering.Model.StandardDomain.CoreResourceStrings.resources\05\0OV_Shear_Stress_Oil_Wall_SN\0", resourceCulture); } }

        public static string OV_Shear_Stress_Water_Wall { get { return ResourceManager.GetString(".\0ThisAssembly.CompName\01\0Engineering.Model.StandardDomain.CoreResourceStrings.resources\04\0OV_Shear_Stress_Water_Wall\0", resourceCulture); } }

        public static string OV_Shear_Stress_Water_Wall_SN { get { return ResourceManager.GetString(".\0ThisAssembly.CompName\01\0Engineering.Model.StandardDomain.CoreResourceStrings.resources\05\0OV_Shear_Stress_Water_Wall_SN\0", resourceCulture); } }

        /// <summary>
        /// This name writes phase in lower case, while the friction-factor name below writes Phase.
        /// Each literal repeats its own property name, so that case difference is carried into the
        /// keys as well.
        /// </summary>
        public static string OV_Single_phase_Elevation_Gradient { get { return ResourceManager.GetString(".\0ThisAssembly.CompName\01\0Engineering.Model.StandardDomain.CoreResourceStrings.resources\05\0OV_Single_phase_Elevation_Gradient\0", resourceCulture); } }

        public static string OV_Single_phase_Elevation_Gradient_SN { get { return ResourceManager.GetString(".\0ThisAssembly.CompName\01\0Engineering.Model.StandardDomain.CoreResourceStrings.resources\06\0OV_Single_phase_Elevation_Gradient_SN\0", resourceCulture); } }

        /// <summary>
        /// The friction-factor getter is shaped like every other member: one GetString call with
        /// its literal and resourceCulture, evaluated anew on each access. It is the last entry in
        /// the case-insensitive ordering after the elevation-gradient pair.
        /// </summary>
        public static string OV_Single_Phase_Friction_Factor { get { return ResourceManager.GetString(".\0ThisAssembly.CompName\01\0Engineering.Model.StandardDomain.CoreResourceStrings.resources\04\0OV_Single_Phase_Friction_Factor\0", resourceCulture); } }
    }
}
