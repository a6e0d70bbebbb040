/*
 * Binds a native black-oil library's exported functions to static delegates and exposes each
 * export as an instance method of the same name. Load must run first. It asks
 * NativeDllWrapper.LoadDll for the library and then resolves each export by name with GetMethod
 * into a shared static field; the wrapper methods only forward to those fields. All but two calls
 * pass a status int by reference for the native side to read and update. The wrappers add only
 * small conversions: array and buffer lengths are taken from the managed object, and booleans are
 * mapped to -1 or 0.
 */
using System;
using System.Text;
using System.Runtime.InteropServices;

namespace PipesimCSLink
{
    class PsBlackOil : NativeDllWrapper, IPsBlackOil
    {
        /// <summary>
        /// Returns false only when LoadDll fails; otherwise it returns true, whether or not
        /// delegates were bound during this call. Binding happens only while IsDllLoaded reports
        /// false, so a repeat call leaves the existing delegates in place.
        /// </summary>
        public static bool Load(string dllDirectory)
        {
            if (!NativeDllWrapper.LoadDll(dllDirectory))
            {
                return(false);
            }
            if (!IsDllLoaded)
            {
                // Each string must match the native symbol exactly, and the delegate type given
                // sets the signature the call is marshaled with.
                _bocSet = GetMethod<BocSet>("boc_set");
                _bocSetR8 = GetMethod<BocSetR8>("boc_set_r8");
                _bocGetR8 = GetMethod<BocGetR8>("boc_get_r8");
                _bocSetV8 = GetMethod<BocSetV8>("boc_set_v8");
                _bocGetV8Length = GetMethod<BocGetV8Length>("boc_get_v8_length");
                _bocGetV8 = GetMethod<BocGetV8>("boc_get_v8");
                _bocSetI4 = GetMethod<BocSetI4>("boc_set_i4");
                _bocGetI4 = GetMethod<BocGetI4>("boc_get_i4");
                _bocGetIa = GetMethod<BocGetIA>("boc_get_ia");
                _bocGetIaLength = GetMethod<BocGetIALength>("boc_get_ia_length");
                _bocSetIa = GetMethod<BocSetIA>("boc_set_ia");
                _bocGetL4 = GetMethod<BocGetL4>("boc_get_l4");
                _bocSetL4 = GetMethod<BocSetL4>("boc_set_l4");
                _bocGetC = GetMethod<BocGetC>("boc_get_c");
                _bocSetC = GetMethod<BocSetC>("boc_set_c");
                _bocSave = GetMethod<BocSave>("boc_save");
                _bocLoad = GetMethod<BocLoad>("boc_load");
                _bocPrecious = GetMethod<BocPrecious>("boc_precious");
                _bocUnmarkPrecious = GetMethod<BocUnmarkPrecious>("boc_unmark_precious");
                _bocPtFlash1Set = GetMethod<BocPtFlash1Set>("boc_ptflash1_set");
                _bocPtFlash1Get = GetMethod<BocPtFlash1Get>("boc_ptflash1_get");
                _bocStFlash1Get = GetMethod<BocStFlash1Get>("boc_stflash1_get");
                _bocPtFlashH = GetMethod<BocPtFlashH>("boc_ptflashh");
                _bocPhFlash = GetMethod<BocPhFlash>("boc_phflash");
                _bocCblobGet = GetMethod<BocCblobGet>("boc_cblob_get");
                _bocCblobPut = GetMethod<BocCblobPut>("boc_cblob_put");
                _bocGfaPut = GetMethod<BocGfaPut>("boc_gfa_put");
                _bocSetCheckLimits = GetMethod<BocSetCheckLimits>("boc_set_check_limits");
                _bocSubsetDeadOilVis = GetMethod<BocSubsetDeadOilVis>("boc_subset_dead_oil_vis");
            }

            return(true);
        }

        /// <summary>
        /// Scalar getters and setters like this one only forward the call. Any failure comes back
        /// through status, which nothing here inspects.
        /// </summary>
        public void boc_get_r8([In] string name,                         out double fvalue, 
                               [In, Out] ref int status)
        {
            _bocGetR8(name,   out fvalue, 
                 ref status);
        }

        public void boc_set_r8([In] string name,
                               [In] double fvalue,
                               [In, Out] ref int status)
        {
            _bocSetR8(name,
                 fvalue,
                 ref status);
        }

        /// <summary>
        /// dvalue_length starts as dvalue.Length, for example 5 for a five-element array. It is
        /// passed by reference, so after the call it holds whatever the native side left in it. A
        /// null dvalue throws NullReferenceException before any native call is made.
        /// </summary>
        public void boc_set_v8([In] string name, [In] double[] dvalue,    out int dvalue_length,
                            [In, Out] ref int status)
        {
            dvalue_length = dvalue.Length;
            _bocSetV8(name,                  dvalue, 
                 ref dvalue_length, 
                 ref status);
        }

        public void boc_get_v8_length([In] string name,                out int ada_ln, 
                                   [In, Out] ref int status)
        {
            _bocGetV8Length(name, out ada_ln, 
                       ref status);
        }

        /// <summary>
        /// ada is allocated by the caller, and its Length tells the native side how many doubles it
        /// may write: new double[10] sends 10. After the call, ada_ln holds the value written back
        /// by native code, which need not equal ada.Length.
        /// </summary>
        public void boc_get_v8([In] string name,      [Out] double[] ada,      out int ada_ln, 
                                   [In, Out] ref int status)
        {
            ada_ln = ada.Length;
            _bocGetV8(name,                     ada, 
                 ref ada_ln, 
                 ref status);
        }

        public void boc_get_i4([In] string name,                      out int ivalue,  
                               [In, Out] ref int status)
        {
            _bocGetI4(name,                    out ivalue,
                 ref status);
        }

        public void boc_set_i4([In] string name,                         [In] int ivalue,  
                               [In, Out] ref int status)
        {
            _bocSetI4(name,                        ivalue,
                 ref status);
        }

        /// <summary>
        /// Follows the same buffer rule as boc_get_v8: aia's Length goes in as aia_ln, and the
        /// native value comes back in it.
        /// </summary>
        public void boc_get_ia([In] string name,    [Out] int[] aia, out int aia_ln, 
                                      [In, Out] ref int status)
        {
            aia_ln = aia.Length;
            _bocGetIa(name,                   aia,
                 ref aia_ln, 
                 ref status);

        }

        public void boc_get_ia_length([In] string name,                  out int aia_ln, 
                                              [In, Out] ref int status)
        {
            _bocGetIaLength(name,             out aia_ln, 
                   ref status);
        }

        /// <summary>
        /// The delegate marks aia as [In, Out], so the native call may change the array's contents
        /// as well as aia_ln. A null aia throws before the call.
        /// </summary>
        public void boc_set_ia(string name, int[] aia, out int aia_ln, ref int status)
        {
            aia_ln = aia.Length;
            _bocSetIa(name,   aia,
                 ref aia_ln, 
                 ref status);
        }

        public void boc_get_l4([In] string name,                     out bool bvalue,
                                   [In, Out] ref int status)
        {
            int tmp;
            _bocGetL4(name,                        out tmp,
                 ref status);
            // Any nonzero native value reads as true, so 1 and -1 both give true; only 0 gives
            // false.
            bvalue = (tmp == 0) ? false : true;

        }

        public void boc_set_l4([In] string name,                        [In] bool bvalue, 
                                   [In, Out] ref int status)
        {
            // true is sent as -1, with all 32 bits set, and false as 0. boc_set_check_limits uses
            // the same encoding.
            int tmp = bvalue ? -1 : 0;
            _bocSetL4(name,                        tmp,
                 ref status);

        }

        public void boc_get_c(string name, StringBuilder acval, out int chr_ln, ref int status)
        {
            // The buffer size sent is the Capacity, not the Length: new StringBuilder(80) sends 80
            // even while it is empty. The text comes back through the marshaled StringBuilder, and
            // chr_ln then holds the native value.
            chr_ln = acval.Capacity;
            _bocGetC(name,               acval, 
                ref chr_ln,
                ref status);
        }

        /// <summary>
        /// acval is passed as a plain string with no length argument, unlike the getter, which
        /// needs a sized buffer.
        /// </summary>
        public void boc_set_c(string name,  string acval,  ref int status)
        {
            _bocSetC(name,         acval, 
                ref status);
        }

        public void boc_set([In] int action, [In, Out] ref int status)
        {
            _bocSet(action, ref status);
        }

        public void boc_save(out int handle, [In, Out] ref int status)
        {
            // handle is declared out, so only the value written by the native call reaches the
            // caller.
            _bocSave(out handle, ref status);
        }

        public void boc_load(int handle, ref int status)
        {
            _bocLoad(handle,    ref status);
        }

        /// <summary>
        /// Unlike the int-handle methods, this one takes a raw IntPtr and passes it through
        /// unchanged. The wrapper neither allocates nor frees what it points to.
        /// </summary>
        public void boc_precious(IntPtr handlePtr, int owner, ref int status)
        {
            _bocPrecious(handlePtr, owner,    ref status);
        }

        public void boc_unmark_precious(IntPtr handlePtr, int owner, ref int status)
        {
            _bocUnmarkPrecious(handlePtr, owner,    ref status);
        }

        public void boc_ptflash1_set(double pres, double temp, ref int status)
        {
            // Only status comes back from this call; no result value is returned.
            _bocPtFlash1Set(pres, temp, 
                       ref status);
        }

        public void boc_ptflash1_get(string name, out double dval, ref int status)
        {
            _bocPtFlash1Get(name, out dval, 
                       ref status);
        }

        public void boc_stflash1_get(string name, out double dval, ref int status)
        {
            _bocStFlash1Get(name, out dval, 
                       ref status);
        }

        public void boc_ptflashh(double pres, double temp, out double enth, 
                                     ref int status)
        {
            _bocPtFlashH(pres, temp, out enth, 
                    ref status);
        }

        public void boc_phflash(double pressure, double test, double enth, 
                                               out double temp, ref int status)
        {
            // The arguments go through in the order pressure, test, enth, matching the delegate.
            // temp is written by the native call.
            _bocPhFlash(pressure, test, enth,  out temp, 
                   ref status);
        }

        public void boc_cblob_get(int handle,  StringBuilder blob,   out int blob_ln, 
                                           ref int status)
        {
            // Uses the same buffer rule as boc_get_c: blob_ln starts at blob's Capacity and
            // afterwards holds what native code wrote.
            blob_ln = blob.Capacity;
            _bocCblobGet(handle,        blob, 
                    ref blob_ln,
                    ref status);
        }

        public void boc_cblob_put(out int handle, string blob, ref int status)
        {
            // handle is out, so any value the caller had in it is discarded. blob is sent in as
            // text.
            _bocCblobPut(out handle, blob, 
                    ref status);
        }

        public void boc_gfa_put(out int handle, string gfa, ref int status)
        {
            _bocGfaPut(out handle, gfa, 
                  ref status);
        }

        public void boc_set_check_limits(bool alval)
        {
            // There is no status argument, so the native function receives only -1 or 0 and
            // reports nothing back.
            int tmp = alval ? -1 : 0;
            _bocSetCheckLimits(tmp);
        }

        public double boc_subset_dead_oil_vis(string dovcorr, double t, double api)
        {
            // The native double is returned directly, and no status parameter exists for this
            // export.
            double fval = _bocSubsetDeadOilVis(dovcorr, t, api);
            return fval;
        }

        /// <summary>
        /// These fields are static, so every instance shares the one set of bindings made by Load.
        /// Until Load binds them they are null, and any wrapper call then throws
        /// NullReferenceException.
        /// </summary>
        static BocGetR8 _bocGetR8;
        static BocSetR8 _bocSetR8;
        static BocSetV8 _bocSetV8;
        static BocGetV8Length _bocGetV8Length;
        static BocGetV8 _bocGetV8;
        static BocGetI4 _bocGetI4;
        static BocSetI4 _bocSetI4;
        static BocGetIA _bocGetIa;
        static BocGetIALength _bocGetIaLength;
        static BocSetIA _bocSetIa;
        static BocGetL4 _bocGetL4;
        static BocSetL4 _bocSetL4;
        static BocGetC _bocGetC;
        static BocSetC _bocSetC;
        static BocSet _bocSet;
        static BocSave _bocSave;
        static BocLoad _bocLoad;
        static BocPrecious _bocPrecious;
        static BocUnmarkPrecious _bocUnmarkPrecious;
        static BocPtFlash1Set _bocPtFlash1Set;
        static BocPtFlash1Get _bocPtFlash1Get;
        static BocStFlash1Get _bocStFlash1Get;
        static BocPtFlashH _bocPtFlashH;
        static BocPhFlash _bocPhFlash;
        static BocCblobGet _bocCblobGet;
        static BocCblobPut _bocCblobPut;
        static BocGfaPut _bocGfaPut;
        static BocSetCheckLimits _bocSetCheckLimits;
        static BocSubsetDeadOilVis _bocSubsetDeadOilVis;

        /// <summary>
        /// These delegate types fix the marshaling for each export. An [Out] StringBuilder or array
        /// receives native writes, a ref int travels both ways, and a plain string is sent in only.
        /// </summary>
        delegate void BocCblobGet([In] int handle, [Out] StringBuilder blob,
                                  [In, Out] ref int blob_ln, [In, Out] ref int status);
        delegate void BocCblobPut(out int handle, [In] string blob,
                                  [In, Out] ref int status);
        delegate void BocGetC([In] string name, [Out] StringBuilder acval,
                              [In, Out] ref int chr_ln, [In, Out] ref int status);
        delegate void BocGetI4([In] string name, out int ivalue,
                               [In, Out] ref int status);
        delegate void BocGetIA([In] string name, [Out] int[] aia,
                               [In, Out] ref int aia_ln, [In, Out] ref int status);
        delegate void BocGetIALength([In] string name, out int aia_ln,
                                     [In, Out] ref int status);
        delegate void BocGetL4([In] string name, out int alval,
                               [In, Out] ref int status);
        delegate void BocGetR8([In] string name, out double fvalue,
                               [In, Out] ref int status);
        delegate void BocGetV8([In] string name, [Out] double[] ada,
                               [In, Out] ref int ada_ln, [In, Out] ref int status);
        delegate void BocGetV8Length([In] string name, out int ada_ln,
                                     [In, Out] ref int status);
        delegate void BocGfaPut(out int handle, [In] string gfa,
                                [In, Out] ref int status);
        delegate void BocLoad([In] int handle, [In, Out] ref int status);
        delegate void BocPhFlash([In] double pres, [In] double test, [In] double enth,
                                 out double temp, [In, Out] ref int status);
        delegate void BocPrecious([In] IntPtr handlePtr, [In] int owner,
                                  [In, Out] ref int status);
        delegate void BocPtFlash1Get([In] string name, out double dval,
                                     [In, Out] ref int status);
        delegate void BocPtFlash1Set([In] double pres, [In] double temp,
                                     [In, Out] ref int status);
        delegate void BocPtFlashH([In] double pres, [In] double temp, out double enth,
                                  [In, Out] ref int status);
        delegate void BocSave(out int handle, [In, Out] ref int status);
        delegate void BocSet([In] int action, [In, Out] ref int status);
        delegate void BocSetC([In] string name, [In] string acval,
                              [In, Out] ref int status);
        /// <summary>
        /// This is the only setter delegate without a status parameter.
        /// </summary>
        delegate void BocSetCheckLimits([In] int alval);
        delegate void BocSetI4([In] string name, [In] int ivalue,
                               [In, Out] ref int status);
        delegate void BocSetIA([In] string name, [In, Out] int[] aia,
                               [In, Out] ref int aia_ln, [In, Out] ref int status);
        delegate void BocSetL4([In] string name, [In] int alval,
                               [In, Out] ref int status);
        delegate void BocSetR8([In] string name, [In] double fvalue,
                               [In, Out] ref int status);
        delegate void BocSetV8([In] string name, [In] double[] dvalue,
                               [In, Out] ref int dvalue_length, [In, Out] ref int status);
        delegate void BocStFlash1Get([In] string name, out double dval,
                                     [In, Out] ref int status);
        /// <summary>
        /// This is the only delegate that returns a value instead of void.
        /// </summary>
        delegate double BocSubsetDeadOilVis([In] string dovcorr, [In] double t, [In] double api);
        delegate void BocUnmarkPrecious([In] IntPtr handlePtr, [In] int owner,
                                        [In, Out] ref int status);
    }
}
