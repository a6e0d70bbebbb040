/*
 * The interface stores compositions under integer handles and passes them in and out as GFA
 * strings: the put call returns a handle, and the get call fills a StringBuilder. The defcomp
 * calls set attributes by numeric id on a default composition. That default can be saved to a new
 * handle or loaded from one. The getcomp calls read attributes back from a handle.
 */
using System.Text;
using System;

namespace PipesimCSLink
{
    interface IPsCompositional
    {
        void compc_gfa_get(Int32 handle, StringBuilder gfa, out Int32 status);

        void compc_gfa_put(out Int32 handle, String gfa, out Int32 status);

        void compc_defcomp_attrib_load(Int32 handle, out Int32 status);

        void compc_defcomp_attrib_save(out Int32 handle, out Int32 status);

        void compc_defcomp_attrib_string(Int32 attrib, String str);

        void compc_defcomp_attrib_int(Int32 attrib, Int32 value);

        void compc_getcomp_attrib_int(Int32 handle, Int32 attrib, out Int32 value);

        void compc_defcomp_attrib_real(Int32 attrib, double value, out Int32 status);

        void compc_getcomp_attrib_real(Int32 handle, Int32 attrib, out double value);

        void compc_defcomp_attrib_realvec(Int32 attrib, Int32 arrayLength, double[] values, out Int32 status);

        /// <summary>
        /// The array is passed by ref, so the implementation may replace it as well as fill it.
        /// </summary>
        void compc_getcomp_attrib_realvec(Int32 handle, Int32 attrib, ref double[] values);

        void compc_getcomp_attrib_realvec_len(Int32 handle, Int32 attrib, out Int32 arrayLength);

        void compc_defcomp_attrib_reset();

        void compc_unmark_all_precious();

        void compc_wipe_all_compositions();
    }
}
