/*
 * Decides whether a well's flow paths must be rebuilt with a dedicated split calculation, and
 * holds the resulting paths. The constructor copies the well's paths and tests the first one: it
 * must be dual or concentric with an extra split and both tubings injecting. The boundary
 * conditions must also give a rate-only injection for both the long or inner string and the short
 * or outer string, with the same rate type. Only then is FlowPathBuilder run with those two rates,
 * and its paths replace the copy; otherwise FlowPaths keeps the well's own paths.
 */
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Writers.SystemPerformance;
using System;
using System.Collections.Generic;
using System.Linq;
using JetBrains.Annotations;

namespace Velroren.Production.Engineering.Model.StandardDomain.Extension.FlowPathNodes
{
  public class SpecialPerforationSplitCalculator
  {
    [NotNull] private readonly WellHead _well;
    [NotNull] private readonly IEnumerable<BoundaryPair> _boundaryConditions;
    /// <summary>
    /// Replaced as a whole when the split calculation runs.
    /// </summary>
    private List<FlowPath> _flowPaths;

    private WellHead Well
    {
      get { return _well; }
    }

    private IEnumerable<BoundaryPair> BoundaryConditions
    {
      get { return _boundaryConditions; }
    }

    public SpecialPerforationSplitCalculator(ISysPerformanceDataProvider dataProvider)
    {
      _well = dataProvider.WellHead;
      _boundaryConditions = dataProvider.BoundaryConditions;
      // Must be filled before the call below reads the first path; with no paths that call
      // receives null and nothing is recalculated.
      _flowPaths = Well.FlowPaths.ToList();
      CalculateSpecialFlowPaths(FlowPaths.FirstOrDefault());
    }

    public IEnumerable<FlowPath> FlowPaths
    {
      get { return _flowPaths; }
    }

    private void CalculateSpecialFlowPaths(FlowPath flowPath)
    {
      if (!CanCalculateSpecialSplit(flowPath))
      {
        return;
      }

      double firstTubingFlowRate, secondTubingFlowRate;
      if (!NeedReSplitCalculationIfSplitForMultiString(BoundaryConditions, Well, out firstTubingFlowRate, out secondTubingFlowRate))
      {
        return;
      }

      var builder = FlowPathBuilder.FlowPathBuilderWithCalcSplitMethod(firstTubingFlowRate, secondTubingFlowRate);
      builder.GenerateLists(Well);
      _flowPaths = builder.FlowPaths.ToList();
    }

    /// <summary>
    /// Both rates stay NaN on every early return. They are assigned before the rate type check, so
    /// a false result caused by mismatched types still carries the rates. Long-string injection 500
    /// and short-string injection 300 of the same type return true with 500 and 300.
    /// </summary>
    public static bool NeedReSplitCalculationIfSplitForMultiString(IEnumerable<BoundaryPair> boundaryConditions, WellHead well,
      out double firstTubingFlowRate, out double secondTubingFlowRate)
    {
      firstTubingFlowRate = double.NaN;
      secondTubingFlowRate = double.NaN;

      if (well.IsTwoTubingConfiguration() == false)
      {
        return false;
      }

      if (boundaryConditions == null || boundaryConditions.Any() == false)
      {
        return false;
      }

      if (boundaryConditions.Any(bc => bc != null && bc.IsGood && bc.IsDistributedCompletionNode) == false)
      {
        return false;
      }

      if (boundaryConditions.Count(bc => bc != null && bc.IsGood && bc.IsWellStreamNode) < 2)
      {
        return false;
      }

      // SingleOrDefault throws InvalidOperationException if more than one boundary matches.
      var boundaryForLongString = boundaryConditions.SingleOrDefault(bc => IsBoundaryConditionFood(bc, well));

      // The boundary must be rate-specified: pressure NaN, a rate present and injection direction.
      if (boundaryForLongString == null || boundaryForLongString.Pressure.IsNotNaN() ||
          boundaryForLongString.FlowRate.IsNaN() ||
          boundaryForLongString.FlowDirectionType != FlowDirectionType.Injection)
      {
        return false;
      }

      var boundaryForShortString = boundaryConditions.SingleOrDefault(bc => IsBoundaryConditionGood(bc, well));
      if (boundaryForShortString == null || boundaryForShortString.Pressure.IsNotNaN() ||
          boundaryForShortString.FlowRate.IsNaN() ||
          boundaryForShortString.FlowDirectionType != FlowDirectionType.Injection)
      {
        return false;
      }

      firstTubingFlowRate = boundaryForLongString.FlowRate;
      secondTubingFlowRate = boundaryForShortString.FlowRate;

      return boundaryForLongString.FlowRateType == boundaryForShortString.FlowRateType;
    }

    /// <summary>
    /// Matches a boundary whose well stream node belongs to the long or inner string of the default
    /// borehole.
    /// </summary>
    private static bool IsBoundaryConditionFood(BoundaryPair tw, WellHead well)
    {
      if (tw == null)
      {
        return false;
      }

      if (tw.IsWellStreamNode == false)
      {
        return false;
      }

      var wellString = well.DefaultBorehole.GetWellStringFromSource(tw.WellStreamNode);
      return wellString.IsLongString || wellString.IsInnerString;
    }

    /// <summary>
    /// Matches a boundary whose well stream node belongs to the short or outer string of the
    /// default borehole.
    /// </summary>
    private static bool IsBoundaryConditionGood(BoundaryPair xw, WellHead well)
    {
      if (xw == null)
      {
        return false;
      }

      if (xw.IsWellStreamNode == false)
      {
        return false;
      }

      var wellString = well.DefaultBorehole.GetWellStringFromSource(xw.WellStreamNode);
      return wellString.IsShortString || wellString.IsOuterString;
    }

    /// <summary>
    /// The first tubing is already known to be injecting, so the final comparison requires both
    /// tubings to inject. Concentric paths whose inner string is shorter than the outer one are
    /// excluded.
    /// </summary>
    private static bool CanCalculateSpecialSplit(FlowPath fp)
    {
      if (fp == null)
      {
        return false;
      }

      if (fp.WellStringTopBottomHelper.IsDualOrConcentric == false)
      {
        return false;
      }

      if (fp.WellStringTopBottomHelper.HasExtraSplit == false)
      {
        return false;
      }

      if (fp.WellStringTopBottomHelper.FirstTubing.FlowDirectionType != FlowDirectionType.Injection)
      {
        return false;
      }

      if (fp.IsConcentricString && fp.WellStringTopBottomHelper.InnerIsShorterThanOuter)
      {
        return false;
      }

      return fp.WellStringTopBottomHelper.FirstTubing.FlowDirectionType == fp.WellStringTopBottomHelper.SecondTubing.FlowDirectionType;
    }
  }
}
