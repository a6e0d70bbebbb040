/*
 * Wraps a native completion library: Load binds two exported functions to static delegates.
 * completion_a_c converts the managed completion data and inlet stream to native structures and
 * runs the calculation. It then copies the updated inlet values back into the caller's stream and
 * wraps the native outlet stream as the result.
 */
using System.Runtime.InteropServices;

namespace PipesimCSLink
{
    internal class PsCompletion : NativeDllWrapper, IPsCompletion
    {
        #region member fields

        private static CompletionSetupC _completion_setup_c;
        private static Completion_A_C _completion_a_c;

        #endregion

        #region methods

        public static bool Load(string dllDirectory)
        {
            if (!LoadDll(dllDirectory))
            {
                return false;
            }

            // As in PsChoke, binding happens only when IsDllLoaded is false after LoadDll
            // succeeds.
            if (!IsDllLoaded)
            {
                _completion_setup_c = GetMethod<CompletionSetupC>("completion_setup_c");
                _completion_a_c = GetMethod<Completion_A_C>("completion_a_c");
            }

            return true;
        }

        #endregion

        #region IPsCompletion members

        public void completion_setup_c(int att, int val)
        {
            _completion_setup_c(att, val);
        }

        public void completion_a_c(PsCompletionData completionData, IPsFluidStream inletStream, out IPsFluidStreamResult outletStream, completion_results_type results,
            out int rcode)
        {
            var cCompletionData = completionData.ToNativeStructure();
            var istreamAdapter = PsLink.CreateFluidManComponent().FlashStreamToSimpleResult(inletStream);
            var cInStream = ((NativeStructureWrapper<fman_stream_type>)istreamAdapter).ToNativeStructure();
            var cOutStream = new fman_stream_type();
            _completion_a_c(cCompletionData, cInStream, cOutStream, results, out rcode);
            // The native call may change the In/Out inlet structure, so its pressure, temperature,
            // enthalpy, rate and rate type are written back; IsTemperatureSpecified is saved first
            // and restored last so those assignments cannot leave it altered.
            bool isTemperatureSpecified = inletStream.IsTemperatureSpecified;
            inletStream.Pressure = cInStream.ipres;
            inletStream.Temperature = cInStream.itemp;
            inletStream.Enthalpy = cInStream.ienth;
            inletStream.Flowrate = cInStream.irate;
            // The rate type comes back as text in a char array and is parsed by matching an enum
            // description.
            inletStream.FlowrateType = EnumHelper.FromStringDescription<FlowrateTypes>(PsUtilities.CharArrayToString(cInStream.irtype));
            inletStream.IsTemperatureSpecified = isTemperatureSpecified;
            outletStream = new PsFluidStreamResult(cOutStream);
        }

        #endregion

        #region delegates

        private delegate void CompletionSetupC([In] int att, [In] int val);

        private delegate void Completion_A_C([In, Out] completion_main_type acomp, [In, Out] fman_stream_type astream, [In, Out] fman_stream_type ostream,
            [In, Out] completion_results_type results, out int rcode);

        #endregion
    }
}
