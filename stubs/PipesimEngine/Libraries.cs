// Stand-in for the native simulation engine libraries (see EngineLibraries.cs): the entry points of
// each library that 025 and 124 bind.
using System.Collections.Generic;
using System.Linq;

namespace PipesimCSLink
{
    internal static partial class EngineLibraries
    {
        private static Dictionary<string, Entry> PipesimCLink()
        {
            var entries = Library(
                new[] { "clink_clear_all", "etc_setup_c", "bjaq_logger_start_c", "bjaq_logger_end_c", "eman_reset_tally_c", "fmd_setup_c",
                    "fluidman_setup_c", "pipe_setup_c", "completion_setup_c" },
                new[]
                {
                    "fmd_c2", "visfact_c", "fmd_pesp_check", "fmd_pesp_cleanup", "get_fmd_nstages", "get_fmd_results", "get_fmd_results_i",
                    "get_fmd_streams2", "visfact_velroren_al_vcf_c",
                    "boc_set", "boc_set_r8", "boc_get_r8", "boc_set_v8", "boc_get_v8_length", "boc_get_v8", "boc_set_i4", "boc_get_i4",
                    "boc_get_ia", "boc_get_ia_length", "boc_set_ia", "boc_get_l4", "boc_set_l4", "boc_get_c", "boc_set_c", "boc_save",
                    "boc_load", "boc_precious", "boc_unmark_precious", "boc_ptflash1_set", "boc_ptflash1_get", "boc_stflash1_get",
                    "boc_ptflashh", "boc_phflash", "boc_cblob_get", "boc_cblob_put", "boc_gfa_put", "boc_set_check_limits",
                    "boc_subset_dead_oil_vis",
                    "fmanc_stream_st", "fmanc_stream_flowing", "fmanc_mix", "fmanc_separate", "fmanc_stream_check", "fmanc_precious_mark",
                    "fmanc_get_bppt", "fmanc_gptfs", "fmanc_gpsft",
                    "pipe_sector_c", "pipec_fill_tamb", "pipe_c_data_cleanup",
                    "completion_a_c",
                    "validate_choke_c", "choke_calc_c",
                    "compc_gfa_get", "compc_gfa_put", "compc_defcomp_attrib_load", "compc_defcomp_attrib_save", "compc_defcomp_attrib_string",
                    "compc_defcomp_attrib_int", "compc_getcomp_attrib_int", "compc_defcomp_attrib_real", "compc_getcomp_attrib_real",
                    "compc_defcomp_attrib_realvec", "compc_getcomp_attrib_realvec", "compc_getcomp_attrib_realvec_len",
                    "compc_defcomp_attrib_reset", "compc_unmark_all_precious", "compc_wipe_all_compositions"
                });
            foreach (var record in new[]
                {
                    "pesp", "fmd_results", "centr_fmdc", "centr_fmd_result_curve", "visfact", "fman_stream", "pipe_section",
                    "pipe_detailed_heat_transfer_data", "pipe_segment_results", "pipe_c_sector", "pipe_results", "pipe_coating",
                    "completion_main", "completion_results", "completion_ipr_results", "characterisation_control", "choke",
                    "choke_results", "velroren_al_vcf_coeffs"
                })
            {
                entries["initialize_" + record + "_type"] = InitializeRecord;
            }

            entries["psimc_set_callback"] = SetCallback;
            return entries;
        }

        private static Dictionary<string, Entry> Completion()
        {
            return Library(
                new[] { "completion_setup_c" },
                new[]
                {
                    "COMPLETION_IPR_C", "COMPLETION_SKIN_C", "COMPLETION_IPR_GFA_C", "COMPLETION_SKIN_GFA_C", "BLOB_TO_FMAN_STREAM_C",
                    "BLOB_TO_FMAN_STREAM_GFA_C", "COMPLETION_TEST_POINTS_C"
                });
        }

        private static Dictionary<string, Entry> FluidMan()
        {
            return Library(new[] { "fluidman_setup_c" }, new[] { "c_fman_stream_st", "c_fman_stream_flowing" });
        }
    }
}
