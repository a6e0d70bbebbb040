using System.Runtime.InteropServices;

namespace PipesimCSLink
{
    // Mirrors of the engine's artificial lift (FMD) records. The engine's own layouts are not in this
    // repository: the fields are the ones the code reads or writes, with the names, types and order it
    // uses; the lengths of text and array fields are assumed, and fields nothing here uses are left
    // out. A class with a constructor is filled by the engine's initializer when it is created. Check
    // each mirror against the engine's record before it is handed to the engine.

    /// <summary>
    /// Pump data of an ESP calculation.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 8)]
    public class pesp_type
    {
        public velroren_al_vcf_coeffs_type coeffs = new velroren_al_vcf_coeffs_type(false);
        public double impeller_radius, ns, re_water, speed;
        public double re_min_q, re_min_h, re_min_e, re_max, ns_water_min, ns_water_max;

        public pesp_type()
        {
            PsLink.initialize_pesp_type(this, out var rcode);
            PsUtilities.ThrowIfRcodeNonZero(rcode);
        }
    }

    [StructLayout(LayoutKind.Sequential, Pack = 8)]
    public class fmd_results_type
    {
        public fmd_results_type()
        {
            PsLink.initialize_fmd_results_type(this, out var rcode);
            PsUtilities.ThrowIfRcodeNonZero(rcode);
        }
    }

    [StructLayout(LayoutKind.Sequential, Pack = 8)]
    public class centr_fmdc_type
    {
        public centr_fmdc_type()
        {
            PsLink.initialize_centr_fmdc_type(this, out var rcode);
            PsUtilities.ThrowIfRcodeNonZero(rcode);
        }
    }

    [StructLayout(LayoutKind.Sequential, Pack = 8)]
    public class centr_fmd_result_curve_type
    {
        public centr_fmd_result_curve_type()
        {
            PsLink.initialize_centr_fmd_result_curve_type(this, out var rcode);
            PsUtilities.ThrowIfRcodeNonZero(rcode);
        }
    }

    [StructLayout(LayoutKind.Sequential, Pack = 8)]
    public class visfact_type
    {
        public visfact_type()
        {
            PsLink.initialize_visfact_type(this, out var rcode);
            PsUtilities.ThrowIfRcodeNonZero(rcode);
        }
    }
}
