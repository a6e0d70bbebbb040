/*
 * Represents a colour-by-entity dimension as a legend item. The constructor takes the category
 * name and the entity list from a DimensionsViewModel, and DisplayName puts "Color - " in front of
 * that name. Dispose drops the links to the view model, the analysis and the legend parent.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using Velroren.Production.Ofm.Charts.Common.Interfaces;
using Velroren.Production.Ofm.Charts.Common.ViewModels;
using Velroren.Production.Ofm.Common.Annotations;
using Velroren.Production.Ofm.Common.Interfaces;
using Velroren.Production.Ofm.Common.Legend;
using Velroren.Production.Ofm.Api.PlugIn;
using Velroren.Production.Ofm.Common.ViewModels;

namespace Velroren.Production.Ofm.Charts.Common.Models
{
    public class ColorByEntityModel : IDimension, ILegendItem
    {
        #region Properties
        public string CategoryValueName { get; }

        public List<EntityViewModel> ColoredByEntities { get; set; }
        public Analysis AssociatedAnalysis { get; set; }
        public DimensionsViewModel ParentViewModel { get; set; }
        /// <summary>
        /// With no colour category, CategoryValueName is null and the text reads "Color - " with
        /// nothing after it.
        /// </summary>
        public string DisplayName => $"Color - {CategoryValueName}";

        public DimensionType DimensionType
        {
            get
            {
                return DimensionType.ColorByEntity;
            }
        }
        #endregion

        #region Constructor
        public ColorByEntityModel(DimensionsViewModel viewModel, Analysis associatedAnalysis)
        {
            ParentViewModel = viewModel;
            AssociatedAnalysis = associatedAnalysis;
            // The null-conditional read leaves the name null instead of throwing when the view
            // model has no ColorByCategory.
            CategoryValueName = viewModel.ColorByCategory?.CategoryValueName;
            // This shares the view model's list object rather than copying it, so later changes to
            // that list show here too.
            ColoredByEntities = viewModel.ColoredByEntities;
        }
        #endregion

        #region Interface Implementations

        /// <summary>
        /// These are plain auto-properties, so unlike in ColorByVariableModel, setting them raises
        /// no PropertyChanged.
        /// </summary>
        public bool IsVisible { get; set; }
        public bool UseSubtitleHeaders { get; set; }
        public LegendSubTitle ParentLegendItem { get; set; }
        public event PropertyChangedEventHandler PropertyChanged;

        [NotifyPropertyChangedInvocator]
        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        public void Dispose()
        {
            ParentLegendItem = null;
            AssociatedAnalysis = null;
            ParentViewModel = null;
            // A new empty list is assigned instead of clearing the old one, because clearing the
            // shared list would also empty the view model's list.
            ColoredByEntities = new List<EntityViewModel>();
        }
        #endregion
    }
}
