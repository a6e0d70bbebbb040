using System;
using System.Reactive.Linq;

namespace PipesimCSLink
{
    /// <summary>
    /// fmd_pesp_check must run before the calculation, and fmd_pesp_cleanup must release the same
    /// pesp data afterwards.
    /// </summary>
    public interface IPsFmd
    {
        /**
         * this configures sets attributes, called by fmd_setup_c, not user
         *
         * @param att[in] attribute
         * @param val[in] value to set att to
         *
         * @return
         */
        void fmd_setup_c(Int32 attribute, Int32 ival);

        /**
         * Artificial Lift main calculation
         *
         * @param espData[in] esp object
         * @param inletStream[in] inlet stream
         * @param outletStream[out] result stream
         * @param fmdResults[out] results
         * @param catCrv[out] results
         * @param resCrv[out] results
         */
        void fmd_c2(pesp_type espData, IPsFluidStreamCommon inletStream, out IPsFluidStreamResult outletStream,
                out fmd_results_type fmdResults, out centr_fmdc_type catCrv, out centr_fmd_result_curve_type resCrv);

        /**
         * viscosity factor calculation, for Novi or Arnold models
         *
         * @param[in]  method
         * @param[in]      phase   Liquid or total
         * @param[in]    astream   The stream
         * @param[in]    qbep   The qbep
         * @param[in]    hbep   The hbep
         * @param[in]    qact   The qact
         * @param[in]    ssuLimit the kinematic viscosity limit (ssu) to apply ssu correction. ssuLimit=0 will not apply SSU correction
         * @param[in]    wcutLimit the watercut limit to apply ssu correction. Not using watercut by setting wcutLimit=100.
         * @param[out]    ssu   The ssu
         * @param[out]    vfe   The vfe
         * @param[out]    vfq   The vfq
         * @param[out]    vfh   The vfh
         * @param[out]    vfp   The vfp
         */
        void visfact_c(ViscosityFactorCalculationMethods method, ViscosityFactorCalculationPhase phase,
        IPsFluidStreamCommon astream, double qbep, double hbep, double qact, double ssuLimit, double wcutLimit,
        out double ssu, out double vfe, out double vfq, out double vfh, out double vfp);

        /**   This is a simple call to ALVCF/Velroren's inner call to calculate ALVCF cf factors
     *
     * @param[in]  espData with narrow viscosity data
     * @param[in]     nu    The nu
     *
     * @return     The output of the per the ALVCF cf
     */
        void visfact_velroren_al_vcf_c(pesp_type espData, double nu, out visfact_type cf);

        /**
     *  Defaults missing prameters to the pesp context space, defaults, when initialise = true, otherwise
     *
     *  must occur before call to ESP_CALC_c
     * @param cdata[in]  The center data
     * @param initialise[in]  indicates to setup after reset, otherwise a pre-existing set up
     * @param rcode[out]  returned code
     */
        void fmd_pesp_check(pesp_type cdata, bool initialise, out Int32 rcode);

        /**
     * an implemementation requirement
     *
     * @param cdata[in]  The center data
     * @param rcode[out]  returned code
     */
        void fmd_pesp_cleanup(pesp_type cdata, out Int32 rcode);

        /**
         * gets number of stages
         *
         * @param nstages[out] number of stages
         */
        void get_fmd_nstages(out Int32 nstages);

        /**
         * returns results from fmdens array
         *
         * @param dataId[in] data identifier
         * @param nstages[in] number of stages
         * @param dataVector[out] compiled data results
         * @param ierr[out] error out
         */
        void get_fmd_results(Int32 dataId, Int32 nstages, double[] dataVector, out Int32 ierr);

        /**
         * returns results from fmdensi array
         *
         * @param dataId[in] data identifier
         * @param nstages[in] number of stages
         * @param dataVector[out] compiled data results
         * @param ierr[out] error out
         */
        void get_fmd_results_i(Int32 dataId, Int32 nstages, int[] dataVector, out Int32 ierr);

        /**
         * returns fluid outlet streams by stage
         *
         * @param istage[in] stage
         * @param fstream[out] fluid stream for the stage
         */
        void get_fmd_streams2(Int32 istage, out IPsFluidStreamResult fstream);
    }
}
