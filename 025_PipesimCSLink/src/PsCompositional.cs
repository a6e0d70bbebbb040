using System.Runtime.InteropServices;
using System.Text;

namespace PipesimCSLink
{
    /// <summary>
    /// Binds the native compositional-fluid entry points to static delegates shared by every
    /// instance, so Load must succeed before any wrapper method is called.
    /// </summary>
    internal class PsCompositional : NativeDllWrapper, IPsCompositional
    {
        #region Method Pointers
        // argument order compc_gfa_get(handle, gfa_length, gfa, status)
        // handle  int  (In)  (SWIG_ARGIN)
        // gfa_length  int  (In)  (SWIG_LENARGIN_INT)
        // gfa  std::string&    (Out)  (std::StringBuilder)
        // status  int&  (Out)  (SWIG_ARGOUTVIEW_INT)
        private delegate void CompcGfaGet(
            [In] int handle,
            [In] int gfaLength,
            [Out] StringBuilder gfa,
            out int status);
        private static CompcGfaGet _compcGfaGet;

        // argument order compc_gfa_put(handle, gfa_length, gfa, status)
        // handle  int&   (Out) (SWIG_ARGOUTVIEW_INT)
        // gfa_length  int (in) (SWIG_LENARGIN_INT)
        // gfa std::string& (in) (MarshalAs(UnmanagedType.LPStr))
        // status  int&    (out) (SWIG_ARGOUTVIEW_INT)
        private delegate void CompcGfaPut(
            out int handle,
            [In] int gfaLength,
            [In, MarshalAs(UnmanagedType.LPStr)] string gfa,
            out int status);
        private static CompcGfaPut _compcGfaPut;

        // argument order compc_defcomp_attrib_load(handle, status)
        // handle  int  (In)  (SWIG_ARGIN_INT) 
        // status  int&  (Out)  (SWIG_ARGOUTVIEW_INT) 
        private delegate void CompcDefCompAttribLoad(
            [In] int handle,
            out int status);
        private static CompcDefCompAttribLoad _compcDefCompAttribLoad;

        // argument order compc_defcomp_attrib_save(handle, status)
        // handle  int&  (Out)  (SWIG_ARGOUTVIEW_INT) 
        // status  int&  (Out)  (SWIG_ARGOUTVIEW_INT) 
        private delegate void CompcDefCompAttribSave(
            out int handle,
            out int status);
        private static CompcDefCompAttribSave _compcDefCompAttribSave;

        // argument order compc_defcomp_attrib_string(attrib, str)
        // attrib  int  (In)  (SWIG_ARGIN_INT)
        // str  std::string&  (In)  (STRING_ARGIN)
        private delegate void CompcDefCompAttribString(
            [In] int attrib,
            [In] string str);
        private static CompcDefCompAttribString _compcDefCompAttribString;

        // argument order compc_defcomp_attrib_int(attrib, value)
        // attrib  int  (In)  (SWIG_ARGIN_INT)
        // value  int  (In)  (SWIG_ARGIN_INT)
        private delegate void CompcDefCompAttribInt(
            [In] int attrib,
            [In] int value);
        private static CompcDefCompAttribInt _compcDefCompAttribInt;

        // argument order compc_getcomp_attrib_int(handle, attrib, value)
        // handle  int  (In)  (SWIG_ARGIN_INT)
        // attrib  int  (In)  (SWIG_ARGIN_INT)
        // value  int&  (Out)  (SWIG_ARGOUTVIEW_INT)
        private delegate void CompcGetCompAttribInt(
            [In] int handle,
            [In] int attrib,
            out int value);
        private static CompcGetCompAttribInt _compcGetCompAttribInt;

        // argument order compc_defcomp_attrib_real(attrib, value, status)
        // attrib  int  (In)  (SWIG_ARGIN_INT)
        // value  double  (In)  (SWIG_ARGIN_DOUBLE)
        // status  int&  (Out)  (SWIG_ARGOUTVIEW_INT)
        private delegate void CompcDefCompAttribReal(
            [In] int attrib,
            [In] double value,
            out int status);
        private static CompcDefCompAttribReal _compcDefCompAttribReal;

        // argument order compc_getcomp_attrib_real(handle, attrib, value)
        // handle  int  (In)  (SWIG_ARGIN_INT)
        // attrib  int  (In)  (SWIG_ARGIN_INT)
        // value  double&  (Out)  (SWIG_ARGOUTVIEW_DOUBLE)
        private delegate void CompcGetCompAttribReal(
            [In] int handle,
            [In] int attrib,
            out double value);
        private static CompcGetCompAttribReal _compcGetCompAttribReal;

        // argument order compc_defcomp_attrib_realvec(attrib, array_length, values, status)
        // attrib  int  (In)  (SWIG_ARGIN_INT)
        // array_length  int  (In)  (SWIG_LENARGIN_INT)
        // values  double*  (In)  (SWIG_ARGIN_DOUBLE_ARRAY)
        // status  int&  (Out)  (SWIG_ARGOUTVIEW_INT)
        private delegate void CompcDefCompAttribRealVec(
            [In] int attrib,
            [In] int arrayLength,
            [In] double[] values,
            out int status);
        private static CompcDefCompAttribRealVec _compcDefCompAttribRealVec;

        // argument order compc_getcomp_attrib_realvec(handle, attrib, values, array_length)
        // handle  int  (In)  (SWIG_ARGIN_INT)
        // attrib  int  (In)  (SWIG_ARGIN_INT)
        // values  double*  (Out)
        // array_length  int  (Out)  (SWIG_LENOUTARGIN_INT)
        private delegate void CompcGetCompAttribRealVec(
            [In] int handle,
            [In] int attrib,
            [Out] double[] values,
            out int arrayLength);
        private static CompcGetCompAttribRealVec _compcGetCompAttribRealVec;

        // argument order compc_getcomp_attrib_realvec_len(handle, attrib, array_length)
        // handle  int  (In)  (SWIG_ARGIN_INT)
        // attrib  int  (In)  (SWIG_ARGIN_INT)
        // array_length  int  (Out)  (SWIG_LENOUTARGIN_INT)
        private delegate void CompcGetCompAttribRealVecLen(
            [In] int handle,
            [In] int attrib,
            out int arrayLength);
        private static CompcGetCompAttribRealVecLen _compcGetCompAttribRealVecLen;

        // argument order compc_defcomp_attrib_reset()
        private delegate void CompcDefCompAttribReset();
        private static CompcDefCompAttribReset _compcDefCompAttribReset;

        // argument order compc_unmark_all_precious()
        private delegate void CompcUnmarkAllPrecious();
        private static CompcUnmarkAllPrecious _compcUnmarkAllPrecious;

        // argument order compc_wipe_all_compositions()
        private delegate void CompcWipeAllCompositions();
        private static CompcWipeAllCompositions _compcWipeAllCompositions;

        #endregion End Of Method Pointers

        #region Method Wrappers

        /// <summary>
        /// Returns false only when the library cannot be loaded; the function pointers are resolved
        /// once and later calls reuse them.
        /// </summary>
        public static bool Load(string dllDirectory )
        {
            if (!LoadDll(dllDirectory))
            {
                return false;
            }

            // IsDllLoaded is checked after LoadDll, so the lookups run only while that flag still
            // reads false.
            if (!IsDllLoaded)
            {
                _compcGfaGet                    = GetMethod<CompcGfaGet>("compc_gfa_get");
                _compcGfaPut                    = GetMethod<CompcGfaPut>("compc_gfa_put");
                _compcDefCompAttribLoad         = GetMethod<CompcDefCompAttribLoad>("compc_defcomp_attrib_load");
                _compcDefCompAttribSave         = GetMethod<CompcDefCompAttribSave>("compc_defcomp_attrib_save");
                _compcDefCompAttribString       = GetMethod<CompcDefCompAttribString>("compc_defcomp_attrib_string");
                _compcDefCompAttribInt          = GetMethod<CompcDefCompAttribInt>("compc_defcomp_attrib_int");
                _compcGetCompAttribInt          = GetMethod<CompcGetCompAttribInt>("compc_getcomp_attrib_int");
                _compcDefCompAttribReal         = GetMethod<CompcDefCompAttribReal>("compc_defcomp_attrib_real");
                _compcGetCompAttribReal         = GetMethod<CompcGetCompAttribReal>("compc_getcomp_attrib_real");
                _compcDefCompAttribRealVec      = GetMethod<CompcDefCompAttribRealVec>("compc_defcomp_attrib_realvec");
                _compcGetCompAttribRealVec      = GetMethod<CompcGetCompAttribRealVec>("compc_getcomp_attrib_realvec");
                _compcGetCompAttribRealVecLen   = GetMethod<CompcGetCompAttribRealVecLen>("compc_getcomp_attrib_realvec_len");

                _compcDefCompAttribReset        = GetMethod<CompcDefCompAttribReset>("compc_defcomp_attrib_reset");
                _compcUnmarkAllPrecious         = GetMethod<CompcUnmarkAllPrecious>("compc_unmark_all_precious");
                _compcWipeAllCompositions       = GetMethod<CompcWipeAllCompositions>("compc_wipe_all_compositions");
            }

            return true;
        }

        public void compc_gfa_get(int handle, StringBuilder gfa, out int status)
        {
            // The native side is told the builder's capacity as the buffer size, so a fluid
            // description longer than that capacity comes back cut short.
            var gfaLength = gfa.Capacity;
            _compcGfaGet(handle, gfaLength, gfa, out status);
        }

        public void compc_gfa_put(out int handle, string gfa, out int status)
        {
            // The extra one counts the terminating null that LPStr marshalling appends to the ANSI
            // copy.
            var gfaLength = gfa.Length + 1;
            _compcGfaPut(out handle, gfaLength, gfa, out status);
        }

        public void compc_defcomp_attrib_load(int handle, out int status)
        {
            _compcDefCompAttribLoad(handle, out status);
        }

        public void compc_defcomp_attrib_save(out int handle, out int status)
        {
            _compcDefCompAttribSave(out handle, out status);
        }

        public void compc_defcomp_attrib_string(int attrib, string str)
        {
            _compcDefCompAttribString(attrib, str);
        }

        public void compc_defcomp_attrib_int(int attrib, int value)
        {
            _compcDefCompAttribInt(attrib, value);
        }

        public void compc_getcomp_attrib_int(int handle, int attrib, out int value)
        {
            _compcGetCompAttribInt(handle, attrib, out value);
        }

        public void compc_defcomp_attrib_real(int attrib, double value, out int status)
        {
            _compcDefCompAttribReal(attrib, value, out status);
        }

        public void compc_getcomp_attrib_real(int handle, int attrib, out double value)
        {
            _compcGetCompAttribReal(handle, attrib, out value);
        }

        public void compc_defcomp_attrib_realvec(int attrib, int arrayLength, double[] values, out int status)
        {
            _compcDefCompAttribRealVec(attrib, arrayLength, values, out status);
        }

        /// <summary>
        /// The caller must size values from compc_getcomp_attrib_realvec_len first; the native side
        /// writes into the given array and the length it reports is discarded here.
        /// </summary>
        public void compc_getcomp_attrib_realvec(int handle, int attrib, ref double[] values)
        {
            int arrayLength;
            // The array is passed by value to the delegate, so values is filled in place and the
            // ref never gets a new array.
            _compcGetCompAttribRealVec(handle, attrib, values, out arrayLength);
        }

        public void compc_getcomp_attrib_realvec_len(int handle, int attrib, out int arrayLength)
        {
            _compcGetCompAttribRealVecLen(handle, attrib, out arrayLength);
        }

        public void compc_defcomp_attrib_reset()
        {
            _compcDefCompAttribReset();
        }

        public void compc_unmark_all_precious()
        {
            _compcUnmarkAllPrecious();
        }

        public void compc_wipe_all_compositions()
        {
            _compcWipeAllCompositions();
        }
        #endregion End Of Method Wrappers
    }
}
