/*
 * Wraps a native engine DLL behind static methods that choose, on each call, between two families
 * of exports: pnetc_ exports for EngineType.Network and psimc_ exports for
 * EngineType.SingleBranch. Load first loads PsLink, then loads the module and binds each export by
 * name to a delegate field. It also registers callbacks that forward engine events to
 * EngineService. DoAction("INITIALIZE", type) then fixes apiType, and every dispatching wrapper
 * switches on that value, returning -1 when it matches neither family. The expected order is Load,
 * then DoAction with "INITIALIZE", then reads, gets, sets and actions, then Unload, which sends
 * "CLEANUP" and releases the module. All state is static and is shared by every caller in the
 * process.
 */
namespace Velroren.Production.EngineHost
{
    using System;
    using System.IO;
    using System.Runtime.InteropServices;
    using System.Text;
    using Velroren.Production.Simulation;
    using PipesimCSLink;



    /// <summary>
    /// Wrapper class for pipesim engine method
    /// </summary>
    internal static class NetMethods
    {
        #region Declarations

        /// <summary>
        /// File name of the engine module. LoadEngineDll either combines it with the engine
        /// directory or passes it bare to LoadLibrary, and Load checks GetModuleHandle against this
        /// same name. The value must therefore match the name the module is registered under once
        /// it is loaded.
        /// </summary>
        private const string dll = "pnet.dll";

        /// <summary>
        /// Set to true only as the last step of Load, after every export is bound and every
        /// callback is registered, and reset in Unload's finally block. Load returns at once while
        /// it is true, so a second Load with a different path does nothing until Unload has run.
        /// </summary>
        private static bool isLoaded;
        /// <summary>
        /// Selects which export family every dispatching wrapper calls. Only DoAction writes it,
        /// and only when the action name is exactly "INITIALIZE". Before that it holds the enum's
        /// default value. Any value other than Network or SingleBranch makes the dispatching
        /// wrappers return -1 without calling native code.
        /// </summary>
        private static EngineType apiType;

        #region DLL Loading

        /// <summary>
        /// Unload calls this in a loop against pnet. Each successful call releases one reference on
        /// the module.
        /// </summary>
        [DllImport("kernel32.dll")]
        private static extern bool FreeLibrary(IntPtr hModule);

        /// <summary>
        /// LoadEngineDll uses this when an engine directory is given, so the DLL is loaded from
        /// that full path with no file handle and the flag value passed there.
        /// </summary>
        [DllImport("kernel32.dll")]
        private static extern IntPtr LoadLibraryEx(string lpFileName, IntPtr hFile, uint dwFlags);

        /// <summary>
        /// Loads the module by bare file name through the normal Windows search order.
        /// LoadEngineDll uses it only when the engine directory is null, empty or whitespace.
        /// </summary>
        [DllImport("kernel32.dll", CallingConvention = CallingConvention.Winapi)]
        public static extern IntPtr LoadLibrary(String dllname);
        /// <summary>
        /// Export names are narrow character strings, so the name is marshaled as LPStr with Ansi.
        /// ExactSpelling stops the marshaler from probing for A or W suffixed entry points. A name
        /// that is not exported yields IntPtr.Zero.
        /// </summary>
        [DllImport("kernel32.dll", CharSet = CharSet.Ansi, ExactSpelling = true, SetLastError = true)]
        private static extern IntPtr GetProcAddress(IntPtr hModule, [MarshalAs(UnmanagedType.LPStr)] string procName);

        [DllImport("kernel32.dll")]
        private static extern bool SetDllDirectory(string dllPath);

        /// <summary>
        /// Load calls this with the module file name after LoadEngineDll, to confirm the module is
        /// present in the process before any export is bound.
        /// </summary>
        [DllImport("kernel32.dll")]
        private static extern IntPtr GetModuleHandle(string moduleName);

        /// <summary>
        /// Module handle returned by LoadEngineDll. Every GetProcAddress call in Load resolves
        /// exports against it, and Unload frees it.
        /// </summary>
        private static IntPtr pnet;


        #endregion //DLL Loading

        #region Delegate Definitions

        /// <summary>
        /// Each delegate type mirrors the signature of one native export. Types without the SB
        /// prefix are bound in Load to exports whose names begin pnetc_; SB types are bound to
        /// psimc_ exports. The digit in each name counts the object id arguments, which sit between
        /// the property name and the value arguments. Every one returns the native int status,
        /// which the wrappers pass back unchanged.
        /// </summary>
        private delegate int _GetString_1(
                                          [MarshalAs(UnmanagedType.LPStr)] string name,
                                          int id1,
                                          int clen,
                                          [MarshalAs(UnmanagedType.LPStr)] StringBuilder cres);

        /// <summary>
        /// Same shape as the one-id string getter, with id2 placed after id1 and before the length
        /// limit clen.
        /// </summary>
        private delegate int _GetString_2(
                                          [MarshalAs(UnmanagedType.LPStr)] string name,
                                          int id1,
                                          int id2,
                                          int clen,
                                          [MarshalAs(UnmanagedType.LPStr)] StringBuilder cres);

        /// <summary>
        /// The single-branch string getters mark the StringBuilder [Out]. The marshaler hands
        /// native code a buffer sized from the builder's capacity and copies the written text back
        /// into the builder after the call.
        /// </summary>
        private delegate int SB_GetString_1([MarshalAs(UnmanagedType.LPStr)] string name,
                                            int id1,
                                            int clen,
                                            [MarshalAs(UnmanagedType.LPStr), Out] StringBuilder cres);

        private delegate int SB_GetString_2([MarshalAs(UnmanagedType.LPStr)] string name,
                                            int id1,
                                            int id2,
                                            int clen,
                                            [MarshalAs(UnmanagedType.LPStr), Out] StringBuilder cres);

        private delegate int SB_GetString_0([MarshalAs(UnmanagedType.LPStr)] string name,
                                            int clen,
                                            [MarshalAs(UnmanagedType.LPStr), Out] StringBuilder cres);

        /// <summary>
        /// Integer getters deliver the value through an out parameter and the status as the
        /// function result, so callers need to check both.
        /// </summary>
        private delegate int _GetInt_0(
                                       [MarshalAs(UnmanagedType.LPStr)] string name,
                                       out int ires);

        private delegate int _GetInt_1(
                                       [MarshalAs(UnmanagedType.LPStr)] string name,
                                       int id1,
                                       out int ires);

        private delegate int _GetInt_2(
                                       [MarshalAs(UnmanagedType.LPStr)] string name,
                                       int id1,
                                       int id2,
                                       out int ires);

        /// <summary>
        /// The single-branch integer getters have the same argument order as the network ones,
        /// which lets each wrapper forward its arguments to either family unchanged.
        /// </summary>
        private delegate int SB_GetInt_0([MarshalAs(UnmanagedType.LPStr)] string name, out int ires);

        private delegate int SB_GetInt_1([MarshalAs(UnmanagedType.LPStr)] string name,
                                         int id1,
                                         out int ires);

        private delegate int SB_GetInt_2([MarshalAs(UnmanagedType.LPStr)] string name,
                                         int id1,
                                         int id2,
                                         out int ires);

        /// <summary>
        /// Vector getters take dim by reference together with a caller-allocated array, so the
        /// native side can write both the elements and an updated count. The array is passed
        /// straight through, so it must already hold at least dim elements.
        /// </summary>
        private delegate int _GetIntVector_0(
                                             [MarshalAs(UnmanagedType.LPStr)] string name,
                                             ref int dim,
                                             [MarshalAs(UnmanagedType.LPArray, SizeParamIndex = 0)] int[] ivec);

        private delegate int _GetIntVector_1(
                                             [MarshalAs(UnmanagedType.LPStr)] string name,
                                             int id1,
                                             ref int dim,
                                             [MarshalAs(UnmanagedType.LPArray, SizeParamIndex = 0)] int[] ivec);

        /// <summary>
        /// The one-id single-branch integer vector getter keeps the same argument order as its
        /// network counterpart: name, id1, dim, array.
        /// </summary>
        private delegate int SB_GetIntVector_1([MarshalAs(UnmanagedType.LPStr)] string name,
                                               int id1,
                                               ref int dim,
                                               [MarshalAs(UnmanagedType.LPArray, SizeParamIndex = 0)] int[] ivec);

        private delegate int SB_GetIntVector_0([MarshalAs(UnmanagedType.LPStr)] string name,
                                               ref int dim,
                                               [MarshalAs(UnmanagedType.LPArray, SizeParamIndex = 0)] int[] ivec);

        /// <summary>
        /// Real getters return the double through an out parameter. The wrappers substitute
        /// Double.NaN only on the path where apiType matches neither family.
        /// </summary>
        private delegate int _GetReal_1(
                                        [MarshalAs(UnmanagedType.LPStr)] string name,
                                        int id1,
                                        out double res);

        private delegate int _GetReal_2(
                                        [MarshalAs(UnmanagedType.LPStr)] string name,
                                        int id1,
                                        int id2,
                                        out double res);

        private delegate int SB_GetReal_1([MarshalAs(UnmanagedType.LPStr)] string name, int id1, out double res);

        private delegate int SB_GetReal_2([MarshalAs(UnmanagedType.LPStr)] string name, int id1, int id2, out double res);

        /// <summary>
        /// Network real-vector getters exist for one, two and three object ids. The id-less form
        /// exists only in the SB family, which is why the id-less GetRealVector throws for Network.
        /// </summary>
        private delegate int _GetRealVector_1(
                                              [MarshalAs(UnmanagedType.LPStr)] string name,
                                              int id1,
                                              ref int dim,
                                              [MarshalAs(UnmanagedType.LPArray, SizeParamIndex = 0)] double[] vec);

        private delegate int _GetRealVector_2(
                                              [MarshalAs(UnmanagedType.LPStr)] string name,
                                              int id1,
                                              int id2,
                                              ref int dim,
                                              [MarshalAs(UnmanagedType.LPArray, SizeParamIndex = 0)] double[] vec);

        private delegate int _GetRealVector_3(
                                              [MarshalAs(UnmanagedType.LPStr)] string name,
                                              int id1,
                                              int id2,
                                              int id3,
                                              ref int dim,
                                              [MarshalAs(UnmanagedType.LPArray, SizeParamIndex = 0)] double[] vec);

        private delegate int SB_GetRealVector_1([MarshalAs(UnmanagedType.LPStr)] string name,
                                                int id1,
                                                ref int dim,
                                                [MarshalAs(UnmanagedType.LPArray, SizeParamIndex = 0)] double[] vec);

        private delegate int SB_GetRealVector_2([MarshalAs(UnmanagedType.LPStr)] string name,
                                                int id1,
                                                int id2,
                                                ref int dim,
                                                [MarshalAs(UnmanagedType.LPArray, SizeParamIndex = 0)] double[] vec);

        private delegate int SB_GetRealVector_3([MarshalAs(UnmanagedType.LPStr)] string name,
                                                int id1,
                                                int id2,
                                                int id3,
                                                ref int dim,
                                                [MarshalAs(UnmanagedType.LPArray, SizeParamIndex = 0)] double[] vec);

        /// <summary>
        /// The only id-less real-vector delegate type. It is bound to psimc_get0_real_vector and
        /// has no network counterpart.
        /// </summary>
        private delegate int SB_GetRealVector_0([MarshalAs(UnmanagedType.LPStr)] string name,
                                                ref int dim,
                                                [MarshalAs(UnmanagedType.LPArray, SizeParamIndex = 0)] double[] vec);

        /// <summary>
        /// Unlike the string getters, no length argument travels with cinst. The builder's capacity
        /// alone sets the size of the buffer the marshaler hands to native code.
        /// </summary>
        private delegate int _GetRealUnits_0(
                                             [MarshalAs(UnmanagedType.LPStr)] string name,
                                             int wid,
                                             [MarshalAs(UnmanagedType.LPStr), Out] StringBuilder cinst);

        private delegate int SB_GetRealUnits_0([MarshalAs(UnmanagedType.LPStr)] string name,
                                               int wid,
                                               [MarshalAs(UnmanagedType.LPStr), Out] StringBuilder cinst);

        /// <summary>
        /// Stream getters pass an fman_stream_type instance marked [In, Out], so the marshaler
        /// copies its contents to native code and copies the engine's writes back. The caller reads
        /// the results from the object it passed in.
        /// </summary>
        private delegate int _GetStream_1(
                       [MarshalAs(UnmanagedType.LPStr)] string name,
                       int id1,
                       [In, Out] fman_stream_type stream);

        private delegate int _GetStream_2(
                                      [MarshalAs(UnmanagedType.LPStr)] string name,
                                      int id1,
                                      int id2,
                                      [In, Out] fman_stream_type stream);

        private delegate int SB_GetStream_1(
                                            [MarshalAs(UnmanagedType.LPStr)] string name,
                                            int id1,
                                            [Out, In] fman_stream_type stream);

        private delegate int SB_GetStream_2(
                                            [MarshalAs(UnmanagedType.LPStr)] string name,
                                            int id1,
                                            int id2,
                                            [Out, In] fman_stream_type stream);

        /// <summary>
        /// Setters pass every value by value and receive only the status back. String values are
        /// converted to ANSI LPStr on the way in, just like the property name.
        /// </summary>
        private delegate int _SetString_0(
                                          [MarshalAs(UnmanagedType.LPStr)] string name,
                                          [MarshalAs(UnmanagedType.LPStr)] string cval);

        private delegate int _SetString_1(
                                          [MarshalAs(UnmanagedType.LPStr)] string name,
                                          int id1,
                                          [MarshalAs(UnmanagedType.LPStr)] string cval);

        private delegate int _SetString_2(
                                          [MarshalAs(UnmanagedType.LPStr)] string name,
                                          int id1,
                                          int id2,
                                          [MarshalAs(UnmanagedType.LPStr)] string cval);

        /// <summary>
        /// The single-branch string setters cover zero, one and two ids, matching the network
        /// family, so every SetString overload can dispatch on apiType.
        /// </summary>
        private delegate int SB_SetString_0(
                                               [MarshalAs(UnmanagedType.LPStr)] string name,
                                               [MarshalAs(UnmanagedType.LPStr)] string cval);

        private delegate int SB_SetString_1(
                                               [MarshalAs(UnmanagedType.LPStr)] string name,
                                               int id1,
                                               [MarshalAs(UnmanagedType.LPStr)] string cval);

        private delegate int SB_SetString_2(
                                               [MarshalAs(UnmanagedType.LPStr)] string name,
                                               int id1,
                                               int id2,
                                               [MarshalAs(UnmanagedType.LPStr)] string cval);

        /// <summary>
        /// Integer setters exist with zero, one and two ids for the network family but only zero
        /// and one id for the SB family. The two-id SetInt wrapper therefore calls the network
        /// delegate directly.
        /// </summary>
        private delegate int _SetInt_0(
                                       [MarshalAs(UnmanagedType.LPStr)] string name,
                                       int ival);

        private delegate int _SetInt_1(
                                       [MarshalAs(UnmanagedType.LPStr)] string name,
                                       int id1,
                                       int ival);

        private delegate int _SetInt_2(
                                       [MarshalAs(UnmanagedType.LPStr)] string name,
                                       int id1,
                                       int id2,
                                       int ival);

        private delegate int SB_SetInt_0([MarshalAs(UnmanagedType.LPStr)] string name, int ival);

        private delegate int SB_SetInt_1([MarshalAs(UnmanagedType.LPStr)] string name, int id1, int ival);

        /// <summary>
        /// Real setters show the same asymmetry: SB has only the one-id setter, so SetReal with two
        /// ids calls the network delegate without checking apiType.
        /// </summary>
        private delegate int _SetReal_1(
                                        [MarshalAs(UnmanagedType.LPStr)] string name,
                                        int id1,
                                        double val);

        private delegate int _SetReal_2(
                                        [MarshalAs(UnmanagedType.LPStr)] string name,
                                        int id1,
                                        int id2,
                                        double val);

        private delegate int SB_SetReal_1([MarshalAs(UnmanagedType.LPStr)] string name, int id1, double val);

        /// <summary>
        /// Here dim is passed by value, unlike in the getters, because the value flows only into
        /// native code. vec should hold at least dim elements.
        /// </summary>
        private delegate int _SetRealVector_1(
                                              [MarshalAs(UnmanagedType.LPStr)] string name,
                                              int id1,
                                              int dim,
                                              [MarshalAs(UnmanagedType.LPArray, SizeParamIndex = 0)] double[] vec);

        private delegate int _SetRealVector_2(
                                              [MarshalAs(UnmanagedType.LPStr)] string name,
                                              int id1,
                                              int id2,
                                              int dim,
                                              [MarshalAs(UnmanagedType.LPArray, SizeParamIndex = 0)] double[] vec);

        /// <summary>
        /// Actions take a command name, and the one-id form also takes an object id. DoAction
        /// inspects the name for "INITIALIZE" before it dispatches through these.
        /// </summary>
        private delegate int _DoAction_0([MarshalAs(UnmanagedType.LPStr)] string name);

        private delegate int _DoAction_1(
                                         [MarshalAs(UnmanagedType.LPStr)] string name,
                                         int id1);

        private delegate int SB_DoAction_0([MarshalAs(UnmanagedType.LPStr)] string name);

        /// <summary>
        /// Read delegates take a single file path. The Read wrapper rejects blank paths before
        /// either delegate is reached.
        /// </summary>
        private delegate int _Read_0([MarshalAs(UnmanagedType.LPStr)] string fname);

        private delegate int SB_Read_0([MarshalAs(UnmanagedType.LPStr)] string fname);

        /// <summary>
        /// Registers a native-callable function pointer under a string event name. Load uses it for
        /// "EndOfCase", "EndOfOutFlowCurve" and "LockResults".
        /// </summary>
        private delegate int PNET_Set0_Callback(
          [MarshalAs(UnmanagedType.LPStr)] string callbackType,
          IntPtr callbackPtr);

        /// <summary>
        /// Callback signatures receive their integers by reference as I4 pointers from native code.
        /// The handlers read the value and forward it to EngineService.
        /// </summary>
        private delegate void DoCaseFinishedCallBack(
                                           [MarshalAs(UnmanagedType.I4)] ref int caseId);

        private delegate void DoCaseGroupFinishedCallBack(
                                                [MarshalAs(UnmanagedType.I4)] ref int caseGroupId);

        private delegate void DoErrorMessageCallBack(
                                           [MarshalAs(UnmanagedType.LPStr)] String location,
                                           [MarshalAs(UnmanagedType.I4)] ref int errnum,
                                           [MarshalAs(UnmanagedType.I4)] ref int severity,
                                           [MarshalAs(UnmanagedType.LPStr)] String message);

        /// <summary>
        /// isEntering arrives as an int, not a bool, and is forwarded to EngineService.OnLockResult
        /// without conversion.
        /// </summary>
        private delegate void DoLockResultCallback(
                                      [MarshalAs(UnmanagedType.I4)] ref int isEntering);

        /// <summary>
        /// These fields stay null until Load binds them. Calling a wrapper before a successful Load
        /// invokes a null delegate and throws NullReferenceException.
        /// </summary>
        private static _GetString_1 GetString_1;
        private static _GetString_2 GetString_2;
        private static SB_GetString_1 Sb_GetString_1;
        private static SB_GetString_2 Sb_GetString_2;
        private static SB_GetString_0 Sb_GetString_0;
        private static _GetInt_0 GetInt_0;
        private static _GetInt_1 GetInt_1;
        private static _GetInt_2 GetInt_2;
        private static SB_GetInt_0 Sb_GetInt_0;
        private static SB_GetInt_1 Sb_GetInt_1;
        private static SB_GetInt_2 Sb_GetInt_2;
        private static _GetIntVector_0 GetIntVector_0;
        private static _GetIntVector_1 GetIntVector_1;
        private static SB_GetIntVector_1 Sb_GetIntVector_1;
        private static SB_GetIntVector_0 Sb_GetIntVector_0;
        private static _GetReal_1 GetReal_1;
        private static _GetReal_2 GetReal_2;
        private static SB_GetReal_1 Sb_GetReal_1;
        private static SB_GetReal_2 Sb_GetReal_2;
        private static _GetRealVector_1 GetRealVector_1;
        private static _GetRealVector_2 GetRealVector_2;
        private static _GetRealVector_3 GetRealVector_3;
        private static SB_GetRealVector_0 Sb_GetRealVector_0;
        private static SB_GetRealVector_1 Sb_GetRealVector_1;
        private static SB_GetRealVector_2 Sb_GetRealVector_2;
        private static SB_GetRealVector_3 Sb_GetRealVector_3;
        private static _GetRealUnits_0 GetRealUnits_0;
        private static SB_GetRealUnits_0 Sb_GetRealUnits_0;
        private static _GetStream_1 GetStream_1;
        private static _GetStream_2 GetStream_2;
        private static SB_GetStream_1 Sb_GetStream_1;
        private static SB_GetStream_2 Sb_GetStream_2;
        private static _SetString_0 SetString_0;
        private static _SetString_1 SetString_1;
        private static _SetString_2 SetString_2;
        private static SB_SetString_0 Sb_SetString_0;
        private static SB_SetString_1 Sb_SetString_1;
        private static SB_SetString_2 Sb_SetString_2;
        private static _SetInt_0 SetInt_0;
        private static _SetInt_1 SetInt_1;
        private static _SetInt_2 SetInt_2;
        private static SB_SetInt_0 Sb_SetInt_0;
        private static SB_SetInt_1 Sb_SetInt_1;
        private static _SetReal_1 SetReal_1;
        private static _SetReal_2 SetReal_2;
        private static SB_SetReal_1 Sb_SetReal_1;
        private static _SetRealVector_1 SetRealVector_1;
        private static _SetRealVector_2 SetRealVector_2;
        private static _DoAction_0 DoAction_0;
        private static _DoAction_1 DoAction_1;
        private static SB_DoAction_0 Sb_DoAction_0;

        /// <summary>
        /// Read_0 is bound to pnetc_read0 and Sb_Read_0 to psimc_read0; the Read wrapper chooses
        /// between them by apiType.
        /// </summary>
        private static _Read_0 Read_0;
        private static SB_Read_0 Sb_Read_0;
        /// <summary>
        /// Bound to psimc_set0_callback. It is the only registration entry point Load binds, and
        /// all three event pointers go through it.
        /// </summary>
        private static PNET_Set0_Callback PNET_Set_Callback_0;
        /// <summary>
        /// These fields hold the managed delegates whose function pointers are handed to the
        /// engine. Static fields keep them reachable; if they were locals, the garbage collector
        /// could reclaim them while native code still holds the pointer.
        /// </summary>
        private static DoCaseFinishedCallBack Sb_DoCaseFinishedCallBack;
        private static DoCaseGroupFinishedCallBack Sb_DoCaseGroupFinishedCallBack;
        private static DoLockResultCallback Sb_LockResultCallback;

        #endregion //Delegate Definitions

        #endregion //Declarations

        #region Public Properties

        /// <summary>
        /// Is pipesim math engine loaded
        /// </summary>
        public static bool IsLoaded { get { return isLoaded; } }

        #endregion //Public Properties

        #region Public Methods

        /// <summary>
        /// Get string
        /// </summary>
        /// <param name="name">target string property name</param>
        /// <param name="id1">ID of the first object</param>
        /// <param name="clen">maximum string length</param>
        /// <param name="cres">return value</param>
        /// <returns>Execution state</returns>
        public static int GetString(string name, int id1, int clen, StringBuilder cres)
        {
            // Example: with apiType SingleBranch, GetString("X", 3, 256, sb) reaches
            // psimc_get1_char through Sb_GetString_1; with Network it reaches pnetc_get1_char.
            // cres should have capacity for at least clen characters, because the marshaled buffer
            // is sized from the builder.
            switch (apiType)
            {
                case EngineType.Network:
                    return GetString_1(name, id1, clen, cres);
                case EngineType.SingleBranch:
                    return Sb_GetString_1(name, id1, clen, cres);
                default:
                    return -1;
            }
        }

        /// <summary>
        /// Get string
        /// </summary>
        /// <param name="name">target string property name</param>
        /// <param name="id1">ID of the first object</param>
        /// <param name="id2">ID of the second object</param>
        /// <param name="clen">maximum string length</param>
        /// <param name="cres">return value</param>
        /// <returns>Execution state</returns>
        public static int GetString(string name, int id1, int id2, int clen, StringBuilder cres)
        {
            // Same dispatch as the one-id overload, with id2 passed after id1 in both export
            // families.
            switch (apiType)
            {
                case EngineType.Network:
                    return GetString_2(name, id1, id2, clen, cres);
                case EngineType.SingleBranch:
                    return Sb_GetString_2(name, id1, id2, clen, cres);
                default:
                    return -1;
            }
        }

        /// <summary>
        /// Get string
        /// </summary>
        /// <param name="name">target string property</param>
        /// <param name="length">maximum string length</param>
        /// <param name="sb">value string builder</param>
        /// <returns>Execution state</returns>
        public static int GetString(string name, int length, StringBuilder sb)
        {
            // Calls the single-branch export psimc_get0_char whatever apiType holds, because no
            // network delegate is declared for an id-less string get.
            return Sb_GetString_0(name, length, sb);
        }

        /// <summary>
        /// Get integer
        /// </summary>
        /// <param name="name">target string property name</param>
        /// <param name="ires">return value</param>
        /// <returns>Execution state</returns>
        public static int GetInt(string name, out int ires)
        {
            // Dispatches to pnetc_get0_int or psimc_get0_int. In both cases the native side fills
            // ires directly.
            switch (apiType)
            {
                case EngineType.Network:
                    return GetInt_0(name, out ires);
                case EngineType.SingleBranch:
                    return Sb_GetInt_0(name, out ires);
                default:
                    // C# requires an out parameter to be assigned on every path, so the unmatched
                    // case writes int.MinValue as a sentinel alongside the -1 status.
                    ires = int.MinValue;
                    return -1;
            }
        }

        /// <summary>
        /// Get integer
        /// </summary>
        /// <param name="name">target string property name</param>
        /// <param name="id1">ID of the first object</param>       
        /// <param name="ires">return value</param>
        /// <returns>Execution state</returns>
        public static int GetInt(string name, int id1, out int ires)
        {
            // One-id integer read, resolving to pnetc_get1_int or psimc_get1_int. The unmatched
            // path gives the same int.MinValue and -1 pair as the id-less form.
            switch (apiType)
            {
                case EngineType.Network:
                    return GetInt_1(name, id1, out ires);
                case EngineType.SingleBranch:
                    return Sb_GetInt_1(name, id1, out ires);
                default:
                    ires = int.MinValue;
                    return -1;
            }
        }

        /// <summary>
        /// Get integer
        /// </summary>
        /// <param name="name">target string property name</param>
        /// <param name="id1">ID of the first object</param>
        /// <param name="id2">ID of the second object</param>
        /// <param name="ires">return value</param>
        /// <returns>Execution state</returns>
        public static int GetInt(string name, int id1, int id2, out int ires)
        {
            // Two-id integer read. Both families export this arity, so it dispatches like the
            // other integer getters.
            switch (apiType)
            {
                case EngineType.Network:
                    return GetInt_2(name, id1, id2, out ires);
                case EngineType.SingleBranch:
                    return Sb_GetInt_2(name, id1, id2, out ires);
                default:
                    ires = int.MinValue;
                    return -1;
            }
        }


        /// <summary>
        /// Get integer vector
        /// </summary>
        /// <param name="name">target int vector property name</param>
        /// <param name="id1">ID of the first object</param>
        /// <param name="dim">integer vector dimension</param>
        /// <param name="ivec">integer values</param>
        /// <returns>Execution state</returns>
        public static int GetIntVector(string name, int id1, ref int dim, int[] ivec)
        {
            // Forwards dim by reference, so any count the engine writes back is visible to the
            // caller after return. ivec is handed over as is and must already be allocated.
            switch (apiType)
            {
                case EngineType.Network:
                    return GetIntVector_1(name, id1, ref dim, ivec);
                case EngineType.SingleBranch:
                    return Sb_GetIntVector_1(name, id1, ref dim, ivec);
                default:
                    return -1;
            }
        }

        /// <summary>
        /// Get integer vector
        /// </summary>
        /// <param name="name">target int vector property name</param>
        /// <param name="dimension">integer vector dimension</param>
        /// <param name="value">integer values</param>
        /// <returns>Execution state</returns>
        public static int GetIntVector(string name, ref int dimension, int[] value)
        {
            // Id-less integer vector read, resolving to pnetc_get0_int_vector or
            // psimc_get0_int_vector.
            switch (apiType)
            {
                case EngineType.Network:
                    return GetIntVector_0(name, ref dimension, value);
                case EngineType.SingleBranch:
                    return Sb_GetIntVector_0(name, ref dimension, value);
                default:
                    return -1;
            }
        }

        /// <summary>
        /// Get real
        /// </summary>
        /// <param name="name">target real property name</param>
        /// <param name="id1">ID of the first object</param>
        /// <param name="res">real value</param>
        /// <returns>Execution state</returns>
        public static int GetReal(string name, int id1, out double res)
        {
            // One-id real read through pnetc_get1_real or psimc_get1_real. The result lands in res
            // and the status is returned.
            switch (apiType)
            {
                case EngineType.Network:
                    return GetReal_1(name, id1, out res);
                case EngineType.SingleBranch:
                    return Sb_GetReal_1(name, id1, out res);
                default:
                    // NaN marks that no engine call took place, and it also satisfies C#'s rule
                    // that the out parameter must be assigned.
                    res = Double.NaN;
                    return -1;

            }

        }

        /// <summary>
        /// Get real
        /// </summary>
        /// <param name="name">target real property name</param>
        /// <param name="id1">ID of the first object</param>
        /// <param name="id2">ID of the second object</param>
        /// <param name="res">return value</param>
        /// <returns>Execution state</returns>
        public static int GetReal(String name, int id1, int id2, out double res)
        {
            // Two-id real read with the same NaN and -1 fallback as the one-id overload.
            switch (apiType)
            {
                case EngineType.Network:
                    return GetReal_2(name, id1, id2, out res);
                case EngineType.SingleBranch:
                    return Sb_GetReal_2(name, id1, id2, out res);
                default:
                    res = Double.NaN;
                    return -1;
            }
        }

        /// <summary>
        /// Get real units
        /// </summary>
        /// <param name="name">target real property name</param>
        /// <param name="wid">Which one of the 16 possible names of the same property</param>
        /// <param name="cinst">return value</param>
        /// <returns>Execution state</returns>
        public static int GetRealUnits(String name, int wid, StringBuilder cinst)
        {
            // Dispatches to pnetc_get0_units_of_real or psimc_get0_units_of_real. The unit text is
            // written into cinst and only the status is returned.
            switch (apiType)
            {
                case EngineType.Network:
                    return GetRealUnits_0(name, wid, cinst);
                case EngineType.SingleBranch:
                    return Sb_GetRealUnits_0(name, wid, cinst);
                default:
                    return -1;
            }
        }

        /// <summary>
        /// Get real vector
        /// </summary>
        /// <param name="name">target real vector property name</param>
        /// <param name="dimension">real vector dimension</param>
        /// <param name="value"> real values</param>
        /// <returns>Execution state</returns>
        public static int GetRealVector(String name, ref int dimension, double[] value)
        {
            // For Network this throws NotSupportedException instead of returning -1, because no
            // id-less network real-vector delegate exists. Callers that may run against either
            // engine must catch it or use an overload that takes an id.
            switch (apiType)
            {
                case EngineType.Network:
                    throw new NotSupportedException("This method is not supported by network engine");
                case EngineType.SingleBranch:
                    return Sb_GetRealVector_0(name, ref dimension, value);
                default:
                    return -1;
            }
        }

        /// <summary>
        /// Get real vector
        /// </summary>
        /// <param name="name">target real vector property name</param>
        /// <param name="id1">ID of the first object</param>
        /// <param name="dimension">real vector dimension</param>
        /// <param name="value">real values</param>
        /// <returns>Execution state</returns>
        public static int GetRealVector(String name, int id1, ref int dimension, double[] value)
        {
            // One-id real vector read through pnetc_get1_real_vector or psimc_get1_real_vector.
            // dimension is passed by reference so any updated count returns to the caller.
            switch (apiType)
            {
                case EngineType.Network:
                    return GetRealVector_1(name, id1, ref dimension, value);
                case EngineType.SingleBranch:
                    return Sb_GetRealVector_1(name, id1, ref dimension, value);
                default:
                    return -1;
            }
        }

        /// <summary>
        /// Get real vector
        /// </summary>
        /// <param name="name">target real vector property name</param>
        /// <param name="id1">ID of the first object</param>
        /// <param name="id2">ID of the second object</param>
        /// <param name="dim">real vector dimension</param>
        /// <param name="vec">real values</param>
        /// <returns>Execution state</returns>
        public static int GetRealVector(
            String name,
            int id1,
            int id2,
            ref int dim,
            double[] vec)
        {
            // Two-id form. The ids are forwarded in order ahead of dim, matching both the
            // pnetc_get2 and psimc_get2 real-vector exports.
            switch (apiType)
            {
                case EngineType.Network:
                    return GetRealVector_2(name, id1, id2, ref dim, vec);
                case EngineType.SingleBranch:
                    return Sb_GetRealVector_2(name, id1, id2, ref dim, vec);
                default:
                    return -1;
            }
        }

        /// <summary>
        /// Get real vector
        /// </summary>
        /// <param name="name">target real vector property name</param>
        /// <param name="id1">ID of the first object</param>
        /// <param name="id2">ID of the second object</param>
        /// <param name="id3">ID of the third object</param>
        /// <param name="dim">real vector dimension</param>
        /// <param name="vec">real values</param>
        /// <returns>Execution state</returns>
        public static int GetRealVector(
            String name,
            int id1,
            int id2,
            int id3,
            ref int dim,
            double[] vec)
        {
            // Three-id form. For example, GetRealVector("X", 1, 2, 3, ref n, buf) with Network
            // calls pnetc_get3_real_vector with ids 1, 2 and 3, then n and buf.
            switch (apiType)
            {
                case EngineType.Network:
                    return GetRealVector_3(name, id1, id2, id3, ref dim, vec);
                case EngineType.SingleBranch:
                    return Sb_GetRealVector_3(name, id1, id2, id3, ref dim, vec);
                default:
                    return -1;
            }
        }

        /// <summary>
        /// Get stream type
        /// </summary>
        /// <param name="name">target stream property name</param>
        /// <param name="id1">ID of the first object</param>
        /// <param name="stream">Stream type value</param>
        /// <returns>Execution state</returns>
        public static int GetStream(
            String name,
            int id1,
            [Out, In]fman_stream_type stream)
        {
            // The engine fills the caller's stream object in place. The return value is only the
            // status.
            switch (apiType)
            {
                case EngineType.Network:
                    return GetStream_1(name, id1, stream);
                case EngineType.SingleBranch:
                    return Sb_GetStream_1(name, id1, stream);
                default:
                    return -1;
            }
        }

        /// <summary>
        /// Get stream type
        /// </summary>
        /// <param name="name">target stream property name</param>
        /// <param name="id1">ID of the first object</param>
        /// <param name="id2">ID of the second object</param>
        /// <param name="stream">Stream type value</param>
        /// <returns>Execution state</returns>
        public static int GetStream(string name, int id1, int id2, [Out, In]fman_stream_type stream)
        {
            // Two-id stream read through pnetc_get2_stream or psimc_get2_stream.
            switch (apiType)
            {
                case EngineType.Network:
                    return GetStream_2(name, id1, id2, stream);
                case EngineType.SingleBranch:
                    return Sb_GetStream_2(name, id1, id2, stream);
                default:
                    return -1;
            }
        }

        /// <summary>
        /// Uses the same dispatch and the same two exports as the two-id GetStream overload above.
        /// </summary>
        public static int GetStream2(string name, int id1, int id2, [Out, In]fman_stream_type stream)
        {
            switch (apiType)
            {
                case EngineType.Network:
                    return GetStream_2(name, id1, id2, stream);
                case EngineType.SingleBranch:
                    return Sb_GetStream_2(name, id1, id2, stream);
                default:
                    return -1;
            }
        }

        /// <summary>
        /// Set string
        /// </summary>
        /// <param name="name">target string property name</param>
        /// <param name="cval">string value</param>
        /// <returns>Execution state</returns>
        public static int SetString(String name, String cval)
        {
            // Id-less string set through pnetc_set0_char or psimc_set0_char. Nothing comes back
            // but the status.
            switch (apiType)
            {
                case EngineType.Network:
                    return SetString_0(name, cval);
                case EngineType.SingleBranch:
                    return Sb_SetString_0(name, cval);
                default:
                    return -1;
            }
        }

        /// <summary>
        /// Set string
        /// </summary>
        /// <param name="name">target string property name</param>
        /// <param name="id1">ID of the first object</param>
        /// <param name="cval">string value</param>
        /// <returns>Execution state</returns>
        public static int SetString(
            String name,
            int id1,
            String cval)
        {
            // One-id string set. Both families export this arity, so it dispatches on apiType like
            // the getters.
            switch (apiType)
            {
                case EngineType.Network:
                    return SetString_1(name, id1, cval);
                case EngineType.SingleBranch:
                    return Sb_SetString_1(name, id1, cval);
                default:
                    return -1;
            }
        }

        /// <summary>
        /// Set string
        /// </summary>
        /// <param name="name">target string property name</param>
        /// <param name="id1">ID of the first object</param>
        /// <param name="id2">ID of the second object</param>
        /// <param name="cval">string value</param>
        /// <returns>Execution state</returns>
        public static int SetString(String name, int id1, int id2, String cval)
        {
            // Two-id string set through pnetc_set2_char or psimc_set2_char.
            switch (apiType)
            {
                case EngineType.Network:
                    return SetString_2(name, id1, id2, cval);
                case EngineType.SingleBranch:
                    return Sb_SetString_2(name, id1, id2, cval);
                default:
                    return -1;
            }
        }

        /// <summary>
        /// Set integer
        /// </summary>
        /// <param name="name">target integer property name</param>
        /// <param name="ival">integer value</param>
        /// <returns>Execution state</returns>
        public static int SetInt(String name, int ival)
        {
            // Id-less integer set. Both families have this export, so the value reaches whichever
            // engine was chosen at initialization.
            switch (apiType)
            {
                case EngineType.Network:
                    return SetInt_0(name, ival);
                case EngineType.SingleBranch:
                    return Sb_SetInt_0(name, ival);
                default:
                    return -1;
            }
        }

        /// <summary>
        /// Set integer
        /// </summary>
        /// <param name="name">target integer property name</param>
        /// <param name="id1">ID of the first object</param>
        /// <param name="ival">integer value</param>
        /// <returns>Execution state</returns>
        public static int SetInt(String name, int id1, int ival)
        {
            // One-id integer set through pnetc_set1_int or psimc_set1_int.
            switch (apiType)
            {
                case EngineType.Network:
                    return SetInt_1(name, id1, ival);
                case EngineType.SingleBranch:
                    return Sb_SetInt_1(name, id1, ival);
                default:
                    return -1;
            }
        }

        /// <summary>
        /// Set integer
        /// </summary>
        /// <param name="name">target integer property name</param>
        /// <param name="id1">ID of the first object</param>
        /// <param name="id2">ID of the second object</param>
        /// <param name="ival">integer value</param>
        /// <returns>Execution state</returns>
        public static int SetInt(String name, int id1, int id2, int ival)
        {
            // Calls the network export pnetc_set2_int whatever apiType holds, since only the
            // network family is bound for a two-id integer set.
            return SetInt_2(name, id1, id2, ival);
        }

        /// <summary>
        /// Set real
        /// </summary>
        /// <param name="name">target real property name</param>
        /// <param name="id1">ID of the first object</param>
        /// <param name="val">real value</param>
        /// <returns>Execution state</returns>
        public static int SetReal(String name, int id1, double val)
        {
            // One-id real set. This is the only real setter with a single-branch binding,
            // psimc_set1_real.
            switch (apiType)
            {
                case EngineType.Network:
                    return SetReal_1(name, id1, val);
                case EngineType.SingleBranch:
                    return Sb_SetReal_1(name, id1, val);
                default:
                    return -1;
            }
        }

        /// <summary>
        /// Set real
        /// </summary>
        /// <param name="name">target real property name</param>
        /// <param name="id1">ID of the first object</param>
        /// <param name="id2">ID of the second object</param>
        /// <param name="val">real value</param>
        /// <returns>Execution state</returns>
        public static int SetReal(String name, int id1, int id2, double val)
        {
            // Calls pnetc_set2_real whatever apiType holds, because no two-id single-branch real
            // setter is bound.
            return SetReal_2(name, id1, id2, val);
        }

        /// <summary>
        /// Set real vector
        /// </summary>
        /// <param name="name">target real vector property name</param>
        /// <param name="id1">ID of the first object</param>
        /// <param name="dim">real vector dimension</param>
        /// <param name="vec">real values</param>
        /// <returns>Execution state</returns>
        public static int SetRealVector(String name, int id1, int dim, double[] vec)
        {
            // Calls pnetc_set1_real_vector whatever apiType holds. No single-branch real-vector
            // setter is declared.
            return SetRealVector_1(name, id1, dim, vec);
        }

        /// <summary>
        /// Set real vector
        /// </summary>
        /// <param name="name">target real vector property name</param>
        /// <param name="id1">ID of the first object</param>
        /// <param name="id2">ID of the second object</param>
        /// <param name="dim">real vector dimension</param>
        /// <param name="vec">real values</param>
        /// <returns>Execution state</returns>
        public static int SetRealVector(String name, int id1, int id2, int dim, double[] vec)
        {
            // Calls pnetc_set2_real_vector whatever apiType holds; the ids precede dim and vec.
            return SetRealVector_2(name, id1, id2, dim, vec);
        }

        /// <summary>
        /// Call control
        /// </summary>
        /// <param name="name">call control name</param>
        /// <returns>Execution state</returns>
        public static int DoAction(String name, EngineType engineType = EngineType.Network)
        {
            // The engine type is latched only on the exact, case-sensitive name "INITIALIZE", and
            // every later dispatching call uses it. For any other name the engineType argument is
            // ignored, so passing SingleBranch with a different action still uses the type chosen
            // at initialization.
            if (name == "INITIALIZE")
            {
                apiType = engineType;
            }

            // After the latch, INITIALIZE itself goes to the newly chosen family. For example,
            // DoAction("INITIALIZE", EngineType.SingleBranch) calls psimc_do0, and the default
            // argument sends it to pnetc_do0.
            switch (apiType)
            {
                case EngineType.Network:
                    return DoAction_0(name);
                case EngineType.SingleBranch:
                    return Sb_DoAction_0(name);
                default:
                    return -1;
            }
        }

        /// <summary>
        /// Call control
        /// </summary>
        /// <param name="name">target property name</param>
        /// <param name="id1">ID of the first object</param>
        /// <returns>Execution state</returns>
        public static int DoAction(String name, int id1)
        {
            // Calls pnetc_do1 whatever apiType holds, since only a network one-id action is bound.
            return DoAction_1(name, id1);
        }

        /// <summary>
        /// Read pipesim file
        /// </summary>
        /// <param name="fname">.pipesim or .lic file</param>
        public static int Read(String fname)
        {
            // Null, empty and whitespace-only paths all raise ArgumentNullException before any
            // native call, so the exception type does not distinguish a null path from a blank
            // one.
            if (String.IsNullOrWhiteSpace(fname))
            {
                throw new ArgumentNullException("fname");
            }

            // Dispatches the path to pnetc_read0 or psimc_read0 according to the type set by
            // INITIALIZE.
            switch (apiType)
            {
                case EngineType.Network:
                    return Read_0(fname);
                case EngineType.SingleBranch:
                    return Sb_Read_0(fname);
                default:
                    return -1;
            }
        }

        /// <summary>
        /// Native code invokes this through the pointer registered under "EndOfCase". It
        /// dereferences the by-reference id and forwards it to EngineService.OnCaseFinished.
        /// </summary>
        public static void CaseFinishedCallBack([MarshalAs(UnmanagedType.I4)] ref int caseId)
        {
            EngineService.OnCaseFinished(caseId);
        }

        /// <summary>
        /// Native code invokes this through the pointer registered under "EndOfOutFlowCurve". The
        /// group id is forwarded to EngineService.OnCaseGroupFinished.
        /// </summary>
        public static void CaseGroupFinishedCallBack([MarshalAs(UnmanagedType.I4)] ref int caseGroupId)
        {
            EngineService.OnCaseGroupFinished(caseGroupId);
        }

        /// <summary>
        /// Receives errors from the PsLink subscription made in Load, not from a native pointer.
        /// The location is always "PSENGINE" and the error number always 0; only severity and
        /// message come from the event.
        /// </summary>
        public static void ErrorMessageCallBack(ErrorCallbackEventArgs e)
        {
            EngineService.OnErrorMessage("PSENGINE",0,e.Severity,e.ErrorMessage);
        }

        /// <summary>
        /// Native code invokes this through the pointer registered under "LockResults". The int
        /// flag is forwarded unchanged.
        /// </summary>
        public static void LockResultCallback([MarshalAs(UnmanagedType.I4)] ref int isEntering)
        {
            EngineService.OnLockResult(isEntering);
        }

        #endregion //Public Methods

        /// <summary>
        /// Load engine library dll
        /// </summary>
        /// <param name="enginePath">path to the directory of engine</param>
        public static void Load(String enginePath)
        {

            // Makes Load a no-op once a previous Load has completed, whatever path is passed this
            // time.
            if (isLoaded)
            {
                return;
            }
                
            // PsLink has to load first. If it reports not loaded, Load returns silently, isLoaded
            // stays false and the engine DLL is never touched.
            PsLink.Load(enginePath);

            if (!PsLink.IsLoaded)
            {
                return;
            }

            // Throws EngineException when the file is missing or cannot be loaded, and nothing
            // after this line runs in that case.
            pnet = LoadEngineDll(enginePath);

            // If the module cannot be found by name, Load returns without binding anything. The
            // delegate fields stay null and isLoaded stays false, while pnet keeps the handle from
            // the line above.
            if (GetModuleHandle(dll) == IntPtr.Zero)
            {
                return;

            }

            // From here each export is looked up by exact name on pnet and wrapped in its delegate
            // type. If a name is missing, GetProcAddress returns IntPtr.Zero and
            // GetDelegateForFunctionPointer throws, so Load stops before isLoaded is set.
            IntPtr ptr = GetProcAddress(pnet, "pnetc_get1_char");

            GetString_1 = (_GetString_1)
              Marshal.GetDelegateForFunctionPointer(ptr, typeof(_GetString_1));

            ptr = GetProcAddress(pnet, "pnetc_get2_char");

            GetString_2 = (_GetString_2)
              Marshal.GetDelegateForFunctionPointer(ptr, typeof(_GetString_2));

            // pnetc_ and psimc_ exports are both resolved from the same handle, so one DLL serves
            // both engine types.
            ptr = GetProcAddress(pnet, "psimc_get0_char");

            Sb_GetString_0 = (SB_GetString_0)
              Marshal.GetDelegateForFunctionPointer(ptr, typeof(SB_GetString_0));

            ptr = GetProcAddress(pnet, "psimc_get1_char");

            Sb_GetString_1 = (SB_GetString_1)
              Marshal.GetDelegateForFunctionPointer(ptr, typeof(SB_GetString_1));

            ptr = GetProcAddress(pnet, "psimc_get2_char");

            Sb_GetString_2 = (SB_GetString_2)
              Marshal.GetDelegateForFunctionPointer(ptr, typeof(SB_GetString_2));

            // Integer getters are bound at every arity for both families, which is why each
            // integer getter wrapper can dispatch on apiType.
            ptr = GetProcAddress(pnet, "pnetc_get0_int");

            GetInt_0 = (_GetInt_0)
              Marshal.GetDelegateForFunctionPointer(ptr, typeof(_GetInt_0));

            ptr = GetProcAddress(pnet, "pnetc_get1_int");

            GetInt_1 = (_GetInt_1)
              Marshal.GetDelegateForFunctionPointer(ptr, typeof(_GetInt_1));

            ptr = GetProcAddress(pnet, "pnetc_get2_int");

            GetInt_2 = (_GetInt_2)
              Marshal.GetDelegateForFunctionPointer(ptr, typeof(_GetInt_2));

            ptr = GetProcAddress(pnet, "psimc_get0_int");

            Sb_GetInt_0 = (SB_GetInt_0)
              Marshal.GetDelegateForFunctionPointer(ptr, typeof(SB_GetInt_0));

            ptr = GetProcAddress(pnet, "psimc_get1_int");

            Sb_GetInt_1 = (SB_GetInt_1)
              Marshal.GetDelegateForFunctionPointer(ptr, typeof(SB_GetInt_1));

            ptr = GetProcAddress(pnet, "psimc_get2_int");

            Sb_GetInt_2 = (SB_GetInt_2)
              Marshal.GetDelegateForFunctionPointer(ptr, typeof(SB_GetInt_2));

            // Integer vector getters: zero and one id for each family.
            ptr = GetProcAddress(pnet, "pnetc_get0_int_vector");

            GetIntVector_0 = (_GetIntVector_0)
              Marshal.GetDelegateForFunctionPointer(ptr, typeof(_GetIntVector_0));

            ptr = GetProcAddress(pnet, "pnetc_get1_int_vector");

            GetIntVector_1 = (_GetIntVector_1)
              Marshal.GetDelegateForFunctionPointer(ptr, typeof(_GetIntVector_1));

            ptr = GetProcAddress(pnet, "psimc_get0_int_vector");

            Sb_GetIntVector_0 = (SB_GetIntVector_0)
              Marshal.GetDelegateForFunctionPointer(ptr, typeof(SB_GetIntVector_0));

            // This binds the one-id single-branch export to a delegate that carries the id1
            // argument.
            ptr = GetProcAddress(pnet, "psimc_get1_int_vector");

            Sb_GetIntVector_1 = (SB_GetIntVector_1)
              Marshal.GetDelegateForFunctionPointer(ptr, typeof(SB_GetIntVector_1));

            // Real scalar getters with one and two ids for each family.
            ptr = GetProcAddress(pnet, "pnetc_get1_real");

            GetReal_1 = (_GetReal_1)
              Marshal.GetDelegateForFunctionPointer(ptr, typeof(_GetReal_1));

            ptr = GetProcAddress(pnet, "pnetc_get2_real");

            GetReal_2 = (_GetReal_2)
              Marshal.GetDelegateForFunctionPointer(ptr, typeof(_GetReal_2));

            ptr = GetProcAddress(pnet, "psimc_get1_real");

            Sb_GetReal_1 = (SB_GetReal_1)
              Marshal.GetDelegateForFunctionPointer(ptr, typeof(SB_GetReal_1));

            ptr = GetProcAddress(pnet, "psimc_get2_real");

            Sb_GetReal_2 = (SB_GetReal_2)
              Marshal.GetDelegateForFunctionPointer(ptr, typeof(SB_GetReal_2));

            // Real vector getters. The network family starts at one id and the single-branch
            // family at zero, matching the NotSupportedException in the id-less wrapper.
            ptr = GetProcAddress(pnet, "pnetc_get1_real_vector");

            GetRealVector_1 = (_GetRealVector_1)
              Marshal.GetDelegateForFunctionPointer(ptr, typeof(_GetRealVector_1));

            ptr = GetProcAddress(pnet, "pnetc_get2_real_vector");

            GetRealVector_2 = (_GetRealVector_2)
              Marshal.GetDelegateForFunctionPointer(ptr, typeof(_GetRealVector_2));

            ptr = GetProcAddress(pnet, "pnetc_get3_real_vector");

            GetRealVector_3 = (_GetRealVector_3)
              Marshal.GetDelegateForFunctionPointer(ptr, typeof(_GetRealVector_3));

            ptr = GetProcAddress(pnet, "psimc_get0_real_vector");

            Sb_GetRealVector_0 = (SB_GetRealVector_0)
              Marshal.GetDelegateForFunctionPointer(ptr, typeof(SB_GetRealVector_0));

            ptr = GetProcAddress(pnet, "psimc_get1_real_vector");

            Sb_GetRealVector_1 = (SB_GetRealVector_1)
              Marshal.GetDelegateForFunctionPointer(ptr, typeof(SB_GetRealVector_1));

            ptr = GetProcAddress(pnet, "psimc_get2_real_vector");

            Sb_GetRealVector_2 = (SB_GetRealVector_2)
              Marshal.GetDelegateForFunctionPointer(ptr, typeof(SB_GetRealVector_2));

            ptr = GetProcAddress(pnet, "psimc_get3_real_vector");

            Sb_GetRealVector_3 = (SB_GetRealVector_3)
              Marshal.GetDelegateForFunctionPointer(ptr, typeof(SB_GetRealVector_3));

            // Unit-name lookups for each family, both without object ids.
            ptr = GetProcAddress(pnet, "pnetc_get0_units_of_real");

            GetRealUnits_0 = (_GetRealUnits_0)
              Marshal.GetDelegateForFunctionPointer(ptr, typeof(_GetRealUnits_0));

            ptr = GetProcAddress(pnet, "psimc_get0_units_of_real");

            Sb_GetRealUnits_0 = (SB_GetRealUnits_0)
              Marshal.GetDelegateForFunctionPointer(ptr, typeof(SB_GetRealUnits_0));

            // Stream getters with one and two ids for each family.
            ptr = GetProcAddress(pnet, "pnetc_get1_stream");

            GetStream_1 = (_GetStream_1)
              Marshal.GetDelegateForFunctionPointer(ptr, typeof(_GetStream_1));

            ptr = GetProcAddress(pnet, "pnetc_get2_stream");

            GetStream_2 = (_GetStream_2)
              Marshal.GetDelegateForFunctionPointer(ptr, typeof(_GetStream_2));

            ptr = GetProcAddress(pnet, "psimc_get1_stream");

            Sb_GetStream_1 = (SB_GetStream_1)
              Marshal.GetDelegateForFunctionPointer(ptr, typeof(SB_GetStream_1));

            ptr = GetProcAddress(pnet, "psimc_get2_stream");

            Sb_GetStream_2 = (SB_GetStream_2)
              Marshal.GetDelegateForFunctionPointer(ptr, typeof(SB_GetStream_2));

            // String setters at all three arities for both families.
            ptr = GetProcAddress(pnet, "pnetc_set0_char");

            SetString_0 = (_SetString_0)
              Marshal.GetDelegateForFunctionPointer(ptr, typeof(_SetString_0));

            ptr = GetProcAddress(pnet, "pnetc_set1_char");

            SetString_1 = (_SetString_1)
              Marshal.GetDelegateForFunctionPointer(ptr, typeof(_SetString_1));

            ptr = GetProcAddress(pnet, "pnetc_set2_char");

            SetString_2 = (_SetString_2)
              Marshal.GetDelegateForFunctionPointer(ptr, typeof(_SetString_2));

            ptr = GetProcAddress(pnet, "psimc_set0_char");

            Sb_SetString_0 = (SB_SetString_0)
              Marshal.GetDelegateForFunctionPointer(ptr, typeof(SB_SetString_0));

            ptr = GetProcAddress(pnet, "psimc_set1_char");

            Sb_SetString_1 = (SB_SetString_1)
              Marshal.GetDelegateForFunctionPointer(ptr, typeof(SB_SetString_1));

            ptr = GetProcAddress(pnet, "psimc_set2_char");

            Sb_SetString_2 = (SB_SetString_2)
              Marshal.GetDelegateForFunctionPointer(ptr, typeof(SB_SetString_2));

            // Integer setters: three network arities and two single-branch ones.
            ptr = GetProcAddress(pnet, "pnetc_set0_int");

            SetInt_0 = (_SetInt_0)
              Marshal.GetDelegateForFunctionPointer(ptr, typeof(_SetInt_0));

            ptr = GetProcAddress(pnet, "pnetc_set1_int");

            SetInt_1 = (_SetInt_1)
              Marshal.GetDelegateForFunctionPointer(ptr, typeof(_SetInt_1));

            ptr = GetProcAddress(pnet, "pnetc_set2_int");

            SetInt_2 = (_SetInt_2)
              Marshal.GetDelegateForFunctionPointer(ptr, typeof(_SetInt_2));

            ptr = GetProcAddress(pnet, "psimc_set0_int");

            Sb_SetInt_0 = (SB_SetInt_0)
              Marshal.GetDelegateForFunctionPointer(ptr, typeof(SB_SetInt_0));

            ptr = GetProcAddress(pnet, "psimc_set1_int");

            Sb_SetInt_1 = (SB_SetInt_1)
              Marshal.GetDelegateForFunctionPointer(ptr, typeof(SB_SetInt_1));

            // Real setters: two network arities and one single-branch.
            ptr = GetProcAddress(pnet, "pnetc_set1_real");

            SetReal_1 = (_SetReal_1)
              Marshal.GetDelegateForFunctionPointer(ptr, typeof(_SetReal_1));

            ptr = GetProcAddress(pnet, "pnetc_set2_real");

            SetReal_2 = (_SetReal_2)
              Marshal.GetDelegateForFunctionPointer(ptr, typeof(_SetReal_2));

            ptr = GetProcAddress(pnet, "psimc_set1_real");

            Sb_SetReal_1 = (SB_SetReal_1)
              Marshal.GetDelegateForFunctionPointer(ptr, typeof(SB_SetReal_1));

            // Real vector setters exist only for the network family.
            ptr = GetProcAddress(pnet, "pnetc_set1_real_vector");

            SetRealVector_1 = (_SetRealVector_1)
              Marshal.GetDelegateForFunctionPointer(ptr, typeof(_SetRealVector_1));

            ptr = GetProcAddress(pnet, "pnetc_set2_real_vector");

            SetRealVector_2 = (_SetRealVector_2)
              Marshal.GetDelegateForFunctionPointer(ptr, typeof(_SetRealVector_2));

            // Actions: two network arities, with and without an id, and the id-less single-branch
            // form.
            ptr = GetProcAddress(pnet, "pnetc_do0");

            DoAction_0 = (_DoAction_0)
              Marshal.GetDelegateForFunctionPointer(ptr, typeof(_DoAction_0));

            ptr = GetProcAddress(pnet, "pnetc_do1");

            DoAction_1 = (_DoAction_1)
              Marshal.GetDelegateForFunctionPointer(ptr, typeof(_DoAction_1));

            ptr = GetProcAddress(pnet, "psimc_do0");

            Sb_DoAction_0 = (SB_DoAction_0)
              Marshal.GetDelegateForFunctionPointer(ptr, typeof(SB_DoAction_0));

            // File reading for each family, taking only a path.
            ptr = GetProcAddress(pnet, "pnetc_read0");

            Read_0 = (_Read_0)
              Marshal.GetDelegateForFunctionPointer(ptr, typeof(_Read_0));

            ptr = GetProcAddress(pnet, "psimc_read0");

            Sb_Read_0 = (SB_Read_0)
              Marshal.GetDelegateForFunctionPointer(ptr, typeof(SB_Read_0));

            // The callback registration entry point comes from the single-branch family, and all
            // three event pointers below are passed through it.
            ptr = GetProcAddress(pnet, "psimc_set0_callback");

            PNET_Set_Callback_0 = (PNET_Set0_Callback)
              Marshal.GetDelegateForFunctionPointer(ptr, typeof(PNET_Set0_Callback));

            // The delegate is stored in a static field before its pointer is taken, so it stays
            // reachable for as long as the engine may call it.
            Sb_DoCaseFinishedCallBack = new DoCaseFinishedCallBack(CaseFinishedCallBack);

            ptr = Marshal.GetFunctionPointerForDelegate(Sb_DoCaseFinishedCallBack);

            // Hands the case-finished pointer to the engine under the event name "EndOfCase".
            PNET_Set_Callback_0("EndOfCase", ptr);

            // Same pattern as above: keep the delegate in a static field, take its pointer, then
            // register it.
            Sb_DoCaseGroupFinishedCallBack = new DoCaseGroupFinishedCallBack(CaseGroupFinishedCallBack);

            ptr = Marshal.GetFunctionPointerForDelegate(Sb_DoCaseGroupFinishedCallBack);

            PNET_Set_Callback_0("EndOfOutFlowCurve", ptr);

            // Error messages arrive through PsLink's observable rather than a native pointer. The
            // returned subscription is passed to PsLink.RegisterSubscription, which holds it.
            PsLink.RegisterSubscription(PsLink.OnNoteOfErrorMessage.Subscribe(ErrorMessageCallBack));

            // The lock callback follows the same keep-then-register order as the two case
            // callbacks.
            Sb_LockResultCallback = new DoLockResultCallback(LockResultCallback);

            ptr = Marshal.GetFunctionPointerForDelegate(Sb_LockResultCallback);

            PNET_Set_Callback_0("LockResults", ptr);

            // Set last, so a failure anywhere above leaves isLoaded false and a later Load starts
            // again from PsLink.Load and LoadEngineDll.
            isLoaded = true;
        }

        private static IntPtr LoadEngineDll(string engineDir)
        {
            IntPtr ipIPRO;

            // With no directory, the bare file name is loaded through the standard search order
            // instead of a checked path.
            if (String.IsNullOrWhiteSpace(engineDir))
            {
                ipIPRO = LoadLibrary(dll);
            }
            else
            {
                // Example: engineDir "C:\Engine" gives "C:\Engine\pnet.dll", which must exist
                // before LoadLibraryEx is attempted.
                string dllPath = Path.Combine(engineDir, dll);

                // Checking existence first produces an error that names the full path, which a
                // failed load alone would not report.
                if (!File.Exists(dllPath))
                {
                    throw new EngineException("dll cannot be found: " + dllPath);
                }

                // The path is loaded with no file handle and the fixed flag value given here.
                ipIPRO = LoadLibraryEx(dllPath, IntPtr.Zero, 0x00001100);
            }

            // A zero handle from either load call becomes an EngineException, so callers of
            // LoadEngineDll never receive IntPtr.Zero.
            if (ipIPRO == IntPtr.Zero)
            {
                throw new EngineException("Cannot load dll: pnet.dll");
            }

            return ipIPRO;
        }


        /// <summary>
        /// Frees the module handle of network engine
        /// </summary>
        public static void Unload()
        {
            // Does nothing unless Load ran to completion, so a partly finished Load is not cleaned
            // up here.
            if (isLoaded)
            {
                try
                {
                    // "CLEANUP" is not "INITIALIZE", so the default engineType argument is ignored
                    // and the action goes to whichever family apiType selects.
                    DoAction("CLEANUP");

                    // Each successful FreeLibrary call releases one reference on the module, and
                    // the loop stops at the first call that returns false. This drops any extra
                    // references the process holds on the handle, not just the one taken by
                    // LoadEngineDll.
                    while (FreeLibrary(pnet))
                    {

                    }
                }
                finally
                {
                    // Runs even if CLEANUP or FreeLibrary throws, so Load can run again
                    // afterwards. pnet, apiType and the delegate fields keep their old values.
                    isLoaded = false;
                }
            }
        }
    }
}
