using System;

namespace PipesimCSLink
{
    /// <summary>
    /// Every returned stream is an IPsFluidStreamResult, which is disposable and should be disposed
    /// by the caller.
    /// </summary>
    public interface IPsFluidMan
    {
        /**
         *  Combines streams into outlet stream
         *
         * @param inStreams[in] input Streams to be mixed
         * @param outStream[out] resulting stream
         */
        void fmanc_mix(IPsFluidStreamCommon[] inStreams, out IPsFluidStreamResult outStream);

        /**
         * Separates stream into two output streams
         *
         * @param istream[in] fluid stream
         * @param separatorType[in] SIMPLE, DEGASSER or INTEGRATED
         * @param efficiency[in] value from 0.0 to 1.0
         * @param minimumFlow[in] in seconds
         * @param keepStream[out] fluid stream kept
         * @param chukStream[out] fluid stream rejected
         */
        void fmanc_separate(IPsFluidStreamCommon istream, SeparatorTypes separatorType,
                double efficiency, double minimumFlow, out IPsFluidStreamResult keepStream, out IPsFluidStreamResult chukStream);

        /**
         * this configures sets attributes, called by fmanc_setup_c, not user
         *
         * @param att[in] attribute
         * @param val[in] value to set att to
         *
         * @return
         */
        void fluidman_setup_c(Int32 att, Int32 val);

        /**
         *  This method performs a flash stream calculation
         *
         * @param stream[in] the stream
         */
        IPsFluidStreamResult FlashStream(IPsFluidStreamCommon stream);

        /**
        *  This method performs a flash stream calculation
        *
        * @param stream[in] the stream
        */
        IPsFluidStreamSimpleResult FlashStreamToSimpleResult(IPsFluidStreamCommon stream);

        /**
         * Marks a fluid as precious to avoid garbage collecting
         *
         * @param handlePtr[in] the fluid handle
         * @param fluidType[in] the fluid type
         */
        void fmanc_precious_mark(IntPtr handlePtr, FluidModelTypes fluidType);

        /** note: not hidden, user wrapper sets fluid type to FLUID_BLACK_OIL
         * get bubble point pressure at temp in a fluid
         *
         * @param fluid[in] fluid object
         * @param temp[in] temperature to get bubble point pressure at
         *
         * @return bubble point pressure
         */
        void fmanc_get_bppt(IPsFluid fluid, double temp, out double bpp, double tol = 0.5);

        /** gets entropy of fluid mixture in fluid (flash H)
         *
         * @param fluid[in] fluid object
         * @param pressure[in] pressure
         * @param temperature[in] temperature
         *
         * @return entropy of fluid mixture
         */
        void fmanc_gptfs(IPsFluid fluid, double pressure, double temp, out double entropy);

        /** gets temperature of fluid mixture in fluid with known entropy (flash S)
         *
         * @param fluid[in] fluid object
         * @param pressure[in] pressure
         * @param entropy[in] entropy
         *
         * @return temperature of fluid mixture
         */
        void fmanc_gpsft(IPsFluid fluid, double pressure, double entropy, out double temperature);
    }
}
