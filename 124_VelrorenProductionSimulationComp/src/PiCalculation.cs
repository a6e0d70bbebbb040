using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using PipesimCSLink;

namespace Velroren.Production.Simulation.Components
{
    /// <summary>
    /// Fits a completion's productivity index, or its absolute open flow potential, to test points
    /// in the completion engine, with the completion's inflow model and fluid stream. Values are in
    /// engine units.
    /// </summary>
    internal static class PiCalculation
    {
        internal enum CompletionCalculationType
        {
            CalcPi = 0,
            CalcAofp = 1
        }

        /// <summary>
        /// One test point: flowing and static pressure and the rate of the completion's basis.
        /// </summary>
        internal class TestPointData
        {
            public double Pwf { get; set; }

            public double Pws { get; set; }

            public double Rate { get; set; }
        }

        private static readonly NativeMethodInvoker _completion = new NativeMethodInvoker("completion.dll");

        private delegate double _COMPLETION_TEST_POINTS_C(
            [In, Out] completion_main_type completion,
            [In] fman_stream_type stream,
            [In] int npoints,
            [In] double[] pwf,
            [In] double[] pws,
            [In] double[] rate,
            [In] int calcType,
            [In] bool isGas,
            [In, Out] ref int rcode);

        /// <summary>
        /// The engine's "no value" when it can't fit the points; rcode carries its status.
        /// </summary>
        public static double Calculate(completion_main_type completion, fman_stream_type stream, List<TestPointData> testPoints,
            CompletionCalculationType calcType, bool isGas, ref int rcode)
        {
            return _completion.GetMethod<_COMPLETION_TEST_POINTS_C>("COMPLETION_TEST_POINTS_C")(completion, stream, testPoints.Count,
                testPoints.Select(p => p.Pwf).ToArray(), testPoints.Select(p => p.Pws).ToArray(), testPoints.Select(p => p.Rate).ToArray(),
                (int)calcType, isGas, ref rcode);
        }
    }
}
