/*
 * Loads the native simulator library, binds its shared entry points and then loads each component
 * wrapper in a fixed order, recording overall success in IsDllLoaded. Native error messages arrive
 * through a callback registered during Load and are republished on an Rx subject that callers
 * observe through OnNoteOfErrorMessage; subscriptions they register are disposed on Unload. The
 * class also serves as a factory for component wrappers and for lazily created, shared fluid
 * factories. It tracks unmanaged integer handles allocated per fluid model type so that Unload can
 * free any still outstanding before the library itself is unloaded.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Reactive.Linq;
using System.Reactive.Subjects;
using System.Runtime.InteropServices;

namespace PipesimCSLink
{
    public class PsLink : NativeDllWrapper
    {
        private delegate void BjaqLoggerEnd();

        private delegate void BjaqLoggerStart([In] string filename);

        private delegate void ClearAll();

        /// <summary>
        /// Signature the native side uses to report errors; errnum and severity arrive by
        /// reference, and ErrorCallback is the managed method registered for it.
        /// </summary>
        private delegate void DoErrorMessageCallBack(string location, ref int errnum, ref int severity, string message);

        private delegate void EmanResetTally();

        private delegate void EtcSetupC([In] int attribID, [In] int value);

        /// <summary>
        /// Each initializer takes an object the caller has already created and lets native code
        /// write starting values into it, returning a status in ierr.
        /// </summary>
        private delegate void InitializeCentrFmdResultCurveType([Out] centr_fmd_result_curve_type cdata, out int ierr);
        private delegate void InitializeCentrFmdcType([Out] centr_fmdc_type cdata, out int ierr);
        private delegate void InitializeCharacterisationControlType([Out] characterisation_control_type cdata, out int ierr);

        private delegate void InitializeChokeResultsType([Out] choke_results_type chokeResults, out int ierr);

        private delegate void InitializeChokeType([Out] choke_type chokeData, out int ierr);

        private delegate void InitializeCompletionIprResultsType([Out] completion_ipr_results_type cdata, out int ierr);

        private delegate void InitializeCompletionMainType([In][Out] completion_main_type cdata, out int ierr);

        private delegate void InitializeCompletionResultsType([In][Out] completion_results_type cdata, out int ierr);

        private delegate void InitializeFmanStreamType([Out] fman_stream_type stream, out int ierr);

        private delegate void InitializeFmdResultsType([Out] fmd_results_type cdata, out int ierr);

        private delegate void InitializePespType([Out] pesp_type pesp, out int ierr);

        /// <summary>
        /// Unlike the other initializers this one takes its argument by ref, so whatever the native
        /// call writes reaches the caller's variable.
        /// </summary>
        private delegate void InitializePipeCoatingType([In] [Out] ref pipe_coating_type cdata, out int ierr);

        private delegate void InitializePipeCSectorType([In][Out] pipe_c_sector_type cdata, out int ierr);

        private delegate void InitializePipeDetailedHeatTransferDataType([In] [Out] pipe_detailed_heat_transfer_data_type cdata, out int ierr);

        private delegate void InitializePipeResultsType([In] [Out] pipe_results_type cdata, out int ierr);

        private delegate void InitializePipeSectionType([Out] pipe_section_type cdata, out int ierr);

        private delegate void InitializePipeSegmentResultsType([In] [Out] pipe_segment_results_type cdata, out int ierr);

        private delegate void InitializeVisFactType([Out] visfact_type cdata, out int ierr);

        private delegate void Initialize_velroren_al_vcf_CoeffsType([Out] velroren_al_vcf_coeffs_type cdata, out int ierr);

        /// <summary>
        /// pCallback is a raw function pointer rather than a delegate; psimc_set_callback always
        /// passes the text NoteOfErrorMessage as iname, and rcode reports the native result.
        /// </summary>
        private delegate void PsimcSetCallback([In] string iname, [In] IntPtr pCallback, out int rcode);

        /// <summary>
        /// One set of allocated handle pointers per fluid model type, using ConcurrentDictionary
        /// keys as the set and ignoring the bool values. Only BlackOil and Compositional have
        /// entries, so any other FluidModelTypes value makes the indexer throw KeyNotFoundException
        /// in the handle methods.
        /// </summary>
        static readonly Dictionary<FluidModelTypes, ConcurrentDictionary<IntPtr, bool>> FluidHandleLists =
            new Dictionary<FluidModelTypes, ConcurrentDictionary<IntPtr, bool>>
            {
                {FluidModelTypes.BlackOil, new ConcurrentDictionary<IntPtr, bool>()},
                {FluidModelTypes.Compositional, new ConcurrentDictionary<IntPtr, bool>()}
            };

        /// <summary>
        /// Created on first request by the GetPs*FluidFactory methods and then returned to every
        /// later caller.
        /// </summary>
        static PsBlackOilFluidFactory _blackOilFluidFactory;
        static PsCompositionalFluidFactory _compositionalFluidFactory;

        /// <summary>
        /// Subscriptions handed over through RegisterSubscription, kept so that
        /// DisposeAllSubscriptions can end them all at once.
        /// </summary>
        static readonly List<IDisposable> ErrorCallbackSubscriptions = new List<IDisposable>();

        /// <summary>
        /// The callback delegate is held in a static field and a GCHandle so the garbage collector
        /// cannot reclaim it while native code still holds the function pointer made from it.
        /// </summary>
        static DoErrorMessageCallBack _errorCallback;
        static GCHandle _errorCallbackHandle;
        /// <summary>
        /// Single stream carrying both native error callbacks and managed ReportErrorAsMessage
        /// calls.
        /// </summary>
        static readonly Subject<ErrorCallbackEventArgs> _onNoteOfErrorMessage = new Subject<ErrorCallbackEventArgs>();
        static ClearAll _clearAll;
        static InitializePespType _initializePespType;
        static InitializeFmanStreamType _initializeFmanStreamType;
        static InitializeFmdResultsType _initializeFmdResultsType;
        static InitializeCentrFmdcType _initializeCentrFmdcType;
        static InitializeCentrFmdResultCurveType _initializeCentrFmdResultCurveType;
        static InitializeVisFactType _initializeVisFactType;
        static InitializePipeSectionType _initializePipeSectionType;
        static InitializePipeDetailedHeatTransferDataType _initializePipeDetailedHeatTransferDataType;
        static InitializePipeSegmentResultsType _initializePipeSegmentResultsType;
        static InitializePipeCSectorType _initializePipeCSectorType;
        static InitializePipeResultsType _initializePipeResultsType;
        static InitializePipeCoatingType _initializePipeCoatingType;
        static InitializeCompletionMainType _initializeCompletionMainType;
        static InitializeCompletionResultsType _initializeCompletionResultsType;
        static InitializeChokeType _initializeChokeType;
        static InitializeCharacterisationControlType _initializeCharacterisationControlType;
        static InitializeCompletionIprResultsType _initializeCompletionIprResultsType;
        static InitializeChokeResultsType _initializeChokeResultsType;
        static Initialize_velroren_al_vcf_CoeffsType _initialize_velroren_al_vcf_coeffs_type;
        static EtcSetupC _etcSetupC;
        static BjaqLoggerStart _bjaqLoggerStart;
        static BjaqLoggerEnd _bjaqLoggerEnd;
        static PsimcSetCallback _psimcSetCallback;
        static EmanResetTally _emanResetTally;

        /// <summary>
        /// Looks for the library in the process's current working directory.
        /// </summary>
        public static void Load()
        {
            Load(Directory.GetCurrentDirectory());
        }

        public static void Load(string dllDirectory)
        {
            // A failed LoadDll leaves every entry point unbound; a repeat call after a successful
            // load returns before rebinding anything.
            if (!LoadDll(dllDirectory)) return;

            if (IsLoaded) return;

            _clearAll = GetMethod<ClearAll>("clink_clear_all");

            _initializePespType = GetMethod<InitializePespType>("initialize_pesp_type");
            _initializeFmdResultsType = GetMethod<InitializeFmdResultsType>("initialize_fmd_results_type");
            _initializeCentrFmdcType = GetMethod<InitializeCentrFmdcType>("initialize_centr_fmdc_type");
            _initializeCentrFmdResultCurveType = GetMethod<InitializeCentrFmdResultCurveType>("initialize_centr_fmd_result_curve_type");
            _initializeVisFactType = GetMethod<InitializeVisFactType>("initialize_visfact_type");

            _initializeFmanStreamType = GetMethod<InitializeFmanStreamType>("initialize_fman_stream_type");

            _initializePipeSectionType = GetMethod<InitializePipeSectionType>("initialize_pipe_section_type");
            _initializePipeDetailedHeatTransferDataType = GetMethod<InitializePipeDetailedHeatTransferDataType>("initialize_pipe_detailed_heat_transfer_data_type");
            _initializePipeSegmentResultsType = GetMethod<InitializePipeSegmentResultsType>("initialize_pipe_segment_results_type");
            _initializePipeCSectorType = GetMethod<InitializePipeCSectorType>("initialize_pipe_c_sector_type");
            _initializePipeResultsType = GetMethod<InitializePipeResultsType>("initialize_pipe_results_type");
            _initializePipeCoatingType = GetMethod<InitializePipeCoatingType>("initialize_pipe_coating_type");

            _initializeCompletionMainType = GetMethod<InitializeCompletionMainType>("initialize_completion_main_type");
            _initializeCompletionResultsType = GetMethod<InitializeCompletionResultsType>("initialize_completion_results_type");
            _initializeCompletionIprResultsType = GetMethod<InitializeCompletionIprResultsType>("initialize_completion_ipr_results_type");
            _initializeCharacterisationControlType = GetMethod<InitializeCharacterisationControlType>("initialize_characterisation_control_type");

            _initializeChokeType = GetMethod<InitializeChokeType>("initialize_choke_type");
            _initializeChokeResultsType = GetMethod<InitializeChokeResultsType>("initialize_choke_results_type");

            _initialize_velroren_al_vcf_coeffs_type = GetMethod<Initialize_velroren_al_vcf_CoeffsType>("initialize_velroren_al_vcf_coeffs_type");

            _etcSetupC = GetMethod<EtcSetupC>("etc_setup_c");
            _bjaqLoggerStart = GetMethod<BjaqLoggerStart>("bjaq_logger_start_c");
            _bjaqLoggerEnd = GetMethod<BjaqLoggerEnd>("bjaq_logger_end_c");
            _psimcSetCallback = GetMethod<PsimcSetCallback>("psimc_set_callback");
            _emanResetTally = GetMethod<EmanResetTally>("eman_reset_tally_c");

            // The delegate is stored and given a GCHandle before its function pointer goes to
            // native code, and a non-zero registration rcode goes to ExceptionHelper before any
            // component is loaded.
            _errorCallback = ErrorCallback;
            _errorCallbackHandle = GCHandle.Alloc(_errorCallback);
            psimc_set_callback(_errorCallback, out var rcode);
            ExceptionHelper.ThrowIfNonZero(rcode, "psimc_set_callback failed!");

            // The && chain stops at the first component whose Load returns false, leaving the
            // later ones unloaded and IsDllLoaded false; IsDllLoaded becomes true only when all
            // seven succeed.
            IsDllLoaded =
                PsFmd.Load(dllDirectory) &&
                PsBlackOil.Load(dllDirectory) &&
                PsFluidMan.Load(dllDirectory) &&
                PsPipe.Load(dllDirectory) &&
                PsCompletion.Load(dllDirectory) &&
                PsChoke.Load(dllDirectory) &&
                PsCompositional.Load(dllDirectory);
        }

        public static void Unload()
        {
            // Release order is the callback handle, then observer subscriptions, then every
            // tracked fluid handle, and the library last; the fluid handle blocks come from
            // AllocHGlobal, not from the library.
            _errorCallbackHandle.Free();
            DisposeAllSubscriptions();
            ReleaseAllFluidHandlePtr();
            UnloadDll();
        }

        /// <summary>
        /// Reflects IsDllLoaded, which Load assigns only after the component loads in its chain
        /// have been attempted.
        /// </summary>
        public static bool IsLoaded => IsDllLoaded;

        public static IPsFmd CreateFmdComponent()
        {
            // Each call returns a new PsFmd; the native entry points it uses are static and shared
            // by all instances.
            return new PsFmd();
        }

        public static IPsFluidMan CreateFluidManComponent()
        {
            return new PsFluidMan();
        }

        public static IPsBlackOilFluidFactory GetBlackOilFluidFactory()
        {
            return GetPsBlackOilFluidFactory();
        }

        internal static PsBlackOilFluidFactory GetPsBlackOilFluidFactory()
        {
            // The first call builds the factory from a new PsBlackOil and PsFluidMan, and every
            // later call returns that same instance.
            return _blackOilFluidFactory ?? (_blackOilFluidFactory = new PsBlackOilFluidFactory(new PsBlackOil(), new PsFluidMan()));
        }

        public static IPsCompositionalFluidFactory GetCompositionalFluidFactory(
            CharacterizationControlSettings settings)
        {
            // Settings are applied to the shared factory instance, so they replace the
            // CharacterizationControl seen by every other holder of that factory.
            var factory = GetCompositionalFluidFactory();
            factory.CharacterizationControl = settings;

            return factory;
        }

        public static IPsCompositionalFluidFactory GetCompositionalFluidFactory()
        {
            return GetPsCompositionalFluidFactory();
        }

        internal static PsCompositionalFluidFactory GetPsCompositionalFluidFactory()
        {
            return _compositionalFluidFactory ?? (_compositionalFluidFactory = new PsCompositionalFluidFactory(new PsCompositional(), new PsFluidMan()));
        }

        public static IPsFluidFactory GetFluidFactory(FluidModelTypes fluidType)
        {
            return GetPsFluidFactory(fluidType);
        }

        internal static PsFluidFactory GetPsFluidFactory(FluidModelTypes fluidType)
        {
            // Only BlackOil and Compositional are mapped; any other value throws
            // NotImplementedException.
            if (fluidType == FluidModelTypes.BlackOil) return GetPsBlackOilFluidFactory();
            
            if (fluidType == FluidModelTypes.Compositional) return GetPsCompositionalFluidFactory();

            throw new NotImplementedException("Fluid type not implemented yet.");
        }

        public static IPsPipe CreatePipeComponent()
        {
            return new PsPipe();
        }

        public static IPsCompletion CreateCompletionComponent()
        {
            return new PsCompletion();
        }

        public static IPsChoke CreateChokeComponent()
        {
            return new PsChoke();
        }
        public static IPsFluidStream CreateFluidStream()
        {
            return new PsFluidStream();
        }

        public static IPsFluidStream CreateFluidStream(IPsFluidStreamCommon stream)
        {
            return new PsFluidStream(stream);
        }

        public static void clink_clear_all()
        {
            // Calls the native clear routine directly, so Load must already have bound the entry
            // point.
            _clearAll();
        }

        /// <summary>
        /// AsObservable hides the subject, so subscribers can observe messages but cannot push
        /// their own into the stream.
        /// </summary>
        public static IObservable<ErrorCallbackEventArgs> OnNoteOfErrorMessage => _onNoteOfErrorMessage.AsObservable();

        public static void RegisterSubscription(IDisposable subscription)
        {
            // Registered subscriptions are disposed by DisposeAllSubscriptions, which Unload
            // calls.
            ErrorCallbackSubscriptions.Add(subscription);
        }

        public static bool IsErrorReportedAsException
        {
            // Forwards to the static ExceptionHelper setting, so a change here applies to all code
            // that reads ExceptionHelper, not to one component.
            get => ExceptionHelper.IsErrorReportedAsException;
            set => ExceptionHelper.IsErrorReportedAsException = value;
        }

        internal static void DisposeAllSubscriptions()
        {
            // Clearing after disposal means a second call finds nothing left to dispose.
            foreach (var item in ErrorCallbackSubscriptions) item.Dispose();

            ErrorCallbackSubscriptions.Clear();
        }

        internal static void ReportErrorAsMessage(int severity, string message)
        {
            // Lets managed code publish a message on the same stream as native errors, carried in
            // the same ErrorCallbackEventArgs shape.
            _onNoteOfErrorMessage?.OnNext(new ErrorCallbackEventArgs(severity, message));
        }

        static void ErrorCallback(string location, ref int messageNo, ref int iSeverity, string message)
        {
            // location and messageNo are dropped, so only severity and message reach observers.
            // Subject.OnNext runs observers synchronously on the thread where the native code
            // invoked the callback.
            _onNoteOfErrorMessage?.OnNext(new ErrorCallbackEventArgs(iSeverity, message));
        }

        internal static void initialize_pesp_type(pesp_type pesp, out int ierr)
        {
            // Like every initializer wrapper below, this passes the caller's object to native code
            // and returns ierr without checking it.
            _initializePespType(pesp, out ierr);
        }

        internal static void initialize_fman_stream_type(fman_stream_type stream, out int ierr)
        {
            _initializeFmanStreamType(stream, out ierr);
        }

        public static void initialize_fmd_results_type(fmd_results_type cdata, out int ierr)
        {
            _initializeFmdResultsType(cdata, out ierr);
        }

        public static void initialize_centr_fmdc_type(centr_fmdc_type cdata, out int ierr)
        {
            _initializeCentrFmdcType(cdata, out ierr);
        }

        internal static void initialize_centr_fmd_result_curve_type(centr_fmd_result_curve_type cdata, out int ierr)
        {
            _initializeCentrFmdResultCurveType(cdata, out ierr);
        }

        internal static void initialize_visfact_type(visfact_type cdata, out int ierr)
        {
            _initializeVisFactType(cdata, out ierr);
        }

        internal static void initialize_pipe_section_type(pipe_section_type cdata, out int ierr)
        {
            _initializePipeSectionType(cdata, out ierr);
        }

        internal static void initialize_pipe_detailed_heat_transfer_data_type(pipe_detailed_heat_transfer_data_type cdata, out int ierr)
        {
            _initializePipeDetailedHeatTransferDataType(cdata, out ierr);
        }

        internal static void initialize_pipe_segment_results_type(pipe_segment_results_type cdata, out int ierr)
        {
            _initializePipeSegmentResultsType(cdata, out ierr);
        }

        internal static void initialize_pipe_c_sector_type(pipe_c_sector_type cdata, out int ierr)
        {
            _initializePipeCSectorType(cdata, out ierr);
        }

        internal static void initialize_pipe_results_type(pipe_results_type cdata, out int ierr)
        {
            _initializePipeResultsType(cdata, out ierr);
        }

        internal static void initialize_pipe_coating_type(ref pipe_coating_type cdata, out int ierr)
        {
            // ref is carried through to the native delegate so that the caller's variable sees the
            // native writes.
            _initializePipeCoatingType(ref cdata, out ierr);
        }

        public static void initialize_completion_main_type(completion_main_type cdata, out int ierr)
        {
            _initializeCompletionMainType(cdata, out ierr);
        }

        public static void initialize_completion_results_type(completion_results_type cdata, out int ierr)
        {
            _initializeCompletionResultsType(cdata, out ierr);
        }

        public static void initialize_characterisation_control_type(characterisation_control_type cdata, out int ierr)
        {
            _initializeCharacterisationControlType(cdata, out ierr);
        }

        public static void initialize_completion_ipr_results_type(completion_ipr_results_type cdata,
            out int ierr)
        {
            _initializeCompletionIprResultsType(cdata, out ierr);
        }

        public static void initialize_choke_type(choke_type chokeData, out int ierr)
        {
            _initializeChokeType(chokeData, out ierr);
        }

        internal static void initialize_choke_results_type(choke_results_type chokeResults, out int ierr)
        {
            _initializeChokeResultsType(chokeResults, out ierr);
        }

        public static void initialize_velroren_al_vcf_coeffs_type(velroren_al_vcf_coeffs_type cdata, out int ierr)
        {
            _initialize_velroren_al_vcf_coeffs_type(cdata, out ierr);
        }

        public static void etc_setup_c(int attribID, int value)
        {
            _etcSetupC(attribID, value);
        }

        public static void bjaq_logger_start_c(string filename)
        {
            // The logger start and end wrappers forward straight to their native routines, with
            // filename passed as a string and no status returned.
            _bjaqLoggerStart(filename);
        }

        public static void bjaq_logger_end_c()
        {
            _bjaqLoggerEnd();
        }

        static void psimc_set_callback(DoErrorMessageCallBack callback, out int rcode)
        {
            // A null callback becomes IntPtr.Zero; otherwise the pointer is made from the delegate
            // and stays valid only while that delegate is alive, which the GCHandle taken in Load
            // ensures.
            var funcPtr = callback == null ? IntPtr.Zero : Marshal.GetFunctionPointerForDelegate(callback);
            // The text NoteOfErrorMessage is passed to the native registration together with the
            // pointer.
            _psimcSetCallback("NoteOfErrorMessage", funcPtr, out rcode);
        }

        public static void eman_reset_tally_c()
        {
            _emanResetTally();
        }

        internal static IntPtr AllocateFluidHandlePtr(int handleValue, FluidModelTypes fluidType)
        {
            // Marshal.SizeOf on an int gives 4, so each handle gets a four-byte unmanaged block;
            // for handleValue 12 the block holds 12, and its address is recorded under fluidType
            // and returned.
            var handlePtr = Marshal.AllocHGlobal(Marshal.SizeOf(handleValue));
            Marshal.StructureToPtr(handleValue, handlePtr, false);
            FluidHandleLists[fluidType][handlePtr] = true;
            return handlePtr;
        }

        internal static void ReleaseFluidHandlePtr(ref IntPtr handlePtr, FluidModelTypes fluidType)
        {
            // IntPtr.Zero is treated as already released.
            if (handlePtr == IntPtr.Zero) return;

            // Memory is freed only when the pointer is still tracked for this fluid type, so a
            // pointer already freed by ReleaseAllFluidHandlePtr or recorded under the other type
            // is not freed twice; the caller's variable is zeroed either way.
            if (FluidHandleLists[fluidType].TryRemove(handlePtr, out _)) Marshal.FreeHGlobal(handlePtr);
            handlePtr = IntPtr.Zero;
        }

        /// <summary>
        /// Covers every key in FluidHandleLists, which means both fluid model types.
        /// </summary>
        internal static void ReleaseAllFluidHandlePtr()
        {
            foreach (var fluidType in FluidHandleLists.Keys) ReleaseAllFluidHandlePtr(fluidType);
        }

        internal static void ReleaseAllFluidHandlePtr(FluidModelTypes fluidType)
        {
            // Every tracked pointer for the type is freed and the set emptied, so later
            // ReleaseFluidHandlePtr calls on those pointers only zero the caller's variable.
            foreach (var i in FluidHandleLists[fluidType].Keys) Marshal.FreeHGlobal(i);
            FluidHandleLists[fluidType].Clear();
            // Black-oil releases also reset the PsBlackOilFluid session count.
            if (fluidType == FluidModelTypes.BlackOil) PsBlackOilFluid.ClearSessionCount();
        }
    }
}
