using System.Runtime.InteropServices;
using System.Text;

namespace Velroren.Production.Simulation.Components
{
    /// <summary>
    /// Thin managed wrappers over blackman15.dll exports. Each delegate below must match its native
    /// export's signature exactly, including ref and array parameters, or the call corrupts the
    /// stack or its arguments.
    /// </summary>
    internal static class BlackOilNativeMethods
    {
        /////////////////////////////////

        private static readonly NativeMethodInvoker _blackman15 = new NativeMethodInvoker("blackman15.dll");

        /// <summary>
        /// Delegate names mirror the export names, and each wrapper looks up its export by that
        /// name string. Renaming either side breaks the lookup at call time rather than at compile
        /// time.
        /// </summary>
        private delegate void _bo_unmark_all_precious();
        private delegate void _boc_cblob_get(int handle, StringBuilder blob, ref int blob_ln, ref int status);
        private delegate void _boc_cblob_put(ref int handle, string blob, ref int status);
        /// <summary>
        /// val_ln carries the StringBuilder capacity in and the written length out, so the builder
        /// must be sized before the call.
        /// </summary>
        private delegate void _boc_get_c(string name, StringBuilder cvalue, ref int val_ln, ref int status);
        private delegate void _boc_get_i4(string name, ref int ivalue, ref int status);
        private delegate void _boc_get_ia(string name, int[] ivalue, ref int ilen, ref int status);
        private delegate void _boc_get_l4(string name, ref bool bvalue, ref int status);
        private delegate void _boc_get_r8(string name, ref double fvalue, ref int status);
        /// <summary>
        /// dvalue_length gives the array length to the native side and may be updated on return.
        /// The array must be at least that long.
        /// </summary>
        private delegate void _boc_get_v8(string name, double[] dvalue, ref int dvalue_length, ref int status);
        private delegate void _boc_load(int handle, ref int status);
        private delegate void _boc_phflash(double pressure, double tempEstimate, double enthalpy, ref double temperature, ref int status);
        private delegate void _boc_precious(int handle, int owner, ref int status);
        private delegate void _boc_ptflash1_get(string name, ref double dvalue, ref int status);
        private delegate void _boc_ptflash1_set(double pressure, double temperature, ref int status);
        private delegate void _boc_ptflashh(double pressure, double temperature, ref double enthalpy, ref int status);
        private delegate void _boc_save(ref int handle, ref int status);
        private delegate void _boc_separate([In] string sep_type, [In] int feed_handle,
            [In] double pres, [In] double temp, [In] double ef, [In] bool keep_both_output_phases,
            [In, Out] double mass_fraction_removed, [In, Out] int keep_handle,
            [In, Out] int chuk_handle, [In, Out] int rcode);
        private delegate void _boc_set(int action, ref int status);
        private delegate void _boc_set_c(string name, string cvalue, ref int status);
        private delegate void _boc_set_check_limits(bool bvalue);
        private delegate void _boc_set_i4(string name, int ivalue, ref int status);
        private delegate void _boc_set_ia(string name, int[] ivalue, ref int ilen, ref int status);
        private delegate void _boc_set_l4(string name, bool bvalue, ref int status);
        private delegate void _boc_set_r8(string name, double fvalue, ref int status);
        private delegate void _boc_set_v8(string name, double[] dvalue, ref int dvalue_length, ref int status);
        private delegate void _boc_stflash1_get(string name, ref double dvalue, ref int status);
        private delegate double _boc_subset_dead_oil_vis(string name, double temperature, double api);

        /////////////////////////////////

        public static void boc_get_r8(string name, ref double fvalue, ref int status)
        {
            // The export is resolved through the invoker on every call. The status written by the
            // native routine is the only error signal; nothing here throws on a bad status.
            _blackman15.
                GetMethod<_boc_get_r8>("boc_get_r8").
                Invoke(name, ref fvalue, ref status);
        }

        public static void boc_set_r8(string name, double fvalue, ref int status)
        {
            _blackman15.
                GetMethod<_boc_set_r8>("boc_set_r8").
                Invoke(name, fvalue, ref status);
        }

        /// <summary>
        /// Caller allocates dvalue. The native routine fills it in place up to dvalue_length.
        /// </summary>
        public static void boc_get_v8(string name, double[] dvalue, ref int dvalue_length, ref int status)
        {
            _blackman15.
                GetMethod<_boc_get_v8>("boc_get_v8").
                Invoke(name, dvalue, ref dvalue_length, ref status);
        }

        public static void boc_set_v8(string name, double[] dvalue, ref int dvalue_length, ref int status)
        {
            _blackman15.
                GetMethod<_boc_set_v8>("boc_set_v8").
                Invoke(name, dvalue, ref dvalue_length, ref status);
        }

        public static void boc_get_i4(string name, ref int ivalue, ref int status)
        {
            _blackman15.
                GetMethod<_boc_get_i4>("boc_get_i4").
                Invoke(name, ref ivalue, ref status);
        }

        public static void boc_set_i4(string name, int ivalue, ref int status)
        {
            _blackman15.
                GetMethod<_boc_set_i4>("boc_set_i4").
                Invoke(name, ivalue, ref status);
        }

        /// <summary>
        /// Same buffer and length rule as boc_get_v8, for integer arrays.
        /// </summary>
        public static void boc_get_ia(string name, int[] ivalue, ref int ilen, ref int status)
        {
            _blackman15.
                GetMethod<_boc_get_ia>("boc_get_ia").
                Invoke(name, ivalue, ref ilen, ref status);
        }

        public static void boc_set_ia(string name, int[] ivalue, ref int ilen, ref int status)
        {
            _blackman15.
                GetMethod<_boc_set_ia>("boc_set_ia").
                Invoke(name, ivalue, ref ilen, ref status);
        }

        public static void boc_get_l4(string name, ref bool bvalue, ref int status)
        {
            _blackman15.
                GetMethod<_boc_get_l4>("boc_get_l4").
                Invoke(name, ref bvalue, ref status);
        }

        public static void boc_set_l4(string name, bool bvalue, ref int status)
        {
            _blackman15.
                GetMethod<_boc_set_l4>("boc_set_l4").
                Invoke(name, bvalue, ref status);
        }

        /// <summary>
        /// cvalue receives the text and val_ln its length. Read only val_ln characters from the
        /// builder.
        /// </summary>
        public static void boc_get_c(string name, StringBuilder cvalue, ref int val_ln, ref int status)
        {
            _blackman15.
                GetMethod<_boc_get_c>("boc_get_c").
                Invoke(name, cvalue, ref val_ln, ref status);
        }

        public static void boc_set_c(string name, string cvalue, ref int status)
        {
            _blackman15.
                GetMethod<_boc_set_c>("boc_set_c").
                Invoke(name, cvalue, ref status);
        }

        // Common routine to perform common ( ie all engine ) actions
        //
        //	Finalised to take account of all expected actions on engine related
        //	data items.
        public static void boc_set(int action, ref int status)
        {
            // The action code selects an engine-wide operation. Its values are defined by the
            // native library.
            _blackman15.
                GetMethod<_boc_set>("boc_set").
                Invoke(action, ref status);
        }

        /// <summary>
        /// The result comes back as the return value and no status is passed, so a failure cannot
        /// be told apart from a valid result here.
        /// </summary>
        public static double boc_subset_dead_oil_vis(string name, double temperature, double api)
        {
            return _blackman15.
                GetMethod<_boc_subset_dead_oil_vis>("boc_subset_dead_oil_vis").
                Invoke(name, temperature, api);
        }

        // Set of routines to save and load the engine data base ready for a
        // simulation ( while interacting perhaps with other stand alone utilities ).
        //	NOTE:	boc_load should NOT have been called before boc_save,
        //			BUT BOTH should call boc_blockname_get on the same blocks.

        // Save all data modal for potential future load
        //      handle      [out]   O/S allocated handle for blob modal
        //      status      [out]   Return status
        public static void boc_save(ref int handle, ref int status)
        {
            // The handle is written by the native side and is what boc_load, boc_precious and
            // boc_cblob_get expect later. Keep it for as long as the saved state is needed.
            _blackman15.
                GetMethod<_boc_save>("boc_save").
                Invoke(ref handle, ref status);
        }

        // Load data modal instate ( after removal of all other data )
        //      handle      [in]    Modal handle ( previously returned by boc_save )
        //      status      [out]   Return status
        public static void boc_load(int handle, ref int status)
        {
            // Loading replaces all current data with the saved state, so anything set since
            // boc_save is lost.
            _blackman15.
                GetMethod<_boc_load>("boc_load").
                Invoke(handle, ref status);
        }

        // Record or check mark all dynamic data as preceeding all new data
        //      handle      [in]    Modal handle ( previously returned by boc_save )
        //      owner       [in]    Owner identifier
        //      status      [out]   Return status
        //
        //      status: 0 for no action
        //              1 for marked
        //              2 Good check ( passed )
        //              3 Bad check ( do not do any followup with it )
        //              4 no info for go or nogo
        public static void boc_precious(int handle, int owner, ref int status)
        {
            // Status is both the result code listed above and ref, so reset it before each call
            // rather than reusing a previous value.
            _blackman15.
                GetMethod<_boc_precious>("boc_precious").
                Invoke(handle, owner, ref status);
        }

        // Remove all precious marking ( see above )
        public static void bo_unmark_all_precious()
        {
            // Clears every mark made by boc_precious, not just those of one owner.
            _blackman15.
                GetMethod<_bo_unmark_all_precious>("bo_unmark_all_precious").
                Invoke();
        }

        // Routine to do a flash at <p,t> and give results for interrogation.
        //      pressure    [in]    Pressure ( MPa )
        //      temperature [in]    Temp ( Centigrade )
        //      status      [out]   O/S status
        public static void boc_ptflash1_set(double pressure, double temperature, ref int status)
        {
            // Must precede boc_ptflash1_get. Until a flash has been set, the getter reports status
            // 3.
            _blackman15.
                GetMethod<_boc_ptflash1_set>("boc_ptflash1_set").
                Invoke(pressure, temperature, ref status);
        }

        // Interrogation routine to get "one-off" results from set_ptFlash.
        // Sets up and check domain of function.
        //
        // NOTE input values will be out of bounds if the name corresponds to a "derived"
        //      differential variable and will raise a used status in this case.
        //      status:	0 if ok
        //              1 out of bounds
        //              2 out of range for fluid ( domain failure )
        //              3 not yet ready ( must call blackman "set" routine first )
        //              4 name not found
        public static void boc_ptflash1_get(string name, ref double dvalue, ref int status)
        {
            // Reads one named result from the last boc_ptflash1_set. A nonzero status means dvalue
            // should not be trusted.
            _blackman15.
                GetMethod<_boc_ptflash1_get>("boc_ptflash1_get").
                Invoke(name, ref dvalue, ref status);
        }

        // Interrogation routine to get "one-off" results from set_stFlash.
        // Sets up and check domain of function.
        //
        // NOTE input values will be out of bounds if the name corresponds to a "derived"
        //      differential variable and will raise a used status in this case.
        //      status:	0 if ok
        //              1 out of bounds
        //              2 out of range for fluid ( domain failure )
        //              3 not yet ready ( must call blackman "set" routine first )
        //              4 name not found
        public static void boc_stflash1_get(string name, ref double dvalue, ref int status)
        {
            // Same status codes as boc_ptflash1_get. Status 3 means the matching set routine has
            // not run yet.
            _blackman15.
                GetMethod<_boc_stflash1_get>("boc_stflash1_get").
                Invoke(name, ref dvalue, ref status);
        }

        /// <summary>
        /// Buywire function used by engine to evaluate specific enthalpy of well fluid
        /// pressure and temperature.  Note that it does not pass the composition as 
        /// a parameter, since this is passed through the Engine Adapter (EngA).
        /// </summary>
        public static void boc_ptflashh(
            double pressure,
            double temperature,
            ref double enthalpy,
            ref int status
            )
        {
            // Units are not stated here. boc_ptflash1_set documents MPa and Centigrade while
            // boc_phflash documents bara and Kelvin, so check which this export expects before
            // passing values.
            _blackman15.
                GetMethod<_boc_ptflashh>("boc_ptflashh").
                Invoke(pressure, temperature, ref enthalpy, ref status);
        }

        /// <summary>
        ///   Solve the Pressure-Enthalpy flash at given prs, et, 
        ///   and set result temperature into temp.
        /// </summary>
        ///   
        /// <param name="pressure">
        ///   The pressure (bara)
        /// </param>
        /// <param name="tempEstimate">
        ///   Temperature estimate (Kelvin)
        /// </param> 
        /// <param name="enthalpy">
        ///   The known Enthalpy
        /// </param> 
        /// <param name="temperature">
        ///   The Temperature (output value) (Kelvin). 
        /// </param> 
        /// <param name="status">
        ///   Return status
        /// </param>
        public static void boc_phflash(
            double pressure,
            double tempEstimate,
            double enthalpy,
            ref double temperature,
            ref int status
            )
        {
            // The temperature estimate seeds the native solve, and the result is written to
            // temperature. Check status before using it.
            _blackman15.
                GetMethod<_boc_phflash>("boc_phflash").
                Invoke(pressure, tempEstimate, enthalpy, ref temperature, ref status);
        }

        /// <summary>
        /// Serialises the state behind a boc_save handle as text. blob_ln follows the same
        /// capacity-in, length-out rule as boc_get_c.
        /// </summary>
        public static void boc_cblob_get(int handle, StringBuilder blob, ref int blob_ln, ref int status)
        {
            _blackman15.
                GetMethod<_boc_cblob_get>("boc_cblob_get").
                Invoke(handle, blob, ref blob_ln, ref status);
        }

        /// <summary>
        /// Inverse of boc_cblob_get. It writes a new handle that can then be passed to boc_load.
        /// </summary>
        public static void boc_cblob_put(ref int handle, string blob, ref int status)
        {
            _blackman15.
                GetMethod<_boc_cblob_put>("boc_cblob_put").
                Invoke(ref handle, blob, ref status);
        }

        /// <summary>
        /// Every argument here is passed by value, so after the call the managed values are still
        /// the ones passed in.
        /// </summary>
        public static void boc_separate([In] string sep_type, [In] int feed_handle,
            [In] double pres, [In] double temp, [In] double ef, [In] bool keep_both_output_phases,
            [In, Out] double mass_fraction_removed, [In, Out] int keep_handle,
            [In, Out] int chuk_handle, [In, Out] int rcode)
        {
            _blackman15.
                GetMethod<_boc_separate>("boc_separate").
                Invoke(sep_type, feed_handle, pres, temp, ef, keep_both_output_phases,
                    mass_fraction_removed, keep_handle, chuk_handle, rcode);
        }

        /// <summary>
        /// Toggles the library's own limit checking for the calls that follow.
        /// </summary>
        public static void boc_set_check_limits(bool bvalue)
        {
            _blackman15.
                GetMethod<_boc_set_check_limits>("boc_set_check_limits").
                Invoke(bvalue);
        }
    }
}
