using System;

namespace PipesimCSLink
{
    /// <summary>
    /// The results of one pipe segment reported during PsPipe.pipe_sector_c, with the engine's
    /// return code at that point.
    /// </summary>
    public class PipeDetailedResultsCallbackEventArgs : EventArgs
    {
        internal PipeDetailedResultsCallbackEventArgs(int rcode, pipe_section_type section, IPsFluidStreamSimpleResult stream, PsPipeSegmentResultData results)
        {
            ReturnCode = rcode;
            Section = section;
            Stream = stream;
            Results = results;
        }

        public int ReturnCode { get; }

        public pipe_section_type Section { get; }

        public IPsFluidStreamSimpleResult Stream { get; }

        public PsPipeSegmentResultData Results { get; }
    }
}
