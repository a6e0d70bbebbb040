/*
 * Gives typed, read-only access to localized strings embedded in this assembly. One static
 * ResourceManager is created on first use and shared by every string property. Each property asks
 * it for one key, passing the culture held in Culture. Text01 to Text41 take their keys from
 * ApplyXor, called with a literal and an integer, while the last four properties pass their key
 * names directly. Setting Culture before reading changes which localized variant every later read
 * returns, for all callers at once.
 */
#pragma warning disable 1591
#pragma warning disable 612
#pragma warning disable 649

namespace Velroren.Production.Engineering.GISNetwork.Properties
{
    using System.Reflection;
    using System.Resources;
    using System.Runtime.Versioning;
    /// <summary>
    /// The attributes tag the class as tool-generated and tell the debugger to step over its
    /// members, so breakpoints inside these getters are skipped when stepping.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal class Resources
    {
        /// <summary>
        /// Cached manager shared by all properties; it stays null until the first read of
        /// ResourceManager creates it.
        /// </summary>
        private static global::System.Resources.ResourceManager resourceMan;
        /// <summary>
        /// Culture passed to every GetString call below. It is null by default, and ResourceManager
        /// then uses the calling thread's CurrentUICulture, so each thread sees its own UI language
        /// until a culture is set here.
        /// </summary>
        private static global::System.Globalization.CultureInfo resourceCulture;

        /// <summary>
        /// Every member is static, so an instance is never needed to read a string; the constructor
        /// only exists so the type can be instantiated inside the assembly.
        /// </summary>
        internal Resources()
        {
        }

        /// <summary>
        /// Advanced browsability hides this member from default IntelliSense lists without changing
        /// what callers can reach.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager
        {
            // Lazy getter: the manager is built on the first request, so loading the class alone
            // does not touch the resource data.
            get
            {
                // No lock guards this check. Two threads arriving together may each build a
                // manager, and the later assignment replaces the earlier one, so both threads
                // still get a usable instance.
                if ((resourceMan == null))
                {
                    // The base name given to ResourceManager is the value ApplyXor returns, not
                    // the literal itself, and it is resolved against the assembly that holds this
                    // class. A base name with no matching embedded resource does not fail here;
                    // ResourceManager throws MissingManifestResourceException on the first
                    // GetString that finds no neutral-culture data.
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager(global::Velroren.Production.Engineering.GeographicalNetwork.Views.XorTextHelper.ApplyXor("Velroren.Production.Engineering.GISNetwork.Properties.Resources", 24077), typeof(Resources).Assembly);
                    // The manager is built in a local and stored afterwards, so the field only
                    // ever refers to a fully constructed instance.
                    resourceMan = temp;
                }
                // After the first call this returns the cached instance, so every property shares
                // one lookup cache.
                return resourceMan;
            }
        }

        /// <summary>
        /// Hidden from default IntelliSense like ResourceManager; it is still fully usable from
        /// code in this assembly.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture
        {
            // Returns the override last set, or null when none was set, meaning the current UI
            // culture applies.
            get
            {
                return resourceCulture;
            }
            // The field is static, so a value set here applies to every later read on every
            // thread. Assigning null again restores lookup by each thread's CurrentUICulture.
            set
            {
                resourceCulture = value;
            }
        }

        /// <summary>
        /// Each TextNN property looks its string up again on every read and keeps nothing;
        /// ResourceManager does its own caching. GetString returns null when the key is absent from
        /// the requested culture and all fallbacks, so callers may receive null.
        /// </summary>
        internal static string Text01
        {
            get
            {
                // The key is whatever ApplyXor yields for this literal and this integer. Changing
                // either value changes the key looked up, and the result must still match the
                // entry name in the resource file.
                return ResourceManager.GetString(global::Velroren.Production.Engineering.GeographicalNetwork.Views.XorTextHelper.ApplyXor("PleaseSelectEntitiesBefore", 45643), resourceCulture);
            }
        }

        internal static string Text02
        {
            get
            {
                // Each property uses its own literal and integer, and the pair has to stay
                // together; moving an integer to another property changes the key that property
                // reads.
                return ResourceManager.GetString(global::Velroren.Production.Engineering.GeographicalNetwork.Views.XorTextHelper.ApplyXor("VELRORENConfidential", 4080), resourceCulture);
            }
        }

        internal static string Text03
        {
            get
            {
                return ResourceManager.GetString(global::Velroren.Production.Engineering.GeographicalNetwork.Views.XorTextHelper.ApplyXor("LibreOffice_pages_bdaeka5qdmbk", 35961), resourceCulture);
            }
        }

        internal static string Text04
        {
            get
            {
                return ResourceManager.GetString(global::Velroren.Production.Engineering.GeographicalNetwork.Views.XorTextHelper.ApplyXor("And_the_uliku", 1149), resourceCulture);
            }
        }

        internal static string Text05
        {
            get
            {
                return ResourceManager.GetString(global::Velroren.Production.Engineering.GeographicalNetwork.Views.XorTextHelper.ApplyXor("PleaseChooseACatalogItem", 9235), resourceCulture);
            }
        }

        internal static string Text06
        {
            get
            {
                return ResourceManager.GetString(global::Velroren.Production.Engineering.GeographicalNetwork.Views.XorTextHelper.ApplyXor("SketchBuilderFeatureDescription", 32134), resourceCulture);
            }
        }

        internal static string Text07
        {
            get
            {
                // Same lookup pattern as the others: a culture-specific entry is used when
                // present, otherwise ResourceManager falls back along the culture's parents down
                // to the neutral resources.
                return ResourceManager.GetString(global::Velroren.Production.Engineering.GeographicalNetwork.Views.XorTextHelper.ApplyXor("Only_visualisation", 11309), resourceCulture);
            }
        }

        internal static string Text08
        {
            get
            {
                return ResourceManager.GetString(global::Velroren.Production.Engineering.GeographicalNetwork.Views.XorTextHelper.ApplyXor("True_1", 59202), resourceCulture);
            }
        }

        internal static string Text09
        {
            get
            {
                return ResourceManager.GetString(global::Velroren.Production.Engineering.GeographicalNetwork.Views.XorTextHelper.ApplyXor("ENTITYS_", 2957), resourceCulture);
            }
        }

        internal static string Text10
        {
            get
            {
                // The returned text is exactly as stored for the resolved culture; nothing here
                // trims or formats it.
                return ResourceManager.GetString(global::Velroren.Production.Engineering.GeographicalNetwork.Views.XorTextHelper.ApplyXor("THE_ONLOADERROR", 55924), resourceCulture);
            }
        }

        internal static string Text11
        {
            get
            {
                return ResourceManager.GetString(global::Velroren.Production.Engineering.GeographicalNetwork.Views.XorTextHelper.ApplyXor("POWERPOINT_RESIZETO", 62305), resourceCulture);
            }
        }

        internal static string Text12
        {
            get
            {
                return ResourceManager.GetString(global::Velroren.Production.Engineering.GeographicalNetwork.Views.XorTextHelper.ApplyXor("_contemporaine_cheval", 2069), resourceCulture);
            }
        }

        internal static string Text13
        {
            get
            {
                return ResourceManager.GetString(global::Velroren.Production.Engineering.GeographicalNetwork.Views.XorTextHelper.ApplyXor("THIS_EXCE", 6709), resourceCulture);
            }
        }

        internal static string Text14
        {
            get
            {
                return ResourceManager.GetString(global::Velroren.Production.Engineering.GeographicalNetwork.Views.XorTextHelper.ApplyXor("_Me_voici_dans_mon_bois_solitaire", 55253), resourceCulture);
            }
        }

        internal static string Text15
        {
            get
            {
                return ResourceManager.GetString(global::Velroren.Production.Engineering.GeographicalNetwork.Views.XorTextHelper.ApplyXor("CLINK_TO_ABORT_MESSAGE", 53787), resourceCulture);
            }
        }

        internal static string Text16
        {
            get
            {
                return ResourceManager.GetString(global::Velroren.Production.Engineering.GeographicalNetwork.Views.XorTextHelper.ApplyXor("January_5b1ao4x2q6f8119uafswyujiaq4l_xs10c0m_t8q_z", 52427), resourceCulture);
            }
        }

        internal static string Text17
        {
            get
            {
                return ResourceManager.GetString(global::Velroren.Production.Engineering.GeographicalNetwork.Views.XorTextHelper.ApplyXor("FITTODRAWING_ON_SCREEN_AND_GUI_", 34235), resourceCulture);
            }
        }

        internal static string Text18
        {
            get
            {
                return ResourceManager.GetString(global::Velroren.Production.Engineering.GeographicalNetwork.Views.XorTextHelper.ApplyXor("virgin_beaute_regrets", 35110), resourceCulture);
            }
        }

        internal static string Text19
        {
            get
            {
                return ResourceManager.GetString(global::Velroren.Production.Engineering.GeographicalNetwork.Views.XorTextHelper.ApplyXor("Sobre_ti_hn77u4m0br3jakhl_n_us6lkntio60g3NwxPdeWdjq", 12142), resourceCulture);
            }
        }

        internal static string Text20
        {
            get
            {
                return ResourceManager.GetString(global::Velroren.Production.Engineering.GeographicalNetwork.Views.XorTextHelper.ApplyXor("Le_Guide_Mystique_Voici_une_histoire_vraie__1x6e__1xd17t5ndi__jlq", 58419), resourceCulture);
            }
        }

        internal static string Text21
        {
            get
            {
                // Like every TextNN getter, this one is evaluated on each access, so a change to
                // Culture between two reads can return two different translations.
                return ResourceManager.GetString(global::Velroren.Production.Engineering.GeographicalNetwork.Views.XorTextHelper.ApplyXor("TheSetPlanarSketchPlaneIsNotPlanar", 20662), resourceCulture);
            }
        }

        internal static string Text22
        {
            get
            {
                return ResourceManager.GetString(global::Velroren.Production.Engineering.GeographicalNetwork.Views.XorTextHelper.ApplyXor("Leipeohagchuvow130sobid7jaigh9pukaehee6EhNgdoodogurada", 3653), resourceCulture);
            }
        }

        internal static string Text23
        {
            get
            {
                return ResourceManager.GetString(global::Velroren.Production.Engineering.GeographicalNetwork.Views.XorTextHelper.ApplyXor("NOTHING_A_vcuszpjm2mn", 21963), resourceCulture);
            }
        }

        internal static string Text24
        {
            get
            {
                return ResourceManager.GetString(global::Velroren.Production.Engineering.GeographicalNetwork.Views.XorTextHelper.ApplyXor("Sometimes_it_can", 43344), resourceCulture);
            }
        }

        internal static string Text25
        {
            get
            {
                return ResourceManager.GetString(global::Velroren.Production.Engineering.GeographicalNetwork.Views.XorTextHelper.ApplyXor("Removing_dup", 5799), resourceCulture);
            }
        }

        internal static string Text26
        {
            get
            {
                return ResourceManager.GetString(global::Velroren.Production.Engineering.GeographicalNetwork.Views.XorTextHelper.ApplyXor("SMARTSKETCHTOOL_FREEHAND_AIN_MORE", 64019), resourceCulture);
            }
        }

        internal static string Text27
        {
            get
            {
                return ResourceManager.GetString(global::Velroren.Production.Engineering.GeographicalNetwork.Views.XorTextHelper.ApplyXor("SketchFeature", 47223), resourceCulture);
            }
        }

        internal static string Text28
        {
            get
            {
                return ResourceManager.GetString(global::Velroren.Production.Engineering.GeographicalNetwork.Views.XorTextHelper.ApplyXor("EDITCLIPBOARDENTITY", 24380), resourceCulture);
            }
        }

        internal static string Text29
        {
            get
            {
                return ResourceManager.GetString(global::Velroren.Production.Engineering.GeographicalNetwork.Views.XorTextHelper.ApplyXor("PLEASEINSERTTHEWELL", 53457), resourceCulture);
            }
        }

        internal static string Text30
        {
            get
            {
                // Reads can start before any Culture is set; the first read also triggers creation
                // of the shared ResourceManager.
                return ResourceManager.GetString(global::Velroren.Production.Engineering.GeographicalNetwork.Views.XorTextHelper.ApplyXor("SketchViewModelCommandPlaneProjection", 36252), resourceCulture);
            }
        }

        internal static string Text31
        {
            get
            {
                return ResourceManager.GetString(global::Velroren.Production.Engineering.GeographicalNetwork.Views.XorTextHelper.ApplyXor("DesignerGisNetwork_", 1759), resourceCulture);
            }
        }

        internal static string Text32
        {
            get
            {
                return ResourceManager.GetString(global::Velroren.Production.Engineering.GeographicalNetwork.Views.XorTextHelper.ApplyXor("POWERPOINT_", 20432), resourceCulture);
            }
        }

        internal static string Text33
        {
            get
            {
                return ResourceManager.GetString(global::Velroren.Production.Engineering.GeographicalNetwork.Views.XorTextHelper.ApplyXor("UnhandledShapeType", 60856), resourceCulture);
            }
        }

        internal static string Text34
        {
            get
            {
                return ResourceManager.GetString(global::Velroren.Production.Engineering.GeographicalNetwork.Views.XorTextHelper.ApplyXor("ONLESSSELECTED", 11318), resourceCulture);
            }
        }

        internal static string Text35
        {
            get
            {
                return ResourceManager.GetString(global::Velroren.Production.Engineering.GeographicalNetwork.Views.XorTextHelper.ApplyXor("TOCONTAIN1P", 2801), resourceCulture);
            }
        }

        internal static string Text36
        {
            get
            {
                return ResourceManager.GetString(global::Velroren.Production.Engineering.GeographicalNetwork.Views.XorTextHelper.ApplyXor("SELECTIONISEMPTYCANTADDFILTEREDPOINTS", 3257), resourceCulture);
            }
        }

        internal static string Text37
        {
            get
            {
                return ResourceManager.GetString(global::Velroren.Production.Engineering.GeographicalNetwork.Views.XorTextHelper.ApplyXor("ZZZ_ZO_4445_r82zr7nfel3___lg8_jza2ej7w8p", 43424), resourceCulture);
            }
        }

        internal static string Text38
        {
            get
            {
                return ResourceManager.GetString(global::Velroren.Production.Engineering.GeographicalNetwork.Views.XorTextHelper.ApplyXor("LIBREOFFICE_", 1235), resourceCulture);
            }
        }

        internal static string Text39
        {
            get
            {
                return ResourceManager.GetString(global::Velroren.Production.Engineering.GeographicalNetwork.Views.XorTextHelper.ApplyXor("cea_de_3re2nhslskvicrcckzf_x99bnFhgzw0tm_l0_ltw8bi2h", 57008), resourceCulture);
            }
        }

        internal static string Text40
        {
            get
            {
                return ResourceManager.GetString(global::Velroren.Production.Engineering.GeographicalNetwork.Views.XorTextHelper.ApplyXor("MOVETO_TEST_____tbqms_p551454io5fbj08e85au3i_uv5__j9u118es8m4s", 12681), resourceCulture);
            }
        }

        internal static string Text41
        {
            get
            {
                // Last of the keys obtained through ApplyXor; later properties pass the key text
                // directly to GetString.
                return ResourceManager.GetString(global::Velroren.Production.Engineering.GeographicalNetwork.Views.XorTextHelper.ApplyXor("L1kNuJJUdaoKcxo9xbcFIer3iUteoafGwNs67wn6knH5Vnnzzh1Kv6cod_JdjLqJwiBENr2ast", 2045), resourceCulture);
            }
        }

        // The strings below are read under plain names (no hidden key).
        internal static string ImportShapeFileNetworkIsNull => ResourceManager.GetString("ImportShapeFileNetworkIsNull", resourceCulture);

        /// <summary>
        /// The string literal, not the property name, is the key in the resource file, so renaming
        /// the property is harmless while editing the literal breaks the lookup and returns null.
        /// </summary>
        internal static string ImportShapeFileNetworkUnsupportedShapeFileType => ResourceManager.GetString("ImportShapeFileNetworkUnsupportedShapeFileType", resourceCulture);

        /// <summary>
        /// Uses the same shared manager and culture as the TextNN properties, so a Culture change
        /// affects these reads too.
        /// </summary>
        internal static string LayerAlreadyExists => ResourceManager.GetString("LayerAlreadyExists", resourceCulture);

        /// <summary>
        /// The stored text is returned unformatted; any placeholders in it are left for the caller
        /// to fill.
        /// </summary>
        internal static string OperationLogView_Info_BasemapFileToLargeFmtStr => ResourceManager.GetString("OperationLogView_Info_BasemapFileToLargeFmtStr", resourceCulture);
    }
}
