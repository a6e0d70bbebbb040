/*
 * Captures a type-well view model's state when constructed: entity pairs, analysis settings,
 * comments, the five built-in percentile parameter sets, and the Arps and cumulative curve series
 * for each percentile. GetResult then turns one percentile key into a TypeWellResult with a single
 * Arps segment. That segment's forecast parameters come from the matching parameter set, and its
 * EUR is read back out of them. The result is wrapped in a TypeWellResultViewModel. The view model
 * reference is kept because GetResult and PValueParameters still read from it, and Dispose clears
 * it, so both must be called before Dispose.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Velroren.Production.Ofm.Api;
using Velroren.Production.Ofm.Api.Dca;
using Velroren.Production.Ofm.Charts.Common;
using Velroren.Production.Ofm.Charts.Common.Algorithm;
using Velroren.Production.Ofm.Charts.Common.DataCache;
using Velroren.Production.Ofm.Charts.Common.ViewModels;
using Velroren.Production.Ofm.Charts.TypeWell.ViewModel;
using Velroren.Production.Ofm.Common.Helpers;
using Velroren.Production.Ofm.Common.Models;
using Velroren.Production.Ofm.Common.TemplateModels;

namespace Velroren.Production.Ofm.Charts.TypeWell.Model
{
    public class TypeWellData : IDisposable
    {
        /// <summary>
        /// Kept as a live reference rather than copied: GetResult reads the title, version and
        /// phase from MetaDataViewModel at call time, so those reflect later edits while the other
        /// properties keep their construction-time values.
        /// </summary>
        private TypePelriTecModel viewModel;

        public TypeWellData(TypePelriTecModel viewModel)
        {
            this.viewModel = viewModel;
            // GetResult reads this list for the category and the entity names, so it must not be
            // null when GetResult runs.
            EntityPairs = viewModel.GetCurrentEntityPairs(false);
            AnalysisVariable = viewModel.AnalysisVariable;
            WellCountItems = viewModel.TypeWellCountCurve.CurveItems;
            WellCountConstraint = viewModel.WellCountConstraint;
            // Comments 1 to 4 are dictionaries keyed by percentile name and are looked up by
            // pValue in GetResult; comments 5 to 8 are single strings shared by every percentile.
            Comment1 = viewModel.Comments1Dictionary;
            Comment2 = viewModel.Comments2Dictionary;
            Comment3 = viewModel.Comments3Dictionary;
            Comment4 = viewModel.Comments4Dictionary;
            Comment5 = viewModel.MetaDataViewModel.TypeWellComments5.Value;
            Comment6 = viewModel.MetaDataViewModel.TypeWellComments6.Value;
            Comment7 = viewModel.MetaDataViewModel.TypeWellComments7.Value;
            Comment8 = viewModel.MetaDataViewModel.TypeWellComments8.Value;
            NormalizationVariable = viewModel.MetaDataViewModel.Normalization.Value;

            CreateDate = viewModel.MetaDataViewModel.CreatedDate;
            CreatedBy = viewModel.MetaDataViewModel.CreatedBy;

            // Duration is the largest ElapsedTime in the first type-well curve; for items at 0, 12
            // and 36 it becomes 36. With no curves or no items it keeps its default of 0.
            var firstCurveModel = viewModel.TypeWellCurves.FirstOrDefault();
            var lastPoint = firstCurveModel?.CurveItems.OrderBy(x => x.ElapsedTime).LastOrDefault()?.ElapsedTime;
            if (lastPoint != null) Duration = lastPoint.Value;
            // These are the parameter sets GetResult uses for the five built-in percentile names;
            // custom names go through PValueParameters instead.
            P10Parameters = viewModel.P10Parameters;
            P50Parameters = viewModel.P50Parameters;
            P90Parameters = viewModel.P90Parameters;
            PAvgParameters = viewModel.PAvgParameters;
            PEcvParameters = viewModel.PEvParameters;

            //Arps typewell datas

            P10TypeWellItems = viewModel.ArpsCurves
                .FirstOrDefault(x => x.Title.StartsWith(TypeWellTypes.P10.ToString()))?.CurveItems;
            // Each series is the first curve whose Title starts with the enum name, so a title
            // such as "P50 Oil" matches P50. If no title matches, the property is null.
            P50TypeWellItems = viewModel.ArpsCurves.FirstOrDefault(x => x.Title.StartsWith(TypeWellTypes.P50.ToString()))
                ?.CurveItems;
            P90TypeWellItems = viewModel.ArpsCurves.FirstOrDefault(x => x.Title.StartsWith(TypeWellTypes.P90.ToString()))
                ?.CurveItems;
            PAvgTypeWellItems =
                viewModel.ArpsCurves.FirstOrDefault(x => x.Title.StartsWith(TypeWellTypes.PAvg.ToString()))?.CurveItems;
            // The property named PEcv is filled from the PEv enum member, as are PEcvParameters
            // and the PEv case in GetResult.
            PEcvTypeWellItems =
                viewModel.ArpsCurves.FirstOrDefault(x => x.Title.StartsWith(TypeWellTypes.PEv.ToString()))?.CurveItems;
            //Cumulative TypeWell datas
            P10CumulativeTypeWellItems = viewModel.CumulativeCurves
                .FirstOrDefault(x => x.Title.StartsWith(TypeWellTypes.P10.ToString()))?.CurveItems;
            P50CumulativeTypeWellItems = viewModel.CumulativeCurves
                .FirstOrDefault(x => x.Title.StartsWith(TypeWellTypes.P50.ToString()))?.CurveItems;
            P90CumulativeTypeWellItems = viewModel.CumulativeCurves
                .FirstOrDefault(x => x.Title.StartsWith(TypeWellTypes.P90.ToString()))?.CurveItems;
            PAvgCumulativeTypeWellItems = viewModel.CumulativeCurves
                .FirstOrDefault(x => x.Title.StartsWith(TypeWellTypes.PAvg.ToString()))?.CurveItems;
            PEcvCumulativeTypeWellItems = viewModel.CumulativeCurves
                .FirstOrDefault(x => x.Title.StartsWith(TypeWellTypes.PEv.ToString()))?.CurveItems;
            NormalizationOptions = viewModel.NormalizationOption;
            // The null-conditional leaves StartAnalysisVariable null when the view model has no
            // start variable.
            StartAnalysisVariable = viewModel.StartAnalysisVariable?.VariableForAnaysisDataCacheOnly;
            ScanMonths = viewModel.ScanMonths;
            ElapsedTime = viewModel.ElapsedTime;

            // Fixed to Arps and copied into every result, in line with the single Arps segment
            // built by GetResult.
            RegressionMethod = "Arps";
        }

        public ParameterBase P10Parameters { get; set; }
        public ParameterBase P50Parameters { get; set; }
        public ParameterBase P90Parameters { get; set; }
        public ParameterBase PAvgParameters { get; set; }
        public ParameterBase PEcvParameters { get; set; }

        /// <summary>
        /// Finds a custom percentile set by its key's Name. When nothing matches, FirstOrDefault
        /// yields a default KeyValuePair whose Value is null, and GetResult's default branch treats
        /// that null as no result.
        /// </summary>
        public ParameterBase PValueParameters(string name) => viewModel.PValueParameters.FirstOrDefault(x => x.Key.Name == name).Value;
        public List<EntityPair> EntityPairs { get; set; }
        public ContainerVariableViewModel AnalysisVariable { get; set; }
        public IEnumerable<ScatterSeriesItem> WellCountItems { get; set; }
        public IEnumerable<ScatterSeriesItem> P10TypeWellItems { get; set; }
        public IEnumerable<ScatterSeriesItem> P50TypeWellItems { get; set; }
        public IEnumerable<ScatterSeriesItem> P90TypeWellItems { get; set; }
        public IEnumerable<ScatterSeriesItem> PAvgTypeWellItems { get; set; }
        public IEnumerable<ScatterSeriesItem> PEcvTypeWellItems { get; set; }
        public IEnumerable<ScatterSeriesItem> P10CumulativeTypeWellItems { get; set; }
        public IEnumerable<ScatterSeriesItem> P50CumulativeTypeWellItems { get; set; }
        public IEnumerable<ScatterSeriesItem> P90CumulativeTypeWellItems { get; set; }
        public IEnumerable<ScatterSeriesItem> PAvgCumulativeTypeWellItems { get; set; }
        public IEnumerable<ScatterSeriesItem> PEcvCumulativeTypeWellItems { get; set; }
        public int WellCountConstraint { get; set; }
        public Dictionary<string, string> Comment1 { get; set; }
        public Dictionary<string, string> Comment2 { get; set; }
        public Dictionary<string, string> Comment3 { get; set; }
        public Dictionary<string, string> Comment4 { get; set; }
        public string Comment5 { get; set; }
        public string Comment6 { get; set; }
        public string Comment7 { get; set; }
        public string Comment8 { get; set; }
        public DateTime CreateDate { get; set; }
        public string CreatedBy { get; set; }
        public double Duration { get; set; }
        public NormalizationOptions NormalizationOptions { get; set; }
        public Variable StartAnalysisVariable { get; set; }
        public int ScanMonths { get; set; }
        public ElapsedOptions ElapsedTime { get; set; }
        public string RegressionMethod { get; set; }
        public string NormalizationVariable { get; set; }

        public TypeWellResultViewModel GetResult(string pValue)
        {
            // Category comes from the first entity only and is empty when there are no pairs or
            // the first entity is null.
            var category = EntityPairs.FirstOrDefault()?.Entity == null
                ? string.Empty
                : WorkspaceUtilities.GetCategoryName(EntityPairs.FirstOrDefault()?.Entity);
            // A result always carries exactly one segment, index 1 with Arps regression; the
            // switch below fills in its Parameters.
            List<TypeWellResultSegment> segments = new List<TypeWellResultSegment>
            {
                new TypeWellResultSegment()
                {
                    Index = 1,
                    RegressionName = ForecastMethod.Arps
                }
            };
            // Comments 1 to 4 fall back to an empty string when their dictionary is null or has no
            // entry for pValue. Frequency is always Monthly.
            var model = new TypeWellResult()
            {
                Identifier = new TypeWellIdentifier()
                {
                    Name = viewModel.MetaDataViewModel.TypeWellTitle,
                    Version = viewModel.MetaDataViewModel.Version.Value,
                    Phase = viewModel.MetaDataViewModel.Phase.Value
                },
                Frequency = NormalizationFrequencyOptions.Monthly.ToString(),
                Segments = segments,
                Duration = Duration,
                Comments1 = Comment1 != null && Comment1.ContainsKey(pValue) ? Comment1[pValue] : string.Empty,
                Comments2 = Comment2 != null && Comment2.ContainsKey(pValue) ? Comment2[pValue] : string.Empty,
                Comments3 = Comment3 != null && Comment3.ContainsKey(pValue) ? Comment3[pValue] : string.Empty,
                Comments4 = Comment4 != null && Comment4.ContainsKey(pValue) ? Comment4[pValue] : string.Empty,
                Comments5 = Comment5,
                Comments6 = Comment6,
                Comments7 = Comment7,
                Comments8 = Comment8,
                RegressionMethod = RegressionMethod,
                LastUpdatedBy = CreatedBy,
                TimeStamp = CreateDate,
                Entities = EntityPairs.Select(x => x.Entity.Name),
                Category = category,
                NormalizationVariable = NormalizationVariable
            };
            var currentSegment = model.Segments.FirstOrDefault();
            if (currentSegment != null)
            {
                // The five built-in names map to their fixed parameter sets. Any other string, for
                // example "P75", falls to the default branch and is resolved through the view
                // model's custom percentile sets.
                switch (pValue)
                {
                    case "P10":
                        // Each Values entry is a name/value tuple. The name is passed as both of
                        // the first two ForecastParameter arguments, and the unit is looked up
                        // from the same set by that name.
                        currentSegment.Parameters =
                              P10Parameters.Values.Select(x =>
                              {
                                  var parameterUnit = P10Parameters.GetUnitValue(x.Item1);
                                  return new ForecastParameter(x.Item1, x.Item1, x.Item2, parameterUnit);
                              }
                            ).ToList();
                        // PType is set from the enum name, so it matches the case label that
                        // selected this branch.
                        model.Identifier.PType = TypeWellTypes.P10.ToString();
                        break;
                    case "P50":
                        currentSegment.Parameters =

                            P50Parameters.Values.Select(x =>
                                {
                                    var parameterUnit = P50Parameters.GetUnitValue(x.Item1);
                                    return new ForecastParameter(x.Item1, x.Item1, x.Item2, parameterUnit);
                                }
                            ).ToList();
                        model.Identifier.PType = TypeWellTypes.P50.ToString();
                        break;
                    case "P90":
                        currentSegment.Parameters =

                            P90Parameters.Values.Select(x =>
                                {
                                    var parameterUnit = P90Parameters.GetUnitValue(x.Item1);
                                    return new ForecastParameter(x.Item1, x.Item1, x.Item2, parameterUnit);
                                }
                            ).ToList();
                        model.Identifier.PType = TypeWellTypes.P90.ToString();
                        break;
                    case "PAvg":
                        currentSegment.Parameters =

                            PAvgParameters.Values.Select(x =>
                                {
                                    var parameterUnit = PAvgParameters.GetUnitValue(x.Item1);
                                    return new ForecastParameter(x.Item1, x.Item1, x.Item2, parameterUnit);
                                }
                            ).ToList();
                        model.Identifier.PType = TypeWellTypes.PAvg.ToString();
                        break;
                    case "PEv":
                        currentSegment.Parameters =

                            PEcvParameters.Values.Select(x =>
                                {
                                    var parameterUnit = PEcvParameters.GetUnitValue(x.Item1);
                                    return new ForecastParameter(x.Item1, x.Item1, x.Item2, parameterUnit);
                                }
                            ).ToList();
                        model.Identifier.PType = TypeWellTypes.PEv.ToString();
                        break;
                    default:
                        // An unknown percentile name makes GetResult return null rather than a
                        // view model, so callers must handle a null result.
                        var parameters = PValueParameters(pValue);
                        if (parameters == null) return null;

                        currentSegment.Parameters =

                            parameters.Values.Select(x =>
                                {
                                    var parameterUnit = parameters.GetUnitValue(x.Item1);
                                    return new ForecastParameter(x.Item1, x.Item1, x.Item2, parameterUnit);
                                }
                            ).ToList();
                        // For custom sets PType is the caller's string as given.
                        model.Identifier.PType = pValue;
                        break;
                }
            }
            // EUR is read back from the parameters just assigned to the segment. If the chosen set
            // has no parameter named EUR, both Eur and Eur_unit stay null.
            model.Eur = segments.FirstOrDefault()?.GetParameter("EUR")?.Value;
            model.Eur_unit = segments.FirstOrDefault()?.GetParameter("EUR")?.Unit;
            return new TypeWellResultViewModel(model);
        }

        /// <summary>
        /// Clears only the curve items, the entity pairs, the analysis variable and the view model
        /// reference. The cumulative series, parameter sets and comments remain set. GetResult and
        /// PValueParameters depend on the cleared references, so they cannot run after this.
        /// </summary>
        public void Dispose()
        {
            WellCountItems = null;
            P10TypeWellItems = null;
            P50TypeWellItems = null;
            P90TypeWellItems = null;
            PAvgTypeWellItems = null;
            PEcvTypeWellItems = null;
            viewModel = null;
            EntityPairs = null;
            AnalysisVariable = null;
        }
    }
}
