/*
 * Exposes a set of localized text entries as static read-only string properties, each returning
 * ResourceManager.GetString called with a hard-coded key and the class's resourceCulture. The keys
 * come in pairs, a base key and the same key with "_SN" appended, and each half of a pair is
 * fetched by its own lookup. No property keeps state of its own: the lookup runs again on every
 * read, so the result follows whatever ResourceManager and resourceCulture hold at that moment.
 * Both are members of CoreResourceStrings shared by every property here.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain {
    public partial class CoreResourceStrings {
        
        /// <summary>
        /// The string literal, not the property name, selects the entry. Renaming the property
        /// still compiles and returns the same text, while editing the literal changes which stored
        /// entry is read. A literal that matches no stored entry yields whatever GetString returns
        /// for an unknown key, with no default substituted here.
        /// </summary>
        public static string OV_Inflow_Oil_Volume_Flowrate {
            get {
                // resourceCulture is read at call time rather than captured, so a caller that
                // changes it between two reads of this property can get two different strings from
                // the same getter.
                return ResourceManager.GetString("OV_Inflow_Oil_Volume_Flowrate", resourceCulture);
            }
        }
        
        /// <summary>
        /// The _SN variant is a separate key: its text is whatever is stored under that name.
        /// Nothing in this getter derives it from OV_Inflow_Oil_Volume_Flowrate or checks that the
        /// two agree, so each half of a pair must be maintained in the resources on its own.
        /// </summary>
        public static string OV_Inflow_Oil_Volume_Flowrate_SN {
            get {
                return ResourceManager.GetString("OV_Inflow_Oil_Volume_Flowrate_SN", resourceCulture);
            }
        }
        
        /// <summary>
        /// The suffixes RS, RSO and RSw name three distinct entries. Each literal has to keep
        /// exactly the spelling the stored entry uses, because a one-letter slip points the lookup
        /// at a different key or at none.
        /// </summary>
        public static string OV_Inflow_Potential_RS {
            get {
                return ResourceManager.GetString("OV_Inflow_Potential_RS", resourceCulture);
            }
        }
        
        public static string OV_Inflow_Potential_RS_SN {
            get {
                return ResourceManager.GetString("OV_Inflow_Potential_RS_SN", resourceCulture);
            }
        }
        
        /// <summary>
        /// The RSO key shares the prefix of the RS key above it. They are still two unrelated
        /// lookups, and neither getter falls back to the other when its own entry is absent.
        /// </summary>
        public static string OV_Inflow_Potential_RSO {
            get {
                return ResourceManager.GetString("OV_Inflow_Potential_RSO", resourceCulture);
            }
        }
        
        public static string OV_Inflow_Potential_RSO_SN {
            get {
                return ResourceManager.GetString("OV_Inflow_Potential_RSO_SN", resourceCulture);
            }
        }
        
        public static string OV_Inflow_Potential_RSw {
            get {
                return ResourceManager.GetString("OV_Inflow_Potential_RSw", resourceCulture);
            }
        }
        
        public static string OV_Inflow_Potential_RSw_SN {
            get {
                return ResourceManager.GetString("OV_Inflow_Potential_RSw_SN", resourceCulture);
            }
        }
        
        /// <summary>
        /// The property is static and has no setter, so callers read
        /// CoreResourceStrings.OV_Inflow_Volume_Fraction_Gas without an instance. Its text can
        /// change only through the stored resources or through resourceCulture.
        /// </summary>
        public static string OV_Inflow_Volume_Fraction_Gas {
            get {
                return ResourceManager.GetString("OV_Inflow_Volume_Fraction_Gas", resourceCulture);
            }
        }
        
        public static string OV_Inflow_Volume_Fraction_Gas_SN {
            get {
                return ResourceManager.GetString("OV_Inflow_Volume_Fraction_Gas_SN", resourceCulture);
            }
        }
        
        public static string OV_Inflow_Water_Conductivity {
            get {
                return ResourceManager.GetString("OV_Inflow_Water_Conductivity", resourceCulture);
            }
        }
        
        public static string OV_Inflow_Water_Conductivity_SN {
            get {
                return ResourceManager.GetString("OV_Inflow_Water_Conductivity_SN", resourceCulture);
            }
        }
        
        /// <summary>
        /// The getters in this class return the looked-up string as is. Any unit, formatting or
        /// trimming a caller expects has to come from the stored text itself, since nothing here
        /// alters it.
        /// </summary>
        public static string OV_Inflow_Water_Density {
            get {
                return ResourceManager.GetString("OV_Inflow_Water_Density", resourceCulture);
            }
        }
        
        public static string OV_Inflow_Water_Density_SN {
            get {
                return ResourceManager.GetString("OV_Inflow_Water_Density_SN", resourceCulture);
            }
        }
        
        public static string OV_Inflow_Water_Heat_Capacity {
            get {
                return ResourceManager.GetString("OV_Inflow_Water_Heat_Capacity", resourceCulture);
            }
        }
        
        public static string OV_Inflow_Water_Heat_Capacity_SN {
            get {
                return ResourceManager.GetString("OV_Inflow_Water_Heat_Capacity_SN", resourceCulture);
            }
        }
        
        /// <summary>
        /// The mass and volume flowrate entries for water are separate keys. Code choosing between
        /// them must pick the property, because the getters themselves take no argument and cannot
        /// switch between entries.
        /// </summary>
        public static string OV_Inflow_Water_Mass_Flowrate {
            get {
                return ResourceManager.GetString("OV_Inflow_Water_Mass_Flowrate", resourceCulture);
            }
        }
        
        public static string OV_Inflow_Water_Mass_Flowrate_SN {
            get {
                return ResourceManager.GetString("OV_Inflow_Water_Mass_Flowrate_SN", resourceCulture);
            }
        }
        
        public static string OV_Inflow_Water_Viscosity {
            get {
                return ResourceManager.GetString("OV_Inflow_Water_Viscosity", resourceCulture);
            }
        }
        
        public static string OV_Inflow_Water_Viscosity_SN {
            get {
                return ResourceManager.GetString("OV_Inflow_Water_Viscosity_SN", resourceCulture);
            }
        }
        
        public static string OV_Inflow_Water_Volume_Flowrate {
            get {
                return ResourceManager.GetString("OV_Inflow_Water_Volume_Flowrate", resourceCulture);
            }
        }
        
        public static string OV_Inflow_Water_Volume_Flowrate_SN {
            get {
                return ResourceManager.GetString("OV_Inflow_Water_Volume_Flowrate_SN", resourceCulture);
            }
        }
        
        /// <summary>
        /// OV_Inflow_Watercut and OV_Input_Watercut further down are distinct keys. Pointing both
        /// literals at one name would make both properties return the same text.
        /// </summary>
        public static string OV_Inflow_Watercut {
            get {
                return ResourceManager.GetString("OV_Inflow_Watercut", resourceCulture);
            }
        }
        
        public static string OV_Inflow_Watercut_SN {
            get {
                return ResourceManager.GetString("OV_Inflow_Watercut_SN", resourceCulture);
            }
        }
        
        /// <summary>
        /// The key uses lowercase "temperature" in the middle, and the property name copies it. The
        /// _SN getter below appends to this exact spelling, so edits must keep the base and _SN
        /// literals in step.
        /// </summary>
        public static string OV_Injection_Gas_temperature_before_mixing {
            get {
                return ResourceManager.GetString("OV_Injection_Gas_temperature_before_mixing", resourceCulture);
            }
        }
        
        public static string OV_Injection_Gas_temperature_before_mixing_SN {
            get {
                return ResourceManager.GetString("OV_Injection_Gas_temperature_before_mixing_SN", resourceCulture);
            }
        }
        
        /// <summary>
        /// Three inline heater entries follow, each with its own _SN partner: six lookups with no
        /// shared logic. Adding a fourth means adding two properties, one per key.
        /// </summary>
        public static string OV_Inline_Heater_Min_Temperature {
            get {
                return ResourceManager.GetString("OV_Inline_Heater_Min_Temperature", resourceCulture);
            }
        }
        
        public static string OV_Inline_Heater_Min_Temperature_SN {
            get {
                return ResourceManager.GetString("OV_Inline_Heater_Min_Temperature_SN", resourceCulture);
            }
        }
        
        public static string OV_Inline_Heater_Power_Available {
            get {
                return ResourceManager.GetString("OV_Inline_Heater_Power_Available", resourceCulture);
            }
        }
        
        public static string OV_Inline_Heater_Power_Available_SN {
            get {
                return ResourceManager.GetString("OV_Inline_Heater_Power_Available_SN", resourceCulture);
            }
        }
        
        public static string OV_Inline_Heater_Power_Used {
            get {
                return ResourceManager.GetString("OV_Inline_Heater_Power_Used", resourceCulture);
            }
        }
        
        public static string OV_Inline_Heater_Power_Used_SN {
            get {
                return ResourceManager.GetString("OV_Inline_Heater_Power_Used_SN", resourceCulture);
            }
        }
        
        /// <summary>
        /// The "Input" group starting here is a separate set of keys from the "Inflow" group above.
        /// Alphabetical placement in the class has no effect on lookup, since each property carries
        /// its full key.
        /// </summary>
        public static string OV_Input_Flowrate {
            get {
                return ResourceManager.GetString("OV_Input_Flowrate", resourceCulture);
            }
        }
        
        public static string OV_Input_Flowrate_SN {
            get {
                return ResourceManager.GetString("OV_Input_Flowrate_SN", resourceCulture);
            }
        }
        
        public static string OV_Input_Tubing_Head_Pressure {
            get {
                return ResourceManager.GetString("OV_Input_Tubing_Head_Pressure", resourceCulture);
            }
        }
        
        public static string OV_Input_Tubing_Head_Pressure_SN {
            get {
                return ResourceManager.GetString("OV_Input_Tubing_Head_Pressure_SN", resourceCulture);
            }
        }
        
        public static string OV_Input_U_value {
            get {
                return ResourceManager.GetString("OV_Input_U_value", resourceCulture);
            }
        }
        
        public static string OV_Input_U_value_SN {
            get {
                return ResourceManager.GetString("OV_Input_U_value_SN", resourceCulture);
            }
        }
        
        public static string OV_Input_Watercut {
            get {
                return ResourceManager.GetString("OV_Input_Watercut", resourceCulture);
            }
        }
        
        public static string OV_Input_Watercut_SN {
            get {
                return ResourceManager.GetString("OV_Input_Watercut_SN", resourceCulture);
            }
        }
        
        /// <summary>
        /// The whole combined name, underscores included, is a single key. The _SN key adds one
        /// more segment after the last part rather than splitting the name.
        /// </summary>
        public static string OV_Input_WCUT_WGR_GWR {
            get {
                return ResourceManager.GetString("OV_Input_WCUT_WGR_GWR", resourceCulture);
            }
        }
        
        public static string OV_Input_WCUT_WGR_GWR_SN {
            get {
                return ResourceManager.GetString("OV_Input_WCUT_WGR_GWR_SN", resourceCulture);
            }
        }
        
        /// <summary>
        /// Forced, natural and the plain Nusselt key further down are three separate entries that
        /// differ in wording and in casing. A caller wanting one of them must read that specific
        /// property.
        /// </summary>
        public static string OV_Inside_Film_Forced_Nusselt_Number {
            get {
                return ResourceManager.GetString("OV_Inside_Film_Forced_Nusselt_Number", resourceCulture);
            }
        }
        
        public static string OV_Inside_Film_Forced_Nusselt_Number_SN {
            get {
                return ResourceManager.GetString("OV_Inside_Film_Forced_Nusselt_Number_SN", resourceCulture);
            }
        }
        
        public static string OV_Inside_Film_Grashof_Number {
            get {
                return ResourceManager.GetString("OV_Inside_Film_Grashof_Number", resourceCulture);
            }
        }
        
        public static string OV_Inside_Film_Grashof_Number_SN {
            get {
                return ResourceManager.GetString("OV_Inside_Film_Grashof_Number_SN", resourceCulture);
            }
        }
        
        public static string OV_Inside_Film_Natural_Nusselt_Number {
            get {
                return ResourceManager.GetString("OV_Inside_Film_Natural_Nusselt_Number", resourceCulture);
            }
        }
        
        public static string OV_Inside_Film_Natural_Nusselt_Number_SN {
            get {
                return ResourceManager.GetString("OV_Inside_Film_Natural_Nusselt_Number_SN", resourceCulture);
            }
        }
        
        /// <summary>
        /// This key writes "film" and "number" in lowercase, unlike the Forced and Natural keys
        /// above. The literal must stay as written to match its stored entry.
        /// </summary>
        public static string OV_Inside_film_Nusselt_number {
            get {
                return ResourceManager.GetString("OV_Inside_film_Nusselt_number", resourceCulture);
            }
        }
        
        public static string OV_Inside_film_Nusselt_number_SN {
            get {
                return ResourceManager.GetString("OV_Inside_film_Nusselt_number_SN", resourceCulture);
            }
        }
        
        public static string OV_Inside_film_Prandtl_number {
            get {
                return ResourceManager.GetString("OV_Inside_film_Prandtl_number", resourceCulture);
            }
        }
        
        public static string OV_Inside_film_Prandtl_number_SN {
            get {
                return ResourceManager.GetString("OV_Inside_film_Prandtl_number_SN", resourceCulture);
            }
        }
        
        public static string OV_Inside_film_Reynolds_number {
            get {
                return ResourceManager.GetString("OV_Inside_film_Reynolds_number", resourceCulture);
            }
        }
        
        public static string OV_Inside_film_Reynolds_number_SN {
            get {
                return ResourceManager.GetString("OV_Inside_film_Reynolds_number_SN", resourceCulture);
            }
        }
        
        /// <summary>
        /// The base key ends in an underscore. Its _SN partner is formed by appending "_SN" to the
        /// full name, which produces the double underscore seen in the next literal.
        /// </summary>
        public static string OV_Inside_fluid_film_heat_xfer_coef_ {
            get {
                return ResourceManager.GetString("OV_Inside_fluid_film_heat_xfer_coef_", resourceCulture);
            }
        }
        
        /// <summary>
        /// The double underscore is part of the key. Collapsing it to one underscore would make
        /// this getter look up an entry that differs from the one stored under this name.
        /// </summary>
        public static string OV_Inside_fluid_film_heat_xfer_coef__SN {
            get {
                return ResourceManager.GetString("OV_Inside_fluid_film_heat_xfer_coef__SN", resourceCulture);
            }
        }
        
        /// <summary>
        /// Like every getter here, a read performs the lookup each time with no caching. Code that
        /// reads this value in a loop repeats the call on each pass.
        /// </summary>
        public static string OV_Joule_Thomson_Temperature_Gradient {
            get {
                return ResourceManager.GetString("OV_Joule_Thomson_Temperature_Gradient", resourceCulture);
            }
        }
        
        public static string OV_Joule_Thomson_Temperature_Gradient_SN {
            get {
                return ResourceManager.GetString("OV_Joule_Thomson_Temperature_Gradient_SN", resourceCulture);
            }
        }
        
        /// <summary>
        /// The key mixes "Static" with lowercase "pressure". Its spelling is kept identical in the
        /// property name and in the _SN literal below.
        /// </summary>
        public static string OV_Layer_Static_pressure {
            get {
                return ResourceManager.GetString("OV_Layer_Static_pressure", resourceCulture);
            }
        }
        
        public static string OV_Layer_Static_pressure_SN {
            get {
                return ResourceManager.GetString("OV_Layer_Static_pressure_SN", resourceCulture);
            }
        }
        
        public static string OV_Liquid_Coef_Of_Expansion {
            get {
                return ResourceManager.GetString("OV_Liquid_Coef_Of_Expansion", resourceCulture);
            }
        }
        
        public static string OV_Liquid_Coef_Of_Expansion_SN {
            get {
                return ResourceManager.GetString("OV_Liquid_Coef_Of_Expansion_SN", resourceCulture);
            }
        }
        
        public static string OV_Liquid_density {
            get {
                return ResourceManager.GetString("OV_Liquid_density", resourceCulture);
            }
        }
        
        public static string OV_Liquid_density_SN {
            get {
                return ResourceManager.GetString("OV_Liquid_density_SN", resourceCulture);
            }
        }
        
        /// <summary>
        /// Same trailing-underscore shape as the heat transfer key. Here too the _SN partner has a
        /// double underscore, produced by appending "_SN" to the full base key.
        /// </summary>
        public static string OV_Liquid_Distributed_P_I_ {
            get {
                return ResourceManager.GetString("OV_Liquid_Distributed_P_I_", resourceCulture);
            }
        }
        
        public static string OV_Liquid_Distributed_P_I__SN {
            get {
                return ResourceManager.GetString("OV_Liquid_Distributed_P_I__SN", resourceCulture);
            }
        }
        
        /// <summary>
        /// HEEL is written in capitals in both the key and the property name. The _SN literal below
        /// repeats it unchanged.
        /// </summary>
        public static string OV_Liquid_Flowrate_at_HEEL {
            get {
                return ResourceManager.GetString("OV_Liquid_Flowrate_at_HEEL", resourceCulture);
            }
        }
        
        public static string OV_Liquid_Flowrate_at_HEEL_SN {
            get {
                return ResourceManager.GetString("OV_Liquid_Flowrate_at_HEEL_SN", resourceCulture);
            }
        }
        
        public static string OV_Liquid_Flowrate_at_Inlet {
            get {
                return ResourceManager.GetString("OV_Liquid_Flowrate_at_Inlet", resourceCulture);
            }
        }
        
        public static string OV_Liquid_Flowrate_at_Inlet_SN {
            get {
                return ResourceManager.GetString("OV_Liquid_Flowrate_at_Inlet_SN", resourceCulture);
            }
        }
        
        /// <summary>
        /// NA_point is used as it stands in the key. The surrounding at_Inlet and at_Outlet entries
        /// follow the same "Liquid_Flowrate_at_" prefix but are still separate lookups.
        /// </summary>
        public static string OV_Liquid_Flowrate_at_NA_point {
            get {
                return ResourceManager.GetString("OV_Liquid_Flowrate_at_NA_point", resourceCulture);
            }
        }
        
        public static string OV_Liquid_Flowrate_at_NA_point_SN {
            get {
                return ResourceManager.GetString("OV_Liquid_Flowrate_at_NA_point_SN", resourceCulture);
            }
        }
        
        /// <summary>
        /// The last pair in this part of the class. A new entry follows the same shape: a get-only
        /// static property whose literal names the key, plus a matching _SN property whose literal
        /// appends "_SN".
        /// </summary>
        public static string OV_Liquid_Flowrate_at_Outlet {
            get {
                return ResourceManager.GetString("OV_Liquid_Flowrate_at_Outlet", resourceCulture);
            }
        }
        
        /// <summary>
        /// The _SN literal must match the property name exactly. A copy-paste that keeps an earlier
        /// literal would compile and silently return another entry's text.
        /// </summary>
        public static string OV_Liquid_Flowrate_at_Outlet_SN {
            get {
                return ResourceManager.GetString("OV_Liquid_Flowrate_at_Outlet_SN", resourceCulture);
            }
        }
    }
}
