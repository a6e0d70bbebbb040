using System;
using System.Reactive.Linq;

namespace PipesimCSLink
{
    /// <summary>
    /// Each calc method solves for a different unknown; every one returns its outcome in rcode, and
    /// its results and stream are only meaningful on success.
    /// </summary>
    public interface IPsChoke
    {
        /// <summary>
        /// Run validation before any calc call so that bad choke data is reported through rcode.
        /// </summary>
        void validate_choke_c(choke_type chokeData, out Int32 rcode);

        /** 
         * the calculation back to find Pin
         *
         * @param choke[in] choke object
         * @param ostream[in] outlet stream
         * @param istream[out] inlet stream result
         * @param results[out] choke results
         * @param rcode[out] error code
         */
        void choke_calc_pin(choke_type choke, IPsFluidStreamCommon ostream, choke_results_type results, out IPsFluidStreamResult istream, out Int32 rcode);

        /**
         * the calculation in normal flow, find Pout from Pin
         *
         * @param choke[in] choke object
         * @param istream[in] inlet stream
         * @param ostream[out] outlet stream result
         * @param results[out] choke results
         * @param rcode[out] error code
         */
        void choke_calc_pout(choke_type choke, IPsFluidStreamCommon istream, choke_results_type results, out IPsFluidStreamResult ostream, out Int32 rcode);

        /**
         * the calculation for a fixed flow rate (which is assumed to be the mass rate of the inlet stream), find Pout from Pin
         *
         * @param choke[in] choke object
         * @param istream[in] inlet stream
         * @param outletPressure[in] outlet pressure
         * @param ostream[out] outlet stream result
         * @param results[out] choke results
         * @param rcode[out] error code
         */
        void choke_calc_q(choke_type choke, IPsFluidStreamCommon istream, double outletPressure,
         choke_results_type results, out IPsFluidStreamResult ostream, out Int32 rcode);

        /* given p1 and p2 and a mass flow rate, 
         * the calculation back to find valve opening (area), used directly by the select OLGA choke valve, fixed-rate hydraulic re-entry module 
         *
         * @param choke[in] choke object
         * @param istream[in] inlet stream
         * @param outletPressure[in] outlet pressure
         * @param results[out] choke results
         * @param ostream[out] outlet stream result
         * @param rcode[out] error code
         */
        void choke_calc_area(choke_type choke, IPsFluidStreamCommon istream, double outletPressure,
                choke_results_type results, out IPsFluidStreamResult ostream, out Int32 rcode);

        /** given p1 and p2 and a mass flow rate 
         * the calculation back to find valve opening (areat), assumed template OLGA choke, fixed-rate hydraulic re-entry module
         *
         * @param choke[in] choke object
         * @param istream[in] inlet stream
         * @param outletPressure[in] outlet pressure
         * @param results[out] choke results
         * @param ostream[out] outlet stream result
         * @param rcode[out] error code
         */
        void choke_calc_area_from_table(choke_type choke, IPsFluidStreamCommon istream, double outletPressure,
                choke_results_type results, out IPsFluidStreamResult ostream, out Int32 rcode);

        /** the calculation for a fixed pressure ratio, used directly by OLGA, critical pressure ratio
         *
         * @param choke[in] choke object
         * @param istream[in] inlet stream
         * @param results[out] choke results
         * @param ostream[out] outlet stream result
         * @param rcode[out] error code
         */
        void choke_calc_cpr(choke_type choke, IPsFluidStreamCommon istream,
                choke_results_type results, out IPsFluidStreamResult ostream, out Int32 rcode);
    }
}
