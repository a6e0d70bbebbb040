/*
 * Wraps a native projection library that is loaded at runtime, binding its C exports to delegates
 * and offering coordinate conversion, coordinate-system lookups and geodesic distance. The
 * constructor finds the library, loads it and binds every export, and all other members rely on
 * those bindings being in place. Convert passes a coordinate array in place through up to three
 * native steps: projected to geographic, a datum transformation when the datum names differ, and
 * geographic to projected. Native object pointers are cached per code. Tables from
 * coordinate-system pairs to transforms, and from lowercase names to codes, are built on first use
 * and then reused.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using Microsoft.Win32;

namespace Velroren.Production.Gis.CrsEngine
{
    public class ProjectionEngine
    {
        #region DLL parameter specification

        /// <summary>
        /// Returns the module handle that every init_ method passes to GetProcAddress; the
        /// constructor calls it once, with the path chosen by DLLPath.
        /// </summary>
        [DllImport("kernel32.dll")]
        private static extern IntPtr LoadLibrary(string dllname);

        /// <summary>
        /// Resolves an export by name in the loaded module. If the name is not found the result is
        /// a zero pointer, which GetDelegateForFunctionPointer rejects with an exception, so the
        /// constructor throws.
        /// </summary>
        [DllImport("kernel32.dll")]
        private static extern IntPtr GetProcAddress(IntPtr hModule, string procname);

        // Parameter data type IntPtr may be an int (32-bit) or a long (64-bit) according to pointer length, in accordance with the environment.
        // Allocation of parameter Ptr for 64-bit architecture is:
        // Low:  RCX, RDX,  R8,  R9
        // High: XMM0, XMM1, XMM2, XMM 3

        // 64-bit doubles should be passed in XMM0 through XMM3

        #endregion

        #region C pe function declaration

        // PE_DLL void PE_API pe_geodesic_distance (
        // double semiMajorAxis,
        // double eccentricity,
        // double longitude1,
        // double latitude1,
        // double longitude2,
        // double latitude2,
        // double *distance,
        // double *azimuthForward,
        // double *azimuthBack);

        private delegate void pe_geodesic_distance_delegate(
            [In] double semiMajorAxis,
            [In] double eccentricity,
            [In] double longitude1,
            [In] double latitude1,
            [In] double longitude2,
            [In] double latitude2,
            out double distance,
            out double azimuthForward,
            out double azimuthBack
            );

        /// <summary>
        /// Like every delegate field below, this stays null until the constructor's matching init_
        /// call binds it to the native export, so no member can be used on an instance whose
        /// constructor did not finish.
        /// </summary>
        private pe_geodesic_distance_delegate _pe_geodesic_distance_delegate;

        // PE_DLL const void * PE_API pe_factory (int code);

        private delegate IntPtr pe_factory_delegate([In] int code);

        private pe_factory_delegate _pe_factory_delegate;

        // PE_DLL int PE_API pe_geogcs_p(const void *ptr);

        private delegate int pe_geogcs_p_delegate([In] IntPtr ptr);

        private pe_geogcs_p_delegate _pe_geogcs_p_delegate;

        // PE_DLL const void * PE_API pe_factory_unit (int code);

        private delegate IntPtr pe_factory_unit_delegate([In] int code);

        private pe_factory_unit_delegate _pe_factory_unit_delegate;

        // PE_DLL const void * PE_API pe_geogcs_datum(const void * gcs);

        private delegate IntPtr pe_geogcs_datum_delegate([In] IntPtr gcs);

        private pe_geogcs_datum_delegate _pe_geogcs_datum_delegate;

        // PE_DLL void PE_API pe_datum_name(const void *datum, char *ptr);

        private delegate void pe_datum_name_delegate(
            [In] IntPtr datum,
            [Out] char[] ptr);

        private pe_datum_name_delegate _pe_datum_name_delegate;

        // PE_DLL void PE_API pe_geogcs_name(const void *gcs, char *ptr);

        private delegate void pe_geogcs_name_delegate(
            [In] IntPtr datum,
            [Out] char[] ptr);

        private pe_geogcs_name_delegate _pe_geogcs_name_delegate;


        // PE_DLL void PE_API pe_projcs_name(const void *gcs, char *ptr);

        private delegate void pe_projcs_name_delegate(
            [In] IntPtr datum,
            [Out] char[] ptr);

        private pe_projcs_name_delegate _pe_projcs_name_delegate;

        // PE_DLL void PE_API pe_geogtran_name(const void *gcs, char *ptr);

        private delegate void pe_geogtran_name_delegate(
            [In] IntPtr datum,
            [Out] char[] ptr);

        private pe_geogtran_name_delegate _pe_geogtran_name_delegate;

        // PE_DLL int PE_API pe_geog1_to_geog2(
        // const void * geogtran,
        // int n,
        // double * coordinates,
        // double * h);

        private delegate int pe_geog1_to_geog2_delegate(
            [In] IntPtr geogtran,
            [In] int n,
            [In] double[,] coordinates,
            [In] double[] h);

        private pe_geog1_to_geog2_delegate _pe_geog1_to_geog2_delegate;

        // PE_DLL int PE_API pe_geog2_to_geog1 (
        // const void * geogtran,
        // int n,
        // double * coordinates,
        // double * h);

        private delegate int pe_geog2_to_geog1_delegate(
            [In] IntPtr geogtran,
            [In] int n,
            [In] double[,] coordinates,
            [In] double[] h);

        private pe_geog2_to_geog1_delegate _pe_geog2_to_geog1_delegate;

        // PE_DLL int PE_API pe_geog_to_proj(
        // const void * projcs,
        // int n,
        // double *coordinates);
        // Converts the array "coordinates" from "geographic" coordinates to "projected" coordinates. 
        // This function requires that array "coordinates" is in the order of Radian-Latitude, 
        // Radian-Longitude. In addition, if the projection requires it, it will set the third element 
        // of each coordinate set to the local scale factor. In addition, the whole coordinate can be set 
        // to  (PE_HUGE_VAL, PE_HUGE_VAL) if it not can be converted with the given projcs.

        private delegate int pe_geog_to_proj_delegate(
            [In] IntPtr projcs,
            [In] int n,
            [In] double[,] coordinates);

        private pe_geog_to_proj_delegate _pe_geog_to_proj_delegate;

        // PE_DLL int PE_API pe_proj_to_geog(
        // const void * projcs,
        // int n,
        // double * coordinates);
        // Converts the array "coordinates" from "projected" coordinates to "geographic" coordinates. 
        // This function requires that array "coordinates" is in the order of Easting, Northing. 
        // The radians-latitude and -longitude are returned in "coordinates" in that order. 
        // If the projection requires it, the third element of each coordinate set will be set 
        // equal to the local scale factor. If input values are invalid for the projection, 
        // (PE_HUGE_VAL, PE_HUGE_VAL) will be returned for the corresponding output coordinate. 
        // Datum transformation is not applied, i.e. the resulting geographic coordinates are given 
        // in the same datum as specified within the projcs.

        private delegate int pe_proj_to_geog_delegate(
            [In] IntPtr projcs,
            [In] int n,
            [In] double[,] coordinates);

        private pe_proj_to_geog_delegate _pe_proj_to_geog_delegate;

        // PE_DLL void * PE_API pe_factory_geogtran_codelist(int * n);

        private delegate IntPtr pe_factory_geogtran_codelist_delegate(
            [In] ref int n);

        private pe_factory_geogtran_codelist_delegate _pe_factory_geogtran_codelist_delegate;

        // PE_DLL void * PE_API pe_factory_projcs_codelist(int * n);

        private delegate IntPtr pe_factory_projcs_codelist_delegate(
            [In] ref int n);

        private pe_factory_projcs_codelist_delegate _pe_factory_projcs_codelist_delegate;

        // PE_DLL void * PE_API pe_factory_geogcs_codelist(int * n);

        private delegate IntPtr pe_factory_geogcs_codelist_delegate(
            [In] ref int n);

        private pe_factory_geogcs_codelist_delegate _pe_factory_geogcs_codelist_delegate;

        // PE_DLL int PE_API pe_factory_code(const void *ptr);

        private delegate int pe_factory_code_delegate([In] IntPtr ptr);

        private pe_factory_code_delegate _pe_factory_code_delegate;

        // PE_DLL void * PE_API pe_geogtran_geogcs1(const void * ptr);

        private delegate IntPtr pe_geogtran_geogcs1_delegate([In] IntPtr ptr);

        private pe_geogtran_geogcs1_delegate _pe_geogtran_geogcs1_delegate;

        // PE_DLL void * PE_API pe_geogtran_geogcs2(const void * ptr);

        private delegate IntPtr pe_geogtran_geogcs2_delegate([In] IntPtr ptr);

        private pe_geogtran_geogcs2_delegate _pe_geogtran_geogcs2_delegate;

        // PE_DLL void * PE_API pe_projcs_geogcs(const void * ptr);

        private delegate IntPtr pe_projcs_geogcs_delegate([In] IntPtr ptr);

        private pe_projcs_geogcs_delegate _pe_projcs_geogcs_delegate;
        #endregion

        #region DLL importing

        // Initialization code for the C function imports

        private void init_pe_geodesic_distance(IntPtr pe)
        {
            IntPtr memory = GetProcAddress(pe, "pe_geodesic_distance");
            _pe_geodesic_distance_delegate =
                (pe_geodesic_distance_delegate)Marshal.GetDelegateForFunctionPointer(memory, typeof(pe_geodesic_distance_delegate));
        }

        /// <summary>
        /// Returns the native object for a code, memoised in _cache_pe_factory_code so each
        /// non-negative code reaches the native factory at most once per instance. A second call
        /// with the same code returns the stored pointer. A negative code returns IntPtr.Zero
        /// without a native call and is not cached. A zero pointer returned by the native factory
        /// is cached like any other.
        /// </summary>
        private IntPtr pe_factory(int code)
        {
            IntPtr ptr = IntPtr.Zero;

            if (code >= 0)
            {
                if (_cache_pe_factory_code.ContainsKey(code))
                {
                    ptr = _cache_pe_factory_code[code];
                }
                else
                {
                    ptr = _pe_factory_delegate(code);
                    // The pointer is stored whatever its value and is never evicted, so later
                    // lookups for this code reuse it.
                    _cache_pe_factory_code[code] = ptr;
                }

                
            
            }

            return ptr;
        }

        private void init_pe_factory(IntPtr pe)
        {
            IntPtr memory = GetProcAddress(pe, "pe_factory");
            _pe_factory_delegate =
                (pe_factory_delegate)Marshal.GetDelegateForFunctionPointer(memory, typeof(pe_factory_delegate));
        }

        /// <summary>
        /// IsGeographic treats a return value of exactly 1 as geographic and any other value as not
        /// geographic.
        /// </summary>
        private int pe_geogcs_p(IntPtr ptr)
        {
            return _pe_geogcs_p_delegate(ptr);
        }

        private void init_pe_geogcs_p(IntPtr pe)
        {
            IntPtr memory = GetProcAddress(pe, "pe_geogcs_p");
            _pe_geogcs_p_delegate =
                (pe_geogcs_p_delegate)Marshal.GetDelegateForFunctionPointer(memory, typeof(pe_geogcs_p_delegate));
        }

        private IntPtr pe_factory_unit(int code)
        {
            return _pe_factory_unit_delegate(code);
        }

        private void init_pe_factory_unit(IntPtr pe)
        {
            IntPtr memory = GetProcAddress(pe, "pe_factory_unit");
            _pe_factory_unit_delegate =
                (pe_factory_unit_delegate)Marshal.GetDelegateForFunctionPointer(memory, typeof(pe_factory_unit_delegate));

        }

        private IntPtr pe_geogcs_datum(IntPtr gcs)
        {
            return _pe_geogcs_datum_delegate(gcs);
        }

        private void init_pe_geogcs_datum(IntPtr pe)
        {
            IntPtr memory = GetProcAddress(pe, "pe_geogcs_datum");
            _pe_geogcs_datum_delegate =
                (pe_geogcs_datum_delegate)Marshal.GetDelegateForFunctionPointer(memory, typeof(pe_geogcs_datum_delegate));
        }

        /// <summary>
        /// The native call writes a NUL-terminated name into a 64-char buffer, and
        /// GetStringFromCharArray keeps the text before the first NUL. The parameter takes a datum
        /// pointer, which GetDatumName obtains from pe_geogcs_datum.
        /// </summary>
        private string pe_datum_name(IntPtr gcs)
        {
            char[] charArray = new char[64];

            _pe_datum_name_delegate(gcs, charArray);

            string strGcs = GetStringFromCharArray(charArray);

            return strGcs;
            
        }

        private void init_pe_datum_name(IntPtr pe)
        {
            IntPtr memory = GetProcAddress(pe, "pe_datum_name");
            _pe_datum_name_delegate =
                (pe_datum_name_delegate)Marshal.GetDelegateForFunctionPointer(memory, typeof(pe_datum_name_delegate));
        }

        /// <summary>
        /// Same 64-char buffer pattern as pe_datum_name, but for a geographic coordinate-system
        /// pointer from pe_factory.
        /// </summary>
        private string pe_geogcs_name(IntPtr gcs)
        {
            char[] charArray = new char[64];

            _pe_geogcs_name_delegate(gcs, charArray);

            string strGcs = GetStringFromCharArray(charArray);

            return strGcs;

        }

        private void init_pe_geogcs_name(IntPtr pe)
        {
            IntPtr memory = GetProcAddress(pe, "pe_geogcs_name");
            _pe_geogcs_name_delegate =
                (pe_geogcs_name_delegate)Marshal.GetDelegateForFunctionPointer(memory, typeof(pe_geogcs_name_delegate));
        }

        /// <summary>
        /// Same buffer pattern, for a projected coordinate-system pointer; GetProjectedName and the
        /// PCS name table use it.
        /// </summary>
        private string pe_projcs_name(IntPtr gcs)
        {
            char[] charArray = new char[64];

            _pe_projcs_name_delegate(gcs, charArray);

            string strGcs = GetStringFromCharArray(charArray);

            return strGcs;

        }

        private void init_pe_projcs_name(IntPtr pe)
        {
            IntPtr memory = GetProcAddress(pe, "pe_projcs_name");
            _pe_projcs_name_delegate =
                (pe_projcs_name_delegate)Marshal.GetDelegateForFunctionPointer(memory, typeof(pe_projcs_name_delegate));
        }

        /// <summary>
        /// Same buffer pattern, for a geographic transformation pointer. GetPrimaryTransform relies
        /// on the name's suffix to choose between candidates.
        /// </summary>
        private string pe_geogtran_name(IntPtr gcs)
        {
            char[] charArray = new char[64];

            _pe_geogtran_name_delegate(gcs, charArray);

            string strGcs = GetStringFromCharArray(charArray);

            return strGcs;

        }

        private void init_pe_geogtran_name(IntPtr pe)
        {
            IntPtr memory = GetProcAddress(pe, "pe_geogtran_name");
            _pe_geogtran_name_delegate =
                (pe_geogtran_name_delegate)Marshal.GetDelegateForFunctionPointer(memory, typeof(pe_geogtran_name_delegate));
        }


        /// <summary>
        /// Applies the transformation in its stored direction to n points of coordinates, with
        /// optional heights; Convert's first overload passes null for heights. The return value is
        /// the number of points converted, which Convert compares with the point count.
        /// </summary>
        private int pe_geog1_to_geog2(
            IntPtr geogtran,
            int n,
            double[,] coordinates,
            double[] h)
        {
            return _pe_geog1_to_geog2_delegate(geogtran, n, coordinates, h);
        }

        private void init_pe_geog1_to_geog2(IntPtr pe)
        {
            IntPtr memory = GetProcAddress(pe, "pe_geog1_to_geog2");
            _pe_geog1_to_geog2_delegate =
                (pe_geog1_to_geog2_delegate)Marshal.GetDelegateForFunctionPointer(memory, typeof(pe_geog1_to_geog2_delegate));
        }

        /// <summary>
        /// Inverse direction of pe_geog1_to_geog2 for the same transformation object.
        /// geographicToGeographic picks it when forward is false.
        /// </summary>
        private int pe_geog2_to_geog1(
            IntPtr geogtran,
            int n,
            double[,] coordinates,
            double[] h)
        {
            return _pe_geog2_to_geog1_delegate(geogtran, n, coordinates, h);
        }

        private void init_pe_geog2_to_geog1(IntPtr pe)
        {
            IntPtr memory = GetProcAddress(pe, "pe_geog2_to_geog1");
            _pe_geog2_to_geog1_delegate =
                (pe_geog2_to_geog1_delegate)Marshal.GetDelegateForFunctionPointer(memory, typeof(pe_geog2_to_geog1_delegate));
        }

        /// <summary>
        /// Convert relies on this call overwriting coordinates in place, because the caller's array
        /// is the only place results go.
        /// </summary>
        private int pe_geog_to_proj(
           IntPtr projcs,
           int n,
           double[,] coordinates)
        {
            return _pe_geog_to_proj_delegate(projcs, n, coordinates);
        }

        private void init_pe_geog_to_proj(IntPtr pe)
        {
            IntPtr memory = GetProcAddress(pe, "pe_geog_to_proj");
            _pe_geog_to_proj_delegate =
                (pe_geog_to_proj_delegate)Marshal.GetDelegateForFunctionPointer(memory, typeof(pe_geog_to_proj_delegate));
        }


        private int pe_proj_to_geog(
            IntPtr projcs,
            int n,
            double[,] coordinates)
        {
            return _pe_proj_to_geog_delegate(projcs, n, coordinates);
        }

        private void init_pe_proj_to_geog(IntPtr pe)
        {
            IntPtr memory = GetProcAddress(pe, "pe_proj_to_geog");
            _pe_proj_to_geog_delegate =
                (pe_proj_to_geog_delegate)Marshal.GetDelegateForFunctionPointer(memory, typeof(pe_proj_to_geog_delegate));
        }

        /// <summary>
        /// n is passed by reference so the native call can report how many codes it returns. That
        /// count sizes the managed array, and Marshal.Copy copies that many ints from the native
        /// pointer. The same pattern is used by the projected and geographic list methods below.
        /// </summary>
        public int[] GetTransformList(ref int n)
        {
            IntPtr ptr = _pe_factory_geogtran_codelist_delegate(ref n);
            int[] values = new int[n];
            Marshal.Copy(ptr, values, 0, n);

            return values;
        }

        private void init_pe_factory_geogtran_codelist(IntPtr pe)
        {
            IntPtr memory = GetProcAddress(pe, "pe_factory_geogtran_codelist");
            _pe_factory_geogtran_codelist_delegate =
                (pe_factory_geogtran_codelist_delegate)Marshal.GetDelegateForFunctionPointer(memory, typeof(pe_factory_geogtran_codelist_delegate));
        }

        /// <summary>
        /// Source of _pcsCodeList, through InitPcsCodeList.
        /// </summary>
        public int[] GetProjectedList(ref int n)
        {
            IntPtr ptr = _pe_factory_projcs_codelist_delegate(ref n);
            int[] values = new int[n];
            Marshal.Copy(ptr, values, 0, n);

            return values;
        }

        private void init_pe_factory_projcs_codelist(IntPtr pe)
        {
            IntPtr memory = GetProcAddress(pe, "pe_factory_projcs_codelist");
            _pe_factory_projcs_codelist_delegate =
                (pe_factory_projcs_codelist_delegate)Marshal.GetDelegateForFunctionPointer(memory, typeof(pe_factory_projcs_codelist_delegate));
        }

        /// <summary>
        /// Source of _gcsCodeList, through InitGcsCodeList.
        /// </summary>
        public int[] GetGeographicList(ref int n)
        {
            IntPtr ptr = _pe_factory_geogcs_codelist_delegate(ref n);
            int[] values = new int[n];
            Marshal.Copy(ptr, values, 0, n);

            return values;
        }

        private void init_pe_factory_geogcs_codelist(IntPtr pe)
        {
            IntPtr memory = GetProcAddress(pe, "pe_factory_geogcs_codelist");
            _pe_factory_geogcs_codelist_delegate =
                (pe_factory_geogcs_codelist_delegate)Marshal.GetDelegateForFunctionPointer(memory, typeof(pe_factory_geogcs_codelist_delegate));
        }

        /// <summary>
        /// Turns a native object pointer back into its numeric code. setupGcsTransforms and
        /// GetPrimaryTransform use it to key _gtList by geographic coordinate-system codes.
        /// </summary>
        private int pe_factory_code(IntPtr ptr)
        {
            return _pe_factory_code_delegate(ptr);
        }

        private void init_pe_factory_code(IntPtr pe)
        {
            IntPtr memory = GetProcAddress(pe, "pe_factory_code");
            _pe_factory_code_delegate =
                (pe_factory_code_delegate)Marshal.GetDelegateForFunctionPointer(memory, typeof(pe_factory_code_delegate));
        }

        /// <summary>
        /// Source coordinate system of a transformation: the first half of the (from, to) key in
        /// _gtList.
        /// </summary>
        private IntPtr pe_geogtran_geogcs1(IntPtr ptr)
        {
            return _pe_geogtran_geogcs1_delegate(ptr);
        }

        private void init_pe_geogtran_geogcs1(IntPtr pe)
        {
            IntPtr memory = GetProcAddress(pe, "pe_geogtran_geogcs1");
            _pe_geogtran_geogcs1_delegate =
                (pe_geogtran_geogcs1_delegate)Marshal.GetDelegateForFunctionPointer(memory, typeof(pe_geogtran_geogcs1_delegate));
        }

        /// <summary>
        /// Target coordinate system of a transformation: the second half of the _gtList key.
        /// </summary>
        private IntPtr pe_geogtran_geogcs2(IntPtr ptr)
        {
            return _pe_geogtran_geogcs2_delegate(ptr);
        }

        private void init_pe_geogtran_geogcs2(IntPtr pe)
        {
            IntPtr memory = GetProcAddress(pe, "pe_geogtran_geogcs2");
            _pe_geogtran_geogcs2_delegate =
                (pe_geogtran_geogcs2_delegate)Marshal.GetDelegateForFunctionPointer(memory, typeof(pe_geogtran_geogcs2_delegate));
        }

        /// <summary>
        /// Gives the geographic coordinate system that a projected system is based on. GetDatumName
        /// and GetPrimaryTransform use it to reduce a projected code to its datum and base GCS
        /// code.
        /// </summary>
        private IntPtr pe_projcs_geogcs(IntPtr ptr)
        {
            return _pe_projcs_geogcs_delegate(ptr);
        }

        private void init_pe_projcs_geogcs(IntPtr pe)
        {
            IntPtr memory = GetProcAddress(pe, "pe_projcs_geogcs");
            _pe_projcs_geogcs_delegate =
                (pe_projcs_geogcs_delegate)Marshal.GetDelegateForFunctionPointer(memory, typeof(pe_projcs_geogcs_delegate));
        }

        #endregion

        #region User defined method
        
        /// <summary>
        /// direct true applies the transformation from its first to its second coordinate system,
        /// and false applies it the other way. This matches the forward flag that
        /// GetPrimaryTransform sets when only the reverse pairing exists.
        /// </summary>
        private int geographicToGeographic(int gcsTransform, bool direct, double[,] coordinates, double[] heights, int numCoordinates)
        {
            int nTransformed = 0;

            IntPtr transform = pe_factory(gcsTransform);

            if (direct)
            {
                nTransformed = pe_geog1_to_geog2(
                    transform,
                    numCoordinates,
                    coordinates,
                    heights
                    );
            }
            else
            {
                nTransformed = pe_geog2_to_geog1(
                    transform,
                    numCoordinates,
                    coordinates,
                    heights
                    );

            }

            return nTransformed;
        }

        /// <summary>
        /// Turns geographic coordinates into the projected system named by code; the result
        /// replaces the array contents.
        /// </summary>
        private int toProjected(int code, double[,] coordinates, int n)
        {
            IntPtr projcs = pe_factory(code);
            return pe_geog_to_proj(projcs, n, coordinates);
        }

        /// <summary>
        /// Reverses toProjected. The output stays on the projected system's own datum, so Convert
        /// follows it with a datum step when needed.
        /// </summary>
        private int toGeographic(int code, double[,] coordinates, int n)
        {
            IntPtr projcs = pe_factory(code);
            return pe_proj_to_geog(projcs, n, coordinates);
        }


        /// <summary>
        /// Builds a string from the buffer up to the first NUL. For example, {'A','B','\0','C'}
        /// gives "AB". A buffer with no NUL gives all its characters, which is 64 for the name
        /// buffers used here.
        /// </summary>
        private string GetStringFromCharArray(Char[] charArray)
        {
            string strGcs = "";
            foreach (char ch in charArray)
            {
                if (ch == '\0')
                {
                    return strGcs;
                }
                strGcs = strGcs + ch;
            }

            return strGcs;
        
        }

        #endregion


        #region public method
        /// <summary>
        /// Forwards the arguments unchanged to the native geodesic routine and returns its three
        /// results through the out parameters; no unit conversion is done on either side.
        /// </summary>
        public void GetGeodesicDistance(double semiMajorAxis, double eccentricity, double longitude1, double latitude1, double longitude2, double latitude2, out double distance, out double azimuthForward, out double azimuthBack)
        {
            _pe_geodesic_distance_delegate(semiMajorAxis, eccentricity, longitude1, latitude1, longitude2, latitude2, out distance, out azimuthForward, out azimuthBack);
        }

        /// <summary>
        /// Picks the transformation with GetPrimaryTransform, including its direction, then runs
        /// the full conversion without heights.
        /// </summary>
        public bool Convert(int fromCode, int toCode, double[,] coordinates)
        {

            bool forward = true;
            int primaryTransform = GetPrimaryTransform(fromCode, toCode, out forward);
            return Convert(fromCode, toCode, primaryTransform, forward, coordinates, null);
        }

        /// <summary>
        /// Same as the overload above, but passes heights to the datum step.
        /// </summary>
        public bool Convert(int fromCode, int toCode, double[,] coordinates, double[] heights)
        {
            bool forward = true;
            int primaryTransform = GetPrimaryTransform(fromCode, toCode, out forward);
            return Convert(fromCode, toCode, primaryTransform, forward, coordinates, heights);
        }


        /// <summary>
        /// The arrays are changed in place. The steps run in order and each one reads the previous
        /// one's output. A failed step does not stop later steps; it only makes the result false.
        /// </summary>
        public bool Convert(int fromCode, int toCode, int fromGcsToGcsTransform, bool forward, double[,] coordinates, double[] heights)
        {           

            // Assumes two values per point, for example a double[3,2] has Length 6, which gives 3
            // points. Each native call gets this count and must return it to count as a success.
            int numberOfCoords = coordinates.Length / 2;

            bool success = true;

            // Identical codes need no work, so the coordinates are left untouched and true is
            // returned.
            if (fromCode == toCode)
            {
                return true;
            }


            // First step
            // If is not geographic, convert to geographic
            bool isFromGeographic = IsGeographic(fromCode);
            // Both kinds are found before any coordinates change, so the last step knows whether a
            // projection is needed.
            bool isToGeographic = IsGeographic(toCode);

            if (!isFromGeographic)
            {
                // Only projected input is unprojected; geographic input goes straight to the datum
                // comparison.
                int nRecordConvert = toGeographic(fromCode, coordinates, numberOfCoords);
                success = (nRecordConvert == numberOfCoords);
            }


            // Second Step Between gcs
            string fromDatumName = GetDatumName(fromCode);
            // For a projected code, GetDatumName uses its base geographic system, so the two names
            // are comparable whatever kind each code is.
            string toDatumName = GetDatumName(toCode);


            // Datum names are compared as strings. When they match, fromGcsToGcsTransform and
            // forward are not used at all.
            if (fromDatumName != toDatumName)
            {
                // We assume we already the transform now
                int nRecordConvert = geographicToGeographic(fromGcsToGcsTransform, forward, coordinates, heights, numberOfCoords);
                // &= keeps an earlier failure: a true here cannot overwrite a false from the
                // unprojection step.
                success &= (nRecordConvert == numberOfCoords);
            }

            // Third Step
            // If to is projected convert from geographic to projected
            if (!isToGeographic)
            {
                // Projected output runs only after the datum step, so the projection gets
                // coordinates on the target datum.
                int nRecordConvert = toProjected(toCode, coordinates, numberOfCoords);
                success &= (nRecordConvert == numberOfCoords);

            }

            return success;
        }

        /// <summary>
        /// Each call goes through the factory cache, so repeated checks for one code cost one
        /// native factory call in total.
        /// </summary>
        public bool IsGeographic(int code)
        {

            IntPtr ptr = pe_factory(code);

            if (pe_geogcs_p(ptr) == 1)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// A geographic code's own pointer is used directly. A projected code is first reduced to
        /// its base geographic system, because the datum belongs to the geographic system.
        /// </summary>
        public string GetDatumName(int code)
        {
            IntPtr ptrGeocs1 = pe_factory(code);

            if (!IsGeographic(code))
            {
                ptrGeocs1 = pe_projcs_geogcs(ptrGeocs1);
            }

            IntPtr ptrDatum1 = pe_geogcs_datum(ptrGeocs1);
            string datumName1 = pe_datum_name(ptrDatum1);

            return datumName1;
        }

        /// <summary>
        /// Intended for geographic codes; the other name getters below cover projected systems and
        /// transformations.
        /// </summary>
        public string GetGeographicName(int code)
        {
            IntPtr ptr = pe_factory(code);
            string strGcs = pe_geogcs_name(ptr);
            return strGcs;
        }

        public string GetProjectedName(int code)
        {
            IntPtr ptr = pe_factory(code);
            string strGcs = pe_projcs_name(ptr);
            return strGcs;
        }

        public string GetTransformName(int code)
        {
            IntPtr ptr = pe_factory(code);
            string strGcs = pe_geogtran_name(ptr);
            return strGcs;
        }

        /// <summary>
        /// Fills _gtList from the native transformation list: each transformation is filed under
        /// the (first, second) geographic codes it links. When several link the same pair, their
        /// codes are kept in list order, which GetPrimaryTransform uses as its fallback. It also
        /// stores the list as _gtCodeList if that is still null, so the GT name table can reuse it.
        /// </summary>
        private void setupGcsTransforms()
        {

            int n = 0;
            int[] gtList = GetTransformList(ref n);

            // Only fills the field when no list was fetched yet; an existing list is kept.
            if (_gtCodeList == null)
            {
                _gtCodeList = gtList;
            }

            for (int i = 0; i < n; i++)
            {
                int gtCode = gtList[i];
                IntPtr gtPtr = pe_factory(gtCode);
                string gtName = pe_geogtran_name(gtPtr);

                IntPtr gcsPtr1 = pe_geogtran_geogcs1(gtPtr);
                int gcsCode1 = pe_factory_code(gcsPtr1);

                IntPtr gcsPtr2 = pe_geogtran_geogcs2(gtPtr);
                int gcsCode2 = pe_factory_code(gcsPtr2);

                // The key is ordered, so (A, B) and (B, A) are separate entries.
                // GetPrimaryTransform's out overload tries both.
                KeyValuePair<int, int> key = new KeyValuePair<int, int>(gcsCode1, gcsCode2);

                List<int> transformValues = new List<int>();
                if (_gtList.ContainsKey(key))
                {
                    transformValues = _gtList[key];
                }

                transformValues.Add(gtCode);

                _gtList[key] = transformValues;
            }
        }

        /// <summary>
        /// Tries the pair as given and, if no transformation is found, tries the reversed pair. For
        /// example, if only (B, A) has an entry, asking for (A, B) returns that transformation with
        /// forward false, and Convert then applies it in reverse.
        /// </summary>
        public int GetPrimaryTransform(int fromCode, int toCode, out bool forward)
        {
            forward = true;
            int gt = GetPrimaryTransform(fromCode, toCode);
            if (gt < 0)
            {
                gt = GetPrimaryTransform(toCode, fromCode);
                if (gt > 0)
                {
                    forward = false;
                }
            }

            return gt;
        }

        /// <summary>
        /// Reduces both codes to geographic codes, then looks up transformations for that ordered
        /// pair. It returns -1 when both reduce to the same system or when no entry exists. It
        /// returns the first candidate whose name ends with "_1" when there are several, and
        /// otherwise the first in list order.
        /// </summary>
        public int GetPrimaryTransform(int fromCode, int toCode)
        {

            int trasformationCode = -1;

            int tempFrom = fromCode;
            int tempTo = toCode;

            // The transform table is built on the first call only. While it is empty, each call
            // tries to build it again.
            if (_gtList.Count == 0)
            {
                setupGcsTransforms();
            }
            IntPtr gcsPtr1;

            // A projected code is replaced by the code of its base geographic system, because
            // _gtList is keyed only by geographic codes.
            if (!IsGeographic(tempFrom))
            {
                gcsPtr1 = pe_factory(tempFrom);
                gcsPtr1 = pe_projcs_geogcs(gcsPtr1);
                tempFrom = pe_factory_code(gcsPtr1);
            }


            IntPtr gcsPtr2;
            if (!IsGeographic(tempTo))
            {
                gcsPtr2 = pe_factory(tempTo);
                gcsPtr2 = pe_projcs_geogcs(gcsPtr2);
                tempTo = pe_factory_code(gcsPtr2);
            }

            // Two codes that share a base geographic system need no transformation, and -1 signals
            // that.
            if (tempFrom == tempTo)
                return -1;

            KeyValuePair<int, int> key = new KeyValuePair<int, int>(tempFrom, tempTo);

            List<int> transformValues = new List<int>();
            if (_gtList.ContainsKey(key))
            {
                transformValues = _gtList[key];
            }

            if (transformValues.Count == 0)
                return trasformationCode;

            int firstCandidate = transformValues[0];

            // Index 0 is checked as well, so a suffixed first candidate is returned by the loop
            // rather than by the fallback.
            if (transformValues.Count > 1)
            {
                for (int i = 0; i < transformValues.Count; i++)
                {
                    int candidate = transformValues[i];
                    IntPtr gtPtr = pe_factory(candidate);
                    string gtName = pe_geogtran_name(gtPtr);

                    // The check is case-sensitive: a name ending "_1" is preferred, and without
                    // such a name the first listed candidate is used.
                    if (gtName.EndsWith("_1"))
                    {
                        return candidate;
                    }
                }

                trasformationCode = firstCandidate;
            }
            else
            {
                trasformationCode = firstCandidate;
            }


            return trasformationCode;
        }

        #endregion

        /// <summary>
        /// Takes the text between the first pair of double quotes. In the example below, Split
        /// gives "GEOGCS[", "GCS_ED_1950", ",DATUM[" and so on, so index 1 is "GCS_ED_1950". It
        /// returns null for null or empty input, and for text with no quote.
        /// </summary>
        public string GetNameFromWkt(string wkt)
        {
            // For example 
            // "GEOGCS[\"GCS_ED_1950\",DATUM[\"D_European_1950\",SPHEROID[\"Everest\",6377304.063,300.8017]],
            //PRIMEM[\"Greenwich\",0],UNIT[\"degree\",0.0174532925199433]]"

            if (wkt == null || wkt.Length == 0)
            {
                return null;
            }

            string[] values = wkt.Split('\"' );

            if (values.Length > 1)
            {
                return values[1];
            }
            return null;
        }

        /// <summary>
        /// Combines GetNameFromWkt and GetCodeFromName, so a WKT string with no quoted name gives
        /// -1.
        /// </summary>
        public int GetCodeFromWkt(string wkt)
        {
          string name =   GetNameFromWkt(wkt);
         return GetCodeFromName(name);
        }

        /// <summary>
        /// Lowercases the name and searches geographic, then projected, then transformation names,
        /// stopping at the first match. A name found in more than one table resolves to the
        /// earliest table searched. It returns -1 for null, empty or unknown names.
        /// </summary>
        public int GetCodeFromName(string name)
        {
            if (name == null || name.Length == 0)
            {
                return -1;
            }

            int code = -1;
            // The name tables store lowercase keys, so this makes the lookup case-insensitive.
            string lowerCase = name.ToLower();
            bool found = getCodeFromGcs(lowerCase, out code);
            if (!found)
            {
               found =  getCodeFromPcs(lowerCase, out code);
               if (!found)
               {
                   found = getCodeFromGt(lowerCase, out code);
               }
            }

            return code;
        }

        #region GCS - Processing name to code list

        /// <summary>
        /// Builds the geographic name table if needed, then returns true with the code, or false
        /// with -1.
        /// </summary>
        private bool getCodeFromGcs(string name, out int code)
        {
            InitGcsNameToCodeList();

            code = -1;
            bool found = _gcsNameToCodeList.ContainsKey(name);
            if (found)
            {
                code = _gcsNameToCodeList[name];
            }
            return found;
        }

        /// <summary>
        /// Built only while the table is empty: each geographic code's name is lowercased and
        /// mapped to the code. If two codes share a lowercase name, the later code in list order
        /// overwrites the earlier one.
        /// </summary>
        private void InitGcsNameToCodeList()
        {

            // An emptiness check, not a flag: if no names were added, the table is rebuilt on each
            // lookup.
            if (_gcsNameToCodeList.Count == 0)
            {
                InitGcsCodeList();
                for (int i = 0; i < _gcsCodeList.Length; i++)
                {
                    int code = _gcsCodeList[i];

                    IntPtr ptr = pe_factory(code);

                    string name = pe_geogcs_name(ptr);

                    if (name != null && name.Length > 0)
                    {
                        string lowercase = name.ToLower();
                        _gcsNameToCodeList[lowercase] = code;
                    }
                }
            }
        }

        /// <summary>
        /// The code list is fetched from the native library once and kept; a null field means it
        /// has not been fetched yet.
        /// </summary>
        private void InitGcsCodeList()
        {
            if (_gcsCodeList == null)
            {
                int n = 0;
                _gcsCodeList = GetGeographicList(ref n);
               
            }
        }
        #endregion

        #region PCS - Processing name to code list

        /// <summary>
        /// Same lookup as getCodeFromGcs, using projected-system names.
        /// </summary>
        private bool getCodeFromPcs(string name, out int code)
        {
            InitPcsNameToCodeList();

            code = -1;
            bool found = _pcsNameToCodeList.ContainsKey(name);
            if (found)
            {
                code = _pcsNameToCodeList[name];
            }
            return found;
        }

        /// <summary>
        /// Same build rule as the geographic table, using projected-system names; later duplicates
        /// overwrite earlier ones.
        /// </summary>
        private void InitPcsNameToCodeList()
        {

            if (_pcsNameToCodeList.Count == 0)
            {
                InitPcsCodeList();
                for (int i = 0; i < _pcsCodeList.Length; i++)
                {
                    int code = _pcsCodeList[i];

                    IntPtr ptr = pe_factory(code);

                    string name = pe_projcs_name(ptr);

                    if (name != null && name.Length > 0)
                    {
                        string lowercase = name.ToLower();
                        _pcsNameToCodeList[lowercase] = code;
                    }
                }
            }
        }

        /// <summary>
        /// Fetched once, like InitGcsCodeList.
        /// </summary>
        private void InitPcsCodeList()
        {
            if (_pcsCodeList == null)
            {
                int n = 0;
                _pcsCodeList = GetProjectedList(ref n);
               
            }
        }
        #endregion

        #region GT - Processing name to code list

        /// <summary>
        /// Same lookup as getCodeFromGcs, using transformation names.
        /// </summary>
        private bool getCodeFromGt(string name, out int code)
        {
            InitGtNameToCodeList();

            code = -1;
            bool found = _gtNameToCodeList.ContainsKey(name);
            if (found)
            {
                code = _gtNameToCodeList[name];
            }
            return found;
        }

        /// <summary>
        /// Same build rule, using transformation names. The code list may already have been filled
        /// by setupGcsTransforms.
        /// </summary>
        private void InitGtNameToCodeList()
        {

            if (_gtNameToCodeList.Count == 0)
            {
                InitGtCodeList();
                for (int i = 0; i < _gtCodeList.Length; i++)
                {
                    int code = _gtCodeList[i];

                    IntPtr ptr = pe_factory(code);

                    string name = pe_geogtran_name(ptr);

                    if (name != null && name.Length > 0)
                    {
                        string lowercase = name.ToLower();
                        _gtNameToCodeList[lowercase] = code;
                    }
                }
            }
        }

        /// <summary>
        /// Fetches only if neither this method nor setupGcsTransforms has filled _gtCodeList yet.
        /// </summary>
        private void InitGtCodeList()
        {
            if (_gtCodeList == null)
            {
                int n = 0;
                _gtCodeList = GetTransformList(ref n);

            }
        }
        #endregion
        #region Global members

        /// <summary>
        /// Multiplies by pi/180, for example 90 degrees gives about 1.5708. The native conversion
        /// routines work in radians.
        /// </summary>
        public static double ToRadians(double degrees)
        {
            return degrees * (Math.PI / 180);
        }

        /// <summary>
        /// Inverse of ToRadians, for example pi gives 180.
        /// </summary>
        public static double ToDegrees(double radians)
        {
            return radians * (180 / Math.PI);
        }

       
        /// <summary>
        /// Maps an ordered (source geographic code, target geographic code) pair to the
        /// transformation codes linking them, in native list order. It is filled once by
        /// setupGcsTransforms.
        /// </summary>
        private Dictionary<KeyValuePair<int, int>, List<int>> _gtList = 
            new Dictionary<KeyValuePair<int,int>, List<int>>();

        /// <summary>
        /// Each name table maps lowercase names to codes and is filled on the first lookup of its
        /// kind.
        /// </summary>
        private Dictionary<string, int> _gcsNameToCodeList = new Dictionary<string, int>();
        private Dictionary<string, int> _pcsNameToCodeList = new Dictionary<string, int>();
        private Dictionary<string, int> _gtNameToCodeList = new Dictionary<string, int>();

        /// <summary>
        /// Null until first fetched from the native code lists, then reused for the life of the
        /// instance.
        /// </summary>
        private int[] _gcsCodeList;
        private int[] _pcsCodeList;
        private int[] _gtCodeList;

        public const double GLOBERADIUS = 6367444.65712259d;

        /// <summary>
        /// Backs pe_factory: code to native object pointer, with entries never removed.
        /// </summary>
        private Dictionary<int, IntPtr> _cache_pe_factory_code = new Dictionary<int, IntPtr>();

        #endregion


        #region ctor

        /// <summary>
        /// Loads the library once and binds every export before returning. A failed lookup throws
        /// from the constructor, so a built instance has all its delegates set. The init calls are
        /// independent of each other.
        /// </summary>
        public ProjectionEngine()
        {
            string dllName = DLLPath();
            // The handle is used only for the export lookups below and is not stored.
            IntPtr pProjectionEngine = LoadLibrary(dllName);

            init_pe_geodesic_distance(pProjectionEngine);
            init_pe_factory(pProjectionEngine);

            init_pe_factory_unit(pProjectionEngine);
            init_pe_geog1_to_geog2(pProjectionEngine);
            init_pe_geog2_to_geog1(pProjectionEngine);
            init_pe_geogcs_p(pProjectionEngine);
            init_pe_geog_to_proj(pProjectionEngine);
            init_pe_proj_to_geog(pProjectionEngine);
            init_pe_geogcs_datum(pProjectionEngine);
            init_pe_datum_name(pProjectionEngine);

            init_pe_factory_geogtran_codelist(pProjectionEngine);

            init_pe_factory_code(pProjectionEngine);
            init_pe_geogtran_geogcs1(pProjectionEngine);
            init_pe_geogtran_geogcs2(pProjectionEngine);
            init_pe_geogtran_name(pProjectionEngine);
            init_pe_geogcs_name(pProjectionEngine);
            init_pe_projcs_name(pProjectionEngine);
            init_pe_factory_projcs_codelist(pProjectionEngine);
            init_pe_factory_geogcs_codelist(pProjectionEngine);
            init_pe_projcs_geogcs(pProjectionEngine);
        }

        
        /// <summary>
        /// Chooses the library path. It prefers the install directory stored in the registry, plus
        /// "bin". Without that key it looks next to this assembly's module, then in a "pelib"
        /// subfolder. The subfolder path is returned without checking that the file exists there.
        /// </summary>
        private string DLLPath()
        {

            string dllPath = null;

            // Opened read-only in HKEY_LOCAL_MACHINE. The key's presence alone decides which
            // branch is taken.
            RegistryKey registryInstallKey = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\ESRI\CoreRuntime", false);
            if (registryInstallKey != null)
            {
                object objectFileArea = registryInstallKey.GetValue("InstallDir", null);
                registryInstallKey.Close();

                // Reads the value as text, then builds <InstallDir>\bin\pe.dll.
                string install_path = objectFileArea.ToString();

                string subpath = Path.Combine(install_path, "bin");

                dllPath = Path.Combine(subpath, "pe.dll");
            }
            else
            {


                // Uses the folder of the executing assembly's first module, so the fallback
                // follows where this code is deployed, not the current working directory.
                string dirPath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().GetModules()[0].FullyQualifiedName);

                dllPath = dirPath + @"\pe.dll";

                // The subfolder is tried only when the file is not directly beside the assembly.
                if (!File.Exists(dllPath))
                {
                    dllPath = dirPath + @"\pelib\pe.dll";
                }
            }

            return dllPath;
        
        }
        #endregion

    }

}
