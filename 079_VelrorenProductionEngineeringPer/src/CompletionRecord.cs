/*
 * Exposes one completion's summary results as display text: each property reads a fixed
 * PerforationAnalysisSummaryResult key through the base ResultEntityRecord. Values go through
 * GetValueAsStringPreferInt, and each ...Unit companion calls GetUnitSymbol on the same key, so a
 * value and its unit come from the same map entry.
 */
using System.Collections.Generic;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Results;
using SM = Velroren.Production.Engineering.Model.StandardDomain;

namespace Velroren.Production.Engineering.PerforationAnalysis
{
  public class CompletionRecord : ResultEntityRecord
  {
    public CompletionRecord(Dictionary<string, IResultValue> resultMap, ResultDataFormatter dataFormatter)
      : base(resultMap, dataFormatter)
    {
    }

    public string CompletionName { get { return GetValueAsStringPreferInt(PerforationAnalysisSummaryResult.CompletionNameKey); } }

    public string PerforationDepth { get { return GetValueAsStringPreferInt(PerforationAnalysisSummaryResult.PerforationDepthKey); } }

    public string PerforationDepthUnit { get { return GetUnitSymbol(PerforationAnalysisSummaryResult.PerforationDepthKey); } }

    public string BoreholeDiameter { get { return GetValueAsStringPreferInt(PerforationAnalysisSummaryResult.BoreholeDiameterKey); } }

    public string BoreholeDiameterUnit { get { return GetUnitSymbol(PerforationAnalysisSummaryResult.BoreholeDiameterKey); } }

    /// <summary>
    /// The fluid name has no unit companion, unlike depth, diameter and density.
    /// </summary>
    public string Wellborefluid { get { return GetValueAsStringPreferInt(PerforationAnalysisSummaryResult.WellboreFluidKey); } }

    public string WellborefluidDensity { get { return GetValueAsStringPreferInt(PerforationAnalysisSummaryResult.WellboreFluidDesnityKey); } }

    public string WellborefluidDensityUnit { get { return GetUnitSymbol(PerforationAnalysisSummaryResult.WellboreFluidDesnityKey); } }
  }
}
