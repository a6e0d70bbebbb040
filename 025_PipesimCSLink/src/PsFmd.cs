/*
 * Exposes the native FMD routines to managed code through delegates bound by their exported names
 * from the loaded library. The static Load binds each entry point once into static fields shared
 * by all instances, so an instance method called before Load succeeds has no delegate to invoke.
 * Instance methods adapt managed types to the native signatures: inlet streams are flashed through
 * a fluid-man component into a native fman_stream_type, enum arguments become their description
 * strings, and native output streams are wrapped as PsFluidStreamResult. Some wrappers pass the
 * native return code to ExceptionHelper, while others hand it or the error flag straight back to
 * the caller.
 */
using System;
using System.Runtime.InteropServices;

namespace PipesimCSLink
{
    /// <summary>
    ///     Provides methods for calling the native FMD methods from managed .NET code.
    /// </summary>
    internal class PsFmd : NativeDllWrapper, IPsFmd
    {
        /// <summary>
        /// Native signature for the main FMD run; the caller creates the output objects and the
        /// native routine fills them in place, reporting failure through rcode.
        /// </summary>
        private delegate void FmdC2([In] [Out] pesp_type espData, [In] fman_stream_type iStream, [Out] fman_stream_type oStream, 
            [In] [Out] fmd_results_type fmdResults, [In] [Out] centr_fmdc_type catCrv, [In] [Out] centr_fmd_result_curve_type resCrv, out int rcode);

        /// <summary>
        /// initialise is an integer flag on the native side; the public wrapper maps true to -1 and
        /// false to 0.
        /// </summary>
        private delegate void FmdPespCheck(
            [In] [Out] pesp_type cdata, 
            [In] int initialise, 
            out int rcode);

        private delegate void FmdPespCleanup(
            [In] [Out] pesp_type cdata, 
            out int rcode);

        private delegate void FmdSetupC(
            int attribute, 
            int ival);

        private delegate void GetFmdNStages(out int nstages);

        /// <summary>
        /// data_id and nstages are passed through unchanged; the caller owns and sizes data_vector,
        /// which the native routine writes into.
        /// </summary>
        private delegate void GetFmdResults([In] int data_id, [In] int nstages, 
            [In][Out] double[] data_vector, out int ierr);

        /// <summary>
        /// Integer counterpart of GetFmdResults, writing into an int array instead of a double
        /// array.
        /// </summary>
        private delegate void GetFmdResultsi([In] int data_id, [In] int nstages, [In][Out] int[] data_vector, out int ierr);

        private delegate void GetFmdStreams2([In] int istage, [Out] fman_stream_type fstream, out int ierr);

        private delegate void VisFactC([In] string method, [In] string phase, [In] fman_stream_type astream, [In] double qbep, [In] double hbep, [In] double qact, 
            [In] double ssu_lim, [In] double wcut_lim, out double ssu, out double vfe, out double vfq, out double vfh, out double vfp);

        private delegate void VisFact_velroren_al_vcf_c([In] velroren_al_vcf_coeffs_type coeff, [In] double radius, [In] double ns, [In] double re_water, 
            [In] double nu, [In] double rpm, [In] double re_min_q, [In] double re_min_h, [In] double re_min_e, [In] double re_max, [In] double ns_water_min, 
            [In] double ns_water_max, [In] int force_lookup, [Out] visfact_type cf);

        /// <summary>
        /// Bound once by Load and shared by every PsFmd instance; these stay null until Load has
        /// bound them.
        /// </summary>
        static FmdSetupC _fmdSetupC;
        static FmdC2 _fmdC2;
        static VisFactC _visFactC;
        static FmdPespCheck _fmdPespCheck;
        static FmdPespCleanup _fmdPespCleanup;
        static GetFmdNStages _getFmdNStages;
        static GetFmdResults _getFmdResults;
        static GetFmdResultsi _getFmdResultsi;
        static GetFmdStreams2 _getFmdStreams2;
        static VisFact_velroren_al_vcf_c _visFact_velroren_al_vcf_c;

        /// <summary>
        /// Returns false only when LoadDll fails; when IsDllLoaded is already true it returns true
        /// without rebinding, otherwise it binds each entry point and returns true. PsLink.Load
        /// calls this before it sets IsDllLoaded, and the result gates the component loads that
        /// follow it.
        /// </summary>
        public static bool Load(string dllDirectory)
        {
            if (!LoadDll(dllDirectory)) return false;

            if (IsDllLoaded) return true;

            // Each string is the exported symbol name looked up in the loaded library, so it must
            // match the native export exactly.
            _fmdSetupC = GetMethod<FmdSetupC>("fmd_setup_c");
            _fmdC2 = GetMethod<FmdC2>("fmd_c2");
            _visFactC = GetMethod<VisFactC>("visfact_c");
            _fmdPespCheck = GetMethod<FmdPespCheck>("fmd_pesp_check");
            _fmdPespCleanup = GetMethod<FmdPespCleanup>("fmd_pesp_cleanup");
            _getFmdNStages = GetMethod<GetFmdNStages>("get_fmd_nstages");
            _getFmdResults = GetMethod<GetFmdResults>("get_fmd_results");
            _getFmdResultsi = GetMethod<GetFmdResultsi>("get_fmd_results_i");
            _getFmdStreams2 = GetMethod<GetFmdStreams2>("get_fmd_streams2");
            _visFact_velroren_al_vcf_c = GetMethod<VisFact_velroren_al_vcf_c>("visfact_velroren_al_vcf_c");
            return true;
        }

        public void fmd_setup_c(int attribute, int ival)
        {
            _fmdSetupC(attribute, ival);
        }

        public void fmd_c2(pesp_type espData, IPsFluidStreamCommon inletStream, out IPsFluidStreamResult outletStream, out fmd_results_type fmdResults, out centr_fmdc_type catCrv, out centr_fmd_result_curve_type resCrv)
        {
            // The inlet stream is flashed by a fresh fluid-man component and the result is cast to
            // NativeStructureWrapper<fman_stream_type>; a result of any other type makes the cast
            // throw InvalidCastException.
            var inStream = ((NativeStructureWrapper<fman_stream_type>)PsLink.CreateFluidManComponent().FlashStreamToSimpleResult(inletStream)).ToNativeStructure();

            // New output objects are created on every call, so the native routine writes into
            // fresh instances rather than anything the caller already holds.
            var outStream = new fman_stream_type();
            fmdResults = new fmd_results_type();
            catCrv = new centr_fmdc_type();
            resCrv = new centr_fmd_result_curve_type();

            _fmdC2(espData, inStream, outStream, fmdResults, catCrv, resCrv, out var rcode);
            // rcode goes to ExceptionHelper before outletStream is assigned, so no outlet result
            // is built ahead of the check.
            ExceptionHelper.ThrowIfNonZero(rcode, "Non-zero rcode in fmd_c2");

            outletStream = new PsFluidStreamResult(outStream);
        }

        public void visfact_c(ViscosityFactorCalculationMethods method, ViscosityFactorCalculationPhase phase, IPsFluidStreamCommon astream, double qbep, double hbep, double qact, double ssu_lim, double wcut_lim, out double ssu, out double vfe, out double vfq, out double vfh, out double vfp)
        {
            var inStream = ((NativeStructureWrapper<fman_stream_type>)PsLink.CreateFluidManComponent().FlashStreamToSimpleResult(astream)).ToNativeStructure();
            // The native routine takes text, so each enum value is replaced by its description
            // string; results come back only through the out parameters, with no rcode to check.
            var methodValue = EnumHelper.GetDescription(method);
            var phaseValue = EnumHelper.GetDescription(phase);
            _visFactC(methodValue, phaseValue, inStream, qbep, hbep, qact, ssu_lim, wcut_lim, out ssu, out vfe, out vfq, out vfh, out vfp);
        }

        public void fmd_pesp_check(
            [In] [Out] pesp_type cdata,
            [In] bool initialise,
            out int rcode)
        {
            // true becomes -1 and false becomes 0 for the native integer flag; rcode is handed
            // back to the caller as is.
            _fmdPespCheck(cdata, initialise ? -1 : 0, out rcode);
        }

        public void fmd_pesp_cleanup(
            [In] [Out] pesp_type cdata,
            out int rcode)
        {
            // Refuses to run while PsLink reports itself not loaded; otherwise rcode from the
            // native cleanup is left for the caller to inspect.
            if (!PsLink.IsLoaded) throw new InvalidOperationException("Unable to release memory allocation. The API has not been initialized yet.");
            
            _fmdPespCleanup(cdata, out rcode);
        }

        public void get_fmd_nstages(out int nstages)
        {
            _getFmdNStages(out nstages);
        }

        public void get_fmd_results([In] int data_id, [In] int nstages, [In][Out] double[] data_vector, out int ierr)
        {
            // ierr is returned to the caller rather than checked here; data_vector must already be
            // allocated, since the native side writes into it.
            _getFmdResults(data_id, nstages, data_vector, out ierr);
        }

        public void get_fmd_results_i([In] int data_id, [In] int nstages, [In][Out] int[] data_vector, out int ierr)
        {
            _getFmdResultsi(data_id, nstages, data_vector, out ierr);
        }

        public void get_fmd_streams2(int istage, out IPsFluidStreamResult fstream)
        {
            // istage selects which stage's stream is written into the new native structure; a
            // non-zero rcode goes to ExceptionHelper before the stream is wrapped.
            var native = new fman_stream_type();
            _getFmdStreams2(istage, native, out var rcode);
            ExceptionHelper.ThrowIfNonZero(rcode, "Non-zero rcode in get_fmd_streams2");
            fstream = new PsFluidStreamResult(native);
        }

        /// <summary>
        /// Calculates the viscosity factors and returns the results.
        /// NOTE: Wrapper method for <c>visfact_velroren_al_vcf_c</c>
        /// </summary>
        public void visfact_velroren_al_vcf_c(pesp_type espData, double nu, out visfact_type cf)
        {
            cf = new visfact_type();
            // Every coefficient and limit comes from espData, with its speed field filling the rpm
            // argument; nu is the only value the caller supplies directly, and force_lookup is
            // always passed as 0.
            _visFact_velroren_al_vcf_c(espData.coeffs, espData.impeller_radius, espData.ns, espData.re_water, nu, espData.speed, espData.re_min_q,
                espData.re_min_h, espData.re_min_e, espData.re_max, espData.ns_water_min, espData.ns_water_max, (int) 0, cf);
        }
    }
}
