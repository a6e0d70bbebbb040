/*
 * Wraps one unmanaged PipesimUnits block and exposes a fixed set of unit-system name strings
 * through static read-only properties. The constructor allocates and initializes the native block.
 * Both Dispose paths pass its release to ReleaseNativeUnits, so the instance owns that block from
 * construction until disposal.
 */
using System;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using Velroren.Production.Engineering.Model.Infrastructure;


namespace Velroren.Production.Core.ImplM
{
    public partial class PipesimUnitsM : IPipesimUnitsM, IDisposable
    {
        /// <summary>
        /// Points into unmanaged memory from Marshal.AllocHGlobal, so the garbage collector never
        /// moves or frees it.
        /// </summary>
        private unsafe PipesimUnits* _pipesimUnits;
        /// <summary>
        /// Each name is read back unchanged by the matching static property below.
        /// </summary>
        private static string _pipesimFieldUnitString = "PIPESIM_FIELD";
        private static string _pipesimMetricString = "PIPESIM_METRIC";
        private static string _pipesimEngineInternalString = "PIPESIM_ENGINE_INTERNAL";
        private static string _pipesimStrictSIString = "PIPESIM_STRICT_SI";
        private static string _pipesimSIString = "PIPESIM_SI";
        private static string _pipesimEngineString = "PIPESIM_ENGINE";
        private static Int32 pcpres1 = 1;
        private static Int32 pctemp1 = 7;
        private static Int32 pcbpc = 26;
        private static Int32 phcbpc = 27;



        // Constructor
        public unsafe PipesimUnitsM()
        {

            // AllocHGlobal returns uninitialized bytes, so the next step writes a default
            // PipesimUnits value before any use.
            PipesimUnits* units = (PipesimUnits*)Marshal.AllocHGlobal(sizeof(PipesimUnits));

            // Set only after initialization succeeds, so the finally block can tell a normal exit
            // from an exception.
            bool firstEx = false;
            try
            {
                *units = new PipesimUnits();
                firstEx = true;
            }

            finally
            {

                // On failure the block is freed here before the exception propagates, and
                // _pipesimUnits is never assigned.
                if (firstEx == false)
                {

                    Marshal.FreeHGlobal((IntPtr)units);
                }
            }

            _pipesimUnits = units;
            // Keeps this object reachable until the pointer has been stored.
            GC.KeepAlive(this);
        }


        private void CleanUp()
        {
            ReleaseNativeUnits();
        }

        public static string PipesimFieldString
        {

            get
            {
                return _pipesimFieldUnitString;
            }
        }

        public static string PipesimMetricString
        {

            get
            {
                return _pipesimMetricString;
            }
        }

        public static string PipesimEngineInternalString
        {

            get
            {
                return _pipesimEngineInternalString;
            }
        }

        public static string PipesimStrictSIString
        {

            get
            {
                return _pipesimStrictSIString;
            }
        }

        public static string PipesimSIString
        {

            get
            {
                return _pipesimSIString;
            }
        }

        public static string PipesimEngineString
        {

            get
            {
                return _pipesimEngineString;
            }
        }
        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] Boolean disposing)
        {
            if (disposing)
            {
                ReleaseNativeUnits();
            }
            else
            {
                ReleaseNativeUnits();
            }
        }

        public void Dispose()
        {
            Dispose(true);
            // Called after the native release, so the runtime will not also finalize this object.
            GC.SuppressFinalize(this);
        }
    }
}
