using System;
using System.Reactive.Linq;

namespace PipesimCSLink
{
    /// <summary>
    /// The caller frees the sector data with pipe_c_data_cleanup after pipe_sector_c has finished
    /// with it.
    /// </summary>
    public interface IPsPipe
    {
        /// <summary>
        /// The geometry, temperature and U arrays describe the sector's nodes and must match one
        /// another in length. The callbacks are invoked with results as the calculation runs.
        /// </summary>
        void pipe_sector_c(pipe_c_sector_type cdata, IPsFluidStream istream, 
            double[] geom1, double[] geom2, double[] temp, double[] U,
            PsCompletionData completion_data,
            pipe_detailed_heat_transfer_data_type cdht,
            Action<PipeResultsCallbackEventArgs> resultsCallback,
                    Action<PipeDetailedResultsCallbackEventArgs> detailedResultsCallback,
            out IPsFluidStreamResult ostream, out Int32 rcode);

        void pipe_c_data_cleanup(pipe_c_sector_type cdata, out Int32 rcode);

        /// <summary>
        /// The tamb array is filled in place, using the tvd array as depths; rcode is passed by ref
        /// and must be set by the caller before the call.
        /// </summary>
        void pipec_fill_tamb(double[] tamb, double[] tvd, Int32 inode, bool geothermal_gradient, ref Int32 rcode);

        /**
            * this configures sets attributes, called by pipe_setup_c, not user
            *
            * @param att[in] attribute
            * @param val[in] value to set att to
            *
            * @return
            */
        void pipe_setup_c(Int32 att, Int32 val);
    }
}
