/*
 * Gives managed property access to a native completion_main_type record that is passed to native
 * completion code. Each property reads or writes a field of the wrapped NativeStructure directly,
 * so there is no separate managed copy to keep in sync. Text fields are held as char arrays and
 * converted with PsUtilities. Enum fields are stored as their description strings through
 * EnumHelper, CalculationType is stored as a plain int, and nested records are exposed whole. The
 * layer data is wrapped once at construction.
 */
namespace PipesimCSLink
{
    public class PsCompletionData : NativeStructureWrapper<completion_main_type>
    {
        #region constructor

        public PsCompletionData()
            : base(new completion_main_type())
        {
            // The layer wrapper is built from the bdata member of the fresh native record and,
            // having a private setter, is not replaced later from outside this class.
            CompletionLayerData = new PsCompletionLayerData(NativeStructure.bdata);
        }
        #endregion

        #region properties

        public string Label
        {
            get => PsUtilities.CharArrayToString(NativeStructure.label);
            // The setter writes into the existing label array instead of assigning a new one.
            set => PsUtilities.StringToCharArray(value, NativeStructure.label);
        }

        public CompletionTypes CompletionType
        {
            // The enum is round-tripped through its description text: the setter stores
            // EnumHelper.GetDescription of the value, and the getter maps the stored text back
            // with FromStringDescription; FlowRateType, CompletionEnthalpyBalanceType,
            // WellCompletionType and FlowControlValveShutInMode follow the same pattern.
            get => EnumHelper.FromStringDescription<CompletionTypes>(PsUtilities.CharArrayToString(NativeStructure.completion_type));
            set => PsUtilities.StringToCharArray(EnumHelper.GetDescription<CompletionTypes>(value), NativeStructure.completion_type);
        }

        public double WellStaticReservoirPressure
        {
            get => NativeStructure.Pws;
            set => NativeStructure.Pws = value;
        }

        public double WellFlowingBottomHolePressure
        {
            get => NativeStructure.Pwf;
            set => NativeStructure.Pwf = value;
        }

        public double FlowRate
        {
            get => NativeStructure.Q;
            set => NativeStructure.Q = value;
        }

        public FlowrateTypes FlowRateType
        {
            get => EnumHelper.FromStringDescription<FlowrateTypes>(PsUtilities.CharArrayToString(NativeStructure.rtype));
            set => PsUtilities.StringToCharArray(EnumHelper.GetDescription<FlowrateTypes>(value), NativeStructure.rtype);
        }

        public CompletionCalculationTypes CalculationType
        {
            // Stored as a plain int; the cast accepts any int, including values with no named enum
            // member.
            get => (CompletionCalculationTypes)NativeStructure.ctype;
            set => NativeStructure.ctype = (int)value;
        }

        public bool IsInjecting
        {
            get => NativeStructure.injecting;
            set => NativeStructure.injecting = value;
        }

        public bool IsBelowBubblePointCorrection
        {
            get => NativeStructure.ifpbpc;
            set => NativeStructure.ifpbpc = value;
        }

        public bool IsStreamConed
        {
            get => NativeStructure.stream_is_coned;
            set => NativeStructure.stream_is_coned = value;
        }

        public string LayerCurveName
        {
            get => PsUtilities.CharArrayToString(NativeStructure.label);
            set => PsUtilities.StringToCharArray(value, NativeStructure.label);
        }

        public CompletionEnthalpyBalanceTypes CompletionEnthalpyBalanceType
        {
            get => EnumHelper.FromStringDescription<CompletionEnthalpyBalanceTypes>
                       (PsUtilities.CharArrayToString(NativeStructure.completion_hbal));
            set => PsUtilities.StringToCharArray(EnumHelper.GetDescription<CompletionEnthalpyBalanceTypes>(value),
                                                 NativeStructure.completion_hbal);
        }

        public WellCompletionTypes WellCompletionType
        {
            get => EnumHelper.FromStringDescription<WellCompletionTypes>(PsUtilities.CharArrayToString(NativeStructure.WCETYP));
            set => PsUtilities.StringToCharArray(EnumHelper.GetDescription<WellCompletionTypes>(value), NativeStructure.WCETYP);
        }

        public bool IsPermeabilityTableActive
        {
            get => NativeStructure.ifp_permtab;
            set => NativeStructure.ifp_permtab = value;
        }

        public bool IsFlowControlValvePresent
        {
            get => NativeStructure.fcv_present;
            set => NativeStructure.fcv_present = value;
        }

        public FlowControlValveShutInModes FlowControlValveShutInMode
        {
            get => EnumHelper.FromStringDescription<FlowControlValveShutInModes>
                       (PsUtilities.CharArrayToString(NativeStructure.fcv_shutin_mode));
            set => PsUtilities.StringToCharArray(EnumHelper.GetDescription<FlowControlValveShutInModes>(value),
                                                 NativeStructure.fcv_shutin_mode);
        }

        /// <summary>
        /// A handle stored as a plain int; this class does not check or resolve it.
        /// </summary>
        public int FlowControlValveHandle
        {
            get => NativeStructure.fcv_handle;
            set => NativeStructure.fcv_handle = value;
        }

        public completion_wcoption_type WellCompletionOptionsData
        {
            // Nested records are read and assigned whole; the setter replaces the entire
            // sub-record held in the native structure.
            get => NativeStructure.WCOPTION;
            set => NativeStructure.WCOPTION = value;
        }

        public completion_fcv_type FlowControlValveData
        {
            get => NativeStructure.FCV;
            set => NativeStructure.FCV = value;
        }

        public completion_ifp_type InflowPerformanceData
        {
            get => NativeStructure.IFP;
            set => NativeStructure.IFP = value;
        }

        public completion_horwell_type HorizontalWellData
        {
            get => NativeStructure.horwell;
            set => NativeStructure.horwell = value;
        }

        public completion_permtab_type PermeabilityTableData
        {
            get => NativeStructure.permtab;
            set => NativeStructure.permtab = value;
        }

        public completion_construction_data_type ConstructionData
        {
            get => NativeStructure.construction_data;
            set => NativeStructure.construction_data = value;
        }

        public PsCompletionLayerData CompletionLayerData { get; private set; }

        public completion_etc_data_type EtcData
        {
            get => NativeStructure.etc;
            set => NativeStructure.etc = value;
        }

        public nint LayerCurveAddress
        {
            // A pointer-sized native address held as nint and passed through unchanged.
            get => NativeStructure.p_layer_curve;
            set => NativeStructure.p_layer_curve = value;
        }
        #endregion
    }
}
