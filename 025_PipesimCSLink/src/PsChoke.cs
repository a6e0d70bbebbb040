/*
 * Calls a native choke library through two exported functions that Load binds to static delegates,
 * so Load must have succeeded before any member is used. Each calculation method flashes the
 * managed stream to a simple result, takes its native fman_stream_type, and allocates an empty
 * native stream for the other side. It then calls the single choke_calc_c entry with a mode code
 * that picks the calculation. The native side fills the empty stream in place; that stream is
 * wrapped in a PsFluidStreamResult and returned through the out parameter, with the native return
 * code in rcode.
 */
using System.Runtime.InteropServices;

namespace PipesimCSLink
{
    internal class PsChoke : NativeDllWrapper, IPsChoke
    {
        #region member fields

        private static ValidateChoke _validateChoke;
        private static ChokeCalculation _chokeCalculation;

        #endregion

        #region methods

        /// <summary>
        /// Returns false only when LoadDll fails; it also returns true when nothing new was bound.
        /// </summary>
        public static bool Load(string dllDirectory)
        {
            if (!LoadDll(dllDirectory))
            {
                return false;
            }

            // Delegates are bound only when IsDllLoaded is false after LoadDll; otherwise the
            // existing static delegates are kept.
            if (!IsDllLoaded)
            {
                _validateChoke = GetMethod<ValidateChoke>("validate_choke_c");
                _chokeCalculation = GetMethod<ChokeCalculation>("choke_calc_c");
            }

            return true;
        }

        #endregion

        #region IPsChoke members

        public void validate_choke_c(choke_type chokeData, out int rcode)
        {
            _validateChoke(chokeData, out rcode);
        }

        /// <summary>
        /// Inlet-pressure mode runs the other way round from the rest: the given outlet stream goes
        /// into the native outlet slot, and the empty stream in the inlet slot is what the native
        /// call fills and what comes back as istream.
        /// </summary>
        public void choke_calc_pin(choke_type choke, IPsFluidStreamCommon ostream, choke_results_type results, out IPsFluidStreamResult istream,
            out int rcode)
        {
            var istreamAdapter = PsLink.CreateFluidManComponent().FlashStreamToSimpleResult(ostream);
            var tempInStream = new fman_stream_type();
            var cOstream = ((NativeStructureWrapper<fman_stream_type>)istreamAdapter).ToNativeStructure();
            _chokeCalculation(CalcPressureInlet, choke, tempInStream, cOstream, results, out rcode);

            istream = new PsFluidStreamResult(tempInStream);
        }

        public void choke_calc_pout(choke_type choke, IPsFluidStreamCommon istream, choke_results_type results, out IPsFluidStreamResult ostream,
            out int rcode)
        {
            var istreamAdapter = PsLink.CreateFluidManComponent().FlashStreamToSimpleResult(istream);
            var tempCInStream = ((NativeStructureWrapper<fman_stream_type>)istreamAdapter).ToNativeStructure();
            var tempOutStream = new fman_stream_type();
            _chokeCalculation(CalcPressureOutlet, choke, tempCInStream, tempOutStream, results, out rcode);

            ostream = new PsFluidStreamResult(tempOutStream);
        }

        public void choke_calc_q(choke_type choke, IPsFluidStreamCommon istream, double outletPressure, choke_results_type results, out IPsFluidStreamResult ostream,
            out int rcode)
        {
            var istreamAdapter = PsLink.CreateFluidManComponent().FlashStreamToSimpleResult(istream);
            var tempCInStream = ((NativeStructureWrapper<fman_stream_type>)istreamAdapter).ToNativeStructure();
            // The outlet pressure is written into the empty outlet stream before the call, so the
            // native side receives it through the In/Out outlet argument; choke_calc_area and
            // choke_calc_area_from_table do the same.
            var tempOutStream = new fman_stream_type() { ipres = outletPressure };
            _chokeCalculation(CalcFlowrate, choke, tempCInStream, tempOutStream, results, out rcode);

            ostream = new PsFluidStreamResult(tempOutStream);
        }

        public void choke_calc_area(choke_type choke, IPsFluidStreamCommon istream, double outletPressure, choke_results_type results, out IPsFluidStreamResult ostream,
            out int rcode)
        {
            var istreamAdapter = PsLink.CreateFluidManComponent().FlashStreamToSimpleResult(istream);
            var tempCInStream = ((NativeStructureWrapper<fman_stream_type>)istreamAdapter).ToNativeStructure();
            var tempOutStream = new fman_stream_type() { ipres = outletPressure };
            _chokeCalculation(CalcFlowrateFromArea, choke, tempCInStream, tempOutStream, results, out rcode);
            ostream = new PsFluidStreamResult(tempOutStream);
        }

        public void choke_calc_area_from_table(choke_type choke, IPsFluidStreamCommon istream, double outletPressure, choke_results_type results, out IPsFluidStreamResult ostream,
            out int rcode)
        {
            var istreamAdapter = PsLink.CreateFluidManComponent().FlashStreamToSimpleResult(istream);
            var tempCInStream = ((NativeStructureWrapper<fman_stream_type>)istreamAdapter).ToNativeStructure();
            var tempOutStream = new fman_stream_type() { ipres = outletPressure };
            _chokeCalculation(CalcFlowrateAreaFromTable, choke, tempCInStream, tempOutStream, results, out rcode);
            ostream = new PsFluidStreamResult(tempOutStream);
        }

        public void choke_calc_cpr(choke_type choke, IPsFluidStreamCommon istream, choke_results_type results, out IPsFluidStreamResult ostream,
            out int rcode)
        {
            var istreamAdapter = PsLink.CreateFluidManComponent().FlashStreamToSimpleResult(istream);
            var tempCInStream = ((NativeStructureWrapper<fman_stream_type>)istreamAdapter).ToNativeStructure();
            var tempOutStream = new fman_stream_type();
            _chokeCalculation(CalcCriticalPressureRatio, choke, tempCInStream, tempOutStream, results, out rcode);
            ostream = new PsFluidStreamResult(tempOutStream);
        }

        #endregion

        #region delegates and methods

        /// <summary>
        /// Mode codes for the first argument of choke_calc_c; each public calculation method passes
        /// exactly one of them.
        /// </summary>
        private static int CalcPressureInlet = 2001;
        private static int CalcPressureOutlet = 2002;
        private static int CalcFlowrate = 2003;
        private static int CalcFlowrateAreaFromTable = 2004;
        private static int CalcFlowrateFromArea = 2005;
        private static int CalcCriticalPressureRatio = 2006;

        /// <summary>
        /// In/Out on the choke and both streams, and Out on results, let the marshaler carry native
        /// changes back into the managed objects, which is how the methods read the filled
        /// temporary streams after the call.
        /// </summary>
        private delegate void ChokeCalculation([In] int mode, [In, Out] choke_type choke, [In, Out] fman_stream_type istream, [In, Out] fman_stream_type ostream,
            [Out] choke_results_type results, out int rcode);

        private delegate void ValidateChoke([In] choke_type chokeData, out int rcode);

        #endregion
    }
}
