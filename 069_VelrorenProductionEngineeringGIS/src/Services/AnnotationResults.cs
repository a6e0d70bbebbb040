using System.Collections.Generic;
using Velroren.Production.Engineering.Model.StandardDomain;

namespace Velroren.Production.Engineering.GISNetwork.Services
{
    /// <summary>The names of the scalar results that the map's annotation boxes can show (one per kind of annotation).</summary>
    internal static class AnnotationResults
    {
        public static IEnumerable<string> GetResultTypeQueryList()
        {
            return new[]
            {
                Result.FlowRate, Result.Pressure, Result.PressureDrop, Result.FVF, Result.BeggsAndBrillHoldup,
                Result.SlugFlowHoldup, Result.SuperficialVelocity, Result.DepositionVelocity, Result.PatternFactor,
                Result.TAmbient, Result.TBoundary, Result.THydraulic
            };
        }
    }
}
