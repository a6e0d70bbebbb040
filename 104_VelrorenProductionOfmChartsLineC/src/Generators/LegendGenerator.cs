/*
 * Fills a LegendTree for a line chart from the chart's curve container series. Aggregate
 * containers add one legend entry each. Other containers add one entry for each curve that has at
 * least one non-NaN Y value. Entries are grouped by Y axis, and each active axis with a model
 * becomes a LegendTitle. Consecutive entries with the same variable name share a LegendSubTitle,
 * followed by colour-by and size-by legend items taken from the first entry of that run. When no
 * title visibility has been stored, subtitles with more than 100 children start collapsed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Infragistics.Controls.Charts;
using Velroren.Production.Ofm.Api.PlugIn;
using Velroren.Production.Ofm.Charts.Common.Models;
using Velroren.Production.Ofm.Charts.Common.ViewModels;
using Velroren.Production.Ofm.Charts.CustomSeries.Common;
using Velroren.Production.Ofm.Charts.CustomSeries.CurveSeries;
using Velroren.Production.Ofm.Charts.CustomSeries.CurveSeries.Builders;
using Velroren.Production.Ofm.Charts.CustomSeries.LineChartControl.ViewModels;
using Velroren.Production.Ofm.Common.Interfaces;
using Velroren.Production.Ofm.Common.Legend;
using Velroren.Production.Ofm.DockLegend.Controls;

namespace Velroren.Production.Ofm.Charts.LineChart.Generators
{
    public static class LegendGenerator
    {
        #region Public & Internal Methods

        /// <summary>
        /// Leaves the tree unchanged when there is no graph view model or no chart series.
        /// </summary>
        public static void GenerateLineLegend(GraphViewModelBase vm, XamDataChart xmDataChart, LegendTree legendTree)
        {
            if (vm == null)
            {
                return;
            }

            List<LegendItemInfo> infos = new List<LegendItemInfo>();

            if (xmDataChart?.Series == null)
            {
                return;
            }

            foreach (CurveContainerSeries series in xmDataChart.Series.OfType<CurveContainerSeries>())
            {
                // An aggregate container is shown as a single entry named after its render chart
                // type, and its own curves are not listed.
                if (series.ChartType.IsAggregateSeries())
                {
                    CurveContainer containerVm = GetContainerViewModel(series);
                    // Links the series view model to its container only when the container's axis
                    // owns exactly one container.
                    if (series.Tag is LineCurveViewModel svm && containerVm != null)
                    {
                        svm.Parent = containerVm;
                    }

                    LegendItemInfo info = new LegendItemInfo(series, vm.LegendViewModel.VariableTitleType)
                    {
                        LegendNameOverride = series.RenderChartType.Title
                    };

                    infos.Add(info);
                }
                else
                {
                    if (series.CurveSeries != null)
                    {
                        foreach (CustomSeries.CurveSeries.CurveSeries cs in series.CurveSeries)
                        {
                            if (cs.Tag is LineCurveViewModel scvm)
                            {
                                // Curves whose Y values are all NaN get no legend entry.
                                if (scvm.CurveItems.Any(x => !double.IsNaN(x.YValue)))
                                {
                                    LegendItemInfo info = new LegendItemInfo(cs, vm.LegendViewModel.VariableTitleType);
                                    // Type-well curves show the container variable's name, both in
                                    // the legend and as the curve's display title.
                                    if (scvm.ContainerVariable.IsTypeWell)
                                    {
                                        info.LegendNameOverride = scvm.ContainerVariable.VariableName;
                                        scvm.DisplayTitle = scvm.ContainerVariable.VariableName;
                                    }

                                    infos.Add(info);
                                }
                            }
                        }
                    }
                }
            }

            // Falls back to the display name when there is no legend view model, although the item infos
            // above already dereference LegendViewModel.
            VariableNameType nameType = vm.LegendViewModel?.VariableTitleType ?? VariableNameType.DisplayName;
	
	        // Grouping by YAxis
	        IEnumerable<IGrouping<NumericYAxis, LegendItemInfo>> legendGroup = infos.GroupBy(x => GetYAxis(x.ParentSeries)).Select(x => x);
	
	        // Placeholder only: the first entry of each group with a non-null VariableName
	        // replaces it before any item is added.
	        LegendSubTitle variableTitle = new LegendSubTitle(Guid.NewGuid().ToString(),Guid.NewGuid().ToString());
	        int index = 0;
	        // Groups keep the order in which their axes first appear in infos. Entries whose
	        // series is not a container or curve series group under a null key, and the Tag check
	        // below skips them.
	        foreach (IGrouping<NumericYAxis, LegendItemInfo> legend in legendGroup)
	        {
	            if (legend.Key?.Tag is ChartYAxisViewModel axisViewModel)
	            {
	                if (!axisViewModel.IsActive)
	                {
	                    continue;
	                }
	
	                // The index counts only active axes, and it is incremented before the model
	                // check, so an axis without a model still uses up a number.
	                index++;
	                axisViewModel.Index = index;
	                IIdentifiable key = axisViewModel.Model;
	                if (key == null)
	                {
	                    continue;
	                }
	
	                const string prefix = "YAxis";
	                // Titles are labelled YAxis1, YAxis2 and so on, and are identified by the axis
	                // model's Id.
	                LegendTitle legendItem = new LegendTitle($"{prefix}{index}", key.Id);
	
	                LegendItemInfo lastInfo = null;
	                foreach (LegendItemInfo info in legend)
	                {
	                    // Only adjacent entries are merged. Variable names A, A, B, A produce
	                    // three subtitles: A, B and then A again.
	                    if (IsNewVariable(lastInfo, info))
	                    {
	                        if (lastInfo != null)
	                        {
	                            // Closes the previous run by appending its dimension items after
	                            // its curves, before a new subtitle starts.
	                            AddDimensionLegendItems(lastInfo, vm.AssociatedAnalysis, variableTitle, nameType);
	                        }
	
	                        // Including the axis Id keeps the subtitle id unique when the same
	                        // variable appears under several axes.
	                        variableTitle = new LegendSubTitle(info.VariableName, $"{info.VariableName}|{key.Id}");
	
	                        legendItem.AddItem(variableTitle);
	                        lastInfo = info;
	                    }
	
	                    variableTitle.AddItem(info);
	                }
	
	                // Closes the last run of the group, which the loop never reaches with a new
	                // variable.
	                if (lastInfo != null)
	                {
	                    AddDimensionLegendItems(lastInfo, vm.AssociatedAnalysis, variableTitle, nameType);
	                }
	
	                legendTree.AddItem(legendItem);
	            }
	        }

	        // Only a tree with no stored title visibility gets the default collapsing, so
	        // previously saved expand states are kept.
	        if (legendTree.Model.TitlesVisibility == null || legendTree.Model.TitlesVisibility.Count == 0)
	        {
	            foreach (LegendTitle title in legendTree.LegendItems.OfType<LegendTitle>())
	            {
	                foreach (LegendSubTitle child in title.Items)
	                {
	                    if (child.ItemsCount > 100)
	                    {
	                        // theses sub titles will be collapsed by default
	                        child.AreChildrenVisible = false;
	                    }
	                }
	            }
	        }
        }
        #endregion Public & Internal Methods

        #region Private Methods

        /// <summary>
        /// Returns the axis's single CurveContainer, or null when the axis, its view model or
        /// exactly one container is missing.
        /// </summary>
        private static CurveContainer GetContainerViewModel(CurveContainerSeries series)
        {
            List<CurveContainer> containers = (series?.YAxis?.Tag as ChartYAxisViewModel)?.CurveContainers.OfType<CurveContainer>().ToList();
            if (containers == null || containers.Count != 1)
            {
                return null;
            }

            return containers.First();
        }

        /// <summary>
        /// Used as the grouping key. Series of any other type return null.
        /// </summary>
        private static NumericYAxis GetYAxis(Series series)
        {
            switch (series)
            {
                case CurveContainerSeries ccs: return ccs.YAxis;
                case CustomSeries.CurveSeries.CurveSeries cs: return cs.YAxis;
                default: return null;
            }
        }
        /// <summary>
        /// With no previous entry, this is true unless the new entry's VariableName is also null.
        /// </summary>
        private static bool IsNewVariable(LegendItemInfo lastInfo, LegendItemInfo info)
        {
            return !Equals(lastInfo?.VariableName, info.VariableName);
        }
        /// <summary>
        /// Adds a divider only if colour-by or size-by is enabled, then the colour model, then the
        /// size model, so the order under a variable stays fixed.
        /// </summary>
        private static void AddDimensionLegendItems(LegendItemInfo info, Analysis analysis, LegendSubTitle variableTitle, VariableNameType nameType)
        {
	        if (info.DimensionsViewModel == null)
	        {
		        return;
	        }
	
	        if (info.DimensionsViewModel.IsSizeByVariableEnabled || info.DimensionsViewModel.IsColorByVariableEnabled)
	        {
		        LegendDivider divider = new LegendDivider(1);
		        variableTitle.AddItem(divider);
	        }
	
	        if (info.DimensionsViewModel.IsColorByVariableEnabled)
	        {
		        ColorByVariableModel model = new ColorByVariableModel(info.DimensionsViewModel, analysis, nameType);
		        variableTitle.AddItem(model);
	        }
	
	        if (info.DimensionsViewModel.IsSizeByVariableEnabled)
	        {
		        SizeByVariableModel model = new SizeByVariableModel(info.DimensionsViewModel, analysis, nameType);
		        variableTitle.AddItem(model);
	        }
        }
        #endregion Private Methods
    }
}
