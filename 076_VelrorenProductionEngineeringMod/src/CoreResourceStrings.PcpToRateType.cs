/*
 * Exposes localized text as read-only static string properties, each of which looks up its value
 * at the moment it is read. Every getter builds a resource key by calling dh17u8.mf5ztghr with a
 * string and an integer. It then passes that key, with the shared resourceCulture field, to
 * CoreResourceStrings.ResourceManager.GetString and returns the result unchanged. Nothing is
 * cached, so the culture in effect at each read decides the text returned. The properties do not
 * depend on one another and may be read in any order.
 */
using JetBrains.Annotations;
using System.CodeDom.Compiler;
using System.Diagnostics;
using System.Resources;
using System.Runtime.CompilerServices;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
    public partial class CoreResourceStrings
    {
        /// <summary>
        /// A name with the _SN suffix is its own lookup with its own integer, independent of any
        /// unsuffixed name of the same stem, so either entry can be present in the resources while
        /// the other is absent.
        /// </summary>
        public static string PCP_Head_in_psia_SN
        {
            // DebuggerNonUserCode marks this getter as non-user code, so with Just My Code enabled
            // the debugger steps over it instead of stopping inside; turn that option off to watch
            // a key being looked up.
            [DebuggerNonUserCode]
            get
            {
                // The key is whatever mf5ztghr returns for these two arguments, not the property
                // name, so renaming PCP_Head_in_psia_SN leaves the entry it reads unchanged.
                // GetString on a standard ResourceManager falls back through parent cultures and
                // returns null if no entry matches, so callers can receive null instead of an
                // exception.
                return CoreResourceStrings.ResourceManager.GetString(dh17u8.mf5ztghr("", 9467), CoreResourceStrings.resourceCulture);
            }
        }

        /// <summary>
        /// PCP_Power and PCP_Power_SN pass the same first argument and differ only in their
        /// integers, 41976 and 46901, which alone decide which of the two entries each property
        /// reads.
        /// </summary>
        public static string PCP_Power
        {
            [DebuggerNonUserCode]
            get
            {
                return CoreResourceStrings.ResourceManager.GetString(dh17u8.mf5ztghr("", 41976), CoreResourceStrings.resourceCulture);
            }
        }

        /// <summary>
        /// Reading PCP_Power and then PCP_Power_SN costs two separate GetString calls; nothing here
        /// combines or shares their results.
        /// </summary>
        public static string PCP_Power_SN
        {
            [DebuggerNonUserCode]
            get
            {
                return CoreResourceStrings.ResourceManager.GetString(dh17u8.mf5ztghr("", 46901), CoreResourceStrings.resourceCulture);
            }
        }

        /// <summary>
        /// Because nothing stores the first result, two reads of PCP_Speed with a change to
        /// resourceCulture between them can return two different strings.
        /// </summary>
        public static string PCP_Speed
        {
            [DebuggerNonUserCode]
            get
            {
                return CoreResourceStrings.ResourceManager.GetString(dh17u8.mf5ztghr("", 35860), CoreResourceStrings.resourceCulture);
            }
        }

        /// <summary>
        /// PCP_Speed_SN is keyed by 31121 and shares no key material with PCP_Speed, so translating
        /// one leaves the other untouched.
        /// </summary>
        public static string PCP_Speed_SN
        {
            [DebuggerNonUserCode]
            get
            {
                return CoreResourceStrings.ResourceManager.GetString(dh17u8.mf5ztghr("", 31121), CoreResourceStrings.resourceCulture);
            }
        }

        /// <summary>
        /// No property here has a setter, so the text of PCP_Suction_Pressure can only be changed
        /// through the resources, never by assignment.
        /// </summary>
        public static string PCP_Suction_Pressure
        {
            [DebuggerNonUserCode]
            get
            {
                return CoreResourceStrings.ResourceManager.GetString(dh17u8.mf5ztghr("", 21356), CoreResourceStrings.resourceCulture);
            }
        }

        public static string PCP_Suction_Pressure_SN
        {
            [DebuggerNonUserCode]
            get
            {
                return CoreResourceStrings.ResourceManager.GetString(dh17u8.mf5ztghr("", 61536), CoreResourceStrings.resourceCulture);
            }
        }

        /// <summary>
        /// PCP_Suction_Total_Vol_Flowrate and its _SN partner are looked up separately with 36838
        /// and 33929, so a missing entry for one does not affect the other.
        /// </summary>
        public static string PCP_Suction_Total_Vol_Flowrate
        {
            [DebuggerNonUserCode]
            get
            {
                return CoreResourceStrings.ResourceManager.GetString(dh17u8.mf5ztghr("", 36838), CoreResourceStrings.resourceCulture);
            }
        }

        public static string PCP_Suction_Total_Vol_Flowrate_SN
        {
            [DebuggerNonUserCode]
            get
            {
                return CoreResourceStrings.ResourceManager.GetString(dh17u8.mf5ztghr("", 33929), CoreResourceStrings.resourceCulture);
            }
        }

        /// <summary>
        /// PCP_Torque and PCP_Torque_SN close the PCP_ names and follow the same single-call getter
        /// with no extra logic.
        /// </summary>
        public static string PCP_Torque
        {
            [DebuggerNonUserCode]
            get
            {
                return CoreResourceStrings.ResourceManager.GetString(dh17u8.mf5ztghr("", 28147), CoreResourceStrings.resourceCulture);
            }
        }

        public static string PCP_Torque_SN
        {
            [DebuggerNonUserCode]
            get
            {
                return CoreResourceStrings.ResourceManager.GetString(dh17u8.mf5ztghr("", 21907), CoreResourceStrings.resourceCulture);
            }
        }

        /// <summary>
        /// PerformanceCurveDatabaseMissingConnectionString and PerformanceCurveImportFailed only
        /// return stored message text; nothing here formats it, so any placeholders the text holds
        /// must be filled by the caller, for example with string.Format.
        /// </summary>
        public static string PerformanceCurveDatabaseMissingConnectionString
        {
            [DebuggerNonUserCode]
            get
            {
                return CoreResourceStrings.ResourceManager.GetString(dh17u8.mf5ztghr("", 60392), CoreResourceStrings.resourceCulture);
            }
        }

        /// <summary>
        /// Reading this property raises no error by itself; it yields the stored message, or null
        /// when the resources lack the entry.
        /// </summary>
        public static string PerformanceCurveImportFailed
        {
            [DebuggerNonUserCode]
            get
            {
                return CoreResourceStrings.ResourceManager.GetString(dh17u8.mf5ztghr("", 19974), CoreResourceStrings.resourceCulture);
            }
        }

        /// <summary>
        /// PhaseEnvelope_ErrorOccurred is fetched like every other message property, with no
        /// fallback text built in, so the returned value depends entirely on the resources for the
        /// active culture.
        /// </summary>
        public static string PhaseEnvelope_ErrorOccurred
        {
            [DebuggerNonUserCode]
            get
            {
                return CoreResourceStrings.ResourceManager.GetString(dh17u8.mf5ztghr("", 29053), CoreResourceStrings.resourceCulture);
            }
        }

        /// <summary>
        /// The three PipesimReaderHost properties are independent entries keyed by 51549, 51075 and
        /// 41085; nothing in this code relates those keys to each other.
        /// </summary>
        public static string PipesimReaderHostNotFound
        {
            [DebuggerNonUserCode]
            get
            {
                return CoreResourceStrings.ResourceManager.GetString(dh17u8.mf5ztghr("", 51549), CoreResourceStrings.resourceCulture);
            }
        }

        /// <summary>
        /// PipesimReaderHostNotInitialized is a separate entry from PipesimReaderHostNotFound, so a
        /// caller must choose the one that matches its own failure, since the getters do no checks.
        /// </summary>
        public static string PipesimReaderHostNotInitialized
        {
            [DebuggerNonUserCode]
            get
            {
                return CoreResourceStrings.ResourceManager.GetString(dh17u8.mf5ztghr("", 51075), CoreResourceStrings.resourceCulture);
            }
        }

        public static string PipesimReaderHostNotSpecified
        {
            [DebuggerNonUserCode]
            get
            {
                return CoreResourceStrings.ResourceManager.GetString(dh17u8.mf5ztghr("", 41085), CoreResourceStrings.resourceCulture);
            }
        }

        /// <summary>
        /// Each Plugin_ property is read fresh, so a caller that shows the same plugin message
        /// twice performs two lookups.
        /// </summary>
        public static string Plugin_CannotDeletePluginLibrary
        {
            [DebuggerNonUserCode]
            get
            {
                return CoreResourceStrings.ResourceManager.GetString(dh17u8.mf5ztghr("", 20962), CoreResourceStrings.resourceCulture);
            }
        }

        public static string Plugin_CopyLibraryFileError
        {
            [DebuggerNonUserCode]
            get
            {
                return CoreResourceStrings.ResourceManager.GetString(dh17u8.mf5ztghr("", 17180), CoreResourceStrings.resourceCulture);
            }
        }

        /// <summary>
        /// Plugin_LibraryFileAlreadyExists and Plugin_PluginAlreadyRegistered are distinct entries
        /// keyed by 60467 and 35481, even though both name an already-present item.
        /// </summary>
        public static string Plugin_LibraryFileAlreadyExists
        {
            [DebuggerNonUserCode]
            get
            {
                return CoreResourceStrings.ResourceManager.GetString(dh17u8.mf5ztghr("", 60467), CoreResourceStrings.resourceCulture);
            }
        }

        public static string Plugin_LoadPluginError
        {
            [DebuggerNonUserCode]
            get
            {
                return CoreResourceStrings.ResourceManager.GetString(dh17u8.mf5ztghr("", 30771), CoreResourceStrings.resourceCulture);
            }
        }

        public static string Plugin_PluginAlreadyRegistered
        {
            [DebuggerNonUserCode]
            get
            {
                return CoreResourceStrings.ResourceManager.GetString(dh17u8.mf5ztghr("", 35481), CoreResourceStrings.resourceCulture);
            }
        }

        /// <summary>
        /// Plugin_PluginSuccessfullyRegistered and Plugin_PluginSuccessfullyUnregistered use keys
        /// built from 12971 and 49753; the names share a prefix, but nothing in the keys follows
        /// from the names.
        /// </summary>
        public static string Plugin_PluginSuccessfullyRegistered
        {
            [DebuggerNonUserCode]
            get
            {
                return CoreResourceStrings.ResourceManager.GetString(dh17u8.mf5ztghr("", 12971), CoreResourceStrings.resourceCulture);
            }
        }

        public static string Plugin_PluginSuccessfullyUnregistered
        {
            [DebuggerNonUserCode]
            get
            {
                return CoreResourceStrings.ResourceManager.GetString(dh17u8.mf5ztghr("", 49753), CoreResourceStrings.resourceCulture);
            }
        }

        /// <summary>
        /// The six PointCompletionType_ properties each return one display label and hold no
        /// mapping from any enum value, so code that picks a label by case must make that choice
        /// itself.
        /// </summary>
        public static string PointCompletionType_FracPack
        {
            [DebuggerNonUserCode]
            get
            {
                return CoreResourceStrings.ResourceManager.GetString(dh17u8.mf5ztghr("", 55683), CoreResourceStrings.resourceCulture);
            }
        }

        public static string PointCompletionType_GravelPackedAndPerforated
        {
            [DebuggerNonUserCode]
            get
            {
                return CoreResourceStrings.ResourceManager.GetString(dh17u8.mf5ztghr("", 10451), CoreResourceStrings.resourceCulture);
            }
        }

        /// <summary>
        /// PointCompletionType_None is still a real lookup keyed by 53563, so even the
        /// no-completion case can return null when its entry is missing, rather than a built-in
        /// default.
        /// </summary>
        public static string PointCompletionType_None
        {
            [DebuggerNonUserCode]
            get
            {
                return CoreResourceStrings.ResourceManager.GetString(dh17u8.mf5ztghr("", 53563), CoreResourceStrings.resourceCulture);
            }
        }

        public static string PointCompletionType_OpenHole
        {
            [DebuggerNonUserCode]
            get
            {
                return CoreResourceStrings.ResourceManager.GetString(dh17u8.mf5ztghr("", 45963), CoreResourceStrings.resourceCulture);
            }
        }

        public static string PointCompletionType_OpenHoleGravelPack
        {
            [DebuggerNonUserCode]
            get
            {
                return CoreResourceStrings.ResourceManager.GetString(dh17u8.mf5ztghr("", 28661), CoreResourceStrings.resourceCulture);
            }
        }

        public static string PointCompletionType_Perforated
        {
            [DebuggerNonUserCode]
            get
            {
                return CoreResourceStrings.ResourceManager.GetString(dh17u8.mf5ztghr("", 12936), CoreResourceStrings.resourceCulture);
            }
        }

        /// <summary>
        /// Position, Power and Pressure carry no prefix, yet they are read exactly like the
        /// prefixed names and share only ResourceManager and resourceCulture with them.
        /// </summary>
        public static string Position
        {
            [DebuggerNonUserCode]
            get
            {
                return CoreResourceStrings.ResourceManager.GetString(dh17u8.mf5ztghr("", 43313), CoreResourceStrings.resourceCulture);
            }
        }

        public static string Power
        {
            [DebuggerNonUserCode]
            get
            {
                return CoreResourceStrings.ResourceManager.GetString(dh17u8.mf5ztghr("", 56282), CoreResourceStrings.resourceCulture);
            }
        }

        public static string Pressure
        {
            [DebuggerNonUserCode]
            get
            {
                return CoreResourceStrings.ResourceManager.GetString(dh17u8.mf5ztghr("", 6124), CoreResourceStrings.resourceCulture);
            }
        }

        /// <summary>
        /// PressureDifference, PressureDifferenceCritical and PressureDifferential are three
        /// separate entries despite similar names; choosing the wrong one still returns text
        /// without error, so a mix-up shows only in what the user reads.
        /// </summary>
        public static string PressureDifference
        {
            [DebuggerNonUserCode]
            get
            {
                return CoreResourceStrings.ResourceManager.GetString(dh17u8.mf5ztghr("", 57281), CoreResourceStrings.resourceCulture);
            }
        }

        public static string PressureDifferenceCritical
        {
            [DebuggerNonUserCode]
            get
            {
                return CoreResourceStrings.ResourceManager.GetString(dh17u8.mf5ztghr("", 17637), CoreResourceStrings.resourceCulture);
            }
        }

        public static string PressureDifferential
        {
            [DebuggerNonUserCode]
            get
            {
                return CoreResourceStrings.ResourceManager.GetString(dh17u8.mf5ztghr("", 64879), CoreResourceStrings.resourceCulture);
            }
        }

        public static string PressureDrop
        {
            [DebuggerNonUserCode]
            get
            {
                return CoreResourceStrings.ResourceManager.GetString(dh17u8.mf5ztghr("", 55858), CoreResourceStrings.resourceCulture);
            }
        }

        /// <summary>
        /// PressureRatio and PressureRatioCritical are keyed by 27661 and 43812 and are fetched
        /// independently of each other.
        /// </summary>
        public static string PressureRatio
        {
            [DebuggerNonUserCode]
            get
            {
                return CoreResourceStrings.ResourceManager.GetString(dh17u8.mf5ztghr("", 27661), CoreResourceStrings.resourceCulture);
            }
        }

        /// <summary>
        /// PressureRatio_Abbreviation is its own entry keyed by 57990 and is not derived by
        /// shortening the PressureRatio text, so the two can be translated separately.
        /// </summary>
        public static string PressureRatio_Abbreviation
        {
            [DebuggerNonUserCode]
            get
            {
                return CoreResourceStrings.ResourceManager.GetString(dh17u8.mf5ztghr("", 57990), CoreResourceStrings.resourceCulture);
            }
        }

        public static string PressureRatioCritical
        {
            [DebuggerNonUserCode]
            get
            {
                return CoreResourceStrings.ResourceManager.GetString(dh17u8.mf5ztghr("", 43812), CoreResourceStrings.resourceCulture);
            }
        }

        /// <summary>
        /// PressureReductionPerStage returns one label and performs no per-stage arithmetic; any
        /// stage count shown beside it comes from the caller.
        /// </summary>
        public static string PressureReductionPerStage
        {
            [DebuggerNonUserCode]
            get
            {
                return CoreResourceStrings.ResourceManager.GetString(dh17u8.mf5ztghr("", 63150), CoreResourceStrings.resourceCulture);
            }
        }

        public static string Production
        {
            [DebuggerNonUserCode]
            get
            {
                return CoreResourceStrings.ResourceManager.GetString(dh17u8.mf5ztghr("", 53296), CoreResourceStrings.resourceCulture);
            }
        }

        /// <summary>
        /// The ProgressMessage_ properties return fixed text for each workspace step; because every
        /// read performs a lookup, fetching one inside a tight progress loop repeats the GetString
        /// call each time.
        /// </summary>
        public static string ProgressMessage_CreatingWorkspace
        {
            [DebuggerNonUserCode]
            get
            {
                return CoreResourceStrings.ResourceManager.GetString(dh17u8.mf5ztghr("", 39477), CoreResourceStrings.resourceCulture);
            }
        }

        public static string ProgressMessage_OpeningWorkspace
        {
            [DebuggerNonUserCode]
            get
            {
                return CoreResourceStrings.ResourceManager.GetString(dh17u8.mf5ztghr("", 25260), CoreResourceStrings.resourceCulture);
            }
        }

        public static string ProgressMessage_RestoringWorkspaceState
        {
            [DebuggerNonUserCode]
            get
            {
                return CoreResourceStrings.ResourceManager.GetString(dh17u8.mf5ztghr("", 13354), CoreResourceStrings.resourceCulture);
            }
        }

        public static string ProgressMessage_UpgradingResults
        {
            [DebuggerNonUserCode]
            get
            {
                return CoreResourceStrings.ResourceManager.GetString(dh17u8.mf5ztghr("", 55407), CoreResourceStrings.resourceCulture);
            }
        }

        /// <summary>
        /// ProgressMessage_UpgradingWorkspace and ProgressMessage_UpgradingResults are separate
        /// entries, so a caller reporting both steps reads two keys, 26236 and 55407.
        /// </summary>
        public static string ProgressMessage_UpgradingWorkspace
        {
            [DebuggerNonUserCode]
            get
            {
                return CoreResourceStrings.ResourceManager.GetString(dh17u8.mf5ztghr("", 26236), CoreResourceStrings.resourceCulture);
            }
        }

        /// <summary>
        /// Every PUMP_ESP_ quantity here comes as a base name and an _SN partner, and each pair
        /// uses two unrelated integers, for example 63109 and 38398 for DeltaP.
        /// </summary>
        public static string PUMP_ESP_DeltaP
        {
            [DebuggerNonUserCode]
            get
            {
                return CoreResourceStrings.ResourceManager.GetString(dh17u8.mf5ztghr("", 63109), CoreResourceStrings.resourceCulture);
            }
        }

        public static string PUMP_ESP_DeltaP_SN
        {
            [DebuggerNonUserCode]
            get
            {
                return CoreResourceStrings.ResourceManager.GetString(dh17u8.mf5ztghr("", 38398), CoreResourceStrings.resourceCulture);
            }
        }

        public static string PUMP_ESP_DeltaT
        {
            [DebuggerNonUserCode]
            get
            {
                return CoreResourceStrings.ResourceManager.GetString(dh17u8.mf5ztghr("", 17846), CoreResourceStrings.resourceCulture);
            }
        }

        public static string PUMP_ESP_DeltaT_SN
        {
            [DebuggerNonUserCode]
            get
            {
                return CoreResourceStrings.ResourceManager.GetString(dh17u8.mf5ztghr("", 28619), CoreResourceStrings.resourceCulture);
            }
        }

        public static string PUMP_ESP_Discharge_Pressure
        {
            [DebuggerNonUserCode]
            get
            {
                return CoreResourceStrings.ResourceManager.GetString(dh17u8.mf5ztghr("", 59064), CoreResourceStrings.resourceCulture);
            }
        }

        public static string PUMP_ESP_Discharge_Pressure_SN
        {
            [DebuggerNonUserCode]
            get
            {
                // Unlike most neighbours, this call passes a literal string with the integer 983,
                // yet the key is still only the value mf5ztghr returns, and the getter handles it
                // like every other.
                return CoreResourceStrings.ResourceManager.GetString(dh17u8.mf5ztghr("·\u0382Κ·ΈΒ΄·ΈΓξΤδοζΥΰβΈ·ΥβΤΤ\u03A2ΥβΈ΄Ι", 983), CoreResourceStrings.resourceCulture);
            }
        }

        public static string PUMP_ESP_Efficiency
        {
            [DebuggerNonUserCode]
            get
            {
                return CoreResourceStrings.ResourceManager.GetString(dh17u8.mf5ztghr("", 59591), CoreResourceStrings.resourceCulture);
            }
        }

        /// <summary>
        /// The _factor entries for efficiency, flowrate, head and power each return their own text
        /// and are not built by appending to the base label, so PUMP_ESP_Efficiency_factor can read
        /// differently from PUMP_ESP_Efficiency.
        /// </summary>
        public static string PUMP_ESP_Efficiency_factor
        {
            [DebuggerNonUserCode]
            get
            {
                return CoreResourceStrings.ResourceManager.GetString(dh17u8.mf5ztghr("", 64844), CoreResourceStrings.resourceCulture);
            }
        }

        public static string PUMP_ESP_Efficiency_factor_SN
        {
            [DebuggerNonUserCode]
            get
            {
                return CoreResourceStrings.ResourceManager.GetString(dh17u8.mf5ztghr("", 58099), CoreResourceStrings.resourceCulture);
            }
        }

        public static string PUMP_ESP_Efficiency_SN
        {
            [DebuggerNonUserCode]
            get
            {
                return CoreResourceStrings.ResourceManager.GetString(dh17u8.mf5ztghr("", 14152), CoreResourceStrings.resourceCulture);
            }
        }

        public static string PUMP_ESP_Flowrate_factor
        {
            [DebuggerNonUserCode]
            get
            {
                return CoreResourceStrings.ResourceManager.GetString(dh17u8.mf5ztghr("", 59541), CoreResourceStrings.resourceCulture);
            }
        }

        public static string PUMP_ESP_Flowrate_factor_SN
        {
            [DebuggerNonUserCode]
            get
            {
                return CoreResourceStrings.ResourceManager.GetString(dh17u8.mf5ztghr("", 39819), CoreResourceStrings.resourceCulture);
            }
        }

        /// <summary>
        /// PUMP_ESP_Head is keyed by 2646 and PUMP_ESP_Head_factor by 19546, and the two are
        /// fetched in separate calls.
        /// </summary>
        public static string PUMP_ESP_Head
        {
            [DebuggerNonUserCode]
            get
            {
                return CoreResourceStrings.ResourceManager.GetString(dh17u8.mf5ztghr("", 2646), CoreResourceStrings.resourceCulture);
            }
        }

        public static string PUMP_ESP_Head_factor
        {
            [DebuggerNonUserCode]
            get
            {
                return CoreResourceStrings.ResourceManager.GetString(dh17u8.mf5ztghr("", 19546), CoreResourceStrings.resourceCulture);
            }
        }

        public static string PUMP_ESP_Head_factor_SN
        {
            [DebuggerNonUserCode]
            get
            {
                return CoreResourceStrings.ResourceManager.GetString(dh17u8.mf5ztghr("", 22345), CoreResourceStrings.resourceCulture);
            }
        }

        public static string PUMP_ESP_Head_SN
        {
            [DebuggerNonUserCode]
            get
            {
                // As with PUMP_ESP_Discharge_Pressure_SN, this key comes from a literal first
                // argument with the integer 935, and the text still flows through GetString with
                // resourceCulture.
                return CoreResourceStrings.ResourceManager.GetString(dh17u8.mf5ztghr("ϷϲϪϷϸϢϴϷϸϯςφσϸϴϩ", 935), CoreResourceStrings.resourceCulture);
            }
        }

        public static string PUMP_ESP_Power
        {
            [DebuggerNonUserCode]
            get
            {
                return CoreResourceStrings.ResourceManager.GetString(dh17u8.mf5ztghr("", 28532), CoreResourceStrings.resourceCulture);
            }
        }

        public static string PUMP_ESP_Power_factor
        {
            [DebuggerNonUserCode]
            get
            {
                return CoreResourceStrings.ResourceManager.GetString(dh17u8.mf5ztghr("", 25165), CoreResourceStrings.resourceCulture);
            }
        }

        public static string PUMP_ESP_Power_factor_SN
        {
            [DebuggerNonUserCode]
            get
            {
                return CoreResourceStrings.ResourceManager.GetString(dh17u8.mf5ztghr("", 6692), CoreResourceStrings.resourceCulture);
            }
        }

        public static string PUMP_ESP_Power_SN
        {
            [DebuggerNonUserCode]
            get
            {
                return CoreResourceStrings.ResourceManager.GetString(dh17u8.mf5ztghr("", 64027), CoreResourceStrings.resourceCulture);
            }
        }

        public static string PUMP_ESP_Speed
        {
            [DebuggerNonUserCode]
            get
            {
                return CoreResourceStrings.ResourceManager.GetString(dh17u8.mf5ztghr("", 46398), CoreResourceStrings.resourceCulture);
            }
        }

        public static string PUMP_ESP_Speed_SN
        {
            [DebuggerNonUserCode]
            get
            {
                return CoreResourceStrings.ResourceManager.GetString(dh17u8.mf5ztghr("", 16901), CoreResourceStrings.resourceCulture);
            }
        }

        /// <summary>
        /// PUMP_ESP_Stages returns a label only; the stage count itself is not part of this text
        /// and must be supplied by the caller.
        /// </summary>
        public static string PUMP_ESP_Stages
        {
            [DebuggerNonUserCode]
            get
            {
                return CoreResourceStrings.ResourceManager.GetString(dh17u8.mf5ztghr("", 4632), CoreResourceStrings.resourceCulture);
            }
        }

        public static string PUMP_ESP_Stages_SN
        {
            [DebuggerNonUserCode]
            get
            {
                return CoreResourceStrings.ResourceManager.GetString(dh17u8.mf5ztghr("", 2776), CoreResourceStrings.resourceCulture);
            }
        }

        public static string PUMP_ESP_Suction_Pressure
        {
            [DebuggerNonUserCode]
            get
            {
                return CoreResourceStrings.ResourceManager.GetString(dh17u8.mf5ztghr("", 51236), CoreResourceStrings.resourceCulture);
            }
        }

        public static string PUMP_ESP_Suction_Pressure_SN
        {
            [DebuggerNonUserCode]
            get
            {
                return CoreResourceStrings.ResourceManager.GetString(dh17u8.mf5ztghr("", 8704), CoreResourceStrings.resourceCulture);
            }
        }

        public static string PUMP_ESP_Suction_Total_Vol_Flowrate
        {
            [DebuggerNonUserCode]
            get
            {
                return CoreResourceStrings.ResourceManager.GetString(dh17u8.mf5ztghr("", 2566), CoreResourceStrings.resourceCulture);
            }
        }

        public static string PUMP_ESP_Suction_Total_Vol_Flowrate_SN
        {
            [DebuggerNonUserCode]
            get
            {
                return CoreResourceStrings.ResourceManager.GetString(dh17u8.mf5ztghr("", 34877), CoreResourceStrings.resourceCulture);
            }
        }

        /// <summary>
        /// PUMP_ESP_Suction_Vol_Fraction_Gas and its _SN partner, keyed by 50234 and 2098, end the
        /// PUMP_ESP_ names.
        /// </summary>
        public static string PUMP_ESP_Suction_Vol_Fraction_Gas
        {
            [DebuggerNonUserCode]
            get
            {
                return CoreResourceStrings.ResourceManager.GetString(dh17u8.mf5ztghr("", 50234), CoreResourceStrings.resourceCulture);
            }
        }

        public static string PUMP_ESP_Suction_Vol_Fraction_Gas_SN
        {
            [DebuggerNonUserCode]
            get
            {
                return CoreResourceStrings.ResourceManager.GetString(dh17u8.mf5ztghr("", 2098), CoreResourceStrings.resourceCulture);
            }
        }

        /// <summary>
        /// PumpEfficiency and PumpPower are separate from PUMP_ESP_Efficiency and PUMP_ESP_Power,
        /// with keys from 16578 and 47115, so editing one entry's translation leaves the other
        /// unchanged.
        /// </summary>
        public static string PumpEfficiency
        {
            [DebuggerNonUserCode]
            get
            {
                return CoreResourceStrings.ResourceManager.GetString(dh17u8.mf5ztghr("", 16578), CoreResourceStrings.resourceCulture);
            }
        }

        public static string PumpPower
        {
            [DebuggerNonUserCode]
            get
            {
                return CoreResourceStrings.ResourceManager.GetString(dh17u8.mf5ztghr("", 47115), CoreResourceStrings.resourceCulture);
            }
        }

        /// <summary>
        /// PVTFileReadError is message text, while PVTFluidSupport and PVTFluidType are labels; all
        /// three are fetched the same way, and none touches any file.
        /// </summary>
        public static string PVTFileReadError
        {
            [DebuggerNonUserCode]
            get
            {
                return CoreResourceStrings.ResourceManager.GetString(dh17u8.mf5ztghr("", 65499), CoreResourceStrings.resourceCulture);
            }
        }

        public static string PVTFluidSupport
        {
            [DebuggerNonUserCode]
            get
            {
                return CoreResourceStrings.ResourceManager.GetString(dh17u8.mf5ztghr("", 7716), CoreResourceStrings.resourceCulture);
            }
        }

        public static string PVTFluidType
        {
            [DebuggerNonUserCode]
            get
            {
                return CoreResourceStrings.ResourceManager.GetString(dh17u8.mf5ztghr("", 53284), CoreResourceStrings.resourceCulture);
            }
        }

        /// <summary>
        /// A property added to this list should keep the same getter shape, reading through
        /// CoreResourceStrings.ResourceManager with resourceCulture, so that it follows the same
        /// culture as the rest.
        /// </summary>
        public static string RateType
        {
            [DebuggerNonUserCode]
            get
            {
                // If resourceCulture is null, a standard ResourceManager.GetString uses the
                // calling thread's current UI culture, so the same read can return different text
                // on threads with different UI cultures.
                return CoreResourceStrings.ResourceManager.GetString(dh17u8.mf5ztghr("", 37549), CoreResourceStrings.resourceCulture);
            }
        }
    }
}
