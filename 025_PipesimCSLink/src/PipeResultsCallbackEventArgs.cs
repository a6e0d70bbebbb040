using System;

namespace PipesimCSLink
{
    /// <summary>
    /// One set of results the engine reports during PsPipe.pipe_sector_c: the stream at that point
    /// and the pipe results.
    /// </summary>
    public class PipeResultsCallbackEventArgs : EventArgs
    {
        internal PipeResultsCallbackEventArgs(IPsFluidMan fluidMan, IPsFluidStreamSimpleResult stream, pipe_results_type results)
        {
            FluidMan = fluidMan;
            Stream = stream;
            Results = results;
        }

        public IPsFluidMan FluidMan { get; }

        public IPsFluidStreamSimpleResult Stream { get; }

        public pipe_results_type Results { get; }
    }
}
