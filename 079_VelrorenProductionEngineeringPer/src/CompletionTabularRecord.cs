/*
 * Presents one completion's summary results as table text, labels and unit symbols, read from the
 * result map held by the base ResultEntityRecord. The constructor reads the use-ratio flag once
 * and fixes the keys for damaged-zone, compacted-zone and vertical permeability and for perforated
 * interval to either their ratio or their absolute variants. The value, label and unit properties
 * for those fields all follow that choice. Values are formatted by functions picked on each call:
 * relPermFormat for ratios, otherwise FormatPerm or IntervalFormat. Gravel-pack, proppant and
 * choke permeabilities always use FormatPermGravelPack, and the Boolean ...Supported properties
 * report which input groups apply to the record.
 */
using System;
using System.Collections.Generic;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Results;

namespace Velroren.Production.Engineering.PerforationAnalysis
{
  public class CompletionTabularRecord : ResultEntityRecord
  {
    /// <summary>
    /// Each of these readonly keys holds either the ratio key or the absolute key for its quantity,
    /// as chosen in the constructor, and keeps that choice for the life of the record.
    /// </summary>
    readonly string _damagedZonePermKey;
    readonly string _perfIntervalKey;
    readonly string _compactedZonePermKey;
    readonly string _verticalPermKey;

    readonly bool _isUsingRatio;

    /// <summary>
    /// Placeholder name for a completion without one; CompletionNameTooltip compares against it to
    /// choose the new-completion tooltip.
    /// </summary>
    const string _new = "New";

    public CompletionTabularRecord(Dictionary<string, IResultValue> resultMap, ResultDataFormatter formatter)
      : base(resultMap, formatter)
    {
      // The flag must be set before the key choices below, because each ternary reads
      // IsUsingRatio, which returns this field.
      _isUsingRatio = GetBoolean(PerforationAnalysisSummaryResult.UseRatioKey);
      _damagedZonePermKey = IsUsingRatio ? PerforationAnalysisSummaryResult.KdRatioKey : PerforationAnalysisSummaryResult.KdKey;
      _perfIntervalKey = IsUsingRatio ? PerforationAnalysisSummaryResult.LpRatioKey : PerforationAnalysisSummaryResult.LpKey;
      _compactedZonePermKey = IsUsingRatio ? PerforationAnalysisSummaryResult.KcRatioKey : PerforationAnalysisSummaryResult.KcKey;
      _verticalPermKey = IsUsingRatio ? PerforationAnalysisSummaryResult.KvRatioKey : PerforationAnalysisSummaryResult.KvKey;
    }

    /// <summary>
    /// Picks decimals for an absolute interval value from the lower-cased PerforatedIntervalUnit
    /// text: "(mm)" maps to Metric, "(m)" to Si, and anything else stays Field. Si gets four
    /// decimals, Field and Metric two, e.g. 1.5 gives "1.5000" under "(m)" but "1.50" under "(mm)".
    /// </summary>
    string IntervalFormat(double dValue)
    {
      PerforationAnalysisUnitSystem unitSystem
        = PerforationAnalysisUnitSystem.Field;

      string strCurrentUnit = PerforatedIntervalUnit.ToLower();
      // "(mm)" does not contain "(m)" as a substring, so at most one of the two checks can match.
      if (strCurrentUnit.Contains("(mm)"))
      {
        unitSystem = PerforationAnalysisUnitSystem.Metric;
      }

      if (strCurrentUnit.Contains("(m)"))
      {
        unitSystem = PerforationAnalysisUnitSystem.Si;
      }

      switch (unitSystem)
      {
        case PerforationAnalysisUnitSystem.Field:
          return string.Format("{0:F2}", dValue);
        case PerforationAnalysisUnitSystem.Metric:
          return string.Format("{0:F2}", dValue);
        case PerforationAnalysisUnitSystem.Si:
          return string.Format("{0:F4}", dValue);
        default:
          return string.Format("{0:F2}", dValue);
      }
    }

    /// <summary>
    /// Ratios always get three decimals, e.g. 0.5 gives "0.500".
    /// </summary>
    static string relPermFormat(double dValue)
    {
      return string.Format("{0:F3}", dValue);
    }

    /// <summary>
    /// Returns the formatter that matches the key fixed in the constructor, so a ratio value is
    /// shown with the ratio format.
    /// </summary>
    Func<double, string> PermFormatFunc()
    {
      if (IsUsingRatio)
        return relPermFormat;

      return FormatPerm;
    }

    /// <summary>
    /// Interval ratios share the three-decimal ratio format rather than the unit-dependent
    /// IntervalFormat.
    /// </summary>
    Func<double, string> IntervalFormatFunc()
    {
      if (IsUsingRatio)
        return relPermFormat;

      return IntervalFormat;
    }

    public bool IsUsingRatio
    {
      get { return _isUsingRatio; }
    }

    /// <summary>
    /// Passes no formatter and returns the stored name as the base gives it, including a missing or
    /// empty one; CompletionNameNotEmpty is the variant with a fallback.
    /// </summary>
    public string CompletionName
    {
      get { return GetValueAsString(PerforationAnalysisSummaryResult.CompletionNameKey, null); }
    }

    /// <summary>
    /// A null or empty name falls back to "New".
    /// </summary>
    public string CompletionNameNotEmpty
    {
      get
      {
        string strCompletionName = GetValueAsString(PerforationAnalysisSummaryResult.CompletionNameKey, null);
        if (!string.IsNullOrEmpty(strCompletionName)) return strCompletionName;
        return _new;
      }
    }

    /// <summary>
    /// Relies on the "New" fallback, so a completion whose stored name is literally "New" also gets
    /// the new-completion tooltip.
    /// </summary>
    public string CompletionNameTooltip
    {
      get
      {
        string strCompletionName = CompletionNameNotEmpty;
        if (strCompletionName == _new)
          return Model.StandardDomain.Properties.CoreStrings.NewCompletionTooltip;

        return Model.StandardDomain.Properties.CoreStrings.Completion;
      }
    }

    /// <summary>
    /// Returns the raw number from the same key that CompletionRecord.PerforationDepth formats as
    /// text.
    /// </summary>
    public double CompletionDepth
    {
      get { return GetDouble(PerforationAnalysisSummaryResult.PerforationDepthKey); }
    }

    /// <summary>
    /// PerforatedIntervalLabel compares this text with the localized open-hole type names.
    /// </summary>
    public string CompletionType
    {
      get { return GetValueAsString(PerforationAnalysisSummaryResult.CompletionTypeKey, null); }
    }

    /// <summary>
    /// Value, label and unit all read _damagedZonePermKey, so in ratio mode the unit also comes
    /// from the ratio key.
    /// </summary>
    public string DamagedZonePermeability
    {
      get { return GetValueAsString(_damagedZonePermKey, PermFormatFunc()); }
    }

    public string DamagedZonePermeabilityLabel
    {
      get { return IsUsingRatio ? "Permeability ratio (kd/k)" : "Permeability (kd)"; }
    }

    public string DamagedZonePermeabilityUnit
    {
      get { return GetUnitSymbolWithParenthesis(_damagedZonePermKey); }
    }

    public string DamagedZoneThickness
    {
      get { return GetValueAsString(PerforationAnalysisSummaryResult.DamagedZoneThicknessKey, null); }
    }

    public string DamagedZoneThicknessUnit
    {
      get { return GetUnitSymbolWithParenthesis(PerforationAnalysisSummaryResult.DamagedZoneThicknessKey); }
    }

    public string CompactedZoneThickness
    {
      get { return GetValueAsString(PerforationAnalysisSummaryResult.CompactedZoneThicknessKey, null); }
    }

    public string CompactedZoneThicknessUnit
    {
      get { return GetUnitSymbolWithParenthesis(PerforationAnalysisSummaryResult.CompactedZoneThicknessKey); }
    }

    public string CompactedZonePermeability
    {
      get { return GetValueAsString(_compactedZonePermKey, PermFormatFunc()); }
    }

    public string CompactedZonePermeabilityLabel
    {
      get { return IsUsingRatio ? "Permeability ratio (kc/k)" : "Permeability (kc)"; }
    }

    public string CompactedZonePermeabilityUnit
    {
      get { return GetUnitSymbolWithParenthesis(_compactedZonePermKey); }
    }

    /// <summary>
    /// These flags read their own keys and do not depend on the ratio mode.
    /// </summary>
    public Boolean KCSupported
    {
      get { return GetBoolean(PerforationAnalysisSummaryResult.KcSupportedKey); }
    }
    public Boolean KDSupported
    {
      get { return GetBoolean(PerforationAnalysisSummaryResult.KdSupportedKey); }
    }

    /// <summary>
    /// In absolute mode IntervalFormat reads PerforatedIntervalUnit, which uses this same key, to
    /// decide the number of decimals.
    /// </summary>
    public string PerforatedInterval
    {
      get { return GetValueAsString(_perfIntervalKey, IntervalFormatFunc()); }
    }

    /// <summary>
    /// Gives four outcomes: ratio or absolute mode crossed with whether CompletionType equals the
    /// open-hole or the open-hole gravel-pack name. string.Equals compares ordinally and is
    /// case-sensitive, and a null type matches neither, which yields the general label.
    /// </summary>
    public string PerforatedIntervalLabel
    {
      get
      {
        if (IsUsingRatio)
        {
          if (string.Equals(CompletionType, Model.StandardDomain.Properties.CoreStrings.PointCompletionType_OpenHole)
            || string.Equals(CompletionType, Model.StandardDomain.Properties.CoreStrings.PointCompletionType_OpenHoleGravelPack))
            return Model.StandardDomain.Properties.CoreStrings.SV_Completion_interval_ratio_openhole;
          else
            return Model.StandardDomain.CoreResourceStrings.SV_Completion_interval_ratio;
        }
        else
        {
          if (string.Equals(CompletionType, Model.StandardDomain.Properties.CoreStrings.PointCompletionType_OpenHole)
            || string.Equals(CompletionType, Model.StandardDomain.Properties.CoreStrings.PointCompletionType_OpenHoleGravelPack))
            return Model.StandardDomain.Properties.CoreStrings.PerforatedIntervarOpenHole;
          else
            return Model.StandardDomain.Properties.CoreStrings.PerforatedInterval;
        }
      }
    }

    public string PerforatedIntervalUnit
    {
      get { return GetUnitSymbolWithParenthesis(_perfIntervalKey); }
    }

    public string VerticalPermeability
    {
      get { return GetValueAsString(_verticalPermKey, PermFormatFunc()); }
    }

    /// <summary>
    /// Ratio mode takes its label from CoreResourceStrings and absolute mode from
    /// Properties.CoreStrings.
    /// </summary>
    public string VerticalPermeabilityLabel
    {
      get { return IsUsingRatio ? Model.StandardDomain.CoreResourceStrings.SV_Partial_penetration_vertical_permeability_ratio : Model.StandardDomain.Properties.CoreStrings.VerticalPermeability; }
    }

    public string VerticalPermeabilityUnit
    {
      get { return GetUnitSymbolWithParenthesis(_verticalPermKey); }
    }

    public string WellDeviation
    {
      get { return GetValueAsString(PerforationAnalysisSummaryResult.WellDeviationKey, null); }
    }

    public string WellDeviationUnit
    {
      get { return GetUnitSymbolWithParenthesis(PerforationAnalysisSummaryResult.WellDeviationKey); }
    }

    /// <summary>
    /// Gravel-pack, proppant and choke permeabilities read fixed keys and use FormatPermGravelPack
    /// in both modes.
    /// </summary>
    public string GravelPackPermeability
    {
      get { return GetValueAsString(PerforationAnalysisSummaryResult.GravelPackPermeabilityKey, FormatPermGravelPack); }
    }

    public string GravelPackPermeabilityUnit
    {
      get { return GetUnitSymbolWithParenthesis(PerforationAnalysisSummaryResult.GravelPackPermeabilityKey); }
    }

    public bool GravelPackSupported
    {
      get { return GetBoolean(PerforationAnalysisSummaryResult.GravelPackSupportedKey); }
    }

    public string ScreenDiameter
    {
      get { return GetValueAsString(PerforationAnalysisSummaryResult.ScreenDiameterKey, null); }
    }

    public string ScreenDiameterUnit
    {
      get { return GetUnitSymbolWithParenthesis(PerforationAnalysisSummaryResult.ScreenDiameterKey); }
    }

    /// <summary>
    /// TunnelLength and FracPackTunnelLengthUnit share TunnelLengthKey, so the frac-pack unit is
    /// the unit of this value.
    /// </summary>
    public string TunnelLength
    {
      get { return GetValueAsString(PerforationAnalysisSummaryResult.TunnelLengthKey, null); }
    }

    /// <summary>
    /// Each flag reads its own key; this one reads the frac-pack skin flag.
    /// </summary>
    public bool FracPackSupported
    {
      get { return GetBoolean(PerforationAnalysisSummaryResult.FracPackSkinSupportedKey); }
    }

    public bool FracPackDamagedZoneSupported
    {
      get { return GetBoolean(PerforationAnalysisSummaryResult.FracPackDamagedZoneSupportedKey); }
    }

    public bool FracPackFractureSupported
    {
      get { return GetBoolean(PerforationAnalysisSummaryResult.FracPackFractureSupportedKey); }
    }

    public bool FracPackChokeSupported
    {
      get { return GetBoolean(PerforationAnalysisSummaryResult.FracPackChokeSupportedKey); }
    }

    public bool SkinSupported
    {
      get { return GetBoolean(PerforationAnalysisSummaryResult.SkinSupportedKey); }
    }

    public string FracPackTunnelLengthUnit
    {
      get { return GetUnitSymbolWithParenthesis(PerforationAnalysisSummaryResult.TunnelLengthKey); }
    }

    public string FracPackFractureHalfLength
    {
      get { return GetValueAsString(PerforationAnalysisSummaryResult.FracPackFractureHalfLengthKey, null); }
    }

    public string FracPackFractureHalfLengthUnit
    {
      get { return GetUnitSymbolWithParenthesis(PerforationAnalysisSummaryResult.FracPackFractureHalfLengthKey); }
    }

    public string FracPackFractureWidth
    {
      get { return GetValueAsString(PerforationAnalysisSummaryResult.FracPackFractureWidthKey, null); }
    }

    public string FracPackFractureWidthUnit
    {
      get { return GetUnitSymbolWithParenthesis(PerforationAnalysisSummaryResult.FracPackFractureWidthKey); }
    }

    public string FracPackProppantPermeability
    {
      get { return GetValueAsString(PerforationAnalysisSummaryResult.FracPackProppantPermeabilityKey, FormatPermGravelPack); }
    }

    public string FracPackProppantPermeabilityUnit
    {
      get { return GetUnitSymbolWithParenthesis(PerforationAnalysisSummaryResult.FracPackProppantPermeabilityKey); }
    }

    public string FracPackChokePermeability
    {
      get { return GetValueAsString(PerforationAnalysisSummaryResult.FracPackChokePermeabilityKey, FormatPermGravelPack); }
    }

    public string FracPackChokePermeabilityUnit
    {
      get { return GetUnitSymbolWithParenthesis(PerforationAnalysisSummaryResult.FracPackChokePermeabilityKey); }
    }

    public string FracPackChokeLength
    {
      get { return GetValueAsString(PerforationAnalysisSummaryResult.FracPackChokeLengthKey, null); }
    }

    public string FracPackChokeLengthUnit
    {
      get { return GetUnitSymbolWithParenthesis(PerforationAnalysisSummaryResult.FracPackChokeLengthKey); }
    }

    /// <summary>
    /// Unlike the other frac-pack permeabilities this one uses FormatPerm, and unlike
    /// DamagedZonePermeability it reads the same key whatever IsUsingRatio says.
    /// </summary>
    public string FracPackDamagedZonePermeability
    {
      get { return GetValueAsString(PerforationAnalysisSummaryResult.FracPackDamagedZonePermeabilityKey, FormatPerm); }
    }

    public string FracPackDamagedZonePermeabilityUnit
    {
      get { return GetUnitSymbolWithParenthesis(PerforationAnalysisSummaryResult.FracPackDamagedZonePermeabilityKey); }
    }

    public string FracPackDamagedZoneThickness
    {
      get { return GetValueAsString(PerforationAnalysisSummaryResult.FracPackDamagedZoneThicknessKey, null); }
    }

    public string FracPackDamagedZoneThicknessUnit
    {
      get { return GetUnitSymbolWithParenthesis(PerforationAnalysisSummaryResult.FracPackDamagedZoneThicknessKey); }
    }
  }
}
