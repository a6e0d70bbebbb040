/*
 * Runs one pipe sector calculation in the native engine and relays its progress to managed
 * callers. Load binds four exports into static delegates once the shared module is loaded, and
 * every wrapper method calls through them, so Load must succeed first. pipe_sector_c places the
 * input tables in unmanaged buffers and hands the engine function pointers to two private methods.
 * Those methods push each native callback onto a Subject, and the caller's actions are subscribed
 * to it only for the length of the call. Afterwards the input stream is refreshed from the native
 * copy, and the output is wrapped as a result.
 */
using System;
using System.Reactive.Linq;
using System.Reactive.Subjects;
using System.Runtime.InteropServices;

namespace PipesimCSLink
{
    /// <summary>
    /// This module manages all pipe element calculations
    /// </summary>
    class PsPipe : NativeDllWrapper, IPsPipe
    {
        /// <summary>
        /// Created on first use of Fman and reused for every later call on this instance.
        /// </summary>
        private PsFluidMan _fman;

        /// <summary>
        /// Native callbacks land in GetPipeResults and GetDetailedPipeResults, which publish here;
        /// per-call subscriptions route them to the caller's actions.
        /// </summary>
        private readonly Subject<PipeResultsCallbackEventArgs> _resultsCallback = new Subject<PipeResultsCallbackEventArgs>();
        private readonly Subject<PipeDetailedResultsCallbackEventArgs> _detailedResultsCallback = new Subject<PipeDetailedResultsCallbackEventArgs>();

        #region Delegates

        /// <summary>
        /// Signatures must match the native exports; the IntPtr callback parameters receive
        /// function pointers made from the callback delegates below.
        /// </summary>
        private delegate void PipeSectorC(
            [In, Out] pipe_c_sector_type cdata,
            [In, Out] fman_stream_type istream,
            [In]      IntPtr c_callback,
            [In]      IntPtr detailed_callback,
            [Out]     fman_stream_type ostream,
            out int rcode);
        private delegate void PipeSectorCDataCleanup(
            [In, Out] pipe_c_sector_type cdata,
            out int rcode);
        private delegate void PipeCFillTamb(
            [In, Out]         double[] tamb,
            [In]              double[] tvd,
            [In]              int inode,
            [In]              bool geothermal_gradient,
            [In, Out]         ref int rcode);
        private delegate void PipeSetupC(
            [In] int att,
            [In] int val);

        /// <summary>
        /// These are the shapes the engine calls back with, and GetPipeResults and
        /// GetDetailedPipeResults must keep the same parameter lists.
        /// </summary>
        private delegate void PipeSectorCResultsCallback(
            [In]    fman_stream_type astream,
            [In]    pipe_results_type results);
        private delegate void PipeSectorCDetailedResultsCallback(
            [In, Out]       ref int rcode,
            [In]            pipe_section_type section,
            [In]            fman_stream_type astream,
            [In]            pipe_segment_results_type results,
            [In]            nuint caller,
            [In]            int len);

        #endregion

        #region Native methods

        /// <summary>
        /// Static, so the bindings are shared by all instances and are filled in by Load.
        /// </summary>
        private static PipeSectorC _pipeSectorC;
        private static PipeSectorCDataCleanup _pipeSectorCDataCleanup;
        private static PipeCFillTamb _pipeCFillTamb;
        private static PipeSetupC _pipeSetupC;

        #endregion

        #region Loading

        public static bool Load(string dllDirectory)
        {
            if (!NativeDllWrapper.LoadDll(dllDirectory))
                return false;

            // Exports are bound only while IsDllLoaded is false; GetMethod throws
            // NotSupportedException if any of them is missing.
            if (!IsDllLoaded)
            {
                _pipeSectorC = GetMethod<PipeSectorC>("pipe_sector_c");
                _pipeCFillTamb = GetMethod<PipeCFillTamb>("pipec_fill_tamb");
                _pipeSetupC = GetMethod<PipeSetupC>("pipe_setup_c");
                _pipeSectorCDataCleanup = GetMethod<PipeSectorCDataCleanup>("pipe_c_data_cleanup");
            }
            return true;
        }
        #endregion

        /// <summary>
        /// Get a pre-loaded fluid manager instance.
        /// </summary>
        private PsFluidMan Fman => _fman ?? (_fman = PsLink.CreateFluidManComponent() as PsFluidMan);

        #region Implementation of IPsPipe

        public void pipe_sector_c(pipe_c_sector_type cdata, IPsFluidStream istream, double[] geom1, double[] geom2, double[] temp, double[] U, PsCompletionData completion_data, pipe_detailed_heat_transfer_data_type cdht, Action<PipeResultsCallbackEventArgs> resultsCallback, Action<PipeDetailedResultsCallbackEventArgs> detailedResultsCallback, out IPsFluidStreamResult ostream, out int rcode)
        {
            var completion_native = completion_data == null ? null : completion_data.ToNativeStructure();
            using (var completion_data_map = new MarshalStructureBufferMap(new object[] { completion_native, cdht }))
            {
                using (var bufferMap = new MarshalStructureBufferMap(new[] { geom1, geom2, temp, U }))
                {
                    //cdata must reference each of the tables in memory
                    cdata.geom1 = geom1 == null ? IntPtr.Zero : bufferMap[geom1];
                    cdata.geom2 = geom2 == null ? IntPtr.Zero : bufferMap[geom2];
                    cdata.temp = temp == null ? IntPtr.Zero : bufferMap[temp];
                    cdata.U = U == null ? IntPtr.Zero : bufferMap[U];
                    // comp and dht_data point into the outer buffer map, so like the table
                    // pointers they stay valid only until the maps are disposed.
                    cdata.comp = completion_native == null ? IntPtr.Zero : completion_data_map[completion_native];
                    cdata.dht_data = cdht == null ? IntPtr.Zero : completion_data_map[cdht];

                    // wrapped delegates
                    var cc = new PipeSectorCResultsCallback(GetPipeResults);
                    var dcc = new PipeSectorCDetailedResultsCallback(GetDetailedPipeResults);

                    // keep the delegates alive during the native call
                    var pcc = GCHandle.Alloc(cc);
                    var pdcc = GCHandle.Alloc(dcc);

                    // get native function pointers for the delegates
                    var wdc = Marshal.GetFunctionPointerForDelegate(cc);
                    var wddc = Marshal.GetFunctionPointerForDelegate(dcc);

                    // The fluid manager flashes the input to a simple result, which is then
                    // converted to the native layout the engine expects.
                    var istreamNative = ((NativeStructureWrapper<fman_stream_type>)Fman.FlashStreamToSimpleResult(istream)).ToNativeStructure();
                    var ostreamNative = new fman_stream_type();

                    // Subscribing just before the native call and disposing right after means each
                    // action sees only callbacks raised during this call.
                    var s = resultsCallback == null ? null : _resultsCallback.Subscribe(resultsCallback);
                    var p = detailedResultsCallback == null ? null : _detailedResultsCallback.Subscribe(detailedResultsCallback);
                    // The handles and subscriptions set up above are released only after this
                    // returns, so callbacks made through wdc and wddc during the call find live
                    // delegates and subscribers.
                    _pipeSectorC(cdata, istreamNative, wdc, wddc, ostreamNative, out rcode);
                    var tstatus = istream.IsTemperatureSpecified; // preserve the temperature specified flag
                    // Copies the engine's inlet values back onto the caller's stream, since
                    // istreamNative is passed in and out.
                    istream.Pressure = istreamNative.ipres;
                    istream.Temperature = istreamNative.itemp;
                    istream.Enthalpy = istreamNative.ienth;
                    istream.Flowrate = istreamNative.irate;
                    istream.FlowrateType = EnumHelper.FromStringDescription<FlowrateTypes>(PsUtilities.CharArrayToString(istreamNative.irtype));
                    // Restoring the saved flag after the property writes above keeps it as the
                    // caller had it, whatever those setters do.
                    istream.IsTemperatureSpecified = tstatus;
                    if (s != null)
                        s.Dispose();
                    if (p != null)
                        p.Dispose();
                    // Freeing the handles lets the callback delegates be collected, so the engine
                    // must not use their function pointers after this point.
                    pcc.Free();
                    pdcc.Free();

                    // translate the output stream into a stream result
                    ostream = new PsFluidStreamResult(ostreamNative);
                }
            }

        }

        private void GetPipeResults(
            [In]    fman_stream_type astream,
            [In]    pipe_results_type results)
        {
            // Publishes the stream together with the fluid manager, so subscribers can interpret
            // it.
            var astreamStructure = new PsFluidStreamSimpleResult(astream);

            _resultsCallback.OnNext(new PipeResultsCallbackEventArgs(Fman, astreamStructure, results));
        }

        private void GetDetailedPipeResults(
            [In, Out]       ref int rcode,
            [In]            pipe_section_type section,
            [In]            fman_stream_type astream,
            [In]            pipe_segment_results_type results,
            [In]            nuint caller,
            [In]            int len)
        {
            // The event args get rcode by value, so subscribers see its current value, but nothing
            // here writes back to the engine's rcode.
            var results_structure = new PsPipeSegmentResultData(results);
            var astreamStructure = new PsFluidStreamSimpleResult(astream);

            _detailedResultsCallback.OnNext(new PipeDetailedResultsCallbackEventArgs(rcode, section, astreamStructure, results_structure));
        }


        /// <summary>
        /// Forwards to the bound export; calling this before a successful Load reaches a null
        /// delegate.
        /// </summary>
        public void pipe_c_data_cleanup(pipe_c_sector_type cdata, out int rcode)
        {
            _pipeSectorCDataCleanup(cdata, out rcode);
        }

        /// <summary>
        /// tamb is marshalled in and out, so the engine's values come back in the caller's array.
        /// </summary>
        public void pipec_fill_tamb(double[] tamb, double[] tvd, int inode, bool geothermal_gradient, ref int rcode)
        {
            _pipeCFillTamb(tamb, tvd, inode, geothermal_gradient, ref rcode);
        }

        public void pipe_setup_c(int att, int val)
        {
            _pipeSetupC(att, val);
        }
        #endregion
    }
}
