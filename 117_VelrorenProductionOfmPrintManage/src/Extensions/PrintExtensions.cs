// Written for this build: the first commit's print controller and analysis use these extensions
// of the print manager but no part holds them.
using System;
using Velroren.Production.Ofm.Api.PlugIn;

namespace Velroren.Production.Ofm.PrintManager.Extensions
{
    public static class PrintExtensions
    {
        /// <summary>A batch's duration for the status log, as hours:minutes:seconds (e.g. 01:02:03).</summary>
        public static string ToPrintDuration(this TimeSpan duration)
        {
            return string.Format("{0:00}:{1:00}:{2:00}", (int)duration.TotalHours, duration.Minutes, duration.Seconds);
        }

        /// <summary>Two nodes are the same analysis when their paths are equal.</summary>
        public static bool IsSameAs(this AnalysisNode node, AnalysisNode other)
        {
            return other != null && string.Equals(node.Path, other.Path, StringComparison.Ordinal);
        }

        /// <summary>The path of the node's parent: its path up to the last '\' (the whole path when there is none).</summary>
        public static string GetParentPath(this AnalysisNode node)
        {
            int index = node.Path.LastIndexOf('\\');
            return index < 0 ? node.Path : node.Path.Substring(0, index);
        }
    }
}
