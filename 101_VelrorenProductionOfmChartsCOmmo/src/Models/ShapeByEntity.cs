// Written for this build: the CDF chart's legend (100) lists the shape-by category with this
// dimension, beside ColorByEntityModel, but no part holds it.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using Velroren.Production.Ofm.Api;
using Velroren.Production.Ofm.Api.PlugIn;
using Velroren.Production.Ofm.Charts.Common.Interfaces;
using Velroren.Production.Ofm.Charts.Common.ViewModels;
using Velroren.Production.Ofm.Common.Interfaces;
using Velroren.Production.Ofm.Common.Legend;
using Velroren.Production.Ofm.Common.Series;

namespace Velroren.Production.Ofm.Charts.Common.Models
{
    /// <summary>
    /// The shape-by category of a curve's dimensions as a legend entry: the entities it shapes and
    /// the marker each gets.
    /// </summary>
    public class ShapeByEntity : IDimension, ILegendItem
    {
        public ShapeByEntity(DimensionsViewModel viewModel, Analysis associatedAnalysis)
        {
            ParentViewModel = viewModel;
            AssociatedAnalysis = associatedAnalysis;
            CategoryValueName = viewModel.ShapeByCategory?.CategoryValueName;
            ShapedByEntities = viewModel.ShapedByEntities;
        }

        public string CategoryValueName { get; }

        public List<Tuple<Entity, OfmPointType>> ShapedByEntities { get; private set; }

        public Analysis AssociatedAnalysis { get; set; }

        public DimensionsViewModel ParentViewModel { get; set; }

        public string DisplayName => $"Shape - {CategoryValueName}";

        public DimensionType DimensionType => DimensionType.ShapeByEntity;

        public bool IsVisible { get; set; }

        public bool UseSubtitleHeaders { get; set; }

        public LegendSubTitle ParentLegendItem { get; set; }

        public event PropertyChangedEventHandler PropertyChanged;

        public void Dispose()
        {
            ParentLegendItem = null;
            AssociatedAnalysis = null;
            ParentViewModel = null;
            ShapedByEntities = new List<Tuple<Entity, OfmPointType>>();
        }
    }
}
