/*
 * Attaches label segments to map points and fills them with analysis values at the current date.
 * BuildSeriesData leaves the points untouched unless a current filter is given; it then adds
 * segments from the view model's label items, fills non-title segments through
 * FillInLabelSegmentValues and FillAllLabelSegments, and finally sets title segments with entity
 * names, aliases and map labels. Value and title filling match segments to label items by
 * reference to their label model and update a match in place, adding a segment only when none
 * exists.
 */
using System.Collections.Generic;
using System.Linq;
using Velroren.Production.Ofm.Api;
using Velroren.Production.Ofm.Charts.Common.Model;

using System;
using Velroren.Production.Ofm.Charts.Common.DataCache;
using Velroren.Production.Ofm.Charts.Common.ViewModels;
using Velroren.Production.Ofm.Charts.Mapping.Utility;
using Velroren.Production.Ofm.Charts.Mapping.ViewModel;
using Velroren.Production.Ofm.Charts.Mapping.Model;
using Velroren.Production.Ofm.Api.PlugIn;
namespace Velroren.Production.Ofm.Charts.Mapping.Builder
{
    public class LabelSeriesDataFactory : GeoSeriesDataFactory
    {
        public IList<GeoPoint> BuildSeriesData(GeoLabelSeriesViewModel viewModel, AnalysisDataFactory dataFactory, Entity currentFilter, List<GeoPoint> geoPoints)
        {
            if (dataFactory == null)
            {
                return new List<GeoPoint>();
            }


            if (currentFilter != null)
            {
                // The index of the current date is taken from the first analysis result and used
                // for every point; a negative index skips value filling but not segment creation
                // or colour locking.
                var firstAnalysis = dataFactory.AnalysisResults.Results().FirstOrDefault();
                var currentDateIndex = GetIndexAtTime(firstAnalysis.Value, dataFactory.CurrentDate);
                foreach (var geoPoint in geoPoints)
                {
                    if (geoPoint.IsNotValid())
                        continue;


                    // Segments are added for all label items whenever the point's segment count
                    // differs from the item count; existing segments are kept and the new ones
                    // appended. Equation-type items also carry their variable's equation.
                    if (viewModel.LabelItems != null && viewModel.LabelItems.Count !=geoPoint.LabelSegments.Count())
                    {
                        foreach (GeoLabelModel labelItem in viewModel.LabelItems)
                        {
                            var labelViewModel = new GeoLabelViewModel(labelItem);
                            if (labelItem.LabelType == GeoLabelType.EquationName.ToString())
                            {
                                labelViewModel.Equation = labelItem.ContainerVariable.Equation;
                            }
                            geoPoint.AddLabelSegment(labelViewModel);

                        }
                    }
                    
                    
                    if (currentDateIndex >= 0)
                        FillInLabelSegmentValues(viewModel, dataFactory, geoPoint, geoPoint.LabelSegments, currentDateIndex);
                    geoPoint.LockColor = true;
                }
                // Titles are filled on the view model's GeoPoints list, not on the geoPoints
                // argument returned below.
                FillInDictionaryLabelSegmentTitles(viewModel.GeoPoints, viewModel.LabelItems);
            }
            return geoPoints;
        }

        /// <summary>
        /// Title segments and segments whose variable name is missing from VariableDict are
        /// skipped, as are results that can't be found or have no values; the result is looked up
        /// by the point's entity and parent entity.
        /// </summary>
        protected void FillInLabelSegmentValues(GeoLabelSeriesViewModel viewModel, AnalysisDataFactory dataFactory, GeoPoint geoPoint, IEnumerable<GeoLabelViewModel> labelSegments, int index)
        {
            foreach (var viewModelLabelItem in labelSegments.ToList())
            {
                ContainerVariableViewModel variable;
                if (viewModelLabelItem.LabelModel.IsTitle) continue;
                if (!viewModel.VariableDict.TryGetValue(viewModelLabelItem.LabelModel.ContainerVariable.VariableName, out variable)) continue;

                var result = dataFactory.AnalysisResults.Find(new EntityPair(geoPoint.Entity, geoPoint.ParentEntity), variable);
                if (result?.ValuesAsObjects == null) continue;

                FillAllLabelSegments(result, geoPoint, viewModelLabelItem, index);
            }
        }

        /// <summary>
        /// Every valid point gets one title segment per title label item. Completion points with an
        /// entity take the name, alias and map label of that entity's first completion; all other
        /// points use their own entity name with an empty alias and map label.
        /// </summary>
        private static void FillInDictionaryLabelSegmentTitles(List<GeoPoint> geoPoints, OfmList<GeoLabelModel> labelSegments)
        {
            if (labelSegments == null) return;

            foreach (var point in geoPoints)
            {
                if (point.IsNotValid())
                    continue;
                foreach (GeoLabelModel label in labelSegments)
                {
                    if (!label.IsTitle)
                        continue;
                    var labelItem = label;
                    var existingLabel = point.LabelSegments.FirstOrDefault(l => l.LabelModel == labelItem);
                    if (point.CategoryValueName == "Completion")
                    {
                        if (existingLabel != null)
                        {
                            if (point.Entity != null)
                            {
                                existingLabel.EntityName = point.Entity.Completions.First().DisplayName;
                                existingLabel.Alias = point.Entity.Completions.First().Alias;
                                existingLabel.MapLabel = point.Entity.Completions.First().MapLabel;

                            }
                            else
                            {
                                existingLabel.EntityName = point.EntityName;
                                existingLabel.Alias = string.Empty;
                                existingLabel.MapLabel = string.Empty;
                            }


                        }
                        else
                        {
                            point.AddLabelSegment(point.Entity != null ? new GeoLabelViewModel(labelItem,
                                point.Entity.Completions.First().DisplayName, point.Entity.Completions.First().Alias, point.Entity.Completions.First().MapLabel) : new GeoLabelViewModel(labelItem, point.EntityName, string.Empty, string.Empty ));
                        }

                    }
                    else
                    {
                        if (existingLabel != null)
                        {
                            existingLabel.EntityName = point.EntityName;

                            existingLabel.Alias = string.Empty;
                            existingLabel.MapLabel = string.Empty;
                        }
                        else
                        {
                            point.AddLabelSegment(new GeoLabelViewModel(labelItem, point.EntityName, string.Empty, string.Empty));

                        }

                    }
                }
            }
        }
        /// <summary>
        /// A string entry at the index becomes text with value NaN; any other entry must be a boxed
        /// double, since the unboxing cast fails for other types. The index must lie within
        /// ValuesAsObjects.
        /// </summary>
        private void FillAllLabelSegments(AnalysisResult result, GeoPoint geoPoint, GeoLabelViewModel labelItem, int index)
        {
            var labelModel = labelItem.LabelModel;

            double value;
            string text;
            bool isNumeric;
            if (result.ValuesAsObjects[index] is string)
            {
                text = (string)result.ValuesAsObjects[index];
                value = double.NaN;
                isNumeric = false;
            }
            else
            {
                value = (double)result.ValuesAsObjects[index];
                text = string.Empty;
                isNumeric = true;
            }
            var existingLabel = geoPoint.LabelSegments.FirstOrDefault(l => l.LabelModel == labelModel);
            if (existingLabel != null)
            {
                existingLabel.Value = value;
                existingLabel.Text = text;
                existingLabel.IsNumeric = isNumeric;
            }
            else
            {
                var label = new GeoLabelViewModel(labelModel, value, text, isNumeric);
                // New equation segments get the variable name as their equation; an existing
                // segment keeps whatever equation it had.
                if (label.IsEquation)
                {
                    label.Equation = labelModel.ContainerVariable.VariableName;
                }
                geoPoint.AddLabelSegment(label);
            }
        }
    }
}
