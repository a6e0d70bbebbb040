/*
 * Holds eleven doubles in declared order with 8-byte packing and passes itself to
 * PsLink.initialize_velroren_al_vcf_coeffs_type to set them, turning a nonzero return code into an
 * exception.
 */
using System.Runtime.InteropServices;

namespace PipesimCSLink
{
    [StructLayout(LayoutKind.Sequential, Pack = 8)]
    public class velroren_al_vcf_coeffs_type
    {
        /// <summary>
        /// Declaration order fixes the sequential layout, so reordering or inserting fields changes
        /// it.
        /// </summary>
        public double aq;
        public double bq;
        public double cq;
        public double ah;
        public double bh;
        public double ch;
        public double ap;
        public double bp;
        public double cp;
        public double re_test_min;
        public double re_test_max;

        public velroren_al_vcf_coeffs_type()
        {
            Initialize();
        }

        /// <summary>
        /// Passing false skips that call and leaves every field at zero.
        /// </summary>
        internal velroren_al_vcf_coeffs_type(bool doInitialize)
        {
            if (doInitialize)
                Initialize();
        }

        private void Initialize()
        {
            int rcode;
            PsLink.initialize_velroren_al_vcf_coeffs_type(this, out rcode);
            PsUtilities.ThrowIfRcodeNonZero(rcode);
        }
    }
}
