/*
 * Exposes localized display strings as static read-only properties, each of which looks up one
 * resource entry by its literal key through the class's static ResourceManager, passing
 * resourceCulture as the culture. The properties cache nothing themselves: every read makes a
 * fresh GetString call, so a change to resourceCulture takes effect on the next access. When
 * resourceCulture is null, ResourceManager.GetString uses the current UI culture and falls back
 * through parent cultures to the neutral resources. Most labels come in pairs, a plain key and the
 * same key with an _SN suffix, and each of the pair is looked up on its own.
 */
using System.Diagnostics.CodeAnalysis;
using System.Resources;
using System.Runtime.CompilerServices;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    public partial class CoreResourceStrings
    {
        /// <summary>
        /// The key string must match the resource entry name exactly, because ResourceManager
        /// compares names case-sensitively unless IgnoreCase is set. If no entry with this name
        /// exists in any culture on the fallback chain, GetString returns null rather than
        /// throwing, so callers that display this value should tolerate null.
        /// </summary>
        public static string OV_Bubble_point_Pressure_at_NA_point => CoreResourceStrings.ResourceManager.GetString("OV_Bubble_point_Pressure_at_NA_point", CoreResourceStrings.resourceCulture);

        /// <summary>
        /// The _SN variant is a separate resource entry and is not derived from the plain value at
        /// runtime. Editing the plain string in the resources leaves this one unchanged, and the
        /// two can be translated independently.
        /// </summary>
        public static string OV_Bubble_point_Pressure_at_NA_point_SN => CoreResourceStrings.ResourceManager.GetString("OV_Bubble_point_Pressure_at_NA_point_SN", CoreResourceStrings.resourceCulture);

        /// <summary>
        /// The property name and the key are kept identical, so a maintainer can find the resource
        /// entry by searching for the property name. Renaming only the property keeps lookups
        /// working, while changing only the literal breaks them silently, with a null result.
        /// </summary>
        public static string OV_Burial_Depth_of_pipe_centreline => CoreResourceStrings.ResourceManager.GetString("OV_Burial_Depth_of_pipe_centreline", CoreResourceStrings.resourceCulture);

        public static string OV_Burial_Depth_of_pipe_centreline_SN => CoreResourceStrings.ResourceManager.GetString("OV_Burial_Depth_of_pipe_centreline_SN", CoreResourceStrings.resourceCulture);

        /// <summary>
        /// The culture is read on every call. For example, if resourceCulture is set to fr-FR and
        /// the resources have no fr-FR entry for this key, the lookup falls back to fr, then to the
        /// neutral resources, and returns the first match it finds.
        /// </summary>
        public static string OV_Burial_Depth_of_pipe_topmost_coat => CoreResourceStrings.ResourceManager.GetString("OV_Burial_Depth_of_pipe_topmost_coat", CoreResourceStrings.resourceCulture);

        public static string OV_Burial_Depth_of_pipe_topmost_coat_SN => CoreResourceStrings.ResourceManager.GetString("OV_Burial_Depth_of_pipe_topmost_coat_SN", CoreResourceStrings.resourceCulture);

        /// <summary>
        /// The getter performs a lookup on each access, so code that reads a label inside a loop
        /// pays the GetString cost every iteration. Storing the value in a local first avoids the
        /// repeated lookups.
        /// </summary>
        public static string OV_Case_Number => CoreResourceStrings.ResourceManager.GetString("OV_Case_Number", CoreResourceStrings.resourceCulture);

        public static string OV_Case_Number_SN => CoreResourceStrings.ResourceManager.GetString("OV_Case_Number_SN", CoreResourceStrings.resourceCulture);

        public static string OV_Case_Status => CoreResourceStrings.ResourceManager.GetString("OV_Case_Status", CoreResourceStrings.resourceCulture);

        public static string OV_Case_Status_SN => CoreResourceStrings.ResourceManager.GetString("OV_Case_Status_SN", CoreResourceStrings.resourceCulture);

        /// <summary>
        /// If the assembly has no neutral resources for this base name at all, GetString throws
        /// MissingManifestResourceException instead of returning null. A packaging error therefore
        /// surfaces on the first access of any property here.
        /// </summary>
        public static string OV_Casing_Gas_Pressure => CoreResourceStrings.ResourceManager.GetString("OV_Casing_Gas_Pressure", CoreResourceStrings.resourceCulture);

        public static string OV_Casing_Gas_Pressure_SN => CoreResourceStrings.ResourceManager.GetString("OV_Casing_Gas_Pressure_SN", CoreResourceStrings.resourceCulture);

        public static string OV_Casing_Gas_Temperature => CoreResourceStrings.ResourceManager.GetString("OV_Casing_Gas_Temperature", CoreResourceStrings.resourceCulture);

        public static string OV_Casing_Gas_Temperature_SN => CoreResourceStrings.ResourceManager.GetString("OV_Casing_Gas_Temperature_SN", CoreResourceStrings.resourceCulture);

        public static string OV_Casing_Head_Pressure => CoreResourceStrings.ResourceManager.GetString("OV_Casing_Head_Pressure", CoreResourceStrings.resourceCulture);

        public static string OV_Casing_Head_Pressure_SN => CoreResourceStrings.ResourceManager.GetString("OV_Casing_Head_Pressure_SN", CoreResourceStrings.resourceCulture);

        public static string OV_Choked_Suction_Pressure => CoreResourceStrings.ResourceManager.GetString("OV_Choked_Suction_Pressure", CoreResourceStrings.resourceCulture);

        public static string OV_Choked_Suction_Pressure_SN => CoreResourceStrings.ResourceManager.GetString("OV_Choked_Suction_Pressure_SN", CoreResourceStrings.resourceCulture);

        public static string OV_Circumference_of_pipe_buried => CoreResourceStrings.ResourceManager.GetString("OV_Circumference_of_pipe_buried", CoreResourceStrings.resourceCulture);

        public static string OV_Circumference_of_pipe_buried_SN => CoreResourceStrings.ResourceManager.GetString("OV_Circumference_of_pipe_buried_SN", CoreResourceStrings.resourceCulture);

        /// <summary>
        /// The key is matched as a whole name, so OV_CO_at_outlet and OV_CO2_at_outlet below
        /// resolve to unrelated entries even though their names differ by one character.
        /// </summary>
        public static string OV_CO_at_outlet => CoreResourceStrings.ResourceManager.GetString("OV_CO_at_outlet", CoreResourceStrings.resourceCulture);

        public static string OV_CO_at_outlet_SN => CoreResourceStrings.ResourceManager.GetString("OV_CO_at_outlet_SN", CoreResourceStrings.resourceCulture);

        public static string OV_CO2_at_outlet => CoreResourceStrings.ResourceManager.GetString("OV_CO2_at_outlet", CoreResourceStrings.resourceCulture);

        public static string OV_CO2_at_outlet_SN => CoreResourceStrings.ResourceManager.GetString("OV_CO2_at_outlet_SN", CoreResourceStrings.resourceCulture);

        /// <summary>
        /// Each coat group repeats the same six label kinds, each with a plain and an _SN property,
        /// and only the coat number in the key changes. Adding a coat means adding both properties
        /// for every kind, with keys that exist in the resources.
        /// </summary>
        public static string OV_Coat_1_conductivity => CoreResourceStrings.ResourceManager.GetString("OV_Coat_1_conductivity", CoreResourceStrings.resourceCulture);

        public static string OV_Coat_1_conductivity_SN => CoreResourceStrings.ResourceManager.GetString("OV_Coat_1_conductivity_SN", CoreResourceStrings.resourceCulture);

        public static string OV_Coat_1_heat_xfer_coefficient => CoreResourceStrings.ResourceManager.GetString("OV_Coat_1_heat_xfer_coefficient", CoreResourceStrings.resourceCulture);

        public static string OV_Coat_1_heat_xfer_coefficient_SN => CoreResourceStrings.ResourceManager.GetString("OV_Coat_1_heat_xfer_coefficient_SN", CoreResourceStrings.resourceCulture);

        /// <summary>
        /// The double underscore is part of the resource name as written and must be kept.
        /// Collapsing it to a single underscore would make the lookup return null.
        /// </summary>
        public static string OV_Coat_1_outside_temp__buried_part => CoreResourceStrings.ResourceManager.GetString("OV_Coat_1_outside_temp__buried_part", CoreResourceStrings.resourceCulture);

        public static string OV_Coat_1_outside_temp__buried_part_SN => CoreResourceStrings.ResourceManager.GetString("OV_Coat_1_outside_temp__buried_part_SN", CoreResourceStrings.resourceCulture);

        public static string OV_Coat_1_outside_temp__exposed_part => CoreResourceStrings.ResourceManager.GetString("OV_Coat_1_outside_temp__exposed_part", CoreResourceStrings.resourceCulture);

        public static string OV_Coat_1_outside_temp__exposed_part_SN => CoreResourceStrings.ResourceManager.GetString("OV_Coat_1_outside_temp__exposed_part_SN", CoreResourceStrings.resourceCulture);

        public static string OV_Coat_1_outside_temperature => CoreResourceStrings.ResourceManager.GetString("OV_Coat_1_outside_temperature", CoreResourceStrings.resourceCulture);

        public static string OV_Coat_1_outside_temperature_SN => CoreResourceStrings.ResourceManager.GetString("OV_Coat_1_outside_temperature_SN", CoreResourceStrings.resourceCulture);

        public static string OV_Coat_1_thickness => CoreResourceStrings.ResourceManager.GetString("OV_Coat_1_thickness", CoreResourceStrings.resourceCulture);

        public static string OV_Coat_1_thickness_SN => CoreResourceStrings.ResourceManager.GetString("OV_Coat_1_thickness_SN", CoreResourceStrings.resourceCulture);

        /// <summary>
        /// The entries are listed alphabetically by name, which puts Coat_10 through Coat_13
        /// directly after Coat_1 instead of in numeric order. Position in the class has no effect
        /// on which entry is returned.
        /// </summary>
        public static string OV_Coat_10_conductivity => CoreResourceStrings.ResourceManager.GetString("OV_Coat_10_conductivity", CoreResourceStrings.resourceCulture);

        public static string OV_Coat_10_conductivity_SN => CoreResourceStrings.ResourceManager.GetString("OV_Coat_10_conductivity_SN", CoreResourceStrings.resourceCulture);

        public static string OV_Coat_10_heat_xfer_coefficient => CoreResourceStrings.ResourceManager.GetString("OV_Coat_10_heat_xfer_coefficient", CoreResourceStrings.resourceCulture);

        public static string OV_Coat_10_heat_xfer_coefficient_SN => CoreResourceStrings.ResourceManager.GetString("OV_Coat_10_heat_xfer_coefficient_SN", CoreResourceStrings.resourceCulture);

        public static string OV_Coat_10_outside_temp__buried_part => CoreResourceStrings.ResourceManager.GetString("OV_Coat_10_outside_temp__buried_part", CoreResourceStrings.resourceCulture);

        public static string OV_Coat_10_outside_temp__buried_part_SN => CoreResourceStrings.ResourceManager.GetString("OV_Coat_10_outside_temp__buried_part_SN", CoreResourceStrings.resourceCulture);

        public static string OV_Coat_10_outside_temp__exposed_part => CoreResourceStrings.ResourceManager.GetString("OV_Coat_10_outside_temp__exposed_part", CoreResourceStrings.resourceCulture);

        public static string OV_Coat_10_outside_temp__exposed_part_SN => CoreResourceStrings.ResourceManager.GetString("OV_Coat_10_outside_temp__exposed_part_SN", CoreResourceStrings.resourceCulture);

        /// <summary>
        /// Outside_temperature is a key distinct from the buried-part and exposed-part keys above
        /// it. None of the three is computed from the others, so each must be present in the
        /// resources for its property to return text.
        /// </summary>
        public static string OV_Coat_10_outside_temperature => CoreResourceStrings.ResourceManager.GetString("OV_Coat_10_outside_temperature", CoreResourceStrings.resourceCulture);

        public static string OV_Coat_10_outside_temperature_SN => CoreResourceStrings.ResourceManager.GetString("OV_Coat_10_outside_temperature_SN", CoreResourceStrings.resourceCulture);

        public static string OV_Coat_10_thickness => CoreResourceStrings.ResourceManager.GetString("OV_Coat_10_thickness", CoreResourceStrings.resourceCulture);

        public static string OV_Coat_10_thickness_SN => CoreResourceStrings.ResourceManager.GetString("OV_Coat_10_thickness_SN", CoreResourceStrings.resourceCulture);

        public static string OV_Coat_11_conductivity => CoreResourceStrings.ResourceManager.GetString("OV_Coat_11_conductivity", CoreResourceStrings.resourceCulture);

        public static string OV_Coat_11_conductivity_SN => CoreResourceStrings.ResourceManager.GetString("OV_Coat_11_conductivity_SN", CoreResourceStrings.resourceCulture);

        public static string OV_Coat_11_heat_xfer_coefficient => CoreResourceStrings.ResourceManager.GetString("OV_Coat_11_heat_xfer_coefficient", CoreResourceStrings.resourceCulture);

        public static string OV_Coat_11_heat_xfer_coefficient_SN => CoreResourceStrings.ResourceManager.GetString("OV_Coat_11_heat_xfer_coefficient_SN", CoreResourceStrings.resourceCulture);

        public static string OV_Coat_11_outside_temp__buried_part => CoreResourceStrings.ResourceManager.GetString("OV_Coat_11_outside_temp__buried_part", CoreResourceStrings.resourceCulture);

        public static string OV_Coat_11_outside_temp__buried_part_SN => CoreResourceStrings.ResourceManager.GetString("OV_Coat_11_outside_temp__buried_part_SN", CoreResourceStrings.resourceCulture);

        public static string OV_Coat_11_outside_temp__exposed_part => CoreResourceStrings.ResourceManager.GetString("OV_Coat_11_outside_temp__exposed_part", CoreResourceStrings.resourceCulture);

        public static string OV_Coat_11_outside_temp__exposed_part_SN => CoreResourceStrings.ResourceManager.GetString("OV_Coat_11_outside_temp__exposed_part_SN", CoreResourceStrings.resourceCulture);

        public static string OV_Coat_11_outside_temperature => CoreResourceStrings.ResourceManager.GetString("OV_Coat_11_outside_temperature", CoreResourceStrings.resourceCulture);

        public static string OV_Coat_11_outside_temperature_SN => CoreResourceStrings.ResourceManager.GetString("OV_Coat_11_outside_temperature_SN", CoreResourceStrings.resourceCulture);

        /// <summary>
        /// Each getter is static and keeps no state of its own apart from the shared
        /// ResourceManager and resourceCulture. It can therefore be read anywhere without creating
        /// an instance of CoreResourceStrings.
        /// </summary>
        public static string OV_Coat_11_thickness => CoreResourceStrings.ResourceManager.GetString("OV_Coat_11_thickness", CoreResourceStrings.resourceCulture);

        public static string OV_Coat_11_thickness_SN => CoreResourceStrings.ResourceManager.GetString("OV_Coat_11_thickness_SN", CoreResourceStrings.resourceCulture);

        public static string OV_Coat_12_conductivity => CoreResourceStrings.ResourceManager.GetString("OV_Coat_12_conductivity", CoreResourceStrings.resourceCulture);

        public static string OV_Coat_12_conductivity_SN => CoreResourceStrings.ResourceManager.GetString("OV_Coat_12_conductivity_SN", CoreResourceStrings.resourceCulture);

        public static string OV_Coat_12_heat_xfer_coefficient => CoreResourceStrings.ResourceManager.GetString("OV_Coat_12_heat_xfer_coefficient", CoreResourceStrings.resourceCulture);

        public static string OV_Coat_12_heat_xfer_coefficient_SN => CoreResourceStrings.ResourceManager.GetString("OV_Coat_12_heat_xfer_coefficient_SN", CoreResourceStrings.resourceCulture);

        public static string OV_Coat_12_outside_temp__buried_part => CoreResourceStrings.ResourceManager.GetString("OV_Coat_12_outside_temp__buried_part", CoreResourceStrings.resourceCulture);

        public static string OV_Coat_12_outside_temp__buried_part_SN => CoreResourceStrings.ResourceManager.GetString("OV_Coat_12_outside_temp__buried_part_SN", CoreResourceStrings.resourceCulture);

        public static string OV_Coat_12_outside_temp__exposed_part => CoreResourceStrings.ResourceManager.GetString("OV_Coat_12_outside_temp__exposed_part", CoreResourceStrings.resourceCulture);

        public static string OV_Coat_12_outside_temp__exposed_part_SN => CoreResourceStrings.ResourceManager.GetString("OV_Coat_12_outside_temp__exposed_part_SN", CoreResourceStrings.resourceCulture);

        public static string OV_Coat_12_outside_temperature => CoreResourceStrings.ResourceManager.GetString("OV_Coat_12_outside_temperature", CoreResourceStrings.resourceCulture);

        public static string OV_Coat_12_outside_temperature_SN => CoreResourceStrings.ResourceManager.GetString("OV_Coat_12_outside_temperature_SN", CoreResourceStrings.resourceCulture);

        public static string OV_Coat_12_thickness => CoreResourceStrings.ResourceManager.GetString("OV_Coat_12_thickness", CoreResourceStrings.resourceCulture);

        public static string OV_Coat_12_thickness_SN => CoreResourceStrings.ResourceManager.GetString("OV_Coat_12_thickness_SN", CoreResourceStrings.resourceCulture);

        public static string OV_Coat_13_conductivity => CoreResourceStrings.ResourceManager.GetString("OV_Coat_13_conductivity", CoreResourceStrings.resourceCulture);

        public static string OV_Coat_13_conductivity_SN => CoreResourceStrings.ResourceManager.GetString("OV_Coat_13_conductivity_SN", CoreResourceStrings.resourceCulture);

        /// <summary>
        /// As with every property here, a missing entry for this key makes GetString return null. A
        /// caller that concatenates the result then gets no visible text rather than an exception.
        /// </summary>
        public static string OV_Coat_13_heat_xfer_coefficient => CoreResourceStrings.ResourceManager.GetString("OV_Coat_13_heat_xfer_coefficient", CoreResourceStrings.resourceCulture);
    }
}
