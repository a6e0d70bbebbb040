using System;

namespace PipesimCSLink
{
    /// <summary>
    /// completion_setup_c sets engine attributes, as the other setup methods do, and comes before
    /// the calculation.
    /// </summary>
    public interface IPsCompletion
    {
        void completion_setup_c(Int32 att, Int32 val);

        /**
         * the completion device calculation, gets effective flow rate from inlet and outlet pressures
         *
         * @param completionData[in] completion object
         * @param inletStream[in] inlet stream
         * @param outletStream[out] outlet stream result
         * @param results[out] completion results
         * @param rcode[out] error code
         */
        void completion_a_c(PsCompletionData completionData, IPsFluidStream inletStream,
            out IPsFluidStreamResult outletStream, completion_results_type results, out Int32 rcode);
    }
}
