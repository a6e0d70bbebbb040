/*
 * Serves localized display text for a run of output-variable labels as static read-only string
 * properties. Each getter passes a key to the class's ResourceManager along with resourceCulture,
 * and the key is the property's own name. Nothing is stored here, so each read does a new lookup
 * and returns whatever text the shared ResourceManager and resourceCulture give at that moment.
 * Most labels come in pairs: a plain key and the same key with an _SN suffix, each looked up on
 * its own. The properties share no state of their own and need no call order.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    public partial class CoreResourceStrings {
        
        /// <summary>
        /// Every getter here keeps one convention: the key literal is exactly the property name. A
        /// rename must change both the property and the literal. The literal must also match the
        /// entry name in the resource data, or the lookup will miss it.
        /// </summary>
        public static string OV_Liquid_Flowrate_at_Wellhead {
            get {
                // The lookup runs on each access and is not cached, so changing resourceCulture
                // between two reads of this property can give two different strings.
                return ResourceManager.GetString("OV_Liquid_Flowrate_at_Wellhead", resourceCulture);
            }
        }
        
        /// <summary>
        /// The _SN variant has its own key and its own resource entry. Its text is fetched
        /// independently and is not built from OV_Liquid_Flowrate_at_Wellhead.
        /// </summary>
        public static string OV_Liquid_Flowrate_at_Wellhead_SN {
            get {
                return ResourceManager.GetString("OV_Liquid_Flowrate_at_Wellhead_SN", resourceCulture);
            }
        }
        
        public static string OV_Liquid_Froude_number {
            get {
                return ResourceManager.GetString("OV_Liquid_Froude_number", resourceCulture);
            }
        }
        
        public static string OV_Liquid_Froude_number_SN {
            get {
                return ResourceManager.GetString("OV_Liquid_Froude_number_SN", resourceCulture);
            }
        }
        
        public static string OV_Liquid_FVF {
            get {
                return ResourceManager.GetString("OV_Liquid_FVF", resourceCulture);
            }
        }
        
        public static string OV_Liquid_FVF_SN {
            get {
                return ResourceManager.GetString("OV_Liquid_FVF_SN", resourceCulture);
            }
        }
        
        public static string OV_Liquid_Holdup_fraction {
            get {
                return ResourceManager.GetString("OV_Liquid_Holdup_fraction", resourceCulture);
            }
        }
        
        public static string OV_Liquid_Holdup_fraction_SN {
            get {
                return ResourceManager.GetString("OV_Liquid_Holdup_fraction_SN", resourceCulture);
            }
        }
        
        public static string OV_Liquid_Inside_Film_Grashof_Number {
            get {
                return ResourceManager.GetString("OV_Liquid_Inside_Film_Grashof_Number", resourceCulture);
            }
        }
        
        public static string OV_Liquid_Inside_Film_Grashof_Number_SN {
            get {
                return ResourceManager.GetString("OV_Liquid_Inside_Film_Grashof_Number_SN", resourceCulture);
            }
        }
        
        public static string OV_Liquid_Inside_film_heat_xfer_coef_ {
            get {
                return ResourceManager.GetString("OV_Liquid_Inside_film_heat_xfer_coef_", resourceCulture);
            }
        }
        
        /// <summary>
        /// The double underscore comes from adding _SN to a key that already ends in an underscore,
        /// so the literal must keep both underscores to name its entry.
        /// </summary>
        public static string OV_Liquid_Inside_film_heat_xfer_coef__SN {
            get {
                return ResourceManager.GetString("OV_Liquid_Inside_film_heat_xfer_coef__SN", resourceCulture);
            }
        }
        
        public static string OV_Liquid_Inside_film_Nusselt_number {
            get {
                return ResourceManager.GetString("OV_Liquid_Inside_film_Nusselt_number", resourceCulture);
            }
        }
        
        public static string OV_Liquid_Inside_film_Nusselt_number_SN {
            get {
                return ResourceManager.GetString("OV_Liquid_Inside_film_Nusselt_number_SN", resourceCulture);
            }
        }
        
        public static string OV_Liquid_Inside_film_Prandtl_number {
            get {
                return ResourceManager.GetString("OV_Liquid_Inside_film_Prandtl_number", resourceCulture);
            }
        }
        
        public static string OV_Liquid_Inside_film_Prandtl_number_SN {
            get {
                return ResourceManager.GetString("OV_Liquid_Inside_film_Prandtl_number_SN", resourceCulture);
            }
        }
        
        public static string OV_Liquid_Inside_film_Reynolds_number {
            get {
                return ResourceManager.GetString("OV_Liquid_Inside_film_Reynolds_number", resourceCulture);
            }
        }
        
        public static string OV_Liquid_Inside_film_Reynolds_number_SN {
            get {
                return ResourceManager.GetString("OV_Liquid_Inside_film_Reynolds_number_SN", resourceCulture);
            }
        }
        
        public static string OV_Liquid_Loading_Gas_Rate {
            get {
                return ResourceManager.GetString("OV_Liquid_Loading_Gas_Rate", resourceCulture);
            }
        }
        
        /// <summary>
        /// The from_eqn, from_VG, from_VM and from_VSG variants and their _SN partners are all
        /// distinct keys. Each follows the one-key-per-property pattern of the base
        /// OV_Liquid_Loading_Gas_Rate and does no lookup through it.
        /// </summary>
        public static string OV_Liquid_Loading_Gas_Rate_from_eqn {
            get {
                return ResourceManager.GetString("OV_Liquid_Loading_Gas_Rate_from_eqn", resourceCulture);
            }
        }
        
        public static string OV_Liquid_Loading_Gas_Rate_from_eqn_SN {
            get {
                return ResourceManager.GetString("OV_Liquid_Loading_Gas_Rate_from_eqn_SN", resourceCulture);
            }
        }
        
        public static string OV_Liquid_Loading_Gas_Rate_from_VG {
            get {
                return ResourceManager.GetString("OV_Liquid_Loading_Gas_Rate_from_VG", resourceCulture);
            }
        }
        
        public static string OV_Liquid_Loading_Gas_Rate_from_VG_SN {
            get {
                return ResourceManager.GetString("OV_Liquid_Loading_Gas_Rate_from_VG_SN", resourceCulture);
            }
        }
        
        public static string OV_Liquid_Loading_Gas_Rate_from_VM {
            get {
                return ResourceManager.GetString("OV_Liquid_Loading_Gas_Rate_from_VM", resourceCulture);
            }
        }
        
        public static string OV_Liquid_Loading_Gas_Rate_from_VM_SN {
            get {
                return ResourceManager.GetString("OV_Liquid_Loading_Gas_Rate_from_VM_SN", resourceCulture);
            }
        }
        
        public static string OV_Liquid_Loading_Gas_Rate_from_VSG {
            get {
                return ResourceManager.GetString("OV_Liquid_Loading_Gas_Rate_from_VSG", resourceCulture);
            }
        }
        
        public static string OV_Liquid_Loading_Gas_Rate_from_VSG_SN {
            get {
                return ResourceManager.GetString("OV_Liquid_Loading_Gas_Rate_from_VSG_SN", resourceCulture);
            }
        }
        
        /// <summary>
        /// This key spells loading with a lowercase l, unlike its neighbours. The literal is passed
        /// exactly as written, so keep this casing instead of changing it to the Loading spelling
        /// used nearby.
        /// </summary>
        public static string OV_Liquid_loading_Gas_Rate_Maximum {
            get {
                return ResourceManager.GetString("OV_Liquid_loading_Gas_Rate_Maximum", resourceCulture);
            }
        }
        
        public static string OV_Liquid_loading_Gas_Rate_Maximum_SN {
            get {
                return ResourceManager.GetString("OV_Liquid_loading_Gas_Rate_Maximum_SN", resourceCulture);
            }
        }
        
        /// <summary>
        /// Entries are sorted alphabetically by key without regard to case, so this _SN partner of
        /// OV_Liquid_Loading_Gas_Rate sits apart from it. For example, lowercased,
        /// "gas_rate_from_vsg_sn" comes first, then "gas_rate_maximum", then "gas_rate_sn", because
        /// f comes before m and m before s. Put a new entry at its place in this order so partners
        /// stay easy to find.
        /// </summary>
        public static string OV_Liquid_Loading_Gas_Rate_SN {
            get {
                return ResourceManager.GetString("OV_Liquid_Loading_Gas_Rate_SN", resourceCulture);
            }
        }
        
        public static string OV_Liquid_Loading_Velocity {
            get {
                return ResourceManager.GetString("OV_Liquid_Loading_Velocity", resourceCulture);
            }
        }
        
        /// <summary>
        /// Like the Gas_Rate_Maximum pair, the Maximum keys for velocity and velocity ratio use
        /// lowercase loading, and each literal must keep the exact spelling of its entry.
        /// </summary>
        public static string OV_Liquid_loading_Velocity_Maximum {
            get {
                return ResourceManager.GetString("OV_Liquid_loading_Velocity_Maximum", resourceCulture);
            }
        }
        
        public static string OV_Liquid_loading_Velocity_Maximum_SN {
            get {
                return ResourceManager.GetString("OV_Liquid_loading_Velocity_Maximum_SN", resourceCulture);
            }
        }
        
        public static string OV_Liquid_Loading_Velocity_ratio {
            get {
                return ResourceManager.GetString("OV_Liquid_Loading_Velocity_ratio", resourceCulture);
            }
        }
        
        public static string OV_Liquid_loading_Velocity_ratio_Maximum {
            get {
                return ResourceManager.GetString("OV_Liquid_loading_Velocity_ratio_Maximum", resourceCulture);
            }
        }
        
        public static string OV_Liquid_loading_Velocity_ratio_Maximum_SN {
            get {
                return ResourceManager.GetString("OV_Liquid_loading_Velocity_ratio_Maximum_SN", resourceCulture);
            }
        }
        
        public static string OV_Liquid_Loading_Velocity_ratio_SN {
            get {
                return ResourceManager.GetString("OV_Liquid_Loading_Velocity_ratio_SN", resourceCulture);
            }
        }
        
        /// <summary>
        /// The same case-blind ordering puts this entry after the ratio entries. Lowercased,
        /// "velocity_ratio_sn" comes before "velocity_sn" because r comes before s.
        /// </summary>
        public static string OV_Liquid_Loading_Velocity_SN {
            get {
                return ResourceManager.GetString("OV_Liquid_Loading_Velocity_SN", resourceCulture);
            }
        }
        
        public static string OV_Liquid_Superficial_Velocity {
            get {
                return ResourceManager.GetString("OV_Liquid_Superficial_Velocity", resourceCulture);
            }
        }
        
        public static string OV_Liquid_Superficial_Velocity_SN {
            get {
                return ResourceManager.GetString("OV_Liquid_Superficial_Velocity_SN", resourceCulture);
            }
        }
        
        /// <summary>
        /// The _SN partner of this key appears further down, after the at_Inlet, at_Outlet and
        /// maximum entries, because each of those extends the shared prefix with a letter that
        /// sorts before s.
        /// </summary>
        public static string OV_Liquid_Velocity {
            get {
                return ResourceManager.GetString("OV_Liquid_Velocity", resourceCulture);
            }
        }
        
        public static string OV_Liquid_Velocity_at_Inlet {
            get {
                return ResourceManager.GetString("OV_Liquid_Velocity_at_Inlet", resourceCulture);
            }
        }
        
        public static string OV_Liquid_Velocity_at_Inlet_SN {
            get {
                return ResourceManager.GetString("OV_Liquid_Velocity_at_Inlet_SN", resourceCulture);
            }
        }
        
        public static string OV_Liquid_Velocity_at_Outlet {
            get {
                return ResourceManager.GetString("OV_Liquid_Velocity_at_Outlet", resourceCulture);
            }
        }
        
        public static string OV_Liquid_Velocity_at_Outlet_SN {
            get {
                return ResourceManager.GetString("OV_Liquid_Velocity_at_Outlet_SN", resourceCulture);
            }
        }
        
        public static string OV_Liquid_Velocity_maximum {
            get {
                return ResourceManager.GetString("OV_Liquid_Velocity_maximum", resourceCulture);
            }
        }
        
        public static string OV_Liquid_Velocity_maximum_SN {
            get {
                return ResourceManager.GetString("OV_Liquid_Velocity_maximum_SN", resourceCulture);
            }
        }
        
        public static string OV_Liquid_Velocity_SN {
            get {
                return ResourceManager.GetString("OV_Liquid_Velocity_SN", resourceCulture);
            }
        }
        
        public static string OV_Liquid_viscosity {
            get {
                return ResourceManager.GetString("OV_Liquid_viscosity", resourceCulture);
            }
        }
        
        public static string OV_Liquid_viscosity_SN {
            get {
                return ResourceManager.GetString("OV_Liquid_viscosity_SN", resourceCulture);
            }
        }
        
        public static string OV_Mach_Number_in_fluid {
            get {
                return ResourceManager.GetString("OV_Mach_Number_in_fluid", resourceCulture);
            }
        }
        
        public static string OV_Mach_Number_in_fluid_SN {
            get {
                return ResourceManager.GetString("OV_Mach_Number_in_fluid_SN", resourceCulture);
            }
        }
        
        /// <summary>
        /// The MAOP group holds the base key plus Ratio and Risk, each with an _SN partner.
        /// OV_MAOP_SN comes last because, lowercased, "maop_risk_sn" comes before "maop_sn".
        /// </summary>
        public static string OV_MAOP {
            get {
                return ResourceManager.GetString("OV_MAOP", resourceCulture);
            }
        }
        
        public static string OV_MAOP_Ratio {
            get {
                return ResourceManager.GetString("OV_MAOP_Ratio", resourceCulture);
            }
        }
        
        public static string OV_MAOP_Ratio_SN {
            get {
                return ResourceManager.GetString("OV_MAOP_Ratio_SN", resourceCulture);
            }
        }
        
        public static string OV_MAOP_Risk {
            get {
                return ResourceManager.GetString("OV_MAOP_Risk", resourceCulture);
            }
        }
        
        public static string OV_MAOP_Risk_SN {
            get {
                return ResourceManager.GetString("OV_MAOP_Risk_SN", resourceCulture);
            }
        }
        
        public static string OV_MAOP_SN {
            get {
                return ResourceManager.GetString("OV_MAOP_SN", resourceCulture);
            }
        }
        
        /// <summary>
        /// The mass flowrate keys mix Flowrate and flowrate spellings. The Inlet pair uses
        /// lowercase f and the others uppercase, and each literal has to be kept as written to
        /// match its entry.
        /// </summary>
        public static string OV_Mass_Flowrate {
            get {
                return ResourceManager.GetString("OV_Mass_Flowrate", resourceCulture);
            }
        }
        
        public static string OV_Mass_Flowrate_at_HEEL {
            get {
                return ResourceManager.GetString("OV_Mass_Flowrate_at_HEEL", resourceCulture);
            }
        }
        
        public static string OV_Mass_Flowrate_at_HEEL_SN {
            get {
                return ResourceManager.GetString("OV_Mass_Flowrate_at_HEEL_SN", resourceCulture);
            }
        }
        
        /// <summary>
        /// This key differs from OV_Mass_Flowrate_at_Outlet and the other neighbours only in the
        /// case of flowrate. Case-blind ordering is why it sits between the HEEL and NA_point
        /// entries.
        /// </summary>
        public static string OV_Mass_flowrate_at_Inlet {
            get {
                return ResourceManager.GetString("OV_Mass_flowrate_at_Inlet", resourceCulture);
            }
        }
        
        public static string OV_Mass_flowrate_at_Inlet_SN {
            get {
                return ResourceManager.GetString("OV_Mass_flowrate_at_Inlet_SN", resourceCulture);
            }
        }
        
        public static string OV_Mass_Flowrate_at_NA_point {
            get {
                return ResourceManager.GetString("OV_Mass_Flowrate_at_NA_point", resourceCulture);
            }
        }
        
        public static string OV_Mass_Flowrate_at_NA_point_SN {
            get {
                return ResourceManager.GetString("OV_Mass_Flowrate_at_NA_point_SN", resourceCulture);
            }
        }
        
        public static string OV_Mass_Flowrate_at_Outlet {
            get {
                return ResourceManager.GetString("OV_Mass_Flowrate_at_Outlet", resourceCulture);
            }
        }
        
        public static string OV_Mass_Flowrate_at_Outlet_SN {
            get {
                return ResourceManager.GetString("OV_Mass_Flowrate_at_Outlet_SN", resourceCulture);
            }
        }
        
        public static string OV_Mass_Flowrate_at_Wellhead {
            get {
                return ResourceManager.GetString("OV_Mass_Flowrate_at_Wellhead", resourceCulture);
            }
        }
        
        public static string OV_Mass_Flowrate_at_Wellhead_SN {
            get {
                return ResourceManager.GetString("OV_Mass_Flowrate_at_Wellhead_SN", resourceCulture);
            }
        }
        
        /// <summary>
        /// The plain mass flowrate's _SN partner comes after all the at_ variants, because every
        /// one of them sorts before the _SN suffix on the shared prefix.
        /// </summary>
        public static string OV_Mass_Flowrate_SN {
            get {
                return ResourceManager.GetString("OV_Mass_Flowrate_SN", resourceCulture);
            }
        }
        
        /// <summary>
        /// Like every getter here, it returns only the text stored under its key. It does no
        /// formatting, unit conversion or fallback of its own.
        /// </summary>
        public static string OV_Mass_fraction_gas_at_inlet {
            get {
                return ResourceManager.GetString("OV_Mass_fraction_gas_at_inlet", resourceCulture);
            }
        }
    }
}
